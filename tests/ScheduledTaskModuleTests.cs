/*
 * xUnit tests that start the example's host module against temporary SQLite files and check what
 * the scheduled-task EF Core module wires up. Each test builds its own application through
 * StartAsync, which points the ScheduledTask and Default connection strings at two separate fresh
 * files. Work then happens inside one DI scope, so every repository resolved there shares one
 * context. The tests cover DI registrations, insert, get and list on every repository, the model's
 * table names, keys and comment, and which connection string the context actually uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Example;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask.Tests;

public class ScheduledTaskModuleTests
{
    /// <summary>
    /// A Guid file name gives each call its own path, so tests never share a database; SQLite
    /// creates the file only when a connection first opens it.
    /// </summary>
    private static string TempDatabase() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    // Starts the example's host module with its connection strings pointed at temporary SQLite files.
    private static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync(string scheduledTask, string @default)
    {
        // Both keys are set so the last test can tell which one the context uses: AddAbpDbContext
        // tries the context's named connection string first and falls back to Default only when
        // that is absent.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:ScheduledTask"] = "Data Source=" + scheduledTask,
            ["ConnectionStrings:Default"] = "Data Source=" + @default
        }).Build();
        // ReplaceConfiguration swaps the application's IConfiguration for the in-memory one built
        // above.
        var application = await AbpApplicationFactory.CreateAsync<ExampleModule>(options =>
            options.Services.ReplaceConfiguration(configuration));
        await application.InitializeAsync();
        return application;
    }

    [Fact]
    public async Task Module_registers_the_context_and_the_custom_repositories()
    {
        using var application = await StartAsync(TempDatabase(), TempDatabase());
        using var scope = application.ServiceProvider.CreateScope();
        var services = scope.ServiceProvider;

        // Assert.Same holds because both lookups happen in one scope and the interface
        // registration forwards to the scoped concrete context instead of building a second one.
        Assert.Same(services.GetRequiredService<ScheduledTaskDbContext>(), services.GetRequiredService<IScheduledTaskDbContext>());
        // Each entity is checked under both the generic IRepository and its own interface, because
        // AddRepository registers every interface of the repository class.
        Assert.IsType<TaskGroupsRepository>(services.GetRequiredService<IRepository<TaskGroups, Guid>>());
        Assert.IsType<TaskGroupsRepository>(services.GetRequiredService<ITaskGroupsRepository>());
        Assert.IsType<TasksRepository>(services.GetRequiredService<IRepository<Tasks, Guid>>());
        Assert.IsType<TasksRepository>(services.GetRequiredService<ITasksRepository>());
        Assert.IsType<TaskLogsRepository>(services.GetRequiredService<IRepository<TaskLogs, Guid>>());
        Assert.IsType<TaskLogsRepository>(services.GetRequiredService<ITaskLogsRepository>());
        Assert.IsType<JobsRepository>(services.GetRequiredService<IRepository<Jobs, Guid>>());
        Assert.IsType<JobsRepository>(services.GetRequiredService<IJobsRepository>());
    }

    [Fact]
    public async Task Repositories_insert_get_and_list_records()
    {
        using var application = await StartAsync(TempDatabase(), TempDatabase());
        using var scope = application.ServiceProvider.CreateScope();
        var services = scope.ServiceProvider;
        // A fresh temp file has no tables, so the schema must be created before any repository
        // call.
        await services.GetRequiredService<ScheduledTaskDbContext>().Database.EnsureCreatedAsync();

        await InsertGetAndList(services.GetRequiredService<ITaskGroupsRepository>());
        await InsertGetAndList(services.GetRequiredService<ITasksRepository>());
        await InsertGetAndList(services.GetRequiredService<ITaskLogsRepository>());
        await InsertGetAndList(services.GetRequiredService<IJobsRepository>());
    }

    private static async Task InsertGetAndList<TEntity>(IRepository<TEntity, Guid> repository)
        where TEntity : Entity<Guid>, new()
    {
        // Two inserts let the list check show that GetListAsync returns every row, not just the
        // latest.
        var first = await repository.InsertAsync(new TEntity());
        var second = await repository.InsertAsync(new TEntity());

        Assert.Equal(first.Id, (await repository.GetAsync(first.Id)).Id);
        Assert.Equal(second.Id, (await repository.GetAsync(second.Id)).Id);
        // Both sides are sorted because GetListAsync promises no order; the table starts empty in
        // this fresh database, so exactly these two ids must come back.
        Assert.Equal(
            new[] { first.Id, second.Id }.OrderBy(id => id),
            (await repository.GetListAsync()).Select(e => e.Id).OrderBy(id => id));
        // A new random Guid matches no row, so GetAsync must throw rather than return null.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => repository.GetAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task Context_maps_prefixed_tables_keyed_on_id_with_the_jobs_comment()
    {
        using var application = await StartAsync(TempDatabase(), TempDatabase());
        using var scope = application.ServiceProvider.CreateScope();
        // IDesignTimeModel gives the full model with design-time metadata such as column comments,
        // which the runtime model may leave out.
        var model = scope.ServiceProvider.GetRequiredService<ScheduledTaskDbContext>().GetService<IDesignTimeModel>().Model;

        // Ordinal sorting fixes the expected order; the names are the St prefix followed by the
        // entity name, and there must be exactly these four.
        Assert.Equal(
            new[] { "StJobs", "StTaskGroups", "StTaskLogs", "StTasks" },
            model.GetEntityTypes().Select(e => e.GetTableName()).OrderBy(name => name, StringComparer.Ordinal));
        Assert.All(model.GetEntityTypes(), e => Assert.Equal("Id", Assert.Single(e.FindPrimaryKey().Properties).Name));
        Assert.Equal("工作项，全平台共用。不区分租户", model.FindEntityType(typeof(Jobs)).GetComment());
        // ConfigureScheduledTask must reject a null builder with ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => ScheduledTaskDbContextModelCreatingExtensions.ConfigureScheduledTask(null));
    }

    [Fact]
    public async Task Context_uses_the_scheduled_task_connection_rather_than_default()
    {
        var scheduledTask = TempDatabase();
        var @default = TempDatabase();
        // Application and scope are disposed at the end of this block, before the file is read
        // directly below.
        using (var application = await StartAsync(scheduledTask, @default))
        using (var scope = application.ServiceProvider.CreateScope())
        {
            await scope.ServiceProvider.GetRequiredService<ScheduledTaskDbContext>().Database.EnsureCreatedAsync();
            await scope.ServiceProvider.GetRequiredService<IJobsRepository>().InsertAsync(new Jobs());
        }

        using var connection = new SqliteConnection("Data Source=" + scheduledTask);
        connection.Open();
        using var command = connection.CreateCommand();
        // A raw connection to the ScheduledTask file confirms that the row landed there;
        // ExecuteScalar returns COUNT as a long, hence 1L.
        command.CommandText = "SELECT COUNT(*) FROM StJobs";
        Assert.Equal(1L, command.ExecuteScalar());
        // SQLite would have created the Default file on open, so its absence shows nothing used
        // the Default connection.
        Assert.False(File.Exists(@default));
    }
}
