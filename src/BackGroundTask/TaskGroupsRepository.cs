/*
 * Gives TaskGroups an EF Core repository bound to the context interface, which ABP resolves within
 * the current unit of work.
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
    public class TaskGroupsRepository : EfCoreRepository<IScheduledTaskDbContext, TaskGroups, Guid>, ITaskGroupsRepository
    {
        public TaskGroupsRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }
        /// <summary>
        /// ABP calls this when a caller requests details, such as GetListAsync with includeDetails
        /// true, so those queries go through IncludeDetails.
        /// </summary>
        public override async Task<IQueryable<TaskGroups>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }

    }
}
