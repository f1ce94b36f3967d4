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
    public class JobsRepository : EfCoreRepository<IScheduledTaskDbContext, Jobs, Guid>, IJobsRepository
    {
        public JobsRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
        /// <summary>
        /// Used by ABP's WithDetails lookups. Its result matches the plain queryable because
        /// IncludeDetails adds nothing.
        /// </summary>
        public override async Task<IQueryable<Jobs>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }
    }
}
