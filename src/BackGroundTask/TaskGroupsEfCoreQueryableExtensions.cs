/*
 * Supplies the hook that detail queries for TaskGroups pass through. For include false and for
 * include true alike, it returns the incoming query with no related data added.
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
    /// Extension methods used by TaskGroupsRepository to shape its details query.
    /// </summary>
    public static class TaskGroupsEfCoreQueryableExtensions
    {
        /// <summary>
        /// Both paths return the same query, so a task group is always loaded without any related
        /// rows.
        /// </summary>
        public static IQueryable<TaskGroups> IncludeDetails(this IQueryable<TaskGroups> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
    }
}
