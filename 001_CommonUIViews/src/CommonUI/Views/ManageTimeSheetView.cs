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
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            var response = await App.Context.GetTimesheetSummary<TimesheetSummary>(PayPeriod.CURRENT, "", 0);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode);
                return null;
            }

            return response.DataList.Select(s => new ListRow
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

        private async Task ShowResult<T>(FenteRio.Data.Models.WebApiModel.DataResponseList<T> pResponse)
        {
            if (pResponse._errorCode == ErrorCodes.Success)
                await Reload();
            else
                ShowError(pResponse._errorCode);
        }
    }
}
