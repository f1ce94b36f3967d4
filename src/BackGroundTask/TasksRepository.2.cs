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
    public class TasksRepository : EfCoreRepository<IScheduledTaskDbContext, Tasks, Guid>, ITasksRepository
    {
        public TasksRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
        /// <summary>
        /// Used by ABP's WithDetails lookups for tasks. It adds no Include calls to the base
        /// queryable.
        /// </summary>
        public override async Task<IQueryable<Tasks>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }
    }
}
