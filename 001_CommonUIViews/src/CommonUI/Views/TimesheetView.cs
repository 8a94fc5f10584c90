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
    /// The employee's timesheet lines of the current pay period, with Submit.
    /// </summary>
    public class TimesheetView : ListPage
    {
        private readonly FunctionKey _functionKeyObj;
        private int _timesheetSeq;
        private List<TimesheetDetail> _timesheetDetails = new List<TimesheetDetail>();

        public TimesheetView(FunctionKey pFunctionKeyObj)
        {
            _functionKeyObj = pFunctionKeyObj;
            Title = AppResources.Time;

            var submitButton = new Button { Text = AppResources.Submit_Timesheet };
            submitButton.Clicked += async (sender, e) => await SubmitTimesheet();
            Header.Children.Add(submitButton);
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            // As the dashboard's timesheet does: the rows come from the server (and are kept on the phone).
            var response = await App.Context.GetTimesheetDetailWithoutGroup<TimesheetDetail>(App.Context.Profile.Employee.iSeq, PayPeriod.CURRENT);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode);
                return null;
            }

            _timesheetDetails = response.DataList.ToList();
            _timesheetSeq = response.DataList.Select(d => d.iTimesheetSeq).FirstOrDefault();
            return response.DataList.OrderBy(d => d.dWorkDate).Select(d => new ListRow
            {
                Text = FormatDate(d.dWorkDate) + "  " + FormatTime(d.dIn) + " - " + FormatTime(d.dOut),
                Detail = d.cExpCode + "  " + d.nWorkHours.ToString("0.00") + " " + AppResources.hours
            });
        }

        /// <summary>
        /// Submits the timesheet the lines belong to; with no lines there is nothing to submit.
        /// </summary>
        private async Task SubmitTimesheet()
        {
            try
            {
                if (_timesheetSeq == 0)
                    return;

                // The app's checks before a submit (DashboardViewModel.SubmitTimesheet): days before
                // today with a missing in or out punch, then absent days (a negative iTimeSeq), unless
                // the employee's access allows approving with them.
                var access = App.Context.Access.Employee;
                int missing = _timesheetDetails.Count(t => t.dWorkDate.Date != DateTime.Today && (t.lMissingInPunch || t.lMissingOutPunch));
                int absent = _timesheetDetails.Count(t => t.iTimeSeq < 0 && t.dWorkDate.Date != DateTime.Today);
                if (access != null && !access.lAllowApproveWithMissingPunch && missing > 0)
                {
                    await DisplayAlert(AppResources.Error, string.Format(AppResources.Culture, AppResources.TimesheetSubmitMissingPunchMsg, missing), AppResources.OK);
                    return;
                }
                if (access != null && !access.lAllowApproveWithAbsent && absent > 0)
                {
                    await DisplayAlert(AppResources.Error, string.Format(AppResources.Culture, AppResources.TimesheetSubmitAbsentMsg, absent), AppResources.OK);
                    return;
                }

                var response = await App.Context.SubmitTimesheet(_timesheetSeq.ToString(), IsConnected(), "");
                if (response._errorCode == ErrorCodes.Success && response.Data == 1)
                    await DisplayAlert(AppResources.Success, AppResources.TimesheetSubmittedMsg, AppResources.OK);
                else
                    await DisplayAlert(AppResources.Error, AppResources.TimesheetSubmittedErrorAlert, AppResources.OK);
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }
    }
}
