/*
 * TaskLogs entity; it holds only the Guid Id it inherits from Entity.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    public class TaskLogs : Entity<Guid>
    {
    }
}
