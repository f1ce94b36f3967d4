/*
 * Empty ABP module that adds no services or configuration of its own.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.ScheduledTask;

public class ScheduledTaskDomainModule : AbpModule
{
}
