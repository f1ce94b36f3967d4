/*
 * Plain stand-in for the platform's shared Module module, which is not part of this source. Nothing
 * here names its entities, so its mapping maps no tables.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Module.EntityFrameworkCore;

public class ModuleEntityFrameworkCoreModule : AbpModule
{
}

public static class ModuleDbContextModelCreatingExtensions
{
    public static void ConfigureModule(this ModelBuilder builder)
    {
    }
}
