/*
 * Builds the commands behind a dashboard screen and its side menu inside one constructor, covering
 * schedules, timesheets, clock in and out, and time-off requests. A Self toggle,
 * IsDashBoardSelfSelected, decides whether commands act for the employee profile or the supervisor
 * profile, and most commands branch on it. Taps arrive as command parameters. Results go back to
 * the page as bound properties, as pushes on the stored INavigation, and as MessagingCenter
 * messages such as RefreshCalendar and UpdateDashBoardListView3. The month calendar works in two
 * steps. CalendarArrowClicked fetches and filters requests into _reqList and FilteredReqList and
 * creates SelectedDateDict, and SelectedCalDateAction then builds the selected rows from those.
 * The approve, decline and undo commands set pStatus, and approve and decline also set
 * ApprovalLevel, before each calls ConfirmSelectedRequests.
 */
using FenteRio.Data.Models;
using FenteRio.DataAccess.Helpers;
using PortableResources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess;
using Plugin.DeviceInfo;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Views;
using CommonUI.Controls.RensaLio;
using System.Net.Http;
using CommonUI.Views;
using CommonUI.Controls;
using CommonUI.ViewModels;
using FenteRio.Data.Models.TimeOffRequestModel;

//This VM handles all the processing of the Hamburger (Menu Page) + Dashboard Pages
namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// Screen size is copied from CommonUI.App once, when the field initialisers run. Later
        /// changes to the app-wide values do not reach these fields, because ints are copied by
        /// value.
        /// </summary>
        public int ScreenHeight = CommonUI.App.ScreenHeight;
        public int ScreenWidth = CommonUI.App.ScreenWidth;
        /// <summary>
        /// -1 marks a group index that is not yet assigned.
        /// </summary>
        private int DashBoardGroup1Index = -1;
        private int DashBoardGroup2Index = -1;
        private int DashBoardGroup3Index = -1;
        private int DashBoardGroup4Index = -1;
        private int DashBoardGroup5Index = -1;
        private int DashBoardGroup6Index = -1;
        private int DashBoardGroup7Index = -1;
        private int DashBoardGroup8Index = -1;
        /// <summary>
        /// Field initialisers run before the constructor body, so this read of
        /// App.Context.SystemSettings happens outside the constructor's try block. SystemSettings
        /// must therefore be available before the view model is created, or the exception reaches
        /// the caller.
        /// </summary>
        public int DashBoardGeoFencingGroup = App.Context.SystemSettings.nGPSGroupNumber;

        //groups for dashboard
        private string[] DashBoardcGroups = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        private string DashBoardcGroupCodes = "";

        /// <summary>
        /// Holds the page number parsed from the second part of the DashBoardLoadView parameter.
        /// DashBoardToolBtnAction reuses it when the Self toggle flips, so switching between
        /// employee and supervisor reloads the same page. It starts at 1 before any view is loaded.
        /// </summary>
        public int DashBoardPageValue = 1;

        //for schedule dates
        public DateTime DashBoardSchDate = DateTime.Now;

        //for schedule paycode
        private ObservableCollection<ScheduleItem> ScheduleItemLists = new ObservableCollection<ScheduleItem>();
        private DateTime StartSchDate = DateTime.MinValue;

        /// <summary>
        /// This holds the status-filtered requests that date taps read from.
        /// </summary>
        public List<TimeOffRequest> FilteredReqList = new List<TimeOffRequest>();

        /// <summary>
        /// Stays -1 until assigned. CancelAction compares it with Individual_Level_1 to decide
        /// whether undo stays available after a cancel, so with -1 the undo option is switched off.
        /// </summary>
        public int PayCodeRequestApprovalType = -1;

        protected int progressivePayCodeRequestApprovalLevel = -1;

        /// <summary>
        /// MinValue means the calendar has not been paged yet.
        /// </summary>
        public DateTime startDateCal = DateTime.MinValue;

        #region Approve/Decline, PTO Private Variables
        /// <summary>
        /// The approver's own level. ApproveSelectedAction compares it with the last entry of the
        /// user's comma list of approval levels to choose Approve or Pending. Approve and decline
        /// both pass it on as ApprovalLevel. With the default -1, a multi-level approve posts
        /// Pending unless that last entry is itself -1.
        /// </summary>
        protected int PayCodeRequestApprovalLevel = -1;
        /// <summary>
        /// ApproveSelectedAction and DeclineSelectedAction each declare a local variable with this
        /// same name. Inside those lambdas the local hides this field, so those commands neither
        /// read nor change it.
        /// </summary>
        protected List<string> PTOApprovalDeclineLevelValue = new List<string>();
        protected List<string> PTOApprovalLevelCaption = new List<string>();
        protected List<string> PTODeclineLevelCaption = new List<string>();

        public List<CommonUI.Controls.RensaLio.PickerItem> statusPickerSelectList = new List<CommonUI.Controls.RensaLio.PickerItem>();

        /// <summary>
        /// OpenNoteAction first sets this to null and then to the tapped row, so a null tap leaves
        /// no stale record behind.
        /// </summary>
        public SingleDateSchedule PTORecordForNote = new SingleDateSchedule();

        #region DashBoard

        protected List<FenteRio.Models.HomeModel.MenuItem> menuItems1 = new List<FenteRio.Models.HomeModel.MenuItem>();

        private bool _isDetail = true;

        private string _AppVersion = "23.08.428";

        /// <summary>
        /// Both status fields are snapshots read from App.Context when the view model is created.
        /// The ConnAuthChange subscription made at the end of the constructor is the hook for later
        /// changes.
        /// </summary>
        private NetworkConnectionStatus _NetworkConnectionStatus = App.Context.NetWorkConnection;

        private AuthenticationStatus _AuthenticationStatus = App.Context.Authentication;

        private string _CardNumber = "";

        private string _Employee_ID = "";

        private string _Menu3Text1 = "";

        private string _Menu3Text2 = "";

        private string _Menu3Text3 = "";

        private string _Menu3Text4 = "";

        private string _Menu3Text5 = "";

        private string _Menu3Text6 = "";

        private string _Menu3Text7 = "";

        private string _Menu3Text8 = "";

        protected string _Menu3Text9 = "";

        protected string _Menu3Text10 = "";

        protected string _Menu3Text11 = "";

        protected string _Menu3Text12 = "";

        protected string _Menu2Text1 = "";

        protected string _Menu2Text2 = "";

        protected string _Menu2Text3 = "";

        protected string _Menu2Text4 = "";

        protected string _Menu2Text5 = "";

        protected string _Menu2Text6 = "";

        protected string _Menu2Text7 = "";

        protected string _Menu2Text8 = "";

        protected string _Menu2Text9 = "";

        protected string _Menu2Text10 = "";

        protected string _Menu2Text11 = "";

        protected string _Menu2Text12 = "";

        protected bool _DashBoardView0 = true;

        protected bool _DashBoardView1 = true;

        protected bool _DashBoardView2 = true;

        protected bool _DashBoardView3 = true;

        protected bool _DashBoardView4 = true;

        protected bool _DashBoardView5 = true;

        protected bool _DashBoardView6 = true;

        protected bool _IsDashBoardPage2PTOSelected = true;

        private string _DashBoardActionBarText = "";

        private bool _hasRecords = true;

        protected string _DashBoardLockoutMsg = "";

        protected Color _DashBoardbgColor = Color.FromHex("FFFFF");

        /// <summary>
        /// Holds the unfiltered result of the last GetTimeOffRequests call in CalendarArrowClicked,
        /// and the calendar is redrawn from it. A failed fetch replaces it with an empty
        /// collection, so the calendar then shows nothing for the new month.
        /// </summary>
        protected ObservableCollection<TimeOffRequest> _reqList = new ObservableCollection<TimeOffRequest>();

        protected ObservableCollection<TimeOffRequest> _EmpViewSchReqList = new ObservableCollection<TimeOffRequest>();

        private ObservableCollection<TimeOffRequest> _EmpViewSchReqListTemp = new ObservableCollection<TimeOffRequest>();
        #endregion

        /// <summary>
        /// CancelAction sets UndoButtonGridRow back to "2", the same value this field starts with,
        /// whenever undo stays available.
        /// </summary>
        protected string _UndoButtonGridRow = "2";
        #endregion

        /// <summary>
        /// Every command is created here and captures this instance. A page binding to a command
        /// before construction finishes therefore sees null.
        /// </summary>
        public DashboardViewModel(INavigation navigation)
        {
            try
            {
                // Every PushAsync below goes through this stored navigation. Storing a null does
                // not fail here, and the failure would only appear when a command tries to push.
                _navigation = navigation;
                // The OnPlatform arguments are iOS, Android, WinPhone. This flag is true on iOS
                // and Android.
                IsAndroidOriOS = (Device.OnPlatform<bool>(true, true, false));
                // True only on Android.
                isAndroid = (Device.OnPlatform<bool>(false, true, false));

                // The app counts as offline whenever no auth token is held.
                IsOffline = !(App.Context.Auth.uAuthToken.HasValue);

                // The default PTO view window is 30 days either side of today.
                _ViewPTOStartDate = DateTime.Now.Date.AddDays(-30);
                _ViewPTOEndDate = DateTime.Now.Date.AddDays(30);

                // When a profile object is null, the matching flag keeps whatever value it already
                // had. Multi-level schedule approval and status change-back are read from
                // different objects, Profile.User and Access.User.
                if (App.Context.Profile.User != null)
                {
                    IsEnableMultiLevelScheduleApproval = App.Context.Profile.User.lEnableMultiLevelScheduleApproval;
                }

                // This flag governs two things: whether CancelAction keeps undo available, and
                // whether UndoAction overrides each row's selectability.
                if (App.Context.Access.User != null)
                {
                    IsEnablePayCodeReqStatusChangeBack = App.Context.Access.User.lEnablePayCodeReqStatusChangeBack;
                }

                #region Commands

                // These commands forward to parameterless methods. A Command built without a
                // CanExecute predicate can always execute, so the page never greys these out on
                // its own.
                ReconnectCommand = new Command(() => Reconnect());
                PostOfflinePunchesCommand = new Command(() => PostOfflinePunches());
                AccountAction = new Command(() => LoadAccountInfoView());
                PasscodeAction = new Command(() => LoadPasscodeView());
                RefreshDBAction = new Command(() => RefreshDB());
                EnableBeaconAdminAction = new Command(
                    () =>
                    {
                    }
                    );
                LegalStatementAction = new Command(() => LoadLegalStatementWebPageView());

                PrivacyStatementAction = new Command(() => LoadPrivacyStatementWebPageView());

                //Hamburger Menu
                OnTapCommand = new Command(() => { MessagingCenter.Send(this, "Hamburger"); });

                //for loading Dashboard View page
                DashBoardLoadView = new Command<object>(async (obj) =>
                {
                    // A null parameter is ignored, and both the highlight flags and
                    // DashBoardPageValue stay as they were.
                    if (obj != null)
                    {
                        // The command parameter must be "ActionName;PageNumber". A missing second
                        // part or a non-integer page throws here.
                        var strArrTmp = (obj.ToString()).Split(';');
                        // Only the action name is trimmed. Convert.ToInt32 accepts leading and
                        // trailing spaces on its own, so "DashBoardView2; 3" yields the action
                        // "DashBoardView2" and page 3.
                        var strActionValue = strArrTmp[0].Trim();
                        // The page value is stored before the switch, so even an unknown action
                        // name updates it and the next Self toggle uses it.
                        DashBoardPageValue = Convert.ToInt32(strArrTmp[1]);

                        // The Self toggle decides the profile. Each case below loads only when the
                        // matching profile object exists.
                        var profileTypeSelected = ProfileType.Employee;
                        if (IsDashBoardSelfSelected) { profileTypeSelected = ProfileType.Employee; } else { profileTypeSelected = ProfileType.Supervisor; }

                        // Each known case sets exactly one of the six highlight flags to true and
                        // the rest to false, so only the tapped tile stays highlighted. An unknown
                        // name falls to default and changes nothing beyond the page value.
                        switch (strActionValue)
                        {
                            case "DashBoardView1":
                                DashBoardTapHighlight1 = true;
                                DashBoardTapHighlight2 = false;
                                DashBoardTapHighlight3 = false;
                                DashBoardTapHighlight4 = false;
                                DashBoardTapHighlight5 = false;
                                DashBoardTapHighlight6 = false;
                                //loads the view if self or supervisor is selected
                                if ((profileTypeSelected == ProfileType.Employee && App.Context.Profile.Employee != null) || (profileTypeSelected == ProfileType.Supervisor && App.Context.Profile.User != null))
                                {
                                    // The profile is passed as its int value with the page just
                                    // parsed. The await keeps this handler running until the load
                                    // finishes, but the command itself does not block further
                                    // taps.
                                    await LoadDashBoard((int)profileTypeSelected, DashBoardPageValue);
                                }
                                break;
                            case "DashBoardView2":
                                DashBoardTapHighlight1 = false;
                                DashBoardTapHighlight2 = true;
                                DashBoardTapHighlight3 = false;
                                DashBoardTapHighlight4 = false;
                                DashBoardTapHighlight5 = false;
                                DashBoardTapHighlight6 = false;
                                //loads the view if self or supervisor is selected
                                if ((profileTypeSelected == ProfileType.Employee && App.Context.Profile.Employee != null) || (profileTypeSelected == ProfileType.Supervisor && App.Context.Profile.User != null))
                                {
                                    // Same profile check and load as view 1. Only the highlighted
                                    // tile differs.
                                    await LoadDashBoard((int)profileTypeSelected, DashBoardPageValue);
                                }

                                break;
                            case "DashBoardView3":
                                DashBoardTapHighlight1 = false;
                                DashBoardTapHighlight2 = false;
                                DashBoardTapHighlight3 = true;
                                DashBoardTapHighlight4 = false;
                                DashBoardTapHighlight5 = false;
                                DashBoardTapHighlight6 = false;
                                //loads the view if self or supervisor is selected
                                if ((profileTypeSelected == ProfileType.Employee && App.Context.Profile.Employee != null) || (profileTypeSelected == ProfileType.Supervisor && App.Context.Profile.User != null))
                                {
                                    await LoadDashBoard((int)profileTypeSelected, DashBoardPageValue);
                                }
                                break;
                            case "DashBoardView4":
                                DashBoardTapHighlight1 = false;
                                DashBoardTapHighlight2 = false;
                                DashBoardTapHighlight3 = false;
                                DashBoardTapHighlight4 = true;
                                DashBoardTapHighlight5 = false;
                                DashBoardTapHighlight6 = false;
                                // View 4 only moves the highlight and never reloads.
                                break;
                            case "DashBoardView5":
                                DashBoardTapHighlight1 = false;
                                DashBoardTapHighlight2 = false;
                                DashBoardTapHighlight3 = false;
                                DashBoardTapHighlight4 = false;
                                DashBoardTapHighlight5 = true;
                                DashBoardTapHighlight6 = false;
                                //loads the view if self or supervisor is selected
                                if ((profileTypeSelected == ProfileType.Employee && App.Context.Profile.Employee != null) || (profileTypeSelected == ProfileType.Supervisor && App.Context.Profile.User != null))
                                {
                                    // Same rule as the other loading views. If the selected
                                    // profile object is missing, only the highlight moves.
                                    await LoadDashBoard((int)profileTypeSelected, DashBoardPageValue);
                                }
                                break;
                            case "DashBoardView6":
                                DashBoardTapHighlight1 = false;
                                DashBoardTapHighlight2 = false;
                                DashBoardTapHighlight3 = false;
                                DashBoardTapHighlight4 = false;
                                DashBoardTapHighlight5 = false;
                                DashBoardTapHighlight6 = true;
                                //loads the view if self or supervisor is selected
                                if ((profileTypeSelected == ProfileType.Employee && App.Context.Profile.Employee != null) || (profileTypeSelected == ProfileType.Supervisor && App.Context.Profile.User != null))
                                {
                                    await LoadDashBoard((int)profileTypeSelected, DashBoardPageValue);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                );

                // The try block also wraps obj.ToString(), so a null parameter and any failure
                // during navigation both go to PostError instead of escaping the handler.
                Menu2Button = new Command<object>
                (async (obj) =>
                {
                    try
                    {
                        var outInt = -1;
                        // For example, the parameter " 3 " parses to 3 and opens MenuItems2[2],
                        // the third item. "0" or "13" on a 12-item menu is ignored, and so is text
                        // that does not parse.
                        if (int.TryParse(obj.ToString().Trim(), out outInt))
                        {
                            // Menu buttons pass 1-based positions. Position 0, negative values,
                            // out-of-range positions and disabled items are ignored.
                            if (outInt > 0 && MenuItems2.Count >= outInt && MenuItems2[outInt - 1].IsEnabled == true)
                            { await NavigateTo(MenuItems2[outInt - 1]); }
                        }
                    }
                    catch (Exception ex) { PostError(ex); }
                }
            );

                Menu3Button = new Command<object>
                (async (obj) =>
                {
                    try
                    {
                        var outInt = -1;
                        if (int.TryParse(obj.ToString().Trim(), out outInt))
                        {
                            // Same 1-based rule as Menu2Button, applied to the supervisor menu.
                            if (outInt > 0 && MenuItems3.Count >= outInt && MenuItems3[outInt - 1].IsEnabled == true)
                            { await NavigateTo(MenuItems3[outInt - 1]); }
                        }
                    }
                    catch (Exception ex) { PostError(ex); }
                }
            );

                //for request pto
                RequestPTOAction = new Command<object>
                (async (obj) =>
                    {
                        // FirstOrDefault with ?. gives null when no Request Time Off key is
                        // present, so nothing is pushed.
                        var FK = MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.RequestTimeOff).FirstOrDefault()?.FunctionKeyObject;
                        // The key must exist and IsPTOFunckeyEnabled must also hold. The pushed
                        // page's title is the key's description with surrounding spaces removed.
                        if (FK != null && IsPTOFunckeyEnabled)
                        {
                            await _navigation.PushAsync(new RequestTimeOffView() { Title = FK.cDescription.Trim() });
                        }
                    }
               );

                //for TS
                TSDetailAction = new Command<object>
                (async (obj) =>
                    {
                        //timesheet
                        if (IsDashBoardSelfSelected)
                        {
                            // The Where predicate reads FunctionKeyObject.nCode on every menu item
                            // it tests. Every item in MenuItems2 therefore needs a
                            // FunctionKeyObject, or the lookup throws before a match is found.
                            var FK = MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.Timesheet).FirstOrDefault()?.FunctionKeyObject;
                            if (FK != null)
                            {
                                // A fresh FunctionKey is built from the menu's key, so the pushed
                                // view gets its own instance and not the one held by the menu
                                // item.
                                FunctionKey DashBoardFK = new FunctionKey()
                                {
                                    cDescription = FK.cDescription,
                                    cGroupNumbers = FK.cGroupNumbers,
                                    cOrder = FK.cOrder,
                                    iAccessSeq = FK.iAccessSeq,
                                    iFunctionKeySeq = FK.iFunctionKeySeq,
                                    iFunctionKeyTemplateID = FK.iFunctionKeyTemplateID,
                                    nCode = FK.nCode,
                                    nTemplateType = FK.nTemplateType,
                                    nEmployeeKeyType = FK.nEmployeeKeyType
                                };

                                // Here the title takes the description exactly as stored, without
                                // trimming.
                                await _navigation.PushAsync(new TimesheetView(DashBoardFK) { Title = FK.cDescription });
                            }
                        }
                        else
                        {
                            // Supervisors go to Manage Timesheet from MenuItems3. Employees go to
                            // Timesheet from MenuItems2.
                            var FK = MenuItems3.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ManageTimesheet).FirstOrDefault()?.FunctionKeyObject;
                            // A missing Manage Timesheet key leaves the supervisor tap with no
                            // effect.
                            if (FK != null)
                            {
                                FunctionKey DashBoardFK = new FunctionKey()
                                {
                                    cDescription = FK.cDescription,
                                    cGroupNumbers = FK.cGroupNumbers,
                                    cOrder = FK.cOrder,
                                    iAccessSeq = FK.iAccessSeq,
                                    iFunctionKeySeq = FK.iFunctionKeySeq,
                                    iFunctionKeyTemplateID = FK.iFunctionKeyTemplateID,
                                    nCode = FK.nCode,
                                    nTemplateType = FK.nTemplateType,
                                    nEmployeeKeyType = FK.nEmployeeKeyType
                                };

                                // ManageTimeSheetView gets its own FunctionKey built from the
                                // supervisor menu's key, the same way the employee branch does for
                                // TimesheetView.
                                await _navigation.PushAsync(new ManageTimeSheetView(DashBoardFK) { Title = FK.cDescription });
                            }
                        }
                    }
                );

                //for employee & supervisor switch btn
                DashBoardToolBtnAction = new Command<object>
                (async (obj) =>
                    {
                        // The toggle flips first, and the reload then follows the new state using
                        // the page from the last DashBoardLoadView call. Unlike DashBoardLoadView,
                        // no profile object is checked before LoadDashBoard is called.
                        IsDashBoardSelfSelected = !IsDashBoardSelfSelected;
                        if (IsDashBoardSelfSelected)
                        {
                            await LoadDashBoard((int)ProfileType.Employee, DashBoardPageValue);
                        }
                        else { await LoadDashBoard((int)ProfileType.Supervisor, DashBoardPageValue); }
                    }
            );

                //DashBoard Page2 switch btn action
                DashBoardPage2SwitchBtnAction = new Command<object>
                (obj =>
                    {
                        // Starting from the PTO view, the first tap turns it off and sends the
                        // height, and the next tap turns it back on and sends nothing. For
                        // example, with 3 FMLA groups the message carries 195.
                        IsDashBoardPage2PTOSelected = !IsDashBoardPage2PTOSelected;

                        if (!IsDashBoardPage2PTOSelected)
                        {
                            // The list height is 65 units per FMLA group and is sent only when
                            // switching away from the PTO view.
                            MessagingCenter.Send<DashboardViewModel, int>(this, "UpdateDashBoardListView6", (DashBoardFMLASummaryGrouped.Count * 65));
                        }
                    }
                );

                //for TS select either btn
                SelectedTSBtnAction = new Command<object>
                (async (obj) =>
                        {
                            // Only "Btn2" and "Btn4" are handled. Any other name falls through to
                            // default and changes nothing.
                            switch (obj.ToString().Trim())
                            {
                                case "Btn2":
                                    // The button caption flips between Transfer (blue) and Cancel
                                    // (grey) before the flag is toggled. The caption therefore
                                    // describes the next tap.
                                    if (DashBoardTSOpenTranferDetailView == true)
                                    {
                                        SelectedTSBtn2 = "Transfer";
                                        SelectedTSBtnColor2 = "#329FE3";
                                    }
                                    else
                                    {
                                        SelectedTSBtn2 = "Cancel";
                                        SelectedTSBtnColor2 = "#808080";
                                    }
                                    DashBoardTSOpenTranferDetailView = !DashBoardTSOpenTranferDetailView;
                                    break;
                                case "Btn4":
                                    // Submit confirmation is offered only when the first summary
                                    // row is still below Approved. An empty or null list does
                                    // nothing.
                                    if (_DashBoardTimesheetSummaryList != null && _DashBoardTimesheetSummaryList.Count > 0 && _DashBoardTimesheetSummaryList[0].nApprovalStatus < (int)TimesheetApprovalStatus.Approved)
                                    {
                                        MessagingCenter.Send(this, "TSSubmitConfirmMsg");
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                );

                //for Clock In Out
                TSClockInOut = new Command<object>
                (async (obj) =>
                    {
                        // Only "ClockIn" and "ClockOut" act, and both require the Self view. In
                        // supervisor view a tap on either tile does nothing.
                        switch (obj.ToString().Trim())
                        {
                            case "ClockIn":
                                // The swipe flag blocks the tap when the tile was just swiped, so
                                // one gesture does not also open the clock view.
                                if (IsDashBoardSelfSelected && DashboardItem2_isSwiped == false)
                                {
                                    // A dedicated Clock In key is preferred. The combined Clock
                                    // In/Out key is the fallback.
                                    if (MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockIn).FirstOrDefault() != null)
                                    {
                                        var FK = MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockIn).FirstOrDefault().FunctionKeyObject;
                                        if (FK != null)
                                        {
                                            FunctionKey DashBoardFK = new FunctionKey()
                                            {
                                                cDescription = FK.cDescription,
                                                cGroupNumbers = FK.cGroupNumbers,
                                                cOrder = FK.cOrder,
                                                iAccessSeq = FK.iAccessSeq,
                                                iFunctionKeySeq = FK.iFunctionKeySeq,
                                                iFunctionKeyTemplateID = FK.iFunctionKeyTemplateID,
                                                nCode = FK.nCode,
                                                nTemplateType = FK.nTemplateType,
                                                nEmployeeKeyType = FK.nEmployeeKeyType
                                            };

                                            // Both Clock In paths open SwipenGoView. Only the
                                            // function key passed in differs, along with the title
                                            // taken from it.
                                            await _navigation.PushAsync(new SwipenGoView(DashBoardFK) { Title = FK.cDescription });
                                        }
                                    }
                                    else if (MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockInOut).FirstOrDefault() != null)
                                    {
                                        var FK = MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockInOut).FirstOrDefault().FunctionKeyObject;
                                        if (FK != null)
                                        {
                                            FunctionKey DashBoardFK = new FunctionKey()
                                            {
                                                cDescription = FK.cDescription,
                                                cGroupNumbers = FK.cGroupNumbers,
                                                cOrder = FK.cOrder,
                                                iAccessSeq = FK.iAccessSeq,
                                                iFunctionKeySeq = FK.iFunctionKeySeq,
                                                iFunctionKeyTemplateID = FK.iFunctionKeyTemplateID,
                                                nCode = FK.nCode,
                                                nTemplateType = FK.nTemplateType,
                                                nEmployeeKeyType = FK.nEmployeeKeyType
                                            };

                                            await _navigation.PushAsync(new SwipenGoView(DashBoardFK) { Title = FK.cDescription });
                                        }
                                    }
                                }
                                break;
                            case "ClockOut":
                                // DashboardItem3_isSwiped guards the Clock Out tile the same way
                                // DashboardItem2_isSwiped guards Clock In.
                                if (IsDashBoardSelfSelected && DashboardItem3_isSwiped == false)
                                {
                                    // Same preference as Clock In: a dedicated Clock Out key
                                    // first, then the combined key.
                                    if (MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockOut).FirstOrDefault() != null)
                                    {
                                        var FK = MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockOut).FirstOrDefault().FunctionKeyObject;
                                        if (FK != null)
                                        {
                                            FunctionKey DashBoardFK = new FunctionKey()
                                            {
                                                cDescription = FK.cDescription,
                                                cGroupNumbers = FK.cGroupNumbers,
                                                cOrder = FK.cOrder,
                                                iAccessSeq = FK.iAccessSeq,
                                                iFunctionKeySeq = FK.iFunctionKeySeq,
                                                iFunctionKeyTemplateID = FK.iFunctionKeyTemplateID,
                                                nCode = FK.nCode,
                                                nTemplateType = FK.nTemplateType,
                                                nEmployeeKeyType = FK.nEmployeeKeyType
                                            };

                                            await _navigation.PushAsync(new SwipenGoView(DashBoardFK) { Title = FK.cDescription });
                                        }
                                    }
                                    else if (MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockInOut).FirstOrDefault() != null)
                                    {
                                        // The combined key is reached only when MenuItems2 has no
                                        // dedicated Clock Out key. In that case both tiles open
                                        // the same SwipenGoView key.
                                        var FK = MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)FunctionKeys.ClockInOut).FirstOrDefault().FunctionKeyObject;
                                        if (FK != null)
                                        {
                                            FunctionKey DashBoardFK = new FunctionKey()
                                            {
                                                cDescription = FK.cDescription,
                                                cGroupNumbers = FK.cGroupNumbers,
                                                cOrder = FK.cOrder,
                                                iAccessSeq = FK.iAccessSeq,
                                                iFunctionKeySeq = FK.iFunctionKeySeq,
                                                iFunctionKeyTemplateID = FK.iFunctionKeyTemplateID,
                                                nCode = FK.nCode,
                                                nTemplateType = FK.nTemplateType,
                                                nEmployeeKeyType = FK.nEmployeeKeyType,
                                            };

                                            await _navigation.PushAsync(new SwipenGoView(DashBoardFK) { Title = FK.cDescription });
                                        }
                                    }

                                }
                                break;
                            default:
                                break;
                        }
                    }
                );

                //for closing the Pop Up
                ClosePopUP = new Command<object>
                (async (obj) =>
                {
                    // Closing clears both the general pop-up flag and the note flag, so a note
                    // opened by OpenNoteAction is hidden by this command too.
                    isShowPopUp = false;

                    isShowPopUp_PTONote = false;
                }
                );

                //for multidatepicker
                SelectedDayAction = new Command<object>
                (async (obj) =>
                    {
                        // The parameter is cast straight to DateTime. The filter below compares
                        // with ==, so a dWorkDate matches only when it equals SelectedDay exactly,
                        // including its time of day.
                        DateTime SelectedDay = (DateTime)obj;
                        if (IsDashBoardSelfSelected)
                        {
                            //update the schedule item grouping
                            ObservableCollection<ScheduleItem> SchListForEmp = new ObservableCollection<ScheduleItem>();

                            //groups filtered schedule wo considering punch hours
                            var filteredSchForEmp = ScheduleItemLists.Where(x => x.dWorkDate == SelectedDay).ToList();

                            SchListForEmp.Clear();
                            //add filtered list to SchListForEmp

                            foreach (ScheduleItem item in filteredSchForEmp)
                            {
                                // The filtered items are copied into a fresh collection, so the
                                // grouping below never changes ScheduleItemLists.
                                SchListForEmp.Add(item);
                            }

                            // Items are grouped by day of year, using its text as the key.
                            SchedulesByEmp = new ObservableCollection<Grouping<string, ScheduleItem>>(SchListForEmp
                            .GroupBy(s => s.dWorkDate.DayOfYear)
                            .Select(g => new Grouping<string, ScheduleItem>(g.Key.ToString(), g)));

                            //for updating heightrequest
                            var HeightRequest = 110;
                            // Tablets get taller rows: 135 units per item instead of 110.
                            if (Device.Idiom == TargetIdiom.Tablet) { HeightRequest = 135; }


                            // Only one date passes the filter, so SchedulesByEmp holds at most one
                            // group and datecounter ends as the item count. For example, 3 items
                            // give 330 on a phone and 405 on a tablet, and no items give 0.
                            int datecounter = 0;
                            foreach (var schdate in SchedulesByEmp)
                            {

                                foreach (var schitem in schdate.GroupItems) { datecounter += 1; }
                            }
                            MessagingCenter.Send(this, "UpdateDashBoardListView3", datecounter * HeightRequest);

                            // ScheduleCount equals datecounter here, because both count the same
                            // filtered items.
                            ScheduleCount = SchListForEmp.Count;

                            //if schedule count is  more than 0, hasrecords is true
                            if (ScheduleCount > 0)
                            {
                                HasRecords = true;
                            }
                            else
                            {
                                HasRecords = false;
                            }
                        }
                        else
                        {
                            //redraw schedule for supervisor
                            await LoadSupervisorDailySchedule(SelectedDay);
                        }

                        //redraw the calender view
                        switch (SelectedDay.DayOfWeek.ToString())
                        {
                            // Day1 is Sunday and Day7 is Saturday. The chosen day gets #0080FF and
                            // the other six get #E5F2FF. DayOfWeek.ToString() returns the enum
                            // names, which do not depend on culture, so these English labels match
                            // on every device.
                            case "Sunday":
                                SelectedColorDay1 = "#0080FF";
                                SelectedColorDay2 = "#E5F2FF";
                                SelectedColorDay3 = "#E5F2FF";
                                SelectedColorDay4 = "#E5F2FF";
                                SelectedColorDay5 = "#E5F2FF";
                                SelectedColorDay6 = "#E5F2FF";
                                SelectedColorDay7 = "#E5F2FF";
                                break;
                            case "Monday":
                                SelectedColorDay1 = "#E5F2FF";
                                SelectedColorDay2 = "#0080FF";
                                SelectedColorDay3 = "#E5F2FF";
                                SelectedColorDay4 = "#E5F2FF";
                                SelectedColorDay5 = "#E5F2FF";
                                SelectedColorDay6 = "#E5F2FF";
                                SelectedColorDay7 = "#E5F2FF";
                                break;
                            case "Tuesday":
                                SelectedColorDay1 = "#E5F2FF";
                                SelectedColorDay2 = "#E5F2FF";
                                SelectedColorDay3 = "#0080FF";
                                SelectedColorDay4 = "#E5F2FF";
                                SelectedColorDay5 = "#E5F2FF";
                                SelectedColorDay6 = "#E5F2FF";
                                SelectedColorDay7 = "#E5F2FF";
                                break;
                            case "Wednesday":
                                SelectedColorDay1 = "#E5F2FF";
                                SelectedColorDay2 = "#E5F2FF";
                                SelectedColorDay3 = "#E5F2FF";
                                SelectedColorDay4 = "#0080FF";
                                SelectedColorDay5 = "#E5F2FF";
                                SelectedColorDay6 = "#E5F2FF";
                                SelectedColorDay7 = "#E5F2FF";
                                break;
                            case "Thursday":
                                SelectedColorDay1 = "#E5F2FF";
                                SelectedColorDay2 = "#E5F2FF";
                                SelectedColorDay3 = "#E5F2FF";
                                SelectedColorDay4 = "#E5F2FF";
                                SelectedColorDay5 = "#0080FF";
                                SelectedColorDay6 = "#E5F2FF";
                                SelectedColorDay7 = "#E5F2FF";
                                break;
                            case "Friday":
                                SelectedColorDay1 = "#E5F2FF";
                                SelectedColorDay2 = "#E5F2FF";
                                SelectedColorDay3 = "#E5F2FF";
                                SelectedColorDay4 = "#E5F2FF";
                                SelectedColorDay5 = "#E5F2FF";
                                SelectedColorDay6 = "#0080FF";
                                SelectedColorDay7 = "#E5F2FF";
                                break;
                            case "Saturday":
                                SelectedColorDay1 = "#E5F2FF";
                                SelectedColorDay2 = "#E5F2FF";
                                SelectedColorDay3 = "#E5F2FF";
                                SelectedColorDay4 = "#E5F2FF";
                                SelectedColorDay5 = "#E5F2FF";
                                SelectedColorDay6 = "#E5F2FF";
                                SelectedColorDay7 = "#0080FF";
                                break;
                            // All seven DayOfWeek names have a case, so this branch is not reached
                            // for a valid DateTime.
                            default:
                                break;
                        }
                    }
                );

                //for schedule arrow btn
                DashBoardScheduleWeekAction = new Command<object>
                (async (obj) =>
                    {
                        // The direction is found with Contains, so "+1" or "week+" also count as
                        // forward. If both signs appear, "+" wins because it is tested first.
                        var ToDo = obj.ToString().Trim();

                        // SelectedView stays -1 only when Self is selected but no Employee profile
                        // exists. Neither branch runs then, and nothing loads.
                        var SelectedView = -1;

                        // View 1 is the employee schedule and view 0 is the supervisor schedule. A
                        // parameter with neither "+" nor "-" does nothing.
                        if (IsDashBoardSelfSelected && App.Context.Profile.Employee != null)
                        {
                            SelectedView = 1;
                            if (ToDo.Contains("+"))
                            {
                                await LoadDashBoardSchedule(SelectedView, "+");
                            }
                            else if (ToDo.Contains("-"))
                            {
                                await LoadDashBoardSchedule(SelectedView, "-");
                            }
                        }
                        else if (!IsDashBoardSelfSelected)
                        {
                            // The supervisor branch needs no profile check here. Whatever that
                            // check needs is left to LoadDashBoardSchedule.
                            SelectedView = 0;
                            if (ToDo.Contains("+"))
                            {
                                await LoadDashBoardSchedule(SelectedView, "+");
                            }
                            else if (ToDo.Contains("-"))
                            {
                                await LoadDashBoardSchedule(SelectedView, "-");
                            }
                        }
                    }
                );

                //for DashBoard schedule approval status change
                DashBoardSchStatusAction = new Command<TimeOffRequest>
                (async (obj) =>
                    {
                        // Status changes are offered only while the time-off function key is
                        // enabled.
                        if (IsPTOFunckeyEnabled)
                        {
                            // The tapped request is forwarded unchanged as the message argument,
                            // null included. The page subscribed to "DashboardSchChangeAction"
                            // decides what to show.
                            MessagingCenter.Send(this, "DashboardSchChangeAction", obj);
                        }
                    }
                );

                //for dashboard time and attendance info indicator
                DashBoardExceptionInfoAction = new Command
                (
                    () =>
                    {
                        MessagingCenter.Send(this, "DashboardExceptionInfoAction");
                    }
                );

                //dashboard msg
                DashBoardMessageAction = new Command
                (
                    () =>
                    {
                        // PushAsync is not awaited. The clock flag below is therefore set as soon
                        // as the push starts, not after the messages page appears.
                        _navigation.PushAsync(new MessagesView((int)App.Context.CurrentProfileType, false));

                        // Opening messages stops the dashboard clock.
                        isStopDashboardTimeClock = true;
                    }
                );

                CalendarArrowClicked = new Command<object>
                (
                    async (obj) =>
                    {
                        // A null parameter skips both the month change and the fetch.
                        if (obj != null)
                        {
                            // A string other than the two arrow names leaves startDateCal
                            // unchanged, but the fetch and filter below still run for the current
                            // value.
                            if ((string)obj == "LeftArrow")
                            {
                                //previous month
                                if (startDateCal != DateTime.MinValue)
                                {
                                    // Normalising to the first of the month keeps AddMonths from
                                    // clamping the day, for example 31 Jan to 28 Feb.
                                    startDateCal = new DateTime(startDateCal.Year, startDateCal.Month, 1).AddMonths(-1);
                                }
                                else
                                {
                                    // The first tap from the unpaged state moves relative to
                                    // today. In March, for example, the left arrow gives 1
                                    // February.
                                    startDateCal = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
                                }
                            }
                            else if ((string)obj == "RightArrow")
                            {
                                //next month
                                if (startDateCal != DateTime.MinValue)
                                {
                                    startDateCal = new DateTime(startDateCal.Year, startDateCal.Month, 1).AddMonths(1);
                                }
                                else
                                {
                                    // From the unpaged state the right arrow gives the first of
                                    // next month, so in March it gives 1 April.
                                    startDateCal = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);
                                }
                            }
                            //only retrieve records when the prev/next month clicked

                            //retrieve new req list
                            var findDaySun = DayOfWeek.Sunday;
                            var findDay = startDateCal;
                            bool isFirstOrFindDay = findDay.Day == 1;

                            // Walks back one day at a time until it reaches a Sunday on or before
                            // the first of the month, so the fetch starts on the first cell of a
                            // Sunday-first calendar grid. After an arrow tap startDateCal is
                            // always the first of a month, so the flag is already true and only
                            // the weekday test drives the loop. For example, if the 1st is a
                            // Wednesday, the loop steps back three days to the Sunday before it.
                            while (!isFirstOrFindDay || findDay.DayOfWeek != findDaySun)
                            {
                                findDay = findDay.AddDays(-1);
                                isFirstOrFindDay |= findDay.Day == 1;
                            }
                            // IsBusy covers only the network call and is cleared after either
                            // outcome.
                            IsBusy = true;

                            // The range covers 42 days, from findDay to findDay plus 41, which is
                            // six full weeks. That fills a six-row month grid even when the month
                            // starts late in the week. The User profile is dereferenced here
                            // without a null check, so this command is only meaningful in
                            // supervisor context.
                            var RESPONSE = await App.Context.GetTimeOffRequests<TimeOffRequest>(findDay, findDay.AddDays(41), null, true, App.Context.Profile.User.iSeq);

                            if (RESPONSE._errorCode == ErrorCodes.Success)
                            {
                                // On success _reqList is replaced by the response's list, not
                                // merged with the previous month's.
                                _reqList = RESPONSE.DataList;
                            }
                            else
                            {
                                IsBusy = false;
                                _reqList = new ObservableCollection<TimeOffRequest>();
                                // The error code is shown, and the code then carries on with the
                                // empty list. The filters and RefreshCalendar below then clear the
                                // calendar instead of leaving the previous month on screen.
                                DisplayError(RESPONSE._errorCode);
                            }
                            IsBusy = false;

                            // Every fetched record is made selectable before filtering.
                            var tempAllReqList = _reqList.ToList();

                            foreach (var tr in tempAllReqList)
                            {
                                // TimeOffRequest must be a class for this assignment to compile
                                // inside foreach. So the ToList copy shares the same objects as
                                // _reqList, and the records sent in RefreshCalendar also get
                                // IsShowSelect set.
                                tr.IsShowSelect = true;
                            }

                            if (SelectedStatus != null)
                            {
                                // With multi-level approval on, the level-aware check replaces
                                // plain status filtering, except for status IDs -2, -3 and -4,
                                // which fall through to the equality filter below.
                                if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
                                {
                                    //Multi Level Check
                                    tempAllReqList = await MultiLevelScheduleApprovalCheck(false, tempAllReqList);
                                }
                                else if (SelectedStatus.ID != (int)PayCodeStatusEnum.All)
                                {
                                    // For example, choosing the Pending status keeps only pending
                                    // records. Choosing All skips this filter and keeps every
                                    // fetched record.
                                    tempAllReqList = tempAllReqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                                }
                            }
                            else if (IsEnableMultiLevelScheduleApproval)
                            {
                                //Multi Level Check                               
                                tempAllReqList = await MultiLevelScheduleApprovalCheck(false, tempAllReqList);
                            }
                            else
                            {
                                // With no status chosen and multi-level approval off, the calendar
                                // list defaults to pending requests only.
                                tempAllReqList = tempAllReqList.Where(r => r.iStatus == (int)PayCodeStatusEnum.Pending).ToList();
                            }

                            // FilteredReqList is replaced, not merged, so date taps after a month
                            // change only find records in the new 42-day range.
                            FilteredReqList = tempAllReqList;

                            // The dictionary is created lazily so later date taps can look up keys
                            // safely.
                            if (SelectedDateDict == null)
                            {
                                SelectedDateDict = new Dictionary<string, bool>();
                            }
                            // The calendar is redrawn from the full unfiltered _reqList, while
                            // FilteredReqList only drives which records appear when a date is
                            // tapped.
                            MessagingCenter.Send(this, "RefreshCalendar", _reqList);
                        }
                    }
                    );

                SelectedCalDateAction = new Command<object>
                (
                    (obj) =>
                    {
                        // Taps are ignored while isLoadingCalendar is set, so the selection cannot
                        // change while the calendar is still being drawn.
                        if (!isLoadingCalendar)
                        {
                            // The parameter is a cell key that CalendarDate maps to "MM/dd/yy"
                            // text. The key must be in CalendarDate, and SelectedDateDict must
                            // already exist, because the lookups up to the ContainsKey test below
                            // index both directly. CalendarArrowClicked creates SelectedDateDict
                            // when it is null.
                            string SelectedDay = (string)obj;

                            //save the previous state
                            bool IsPrevSelected = false;

                            // IsPrevSelected is read before "TestClick" is sent, so it holds the
                            // date's state from before any subscriber changes it. Later it decides
                            // whether this date's records are removed.
                            if (SelectedDateDict.ContainsKey(CalendarDate[SelectedDay]))
                            {
                                if (SelectedDateDict[CalendarDate[SelectedDay]])
                                {
                                    IsPrevSelected = true;
                                }
                            }

                            // Subscribers toggle the date in SelectedDateDict. The checks below
                            // read the state after this message.
                            MessagingCenter.Send(this, "TestClick", SelectedDay);

                            // The grouped list is rebuilt on every tap. SelectedScheduleList is
                            // what carries the selection from one tap to the next.
                            SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>();

                            // "0 Day Selected" is a placeholder kept in SelectedDateString. It is
                            // stripped before dates are appended and restored at the end when
                            // nothing is left.
                            if (SelectedDateString.Contains("0 Day Selected"))
                            {
                                // Stripping the placeholder leaves an empty string, so the first
                                // date appended later gets no leading comma.
                                SelectedDateString = SelectedDateString.Replace("0 Day Selected", "");
                            }

                            // Dates are matched by their "MM/dd/yy" text because CalendarDate
                            // values are stored in that format.
                            foreach (var item in FilteredReqList.Where(x => x.dWorkDate.ToString("MM/dd/yy") == CalendarDate[SelectedDay]).ToList())
                            {
                                if (item != null)
                                {
                                    // Records are de-duplicated by iScheduleSeq, so tapping a date
                                    // again does not add its rows twice.
                                    if (SelectedScheduleList.Where(x => x.iScheduleSeq == item.iScheduleSeq).ToList().Count() == 0)
                                    {
                                        // Each new row starts unselected and unhighlighted. Its
                                        // detail text is the paycode followed by the requested
                                        // hours and " Hours", and the From part is added only when
                                        // both start and end times have values. The note icon path
                                        // has no prefix on iOS, "Drawable/" on Android and
                                        // "Assets/" on Windows Phone. It uses noteIcon.png when
                                        // either comment has text and noteIcon_bw.png otherwise.
                                        SelectedScheduleList.Add(new SingleDateSchedule()
                                        {
                                            iScheduleSeq = item.iScheduleSeq,
                                            IsShowSelect = item.IsShowSelect,
                                            IsSelected = false,
                                            iStatus = item.iStatus,
                                            cLevelCaption = item.cLevelCaption,
                                            cEmployeeFullName =  item.cEmployeeFullName,
                                            ScheduleDetail = item.cPaycode + ", " + item.nHoursRequested.ToString() + " Hours"
                                                                            + ((item.tStartTime.HasValue && item.tEndTime.HasValue)
                                                                                ? (", From " + item.tStartTime.Value.ToString("hh:mm tt") + " - " + item.tEndTime.Value.ToString("hh:mm tt"))
                                                                                : ""),
                                            dWorkDate = item.dWorkDate,
                                            NoteIcon = !string.IsNullOrWhiteSpace(item.cEmployeeComment) || !string.IsNullOrWhiteSpace(item.cSupervisorComment) ? Device.OnPlatform<string>("", "Drawable/", "Assets/") + "noteIcon.png" : Device.OnPlatform<string>("", "Drawable/", "Assets/") + "noteIcon_bw.png",
                                            cEmployeeComment = item.cEmployeeComment,
                                            cSupervisorComment = item.cSupervisorComment,
                                            IsHighLight = false
                                        });                                        
                                    }
                                }
                            }

                            // The date-string update, the row removal and the regrouping all run
                            // only for a cell key that CalendarDate holds.
                            if (CalendarDate.ContainsKey(SelectedDay))
                            {
                                if (SelectedDateDict.ContainsKey(CalendarDate[SelectedDay]) && SelectedDateDict[CalendarDate[SelectedDay]])
                                {
                                    // For example, with "A" already listed, selecting B gives "A,
                                    // B". From an empty string it gives just "B".
                                    SelectedDateString = SelectedDateString
                                                        + (SelectedDateString != "" ? ", " : "")
                                                        + CalendarDate[SelectedDay];
                                }
                                else
                                {
                                    // Removal tries ", date" first, then "date, ", then the bare
                                    // date. This keeps the comma list well formed whether the date
                                    // was in the middle, at the start, or alone.
                                    if (SelectedDateString.Contains(", " + CalendarDate[SelectedDay]))
                                    {
                                        // For example, removing B from "A, B, C" matches ", B" and
                                        // gives "A, C". Removing A matches "A, " and gives "B, C".
                                        // Removing A from "A" alone leaves "", which the end of
                                        // the handler turns back into the placeholder.
                                        SelectedDateString = SelectedDateString.Replace(", " + CalendarDate[SelectedDay], "");
                                    }
                                    else
                                    {
                                        if (SelectedDateString.Contains(CalendarDate[SelectedDay] + ", "))
                                        {
                                            SelectedDateString = SelectedDateString.Replace(CalendarDate[SelectedDay] + ", ", "");
                                        }
                                        else if (SelectedDateString.Contains(CalendarDate[SelectedDay]))
                                        {
                                            SelectedDateString = SelectedDateString.Replace(CalendarDate[SelectedDay], "");
                                        }
                                    }
                                }

                                // Only a date that was selected before this tap loses its rows. A
                                // date selected by this tap keeps the rows just added.
                                if (IsPrevSelected)
                                {
                                    // When a previously selected date is deselected, every record
                                    // on that date is dropped from the selection.
                                    SelectedScheduleList = SelectedScheduleList.Where(x => x.dWorkDate.ToString("MM/dd/yy") != CalendarDate[SelectedDay]).ToList();
                                }

                                // Groups are ordered by date and titled with the weekday name and
                                // "MM/dd/yy". Grouping uses the whole DateTime, so two records on
                                // the same day with different times of day form separate groups.
                                var SLGrouped = SelectedScheduleList
                                .OrderBy(s => s.dWorkDate)
                                .GroupBy(s => s.dWorkDate)
                                .Select(DateGrp => new Grouping<string, SingleDateSchedule>(DateGrp.Key.DayOfWeek.ToString() + ", " + DateGrp.Key.ToString("MM/dd/yy"), DateGrp));

                                SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>(SLGrouped);

                                // Sent after SelectedScheduleGrouped is replaced, so the page
                                // redraws from the new groups.
                                MessagingCenter.Send(this, "RefreshScheduleList");
                            }

                            // An empty selection always shows the placeholder rather than a blank
                            // label.
                            if (SelectedDateString.Trim() == "")
                            {
                                SelectedDateString = "0 Day Selected";
                            }

                            // ShowCalendarRecord follows whether any row is selected, on any date.
                            if (SelectedScheduleList.Count > 0)
                            {
                                ShowCalendarRecord = true;
                            }
                            else
                            { ShowCalendarRecord = false; }
                        }
                    }
                );
             
                // SelectedStatus is read without a null check, so a status must be chosen before
                // this command runs.
                SelectApproveAction = new Command(
                () =>
                {
                    // Entering approve mode does nothing while the list is already filtered to
                    // Approved.
                    if (SelectedStatus.ID != (int)PayCodeStatusEnum.Approve)
                    {
                        IsSelectMode = true;
                        IsRegularMode = false;
                        IsApproveMode = true;
                        IsUndoMode = false;
                    }
                }
                );

                SelectDeclineAction = new Command(
                () =>
                {
                    // Entering decline mode does nothing while the list is already filtered to
                    // Declined.
                    if (SelectedStatus.ID != (int)PayCodeStatusEnum.Decline)
                    {
                        IsSelectMode = true;
                        IsRegularMode = false;
                        IsDeclineMode = true;
                        IsUndoMode = false;
                    }
                }
                );

                CancelAction = new Command(
                () =>
                {
                    IsSelectMode = false;
                    IsRegularMode = true;
                    IsApproveMode = false;
                    IsDeclineMode = false;
                    IsUndoSelectedMode = false;
                    // Undo stays available after cancelling only when status change-back is
                    // enabled and approval is Individual Level 1.
                    if (IsEnablePayCodeReqStatusChangeBack && PayCodeRequestApprovalType == (int)PayCodeRequestApprovalTypeEnum.Individual_Level_1)
                    {
                        // UndoButtonGridRow is reset so the undo button returns to its starting
                        // row "2".
                        IsUndoMode = true;
                        UndoButtonGridRow = "2";
                    }
                    else
                    {
                        IsUndoMode = false;
                    }

                    // Cancelling clears every row's selection.
                    SetItemsSelected(false);
                }
                );

                UndoSelectedAction = new Command(
                    () =>
                    {
                        // Undo goes through the same confirmation path as approve and decline.
                        // ApprovalLevel is not set here, so it keeps the value from the last
                        // approve or decline.
                        pStatus = ScheduleRequestStatus.Undo;
                        ConfirmSelectedRequests();
                    }
                 );

                UndoAction = new Command(
                () =>
                {
                    // With no grouped rows, the tap leaves every mode flag unchanged.
                    if (SelectedScheduleGrouped != null && SelectedScheduleGrouped.Count > 0)
                    {
                        IsSelectMode = true;
                        IsRegularMode = false;
                        IsApproveMode = false;
                        IsDeclineMode = false;
                        IsUndoMode = false;
                        IsUndoSelectedMode = true;

                        foreach (var SLItem in SelectedScheduleGrouped)
                        {
                            foreach (var XX in SLItem.GroupItems)
                            {
                                // In undo mode each row's selectability follows its own undo flag,
                                // except when the filter is Undo or Pending or change-back is off.
                                if (SelectedStatus.ID != (int)PayCodeStatusEnum.Undo
                                    && SelectedStatus.ID != (int)PayCodeStatusEnum.Pending
                                    && IsEnablePayCodeReqStatusChangeBack)
                                {
                                    // For example, with the filter on Approved and change-back
                                    // enabled, a row whose IsUndoShowSelect is false can no longer
                                    // be selected in undo mode.
                                    XX.IsShowSelect = XX.IsUndoShowSelect;
                                }
                            }
                        }
                    }
                }
                );

                ApproveSelectedAction = new Command(
                    () =>
                    {
                        if (IsEnableMultiLevelScheduleApproval)
                        {
                            if (App.Context.Profile.User != null)
                            {
                                //get the last number of the PTO Approval Decline Level
                                var PTOApprovalDeclineLevelValue = App.Context.Profile.User.cPTOApprovalDeclineLevelValue.Split(',').ToList();

                                if (PTOApprovalDeclineLevelValue != null && PTOApprovalDeclineLevelValue.Count > 0)
                                {
                                    //change to approve at current level
                                    if (Convert.ToInt32(PTOApprovalDeclineLevelValue[PTOApprovalDeclineLevelValue.Count - 1]) == PayCodeRequestApprovalLevel)
                                    {
                                        // The last entry of the list must parse as an integer, or
                                        // Convert.ToInt32 throws. With the list "1,2,3", an
                                        // approver at level 3 posts Approve, and one at level 1 or
                                        // 2 posts Pending.
                                        pStatus = ScheduleRequestStatus.Approve;
                                    }
                                    else { pStatus = ScheduleRequestStatus.Pending; }

                                    // ConfirmSelectedRequests runs after pStatus and ApprovalLevel
                                    // are both set, and it acts on those values.
                                    ApprovalLevel = PayCodeRequestApprovalLevel;
                                    ConfirmSelectedRequests();
                                }
                            }
                        }
                        else
                        {
                            // Single-level approval always posts level 0.
                            ApprovalLevel = 0;
                            pStatus = ScheduleRequestStatus.Approve;
                            ConfirmSelectedRequests();
                        }
                    }
                );

                DeclineSelectedAction = new Command(
                    () =>
                    {
                        if (IsEnableMultiLevelScheduleApproval)
                        {
                            if (App.Context.Profile.User != null)
                            {
                                var PTOApprovalDeclineLevelValue = App.Context.Profile.User.cPTOApprovalDeclineLevelValue.Split(',').ToList();

                                if (PTOApprovalDeclineLevelValue != null && PTOApprovalDeclineLevelValue.Count > 0)
                                {
                                    pStatus = ScheduleRequestStatus.Decline;
                                    // Unlike approve, a decline at any configured level is posted
                                    // as Decline straight away.
                                    ApprovalLevel = PayCodeRequestApprovalLevel;
                                    // If the user profile is missing under multi-level approval,
                                    // neither status nor level is set, and nothing is confirmed.
                                    ConfirmSelectedRequests();
                                }
                            }
                        }
                        else
                        {
                            ApprovalLevel = 0;
                            pStatus = ScheduleRequestStatus.Decline;
                            // Single-level decline mirrors single-level approve, posting level 0.
                            ConfirmSelectedRequests();
                        }
                    }
                );

                //close the approve option pop up
                CloseApproveOption = new Command(
                    () =>
                    {
                        // After the option pop-up closes, RemoveHighlight tells the page to clear
                        // the highlighted row.
                        IsShowApproveOption = false;
                        //remove highlight
                        MessagingCenter.Send(this, "RemoveHighlight");
                    }
                    );

                CalendarSchStatusAction = new Command<SingleDateSchedule>
                (
                    async (obj) =>
                    {
                        // The message carries the tapped row cast to TimeOffRequest. Subscribers
                        // to "DashboardSchChangeAction" receive it the same way as from
                        // DashBoardSchStatusAction.
                        MessagingCenter.Send(this, "DashboardSchChangeAction", ((TimeOffRequest)obj));
                    }
                );

                //open note content to view
                OpenNoteAction = new Command<SingleDateSchedule>
                (
                    async (obj) =>
                    {
                        //show comment
                        PTORecordForNote = null;

                        // A null row leaves PTORecordForNote null and both pop-up flags as they
                        // were.
                        if (obj != null)
                        {
                            isShowPopUp_PTONote = true;
                            // Both pop-up flags are set, matching ClosePopUP, which clears both.
                            isShowPopUp = true;

                            PTORecordForNote = obj;

                            EmployeeCommentNote = obj.cEmployeeComment;
                            // Each comment is copied as stored, so empty or null comments show as
                            // blank in the pop-up.
                            SupervisorCommentNote = obj.cSupervisorComment;

                        }
                    }
                );

                #endregion

                // The subscription is made last, after every command exists.
                App.Context.ConnAuthChange += Context_ConnAuthChange;
            }
            catch (Exception ex)
            {
                // Any failure while building commands shows a generic message and is posted.
                // Commands created after the failing step stay unset.
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
    }
}
