using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimesheetModel;

namespace CommonUI.Views
{
    /// <summary>
    /// The employee's hours for the current and the previous pay period.
    /// </summary>
    public class TimeDashboardView : ListPage
    {
        public TimeDashboardView()
        {
            Title = AppResources.Time;
            MainMenu.AddTo(this);
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var rows = new List<ListRow>();
            foreach (var period in new[] { PayPeriod.CURRENT, PayPeriod.PREVIOUS })
            {
                // GetTimesheetSummary reads only the summaries kept on the phone, which nothing
                // downloads: the employee's summary of the period is read from the server, as the
                // timesheet page (ManageTimeSheetView) reads each team employee's.
                var response = await App.Context.GetPagedTimesheetSummary<TimesheetSummary>(1, 50, 0, period, null, App.Context.Profile.Employee.iSeq, null, 0, "", "", null, null, null, null, null, null);
                if (response._errorCode != ErrorCodes.Success || response.Data == null || response.Data.PagedList == null)
                {
                    ShowError(response._errorCode, response._errorDescription);
                    continue;
                }

                rows.AddRange(response.Data.PagedList.Select(s => new ListRow
                {
                    Text = (period == PayPeriod.CURRENT ? AppResources.Current : AppResources.Previous) + ": " + s.nWorkHours.ToString("0.00") + " " + AppResources.hours,
                    Detail = AppResources.OT + " " + s.nOTHours.ToString("0.00") + "  " + AppResources.Schedule + " " + s.nScheduleHours.ToString("0.00") + "  " + s.cApprovalStatus
                }));
            }
            return rows;
        }
    }
}
