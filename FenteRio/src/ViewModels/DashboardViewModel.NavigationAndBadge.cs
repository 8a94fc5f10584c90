/*
 * Backs the dashboard's menu, its employee badge and its status bindings. NavigateTo turns a
 * chosen menu item into a pushed page. GetEmployeeScheduleAndVerifyPaycode decides whether a key
 * is enabled and appends that outcome to AllFunctionKeyEnableStatus, and NavigateTo reads that
 * list to refuse disabled punch-type keys, so the check must run before navigation for the gate to
 * work. UpdateNote saves a supervisor comment and announces the result through MessagingCenter.
 * GetStatusList builds the picker texts for a time-off request, and GenerateQRCode renders a
 * short-lived badge code. The remaining members are bindable properties that raise
 * OnPropertyChanged on every set.
 */
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using FenteRio.Models.HomeModel;
using FenteRio.Views;
using PortableResources;
using PortableResources.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using static FenteRio.App;
using static Xamarin.Forms.Device;
using Convert = System.Convert;
using MenuItem = FenteRio.Models.HomeModel.MenuItem;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// Routes a menu tap to a page: it gates the punch-type keys, marks the view busy, copies
        /// the key into the model the pages take, refreshes the GPS flags, pushes the page chosen
        /// by nCode, and then restores the menu.
        /// </summary>
        public async Task NavigateTo(MenuItem pSelectedMenuItem)
        {
            var nFunctionKeyCode = pSelectedMenuItem.FunctionKeyObject.nCode;
            // Only Punch, SwipenGo_Entry and SwipenGo_TimeIn are gated. When
            // AllFunctionKeyEnableStatus is null this check is skipped entirely and navigation
            // goes ahead.
            if ((nFunctionKeyCode == MenuFunctionKeyCode.Punch || nFunctionKeyCode == MenuFunctionKeyCode.SwipenGo_Entry || nFunctionKeyCode == MenuFunctionKeyCode.SwipenGo_TimeIn) && AllFunctionKeyEnableStatus != null)
            {
                // Every entry whose code matches is checked, so if the list holds several records
                // for one key, any disabled record blocks it. The return comes before IsBusy or
                // EnableMenuItems are touched, so nothing has to be undone.
                foreach (var status in AllFunctionKeyEnableStatus)
                {
                    if (status.nCode == pSelectedMenuItem.FunctionKeyObject.nCode)
                    {
                        if (!status.IsEnable)
                            return;
                    }
                }
            }
            // EnableMenuItems is called with false here and with true at the end, which brackets
            // the whole push.
            IsBusy = true;
            EnableMenuItems(false, pSelectedMenuItem);
            // The short await hands control back to the UI loop before the page is built, so the
            // busy state and the menu change can be drawn first.
            await Task.Delay(30);
            try
            {
                // An item whose IsEnabled is false skips navigation but still reaches the reset of
                // _selectedMenuItem and the re-enable below.
                if (pSelectedMenuItem.IsEnabled)
                {
                    var FunctionDetails = pSelectedMenuItem.FunctionKeyObject;
                    // The pages take the FenteRio.Data.Models.FunctionKeyModel.FunctionKey type,
                    // so the menu's key is copied field by field. Any field not listed here keeps
                    // its default in the copy.
                    var pSelectedItem_FunctionKey = new FenteRio.Data.Models.FunctionKeyModel.FunctionKey()
                    {
                        cDescription = FunctionDetails.cDescription,
                        cGroupNumbers = FunctionDetails.cGroupNumbers,
                        cOrder = FunctionDetails.cOrder,
                        iAccessSeq = FunctionDetails.iAccessSeq,
                        iFunctionKeySeq = FunctionDetails.iFunctionKeySeq,
                        iFunctionKeyTemplateID = FunctionDetails.iFunctionKeyTemplateID,
                        nCode = FunctionDetails.nCode,
                        nTemplateType = FunctionDetails.nTemplateType,
                        nEmployeeKeyType = FunctionDetails.nEmployeeKeyType,
                        IsBaseOnPayCodeSchedule = FunctionDetails.IsBaseOnPayCodeSchedule,
                        IsSubmitRule = FunctionDetails.IsSubmitRule
                    };

                    CommonUI.App.EntryFromMenu = true;
                    // When location mode is off, lUseGPS is forced to false. When it is on and
                    // differs from the cached lUseGPSInDevice, the cache is updated and lUseGPS is
                    // set to true. When it is on and unchanged, lUseGPS keeps whatever value it
                    // had. For example, mode true with the cache false sets both to true, and a
                    // second call then leaves them alone.
                    bool nMode = DependencyService.Get<ITools>().GetLocationMode();
                    if (!nMode)
                    {
                        lUseGPS = false;
                    }
                    else if (lUseGPSInDevice != nMode)
                    {
                        lUseGPSInDevice = nMode;
                        lUseGPS = true;
                    }
                    // A code with no case here pushes nothing, but the Android title block below
                    // still runs.
                    switch (pSelectedItem_FunctionKey.nCode)
                    {
                        case MenuFunctionKeyCode.Punch:
                        case MenuFunctionKeyCode.SwipenGo_Entry:
                        case MenuFunctionKeyCode.SwipenGo_TimeIn:
                            // The page depends on the profile: employees get SwipenGoView and
                            // supervisors get PunchScanView. Any other profile type pushes no
                            // page.
                            if (App.Context.CurrentProfileType == ProfileType.Employee)
                                await _navigation.PushAsync(new SwipenGoView(pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            else if (App.Context.CurrentProfileType == ProfileType.Supervisor)
                                await _navigation.PushAsync(new PunchScanView(pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                        case MenuFunctionKeyCode.GroupTransfer:
                            // Employees get GroupTransferView and supervisors get
                            // TeamTransferView, with the key passed by the named argument
                            // pFunctionKeyObj.
                            if (App.Context.CurrentProfileType == ProfileType.Employee)
                                await _navigation.PushAsync(new GroupTransferView(pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            else if (App.Context.CurrentProfileType == ProfileType.Supervisor)
                                await _navigation.PushAsync(new TeamTransferView(pFunctionKeyObj: pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;

                        case MenuFunctionKeyCode.RequestTimeOff:
                            await _navigation.PushAsync(new CommonUI.Views.RequestTimeOffView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;

                        case MenuFunctionKeyCode.Timesheet:
                            // This page is pushed without a Title, unlike the other cases.
                            await _navigation.PushAsync(new CommonUI.Views.TimesheetView(pSelectedItem_FunctionKey));
                            break;

                        case MenuFunctionKeyCode.ViewAccrual:
                            // An employee sees their own accruals. Any other user gets the
                            // employee search view first.
                            if (IsEmployee)
                                await _navigation.PushAsync(new CommonUI.Views.ViewAccrualView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            else
                                await _navigation.PushAsync(new CommonUI.Views.ViewAccrualEmployeeSearchView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;

                        case MenuFunctionKeyCode.ViewSchedules:
                            await _navigation.PushAsync(new CommonUI.Views.ViewSchedulesView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;

                        case MenuFunctionKeyCode.ViewTimeOffRequests:
                            await _navigation.PushAsync(new CommonUI.Views.ViewTimeOffRequestView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;

                        case MenuFunctionKeyCode.TeamList:
                            await _navigation.PushAsync(new TeamListView(pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;

                        case MenuFunctionKeyCode.ManageTimesheet:
                            await _navigation.PushAsync(new CommonUI.Views.ManageTimeSheetView(pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                        case MenuFunctionKeyCode.TimesheetDailyApproval:
                            await _navigation.PushAsync(new CommonUI.Views.TimesheetDailyApprovalView(pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                        case MenuFunctionKeyCode.ManageTimeOffRequests:
                            // This page receives MenuTitle rather than the function key.
                            await _navigation.PushAsync(new CommonUI.Views.ManageTimeOffRequestsDualView(MenuTitle) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                        case MenuFunctionKeyCode.Expense:
                            await _navigation.PushAsync(new CommonUI.Views.ExpenseView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                        case MenuFunctionKeyCode.Employee_Profile:
                            // When lAccessProfile is false, no page is pushed and an
                            // "AccessDenied" message is sent from this view model instead.
                            if (App.Context.Profile.Employee.lAccessProfile)
                                await _navigation.PushAsync(new EmployeeProfileView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            else
                                MessagingCenter.Send(this, "AccessDenied");
                            break;
                        case MenuFunctionKeyCode.FMLA_Status:
                            await _navigation.PushAsync(new CommonUI.Views.FmlaView(pSelectedItem_FunctionKey) { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                        case MenuFunctionKeyCode.ViewPoints:
                            // The same employee-or-search split as ViewAccrual, applied to points.
                            if (IsEmployee)
                                await _navigation.PushAsync(new CommonUI.Views.ViewPointView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            else
                                await _navigation.PushAsync(new CommonUI.Views.ViewPointEmployeeSearchView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                        case MenuFunctionKeyCode.ViewSubmitRules:
                            await _navigation.PushAsync(new SubmitRuleView() { Title = pSelectedMenuItem.FunctionKeyObject.cDescription });
                            break;
                    }
                    // On Android the trimmed description is copied into CommonUI.App and also
                    // written back into the menu item's own key. Titles set in the pushes above
                    // used the text before trimming, but later taps on the same item see the
                    // trimmed text.
                    if (isAndroid)
                    {
                        CommonUI.App.BackTitleText = AppResources.Back;
                        CommonUI.App.FunctionNameTitleText = pSelectedMenuItem.FunctionKeyObject.cDescription.Trim();
                        pSelectedMenuItem.FunctionKeyObject.cDescription = pSelectedMenuItem.FunctionKeyObject.cDescription.Trim();

                        DependencyService.Get<ITools>().ChangeActionBarTitle(false);
                    }
                }
                // This runs only when the try block completes; an exception skips it and leaves
                // _selectedMenuItem as it was.
                _selectedMenuItem = null;
            }
            catch (Exception ex)
            {
                // A failure shows the generic message and posts the exception, then execution
                // falls through so the menu is re-enabled and IsBusy is cleared.
                base.DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);

            }
            // Reached after both success and a caught exception. The early gate return never
            // disabled anything, so it does not need this step.
            EnableMenuItems(true, pSelectedMenuItem);
            IsBusy = false;
        }
        /// <summary>
        /// Saves a time-off request's supervisor comment. On success it marks the matching schedule
        /// rows with a note icon and sends three messages; on failure it sets ReturnErrorStr and
        /// sends "UpdateReturnError".
        /// </summary>
        public async void UpdateNote(TimeOffRequest TimeOffObj)
        {
            try
            {
                IsBusy = true;
                // The schedule sequence is passed as a string, together with the current network
                // check result, the request's status and its supervisor comment.
                var r = await App.Context.SaveTimeOffRequest(TimeOffObj.iScheduleSeq.ToString(), base.CheckNetworkConnection(), TimeOffObj.iStatus, TimeOffObj.cSupervisorComment);

                // Any error code other than OK takes the failure branch, which sends no refresh or
                // close message.
                if (r._errorCode == ErrorCodes.OK)
                {
                    if (SelectedScheduleGrouped != null)
                    {
                        // Every group is searched. The break below leaves only the inner loop, so
                        // each group marks at most its first row with a matching iScheduleSeq.
                        foreach (var ThisSelectedScheduleGrouped in SelectedScheduleGrouped)
                        {
                            foreach (SingleDateSchedule ThisSelectedScheduleGroupedDetails in ThisSelectedScheduleGrouped.GroupItems)
                            {
                                if (ThisSelectedScheduleGroupedDetails.iScheduleSeq == TimeOffObj.iScheduleSeq)
                                {
                                    // OnPlatform takes its values in iOS, Android, Windows order,
                                    // so the path becomes "noteIcon.png" on iOS,
                                    // "Drawable/noteIcon.png" on Android and "Assets/noteIcon.png"
                                    // on the third platform.
                                    ThisSelectedScheduleGroupedDetails.NoteIcon = Device.OnPlatform<string>(String.Empty, "Drawable/", "Assets/") + "noteIcon.png";
                                    break;
                                }
                            }
                        }
                    }
                    // Sent in this order: the success text first, then a schedule-list refresh,
                    // then a request to close the note popup.
                    MessagingCenter.Send(this, "UpdateCommentSuccess", "Supervisor note updated");
                    MessagingCenter.Send(this, "RefreshScheduleList");
                    MessagingCenter.Send(this, "CloseNotePopUp");
                }
                else
                {
                    ReturnErrorStr = "Supervisor note update failed";
                    MessagingCenter.Send(this, "UpdateReturnError");
                }
                IsBusy = false;
            }
            catch (Exception ex)
            {
                base.DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        /// <summary>
        /// Handles change events whose sender, converted to a string, names which status changed.
        /// Convert.ToString turns a null sender into an empty string, which matches neither branch,
        /// so that event is ignored.
        /// </summary>
        void Context_ConnAuthChange(object o, EventArgs e)
        {
            try
            {
                if (Convert.ToString(o) == "NETWORKCONNECTION")
                {
                    NetworkConnectionStatus = App.Context.NetWorkConnection;
                    // The IP reset happens only when the connection is online and Tool reports
                    // that the network changed, so a plain reconnect on the same network does not
                    // trigger it.
                    if (App.Context.NetWorkConnection == NetworkConnectionStatus.Online && Tool.IsNetworkChanged())
                    {
                        // The reset needs a registration whose cPingUri is not the empty string.
                        // That URI is passed straight to the platform INetworkConnection service.
                        if (App.Context.Registration != null && App.Context.Registration.cPingUri != "")
                        {
                            DependencyService.Get<FenteRio.DataAccess.INetworkConnection>().ResetIPAddress(App.Context.Registration.cPingUri);
                        }
                    }
                }
                else if (Convert.ToString(o) == "AUTHENTICATION")
                {
                    // Only the cached status is copied; the setter raises the change notification
                    // for bindings.
                    AuthenticationStatus = App.Context.Authentication;
                }
            }
            catch (Exception ex)
            {
                base.PostError(ex);
            }
        }
        //Check all kind of Punch Entry base on Paycode Required Schedule Vaidation
        private async Task<bool> GetEmployeeScheduleAndVerifyPaycode(MenuItem MenuItem, DateTime? CurrentDateTime)
        {
            // The default is false, so every path that does not explicitly pass leaves the key
            // disabled.
            bool IsPass = false;
            // These stay 0 unless shift rounding is on, which makes the window exactly from
            // schedule start to schedule end. Only BeforeScheduleStart and AfterScheduleEnd feed
            // the comparison below.
            decimal BeforeScheduleStart = 0; decimal AfterScheduleStart = 0; decimal BeforeScheduleEnd = 0; decimal AfterScheduleEnd = 0;
            // A fresh record per call. Every exit path appends it to AllFunctionKeyEnableStatus,
            // which NavigateTo reads, so repeated calls add repeated records for the same code.
            FunctionKeyEnableStatus oneFunctionKeyEnableStatus = new FunctionKeyEnableStatus();
            try
            {
                oneFunctionKeyEnableStatus.nCode = MenuItem.FunctionKeyObject.nCode;

                //Disable , Validate , then enable if valid
                if (MenuItem.FunctionKeyObject.IsBaseOnPayCodeSchedule)
                {
                    oneFunctionKeyEnableStatus.IsEnable = false;
                    // IsChange is set only for keys based on the paycode schedule; for other keys
                    // it keeps its default.
                    oneFunctionKeyEnableStatus.IsChange = true;

                    IsBusy = true;
                    // With the page terminating or no time given, the key is recorded as disabled
                    // and the method returns early. IsBusy is cleared here because the shared tail
                    // below is skipped.
                    if (_terminatePage || !CurrentDateTime.HasValue)
                    {
                        IsBusy = false;
                        MenuItem.IsEnabled = IsPass;
                        AllFunctionKeyEnableStatus.Add(oneFunctionKeyEnableStatus);
                        return IsPass;
                    }
                    // With no employee on the access context, no schedule is read and the key ends
                    // up disabled.
                    if ((App.Context.Access).Employee != null)
                    {
                        ObservableCollection<Schedule> schList;
                        // A cached _SchedulesByEmployee is used when present. Otherwise the
                        // schedules are fetched for one day either side of DateTime.Now, not of
                        // CurrentDateTime, and the fetched list is not stored back into the cache
                        // here.
                        if (_SchedulesByEmployee == null)
                        {
                            schList = new ObservableCollection<Schedule>();
                            DataResponseList<Schedule> r = await App.Context.GetSchedulesByEmployee<Schedule>(DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), App.Context.Profile.Employee.iSeq);
                            // A failed fetch leaves the empty list, so no schedule matches and the
                            // result is false.
                            if (r._errorCode == ErrorCodes.OK)
                            {
                                schList = r.DataList;
                            }
                        }
                        else
                            schList = _SchedulesByEmployee;
                        // This also covers a DataList that came back null.
                        if (schList != null && CurrentDateTime != null)
                        {
                            // The rounding and grace values apply only when the employee has
                            // lApplyShiftRoundingPunch set; the grace values are loaded but not
                            // used in the check.
                            if (App.Context.Profile.Employee != null && App.Context.Profile.Employee.lApplyShiftRoundingPunch)
                            {
                                BeforeScheduleStart = App.Context.Profile.Employee.nShiftRoundingIn;
                                AfterScheduleStart = App.Context.Profile.Employee.nShiftGraceIn;
                                BeforeScheduleEnd = App.Context.Profile.Employee.nShiftGraceOut;
                                AfterScheduleEnd = App.Context.Profile.Employee.nShiftRoundingOut;
                            }
                            // Only schedules whose work date equals their schedule date are
                            // considered, in schedule-date order, and the first one that matches
                            // ends the search.
                            foreach (var schItem in schList.Where(s => s.dWorkDate.Date == s.dSchedDate.Date).OrderBy(s => s.dSchedDate).ToList())
                            {
                                // For example, with a start of 08:00, an end of 17:00,
                                // nShiftRoundingIn 15 and nShiftRoundingOut 10, the window on that
                                // work date runs from 07:45 to 17:10, so 07:50 passes and 17:15
                                // does not. A null tStartTime or tEndTime makes .Value throw, and
                                // the catch below handles it.
                                if (schItem.dWorkDate.Date == CurrentDateTime.Value.Date && schItem.tStartTime.Value.AddMinutes((double)(-BeforeScheduleStart)) <= CurrentDateTime.Value && schItem.tEndTime.Value.AddMinutes((double)AfterScheduleEnd) >= CurrentDateTime.Value)
                                {
                                    IsPass = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Keys not based on the paycode schedule always pass.
                    IsPass = true;
                }
            }
            catch (Exception ex)
            {
                // After an error IsPass keeps its current value, normally false, and the shared
                // tail still records it.
                base.DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            // The result is written both to the menu item and to the status record, so the button
            // and NavigateTo's gate agree.
            MenuItem.IsEnabled = IsPass;
            oneFunctionKeyEnableStatus.IsEnable = IsPass;
            AllFunctionKeyEnableStatus.Add(oneFunctionKeyEnableStatus);
            IsBusy = false;
            return IsPass;
        }
        /// <summary>
        /// Returns the status texts for a request's picker and fills statusPickerSelectList in the
        /// same order, so index i of the returned array describes statusPickerSelectList[i]. It may
        /// also set RequestObj.cLevelCaption.
        /// </summary>
        public async Task<string[]> GetStatusList(TimeOffRequest RequestObj)
        {
            string[] PickerTextList = new string[0];
            try
            {
                List<TimeOffRequest> tmpRequestObjList = new List<TimeOffRequest>();
                tmpRequestObjList.Add(RequestObj);
                // Without multi-level approval the detail list is cleared, so only the three
                // default statuses below remain.
                if (!IsEnableMultiLevelScheduleApproval)
                {
                    if (PTODetailStatusPickerList != null)
                    {
                        PTODetailStatusPickerList.Clear();
                    }
                }
                else
                {
                    await MultiLevelScheduleApprovalCheck(true, tmpRequestObjList);
                }
                // The defaults are Pending 0, Approved 1 and Declined -1. They are used as-is
                // unless the multi-level branch below replaces them.
                statusPickerSelectList = new List<PickerItem>();
                statusPickerSelectList.Add(new PickerItem() { ID = 0, Description = AppResources.Pending });
                statusPickerSelectList.Add(new PickerItem() { ID = 1, Description = AppResources.Approved });
                statusPickerSelectList.Add(new PickerItem() { ID = -1, Description = AppResources.Declined });
                // Canceled, CancelPending and ModifyPending requests always get the three
                // defaults, even when multi-level approval is on.
                if (IsEnableMultiLevelScheduleApproval && RequestObj.iStatus != (int)ScheduleRequestStatus.Canceled && RequestObj.iStatus != (int)ScheduleRequestStatus.CancelPending && RequestObj.iStatus != (int)ScheduleRequestStatus.ModifyPending)
                {
                    // When multi-level approval is on but the detail list is null or empty, this
                    // block is skipped and the method returns the initial empty array, not the
                    // defaults.
                    if (PTODetailStatusPickerList != null && PTODetailStatusPickerList.Count > 0)
                    {
                        statusPickerSelectList.Clear();
                        int iCounter = 0;
                        foreach (var listItems in PTODetailStatusPickerList)
                        {
                            // A pending request takes its caption from the item whose ID equals
                            // iApprovalLevel.
                            if (RequestObj.iStatus == (int)ScheduleRequestStatus.Pending)
                            {
                                if (listItems.ID == RequestObj.iApprovalLevel)
                                {
                                    if (listItems.Description != null && listItems.Description.Length > 0)
                                    {
                                        // Only the text after the first '-' is used, so
                                        // "Approved-Manager" yields "Manager" and "A-B-C" yields
                                        // "B". A description without '-' leaves the caption
                                        // unchanged.
                                        var tmpDesList = listItems.Description.Split('-').ToList();
                                        if (tmpDesList != null && tmpDesList.Count > 1)
                                        {
                                            RequestObj.cLevelCaption = tmpDesList[1];
                                        }
                                    }
                                }
                            }
                            else if (RequestObj.iStatus == (int)ScheduleRequestStatus.Approved || RequestObj.iStatus == (int)ScheduleRequestStatus.Declined)
                            {
                                var tmpDesList = listItems.Description.Split('-').ToList();
                                if (tmpDesList != null && tmpDesList.Count > 1)
                                {
                                    bool bItIsMatch = false;
                                    if (RequestObj.iStatus == (int)ScheduleRequestStatus.Approved && tmpDesList[0].CompareTo(AppResources.Approved) == 0)
                                    {
                                        bItIsMatch = true;
                                    }
                                    if (RequestObj.iStatus == (int)ScheduleRequestStatus.Declined && tmpDesList[0].CompareTo(AppResources.Declined) == 0)
                                    {
                                        bItIsMatch = true;
                                    }
                                    if (bItIsMatch)
                                    {
                                        RequestObj.cLevelCaption = tmpDesList[1];
                                    }
                                }
                            }
                            iCounter++;
                            // Every detail item is added to the picker, whether or not it matched;
                            // the matching only decides the caption.
                            statusPickerSelectList.Add(listItems);
                        }
                        PickerTextList = new string[statusPickerSelectList.Count];

                        for (int i = 0; i < statusPickerSelectList.Count; i++)
                        {
                            PickerTextList[i] = statusPickerSelectList[i].Description;
                        }
                    }
                    return PickerTextList;
                }
                else
                {
                    // The three default descriptions, in the order Pending, Approved, Declined.
                    PickerTextList = new string[statusPickerSelectList.Count];

                    for (int i = 0; i < statusPickerSelectList.Count; i++)
                    {
                        PickerTextList[i] = statusPickerSelectList[i].Description;
                    }
                    return PickerTextList;
                }
            }
            catch (Exception ex)
            {
                // Any exception is posted and whatever PickerTextList held at that point is
                // returned, which is usually the empty array.
                base.PostError(ex);
                return PickerTextList;
            }
        }
        /// <summary>
        /// Set from Context_ConnAuthChange. The setter raises a notification on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        public NetworkConnectionStatus NetworkConnectionStatus
        {
            get
            {
                return _NetworkConnectionStatus;
            }
            set
            {
                _NetworkConnectionStatus = value;
                OnPropertyChanged("NetworkConnectionStatus");
            }
        }
        /// <summary>
        /// Set from Context_ConnAuthChange when the event names AUTHENTICATION.
        /// </summary>
        public AuthenticationStatus AuthenticationStatus
        {
            get
            {
                return _AuthenticationStatus;
            }
            set
            {
                _AuthenticationStatus = value;
                OnPropertyChanged("AuthenticationStatus");
            }
        }
        /// <summary>
        /// Builds the badge code from "start,timeout,employee id", with the timeout 30 seconds
        /// after the start. For example, 13:05:10 gives a timeout of 13:05:40. The string is passed
        /// to App.Cryptography.DESEncrypt, prefixed with "Q", and rendered by the platform
        /// IQRCodeGen service.
        /// </summary>
        public async void GenerateQRCode()
        {
            try
            {
                // An empty EmpID skips generation and leaves ImgBarCode and ShownMyBadge as they
                // were.
                if (EmpID != "")
                {
                    string cEmployee_Id = EmpID;
                    DateTime CurrentTime = DateTime.Now;
                    DateTime Timeout = CurrentTime.AddSeconds(30);
                    // Invariant culture keeps slashes and the 24-hour clock in the text whatever
                    // the device locale is.
                    var QRCodeEncrypt = CurrentTime.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "," + Timeout.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "," + cEmployee_Id;
                    var oTimeKey = App.Cryptography.DESEncrypt(QRCodeEncrypt);

                    ImgBarCode = await DependencyService.Get<IQRCodeGen>().GenerateQRCode("Q" + oTimeKey);
                    // The badge is shown only when the platform returned an image; a null result
                    // leaves ShownMyBadge unchanged.
                    if (ImgBarCode != null)
                    {
                        ShownMyBadge = true;
                    }
                }
            }
            catch (Exception ex)
            {
                base.DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #region GenerateQRCode property

        public ImageSource EmpImage
        {
            get { return _EmpImage; }
            set
            {
                _EmpImage = value;
                OnPropertyChanged("EmpImage");
            }
        }
        public string EmpFullName
        {
            get { return _EmpFullName; }
            set
            {
                _EmpFullName = value;
                OnPropertyChanged("EmpFullName");
            }
        }
        /// <summary>
        /// GenerateQRCode reads this value as the employee id embedded in the badge code.
        /// </summary>
        public string EmpID
        {
            get { return _EmpID; }
            set
            {
                _EmpID = value;
                OnPropertyChanged("EmpID");
            }
        }
        /// <summary>
        /// The card number is kept both as a nullable decimal and, separately, as the text in
        /// EmpCardNumStr; the setters do not sync the two.
        /// </summary>
        public decimal? EmpCardNum
        {
            get { return _EmpCardNum; }
            set
            {
                _EmpCardNum = value;
                OnPropertyChanged("EmpCardNum");
            }
        }
        public string EmpCardNumStr
        {
            get { return _EmpCardNumStr; }
            set
            {
                _EmpCardNumStr = value;
                OnPropertyChanged("EmpCardNumStr");
            }
        }
        public string SupName
        {
            get { return _SupName; }
            set
            {
                _SupName = value;
                OnPropertyChanged("SupName");
            }
        }
        public string EmpJobTitle
        {
            get { return _EmpJobTitle; }
            set
            {
                _EmpJobTitle = value;
                OnPropertyChanged("EmpJobTitle");
            }
        }
        /// <summary>
        /// The notification name "AddedMyself" matches the property, not the differently cased
        /// backing field.
        /// </summary>
        public bool AddedMyself
        {
            get { return _AddedMySelf; }
            set
            {
                _AddedMySelf = value;
                OnPropertyChanged("AddedMyself");
            }
        }
        /// <summary>
        /// This setter and Employee_ID's use nameof, so the notified name follows the property if
        /// it is renamed; the others use string literals.
        /// </summary>
        public string CardNumber
        {
            get { return _CardNumber; }
            set
            {
                _CardNumber = value;
                OnPropertyChanged(nameof(CardNumber));
            }
        }
        public string Employee_ID
        {
            get { return _Employee_ID; }
            set
            {
                _Employee_ID = value;
                OnPropertyChanged(nameof(Employee_ID));
            }
        }
        #region Supervisor Menu 3 Buttons
        /// <summary>
        /// Slot 1 of the supervisor menu. Each slot is a triple of icon, text and Menu3Fuckey
        /// properties that share the slot number.
        /// </summary>
        public string Menu3Icon1
        {
            get { return _Menu3Icon1; }
            set
            {
                _Menu3Icon1 = value;
                OnPropertyChanged("Menu3Icon1");
            }
        }
        public string Menu3Text1
        {
            get { return _Menu3Text1; }
            set
            {
                _Menu3Text1 = value;
                OnPropertyChanged("Menu3Text1");
            }
        }
        /// <summary>
        /// The function key bound to slot 1, whose nCode decides which page that button opens.
        /// </summary>
        public FunctionKey Menu3Fuckey1
        {
            get { return _Menu3Fuckey1; }
            set
            {
                _Menu3Fuckey1 = value;
                OnPropertyChanged("Menu3Fuckey1");
            }
        }
        public string Menu3Icon2
        {
            get { return _Menu3Icon2; }
            set
            {
                _Menu3Icon2 = value;
                OnPropertyChanged("Menu3Icon2");
            }
        }
        public string Menu3Text2
        {
            get { return _Menu3Text2; }
            set
            {
                _Menu3Text2 = value;
                OnPropertyChanged("Menu3Text2");
            }
        }
        public FunctionKey Menu3Fuckey2
        {
            get { return _Menu3Fuckey2; }
            set
            {
                _Menu3Fuckey2 = value;
                OnPropertyChanged("Menu3Fuckey2");
            }
        }
        public string Menu3Icon3
        {
            get { return _Menu3Icon3; }
            set
            {
                _Menu3Icon3 = value;
                OnPropertyChanged("Menu3Icon3");
            }
        }
        public string Menu3Text3
        {
            get { return _Menu3Text3; }
            set
            {
                _Menu3Text3 = value;
                OnPropertyChanged("Menu3Text3");
            }
        }
        public FunctionKey Menu3Fuckey3
        {
            get { return _Menu3Fuckey3; }
            set
            {
                _Menu3Fuckey3 = value;
                OnPropertyChanged("Menu3Fuckey3");
            }
        }
        #endregion
        #region Supervisor Menu 6 Buttons

        /// <summary>
        /// Slots 4 to 6 follow the same icon, text and key pattern and keep the Menu3 prefix.
        /// </summary>
        public string Menu3Icon4
        {
            get { return _Menu3Icon4; }
            set
            {
                _Menu3Icon4 = value;
                OnPropertyChanged("Menu3Icon4");
            }
        }
        public string Menu3Text4
        {
            get { return _Menu3Text4; }
            set
            {
                _Menu3Text4 = value;
                OnPropertyChanged("Menu3Text4");
            }
        }
        /// <summary>
        /// The key for slot 4, set the same way as slots 1 to 3.
        /// </summary>
        public FunctionKey Menu3Fuckey4
        {
            get { return _Menu3Fuckey4; }
            set
            {
                _Menu3Fuckey4 = value;
                OnPropertyChanged("Menu3Fuckey4");
            }
        }
        public string Menu3Icon5
        {
            get { return _Menu3Icon5; }
            set
            {
                _Menu3Icon5 = value;
                OnPropertyChanged("Menu3Icon5");
            }
        }
        public string Menu3Text5
        {
            get { return _Menu3Text5; }
            set
            {
                _Menu3Text5 = value;
                OnPropertyChanged("Menu3Text5");
            }
        }
        public FunctionKey Menu3Fuckey5
        {
            get { return _Menu3Fuckey5; }
            set
            {
                _Menu3Fuckey5 = value;
                OnPropertyChanged("Menu3Fuckey5");
            }
        }
        public string Menu3Icon6
        {
            get { return _Menu3Icon6; }
            set
            {
                _Menu3Icon6 = value;
                OnPropertyChanged("Menu3Icon6");
            }
        }
        public string Menu3Text6
        {
            get { return _Menu3Text6; }
            set
            {
                _Menu3Text6 = value;
                OnPropertyChanged("Menu3Text6");
            }
        }
        public FunctionKey Menu3Fuckey6
        {
            get { return _Menu3Fuckey6; }
            set
            {
                _Menu3Fuckey6 = value;
                OnPropertyChanged("Menu3Fuckey6");
            }
        }
        #endregion
        #region Supervisor Menu 9 Buttons

        /// <summary>
        /// Slots 7 to 9 complete the nine-slot layout with the same triple per slot.
        /// </summary>
        public string Menu3Icon7
        {
            get { return _Menu3Icon7; }
            set
            {
                _Menu3Icon7 = value;
                OnPropertyChanged("Menu3Icon7");
            }
        }
        public string Menu3Text7
        {
            get { return _Menu3Text7; }
            set
            {
                _Menu3Text7 = value;
                OnPropertyChanged("Menu3Text7");
            }
        }
        public FunctionKey Menu3Fuckey7
        {
            get { return _Menu3Fuckey7; }
            set
            {
                _Menu3Fuckey7 = value;
                OnPropertyChanged("Menu3Fuckey7");
            }
        }
        public string Menu3Icon8
        {
            get { return _Menu3Icon8; }
            set
            {
                _Menu3Icon8 = value;
                OnPropertyChanged("Menu3Icon8");
            }
        }
        public string Menu3Text8
        {
            get { return _Menu3Text8; }
            set
            {
                _Menu3Text8 = value;
                OnPropertyChanged("Menu3Text8");
            }
        }
        public FunctionKey Menu3Fuckey8
        {
            get { return _Menu3Fuckey8; }
            set
            {
                _Menu3Fuckey8 = value;
                OnPropertyChanged("Menu3Fuckey8");
            }
        }
        public string Menu3Icon9
        {
            get { return _Menu3Icon9; }
            set
            {
                _Menu3Icon9 = value;
                OnPropertyChanged("Menu3Icon9");
            }
        }
        public string Menu3Text9
        {
            get { return _Menu3Text9; }
            set
            {
                _Menu3Text9 = value;
                OnPropertyChanged("Menu3Text9");
            }
        }
        /// <summary>
        /// The key for the last slot; the notification name matches the property exactly, as it
        /// does in every slot.
        /// </summary>
        public FunctionKey Menu3Fuckey9
        {
            get { return _Menu3Fuckey9; }
            set
            {
                _Menu3Fuckey9 = value;
                OnPropertyChanged("Menu3Fuckey9");
            }
        }
        #endregion

        #endregion
    }
}
