/*
 * Maps each scheduling entity onto a table named from the shared prefix plus the entity name,
 * under the shared schema. For example, a prefix of "St" gives "StTasks". Every entity gets ABP's
 * conventions and a primary key on Id alone, and Jobs also carries a table comment.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Data;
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

        // Keeps EF Core from treating ABP's extra-property dictionary as an entity type of its
        // own.
        builder.Ignore<ExtraPropertyDictionary>();
        //TaskGroups
        builder.Entity<TaskGroups>(b =>
        {
            //Configure table & schema name
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "TaskGroups", ScheduledTaskDbProperties.DbSchema);

            // Applies ABP's mappings for whatever base interfaces the entity implements, such as
            // audit or concurrency columns.
            b.ConfigureByConvention();

            //Properties
            b.HasKey(e => new { e.Id });
        });

        //Tasks
        builder.Entity<Tasks>(b =>
        {
            //Configure table & schema name
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "Tasks", ScheduledTaskDbProperties.DbSchema);

            b.ConfigureByConvention();

            //Properties
            b.HasKey(e => new { e.Id });
        });

        //TaskLogs
        builder.Entity<TaskLogs>(b =>
        {
            //Configure table & schema name
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "TaskLogs", ScheduledTaskDbProperties.DbSchema);

            b.ConfigureByConvention();

            //Properties
            b.HasKey(e => new { e.Id });
        });

        //Jobs
        builder.Entity<Jobs>(b =>
        {
            // Adds a database comment on this table marking jobs as shared across the whole
            // platform, with no split by tenant.
            //Configure table & schema name
            b.ToTable(ScheduledTaskDbProperties.DbTablePrefix + "Jobs", ScheduledTaskDbProperties.DbSchema, table => table.HasComment("工作项，全平台共用。不区分租户"));

            b.ConfigureByConvention();

            //Properties
            b.HasKey(e => new { e.Id });
        });

    }
}
