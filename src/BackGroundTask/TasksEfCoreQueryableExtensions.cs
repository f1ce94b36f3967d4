/*
 * Supplies the hook that detail queries for Tasks pass through. Whether include is false or true,
 * it passes the query back unchanged, adding no related data.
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
    /// Extension methods used by TasksRepository to shape its details query.
    /// </summary>
    public static class TasksEfCoreQueryableExtensions
    {
        /// <summary>
        /// Hands back the input query as it is, so include=false and include=true give identical
        /// SQL.
        /// </summary>
        public static IQueryable<Tasks> IncludeDetails(this IQueryable<Tasks> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
    }
}
