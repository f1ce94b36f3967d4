using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.DependencyInjection;
using Volo.Abp.Modularity;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.Site.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

/// <summary>
/// The site EF Core module must load first because the context calls its ConfigureSite mapping.
/// </summary>
[DependsOn(
    typeof(ScheduledTaskDomainModule),
    typeof(AbpEntityFrameworkCoreModule),
    typeof(SiteEntityFrameworkCoreModule)

)]
public class ScheduledTaskEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Each entity gets its custom repository in place of the default one, so injecting
        // IRepository<T, Guid> yields these classes.
        context.Services.AddAbpDbContext<ScheduledTaskDbContext>(options =>
        {
            options.AddRepository<TaskGroups, TaskGroupsRepository>();
            options.AddRepository<Tasks, TasksRepository>();
            options.AddRepository<TasksLogs, TasksLogsRepository>();
            options.AddRepository<Jobs, JobsRepository>();

        });
    }
}
