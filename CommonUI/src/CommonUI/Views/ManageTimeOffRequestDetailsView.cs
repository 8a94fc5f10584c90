/*
 * Shows one time off request as four rows (employee, date and times, hours and status, comments)
 * and, for time managers, offers approve, decline and undo buttons in the header. The request is
 * either passed in or fetched by its schedule sequence in LoadRows. SaveStatus and UndoStatus send
 * the decision with the approver's level, and CloseWhenSaved pops the page on success. The request
 * list also uses StatusText to label each status.
 */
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
        /// <summary>
        /// Not readonly: LoadRows replaces it with the record fetched by sequence.
        /// </summary>
        private TimeOffRequest _request;
        /// <summary>
        /// The sequence every server call uses; taken from the request when one is passed in.
        /// </summary>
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
            // Users who are not time managers get only the title and the read-only rows.
            if (!Tools.IsTimeManager())
                return;

            var approveButton = new Button { Text = AppResources.Approve };
            approveButton.Clicked += async (sender, e) => await SaveStatus(ScheduleRequestStatus.APPROVED);
            var declineButton = new Button { Text = AppResources.Decline };
            declineButton.Clicked += async (sender, e) => await SaveStatus(ScheduleRequestStatus.DECLINED);
            var undoButton = new Button { Text = AppResources.Undo };
            undoButton.Clicked += async (sender, e) => await UndoStatus();
            Header.Orientation = StackOrientation.Horizontal;
            Header.Children.Add(approveButton);
            Header.Children.Add(declineButton);
            Header.Children.Add(undoButton);
        }

        /// <summary>
        /// A request read by its sequence is fetched on every appearance; one passed in is shown
        /// as it is.
        /// </summary>
        protected override async Task<IEnumerable<ListRow>> LoadRows()
        {
            // The fetch runs while no request is held or the held one has another sequence; once a
            // fetched record with a matching iScheduleSeq is stored, later appearances reuse it.
            if (_request == null || _request.iScheduleSeq != _scheduleSeq)
            {
                var response = await App.Context.GetTimeOffRequestById<TimeOffRequest>(_scheduleSeq);
                // An empty result counts as a failure, so DataList[0] below always has a record.
                if (response._errorCode != ErrorCodes.Success || response.DataList == null || response.DataList.Count == 0)
                {
                    ShowError(response._errorCode, response._errorDescription);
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
                // Decisions are only sent for a pending request; otherwise the tap silently does
                // nothing.
                if (_request == null || _request.iStatus != (int)ScheduleRequestStatus.PENDING)
                    return;

                // The app's multi-level check (DashboardViewModel.ApproveOnTap / DeclineOnTap): the
                // approver's level is sent; an approval is final only from the last level of
                // cPTOApprovalDeclineLevelValue, below it the request is verified.
                int level = 0;
                // When the user records or the level list are missing, level stays 0 and the
                // status is sent unchanged.
                if (App.Context.Access.User != null && App.Context.Profile.User != null && !string.IsNullOrEmpty(App.Context.Profile.User.cPTOApprovalDeclineLevelValue))
                {
                    level = App.Context.Access.User.nPayCodeRequestApprovalLevel;
                    // A level of zero or below is sent as 101.
                    if (level <= 0)
                        level = 101;
                    List<string> decisionLevels = App.Context.Profile.User.cPTOApprovalDeclineLevelValue.Split(',').ToList();
                    // Only the last entry of the comma list makes an approval final. Example: with
                    // "1,2,3" and approver level 2, 3 differs from 2, so the approval is sent as
                    // Verified; with level 3 it stays Approved. A decline is never changed, and a
                    // non-numeric last entry throws, which the catch below posts.
                    if (pStatus == ScheduleRequestStatus.APPROVED && Convert.ToInt32(decisionLevels[decisionLevels.Count - 1]) != level)
                        pStatus = ScheduleRequestStatus.Verified;
                }

                // The current connection state is passed along with the sequence, status, level
                // and an empty comment.
                var response = await App.Context.SaveTimeOffRequest(_scheduleSeq.ToString(), IsConnected(), (int)pStatus, "", level, false);
                await CloseWhenSaved(response);
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Takes back the decision of the approver's level: the request is pending again.
        /// </summary>
        private async Task UndoStatus()
        {
            try
            {
                // Unlike SaveStatus, undo is allowed for any status; only a missing request blocks
                // it.
                if (_request == null)
                    return;

                // The approver's own level is sent, or -1 when there is no access user.
                var response = await App.Context.UndoMultiLevelTimeOffRequests(_scheduleSeq.ToString(), IsConnected(), (int)ScheduleRequestStatus.PENDING, App.Context.Access.User != null ? App.Context.Access.User.nPayCodeRequestApprovalLevel : -1);
                await CloseWhenSaved(response);
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }

        /// <summary>
        /// Closes the page when the server saved every request of the answer; tells the approver
        /// otherwise, with the server's reason when one came.
        /// </summary>
        private async Task CloseWhenSaved(FenteRio.Data.Models.WebApiModel.DataResponseList<FenteRio.Data.Models.WebApiModel.PostResponseObject> pResponse)
        {
            // Every entry must report Success; an empty DataList passes All, so it also closes the
            // page.
            if (pResponse._errorCode == ErrorCodes.Success && pResponse.DataList != null && pResponse.DataList.All(r => r.Success))
            {
                await Navigation.PopAsync();
            }
            else
            {
                // The server's description is appended directly to the fixed message; when it is
                // empty, only the fixed message shows.
                await DisplayAlert(AppResources.Error, AppResources.TimeOffRequestUpdateErrorMessage + pResponse._errorDescription, AppResources.OK);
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
                // Verified and any other code give an empty string.
                default: return "";
            }
        }
    }
}
