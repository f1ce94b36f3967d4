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
    public class TaskGroupsRepository : EfCoreRepository<IScheduledTaskDbContext, TaskGroups, Guid>, ITaskGroupsRepository
    {
        public TaskGroupsRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
        /// <summary>
        /// Used by ABP's WithDetails lookups for task groups. It yields the same rows and columns
        /// as the plain queryable.
        /// </summary>
        public override async Task<IQueryable<TaskGroups>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }
    }
}
