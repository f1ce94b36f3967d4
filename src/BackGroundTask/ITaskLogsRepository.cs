/*
 * Repository contract for TaskLogs with Guid keys and no extra members.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    public interface ITaskLogsRepository : IRepository<TaskLogs, Guid>
    {
    }
}
