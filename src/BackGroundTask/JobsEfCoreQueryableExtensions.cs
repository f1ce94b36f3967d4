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
    public static class JobsEfCoreQueryableExtensions
    {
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
