/*
 * The start: an ABP application whose startup module depends on the scheduled-task EF Core module
 * and picks SQLite. It creates the tables if they are missing, then inserts, reads back and lists a
 * record through each of the four repositories. Given an id, it looks that id up in Jobs instead.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.Example;

/// <summary>
/// Depending on the scheduled-task EF Core module is what makes ScheduledTaskDbContext and the four
/// repository interfaces resolvable below.
/// </summary>
[DependsOn(typeof(ScheduledTaskEntityFrameworkCoreModule))]
public class ExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Each context built by AddAbpDbContext is handed the connection string it resolved and is
        // pointed at SQLite here; without this callback its options builder gets no provider.
        Configure<AbpDbContextOptions>(options =>
            options.Configure((builder, connectionString) => builder.UseSqlite(connectionString)));
    }
}

public static class Program
{
    public static async Task Main(string[] args)
    {
        // Configuration files are looked up in the executable's folder, not the current working
        // directory.
        using var application = await AbpApplicationFactory.CreateAsync<ExampleModule>(options =>
            options.Configuration.BasePath = AppContext.BaseDirectory);
        await application.InitializeAsync();

        using (var scope = application.ServiceProvider.CreateScope())
        {
            var services = scope.ServiceProvider;
            var dbContext = services.GetRequiredService<ScheduledTaskDbContext>();
            // EnsureCreatedAsync builds the schema from the model only when the database does not
            // exist; it runs no migrations, so an existing database keeps its current schema.
            await dbContext.Database.EnsureCreatedAsync();

            if (args.Length > 0)
            {
                try
                {
                    // Guid.Parse throws FormatException on a malformed id, which is not caught
                    // here; only a well-formed id that matches no row reaches the catch below.
                    var job = await services.GetRequiredService<IJobsRepository>().GetAsync(Guid.Parse(args[0]));
                    Console.WriteLine($"Jobs record found: Id {job.Id}");
                }
                catch (EntityNotFoundException exception)
                {
                    Console.WriteLine(exception.Message);
                }
            }
            else
            {
                // Each call inserts one new row, so the printed row counts grow by one on every
                // run against the same database.
                await Run(dbContext, services.GetRequiredService<ITaskGroupsRepository>());
                await Run(dbContext, services.GetRequiredService<ITasksRepository>());
                await Run(dbContext, services.GetRequiredService<ITaskLogsRepository>());
                await Run(dbContext, services.GetRequiredService<IJobsRepository>());
            }
        }

        await application.ShutdownAsync();
    }

    private static async Task Run<TEntity>(DbContext dbContext, IRepository<TEntity, Guid> repository)
        where TEntity : Entity<Guid>, new()
    {
        var inserted = await repository.InsertAsync(new TEntity());
        var read = await repository.GetAsync(inserted.Id);
        var rows = await repository.GetListAsync();
        // FindEntityType returns null for a type this context does not map, and GetTableName would
        // then fail; the four types passed here are mapped.
        var table = dbContext.Model.FindEntityType(typeof(TEntity)).GetTableName();
        // GetType().Name shows which concrete class DI resolved for each repository interface.
        Console.WriteLine($"{table}: served by {repository.GetType().Name}, new id {read.Id}, {rows.Count} rows");
    }
}
