/*
 * Shows the logged-in profile employee's schedules from today to DaysShown days ahead as list
 * rows, and exports them to a calendar from a toolbar item. LoadRows overrides ListPage. It
 * fetches through App.Context, stores the result in _schedules and builds rows sorted by start
 * time. ExportSchedules reads only _schedules, so it exports whatever the last successful load
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.ScheduleModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The signed-in employee's schedules for the next two weeks; a tapped one opens its details.
    /// </summary>
    public class ViewSchedulesView : ListPage
    {
        /// <summary>
        /// The fetch runs from DateTime.Today to Today.AddDays(DaysShown), so changing this widens
        /// or narrows the request window.
        /// </summary>
        private const int DaysShown = 14;

        public ViewSchedulesView()
        {
            Title = AppResources.Schedule;

            // The schedules shown go to the phone's calendar through the head's IExportSchedule.
            var exportItem = new ToolbarItem { Text = "Export to calendar" };
            exportItem.Clicked += async (sender, e) => await ExportSchedules();
            ToolbarItems.Add(exportItem);
        }

        /// <summary>
        /// Replaced on each successful LoadRows and empty before the first one, in which case the
        /// export returns at once.
        /// </summary>
        private List<Schedule> _schedules = new List<Schedule>();

        private async Task ExportSchedules()
        {
            try
            {
                var exporter = DependencyService.Get<CommonUI.Interface.IExportSchedule>();
                // If no IExportSchedule is registered or nothing is loaded, the export ends
                // silently, with no alert.
                if (exporter == null || _schedules.Count == 0)
                    return;
                await exporter.ExportSchedules(_schedules.Select(s => new CommonUI.Models.ScheduleExportItem { PayCode = s.cExpCode, GroupDescription = Title, StartTime = s.tStartTime, EndTime = s.tEndTime }).ToList(), false, 0);
                await DisplayAlert(AppResources.Success, AppResources.SuccessSubmit, AppResources.OK);
            }
            catch (Exception ex)
            {
                // Failures are posted, not shown to the user, and the success alert is skipped.
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetSchedulesByEmployee<Schedule>(DateTime.Today, DateTime.Today.AddDays(DaysShown), App.Context.Profile.Employee.iSeq, false);
            // After showing the error this returns null, not an empty list, and _schedules keeps
            // its previous contents.
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
                return null;
            }

            _schedules = response.DataList.ToList();
            // Rows are ordered by start time while _schedules keeps server order; each Tapped
            // captures its own schedule's iScheduleSeq.
            return response.DataList.OrderBy(s => s.tStartTime).Select(s => new ListRow
            {
                Text = FormatDate(s.dWorkDate) + "  " + FormatTime(s.tStartTime) + " - " + FormatTime(s.tEndTime),
                Detail = s.cExpCode,
                Tapped = () => Navigation.PushAsync(new ViewScheduleDetailsView(s.iScheduleSeq, false))
            });
        }
    }
}
