/*
 * Declares an awaitable export of ScheduleExportItem entries, with an alarm flag and a reminder
 * time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CommonUI.Models;

namespace CommonUI.Interface
{
    public interface IExportSchedule
    {
        Task ExportSchedules(List<ScheduleExportItem> scheduleList, bool HasAlarm, int ReminderTime);
    }
}
