/*
 * Supplies the hook that detail queries for Jobs pass through. Whether include is false or true,
 * it hands back the query it was given and adds no related data.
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
    /// Extension methods used by JobsRepository to shape the details query.
    /// </summary>
    public static class JobsEfCoreQueryableExtensions
    {
        /// <summary>
        /// Returns the query unchanged whether include is true or false, so no related data is
        /// eager loaded.
        /// </summary>
        public static IQueryable<Jobs> IncludeDetails(this IQueryable<Jobs> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
    }
}
