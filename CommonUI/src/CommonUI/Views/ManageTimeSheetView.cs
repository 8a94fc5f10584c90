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
    /// The supervisor's timesheets of the current pay period; a tapped timesheet can be approved
    /// or rejected.
    /// </summary>
    public class ManageTimeSheetView : ListPage
    {
        private readonly FunctionKey _functionKeyObj;

        public ManageTimeSheetView(FunctionKey pFunctionKeyObj)
        {
            _functionKeyObj = pFunctionKeyObj;
            // A manager's page: the calls run on the user (manager) profile, as the dashboard's
            // manager side sets it (DashboardViewModel.LoadDashBoard).
            App.Context.CurrentProfileType = ProfileType.User;
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var summaries = await LoadTeamSummaries(this);
            if (summaries == null)
                return null;

            return summaries.Select(s => new ListRow
            {
                Text = s.cEmployeeLastName + ", " + s.cEmployeeFirstName + " [" + s.cEmployeeID + "]",
                Detail = s.nWorkHours.ToString("0.00") + " " + AppResources.hours + "  " + s.cApprovalStatus,
                Tapped = async () =>
                {
                    string choice = await DisplayActionSheet(s.cEmployeeFirstName + " " + s.cEmployeeLastName, AppResources.Close, null, AppResources.Approve, AppResources.Decline);
                    if (choice == AppResources.Approve)
                        await ShowResult(await App.Context.ApproveTimesheets(s.iTimesheetSeq.ToString(), IsConnected()));
                    else if (choice == AppResources.Decline)
                        await ShowResult(await App.Context.RejectTimesheets(s.iTimesheetSeq.ToString(), IsConnected()));
                }
            });
        }

        /// <summary>
        /// The current pay period's summary of each employee of the supervisor's team (the team
        /// downloaded from the server, the summaries read from it); null after an error is shown.
        /// </summary>
        internal static async Task<List<TimesheetSummary>> LoadTeamSummaries(ListPage pPage)
        {
            var team = await App.Context.GetEmployeesSync();
            if (team._errorCode != ErrorCodes.Success || team.DataList == null)
            {
                pPage.ShowError(team._errorCode, team._errorDescription);
                return null;
            }

            var summaries = new List<TimesheetSummary>();
            foreach (var employee in team.DataList.Where(e => e.iSeq != App.Context.Profile.Employee?.iSeq))
            {
                var response = await App.Context.GetPagedTimesheetSummary<TimesheetSummary>(1, 50, 0, PayPeriod.CURRENT, null, employee.iSeq, null, 0, "", "", null, null, null, null, null, null);
                if (response._errorCode != ErrorCodes.Success || response.Data == null || response.Data.PagedList == null)
                {
                    pPage.ShowError(response._errorCode, response._errorDescription);
                    return null;
                }
                summaries.AddRange(response.Data.PagedList);
            }
            return summaries;
        }

        private async Task ShowResult<T>(FenteRio.Data.Models.WebApiModel.DataResponseList<T> pResponse)
        {
            if (pResponse._errorCode == ErrorCodes.Success)
                await Reload();
            else
                ShowError(pResponse._errorCode, pResponse._errorDescription);
        }
    }
}
