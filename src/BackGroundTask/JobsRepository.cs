/*
 * Gives Jobs an EF Core repository bound to the context interface, which ABP supplies for the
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
    public class JobsRepository : EfCoreRepository<IScheduledTaskDbContext, Jobs, Guid>, IJobsRepository
    {
        public JobsRepository(IDbContextProvider<IScheduledTaskDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }
        /// <summary>
        /// ABP calls this when details are asked for, such as GetAsync with includeDetails true,
        /// and the base query goes through IncludeDetails.
        /// </summary>
        public override async Task<IQueryable<Jobs>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }

    }
}
