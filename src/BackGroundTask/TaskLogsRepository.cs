/*
 * Gives TaskLogs an EF Core repository bound to the context interface, which ABP supplies for the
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
    public class TaskLogsRepository : EfCoreRepository<IScheduledTaskDbContext, TaskLogs, Guid>, ITaskLogsRepository
    {
        public TaskLogsRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }
        /// <summary>
        /// ABP uses this whenever details are requested, such as GetAsync with includeDetails true,
        /// routing the base query through IncludeDetails.
        /// </summary>
        public override async Task<IQueryable<TaskLogs>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }

    }
}
