/*
 * This partial piece of the dashboard view model covers the dashboard's own actions. It opens the
 * account, passcode, legal and privacy pages, refreshes the local database, and unlocks a hidden
 * beacon-admin mode after a run of taps. It checks and submits the timesheet, loads the
 * dashboard's profile fields, labels, tabs and status picker, looks for unconfirmed punches, and
 * makes the user set up a passcode when access rules require it. Results go to the views as
 * MessagingCenter messages rather than return values. Work is shared through IsBusy, the App
 * static flags (SetupPasscode, EntryFromMenu, the Android title texts) and App.Context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FenteRio.Data.Models.TimesheetModel;
using Xamarin.Forms;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using FenteRio.Data.Models.Base;
using System.Timers;
using ZXing;
using Acr.UserDialogs;
using CommonUI;
using CommonUI.ViewModels;
using CommonUI.Controls;
using CommonUI.Controls.RensaLio;
using FenteRio.DataAccess;
using FenteRio.Data.Models.Base.WebApiModel;
using CommonUI.Interface;
using FenteRio.Models;
using System.Reflection;
using Newtonsoft.Json;
using ZXing;


namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        #region Method

        /// <summary>
        /// Sets App.EntryFromMenu before pushing the account page. On Android it then writes the
        /// shared back and title texts and asks the platform ITools service to redraw the action
        /// bar title.
        /// </summary>
        public async Task LoadAccountInfoView()
        {
            App.EntryFromMenu = true;
            await _navigation.PushAsync(new Views.AccountInfoView());
            if (isAndroid != false)
            {
                App.BackTitleText = PortableResources.Resources.AppResources.Back;
                App.FunctionNameTitleText = PortableResources.Resources.AppResources.AccountInformation;
                DependencyService.Get<ITools>().ChangeActionBarTitle(false);
            }
        }

        /// <summary>
        /// The page depends on the current login method. If passcode login is already active, it
        /// pushes PasscodeView in the CheckPasscode_Settings page type; otherwise it pushes
        /// ManagePasscodeView. The Android title handling matches LoadAccountInfoView.
        /// </summary>
        public async Task LoadPasscodeView()
        {
            if (App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSCODE)
            {
                await _navigation.PushAsync(new Views.PasscodeView(null, PasscodeViewModel.PageType.CheckPasscode_Settings));
            }
            else
            {
                await _navigation.PushAsync(new Views.ManagePasscodeView());
            }
            if (isAndroid != false)
            {
                App.BackTitleText = PortableResources.Resources.AppResources.Back;
                App.FunctionNameTitleText = PortableResources.Resources.AppResources.SetupPasscode;
                DependencyService.Get<ITools>().ChangeActionBarTitle(false);
            }
        }

        /// <summary>
        /// Sets IsBusy while awaiting App.Context.RefreshDB, then sends "RefreshDBMessage" with the
        /// data-integrity text so a subscribed view can show it.
        /// </summary>
        public async Task RefreshDB()
        {
            IsBusy = true;
            var result = await App.Context.RefreshDB();
            if (result == true)
            {
                MessagingCenter.Send(this, "RefreshDBMessage", PortableResources.Resources.AppResources.MsgDataIntegrityCheck);
            }
            else
            {
                MessagingCenter.Send(this, "RefreshDBMessage", PortableResources.Resources.AppResources.MsgDataIntegrityCheck);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Hidden gesture counter. The first tap starts a one-shot 2-second timer that clears the
        /// count, and the third tap inside that window sends "BeaconAdminEnable". Example: taps at
        /// 0 s, 0.6 s and 1.3 s reach 3 and fire the message. Taps at 0 s and 1 s are wiped by the
        /// timer at 2 s, so a tap at 2.5 s starts a new window at count 1.
        /// </summary>
        public async Task EnableBeaconAdmin()
        {
            if (EnableBeaconScanCounter == 0)
            {
                Device.StartTimer(TimeSpan.FromMilliseconds(2000), EnableBeaconAdminCount);
            }

            EnableBeaconScanCounter++;

            if (EnableBeaconScanCounter >= 3)
            {
                MessagingCenter.Send(this, "BeaconAdminEnable");
                EnableBeaconScanCounter = 0;
            }
        }

        /// <summary>
        /// Returning false tells Device.StartTimer not to repeat, so each window resets the counter
        /// exactly once.
        /// </summary>
        bool EnableBeaconAdminCount()
        {
            EnableBeaconScanCounter = 0;
            return false;
        }

        public async Task LoadLegalStatementWebPageView()
        {
            // The same localized LegalStatement text is passed as the page argument and also set
            // as the page Title.
            await _navigation.PushAsync(new Views.WebPageView("https://portal.example/legalstatement.aspx", PortableResources.Resources.AppResources.LegalStatement) { Title = PortableResources.Resources.AppResources.LegalStatement });
        }

        public async Task LoadPrivacyStatementWebPageView()
        {
            // The portal privacy page is the default; only the Payroll app type switches to the
            // partner privacy page.
            string LegalLink = "https://portal.example/privacystatement.aspx";
            if (App.AppType == AppType.Payroll)
            {
                LegalLink = "https://partner.example/privacy-policy/";
            }
            await _navigation.PushAsync(new Views.WebPageView(LegalLink, PortableResources.Resources.AppResources.PrivacyStatement) { Title = PortableResources.Resources.AppResources.PrivacyStatement });
        }

        /// <summary>
        /// Runs two pre-checks over _DashBoardTimesheetSummaryList, then submits. Either failed
        /// check sends "ApproveCheckFailed" and submits nothing. Every submit outcome is reported
        /// through "TSSubmitMsg".
        /// </summary>
        public async Task SubmitTimesheet()
        {
            // This value stays empty and is passed to SubmitTimesheet unchanged.
            string strApproveRedirect = "";
            IsBusy = true;

            #region Verify Missing Punch
            bool bMissing = false;

            // With no employee access record, bMissing stays false and the missing-punch check is
            // skipped.
            if (App.Context.Access.Employee != null)
                bMissing = !App.Context.Access.Employee.lAllowApproveWithMissingPunch;

            bool lReturnMissingChk = true;
            string strMissingPunch = "";
            if (bMissing)
            {
                // Today's row is excluded from the count. Example: three earlier days missing an
                // in or out punch, plus today missing one, gives 3, which is formatted into the
                // message.
                int iTimesheetMissingPunch = _DashBoardTimesheetSummaryList.Where(t => t.dWorkDate.Date != DateTime.Today.Date && (t.lMissingInPunch || t.lMissingOutPunch)).Count();
                if (iTimesheetMissingPunch > 0)
                {
                    lReturnMissingChk = false;
                    strMissingPunch = PortableResources.Resources.AppResources.TimesheetSubmitMissingPunchMsg;
                    strMissingPunch = string.Format(PortableResources.Resources.AppResources.Culture, strMissingPunch, iTimesheetMissingPunch.ToString());
                }
            }
            #endregion Verify Missing Punch

            #region Verify Absent
            bool bAbsent = false;

            // As with missing punches, the absent check only runs when an employee access record
            // exists and disallows approval with absences.
            if (App.Context.Access.Employee != null)
                bAbsent = !App.Context.Access.Employee.lAllowApproveWithAbsent;

            bool lReturnAbsentChk = true;
            string strAbsent = "";
            if (bAbsent)
            {
                // The rows counted as absent here are those with a negative iTimeSeq, again
                // leaving out today.
                int iTimesheetAbsent = _DashBoardTimesheetSummaryList.Where(t => t.iTimeSeq < 0 && t.dWorkDate.Date != DateTime.Today.Date).Count();
                if (iTimesheetAbsent > 0)
                {
                    lReturnAbsentChk = false;
                    strAbsent = PortableResources.Resources.AppResources.TimesheetSubmitAbsentMsg;
                    strAbsent = string.Format(PortableResources.Resources.AppResources.Culture, strAbsent, iTimesheetAbsent.ToString());
                }
            }
            #endregion Verify Absent

            // The missing-punch message takes priority. The absent message is shown only when the
            // punch check passed, so at most one failure message is sent.
            if (lReturnMissingChk == false)
            {
                MessagingCenter.Send(this, "ApproveCheckFailed", strMissingPunch);
            }
            else if (lReturnAbsentChk == false)
            {
                MessagingCenter.Send(this, "ApproveCheckFailed", strAbsent);
            }
            else
            {
                // The timesheet is identified by the first summary row's iTimesheetSeq, so the
                // list must hold at least one row here. The network state from
                // CheckNetworkConnection is passed along.
                var submitTSIndex = await App.Context.SubmitTimesheet(_DashBoardTimesheetSummaryList[0].iTimesheetSeq.ToString(), CheckNetworkConnection(), strApproveRedirect);
                if (submitTSIndex._errorCode == ErrorCodes.Success)
                {
                    // Only Data == 1 counts as submitted, and only then is lTSBtnAction4 turned
                    // off. Any other value, or a non-success error code, shows the error alert.
                    if (submitTSIndex.Data == 1)
                    {
                        lTSBtnAction4 = false;
                        //This is for Alert
                        MessagingCenter.Send(this, "TSSubmitMsg", PortableResources.Resources.AppResources.TimesheetSubmittedMsg);
                    }
                    else
                    {
                        MessagingCenter.Send(this, "TSSubmitMsg", PortableResources.Resources.AppResources.TimesheetSubmittedErrorAlert);
                    }
                }
                else
                {
                    MessagingCenter.Send(this, "TSSubmitMsg", PortableResources.Resources.AppResources.TimesheetSubmittedErrorAlert);
                }
            }

            // Reached on every branch, including the failed pre-checks.
            IsBusy = false;
        }

        /// <summary>
        /// Fills the dashboard state. It covers employee profile fields, localized labels, and,
        /// when online, the dashboard tabs and view. It then rebuilds the schedule-request status
        /// picker. Any exception shows the generic error and posts it.
        /// </summary>
        public async Task LoadData()
        {
            try
            {
                // GetGroupWait is set here but not cleared in this method.
                GetGroupWait = true;

                // Clears the login view model's loading flag once the dashboard starts loading.
                if (App.LoginViewModelHandel != null)
                {
                    App.LoginViewModelHandel.isLoading = false;
                }

                IsBusy = true;

                if (App.Context.Profile.Employee != null)
                {
                    // The display name is rebuilt from first and last name using the language
                    // setting before being copied into the bound property.
                    App.Context.Profile.Employee.EmpFullName = DataAccess.Tools.GetEmployeeNameDisplayString(App.Context.Profile.Employee.cFirstName, App.Context.Profile.Employee.cLastName, App.Context.Settings.cLanguage);
                    EmpFullName = App.Context.Profile.Employee.EmpFullName;
                    EmpID = App.Context.Profile.Employee.EmpID;
                    EmpCardNum = App.Context.Profile.Employee.EmpCardNum;
                    // "N0" with the invariant culture inserts comma group separators, which are
                    // then stripped. Example: 1234567 becomes "1,234,567" and then "1234567". A
                    // null card number becomes "0".
                    EmpCardNumStr = EmpCardNum.HasValue == true ? EmpCardNum.Value.ToString("N0", System.Globalization.CultureInfo.InvariantCulture).Replace(",", "") : "0";
                    SupName = App.Context.Profile.Employee.SupName;
                    EmpJobTitle = App.Context.Profile.Employee.EmpJobTitle;
                    if (App.Context.Profile.Employee != null)
                    {
                        if (App.Context.Profile.Employee.EmpImgBtye != null)
                        {
                            // The employee photo is converted only when bytes are present, through
                            // the platform IImageProcess service.
                            EmpImageTemp = DependencyService.Get<IImageProcess>().ConvertByteToImage(App.Context.Profile.Employee.EmpImgBtye);
                        }
                    }
                }

                // These two flags follow profile presence alone; access records are not
                // considered.
                HasUserProfile = App.Context?.Profile?.User == null ? false : true;
                HasEmployeeProfile = App.Context?.Profile?.Employee == null ? false : true;

                var image = Device.OnPlatform<string>("", "Drawable/", "Assets/");

                // The menu list is loaded before the label strings below are assigned.
                LoadMenuList();

                // Localized captions for the dashboard sections, read from the resource strings on
                // each load.
                DashboardMeStr = PortableResources.Resources.AppResources.Myself;
                DashboardTeamStr = PortableResources.Resources.AppResources.MyTeam;
                DashboardPTOStr = PortableResources.Resources.AppResources.PTO;
                DashboardFMLAStr = PortableResources.Resources.AppResources.FMLA;
                DashboardTSStr = PortableResources.Resources.AppResources.Attendance;
                DashboardSchStr = PortableResources.Resources.AppResources.Schedule;
                DashboardEmptyMsgStr = PortableResources.Resources.AppResources.DashboardEmptyMsg;
                DashboardManagerStr = PortableResources.Resources.AppResources.Manager;

                DashboardApproachBreakTimeStr = PortableResources.Resources.AppResources.ApproachBreakTime;
                DashboardScheduleWorkHoursStr = PortableResources.Resources.AppResources.ScheduleWorkHours;
                DashboardApproachWeeklyOTStr = PortableResources.Resources.AppResources.ApproachWeeklyOT;
                DashboardHrsStr = PortableResources.Resources.AppResources.Hrs;
                DashboardGoToTSStr = PortableResources.Resources.AppResources.GoToTimesheet;
                DashboardSubmitStr = PortableResources.Resources.AppResources.Submit;
                DashboardSummaryStr = PortableResources.Resources.AppResources.Summary;
                DashboardRegStr = PortableResources.Resources.AppResources.Reg;
                DashboardOTStr = PortableResources.Resources.AppResources.OT;
                DashboardPayStr = PortableResources.Resources.AppResources.Pay;
                DashboardRequestLeaveStr = PortableResources.Resources.AppResources.RequestLeave;
                DashboardNoScheduleFoundStr = PortableResources.Resources.AppResources.NoScheduleFound;
                DashboardWeeklyPeriodStr = PortableResources.Resources.AppResources.WeeklyPeriod;
                DashboardTotalHoursStr = PortableResources.Resources.AppResources.TotalHours;
                DashboardINStr = PortableResources.Resources.AppResources.In;
                DashboardOUTStr = PortableResources.Resources.AppResources.Out;
                DashboardNextStr = PortableResources.Resources.AppResources.Next;
                DashboardBackStr = PortableResources.Resources.AppResources.Back;

                // Tabs and the dashboard body are loaded only online. Offline, only the Android
                // title is adjusted.
                if (IsOffline == false)
                {
                    View6 = true;

                    // LoadDashBoardTaps returns a string of comma-separated entries, each read
                    // below as text before ';' and a numeric id after it. An empty or blank string
                    // leaves the dashboard unset.
                    var DashBoardList = LoadDashBoardTaps();

                    if (DashBoardList.Trim() != "")
                    {
                        MenuTitle = PortableResources.Resources.AppResources.DashBoard;
                        DashBoardTapCount = 0;

                        // Only the three tab setting flags are counted, so DashBoardTapCount
                        // ranges from 0 to 3.
                        if (App.Context.Settings.lDashBoardTap1)
                        {
                            DashBoardTapCount++;
                        }

                        if (App.Context.Settings.lDashBoardTap2)
                        {
                            DashBoardTapCount++;
                        }

                        if (App.Context.Settings.lDashBoardTap3)
                        {
                            DashBoardTapCount++;
                        }

                        // Each load starts with the first tab highlighted and the other five
                        // cleared.
                        DashBoardTapHighlight1 = true;
                        DashBoardTapHighlight2 = false;
                        DashBoardTapHighlight3 = false;
                        DashBoardTapHighlight4 = false;
                        DashBoardTapHighlight5 = false;
                        DashBoardTapHighlight6 = false;

                        // The id comes from the first entry. Example: "a;4,b;2" splits to "a;4",
                        // giving 4; a single "a;4" also gives 4. A part that is not a number, or a
                        // missing ';', throws and lands in the catch below.
                        int dashBoardId = 1;
                        if (DashBoardList.Contains(","))
                            dashBoardId = Convert.ToInt32(DashBoardList.Split(',')[0].Split(';')[1]);
                        else
                            dashBoardId = Convert.ToInt32(DashBoardList.Split(';')[1]);

                        DashBoardPageValue = dashBoardId;

                        // Both employee and user have profile and access: right buttons and the
                        // profile toggle are shown. Only one side is complete: right buttons only.
                        // Neither side: right buttons are hidden and the toggle keeps its earlier
                        // value.
                        if (App.Context.Profile.Employee != null && App.Context.Access.Employee != null && App.Context.Profile.User != null && App.Context.Access.User != null)
                        {
                            IsShowDashBoardRightButtons = true;
                            IsShowDashBoardToggleButtons = true;
                        }
                        else if (App.Context.Profile.Employee != null && App.Context.Access.Employee != null && (App.Context.Profile.User == null || App.Context.Access.User == null))
                        {
                            IsShowDashBoardRightButtons = true;
                            IsShowDashBoardToggleButtons = false;
                        }
                        else if ((App.Context.Profile.Employee == null || App.Context.Access.Employee == null) && App.Context.Profile.User != null && App.Context.Access.User != null)
                        {
                            IsShowDashBoardRightButtons = true;
                            IsShowDashBoardToggleButtons = false;
                        }
                        else
                        {
                            IsShowDashBoardRightButtons = false;
                        }

                        // The first argument to LoadDashBoard is 1 for the Self profile and 0
                        // otherwise, along with the parsed dashboard id.
                        if (App.Context.CurrentProfileType == ProfileType.Self)
                        {
                            IsDashBoardSelfSelected = true;
                            await LoadDashBoard(1, dashBoardId);
                        }
                        else
                        {
                            IsDashBoardSelfSelected = false;
                            await LoadDashBoard(0, dashBoardId);
                        }
                        // Sent after the dashboard loads, with the raw tab string so the view can
                        // rebuild its tabs.
                        MessagingCenter.Send(this, "RefreshDashBoardTaps", DashBoardList);
                    }
                }
                else
                {
                    if (isAndroid)
                    {
                        App.BackTitleText = "";
                        // The title comes from the current MenuTitle, trimmed.
                        App.FunctionNameTitleText = MenuTitle.Trim();
                    }
                }

                // The picker is rebuilt on every load in a fixed order. All and Pending always
                // take indexes 0 and 1, Pendingme appears only with multi-level schedule approval,
                // and the last three captions are literal English text.
                List<PickerItem> pickerItems = new List<PickerItem>();

                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.All, Code = ScheduleRequestStatus.All.ToString(), Description = PortableResources.Resources.AppResources.All });
                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.PendingApproval, Code = ScheduleRequestStatus.PendingApproval.ToString(), Description = PortableResources.Resources.AppResources.Pending });
                if (IsEnableMultiLevelScheduleApproval)
                {
                    pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.PendingApprovalFromCurrentEmployee, Code = ScheduleRequestStatus.PendingApprovalFromCurrentEmployee.ToString(), Description = PortableResources.Resources.AppResources.Pendingme });
                }
                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.Approved, Code = ScheduleRequestStatus.Approved.ToString(), Description = PortableResources.Resources.AppResources.Approved });
                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.Disapproved, Code = ScheduleRequestStatus.Disapproved.ToString(), Description = PortableResources.Resources.AppResources.Declined });
                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.CancelPending, Code = ScheduleRequestStatus.CancelPending.ToString(), Description = "Cancel Pending" });
                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.Canceled, Code = ScheduleRequestStatus.Canceled.ToString(), Description = "Canceled" });
                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.ModifyPending, Code = ScheduleRequestStatus.ModifyPending.ToString(), Description = "Modify Pending" });

                StatusList = new ObservableCollection<PickerItem>(pickerItems);

                // Defaults to index 1, Pending, whether or not the Pendingme item is added. An
                // existing selection is left as it is.
                if (SelectedStatus == null)
                {
                    SelectedStatus = StatusList[1];
                }

                IsBusy = false;
            }
            catch (Exception e)
            {
                // The error is both shown to the user and posted.
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }
        /// <summary>
        /// Looks for recorded punches that are missing their in or out half. If any exist, it tells
        /// the view to open the unconfirmed-punch page. Errors are posted but not shown.
        /// </summary>
        public async Task CheckMissedPunch()
        {
            try
            {
                // We need to Check unconfirmed punch
                if (IsOffline == false && App.Context.CurrentProfileType == ProfileType.Self && App.Context.Profile.Employee != null && App.Context.Access.Employee != null)
                {
                    // The null-conditional chain makes this pass unless the flag is explicitly
                    // false.
                    if (App.Context?.Access?.Employee?.lAllowAddEmpMissingPunch != false)
                    {
                        var allTimesheetDetails = new ObservableCollection<TimesheetDetail>();

                        // Fetches the employee's daily timesheet details without grouping, looked
                        // up by the employee iSeq.
                        var timesheetDetail = await App.Context.GetTimesheetDetailWithoutGroup<TimesheetDetail>(App.Context.Profile.Employee.iSeq, PayPeriod.DailyTS);
                        if (timesheetDetail._errorCode == ErrorCodes.Success)
                        {
                            allTimesheetDetails = timesheetDetail.DataList;
                            if (allTimesheetDetails != null && allTimesheetDetails.Count > 0)
                            {
                                // Only rows with a positive iTimeSeq count here, unlike the
                                // negative-iTimeSeq rows that SubmitTimesheet treats as absent.
                                // One message is sent however many rows match.
                                var timesheets = allTimesheetDetails.Where(x => x.iTimeSeq > 0 && (x.lMissingInPunch == true || x.lMissingOutPunch == true)).ToList();
                                if (timesheets?.Count > 0)
                                {
                                    MessagingCenter.Send(this, "UnConfirmPunchPage");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                PostError(exc);
            }
        }

        /// <summary>
        /// App.SetupPasscode works as a handshake between calls. A menu-load call (true) with the
        /// flag clear may push the passcode setup page and set the flag. A later call with false
        /// clears it. A menu-load call while the flag is set returns at once, so the page is not
        /// pushed twice. A false call with the flag clear does nothing.
        /// </summary>
        public async Task CheckPasscodeSetting(bool IsLoadMenu)
        {
            bool lRestrict = false;

            if (App.SetupPasscode)
            {
                if (IsLoadMenu)
                {
                    return;
                }
                App.SetupPasscode = false;
            }
            else
            {
                if (!IsLoadMenu)
                {
                    return;
                }

                // Passcode setup is required if either the user or the employee access record
                // enables it.
                if (App.Context.Access.User != null)
                {
                    if (App.Context.Access.User.lEnablePasscode == true)
                    {
                        lRestrict = true;
                    }
                }

                if (App.Context.Access.Employee != null)
                {
                    if (App.Context.Access.Employee.lEnablePasscode == true)
                    {
                        lRestrict = true;
                    }
                }

                if (lRestrict == true)
                {
                    // Users already on passcode login are not sent to setup again.
                    if (App.Context.Settings.nLoginMethod != (int)LoginMethod.PASSCODE)
                    {
                        if (isAndroid != false)
                        {
                            App.BackTitleText = " ";
                            App.FunctionNameTitleText = PortableResources.Resources.AppResources.SetupPasscode;
                            DependencyService.Get<ITools>().ChangeActionBarTitle(false);
                        }

                        // The flag is set before the push so menu reloads during the push return
                        // early.
                        App.SetupPasscode = true;
                        await _navigation.PushAsync(new Views.PasscodeView(null, PasscodeViewModel.PageType.SavePasscode) { Title = PortableResources.Resources.AppResources.SetupPasscode});
                        // On Android the back button is hidden after the push, so the setup page
                        // has no back button in the action bar.
                        if (isAndroid != false)
                        {
                            DependencyService.Get<ITools>().HideActionBarBack();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
