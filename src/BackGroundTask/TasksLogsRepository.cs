using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Timing;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// Extension methods used by TasksLogsRepository to shape its details query.
    /// </summary>
    public static class TasksLogsEfCoreQueryableExtensions
    {
        /// <summary>
        /// Returns the query untouched on both branches, so log rows come back without any related
        /// entities.
        /// </summary>
        public static IQueryable<TasksLogs> IncludeDetails(this IQueryable<TasksLogs> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }

    }
    public class TasksLogsRepository : EfCoreRepository<IScheduledTaskDbContext, TasksLogs, Guid>, ITasksLogsRepository
    {
        public TasksLogsRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
        /// <summary>
        /// Used by ABP's WithDetails lookups for task logs. It yields the base queryable with no
        /// extra joins.
        /// </summary>
        public override async Task<IQueryable<TasksLogs>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }
    }
}
