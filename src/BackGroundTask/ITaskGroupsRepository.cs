/*
 * Repository contract for TaskGroups with Guid keys and no extra members.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    public interface ITaskGroupsRepository : IRepository<TaskGroups, Guid>
    {
    }
}
