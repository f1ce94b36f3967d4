/*
 * Defines the EF Core context holding the four scheduling tables. It also carries the shared
 * module's mappings, so one connection and one migration history cover both.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.Module.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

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

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Runs first so ABP's base conventions are in place before the module mappings below add
        // their entities.
        base.OnModelCreating(builder);

        /* Include modules to your migration db context */
        builder.ConfigureScheduledTask();
        builder.ConfigureModule();
    }
}
