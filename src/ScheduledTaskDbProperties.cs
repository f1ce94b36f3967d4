/*
 * Module database settings: a settable table prefix and schema, and a fixed connection string
 * name.
 */
namespace QuaviNia.XTime.ScheduledTask;

public static class ScheduledTaskDbProperties
{
    public static string DbTablePrefix { get; set; } = "St";

    public static string DbSchema { get; set; } = null;

    public const string ConnectionStringName = "ScheduledTask";
}
