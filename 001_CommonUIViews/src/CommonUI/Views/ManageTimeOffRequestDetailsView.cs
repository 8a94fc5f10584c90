using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableResources.Resources;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimeOffRequestModel;
using CommonUI.ViewModels;

namespace CommonUI.Views
{
    /// <summary>
    /// One time off request. A time manager can approve or decline it while it is pending.
    /// pCallerViewModel is the list that opened it (may be null).
    /// </summary>
    public class ManageTimeOffRequestDetailsView : ListPage
    {
        private TimeOffRequest _request;
        private readonly int _scheduleSeq;
        private readonly BaseViewModel _callerViewModel;

        public ManageTimeOffRequestDetailsView(TimeOffRequest pRequest, BaseViewModel pCallerViewModel)
        {
            _request = pRequest;
            _scheduleSeq = pRequest.iScheduleSeq;
            _callerViewModel = pCallerViewModel;
            AddActions();
        }

        public ManageTimeOffRequestDetailsView(int pScheduleSeq, BaseViewModel pCallerViewModel)
        {
            _scheduleSeq = pScheduleSeq;
            _callerViewModel = pCallerViewModel;
            AddActions();
        }

        private void AddActions()
        {
            Title = AppResources.RequestLeave;
            if (!Tools.IsTimeManager())
                return;

            var approveButton = new Button { Text = AppResources.Approve };
            approveButton.Clicked += async (sender, e) => await SaveStatus(ScheduleRequestStatus.APPROVED);
            var declineButton = new Button { Text = AppResources.Decline };
            declineButton.Clicked += async (sender, e) => await SaveStatus(ScheduleRequestStatus.DECLINED);
            Header.Orientation = StackOrientation.Horizontal;
            Header.Children.Add(approveButton);
            Header.Children.Add(declineButton);
        }

        /// <summary>
        /// A request read by its sequence is fetched on every appearance; one passed in is shown
        /// as it is.
        /// </summary>
        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            if (_request == null || _request.iScheduleSeq != _scheduleSeq)
            {
                var response = await App.Context.GetTimeOffRequestById<TimeOffRequest>(_scheduleSeq);
                if (response._errorCode != ErrorCodes.Success || response.DataList == null || response.DataList.Count == 0)
                {
                    ShowError(response._errorCode);
                    return null;
                }
                _request = response.DataList[0];
            }

            return new List<ListRow>
            {
                new ListRow { Text = _request.cEmployeeFirstName + " " + _request.cEmployeeLastName, Detail = _request.cEmployeeID },
                new ListRow { Text = FormatDate(_request.dWorkDate) + "  " + FormatTime(_request.tStartTime) + " - " + FormatTime(_request.tEndTime), Detail = _request.cExpCode },
                new ListRow { Text = _request.nHoursRequested.ToString("0.00") + " " + AppResources.hours, Detail = StatusText(_request.iStatus) },
                new ListRow { Text = _request.cEmployeeComment, Detail = _request.cSupervisorComment }
            };
        }

        /// <summary>
        /// Approves or declines the request; a pending request is required.
        /// </summary>
        private async Task SaveStatus(ScheduleRequestStatus pStatus)
        {
            try
            {
                if (_request == null || _request.iStatus != (int)ScheduleRequestStatus.PENDING)
                    return;

                var response = await App.Context.SaveTimeOffRequest(_scheduleSeq.ToString(), IsConnected(), (int)pStatus, "", -1, false);
                if (response._errorCode == ErrorCodes.Success)
                {
                    await Navigation.PopAsync();
                }
                else
                {
                    await DisplayAlert(AppResources.Error, AppResources.TimeOffRequestUpdateErrorMessage, AppResources.OK);
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }

        internal static string StatusText(int pStatus)
        {
            switch (pStatus)
            {
                case (int)ScheduleRequestStatus.PENDING: return AppResources.Pending;
                case (int)ScheduleRequestStatus.APPROVED: return AppResources.Approved;
                case (int)ScheduleRequestStatus.DECLINED: return AppResources.Declined;
                case (int)ScheduleRequestStatus.CANCEL_PENDING: return AppResources.CancelPending;
                case (int)ScheduleRequestStatus.CANCELED: return AppResources.Canceled;
                case (int)ScheduleRequestStatus.MODIFY_PENDING: return AppResources.ModifyPending;
                default: return "";
            }
        }
    }
}
