/*
 * Stand-in for the ABP package Volo.Abp.EntityFrameworkCore, which NuGet does not serve here. It
 * holds only what this project calls, and hands the real work to EF Core: the context base class,
 * the module, the registration of a context with its repositories, and the EF Core repository.
 * There is no unit of work: a context lives as long as its DI scope, and InsertAsync saves at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.EntityFrameworkCore
{
    public interface IEfCoreDbContext
    {
        DbSet<TEntity> Set<TEntity>() where TEntity : class;

        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }

    public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
        where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options)
            : base(options)
        {
        }
    }

    public interface IDbContextProvider<TDbContext>
    {
        Task<TDbContext> GetDbContextAsync();
    }

    // Hands out the context of the current DI scope, also when TDbContext is the context's interface.
    public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
    {
        private readonly IServiceProvider _serviceProvider;

        public DbContextProvider(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public Task<TDbContext> GetDbContextAsync()
        {
            return Task.FromResult(_serviceProvider.GetRequiredService<TDbContext>());
        }
    }

    // The host picks the EF Core provider here, e.g. (builder, connectionString) => builder.UseSqlite(connectionString).
    public class AbpDbContextOptions
    {
        internal Action<DbContextOptionsBuilder, string> Provider { get; private set; }

        public void Configure(Action<DbContextOptionsBuilder, string> provider)
        {
            Provider = provider;
        }
    }

    public class AbpEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(DbContextProvider<>));
        }
    }
}

namespace Volo.Abp.EntityFrameworkCore.DependencyInjection
{
    public class AbpDbContextRegistrationOptions
    {
        private readonly IServiceCollection _services;

        public AbpDbContextRegistrationOptions(IServiceCollection services)
        {
            _services = services;
        }

        // Every interface of the repository, IRepository<TEntity, TKey> and its own one, resolves to it.
        public void AddRepository<TEntity, TRepository>()
        {
            foreach (var type in typeof(TRepository).GetInterfaces())
            {
                _services.AddTransient(type, typeof(TRepository));
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpEfCoreServiceCollectionExtensions
    {
        public static IServiceCollection AddAbpDbContext<TDbContext>(
            this IServiceCollection services,
            Action<AbpDbContextRegistrationOptions> optionsBuilder = null)
            where TDbContext : AbpDbContext<TDbContext>
        {
            services.AddScoped(serviceProvider =>
            {
                var configuration = serviceProvider.GetRequiredService<IConfiguration>();
                var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()?.Name ?? "Default";
                var builder = new DbContextOptionsBuilder<TDbContext>();
                serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Provider?.Invoke(
                    builder,
                    configuration.GetConnectionString(name) ?? configuration.GetConnectionString("Default"));
                return ActivatorUtilities.CreateInstance<TDbContext>(serviceProvider, builder.Options);
            });

            foreach (var type in typeof(TDbContext).GetInterfaces().Where(typeof(IEfCoreDbContext).IsAssignableFrom))
            {
                services.AddScoped(type, serviceProvider => serviceProvider.GetRequiredService<TDbContext>());
            }

            optionsBuilder?.Invoke(new AbpDbContextRegistrationOptions(services));
            return services;
        }
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
        where TDbContext : IEfCoreDbContext
        where TEntity : class, IEntity<TKey>
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        public virtual async Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Set<TEntity>();
        }

        // Used when details are asked for; a repository overrides it to include related data.
        public virtual Task<IQueryable<TEntity>> WithDetailsAsync()
        {
            return GetQueryableAsync();
        }

        public virtual async Task<TEntity> InsertAsync(TEntity entity, CancellationToken cancellationToken = default)
        {
            var dbContext = await _dbContextProvider.GetDbContextAsync();
            await dbContext.Set<TEntity>().AddAsync(entity, cancellationToken);
            await dbContext.SaveChangesAsync(cancellationToken);
            return entity;
        }

        public virtual async Task<TEntity> GetAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default)
        {
            var queryable = includeDetails ? await WithDetailsAsync() : await GetQueryableAsync();
            return await queryable.FirstOrDefaultAsync(e => e.Id.Equals(id), cancellationToken)
                ?? throw new EntityNotFoundException(typeof(TEntity), id);
        }

        public virtual async Task<List<TEntity>> GetListAsync(bool includeDetails = false, CancellationToken cancellationToken = default)
        {
            var queryable = includeDetails ? await WithDetailsAsync() : await GetQueryableAsync();
            return await queryable.ToListAsync(cancellationToken);
        }
    }
}

namespace Volo.Abp.EntityFrameworkCore.Modeling
{
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /*
     * ABP maps here the audit, concurrency and extra-property columns of the interfaces that an
     * entity implements. The entities of this project implement none of them, so it adds nothing.
     */
    public static class AbpEntityTypeBuilderExtensions
    {
        public static void ConfigureByConvention(this EntityTypeBuilder b)
        {
        }
    }
}
