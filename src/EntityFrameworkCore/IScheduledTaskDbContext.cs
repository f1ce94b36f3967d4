/*
 * Exposes the four scheduling tables as an interface, so the repositories depend on it rather than
 * on the concrete context. The attribute gives it the same connection string name.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

/// <summary>
/// Repositories depend on this interface, so it repeats the connection string name to resolve the
/// same database.
/// </summary>
[ConnectionStringName(ScheduledTaskDbProperties.ConnectionStringName)]
public interface IScheduledTaskDbContext : IEfCoreDbContext
{
    DbSet<TaskGroups> TaskGroups { get; set; }
    DbSet<Tasks> Tasks { get; set; }
    DbSet<TaskLogs> TaskLogs { get; set; }
    DbSet<Jobs> Jobs { get; set; }

}
