/*
 * Registers the scheduling context with ABP's dependency injection and binds each entity to its
 * own repository class. The DependsOn list makes the domain, EF Core and shared modules configure
 * before this one.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.Module.EntityFrameworkCore;
using QuaviNia.XTime.Site.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

/// <summary>
/// The site EF Core module must load first because the context calls its ConfigureSite mapping.
/// </summary>
[DependsOn(
    typeof(ScheduledTaskDomainModule),
    typeof(AbpEntityFrameworkCoreModule),
    typeof(ModuleEntityFrameworkCoreModule),
    typeof(SiteEntityFrameworkCoreModule)
)]
public class ScheduledTaskEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<ScheduledTaskDbContext>(options =>
        {
            // After each call, the entity's repository resolves to the custom class, whose detail
            // queries pass through IncludeDetails.
            options.AddRepository<TaskGroups, TaskGroupsRepository>();
            options.AddRepository<Tasks, TasksRepository>();
            options.AddRepository<TaskLogs, TaskLogsRepository>();
            options.AddRepository<Jobs, JobsRepository>();
        });
    }
}
