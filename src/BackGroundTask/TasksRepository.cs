/*
 * Gives Tasks an EF Core repository bound to the context interface, which ABP resolves for the
 * current unit of work.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    public class TasksRepository : EfCoreRepository<IScheduledTaskDbContext, Tasks, Guid>, ITasksRepository
    {
        public TasksRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }
        /// <summary>
        /// ABP calls this when details are requested, such as GetAsync with includeDetails true,
        /// and it sends the base query through IncludeDetails.
        /// </summary>
        public override async Task<IQueryable<Tasks>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }

    }
}
