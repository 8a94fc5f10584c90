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
    /// The employee's timesheet lines of the current pay period, or of the one chosen in the pay
    /// period picker (previous, current, next), with Submit.
    /// </summary>
    public class TimesheetView : ListPage
    {
        private readonly FunctionKey _functionKeyObj;
        private int _timesheetSeq;
        private List<TimesheetDetail> _timesheetDetails = new List<TimesheetDetail>();
        private PayPeriod _payPeriod = PayPeriod.CURRENT;
        private readonly Picker _payPeriodPicker = new Picker { Title = AppResources.Pay_Period };
        private List<FenteRio.Data.Models.PayPeriodModel.PayPeriod> _payPeriods;

        public TimesheetView(FunctionKey pFunctionKeyObj)
        {
            _functionKeyObj = pFunctionKeyObj;
            Title = AppResources.Time;

            _payPeriodPicker.SelectedIndexChanged += async (sender, e) =>
            {
                if (_payPeriodPicker.SelectedIndex < 0 || _payPeriods == null || _payPeriods[_payPeriodPicker.SelectedIndex].PayPeriodEnum == _payPeriod)
                    return;
                _payPeriod = _payPeriods[_payPeriodPicker.SelectedIndex].PayPeriodEnum;
                await Reload();
            };
            Header.Children.Add(_payPeriodPicker);

            // Opened from the dashboard's timesheet tab too: as the app's function keys do on
            // Android, the action bar shows the back text and the page's name.
            Appearing += (sender, e) =>
            {
                App.BackTitleText = AppResources.Back;
                App.FunctionNameTitleText = Title;
                DependencyService.Get<CommonUI.Interface.ITools>()?.ChangeActionBarTitle(false);
            };

            var submitButton = new Button { Text = AppResources.Submit_Timesheet };
            submitButton.Clicked += async (sender, e) => await SubmitTimesheet();
            Header.Children.Add(submitButton);
        }

        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            if (_payPeriods == null)
                await LoadPayPeriods();

            // As the dashboard's timesheet does: the rows come from the server (and are kept on the phone).
            var response = await App.Context.GetTimesheetDetailWithoutGroup<TimesheetDetail>(App.Context.Profile.Employee.iSeq, _payPeriod);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
            {
                ShowError(response._errorCode, response._errorDescription);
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
        /// The employee's previous, current and next pay periods for the picker, the current one
        /// chosen; without them the page stays on the current pay period.
        /// </summary>
        private async Task LoadPayPeriods()
        {
            var response = await App.Context.GetPayPeriods<FenteRio.Data.Models.PayPeriodModel.PayPeriod>(App.Context.Profile.Employee.iSeq);
            if (response._errorCode != ErrorCodes.Success || response.DataList == null)
                return;

            _payPeriods = response.DataList.Where(p => p != null && p.PayPeriodEnum >= PayPeriod.PREVIOUS && p.PayPeriodEnum <= PayPeriod.OTHER).OrderBy(p => p.dStartDate).ToList();
            _payPeriodPicker.ItemsSource = _payPeriods.Select(p => FormatDate(p.dStartDate) + " - " + FormatDate(p.dEndDate)).ToList();
            _payPeriodPicker.SelectedIndex = _payPeriods.FindIndex(p => p.PayPeriodEnum == _payPeriod);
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
