/*
 * Exports schedule items into the device calendar through ExportScheduleHelper, which is built on
 * the shared MainActivity instance. Removal of the given items runs first, then they are added
 * with the alarm flag and reminder time.
 */
using Android.App;
using CommonUI.Interface;
using Java.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Android.Helper;
using CommonUI.Models;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.ExportSchedule))]

namespace NorbeRo.Droid.Interface
{
    public class ExportSchedule : IExportSchedule
    {
        #region IExportSchedule Members

        /// <summary>
        /// Nothing here is awaited, so the work runs synchronously on the caller's thread.
        /// </summary>
        public async Task ExportSchedules(List<ScheduleExportItem> scheduleList,bool HasAlarm,int ReminderTime)
        {
            ExportScheduleHelper exportScheduleHelper = new ExportScheduleHelper(MainActivity.activity);
            exportScheduleHelper.DeleteExistingSchedule(scheduleList);
            exportScheduleHelper.AddSchedulesToCalendar(scheduleList, HasAlarm, ReminderTime);           
        }
        #endregion
    }
}
