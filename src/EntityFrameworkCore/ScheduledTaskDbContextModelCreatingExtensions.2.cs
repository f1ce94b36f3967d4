using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

public static class ScheduledTaskDbContextModelCreatingExtensions
{
    /// <summary>
    /// Maps the four scheduled-task entities to prefixed tables in the module schema, each keyed on
    /// its Id.
    /// </summary>
    public static void ConfigureScheduledTask(this ModelBuilder builder)
    {
        Check.NotNull(builder, nameof(builder));

        // Keeps EF Core from treating the ABP extra-property dictionary as an entity type of its
        // own.
        builder.Ignore<Volo.Abp.Data.ExtraPropertyDictionary>();

        builder.Entity<TaskGroups>(b =>
        {
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "TaskGroups", ScheduledTaskDbProperties.DbSchema);
            // Applies ABP's standard columns for whatever audit and concurrency interfaces the
            // entity implements.
            b.ConfigureByConvention();
            b.HasKey(e => new { e.Id });
        });


        builder.Entity<Tasks>(b =>
        {
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "Tasks", ScheduledTaskDbProperties.DbSchema);
            b.ConfigureByConvention();
            b.HasKey(e => new { e.Id });
        });


        builder.Entity<TasksLogs>(b =>
        {
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "TasksLogs", ScheduledTaskDbProperties.DbSchema);
            b.ConfigureByConvention();
            b.HasKey(e => new { e.Id });
        });


        builder.Entity<Jobs>(b =>
        {
            // Adds a database comment on this table marking jobs as shared across the whole
            // platform, with no split by tenant.
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "Jobs",
                ScheduledTaskDbProperties.DbSchema,
                table => table.HasComment("工作项，全平台共用。不区分租户"));
            b.ConfigureByConvention();
            b.HasKey(e => new { e.Id });
        });
    }
}
