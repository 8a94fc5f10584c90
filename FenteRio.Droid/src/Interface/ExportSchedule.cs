/*
 * Writes exported schedule items into the device calendar through a helper bound to the main
 * activity.
 */
using CommonUI.Interface;
using CommonUI.Models;
using Mobile.Android.Helper;
using System.Collections.Generic;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.ExportSchedule))]

namespace FenteRio.Droid.Interface
{
    public class ExportSchedule : IExportSchedule
    {
        public async Task ExportSchedules(List<ScheduleExportItem> scheduleList, bool HasAlarm, int ReminderTime)
        {
            ExportScheduleHelper exportScheduleHelper = new ExportScheduleHelper(MainActivity.activity);
            // The two helper calls run in this order on the same list; nothing is awaited, so the
            // method finishes synchronously.
            exportScheduleHelper.DeleteExistingSchedule(scheduleList);
            exportScheduleHelper.AddSchedulesToCalendar(scheduleList, HasAlarm, ReminderTime);
        }
    }
}
