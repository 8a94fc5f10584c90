/*
 * Serves two levels of daily approval with one class. The public constructor opens the team level,
 * which lists ManageTimeSheetView.LoadTeamSummaries rows. Tapping one pushes a new instance for
 * that employee, which lists the current pay period's timesheet lines. Tapping a line asks for
 * confirmation, then approves that day or undoes an earlier approval, and reloads on success. Each
 * instance sets the app's current profile type to User when it is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.TimesheetModel;

namespace CommonUI.Views
{
    /// <summary>
    /// Daily approval: the supervisor's employees of the current pay period; a tapped employee
    /// shows the days, and a tapped day is approved.
    /// </summary>
    public class TimesheetDailyApprovalView : ListPage
    {
        private readonly FunctionKey _functionKeyObj;
        /// <summary>
        /// 0 marks the team level; the private constructor gets a real employee seq only from a
        /// team row's tap.
        /// </summary>
        private readonly int _employeeSeq;

        public TimesheetDailyApprovalView(FunctionKey pFunctionKeyObj) : this(pFunctionKeyObj, 0)
        {
        }

        /// <summary>
        /// pEmployeeSeq 0 lists the employees; any other lists that employee's days.
        /// </summary>
        private TimesheetDailyApprovalView(FunctionKey pFunctionKeyObj, int pEmployeeSeq)
        {
            _functionKeyObj = pFunctionKeyObj;
            _employeeSeq = pEmployeeSeq;
            // A manager's page: the calls run on the user (manager) profile, as the dashboard's
            // manager side sets it (DashboardViewModel.LoadDashBoard).
            App.Context.CurrentProfileType = ProfileType.User;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            if (_employeeSeq == 0)
            {
                var summaries = await ManageTimeSheetView.LoadTeamSummaries(this);
                // A null from LoadTeamSummaries ends the load with no rows.
                if (summaries == null)
                    return null;

                return summaries.Select(s => new ListRow
                {
                    Text = s.cEmployeeLastName + ", " + s.cEmployeeFirstName + " [" + s.cEmployeeID + "]",
                    Detail = s.nWorkHours.ToString("0.00") + " " + AppResources.hours + "  " + s.cApprovalStatus,
                    Tapped = () => Navigation.PushAsync(new TimesheetDailyApprovalView(_functionKeyObj, s.iEmployeeSeq) { Title = s.cEmployeeFirstName + " " + s.cEmployeeLastName })
                });
            }

            // Only the current pay period is read for the employee.
            var detail = await App.Context.GetTimesheetDetailWithoutGroup<TimesheetDetail>(_employeeSeq, PayPeriod.CURRENT);
            if (detail._errorCode != ErrorCodes.Success || detail.DataList == null)
            {
                ShowError(detail._errorCode, detail._errorDescription);
                return null;
            }

            return detail.DataList.OrderBy(d => d.dWorkDate).Select(d => new ListRow
            {
                Text = FormatDate(d.dWorkDate) + "  " + FormatTime(d.dIn) + " - " + FormatTime(d.dOut) + (d.lApprovalStatus ? "  " + AppResources.Approved : ""),
                Detail = d.cExpCode + "  " + d.nWorkHours.ToString("0.00") + " " + AppResources.hours,
                Tapped = async () =>
                {
                    // An approved day is taken back with the timesheet's approval (undo).
                    if (!await DisplayAlert(d.lApprovalStatus ? AppResources.Undo : AppResources.Approve, FormatDate(d.dWorkDate), AppResources.Yes, AppResources.No))
                        return;
                    // Daily approval sends both the timesheet seq and the line's time seq; an undo
                    // sends only the timesheet seq.
                    var response = d.lApprovalStatus
                        ? await App.Context.RejectTimesheets(d.iTimesheetSeq.ToString(), IsConnected())
                        : await App.Context.DailyApproveSubmitTimesheets(d.iTimesheetSeq.ToString(), d.iTimeSeq.ToString(), IsConnected(), "", "");
                    // Every returned result must report Success; an empty DataList passes, since
                    // All is true on an empty list.
                    if (response._errorCode == ErrorCodes.Success && response.DataList != null && response.DataList.All(r => r.Success))
                        await Reload();
                    else
                        ShowError(response._errorCode, response._errorDescription);
                }
            });
        }
    }
}
