/*
 * Plain stand-in for the platform's Site module, which is not part of this source. Nothing
 * here names its entities, so its mapping maps no tables.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site.EntityFrameworkCore;

public class SiteEntityFrameworkCoreModule : AbpModule
{
}

public static class SiteDbContextModelCreatingExtensions
{
    public static void ConfigureSite(this ModelBuilder builder)
    {
    }
}
