/*
 * Defines the EF Core context holding the four scheduling tables. It also carries the shared
 * module's mappings, so one connection and one migration history cover both.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.Module.EntityFrameworkCore;
using QuaviNia.XTime.Site.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

/// <summary>
/// Resolves the connection string by this name, so the module's tables can live in a separate
/// database from the host's.
/// </summary>
[ConnectionStringName(ScheduledTaskDbProperties.ConnectionStringName)]
public class ScheduledTaskDbContext : AbpDbContext<ScheduledTaskDbContext>, IScheduledTaskDbContext
{
    public DbSet<TaskGroups> TaskGroups { get; set; }
    public DbSet<Tasks> Tasks { get; set; }
    public DbSet<TaskLogs> TaskLogs { get; set; }
    public DbSet<Jobs> Jobs { get; set; }

    public ScheduledTaskDbContext(DbContextOptions<ScheduledTaskDbContext> options)
        : base(options)
    {

    }

    /// <summary>
    /// Base configuration runs first so that the ABP conventions are in place before the module
    /// mappings below are applied.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Runs first so ABP's base conventions are in place before the module mappings below add
        // their entities.
        base.OnModelCreating(builder);

        /* Include modules to your migration db context */
        builder.ConfigureScheduledTask();
        // Site and module tables are mapped into this same context, so migrations for it also
        // include their tables.
        builder.ConfigureSite();
        builder.ConfigureModule();
    }
}
