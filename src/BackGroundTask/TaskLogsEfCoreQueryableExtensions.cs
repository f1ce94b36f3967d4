/*
 * Supplies the hook that detail queries for TaskLogs pass through. With include false or true, it
 * returns the query it received and adds no related data.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// Extension methods used by TaskLogsRepository to shape its details query.
    /// </summary>
    public static class TaskLogsEfCoreQueryableExtensions
    {
        /// <summary>
        /// Returns the query untouched on both branches, so log rows come back without any related
        /// entities.
        /// </summary>
        public static IQueryable<TaskLogs> IncludeDetails(this IQueryable<TaskLogs> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
    }
}
