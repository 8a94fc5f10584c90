// Members the MenuMDViewModel pieces and MenuMDView use and no piece declares: backing fields,
// commands, lists and methods. The constructor and most members are copied from DashboardViewModel,
// whose code these pieces are an older copy of, a few from SettingsMDViewModel; the rest are
// written from their uses.
using CommonUI;
using CommonUI.Controls;
using CommonUI.Views;
using FenteRio.Data.Models;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using FenteRio.Models.HomeModel;
using FenteRio.Views;
using Newtonsoft.Json;
using MenuItem = FenteRio.Models.HomeModel.MenuItem;
using PayPeriod = FenteRio.Data.Models.PayPeriodModel.PayPeriod;
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.AccrualModel;
using FenteRio.DataAccess.Helpers;
using PortableResources.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using FunctionKeyModel = FenteRio.Data.Models.FunctionKeyModel;
using RensaLio = CommonUI.Controls.RensaLio;
using Tools = FenteRio.DataAccess.Tools;
using static FenteRio.App;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : BaseViewModel
    {
        #region Backing fields
        private bool _AddedMySelf;
        private string _CardNumber;
        private string _DashBoardAbsentColor;
        private string _DashBoardAddressLine1;
        private string _DashBoardAddressLine2;
        private string _DashBoardEarlyOutColor;
        private ObservableCollection<Grouping<string, FMLACasesSummary>> _DashBoardFMLASummaryGrouped;
        private bool _DashBoardIsLoadingAddress;
        private bool _DashBoardIsLockout;
        private bool _DashBoardIsPunch;
        private string _DashBoardLockoutMsg;
        private string _DashBoardMissingColor;
        private string _DashBoardOvertimeColor;
        private string _DashBoardPageDotBackgroundColor;
        private string _DashBoardPunchInColor;
        private string _DashBoardPunchOutColor;
        private bool _DashBoardShowAddress;
        private bool _DashBoardShowLocation;
        private bool _DashBoardTSOpenTranferDetailView;
        private bool _DashBoardTapHighlight1;
        private bool _DashBoardTapHighlight2;
        private bool _DashBoardTapHighlight3;
        private bool _DashBoardTapHighlight4;
        private bool _DashBoardTapHighlight5;
        private bool _DashBoardTapHighlight6;
        private string _DashBoardTardyColor;
        private bool _DashBoardView0;
        private bool _DashBoardView1;
        private bool _DashBoardView2;
        private bool _DashBoardView3;
        private bool _DashBoardView4;
        private bool _DashBoardView5;
        private bool _DashBoardView6;
        private Color _DashBoardbgColor;
        private string _DashBoardcMessage;
        private string _DashboardApproachBreakTimeStr;
        private string _DashboardApproachWeeklyOTStr;
        private string _DashboardBackStr;
        private string _DashboardEmptyMsgStr;
        private string _DashboardFMLAStr;
        private string _DashboardGoToTSStr;
        private string _DashboardHrsStr;
        private string _DashboardINStr;
        private string _DashboardManagerStr;
        private string _DashboardMeStr;
        private string _DashboardNextStr;
        private string _DashboardNoScheduleFoundStr;
        private string _DashboardOTStr;
        private string _DashboardOUTStr;
        private string _DashboardPTOStr;
        private string _DashboardPayStr;
        private string _DashboardRegStr;
        private string _DashboardRequestLeaveStr;
        private string _DashboardSchStr;
        private string _DashboardScheduleWorkHoursStr;
        private string _DashboardSubmitStr;
        private string _DashboardSummaryStr;
        private string _DashboardTSStr;
        private string _DashboardTeamStr;
        private string _DashboardTotalHoursStr;
        private string _DashboardWeeklyPeriodStr;
        private decimal? _EmpCardNum;
        private string _EmpCardNumStr;
        private string _EmpFullName;
        private string _EmpID;
        private ImageSource _EmpImageTemp;
        private string _EmpJobTitle;
        private ObservableCollection<Grouping<string, TimeOffRequest>> _EmpViewSchReqGrouped;
        private ObservableCollection<Grouping<string, TimeOffRequest>> _EmpViewSchReqGroupedTemp;
        private string _EmployeeCommentNote;
        private string _Employee_ID;
        private string _EnableDefaultTeam;
        private ObservableCollection<PickerItem> _ExportScheduleReminderList;
        private ObservableCollection<PickerItem> _GroupList;
        private ImageSource _ImgBarCode;
        private bool _IsAndroidOriOS;
        private bool _IsDashBoardPage2PTOSelected;
        private bool _IsDashBoardSelfSelected;
        private bool _IsPTOFunckeyEnabled;
        private bool _IsShowApproveOption;
        private bool _IsShowDashBoardRightButtons;
        private bool _IsShowDashBoardToggleButtons;
        private bool _IsShowEnableAutoBeaconPunchAlert;
        private bool _IsTimesheetFunckeyEnabled;
        private ObservableCollection<PickerItem> _LanguageList;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey1;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey10;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey11;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey12;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey2;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey3;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey4;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey5;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey6;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey7;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey8;
        private FunctionKeyModel.FunctionKey _Menu2Fuckey9;
        private string _Menu2Icon1;
        private string _Menu2Icon10;
        private string _Menu2Icon11;
        private string _Menu2Icon12;
        private string _Menu2Icon2;
        private string _Menu2Icon3;
        private string _Menu2Icon4;
        private string _Menu2Icon5;
        private string _Menu2Icon6;
        private string _Menu2Icon7;
        private string _Menu2Icon8;
        private string _Menu2Icon9;
        private string _Menu2Text1;
        private string _Menu2Text10;
        private string _Menu2Text11;
        private string _Menu2Text12;
        private string _Menu2Text2;
        private string _Menu2Text3;
        private string _Menu2Text4;
        private string _Menu2Text5;
        private string _Menu2Text6;
        private string _Menu2Text7;
        private string _Menu2Text8;
        private string _Menu2Text9;
        private FunctionKeyModel.FunctionKey _Menu3Fuckey10;
        private FunctionKeyModel.FunctionKey _Menu3Fuckey11;
        private FunctionKeyModel.FunctionKey _Menu3Fuckey12;
        private FunctionKeyModel.FunctionKey _Menu3Fuckey9;
        private string _Menu3Icon1;
        private string _Menu3Icon10;
        private string _Menu3Icon11;
        private string _Menu3Icon12;
        private string _Menu3Icon2;
        private string _Menu3Icon3;
        private string _Menu3Icon4;
        private string _Menu3Icon5;
        private string _Menu3Icon6;
        private string _Menu3Icon7;
        private string _Menu3Icon8;
        private string _Menu3Icon9;
        private string _Menu3Text1;
        private string _Menu3Text10;
        private string _Menu3Text11;
        private string _Menu3Text12;
        private string _Menu3Text2;
        private string _Menu3Text3;
        private string _Menu3Text4;
        private string _Menu3Text5;
        private string _Menu3Text6;
        private string _Menu3Text7;
        private string _Menu3Text8;
        private string _Menu3Text9;
        private ObservableCollection<Models.HomeModel.MenuItem> _MenuItems1;
        private ObservableCollection<Models.HomeModel.MenuItem> _MenuItems2;
        private ObservableCollection<Models.HomeModel.MenuItem> _MenuItems3;
        private List<CommonUI.Controls.RensaLio.PickerItem> _PTODetailStatusPickerList;
        private ObservableCollection<PickerItem> _PageList;
        private string _SelectedColorDay1;
        private string _SelectedColorDay2;
        private string _SelectedColorDay3;
        private string _SelectedColorDay4;
        private string _SelectedColorDay5;
        private string _SelectedColorDay6;
        private string _SelectedColorDay7;
        private string _SelectedTSBtn2;
        private string _SelectedTSBtnColor1;
        private string _SelectedTSBtnColor2;
        private string _SelectedTSBtnColor3;
        private string _SelectedTSBtnColor4;
        private bool _ShowMenu2ArrowDown;
        private bool _ShowMenu2ArrowUp;
        private bool _ShowMenu3ArrowDown;
        private bool _ShowMenu3ArrowUp;
        private bool _ShownMyBadge;
        private ObservableCollection<CommonUI.Controls.RensaLio.PickerItem> _StatusList;
        private string _SupName;
        private string _SupervisorCommentNote;
        private string _UndoButtonGridRow;
        private ObservableCollection<PickerItem> _employeeDisplayList;
        private ObservableCollection<PickerItem> _groupDisplayList;
        private bool _hasEmployeeProfile;
        private bool _isApproveMode;
        private bool _isDeclineMode;
        private bool _isOffline;
        private bool _isRegularMode;
        private bool _isSelectMode;
        private bool _isShowPopUp;
        private bool _isShowPopUp_PTONote;
        private bool _isUndoMode;
        private bool _isUndoSelectedMode;
        private ObservableCollection<PickerItem> _payCycleList;
        private ObservableCollection<PickerItem> _payPeriodList;
        private string _registeredAsString;
        private CommonUI.Controls.RensaLio.PickerItem _selectedStatus;
        private string _uploadPunchString;
        #endregion

        /// <summary>
        /// Sets the same start state and approval commands as the DashboardViewModel constructor.
        /// </summary>
        public MenuMDViewModel(INavigation navigation)
        {
            try
            {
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

                if (App.Context.Profile.User != null)
                {
                    IsEnableMultiLevelScheduleApproval = App.Context.Profile.User.lEnableMultiLevelScheduleApproval;
                }

                if (App.Context.Access.User != null)
                {
                    IsEnablePayCodeReqStatusChangeBack = App.Context.Access.User.lEnablePayCodeReqStatusChangeBack;
                }

                #region Commands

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
                        pStatus = ScheduleRequestStatus.Undo;
                        ConfirmSelectedRequests();
                    }
                 );

                UndoAction = new Command(
                () =>
                {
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
                                        pStatus = ScheduleRequestStatus.Approve;
                                    }
                                    else { pStatus = ScheduleRequestStatus.Pending; }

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
                                    ConfirmSelectedRequests();
                                }
                            }
                        }
                        else
                        {
                            ApprovalLevel = 0;
                            pStatus = ScheduleRequestStatus.Decline;
                            ConfirmSelectedRequests();
                        }
                    }
                );

                //close the approve option pop up
                CloseApproveOption = new Command(
                    () =>
                    {
                        IsShowApproveOption = false;
                        //remove highlight
                        MessagingCenter.Send(this, "RemoveHighlight");
                    }
                    );

                CalendarSchStatusAction = new Command<SingleDateSchedule>
                (
                    async (obj) =>
                    {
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

                        if (obj != null)
                        {
                            isShowPopUp_PTONote = true;
                            isShowPopUp = true;

                            PTORecordForNote = obj;

                            EmployeeCommentNote = obj.cEmployeeComment;
                            SupervisorCommentNote = obj.cSupervisorComment;

                        }
                    }
                );

                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while building commands shows a generic message and is posted.
                // Commands created after the failing step stay unset.
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private bool _employeeListLoadTaskCompleted;
        public string Version { get; set; }
        public bool isMaster { get; set; }
        public bool isDetail { get; set; }
        // Set when the user leaves the menu for the dashboard; the view reopens the menu on return.
        public bool LeftToDashboardPage { get; set; }
        // The employee (View2) and manager (View3) menus, as DashboardViewModel's self toggle.
        public bool View2 { get { return DashBoardView2; } }
        public bool View3 { get { return DashBoardView3; } }
        public string EnableOCR { get; set; }
        private SingleDateSchedule _CalendarSelectedRecordToCheck;

        private void ConfirmSelectedRequests()
        {
            SelectApproveActionc();
        }

        private Task SetMultiAutoPunchBeacon()
        {
            return App.SetMultiAutoPunchBeacon();
        }

        private Task SetBeaconEmpTracking(int ContinueCounter)
        {
            return App.SetBeaconEmpTracking(ContinueCounter);
        }

        public string About { get; set; }
        public string Account { get; set; }
        public bool AddedMyself
        {
            get { return _AddedMySelf; }
            set
            {
                _AddedMySelf = value;
                OnPropertyChanged("AddedMyself");
            }
        }
        public List<App.FunctionKeyEnableStatus> AllFunctionKeyEnableStatus { get { return App.AllFunctionKeyEnableStatus; } }
        public int ApprovalLevel { get; set; }
        public string CardNumber
        {
            get { return _CardNumber; }
            set
            {
                _CardNumber = value;
                OnPropertyChanged(nameof(CardNumber));
            }
        }
        public async Task CheckPasscodeSetting(bool IsLoadMenu)
        {
            bool lRestrict = false;

            // App.SetupPasscode acts as a one-shot guard. When the menu load happens while setup
            // is in progress, the method returns. Any other call clears the flag and stops.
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
                // The requirement is checked only from the menu load path. Other callers return
                // without doing anything.
                if (!IsLoadMenu)
                {
                    return;
                }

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

                // Passcode setup is forced when either the user access or the employee access
                // enables passcodes, unless login method 2 already uses one.
                if (lRestrict == true)
                {
                    if (App.Context.Settings.nLoginMethod != 2)
                    {
                        if (isAndroid != false)
                        {
                            App.BackTitleText = " ";
                            App.FunctionNameTitleText = PortableResources.Resources.AppResources.SetupPasscode;
                            DependencyService.Get<ITools>().ChangeActionBarTitle(false);
                        }

                        // The flag is set before pushing the page so that a menu load fired during
                        // navigation returns early and does not push the page a second time.
                        App.SetupPasscode = true;
                        await _navigation.PushAsync(new Views.PasscodeView(null, PasscodeViewModel.PageType.SavePasscode) { Title = PortableResources.Resources.AppResources.SetupPasscode});
                        if (isAndroid != false)
                        {
                            // On Android, Back is hidden after the push so the user cannot leave
                            // the required setup page.
                            DependencyService.Get<ITools>().HideActionBarBack();
                        }
                    }
                }
            }
        }
        private List<Models.HomeModel.MenuItem> ConfigListViewMenuItem;
        public string ConfirmLogout { get; set; }
        public int DashBoardPageValue = 1;
        private int DashBoardTapCount;
        public string DashboardApproachBreakTimeStr
        {
            get { return _DashboardApproachBreakTimeStr; }
            set
            {
                _DashboardApproachBreakTimeStr = value;
                OnPropertyChanged("DashboardApproachBreakTimeStr");
            }
        }
        public string DashboardApproachWeeklyOTStr
        {
            get { return _DashboardApproachWeeklyOTStr; }
            set
            {
                _DashboardApproachWeeklyOTStr = value;
                OnPropertyChanged("DashboardApproachWeeklyOTStr");
            }
        }
        public string DashboardBackStr
        {
            get { return _DashboardBackStr; }
            set
            {
                _DashboardBackStr = value;
                OnPropertyChanged("DashboardBackStr");
            }
        }
        public string DashboardEmptyMsgStr
        {
            get { return _DashboardEmptyMsgStr; }
            set
            {
                _DashboardEmptyMsgStr = value;
                OnPropertyChanged("DashboardEmptyMsgStr");
            }
        }
        public string DashboardFMLAStr
        {
            get { return _DashboardFMLAStr; }
            set
            {
                _DashboardFMLAStr = value;
                OnPropertyChanged("DashboardFMLAStr");
            }
        }
        public string DashboardGoToTSStr
        {
            get { return _DashboardGoToTSStr; }
            set
            {
                _DashboardGoToTSStr = value;
                OnPropertyChanged("DashboardGoToTSStr");
            }
        }
        public string DashboardHrsStr
        {
            get { return _DashboardHrsStr; }
            set
            {
                _DashboardHrsStr = value;
                OnPropertyChanged("DashboardHrsStr");
            }
        }
        public string DashboardINStr
        {
            get { return _DashboardINStr; }
            set
            {
                _DashboardINStr = value;
                OnPropertyChanged("DashboardINStr");
            }
        }
        public string DashboardManagerStr
        {
            get { return _DashboardManagerStr; }
            set
            {
                _DashboardManagerStr = value;
                OnPropertyChanged("DashboardManagerStr");
            }
        }
        public string DashboardMeStr
        {
            get { return _DashboardMeStr; }
            set
            {
                _DashboardMeStr = value;
                OnPropertyChanged("DashboardMeStr");
            }
        }
        public string DashboardNextStr
        {
            get { return _DashboardNextStr; }
            set
            {
                _DashboardNextStr = value;
                OnPropertyChanged("DashboardNextStr");
            }
        }
        public string DashboardNoScheduleFoundStr
        {
            get { return _DashboardNoScheduleFoundStr; }
            set
            {
                _DashboardNoScheduleFoundStr = value;
                OnPropertyChanged("DashboardNoScheduleFoundStr");
            }
        }
        public string DashboardOTStr
        {
            get { return _DashboardOTStr; }
            set
            {
                _DashboardOTStr = value;
                OnPropertyChanged("DashboardOTStr");
            }
        }
        public string DashboardOUTStr
        {
            get { return _DashboardOUTStr; }
            set
            {
                _DashboardOUTStr = value;
                OnPropertyChanged("DashboardOUTStr");
            }
        }
        public string DashboardPTOStr
        {
            get { return _DashboardPTOStr; }
            set
            {
                _DashboardPTOStr = value;
                OnPropertyChanged("DashboardPTOStr");
            }
        }
        public string DashboardPayStr
        {
            get { return _DashboardPayStr; }
            set
            {
                _DashboardPayStr = value;
                OnPropertyChanged("DashboardPayStr");
            }
        }
        public string DashboardRegStr
        {
            get { return _DashboardRegStr; }
            set
            {
                _DashboardRegStr = value;
                OnPropertyChanged("DashboardRegStr");
            }
        }
        public string DashboardRequestLeaveStr
        {
            get { return _DashboardRequestLeaveStr; }
            set
            {
                _DashboardRequestLeaveStr = value;
                OnPropertyChanged("DashboardRequestLeaveStr");
            }
        }
        public string DashboardSchStr
        {
            get { return _DashboardSchStr; }
            set
            {
                _DashboardSchStr = value;
                OnPropertyChanged("DashboardSchStr");
            }
        }
        public string DashboardScheduleWorkHoursStr
        {
            get { return _DashboardScheduleWorkHoursStr; }
            set
            {
                _DashboardScheduleWorkHoursStr = value;
                OnPropertyChanged("DashboardScheduleWorkHoursStr");
            }
        }
        public string DashboardSubmitStr
        {
            get { return _DashboardSubmitStr; }
            set
            {
                _DashboardSubmitStr = value;
                OnPropertyChanged("DashboardSubmitStr");
            }
        }
        public string DashboardSummaryStr
        {
            get { return _DashboardSummaryStr; }
            set
            {
                _DashboardSummaryStr = value;
                OnPropertyChanged("DashboardSummaryStr");
            }
        }
        public string DashboardTSStr
        {
            get { return _DashboardTSStr; }
            set
            {
                _DashboardTSStr = value;
                OnPropertyChanged("DashboardTSStr");
            }
        }
        public string DashboardTeamStr
        {
            get { return _DashboardTeamStr; }
            set
            {
                _DashboardTeamStr = value;
                OnPropertyChanged("DashboardTeamStr");
            }
        }
        public string DashboardTotalHoursStr
        {
            get { return _DashboardTotalHoursStr; }
            set
            {
                _DashboardTotalHoursStr = value;
                OnPropertyChanged("DashboardTotalHoursStr");
            }
        }
        public string DashboardWeeklyPeriodStr
        {
            get { return _DashboardWeeklyPeriodStr; }
            set
            {
                _DashboardWeeklyPeriodStr = value;
                OnPropertyChanged("DashboardWeeklyPeriodStr");
            }
        }
        public string DataIntegrityCheck { get; set; }
        public string DefaultSelections { get; set; }
        public string DisplayFormats { get; set; }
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
        public string EmpFullName
        {
            get { return _EmpFullName; }
            set
            {
                _EmpFullName = value;
                OnPropertyChanged("EmpFullName");
            }
        }
        public string EmpID
        {
            get { return _EmpID; }
            set
            {
                _EmpID = value;
                OnPropertyChanged("EmpID");
            }
        }
        public ImageSource EmpImageTemp { get { return _EmpImageTemp; } set { _EmpImageTemp = value; OnPropertyChanged("EmpImageTemp"); } }
        public string EmpJobTitle
        {
            get { return _EmpJobTitle; }
            set
            {
                _EmpJobTitle = value;
                OnPropertyChanged("EmpJobTitle");
            }
        }
        public string Employee { get; set; }
        public ObservableCollection<PickerItem> EmployeeDisplayList
        {
            get { return _employeeDisplayList; }
            set
            {
                _employeeDisplayList = value;
                OnPropertyChanged("EmployeeDisplayList");
            }
        }
        public bool EmployeeListLoadTaskCompleted
        {
            get { return _employeeListLoadTaskCompleted; }
            set
            {
                _employeeListLoadTaskCompleted = value ;
                OnPropertyChanged("EmployeeListLoadTaskCompleted");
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
        public string EnableAutoBeaconPunchAlert { get; set; }
        public string EnableDefaultTeam
        {
            get { return _EnableDefaultTeam; }
            set
            {
                _EnableDefaultTeam = value;
                OnPropertyChanged("EnableDefaultTeam");
            }
        }
        public string EnableNotification { get; set; }
        public string EnablePasscode { get; set; }
        public ObservableCollection<PickerItem> ExportScheduleReminderList
        {
            get { return _ExportScheduleReminderList; }
            set
            {
                _ExportScheduleReminderList = value;
                OnPropertyChanged("ExportScheduleReminderList");
            }
        }
        private List<MenuItem> FilterFunckeyWithLanguage(List<MenuItem> FunckeyList)
        {
            if (FunckeyList.Count > 0)
            {
                // A single key with a null language disables filtering for the whole list. This
                // also keeps the Trim calls below from running on null.
                foreach (MenuItem funckey in FunckeyList)
                {
                    if (funckey.FunctionKeyObject.FunckeyLanguage == null)
                        return FunckeyList;
                }

                // The app language is mapped to a stored language tag before comparing.
                // Surrounding whitespace in stored tags is ignored, but case still has to match
                // exactly.
                if (FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList().Count > 0)
                {
                    // Fallback is only needed when the two languages have a different number of
                    // keys. Equal counts are taken to mean the user's language is complete.
                    if (FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList().Count != FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert("en-US").Trim()).ToList().Count)
                    {
                        // Passing "en-US" goes through the default branch of the converter and
                        // still yields "en-US".
                        List<MenuItem> FunckeyList_DefaultLanguage2 = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert("en-US").Trim()).ToList();

                        List<MenuItem> FunckeyList_Language = new List<MenuItem>();
                        FunckeyList_Language = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList();
                        // Keys are matched across languages by iFunctionKeySeq. For example, 5
                        // en-US keys and 3 es-MX keys with different sequence numbers give the 3
                        // es-MX keys plus the 2 missing en-US keys, 5 in all.
                        var NotExist = FunckeyList_DefaultLanguage2.Where(p => !FunckeyList_Language.Any(p2 => p2.FunctionKeyObject.iFunctionKeySeq == p.FunctionKeyObject.iFunctionKeySeq));
                        FunckeyList = FunckeyList_Language;
                        // Fallback keys are appended after the translated ones, so they keep their
                        // own cOrder order but sit at the end of the menu.
                        foreach (var item in NotExist.ToList())
                        {
                            FunckeyList.Add(item);
                        }
                    }
                    else
                    {
                        // Counts match, so only the user's language rows are kept, without filling
                        // gaps.
                        FunckeyList = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert(App.Language).Trim()).ToList();
                    }
                }
                else
                {
                    // No rows in the user's language, so only en-US rows are kept. Other languages
                    // are dropped.
                    FunckeyList = FunckeyList.Where(x => x.FunctionKeyObject.FunckeyLanguage.Trim() == FunckeyLangConvert("en-US").Trim()).ToList();
                }
            }
            return FunckeyList;
        }
        public List<TimeOffRequest> FilteredReqList = new List<TimeOffRequest>();
        public string GenerateMyBadge { get; set; }
        public async void GenerateQRCode()
        {
            try
            {
                if (EmpID != "")
                {
                    string cEmployee_Id = EmpID;
                    DateTime CurrentTime = DateTime.Now;
                    DateTime Timeout = CurrentTime.AddSeconds(30);
                    var QRCodeEncrypt = CurrentTime.ToString("MM/dd/yyyy HH:mm:ss") + "," + Timeout.ToString("MM/dd/yyyy HH:mm:ss") + "," + cEmployee_Id;
                    var oTimeKey = App.Cryptography.DESEncrypt(QRCodeEncrypt);

                    ImgBarCode = await DependencyService.Get<IQRCodeGen>().GenerateQRCode("Q" + oTimeKey);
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
        private async Task GetEmployeeSchedule(DateTime startDate, DateTime endDate, string BeforeScheduleStart, string AfterScheduleStart, string BeforeScheduleEnd, string AfterScheduleEnd)
        {
            var result = await App.Context.GetSchedulesByEmployee<Schedule>(startDate, endDate, App.Context.Profile.Employee.iSeq, true, true, true, null, 1);
            if (result._errorCode == ErrorCodes.Sucess)
            {
                _SchedulesByEmployee = result.DataList;
                var lisSchedule = result.DataList;
                if (lisSchedule != null)
                {
                    int iCounter = 0;
                    foreach (Schedule aSchedule in lisSchedule)
                    {
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("Schedule" + (iCounter + 1).ToString(), aSchedule.tStartTime.ToString() + "~" + aSchedule.tEndTime.ToString());
                        iCounter++;
                    }
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("ScheduleCounter", iCounter.ToString());
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeforeScheduleStart", BeforeScheduleStart);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AfterScheduleStart", AfterScheduleStart);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeforeScheduleEnd", BeforeScheduleEnd);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AfterScheduleEnd", AfterScheduleEnd);
                }
            }
        }
        private async Task<bool> GetEmployeeScheduleAndVerifyPaycode(MenuItem MenuItem, DateTime? CurrentDateTime)
        {
            bool IsPass = false;
            decimal BeforeScheduleStart = 0; decimal AfterScheduleStart = 0; decimal BeforeScheduleEnd = 0; decimal AfterScheduleEnd = 0;
            FunctionKeyEnableStatus oneFunctionKeyEnableStatus = new FunctionKeyEnableStatus();
            try
            {
                oneFunctionKeyEnableStatus.nCode = MenuItem.FunctionKeyObject.nCode;

                //Disable , Validate , then enable if valid
                if (MenuItem.FunctionKeyObject.IsBaseOnPayCodeSchedule)
                {
                    oneFunctionKeyEnableStatus.IsEnable = false;
                    oneFunctionKeyEnableStatus.IsChange = true;

                    IsBusy = true;
                    if (_terminatePage || !CurrentDateTime.HasValue)
                    {
                        IsBusy = false;
                        MenuItem.IsEnabled = IsPass;
                        AllFunctionKeyEnableStatus.Add(oneFunctionKeyEnableStatus);
                        return IsPass;
                    }
                    if ((App.Context.Access).Employee != null)
                    {
                        ObservableCollection<Schedule> schList;
                        if (_SchedulesByEmployee == null)
                        {
                            schList = new ObservableCollection<Schedule>();
                            DataResponseList<Schedule> r = await App.Context.GetSchedulesByEmployee<Schedule>(DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), App.Context.Profile.Employee.iSeq);
                            if (r._errorCode == ErrorCodes.OK)
                            {
                                schList = r.DataList;
                            }
                        }
                        else
                            schList = _SchedulesByEmployee;
                        if (schList != null && CurrentDateTime != null)
                        {
                            if (App.Context.Profile.Employee != null && App.Context.Profile.Employee.lApplyShiftRoundingPunch)
                            {
                                BeforeScheduleStart = App.Context.Profile.Employee.nShiftRoundingIn;
                                AfterScheduleStart = App.Context.Profile.Employee.nShiftGraceIn;
                                BeforeScheduleEnd = App.Context.Profile.Employee.nShiftGraceOut;
                                AfterScheduleEnd = App.Context.Profile.Employee.nShiftRoundingOut;
                            }
                            foreach (var schItem in schList.Where(s => s.dWorkDate.Date == s.dSchedDate.Date).OrderBy(s => s.dSchedDate).ToList())
                            {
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
                    IsPass = true;
                }
            }
            catch (Exception ex)
            {
                base.DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            MenuItem.IsEnabled = IsPass;
            oneFunctionKeyEnableStatus.IsEnable = IsPass;
            AllFunctionKeyEnableStatus.Add(oneFunctionKeyEnableStatus);
            IsBusy = false;
            return IsPass;
        }
        public bool GetGroupWait = false;
        private List<string> GetSelectedRequests()
        {
            List<string> SelectedSchRecords = new List<string>();
            if (SelectedScheduleGrouped != null)
                foreach (var g in SelectedScheduleGrouped)
                    foreach (var item in g.GroupItems)
                    {
                        if (item.IsSelected || (selectedLongPressItem != null && selectedLongPressItem.iScheduleSeq == item.iScheduleSeq))
                            SelectedSchRecords.Add(item.iScheduleSeq.ToString());
                    }
            return SelectedSchRecords;
        }
        public string Group { get; set; }
        public ObservableCollection<PickerItem> GroupDisplayList
        {
            get { return _groupDisplayList; }
            set
            {
                _groupDisplayList = value;
                OnPropertyChanged("GroupDisplayList");
            }
        }
		public ObservableCollection<PickerItem> GroupList
		{
			get { return _GroupList; }
			set
			{
				_GroupList = value;
				OnPropertyChanged("GroupList");
			}
		}
        public string GroupTransfer { get; set; }
		public bool HasEmployeeProfile
        {
            get { return _hasEmployeeProfile; }
            set
            {
                _hasEmployeeProfile = value;
                OnPropertyChanged("HasEmployeeProfile");
            }
        }
        public bool HasUserProfile { get; set; }
        public string HomePage { get; set; }
        public ImageSource ImgBarCode { get { return _ImgBarCode; } set { _ImgBarCode = value; OnPropertyChanged("ImgBarCode"); } }
		public bool IsAndroidOriOS
        {
            get { return _IsAndroidOriOS; }
            set
            {
                _IsAndroidOriOS = value;
                OnPropertyChanged("IsAndroidOriOS");
            }
        }
        public bool IsDashBoardSelfSelected
        {
            get
            {
                return _IsDashBoardSelfSelected;
            }
            set
            {
                _IsDashBoardSelfSelected = value;
                OnPropertyChanged("IsDashBoardSelfSelected");
            }
        }
        public bool IsEnableMultiLevelScheduleApproval { get; set; }
        public bool IsEnablePayCodeReqStatusChangeBack { get; set; }
        public bool IsOffline
        {
            get => _isOffline;
            set
            {
                _isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }
        public bool IsShowDashBoardRightButtons
        {
            get
            {
                return _IsShowDashBoardRightButtons;
            }
            set
            {
                _IsShowDashBoardRightButtons = value;
                OnPropertyChanged("IsShowDashBoardRightButtons");
            }
        }
        public bool IsShowDashBoardToggleButtons
        {
            get
            {
                return _IsShowDashBoardToggleButtons;
            }
            set
            {
                _IsShowDashBoardToggleButtons = value;
                OnPropertyChanged("IsShowDashBoardToggleButtons");
            }
        }
		public bool IsShowEnableAutoBeaconPunchAlert
		{
			get { return _IsShowEnableAutoBeaconPunchAlert; }
			set
			{
				_IsShowEnableAutoBeaconPunchAlert = value;
				OnPropertyChanged("IsShowEnableAutoBeaconPunchAlert");
			}
		}
        public string Language { get; set; }
        public ObservableCollection<PickerItem> LanguageList
        {
            get { return _LanguageList; }
            set
            {
                _LanguageList = value;
                OnPropertyChanged("LanguageList");
            }
        }
        public string LegalStatement { get; set; }
        public void LoadCurrentPasscodeSetting()
        {
            if(App.Context.Settings.nLoginMethod == 2)
            {
                SelectedPasscodeText = AppResources.On;
            }
            else
            {
                SelectedPasscodeText = AppResources.Off;
            }
        }
            public async Task LoadDashBoard(int ProfileSelected, int DashBoardSelected)
            {
                try
                {
                    IsBusy = true;
                    if (ProfileSelected == 0)
                    {
                        App.Context.CurrentProfileType = ProfileType.User;
                    }
                    else if (ProfileSelected == 1)
                    {
                        App.Context.CurrentProfileType = ProfileType.Employee;
                    }
                    // With a count of 0, which happens when no tab setting is on, none of the
                    // page-count flags are changed and they keep their earlier values.
                    switch (DashBoardTapCount)
                    {
                        case 1:
                            IsDashboardOnePage = true;
                            IsDashboardTwoPages = false;
                            IsDashboardThreePages = false;
                            break;
                        case 2:
                            IsDashboardOnePage = false;
                            IsDashboardTwoPages = true;
                            IsDashboardThreePages = false;
                            break;
                        case 3:
                            IsDashboardOnePage = false;
                            IsDashboardTwoPages = false;
                            IsDashboardThreePages = true;
                            break;
                    }
                    // Each case hides the other five views before loading, so at most one
                    // dashboard view is visible at a time. Views 4 to 6 are never turned on from
                    // here.
                    switch (DashBoardSelected)
                    {
                        case 1:
                            DashBoardView1 = true;
                            DashBoardView2 = false;
                            DashBoardView3 = false;
                            DashBoardView4 = false;
                            DashBoardView5 = false;
                            DashBoardView6 = false;
                            await LoadDashBoardTimesheet(ProfileSelected);
                            break;
                        case 2:
                            DashBoardView1 = false;
                            DashBoardView2 = true;
                            DashBoardView3 = false;
                            DashBoardView4 = false;
                            DashBoardView5 = false;
                            DashBoardView6 = false;
                            await LoadDashBoardPTO(ProfileSelected);
                            break;
                        case 3:
                            DashBoardView1 = false;
                            DashBoardView2 = false;
                            DashBoardView3 = true;
                            DashBoardView4 = false;
                            DashBoardView5 = false;
                            DashBoardView6 = false;
                            await LoadDashBoardSchedule(ProfileSelected, "");
                            break;
                    }
                    IsBusy = false;
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        private async Task LoadDashBoardSchedule(int ProfileSelected, string ChangeDateInfo)
        { 
            try
            {
                // DateTime.MinValue marks the first load, so the view opens on the week containing
                // today, starting Sunday.
                if (StartSchDate == DateTime.MinValue)
                {
                    StartSchDate = StartOfWeek(DateTime.Today, DayOfWeek.Sunday); //get sunday
                    ScheduleDateSelect(DateTime.Today.DayOfWeek);
                }
                else if(ChangeDateInfo != "")
                {
                    if (ChangeDateInfo.Contains("+"))
                    {
                        StartSchDate = StartSchDate.AddDays(7);
                    }
                    else if (ChangeDateInfo.Contains("-"))
                    {
                        StartSchDate = StartSchDate.AddDays(-7);
                    }
                }
                ObservableCollection<Schedule> schList = new ObservableCollection<Schedule>();

                ObservableCollection<ScheduleItem> ScheduleItemListsFiltered = new ObservableCollection<ScheduleItem>();


                if (IsClock == false)
                {
                    HasRecords = true;

                    // Day numbers, short day names and command dates for the seven columns are all
                    // offsets from StartSchDate, so StartSchDate must be the Sunday of the shown
                    // week; e.g. a Sunday of the 14th gives 14 through 20.
                    StartofWeekDate1 = StartSchDate.ToString("dd");
                    StartofWeekDate2 = StartSchDate.AddDays(1).ToString("dd");
                    StartofWeekDate3 = StartSchDate.AddDays(2).ToString("dd");
                    StartofWeekDate4 = StartSchDate.AddDays(3).ToString("dd");
                    StartofWeekDate5 = StartSchDate.AddDays(4).ToString("dd");
                    StartofWeekDate6 = StartSchDate.AddDays(5).ToString("dd");
                    StartofWeekDate7 = StartSchDate.AddDays(6).ToString("dd");

                    StartofDateWeek1 = StartSchDate.ToString("ddd");
                    StartofDateWeek2 = StartSchDate.AddDays(1).ToString("ddd");
                    StartofDateWeek3 = StartSchDate.AddDays(2).ToString("ddd");
                    StartofDateWeek4 = StartSchDate.AddDays(3).ToString("ddd");
                    StartofDateWeek5 = StartSchDate.AddDays(4).ToString("ddd");
                    StartofDateWeek6 = StartSchDate.AddDays(5).ToString("ddd");
                    StartofDateWeek7 = StartSchDate.AddDays(6).ToString("ddd");

                    DateWeekCommand1 = StartSchDate;
                    DateWeekCommand2 = StartSchDate.AddDays(1);
                    DateWeekCommand3 = StartSchDate.AddDays(2);
                    DateWeekCommand4 = StartSchDate.AddDays(3);
                    DateWeekCommand5 = StartSchDate.AddDays(4);
                    DateWeekCommand6 = StartSchDate.AddDays(5);
                    DateWeekCommand7 = StartSchDate.AddDays(6);

                    // The period label spans StartSchDate to six days later, matching the range
                    // requested from the service.
                    DashBoardSchedulePeriod = StartSchDate.ToString("MMM dd, yyyy") + " - " + StartSchDate.AddDays(6).ToString("MMM dd, yyyy");



                    if (ProfileSelected == 1)
                    {
                        DashBoardPageDotBackgroundColor = "#E5F2FF";
                        IsBusy = true;
                        // Without a loaded employee the request is made with sequence 0.
                        int iEmpSeq = App.Context.Profile.Employee != null ? App.Context.Profile.Employee.iSeq : 0;

                        DataResponseList<Schedule> scheduleResponse = await App.Context.GetSchedulesByEmployee<Schedule>(StartSchDate, StartSchDate.AddDays(6), iEmpSeq, true, true, false, null, 1);

                        if (scheduleResponse._errorCode == ErrorCodes.None)
                        {
                            schList = scheduleResponse.DataList;
                            ScheduleItemLists.Clear();

                            //to get the group description first.
                            ObservableCollection<Group> groupList = new ObservableCollection<Group>();
                            //get the header defined. 
                            bool isGetGroupDefined = true;
                            // Group captions cached on App.Context are reused; the service is
                            // asked only when the cache is null or empty. A failed group request
                            // leaves groupList empty, so descriptions stay unset but schedules
                            // still show.
                            if (App.Context.Groups != null && App.Context.Groups.Count > 0)
                            {
                                groupList = App.Context.Groups;
                                isGetGroupDefined = false;
                            }
                            if (isGetGroupDefined == true)
                            {
                                DataResponseList<Group> groupListResponse = await App.Context.GetGroups<Group>();

                                if (groupListResponse._errorCode == ErrorCodes.None)
                                {
                                    groupList = groupListResponse.DataList;
                                }
                                else
                                {
                                    DisplayError(groupListResponse._errorCode);
                                }
                            }

                            foreach (Schedule item in schList)
                            {
                                // ScheduleItemLists is rebuilt from scratch on every load, so only
                                // the shown week is held and repeated calls do not duplicate
                                // entries.
                                var ScheduleItemListSingle = new ScheduleItem
                                {
                                    cEmployeeFirstName = item.cEmployeeFirstName,
                                    cEmployeeFullName = item.cEmployeeFullName,
                                    cEmployeeID = item.cEmployeeID,
                                    cEmployeeLastName = item.cEmployeeLastName,
                                    cExpCode = item.cExpCode,
                                    cPaycode = item.cPaycode,
                                    cRowColor = item.cRowColor,
                                    dWorkDate = item.dWorkDate,
                                    GroupValueList = item.GroupValueList,
                                    iEmployeeSeq = item.iEmployeeSeq,
                                    iScheduleSeq = item.iScheduleSeq,
                                    isSelected = item.isSelected,
                                    lShowLineSeparator = item.lShowLineSeparator,
                                    nMealMinutes = item.nMealMinutes,
                                    nPayCode = item.nPayCode,
                                    ShowEndDate = item.ShowEndDate,
                                    tEndTime = item.tEndTime,
                                    tInPunchTime = item.tInPunchTime,
                                    tMealEndTime = item.tMealEndTime,
                                    tMealStartTime = item.tMealStartTime,
                                    tStartTime = item.tStartTime,
                                    IsShowGroup1 = false,
                                    IsShowGroup2 = false,

                                };

                                if (groupList != null && groupList.Count > 0)
                                {
                                    foreach (var groupValueItem in ScheduleItemListSingle.GroupValueList)
                                    {
                                        // Only the first group matching the group number supplies
                                        // the caption; values with no matching group keep their
                                        // description unchanged.
                                        List<Group> groupItemList = groupList.Where(x => x.iGroupNumber == groupValueItem.iGroupNumber).ToList();
                                        if (groupItemList.Count > 0)
                                        {
                                            groupValueItem.cGroupNumberDescription = groupItemList[0].cGroupCaption;
                                        }
                                    }

                                }

                                // Collects the indexes of non-null group values as a comma list,
                                // e.g. "0,2" when the value at index 1 is null. The first two
                                // indexes drive the two group lines.
                                string GroupListCount = "";
                                for (int i = 0; i < ScheduleItemListSingle.GroupValueList.Count; i++)
                                {
                                    if (ScheduleItemListSingle.GroupValueList[i] != null)
                                    {
                                        GroupListCount += ((GroupListCount == "") ? "" : ",") + i.ToString();
                                    }

                                }


                                if (GroupListCount != "")
                                {
                                    string[] SplitGroupListCount = GroupListCount.Split(',');
                                    if (SplitGroupListCount.Length >= 1)
                                    {
                                        // The caption is read from positions 0 and 1 while value
                                        // and description come from the collected index, so with a
                                        // null at position 0 or 1 that caption lookup throws.
                                        ScheduleItemListSingle.cGroupValue1 = ScheduleItemListSingle.GroupValueList[0].cGroupNumberDescription + ": [" + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[0])].cGroupValue + "] " + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[0])].cGroupValueDescription;
                                        ScheduleItemListSingle.IsShowGroup1 = true;
                                    }
                                    if (SplitGroupListCount.Length > 1)
                                    {
                                        ScheduleItemListSingle.cGroupValue2 = ScheduleItemListSingle.GroupValueList[1].cGroupNumberDescription + ": [" + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[1])].cGroupValue + "] " + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[1])].cGroupValueDescription;
                                        ScheduleItemListSingle.IsShowGroup2 = true;
                                    }

                                }


                                ScheduleItemLists.Add(ScheduleItemListSingle);
                            }

                        }
                        else
                        {
                            IsBusy = false;
                            DisplayError(scheduleResponse._errorCode);
                        }

                        IsBusy = false;
                        // Today is preselected when it falls inside the shown week; otherwise the
                        // week's Sunday is selected.
                        DateTime dToday = DateTime.Now;
                        DateTime filterDate = dToday.Date;

                        if (StartSchDate > DateTime.Now.Date || (StartSchDate.AddDays(6) < DateTime.Now.Date))
                        {
                            filterDate = StartSchDate;
                        }
                        ScheduleDateSelect(filterDate.DayOfWeek);


                        // Work dates are compared as whole DateTime values, so only items whose
                        // dWorkDate has no time part match the midnight filterDate.
                        List<ScheduleItem> allScheduleLists = ScheduleItemLists.Where(x => x.dWorkDate == filterDate).ToList();

                        ScheduleItemListsFiltered.Clear();

                        foreach (ScheduleItem itemSelected in allScheduleLists)
                        {
                            ScheduleItemListsFiltered.Add(itemSelected);
                        }

                        // Items are grouped by day of year with that number as the key; since all
                        // items share filterDate there is at most one group.
                        var grouped = from s in ScheduleItemListsFiltered
                                      group s by s.dWorkDate.DayOfYear into g1
                                      select new Grouping<string, ScheduleItem>(string.Concat(g1.Min(s => s.dWorkDate.DayOfYear).ToString()), g1);




                        SchedulesByEmp = new ObservableCollection<Grouping<string, ScheduleItem>>(grouped);

                        // The list height is sent to the page as rows times row height, e.g. 3
                        // shifts on a phone give 330 and on a tablet 405, because the list is
                        // sized from this message rather than by itself.
                        int ItemHeight = 110;
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            ItemHeight = 135;
                        }

                        int ItemCount = 0;
                        foreach (var x in SchedulesByEmp)
                        {
                            foreach (var y in x.GroupItems)
                            {
                                ItemCount += 1;
                            }
                        }
                        MessagingCenter.Send<MenuMDViewModel, int>(this, "UpdateDashBoardListView3", (ItemCount * ItemHeight));

                        ScheduleCount = ScheduleItemListsFiltered.Count;

                        if (ScheduleCount > 0)
                        {
                            HasRecords = true;
                        }
                        else
                        {
                            HasRecords = false;
                        }

                        // Only nPayCode 0 entries inside the shown week count toward the weekly
                        // total, so pay-code entries such as time off are left out.
                        List<ScheduleItem> TotalSchedule = ScheduleItemLists.Where(x => x.nPayCode == 0).Where(x => (x.dWorkDate >= StartSchDate && x.dWorkDate <= StartSchDate.AddDays(6))).ToList();
                        double TotalHrs = 0;
                        foreach (ScheduleItem item in TotalSchedule)
                        {

                            // Each shift contributes its span minus meal time. If nMealMinutes is
                            // an integer type, the division truncates to whole hours, so 30
                            // minutes subtracts 0. A missing start or end time throws here and is
                            // caught below.
                            TotalHrs = TotalHrs + ((item.tEndTime.Value - item.tStartTime.Value).TotalHours - (item.nMealMinutes / 60));
                        }
                        // The total is formatted with two decimals in the current culture, e.g.
                        // 37.5 becomes "37.50".
                        SchWeeklyTotalHrs = TotalHrs.ToString("N2");
                        MessagingCenter.Send<MenuMDViewModel, ImageSource>(this, "LoadEmpImage3", this.EmpImageTemp);

                    }
                    else
                    {
                        DashBoardPageDotBackgroundColor = "#FFFFFF";
                        DateTime filterDate = DateTime.Now.Date;

                        // The supervisor view uses the same day choice as the employee view: today
                        // within the shown week, else its Sunday.
                        if (StartSchDate > DateTime.Now.Date || StartSchDate.AddDays(6) < DateTime.Now.Date)
                        {
                            filterDate = StartSchDate;
                        }
                        ScheduleDateSelect(filterDate.DayOfWeek);
                        await LoadSupervisorDailySchedule(filterDate.Date);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure clears the busy flag so the page is not left stuck loading, shows a
                // general message and reports the exception.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        public string LoadDashBoardTaps()
        {
            List<DashBoardTaps> taps = new List<DashBoardTaps>();
            if (App.Context.Settings.lDashBoardTap1)
                taps.Add(new DashBoardTaps() { ID = 1, DashBoardName = DashboardTap1TitleStr, DashBoardCommValue = "1" });
            if (App.Context.Settings.lDashBoardTap2)
                taps.Add(new DashBoardTaps() { ID = 2, DashBoardName = DashboardTap2TitleStr, DashBoardCommValue = "2" });
            if (App.Context.Settings.lDashBoardTap3)
                taps.Add(new DashBoardTaps() { ID = 3, DashBoardName = DashboardTap3TitleStr, DashBoardCommValue = "3" });
            return string.Join(",", taps.Select(t => t.DashBoardName + ";" + t.DashBoardCommValue));
        }
            private async Task LoadDashBoardTimesheet(int ProfileSelected)
            {
                try
                {
                    DashboardItem1_isSwiped = false;
                    DashboardItem2_isSwiped = false;
                    DashboardItem3_isSwiped = false;
                    // Clearing the stop flag lets OnTimerTick keep the clock running while this
                    // page is shown.
                    isStopDashboardTimeClock = false;
                    DashBoardPageDotBackgroundColor = "#E5F2FF";
                    if (ProfileSelected == 1)
                    {
                        if (App.Context.FunctionKeyList != null && App.Context.FunctionKeyList.Employee != null)
                        {
                            // Function key code 70 enables the employee timesheet button. If the
                            // key list is null, the enabled flag keeps its previous value.
                            var myFuncKey = App.Context.FunctionKeyList.Employee.OrderBy(a => a.cOrder).Select(a => new MenuItem { FunctionKeyObject = a, PageLabel = a.cDescription }).ToList().Where(x => x.FunctionKeyObject.nCode == 70).FirstOrDefault();
                            if (myFuncKey != null)
                            {
                                IsTimesheetFunckeyEnabled = true;
                            }
                            else
                            {
                                IsTimesheetFunckeyEnabled = false;
                            }
                        }
                        // This assumes the employee profile is set, which the caller checks before
                        // passing 1.
                        var result = App.Context.Profile.Employee.iSeq;
                        SelectedTSBtnColor1 = "#329FE3";
                        SelectedTSBtnColor2 = "#329FE3";
                        SelectedTSBtnColor3 = "#329FE3";
                        SelectedTSBtnColor4 = "#329FE3";
                        var payPeriodResponse = await App.Context.GetPayPeriods<PayPeriod>(result);
                        if (payPeriodResponse._errorCode == ErrorCodes.OK)
                        {
                            _DashBoardPayPeriodObjList = payPeriodResponse.DataList.ToList();
                        }
                        else
                        {
                            _DashBoardPayPeriodObjList = new List<PayPeriod>();
                            DisplayError(payPeriodResponse._errorCode);
                        }
                        // Null entries are removed so that the enum lookups below cannot
                        // dereference null. The list is never null after this line.
                        _DashBoardPayPeriodObjList = _DashBoardPayPeriodObjList.Where(p => p != null).ToList();
                        if (_DashBoardPayPeriodObjList != null)
                        {
                            var result1 = "";
                            var result2 = "";
                            // If there is no WeeklyCurrent period, this value is null and .Value
                            // throws, which skips the timesheet and message loads and shows the
                            // generic error.
                            var result3 = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == Data.Enumerations.PayPeriod.WeeklyCurrent).FirstOrDefault()?.dStartDate;
                            result1 = result3.Value.ToString("MMM dd, yyyy");
                            var result4 = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == Data.Enumerations.PayPeriod.WeeklyCurrent).FirstOrDefault()?.dEndDate;
                            result2 = result4.Value.ToString("MMM dd, yyyy");
                            DashBoardTSPayperiodDate = result1 + " - " + result2;
                            // Both dates always have text once formatting succeeds, so the check
                            // is only a guard. The dates are rebuilt from the "MMM dd, yyyy" text,
                            // which drops the time of day and depends on the current culture
                            // parsing its own month abbreviation; for example, "Mar 04, 2024"
                            // becomes midnight on that day.
                            if (result1.Trim() != "" && result2.Trim() != "")
                            {
                                DateTime StartDate = Convert.ToDateTime(result1);
                                DateTime EndDate = Convert.ToDateTime(result2);
                                await LoadDashBoardTimesheetData((ProfileType.Employee), StartDate, EndDate);
                            }
                        }
                        var response = await App.Context.GetMessages<Message>(UserType.Employee);
                        // When the request fails, the message count is reset to zero rather than
                        // keeping a stale value.
                        if (response._errorCode == ErrorCodes.OK)
                        {
                            DashboardMsgCount = response.DataList.Count;
                        }
                        else
                        {
                            DashboardMsgCount = 0;
                        }
                        DashBoardTSOpenTranferDetailView = false;
                        // This sets the second timesheet button back to its default state for each
                        // load.
                        SelectedTSBtn2 = "Transfer";
                        MessagingCenter.Send(this, "LoadEmpImage1", EmpImageTemp);                    
                    }
                    else
                    {
                        if (App.Context.FunctionKeyList != null && App.Context.FunctionKeyList.User != null)
                        {
                            // The manager side checks function key code 73 instead of the employee
                            // code 70.
                            var myFuncKey = App.Context.FunctionKeyList.User.OrderBy(a => a.cOrder).Select(a => new MenuItem { FunctionKeyObject = a, PageLabel = a.cDescription }).ToList().Where(x => x.FunctionKeyObject.nCode == 73).FirstOrDefault();
                            if (myFuncKey != null)
                            {
                                IsTimesheetFunckeyEnabled = true;
                            }
                            else
                            {
                                IsTimesheetFunckeyEnabled = false;
                            }
                        }
                        await LoadDashBoardTimesheetData((ProfileType.User), null, null);
                        var responseUser = await App.Context.GetMessages<Message>(UserType.User);
                        if (responseUser._errorCode == ErrorCodes.OK)
                        {
                            DashboardMsgCount = responseUser.DataList.Count;
                        }
                        else
                        {
                            DashboardMsgCount = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
            }
        private async Task LoadDashBoardTimesheetData(ProfileType profileType, DateTime? StartDate, DateTime? EndDate)
        {
            try
            {
                // IEMPSEQ stays 0 when no employee can be resolved. The check at the data-loading
                // block then skips every timesheet call.
                int IEMPSEQ = 0;
                decimal EmpShiftNum = 0;
                int CurrentAccessSeq = 0;
                int tempDefaultAccessseq = 0;
                int EmpPolicyNum = 0;
                int AccessForException = 0;

                // Formatted with the device's current culture as weekday, month, day and year, for
                // example a three-letter weekday and month.
                DashboardTodayDate = DateTime.Now.ToString("ddd, MMM dd yyyy");

                // This flag is only ever set to true here. It later decides whether an empty
                // supervisor list raises the "noEmployeeLoad" message.
                if (App.Context.GetEmployeeListTask != null && App.Context.GetEmployeeListTask.IsCompleted)
                {
                    EmployeeListLoadTaskCompleted = true;
                }
                
                if (profileType == ProfileType.Supervisor)
                {
                    if (SelectedEmp == null)
                    {
                        // Polls once a second while the employee list is still loading. There are
                        // at most HttpClientTimeout iterations, so the wait lasts no longer than
                        // that many seconds.
                        for (int taskTimeLimit = 0; taskTimeLimit < (int)App.Context.HttpClientTimeout; taskTimeLimit++)
                        {
                            if (App.Context.GetEmployeeListWait)
                            {
                                await Task.Delay(1000);
                            }
                            else
                            {
                                break;
                            }
                        }

                        // Reads the employee list from the local store after the wait, whether or
                        // not loading finished.
                        ObservableCollection<Employee> EmpResult = await App.Context.GetEmployeeListFromLocal();

                        var task = new List<RensaLio.PickerItem>();
                        int z = 0;
                        foreach (Employee row in EmpResult)
                        {
                            // ID is the position in the list. Code is the trimmed employee iSeq as
                            // text, and the lookups below match on that text.
                            task.Add(new RensaLio.PickerItem() { ID = z, Code = row.iSeq.ToString().Trim(), Description = row.cEmployeeDisplayText, });
                            z = z + 1;
                        }

                        EmpList = new ObservableCollection<RensaLio.PickerItem>(task);

                        if (EmpList != null && EmpList.Count > 0)
                        {
                            // The backing field and the property are both set. The lookups below
                            // read _selectedEmp.Code directly.
                            _selectedEmp = EmpList[0];

                            SelectedEmp = _selectedEmp;

                            // Finds the employee whose iSeq text equals the picker Code. The first
                            // entry always matches because the picker was built from this same
                            // list.
                            IEMPSEQ = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iSeq;

                            EmpShiftNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nShiftNumber;

                            tempDefaultAccessseq = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iAccessSeq;
                            EmpPolicyNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nPayPolicy;

                            // Exceptions are requested with the supervisor's own access sequence.
                            // Timesheet details use the employee's access sequence held in
                            // CurrentAccessSeq.
                            AccessForException = App.Context.Profile.User.iAccessSeq;
                            CurrentAccessSeq = tempDefaultAccessseq;
                        }
                        else
                        {
                            // No employees: the dashboard is reset to its empty state. There is no
                            // return here, but IEMPSEQ stays 0, so all loading below is skipped.
                            DashBoardPunchInColor = "#bdbdbd";
                            DashBoardPunchOutColor = "#bdbdbd";
                            DashBoardTSLastPunchInTime = "--:--";
                            DashBoardTSLastPunchOutTime = "--:--";
                            DashboardTSMissingCount = 0;
                            DashboardTSAbsentCount = 0;
                            DashboardTSTardyCount = 0;
                            DashboardTSEarlyOutCount = 0;
                            DashboardTSOvertimeCount = 0;

                            // A blank or white configured colour falls back to light grey
                            // "#f0f0f0", so the tile stays visible on a white background.
                            DashBoardMissingColor = (App.Context.Access.User.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.User.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cMissingPunchExceptionColor : "#f0f0f0";
                            DashBoardAbsentColor = (App.Context.Access.User.cAbsentExceptionColor.Trim() != "" && App.Context.Access.User.cAbsentExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cAbsentExceptionColor : "#f0f0f0";
                            DashBoardTardyColor = (App.Context.Access.User.cTardyExceptionColor.Trim() != "" && App.Context.Access.User.cTardyExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cTardyExceptionColor : "#f0f0f0";
                            DashBoardEarlyOutColor = (App.Context.Access.User.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.User.cEarlyOutExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cEarlyOutExceptionColor : "#f0f0f0";
                            DashBoardOvertimeColor = (App.Context.Access.User.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.User.cOvertimeExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cOvertimeExceptionColor : "#f0f0f0";

                            DashBoardTSTotalRegHr = "";
                            DashBoardTSTotalOTHr = "";
                            DashBoardTSTotalPay = "";
                            lTSBtnAction4 = false;

                            DashBoardTSProgressBar1 = 0;
                            DashBoardTSProgressBarWidth1 = 0;
                            DashBoardTSProgressBarValue1 = "0.00";
                            DashBoardTSProgressBarMaxValue1 = "0.00";

                            DashBoardTSProgressBar2 = 0;
                            DashBoardTSProgressBarWidth2 = 0;
                            DashBoardTSProgressBarValue2 = "0.00";
                            DashBoardTSProgressBarMaxValue2 = "0.00";

                            DashBoardTSProgressBar3 = 0;
                            DashBoardTSProgressBarWidth3 = 0;
                            DashBoardTSProgressBarValue3 = "0.00";
                            DashBoardTSProgressBarMaxValue3 = "0.00";

                            IsTimesheetFunckeyEnabled = false;
                            DashBoardTSPayperiodDate = "";
                        }
                    }
                    else
                    {
                        // A previously selected employee is looked up again in the local list to
                        // get current shift, access and policy values.
                        ObservableCollection<Employee> EmpResult = await App.Context.GetEmployeeListFromLocal();

                        if (EmpResult.Count > 0)
                        {
                            // Matches on the same iSeq-text rule as the picker Code.
                            IEMPSEQ = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iSeq;
                            EmpShiftNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nShiftNumber;
                            tempDefaultAccessseq = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().iAccessSeq;
                            EmpPolicyNum = EmpResult.ToList().Where(x => x.iSeq.ToString().Trim() == _selectedEmp.Code.Trim()).FirstOrDefault().nPayPolicy;
                            CurrentAccessSeq = tempDefaultAccessseq;
                        }
                        else
                        {
                            // An empty local list resets the dashboard and returns early. Neither
                            // the pay period nor the timesheet calls are made.
                            DashBoardPunchInColor = "#bdbdbd";
                            DashBoardPunchOutColor = "#bdbdbd";
                            DashBoardTSLastPunchInTime = "--:--";
                            DashBoardTSLastPunchOutTime = "--:--";
                            DashboardTSMissingCount = 0;
                            DashboardTSAbsentCount = 0;
                            DashboardTSTardyCount = 0;
                            DashboardTSEarlyOutCount = 0;
                            DashboardTSOvertimeCount = 0;

                            DashBoardMissingColor = (App.Context.Access.User.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.User.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cMissingPunchExceptionColor : "#f0f0f0";
                            DashBoardAbsentColor = (App.Context.Access.User.cAbsentExceptionColor.Trim() != "" && App.Context.Access.User.cAbsentExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cAbsentExceptionColor : "#f0f0f0";
                            DashBoardTardyColor = (App.Context.Access.User.cTardyExceptionColor.Trim() != "" && App.Context.Access.User.cTardyExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cTardyExceptionColor : "#f0f0f0";
                            DashBoardEarlyOutColor = (App.Context.Access.User.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.User.cEarlyOutExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cEarlyOutExceptionColor : "#f0f0f0";
                            DashBoardOvertimeColor = (App.Context.Access.User.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.User.cOvertimeExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cOvertimeExceptionColor : "#f0f0f0";

                            DashBoardTSTotalRegHr = "";
                            DashBoardTSTotalOTHr = "";
                            DashBoardTSTotalPay = "";
                            lTSBtnAction4 = false;

                            DashBoardTSProgressBar1 = 0;
                            DashBoardTSProgressBarWidth1 = 0;
                            DashBoardTSProgressBarValue1 = "0.00";
                            DashBoardTSProgressBarMaxValue1 = "0.00";

                            DashBoardTSProgressBar2 = 0;
                            DashBoardTSProgressBarWidth2 = 0;
                            DashBoardTSProgressBarValue2 = "0.00";
                            DashBoardTSProgressBarMaxValue2 = "0.00";

                            DashBoardTSProgressBar3 = 0;
                            DashBoardTSProgressBarWidth3 = 0;
                            DashBoardTSProgressBarValue3 = "0.00";
                            DashBoardTSProgressBarMaxValue3 = "0.00";

                            DashBoardTSPayperiodDate = "";
                            IsTimesheetFunckeyEnabled = false;

                            return;
                        }

                        AccessForException = App.Context.Profile.User.iAccessSeq;
                    }

                    // All four timesheet buttons are reset to the default blue before loading.
                    SelectedTSBtnColor1 = "#329FE3";
                    SelectedTSBtnColor2 = "#329FE3";
                    SelectedTSBtnColor3 = "#329FE3";
                    SelectedTSBtnColor4 = "#329FE3";

                    IsBusy = true;

                    if (IEMPSEQ > 0)
                    {
                        // Pay periods are fetched per employee. A failure leaves an empty list, so
                        // the current-period dates are not changed.
                        DataResponseList<PayPeriod> payperiodObjResult = await App.Context.GetPayPeriods<PayPeriod>(IEMPSEQ);

                        if (payperiodObjResult._errorCode == ErrorCodes.Success)
                        {
                            _DashBoardPayPeriodObjList = payperiodObjResult.DataList.ToList();
                        }
                        else
                        {
                            IsBusy = false;
                            _DashBoardPayPeriodObjList = new List<PayPeriod>();
                            DisplayError(payperiodObjResult._errorCode);
                        }
                    }

                    // get timesheet current payperiod based on PayPeriod Settings
                    if (_DashBoardPayPeriodObjList != null)
                    {
                        // Null entries are dropped so the PayPeriodEnum checks below cannot fail
                        // on them.
                        _DashBoardPayPeriodObjList = _DashBoardPayPeriodObjList.Where(p => p != null).ToList();

                        string PayPeriodStartDate = "";
                        string PayPeriodEndDate = "";

                        if (_DashBoardPayPeriodObjList.Count > 0)
                        {
                            // Only the period flagged Current drives the header text and the date
                            // range.
                            if (_DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == FenteRio.Data.Enumerations.PayPeriod.Current).FirstOrDefault() != null)
                            {
                                // The dates are formatted for display and then parsed back at the
                                // lines below. That round trip keeps only the calendar day and
                                // depends on the current culture parsing its own "MMM dd, yyyy"
                                // output.
                                PayPeriodStartDate = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == FenteRio.Data.Enumerations.PayPeriod.Current).FirstOrDefault().dStartDate.Value.ToString("MMM dd, yyyy");
                                PayPeriodEndDate = _DashBoardPayPeriodObjList.Where(x => x.PayPeriodEnum == FenteRio.Data.Enumerations.PayPeriod.Current).FirstOrDefault().dEndDate.Value.ToString("MMM dd, yyyy");

                                DashBoardTSPayperiodDate = PayPeriodStartDate + " - " + PayPeriodEndDate;
                            }
                        }

                        // Both dates must be present before the method arguments are overwritten.
                        if (PayPeriodStartDate.Trim() != "" && PayPeriodEndDate.Trim() != "")
                        {
                            StartDate = Convert.ToDateTime(PayPeriodStartDate);
                            EndDate = Convert.ToDateTime(PayPeriodEndDate);
                        }
                    }

                    // Supervisor colours come from the user access record, with the same
                    // blank-or-white fallback.
                    DashBoardMissingColor = (App.Context.Access.User.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.User.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cMissingPunchExceptionColor : "#f0f0f0";
                    DashBoardAbsentColor = (App.Context.Access.User.cAbsentExceptionColor.Trim() != "" && App.Context.Access.User.cAbsentExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cAbsentExceptionColor : "#f0f0f0";
                    DashBoardTardyColor = (App.Context.Access.User.cTardyExceptionColor.Trim() != "" && App.Context.Access.User.cTardyExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cTardyExceptionColor : "#f0f0f0";
                    DashBoardEarlyOutColor = (App.Context.Access.User.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.User.cEarlyOutExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cEarlyOutExceptionColor : "#f0f0f0";
                    DashBoardOvertimeColor = (App.Context.Access.User.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.User.cOvertimeExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.User.cOvertimeExceptionColor : "#f0f0f0";
                }
                else
                {
                    // Employee profile: everything comes from the signed-in employee.
                    // CurrentAccessSeq and AccessForException both use the employee's own access
                    // sequence.
                    CurrentAccessSeq = App.Context.Profile.Employee.iAccessSeq;
                    IEMPSEQ = App.Context.Profile.Employee.iSeq;
                    EmpShiftNum = App.Context.Profile.Employee.nShiftNumber;
                    tempDefaultAccessseq = App.Context.Profile.Employee.iAccessSeq;
                    EmpPolicyNum = (int)App.Context.Profile.Employee.nPayPolicy;
                    AccessForException = tempDefaultAccessseq;

                    DashBoardMissingColor = (App.Context.Access.Employee.cMissingPunchExceptionColor.Trim() != "" && App.Context.Access.Employee.cMissingPunchExceptionColor.Trim().ToUpper() != "#FFFFFF") ? App.Context.Access.Employee.cMissingPunchExceptionColor : "#f0f0f0";
                    // This comparison does not upper-case the value first. Only text exactly equal
                    // to "#FFFFFF" after trimming falls back to grey here.
                    DashBoardAbsentColor = (App.Context.Access.Employee.cAbsentExceptionColor.Trim() != "" && App.Context.Access.Employee.cAbsentExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cAbsentExceptionColor : "#f0f0f0";
                    DashBoardTardyColor = (App.Context.Access.Employee.cTardyExceptionColor.Trim() != "" && App.Context.Access.Employee.cTardyExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cTardyExceptionColor : "#f0f0f0";
                    DashBoardEarlyOutColor = (App.Context.Access.Employee.cEarlyOutExceptionColor.Trim() != "" && App.Context.Access.Employee.cEarlyOutExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cEarlyOutExceptionColor : "#f0f0f0";
                    DashBoardOvertimeColor = (App.Context.Access.Employee.cOvertimeExceptionColor.Trim() != "" && App.Context.Access.Employee.cOvertimeExceptionColor.Trim() != "#FFFFFF") ? App.Context.Access.Employee.cOvertimeExceptionColor : "#f0f0f0";
                }

                // All timesheet loading needs a resolved employee.
                if (IEMPSEQ > 0)
                {
                    // Exception counts for the current pay period come from the first summary row
                    // only.
                    DataResponseList<TimesheetSummary> result = await App.Context.GetTimesheetSummary<TimesheetSummary>(FenteRio.Data.Enumerations.PayPeriod.Current, "", IEMPSEQ, null, AccessForException);
                    ObservableCollection<TimesheetSummary> items = new ObservableCollection<TimesheetSummary>();

                    if (result._errorCode == ErrorCodes.Success)
                    {
                        items = result.DataList;

                        if (items != null && items.Count > 0)
                        {
                            DashboardTSMissingCount = items[0].nMissPunchException;
                            DashboardTSAbsentCount = items[0].nAbsenceException;
                            DashboardTSTardyCount = items[0].nTardyException;
                            DashboardTSEarlyOutCount = items[0].nEarlyOutException;
                        }
                        else
                        {
                            DashboardTSMissingCount = 0;
                            DashboardTSAbsentCount = 0;
                            DashboardTSTardyCount = 0;
                            DashboardTSEarlyOutCount = 0;
                        }
                    }
                    else
                    {
                        DashboardTSMissingCount = 0;
                        DashboardTSAbsentCount = 0;
                        DashboardTSTardyCount = 0;
                        DashboardTSEarlyOutCount = 0;

                        items = new ObservableCollection<TimesheetSummary>();

                        DisplayError(result._errorCode);
                    }

                    // Punch state and the overtime count are reset before the detail call. The
                    // count is accumulated with += below, so a stale value would otherwise carry
                    // over.
                    DashBoardPunchInColor = "#bdbdbd";
                    DashBoardPunchOutColor = "#bdbdbd";
                    DashBoardTSLastPunchInTime = "--:--";
                    DashBoardTSLastPunchOutTime = "--:--";
                    DashboardTSOvertimeCount = 0;

                    // Get Last Dash Punch detaild
                    DataResponseList<TimesheetDetail> result2 = await App.Context.GetTimesheetDetail<TimesheetDetail>(IEMPSEQ, FenteRio.Data.Enumerations.PayPeriod.Current);

                    if (result2._errorCode == ErrorCodes.Success)
                    {
                        if (result2.DataList.Count > 0)
                        {
                            // The overtime count counts rows, not days. These are pay-code-0 rows
                            // with any nonzero OT1 to OT5 hours. For example, three rows of which
                            // two carry overtime give 2.
                            var itemCounts = result2.DataList.ToList().Where(x => x.nPayCode == 0);

                            if (itemCounts != null)
                            {
                                foreach (var val in itemCounts)
                                {
                                    if (val.nOT1Hours != 0 || val.nOT2Hours != 0 || val.nOT3Hours != 0 || val.nOT4Hours != 0 || val.nOT5Hours != 0)
                                    {
                                        DashboardTSOvertimeCount = DashboardTSOvertimeCount + 1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            DashboardTSOvertimeCount = 0;
                        }

                        // Only rows dated today on the device clock decide the punch tiles.
                        var items2 = result2.DataList.ToList().Where(x => x.dWorkDate.Date == DateTime.Now.Date).ToList();

                        if (items2.Count > 0)
                        {
                            // The last of today's rows, in list order, decides the state: green
                            // when the punch exists, red when it is missing.
                            int lastIndex = items2.Count - 1;

                            // Set dashboard punch in and punch out 
                            DashBoardPunchInColor = (items2[lastIndex].dIn != null) ? "#2d9c65" : "#CC0000";
                            DashBoardTSLastPunchInDate = (items2[lastIndex].dIn != null) ? items2[lastIndex].dIn.Value.ToString("MMM dd, yyyy") : "";
                            DashBoardTSLastPunchInTime = (items2[lastIndex].dIn != null) ? items2[lastIndex].dIn.Value.ToString("hh:mm tt") : "--:--";
                            hasDashBoardTSPunchInValue = (items2[lastIndex].dIn != null);

                            DashBoardPunchOutColor = (items2[lastIndex].dOut != null) ? "#2d9c65" : "#CC0000";
                            DashBoardTSLastPunchOutDate = (items2[lastIndex].dOut != null) ? items2[lastIndex].dOut.Value.ToString("MMM dd, yyyy") : "";
                            DashBoardTSLastPunchOutTime = (items2[lastIndex].dOut != null) ? items2[lastIndex].dOut.Value.ToString("hh:mm tt") : "--:--";
                            hasDashBoardTSPunchOutValue = (items2[lastIndex].dOut != null);
                        }
                        else
                        {
                            // Punch In 
                            DashBoardPunchInColor = "#CC0000";
                            DashBoardTSLastPunchInTime = "--:--";
                            hasDashBoardTSPunchInValue = false;

                            // Punch Out 
                            DashBoardPunchOutColor = "#CC0000";
                            DashBoardTSLastPunchOutTime = "--:--";
                            hasDashBoardTSPunchOutValue = false;
                        }
                    }
                    else
                    {
                        // Punch In 
                        DashBoardPunchInColor = "#CC0000";
                        DashBoardTSLastPunchInTime = "--:--";
                        hasDashBoardTSPunchInValue = false;

                        // Punch Out 
                        DashBoardPunchOutColor = "#CC0000";
                        DashBoardTSLastPunchOutTime = "--:--";
                        hasDashBoardTSPunchOutValue = false;

                        DisplayError(result2._errorCode);
                    }

                    // get timesheetdetail
                    _DashBoardTimesheetSummaryList = new List<TimesheetDetail>();

                    // Totals, approval state and the daily hours all come from the pay-period
                    // range resolved above.
                    DataResponseList<TimesheetDetail> result3 = await App.Context.GetTimesheetDetailWithDateRange<TimesheetDetail>(CurrentAccessSeq, IEMPSEQ, StartDate.Value, EndDate.Value);

                    if (result3._errorCode == ErrorCodes.Success)
                    {
                        _DashBoardTimesheetSummaryList = result3.DataList.ToList();

                        // Despite its name, this is the sum of regular work hours. Each total is
                        // shown with two decimals, for example 7.5 + 8 is shown as "15.50".
                        var PerEmpEffectOrder = _DashBoardTimesheetSummaryList.Sum(x => x.nWorkHours);
                        var PerEmpEffectHourssum = _DashBoardTimesheetSummaryList.Sum(x => x.nOT1Hours + x.nOT2Hours + x.nOT3Hours + x.nOT4Hours + x.nOT5Hours);
                        var PerEmpEffectAmountsum = _DashBoardTimesheetSummaryList.Sum(x => x.nTotalPay);

                        DashBoardTSTotalRegHr = PerEmpEffectOrder.ToString("N2");
                        DashBoardTSTotalOTHr = PerEmpEffectHourssum.ToString("N2");
                        DashBoardTSTotalPay = PerEmpEffectAmountsum.ToString("N2");

                        if (_DashBoardTimesheetSummaryList.Count > 0)
                        {
                            // Only the first row's approval status is read. A status below 1
                            // enables action 4.
                            if (_DashBoardTimesheetSummaryList[0].nApprovalStatus < 1)
                            {
                                lTSBtnAction4 = true;
                            }
                            else
                            {
                                lTSBtnAction4 = false;
                            }
                        }
                        else
                        {
                            lTSBtnAction4 = false;
                        }

                        // Today's hours count only pay-code-0 rows. The schedule and meal bars
                        // below compare against this total.
                        var dailyRegHourSummary = _DashBoardTimesheetSummaryList.Where(x => x.dWorkDate.Date == DateTime.Now.Date && x.nPayCode == 0).ToList();
                        if (dailyRegHourSummary.Count > 0)
                        {
                            DashBoardDailyTotalHrs = 0;
                            foreach (var regitem in dailyRegHourSummary)
                            {
                                DashBoardDailyTotalHrs = DashBoardDailyTotalHrs + regitem.nTotalHours;
                            }
                        }
                        else
                        {
                            DashBoardDailyTotalHrs = 0;
                        }

                        // align progress bar 2 first to get _Schedule for Reg Hr
                        DateTime tCurrentPayPeriod = DateTime.Now.Date;
                        // The schedule is loaded before bar 1 because bar 1 filters by the
                        // schedule's pay code.
                        DataResponse<TimesheetDetailV2> result4 = await App.Context.GetTimesheetSchedule<TimesheetDetailV2>(IEMPSEQ, tCurrentPayPeriod, StartDate.Value, EndDate.Value);

                        TimesheetDetailV2 _ScheduleHrsList;
                        if (result4._errorCode == ErrorCodes.Success)
                        {
                            _ScheduleHrsList = result4.Data;
                            if (_ScheduleHrsList != null)
                            {
                                // Bar 2 is the fraction of scheduled hours worked today. For
                                // example, 6 of 8 scheduled hours gives 0.75 and a width of
                                // ScreenWidth * 0.75 - 10.
                                if (DashBoardDailyTotalHrs < _ScheduleHrsList.nScheduleHours)
                                {
                                    DashBoardTSProgressBar2 = Convert.ToDouble((decimal)DashBoardDailyTotalHrs / _ScheduleHrsList.nScheduleHours);
                                    // The 10-pixel deduction can make small widths negative. For
                                    // example, a ratio of 0.01 on a 400-wide screen gives 4 - 10 =
                                    // -6.
                                    DashBoardTSProgressBarWidth2 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar2) - 10; // -10 to make space for label
                                }
                                else
                                {
                                    // When today's hours reach the schedule, the ratio uses a
                                    // fixed 8 hours instead. The clamp below then caps it at a
                                    // full bar.
                                    DashBoardTSProgressBar2 = Convert.ToDouble((decimal)DashBoardDailyTotalHrs / 8); // 8 daily hrs limit fix
                                    DashBoardTSProgressBarWidth2 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar2) - 10; // -10 to make space for label
                                }

                                // Caps the bar at full width. For example, 10 hours against 8
                                // gives 1.25, which becomes 1.
                                if (DashBoardTSProgressBar2 > 1)
                                {
                                    DashBoardTSProgressBar2 = 1;
                                    DashBoardTSProgressBarWidth2 = ScreenWidth;
                                }
                            }
                            else
                            {
                                // Progress Bar PP
                                DashBoardTSProgressBar2 = 0;
                                DashBoardTSProgressBarWidth2 = 0;
                            }
                        }
                        else
                        {
                            IsBusy = false;
                            DashBoardTSProgressBar2 = 0;
                            DashBoardTSProgressBarWidth2 = 0;
                            // On error, an empty schedule object is used so the label maths below
                            // still has an instance to read.
                            _ScheduleHrsList = new TimesheetDetailV2();
                            DisplayError(result4._errorCode);
                        }

                        // The label shows ratio times scheduled hours, not hours worked. A clamped
                        // bar shows the schedule itself. With a 6-hour schedule and 7 hours
                        // worked, 7/8 = 0.875 gives a label of 5.25.
                        double ProgressBarMath = DashBoardTSProgressBar2 * Convert.ToDouble(_ScheduleHrsList.nScheduleHours);

                        DashBoardTSProgressBarValue2 = ProgressBarMath.ToString("N2");
                        DashBoardTSProgressBarMaxValue2 = _ScheduleHrsList.nScheduleHours.ToString("N2");

                        if (_ScheduleHrsList != null)
                        {
                            // align progress bar 1 after progress bar 2
                            var TimesheetWorkPC = _DashBoardTimesheetSummaryList.Where(x => x.dWorkDate.Date == DateTime.Now.Date && x.nPayCode == _ScheduleHrsList.nPayCode).ToList();
                            var TimesheetWorkPCFiltered = TimesheetWorkPC.ToList();

                            List<ShiftSettingV2> _shiftsettingsList = new List<ShiftSettingV2>();
                            DataResponseList<ShiftSettingV2> _shiftwithshiftnumberresult = await App.Context.GetShiftByShiftNum<ShiftSettingV2>(EmpShiftNum);
                            if (_shiftwithshiftnumberresult._errorCode == ErrorCodes.Success)
                            {
                                if (_shiftwithshiftnumberresult.DataList.Count > 0)
                                {
                                    _shiftsettingsList = _shiftwithshiftnumberresult.DataList.ToList();

                                    // MealCount starts at 1 and rises once for every row whose
                                    // cInExpression contains "M". It picks which NLUCH limit
                                    // applies, and values above 4 leave the limit at 0.
                                    int MealCount = 1;
                                    decimal TotalHrs = 0;
                                    for (int k = 0; k < TimesheetWorkPCFiltered.Count; k++)
                                    {
                                        if (k < TimesheetWorkPCFiltered.Count - 1)
                                        {
                                            if (TimesheetWorkPCFiltered[k].cInExpression.ToString().IndexOf("M") > -1)
                                            {
                                                MealCount = MealCount + 1;
                                            }
                                        }
                                        else
                                        {
                                            if (TimesheetWorkPCFiltered[k].cInExpression.ToString().IndexOf("M") > -1)
                                            {
                                                MealCount = MealCount + 1;
                                            }

                                            // Elapsed time is only measured on the last row. With
                                            // an out punch, it runs from the first row's in punch
                                            // to the last row's out punch. Otherwise it is the
                                            // last row's nDailyHours.
                                            if (TimesheetWorkPCFiltered[k].dOut != null)
                                            {
                                                decimal TotalMealHrs = getApproachMealTime(TimesheetWorkPCFiltered[0].dIn, TimesheetWorkPCFiltered[k].dOut);
                                                TotalHrs = TotalMealHrs;
                                            }
                                            else
                                            {
                                                TotalHrs = TimesheetWorkPCFiltered[k].nDailyHours;
                                            }
                                        }
                                    }

                                    decimal CurValueWithMealTime = 0;
                                    if (MealCount == 1)
                                    {
                                        // The shift settings' first entry supplies the meal
                                        // limits. A null limit counts as 0, which clears bar 1.
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH1HR != null ? _shiftsettingsList[0].NLUCH1HR.Value : 0;
                                    }
                                    else if (MealCount == 2)
                                    {
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH2HR != null ? _shiftsettingsList[0].NLUCH2HR.Value : 0;
                                    }
                                    else if (MealCount == 3)
                                    {
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH3HR != null ? _shiftsettingsList[0].NLUCH3HR.Value : 0;
                                    }
                                    else if (MealCount == 4)
                                    {
                                        CurValueWithMealTime = _shiftsettingsList[0].NLUCH4HR != null ? _shiftsettingsList[0].NLUCH4HR.Value : 0;
                                    }

                                    if (CurValueWithMealTime != 0)
                                    {
                                        // Past the meal limit, the bar is full and both labels
                                        // show the limit.
                                        if (TotalHrs > CurValueWithMealTime)
                                        {
                                            DashBoardTSProgressBar1 = 1;
                                            DashBoardTSProgressBarWidth1 = ScreenWidth;
                                            DashBoardTSProgressBarValue1 = CurValueWithMealTime.ToString("N2");
                                            DashBoardTSProgressBarMaxValue1 = CurValueWithMealTime.ToString("N2");
                                        }
                                        else
                                        {
                                            // For example, 3 hours against a 5-hour limit gives
                                            // 0.6.
                                            DashBoardTSProgressBar1 = (double)((Convert.ToDecimal(TotalHrs) / Convert.ToDecimal(CurValueWithMealTime)));
                                            DashBoardTSProgressBarWidth1 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar1) - 10; // -10 to make space for label
                                            DashBoardTSProgressBarValue1 = TotalHrs.ToString("N2");
                                            DashBoardTSProgressBarMaxValue1 = CurValueWithMealTime.ToString("N2");
                                        }

                                        if (DashBoardTSProgressBar1 > 1)
                                        {
                                            DashBoardTSProgressBar1 = 1;
                                            DashBoardTSProgressBarWidth1 = ScreenWidth;
                                        }
                                    }
                                    else
                                    {
                                        DashBoardTSProgressBar1 = 0;
                                        DashBoardTSProgressBarWidth1 = 0;
                                        DashBoardTSProgressBarValue1 = "0.00";
                                        DashBoardTSProgressBarMaxValue1 = "0.00";
                                    }
                                }
                            }
                            else
                            {
                                DisplayError(_shiftwithshiftnumberresult._errorCode);
                            }
                        }
                        else
                        {
                            DashBoardTSProgressBar1 = 0;
                            DashBoardTSProgressBarWidth1 = 0;
                            DashBoardTSProgressBarValue1 = "0.00";
                            DashBoardTSProgressBarMaxValue1 = "0.00";
                        }

                        IsBusy = false;
                    }
                    else
                    {
                        IsBusy = false;
                        DashBoardTSProgressBar2 = 0;
                        DashBoardTSProgressBarWidth2 = 0;
                        _DashBoardTimesheetSummaryList = new List<TimesheetDetail>();
                        DisplayError(result3._errorCode);
                    }
                    
                    // Busy is raised again because the branches above have already cleared it
                    // before the policy call.
                    IsBusy = true;

                    // Progress Bar PP
                    DataResponseList<PayPolicyV2> payPolidyResults = await App.Context.GetPolicyOvertimeList<PayPolicyV2>(EmpPolicyNum);
                    if (payPolidyResults._errorCode == ErrorCodes.Success)
                    {
                        List<PayPolicyV2> MainPayPolicyList = payPolidyResults.DataList.ToList();

                        // Only policy rows with nAppWkOt == 1 feed bar 3. The first such row's
                        // nMaxWkReg is the weekly limit.
                        var _payPolicyList = MainPayPolicyList.Where(x => x.nAppWkOt == 1).ToList();

                        if (_payPolicyList.Count > 0)
                        {
                            // The same range is fetched again. The weekly total is read from the
                            // last row's nWeeklyHours.
                            DataResponseList<TimesheetDetail> weekResult = await App.Context.GetTimesheetDetailWithDateRange<TimesheetDetail>(CurrentAccessSeq, IEMPSEQ, StartDate.Value, EndDate.Value);

                            if (weekResult._errorCode == ErrorCodes.Success)
                            {
                                ObservableCollection<TimesheetDetail> weekItems = weekResult.DataList;
                                decimal tempWeekTotalHours = 0; decimal tempMaxWkReg = 0;

                                if (weekResult.DataList.Count > 0)
                                {
                                    tempWeekTotalHours = 0;
                                    int cnt = weekItems.Count - 1;
                                    tempWeekTotalHours = weekItems[cnt].nWeeklyHours;
                                }
                                else
                                {
                                    tempWeekTotalHours = 0;
                                }

                                if (_payPolicyList.Count > 0)
                                {
                                    tempMaxWkReg = (decimal)_payPolicyList[0].nMaxWkReg;
                                }
                                else
                                {
                                    tempMaxWkReg = 0;
                                }

                                if (tempMaxWkReg != 0)
                                {
                                    DashBoardTSProgressBar3 = 0;
                                    DashBoardTSProgressBarWidth3 = 0;
                                    if (tempWeekTotalHours < tempMaxWkReg)
                                    {
                                        DashBoardTSProgressBar3 = ((double)tempWeekTotalHours) / ((double)tempMaxWkReg);
                                        DashBoardTSProgressBarWidth3 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar3) - 10; // -10 to make space for label
                                    }
                                    else
                                    {
                                        // At or above the weekly limit, this floor is 0 for any
                                        // total under 999.99 hours. For example, 45 hours against
                                        // 40 gives floor(0.045) = 0 and a width of -10.
                                        DashBoardTSProgressBar3 = Math.Floor((((double)tempWeekTotalHours) / (999.99)));
                                        DashBoardTSProgressBarWidth3 = Convert.ToInt32(ScreenWidth * DashBoardTSProgressBar3) - 10; // -10 to make space for label
                                    }

                                    if (DashBoardTSProgressBar3 > 1)
                                    {
                                        DashBoardTSProgressBar3 = 1;
                                        DashBoardTSProgressBarWidth3 = ScreenWidth;
                                    }
                                }
                                else
                                {
                                    DashBoardTSProgressBar3 = 0;
                                    DashBoardTSProgressBarWidth3 = 0;
                                }

                                // The label is ratio times the limit. For example, 30 of 40 hours
                                // gives 0.75 * 40 = "30.00".
                                double ProgressBarMath = DashBoardTSProgressBar3 * Convert.ToDouble(tempMaxWkReg);

                                DashBoardTSProgressBarValue3 = ProgressBarMath.ToString("N2");
                                DashBoardTSProgressBarMaxValue3 = tempMaxWkReg.ToString("N2");
                            }
                            else
                            {
                                IsBusy = false;
                                DashBoardTSProgressBarValue3 = "0.00";
                                DashBoardTSProgressBarMaxValue3 = "0.00";
                                DisplayError(weekResult._errorCode);
                            }
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        DisplayError(payPolidyResults._errorCode);
                    }
                }
                else if (profileType == ProfileType.Supervisor && EmployeeListLoadTaskCompleted)
                {
                    // Sent only when a supervisor has no resolvable employee and the employee list
                    // task has finished. While the list is still loading, no message is sent.
                    MessagingCenter.Send(this, "noEmployeeLoad");
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        } 
        public async Task LoadData()
        {
            try
            {
                // This runs before any other step, so it is set even when loading fails.
                GetGroupWait = true;

                if (App.LoginViewModelHandel != null)
                {
                    App.LoginViewModelHandel.isLoading = false;
                }

                IsBusy = true;

                if (App.Context.Profile.Employee != null)
                {
                    App.Context.Profile.Employee.EmpFullName = DataAccess.Tools.GetEmployeeNameDisplayString(App.Context.Profile.Employee.cFirstName, App.Context.Profile.Employee.cLastName, App.Context.Settings.cLanguage);
                    EmpFullName = App.Context.Profile.Employee.EmpFullName;
                    EmpID = App.Context.Profile.Employee.EmpID;
                    EmpCardNum = App.Context.Profile.Employee.EmpCardNum;
                    // The "N0" format followed by removing commas gives a plain integer string.
                    // For example, 12345.0 becomes "12,345" and then "12345". A null card number
                    // shows as "0".
                    EmpCardNumStr = EmpCardNum.HasValue == true ? EmpCardNum.Value.ToString("N0").Replace(",", "") : "0";
                    SupName = App.Context.Profile.Employee.SupName;
                    EmpJobTitle = App.Context.Profile.Employee.EmpJobTitle;
                    if (App.Context.Profile.Employee != null)
                    {
                        if (App.Context.Profile.Employee.EmpImgBtye != null)
                        {
                            EmpImageTemp = DependencyService.Get<IImageProcess>().ConvertByteToImage(App.Context.Profile.Employee.EmpImgBtye);
                        }
                    }
                }

                // These flags are evaluated on every load, whether or not the employee profile
                // block above ran.
                HasUserProfile = App.Context?.Profile?.User == null ? false : true;
                HasEmployeeProfile = App.Context?.Profile?.Employee == null ? false : true;

                var image = Device.OnPlatform<string>("", "Drawable/", "Assets/");

                LoadMenuList();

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

                if (IsOffline == false)
                {
                    View6 = true;

                    var DashBoardList = LoadDashBoardTaps();

                    // An empty tab list leaves the dashboard title, the counts and the highlights
                    // unchanged and skips loading any dashboard.
                    if (DashBoardList.Trim() != "")
                    {
                        MenuTitle = PortableResources.Resources.AppResources.DashBoard;
                        DashBoardTapCount = 0;

                        if (App.Context.Settings.lDashBoardTap1)
                        {
                            DashBoardTapCount++;
                        }

                        // Only the first three dashboard flags are counted, so the result is
                        // always between 0 and 3.
                        if (App.Context.Settings.lDashBoardTap2)
                        {
                            DashBoardTapCount++;
                        }

                        if (App.Context.Settings.lDashBoardTap3)
                        {
                            DashBoardTapCount++;
                        }

                        // Tab 1 is highlighted every time the data reloads, so the first tab is
                        // always the one selected after a load.
                        DashBoardTapHighlight1 = true;
                        DashBoardTapHighlight2 = false;
                        DashBoardTapHighlight3 = false;
                        DashBoardTapHighlight4 = false;
                        DashBoardTapHighlight5 = false;
                        DashBoardTapHighlight6 = false;

                        int dashBoardId = 1;
                        // The tab list looks like "name;id" entries joined by commas. Only the id
                        // of the first entry is used, for example "Me;4,Team;2" gives 4. An entry
                        // without a ';' throws, and the catch below shows the generic error.
                        if (DashBoardList.Contains(","))
                            dashBoardId = Convert.ToInt32(DashBoardList.Split(',')[0].Split(';')[1]);
                        else
                            dashBoardId = Convert.ToInt32(DashBoardList.Split(';')[1]);

                        DashBoardPageValue = dashBoardId;

                        // The right-hand buttons need at least one complete pair of profile and
                        // access for the employee or the user. The self and team toggle appears
                        // only when both pairs are present.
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

                        // The first argument passed to LoadDashBoard is 1 for the own profile and
                        // 0 for any other profile type.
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
                        // The raw tab list is broadcast so the view can rebuild its tabs after the
                        // selected dashboard has loaded.
                        MessagingCenter.Send(this, "RefreshDashBoardTaps", DashBoardList);
                    }
                }
                else
                {
                    if (isAndroid)
                    {
                        App.BackTitleText = "";
                        App.FunctionNameTitleText = MenuTitle.Trim();
                    }
                }

                List<PickerItem> pickerItems = new List<PickerItem>();

                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.All, Code = ScheduleRequestStatus.All.ToString(), Description = PortableResources.Resources.AppResources.All });
                pickerItems.Add(new PickerItem() { ID = (int)ScheduleRequestStatus.PendingApproval, Code = ScheduleRequestStatus.PendingApproval.ToString(), Description = PortableResources.Resources.AppResources.Pending });
                // The "pending my approval" entry is added only when multi-level approval is on,
                // so list positions after index 1 shift depending on this flag.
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

                // The filter defaults to the second item, Pending, not All. A selection made
                // earlier is kept across reloads, even though StatusList is rebuilt.
                if (SelectedStatus == null)
                {
                    SelectedStatus = StatusList[1];
                }

                // IsBusy is cleared only on success. The catch path reports the error but leaves
                // IsBusy set.
                IsBusy = false;
            }
            catch (Exception e)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(e);
            }
        }
        public async void LoadMenuList()
        {
            try
            {
                IsBusy = true;
                var ImagePath = Xamarin.Forms.Device.OnPlatform<string>("", "Drawable/", "Assets/");
                if (App.Context.FunctionKeyList.Employee != null)
                {
                    List<MenuItem> MenuItems = App.Context.FunctionKeyList.Employee.OrderBy(a => a.cOrder).Select(a =>
                    new MenuItem
                    {
                        FunctionKeyObject = a,
                        PageLabel = a.cDescription
                    }).ToList();

                    MenuItems = FilterFunckeyWithLanguage(MenuItems);

                    // The status list is emptied on every load, so the Count check below always
                    // passes in this method. Any entries the loop below reads must be added during
                    // this same load.
                    App.AllFunctionKeyEnableStatus.Clear();
                    if (App.Context.Access.Employee != null)
                    {
                        try
                        {
                            // Schedule and pay-code checks run only when employee access data
                            // exists. Without it, every punch key falls back to the plain
                            // offline/template rule below.
                            if (App.AllFunctionKeyEnableStatus.Count == 0)
                            {
                                // The schedule is fetched only when beacon or GPS tracking is
                                // enabled. The window runs from yesterday to five days ahead,
                                // which is seven calendar days in all. The four beacon tolerances
                                // are passed as minute counts converted to strings.
                                if (App.Context.Access.Employee.lBeaconEnabled || App.Context.Access.Employee.lEnabledBeaconEmpTracking || App.Context.Access.Employee.lEnabledGPSEmpTracking)
                                {
                                    // When _terminatePage is set, the schedule fetch is skipped
                                    // but menu building still goes on.
                                    if (_terminatePage==false)
                                    await GetEmployeeSchedule(
                                        DateTime.Today.AddDays(-1),
                                        DateTime.Today.AddDays(5),
                                        App.Context.Access.Employee.nBeaconSchBeforeStartMins.ToString(),
                                        App.Context.Access.Employee.nBeaconSchAfterStartMins.ToString(),
                                        App.Context.Access.Employee.nBeaconSchBeforeEndMins.ToString(),
                                        App.Context.Access.Employee.nBeaconSchAfterEndMins.ToString());
                                }


                                // Starts as null. It stays null if override access is on and
                                // _terminatePage blocks the network call, and null is then passed
                                // to the pay-code check.
                                DateTime? CurrentDateTime = null;
                                // With override access, network time is fetched at most once per
                                // load and reused for every punch key after the first.
                                bool IsGetNetworkTime = false;
                                // Only punch keys 51 to 54 that have IsBaseOnPayCodeSchedule set
                                // are checked. All other keys skip the pay-code step.
                                foreach (MenuItem curMenu in MenuItems)
                                {
                                    //For function keys which enable baseonpayCodeSchedule property - Punch screen, Swipe and Go screen
                                    if ((curMenu.FunctionKeyObject.nCode == 51 || curMenu.FunctionKeyObject.nCode == 52 || curMenu.FunctionKeyObject.nCode == 53 || curMenu.FunctionKeyObject.nCode == 54) && curMenu.FunctionKeyObject.IsBaseOnPayCodeSchedule)
                                    {
                                        //Check override access, if so get network time instead of device time
                                        if (App.Context.Access.Employee.lOverrideAccessTime)
                                        {
                                            if (!IsGetNetworkTime && _terminatePage == false)
                                            {
                                                IsGetNetworkTime = true;
                                                CurrentDateTime = await App.Context.GetNetworkTime();
                                            }
                                        }
                                        else
                                        {
                                            // Without override access, device time is read again
                                            // for each key, so two keys can see slightly different
                                            // times.
                                            CurrentDateTime = DateTime.Now;
                                        }


                                        // Keys are checked one after another, in the menu order
                                        // set by cOrder and the language filter.
                                        await GetEmployeeScheduleAndVerifyPaycode(curMenu, CurrentDateTime);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure in the schedule or pay-code step is reported, but the
                            // menus are still built. Punch keys then use only the offline/template
                            // rule.
                            DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                            PostError(ex);
                        }
                    }
                    // The new list decides which employee items are shown. A punch key whose
                    // status entry says disabled is left out of it entirely. Every other mapped
                    // code is always added, either enabled or grayed.
                    List<MenuItem> MenuItemList = new List<MenuItem>();
                    // Reset for each item, so it only says whether a status entry matched the
                    // current key.
                    var IsExists = false;
                    foreach (var item in MenuItems)
                    {
                        IsExists = false;
                        // Codes with no case here get no page or icon and are not added to
                        // MenuItemList, so they are dropped from the employee menu.
                        switch (item.FunctionKeyObject.nCode)
                        {
                            case 51:
                                item.PageType = typeof(SwipenGoView);
                                // Offline, a punch key stays usable only when its nTemplateType is
                                // 0. Online, it always starts enabled, and a matching status entry
                                // can still override that below.
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;

                                // The first status entry with the same nCode decides the key. An
                                // enabled key is added here and a disabled key is dropped.
                                // IsChange is cleared once the entry has been used.
                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                // The icon follows the final enabled state. A key added without a
                                // status entry can still get the gray icon when offline.
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i1.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i1_gray.png";
                                }
                                // A key with no status entry is kept whatever its state. This
                                // stops it being added twice when a status entry has already added
                                // it.
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case 52:
                                // Same handling as code 51, with its own icon.
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i2.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i2_gray.png";
                                }
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case 53:
                                // Same handling as code 51, with its own icon.
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i3.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i3_gray.png";
                                }
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case 54:
                                // Same status and offline handling as the other punch keys, but it
                                // opens the group transfer page.
                                item.PageType = typeof(GroupTransferView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (App.AllFunctionKeyEnableStatus != null)
                                {
                                    foreach (App.FunctionKeyEnableStatus functionKeyEnableStatus in App.AllFunctionKeyEnableStatus)
                                    {
                                        if (functionKeyEnableStatus.nCode == item.FunctionKeyObject.nCode)
                                        {
                                            IsExists = true;
                                            if (functionKeyEnableStatus.IsChange)
                                            {
                                                functionKeyEnableStatus.IsChange = false;
                                            }
                                            item.IsEnabled = functionKeyEnableStatus.IsEnable;
                                            if (item.IsEnabled)
                                            {
                                                MenuItemList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }

                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i4.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i4_gray.png";
                                }
                                if (!IsExists)
                                {

                                    MenuItemList.Add(item);
                                }
                                break;

                            case 58:
                                item.PageType = typeof(RequestTimeOffView);
                                // Online-only feature. Offline it is shown grayed instead of being
                                // hidden.
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i5.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i5_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 70:
                                item.PageType = typeof(TimesheetView);
                                // Online-only, like the other non-punch keys.
                                item.IsEnabled =IsOffline?false:true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i6.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i6_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 63:
                                item.PageType = typeof(ViewAccrualView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i7.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i7_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 65:
                                item.PageType = typeof(ViewSchedulesView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i8.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i8_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 68:
                                item.PageType = typeof(ViewTimeOffRequestView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i9.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i9_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 77:
                                item.PageType = typeof(ExpenseView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i12.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i12_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 78:
                                item.PageType = typeof(EmployeeProfileView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i13.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i13_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 64:
                                item.PageType = typeof(ViewPointView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i16.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i16_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;

                            case 74:
                                item.PageType = typeof(SubmitRuleView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    // Code 74 shares the i8 icon with code 65.
                                    item.Icon = ImagePath + "i8.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i8_gray.png";
                                }
                                MenuItemList.Add(item);
                                break;
                        }
                        // All dashboard items are top-level entries.
                        item.IsSubMenu = false;
                    }

                    // The bound collection holds every kept item, even past the twelve numbered
                    // slots. Items after the twelfth only appear in the collection.
                    MenuItems2 = new ObservableCollection<MenuItem>(MenuItemList);

                    int i = 0;
                    foreach (MenuItem item in MenuItems2)
                    {
                        // Copies items in order into the numbered slots Menu2Icon1..12 and
                        // Menu2Text1..12.
                        switch (i)
                        {
                            // The first item is also written into slots 9 to 12 as a fallback.
                            // Later items overwrite these, so slots not reached by the list show
                            // the first item. For example, with 3 items, slots 9 to 12 show item
                            // 1, and slots 4 to 8 keep whatever they held before.
                            case 0:
                                this.Menu2Icon1 = item.Icon;
                                this.Menu2Text1 = item.PageLabel;
                                this.Menu2Icon9 = item.Icon;
                                this.Menu2Text9 = item.PageLabel;
                                this.Menu2Icon10 = item.Icon;
                                this.Menu2Text10 = item.PageLabel;
                                this.Menu2Icon11 = item.Icon;
                                this.Menu2Text11 = item.PageLabel;
                                this.Menu2Icon12 = item.Icon;
                                this.Menu2Text12 = item.PageLabel;
                                break;
                            case 1:
                                this.Menu2Icon2 = item.Icon;
                                this.Menu2Text2 = item.PageLabel;
                                break;
                            case 2:
                                this.Menu2Icon3 = item.Icon;
                                this.Menu2Text3 = item.PageLabel;
                                break;
                            case 3:
                                this.Menu2Icon4 = item.Icon;
                                this.Menu2Text4 = item.PageLabel;
                                break;
                            case 4:
                                this.Menu2Icon5 = item.Icon;
                                this.Menu2Text5 = item.PageLabel;
                                break;
                            case 5:
                                this.Menu2Icon6 = item.Icon;
                                this.Menu2Text6 = item.PageLabel;
                                break;
                            case 6:
                                this.Menu2Icon7 = item.Icon;
                                this.Menu2Text7 = item.PageLabel;
                                break;
                            case 7:
                                this.Menu2Icon8 = item.Icon;
                                this.Menu2Text8 = item.PageLabel;
                                break;
                            case 8:
                                this.Menu2Icon9 = item.Icon;
                                this.Menu2Text9 = item.PageLabel;
                                break;
                            case 9:
                                this.Menu2Icon10 = item.Icon;
                                this.Menu2Text10 = item.PageLabel;
                                break;
                            case 10:
                                this.Menu2Icon11 = item.Icon;
                                this.Menu2Text11 = item.PageLabel;
                                break;
                            case 11:
                                this.Menu2Icon12 = item.Icon;
                                this.Menu2Text12 = item.PageLabel;
                                break;
                        }
                        i = i + 1;
                    }

                    // More than nine items need scrolling, so only the down arrow shows at first.
                    // The up arrow always starts hidden.
                    if (MenuItems2.Count > 9)
                    {
                        ShowMenu2ArrowUp = false;
                        ShowMenu2ArrowDown = true;
                    }
                    else
                    {
                        ShowMenu2ArrowUp = false;
                        ShowMenu2ArrowDown = false;
                    }
                }

                // Builds the manager menu. Inside this block, MenuItems2 is a local list and not
                // the employee collection set above.
                if (App.Context.FunctionKeyList.User != null)
                {
                    // Sorted by cOrder before the language filter. Items the filter appends
                    // afterwards come after the sorted ones.
                    List<MenuItem> MenuItems2 = App.Context.FunctionKeyList.User.OrderBy(a => a.cOrder).Select(a =>
                    new MenuItem
                    {
                        FunctionKeyObject = a,
                        PageLabel = a.cDescription
                    }).ToList();

                    MenuItems2 = FilterFunckeyWithLanguage(MenuItems2);

                    foreach (var item in MenuItems2)
                    {
                        // Unlike the employee menu, every item stays in this list. Codes 72, 74,
                        // 75, 78 and any unlisted code keep no page type and no icon.
                        switch (item.FunctionKeyObject.nCode)
                        {
                            case 51:
                                // In the manager menu, code 51 opens the scan page instead of
                                // SwipenGoView. No status entries are checked here.
                                item.PageType = typeof(PunchScanView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i1.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i1_gray.png";
                                }
                                break;
                            case 52:
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i2.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i2_gray.png";
                                }
                                break;
                            case 53:
                                item.PageType = typeof(SwipenGoView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i3.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i3_gray.png";
                                }
                                break;
                            case 54:
                                item.PageType = typeof(GroupTransferView);
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i4.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i4_gray.png";
                                }
                                break;
                            case 71:
                                item.PageType = typeof(TeamListView);
                                // Team list follows the punch-key offline rule: offline it is
                                // usable only when nTemplateType is 0.
                                item.IsEnabled = IsOffline ? (item.FunctionKeyObject.nTemplateType == 0 ? true : false) : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i11.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i11_gray.png";
                                }
                                break;
                            case 73:
                                item.PageType = typeof(ManageTimeSheetView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i6.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i6_gray.png";
                                }
                                break;
                            case 79:
                                item.PageType = typeof(TimesheetDailyApprovalView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i14.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i14_gray.png";
                                }
                                break;
                            case 76:
                                item.PageType = typeof(ManageTimeOffRequestsView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i5.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i5_gray.png";
                                }
                                break;
                            case 65:
                                item.PageType = typeof(ViewSchedulesView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i8.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i8_gray.png";
                                }
                                break;
                            case 63:
                                item.PageType = typeof(ViewAccrualView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i7.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i7_gray.png";
                                }
                                break;
                            case 77:
                                item.PageType = typeof(ExpenseView);
                                item.IsEnabled =IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i12.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i12_gray.png";
                                }
                                break;
                            case 80:
                                item.PageType = typeof(FmlaView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i15.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i15_gray.png";
                                }
                                break;
                            case 64:
                                item.PageType = typeof(ViewPointView);
                                item.IsEnabled = IsOffline ? false : true;
                                if (item.IsEnabled)
                                {
                                    item.Icon = ImagePath + "i16.png";
                                }
                                else
                                {
                                    item.Icon = ImagePath + "i16_gray.png";
                                }
                                break;
                            case 72:
                                break;
                            case 74:
                                break;
                            case 75:
                                break;
                            case 78:
                                break;
                        }
                        item.IsSubMenu = false;
                    }

                    // All manager items are bound, including those with no page or icon.
                    MenuItems3 = new ObservableCollection<MenuItem>(MenuItems2);

                    int i = 0;
                    foreach (MenuItem item in MenuItems3)
                    {
                        // Numbered slots 1 to 12 are filled in order. Unlike the employee menu,
                        // there is no fallback into the later slots.
                        switch (i)
                        {
                            case 0:
                                this.Menu3Icon1 = item.Icon;
                                this.Menu3Text1 = item.PageLabel;
                                break;
                            case 1:
                                this.Menu3Icon2 = item.Icon;
                                this.Menu3Text2 = item.PageLabel;
                                break;
                            case 2:
                                this.Menu3Icon3 = item.Icon;
                                this.Menu3Text3 = item.PageLabel;
                                break;
                            case 3:
                                this.Menu3Icon4 = item.Icon;
                                this.Menu3Text4 = item.PageLabel;
                                break;
                            case 4:
                                this.Menu3Icon5 = item.Icon;
                                this.Menu3Text5 = item.PageLabel;
                                break;
                            case 5:
                                this.Menu3Icon6 = item.Icon;
                                this.Menu3Text6 = item.PageLabel;
                                break;
                            case 6:
                                this.Menu3Icon7 = item.Icon;
                                this.Menu3Text7 = item.PageLabel;
                                break;
                            case 7:
                                this.Menu3Icon8 = item.Icon;
                                this.Menu3Text8 = item.PageLabel;
                                break;
                            case 8:
                                this.Menu3Icon9 = item.Icon;
                                this.Menu3Text9 = item.PageLabel;
                                break;
                            case 9:
                                this.Menu3Icon10 = item.Icon;
                                this.Menu3Text10 = item.PageLabel;
                                break;
                            case 10:
                                this.Menu3Icon11 = item.Icon;
                                this.Menu3Text11 = item.PageLabel;
                                break;
                            case 11:
                                this.Menu3Icon12 = item.Icon;
                                this.Menu3Text12 = item.PageLabel;
                                break;
                        }
                        i = i + 1;
                    }

                    // Same rule as the employee menu: the down arrow appears only when there are
                    // more than nine items.
                    if (MenuItems3.Count > 9)
                    {
                        ShowMenu3ArrowUp = false;
                        ShowMenu3ArrowDown = true;
                    }
                    else
                    {
                        ShowMenu3ArrowUp = false;
                        ShowMenu3ArrowDown = false;
                    }


                    // My Team is created only when the manager key list is non-empty. It uses the
                    // raw list count, so it is still created if the language filter left nothing.
                    if (App.Context.FunctionKeyList.User.Count > 0)
                    {
                        myteamItem = new MenuItem();
                        myteamItem.PageLabel = PortableResources.Resources.AppResources.MyTeam;
                        myteamItem.Icon = ImagePath + "myteam.png";
                        // Starts disabled.
                        myteamItem.IsEnabled = false;
                        myteamItem.IsSubMenu = false;
                        myteamItem.DeviceTemplate = "M";
                    }
                }

                // Messages and Settings are always created, even when both key lists are null, and
                // they are always enabled.
                messageItem = new MenuItem();
                messageItem.PageLabel = PortableResources.Resources.AppResources.Messages;
                messageItem.Icon = ImagePath + "message.png";
                messageItem.IsEnabled = true;
                messageItem.IsSubMenu = false;
                messageItem.DeviceTemplate = "M";

                settingItem = new MenuItem();
                settingItem.PageLabel = PortableResources.Resources.AppResources.Settings;
                settingItem.Icon = ImagePath + "setting.png";
                settingItem.IsEnabled = true;
                settingItem.IsSubMenu = false;
                settingItem.DeviceTemplate = "M";
            }
            catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            // Reached after the catch as well, so the busy indicator is always cleared.
            IsBusy = false;
        }
        private async Task LoadSupervisorDailySchedule(DateTime CurrentDate)
        {
            try
            {
                IsBusy = true;

                //get the schedules from the Portal
                ObservableCollection<Schedule> schList = new ObservableCollection<Schedule>();

                // The date is passed on as given; the second argument is sent as null.
                DataResponseList<Schedule> result = await App.Context.GetSchedulesByDate<Schedule>(CurrentDate, null);
                if (result._errorCode == Data.Enumerations.ErrorCodes.Successful)
                {
                    schList = result.DataList;
                }
                else
                {
                    // IsBusy is cleared before each early return so the busy indicator does not
                    // stay up after an error.
                    IsBusy = false;
                    DisplayError(result._errorCode);
                    return;
                }

                ObservableCollection<ScheduleItem> ScheduleItemLists = new ObservableCollection<ScheduleItem>();
                foreach (Schedule item in schList)
                {
                    ScheduleItem ScheduleItemList = new ScheduleItem();
                    ScheduleItemList.cEmployeeFirstName = item.cEmployeeFirstName;
                    ScheduleItemList.cEmployeeFullName = item.cEmployeeFullName;
                    // This overwrites the full name copied on the line above, so the displayed
                    // name always comes from Tools.GetEmployeeNameDisplayString with the current
                    // language.
                    ScheduleItemList.cEmployeeFullName = Tools.GetEmployeeNameDisplayString(item.cEmployeeFirstName, item.cEmployeeLastName, App.Context.Settings.cLanguage);
                    ScheduleItemList.cEmployeeID = item.cEmployeeID;
                    ScheduleItemList.cEmployeeLastName = item.cEmployeeLastName;
                    ScheduleItemList.cExpCode = item.cExpCode;
                    ScheduleItemList.cPaycode = item.cPaycode;
                    ScheduleItemList.cRowColor = item.cRowColor;
                    ScheduleItemList.dWorkDate = item.dWorkDate;
                    ScheduleItemList.iEmployeeSeq = item.iEmployeeSeq;
                    ScheduleItemList.iScheduleSeq = item.iScheduleSeq;
                    ScheduleItemList.isSelected = item.isSelected;
                    ScheduleItemList.lShowLineSeparator = item.lShowLineSeparator;
                    ScheduleItemList.nMealMinutes = item.nMealMinutes;
                    ScheduleItemList.nPayCode = item.nPayCode;
                    ScheduleItemList.ShowEndDate = item.ShowEndDate;
                    ScheduleItemList.tEndTime = item.tEndTime;
                    ScheduleItemList.tInPunchTime = item.tInPunchTime;
                    ScheduleItemList.tMealEndTime = item.tMealEndTime;
                    ScheduleItemList.tMealStartTime = item.tMealStartTime;
                    ScheduleItemList.tStartTime = item.tStartTime;
                    ScheduleItemList.IsShowGroup1 = false;
                    ScheduleItemList.IsShowGroup2 = false;
                    // An employee counts as absent when the schedule has no in-punch time.
                    ScheduleItemList.IsAbsentInSchedule = item.tInPunchTime == null ? true : false;

                    ObservableCollection<Schedule> schGVList = new ObservableCollection<Schedule>();
                    DataResponseList<Schedule> resultGV = await App.Context.GetSchedulesById<Schedule>(item.iScheduleSeq);
                    if (resultGV._errorCode == Data.Enumerations.ErrorCodes.Successful)
                    {
                        // Only the first returned record is read. Its group value list may hold
                        // null slots, which the loop below skips.
                        ScheduleItemList.GroupValueList = resultGV.DataList[0].GroupValueList;
                        string sIndexIndex = "";
                        // Collects the indexes of the non-null group values as a comma list. For
                        // example, [null, A, null, B] gives "1,3", so group 1 is built from index
                        // 1 and group 2 from index 3. Any later non-null values are not shown.
                        for (int i = 0; i < ScheduleItemList.GroupValueList.Count; i++)
                        {
                            if (ScheduleItemList.GroupValueList[i] != null)
                            {
                                sIndexIndex = sIndexIndex + (sIndexIndex == "" ? "" : ",") + i.ToString();
                            }
                        }

                        if (sIndexIndex != "")
                        {
                            string[] arrIndexIndex = sIndexIndex.Split(',');
                            if (arrIndexIndex.Length >= 1)
                            {
                                // Display form is "[value] description".
                                ScheduleItemList.cGroupValue1 = "[" + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[0])].cGroupValue + "] " + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[0])].cGroupValueDescription;
                                ScheduleItemList.IsShowGroup1 = true;
                            }

                            if (arrIndexIndex.Length > 1)
                            {
                                ScheduleItemList.cGroupValue2 = "[" + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[1])].cGroupValue + "] " + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[1])].cGroupValueDescription;
                                ScheduleItemList.IsShowGroup2 = true;
                            }
                        }
                    }
                    else
                    {
                        // A failed group-value fetch for any single schedule drops the whole list;
                        // nothing built so far is shown.
                        IsBusy = false;
                        DisplayError(resultGV._errorCode);
                        return;
                    }

                    // A failed photo fetch does not stop the load. It only hides the image for
                    // that row.
                    DataResponseList<EmployeeImage> results = await App.Context.GetSingleEmployeeImage(item.iEmployeeSeq);
                    if (results._errorCode == Data.Enumerations.ErrorCodes.Successful)
                    {
                        _EmployeeImage = results.DataList;
                        if (_EmployeeImage.Count > 0)
                        {
                            byte[] byteArray = _EmployeeImage[0].ImageData;

                            if (byteArray != null)
                            {
                                ImageSource img = DependencyService.Get<IImageProcess>().ConvertByteToImage(byteArray);
                                ScheduleItemList.DisplayItemImage = img;
                                ScheduleItemList.IsShowImage = true;
                            }
                            else
                            {
                                ScheduleItemList.IsShowImage = false;
                            }
                        }
                        else
                        {
                            ScheduleItemList.IsShowImage = false;
                        }
                    }
                    else
                    {
                        ScheduleItemList.IsShowImage = false;
                    }
                    ScheduleItemLists.Add(ScheduleItemList);
                }

                IsBusy = false;

                // Rows are sorted by start time and grouped on tStartTime.Value, so every item
                // needs a start time. Each header is that time in 12-hour form, for example
                // 07:30AM.
                var gbp = ScheduleItemLists.OrderBy(s => s.tStartTime).GroupBy(s => s.tStartTime.Value).Select(grp => new Grouping<string, ScheduleItem>(grp.Key.ToString("hh:mmtt"), grp));
                ScheduleItem scheduleItemPrevious = null;

                bool lAddLineSeparator = false;
                int nLoopCount = 0;
                foreach (var s in gbp)
                {
                    foreach (ScheduleItem item in s.GroupItems)
                    {
                        nLoopCount++;
                        // nLoopCount runs across all groups rather than restarting in each group.
                        // This makes the 1st, 3rd, 5th and later rows overall take the alternate
                        // color, so the banding continues across group headers.
                        if (nLoopCount % 2 == 1)
                        {
                            item.cRowColor = ((Color)App.MergedDictionary["AlternateRowColor"]).ToHex();
                        }

                        // The separator goes under the row just before the first of today's
                        // schedules that starts at or after the current time with a new start
                        // time. lAddLineSeparator keeps it to a single separator per load.
                        if (scheduleItemPrevious != null && item.dWorkDate == DateTime.Today && item.tStartTime >= DateTime.Now)
                        {
                            if (scheduleItemPrevious.tStartTime != item.tStartTime && !lAddLineSeparator)
                            {
                                scheduleItemPrevious.lShowLineSeparator = true;
                                lAddLineSeparator = true;
                            }

                        }
                        scheduleItemPrevious = item;

                    }
                }

                SchedulesByDate = new ObservableCollection<Grouping<string, ScheduleItem>>(gbp);

                // The count is taken from the raw server list, before grouping.
                this.ScheduleCount = schList.Count;
                if (this.ScheduleCount > 0)
                {
                    this.HasRecords = true;
                }
                else
                {
                    this.HasRecords = false;
                }

                // The list height sent to the view is one fixed row height per schedule. For
                // example, 4 schedules give 540 on a phone (4 × 135) and 640 on a tablet (4 ×
                // 160).
                int nRowHeight = 135;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    nRowHeight = 160;
                }

                MessagingCenter.Send<MenuMDViewModel, int>(this, "UpdateDashBoardListView7", this.ScheduleCount * nRowHeight);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        public string Menu3Icon1
        {
            get { return _Menu3Icon1; }
            set
            {
                _Menu3Icon1 = value;
                OnPropertyChanged("Menu3Icon1");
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
        public string Menu3Icon3
        {
            get { return _Menu3Icon3; }
            set
            {
                _Menu3Icon3 = value;
                OnPropertyChanged("Menu3Icon3");
            }
        }
        public string Menu3Icon4
        {
            get { return _Menu3Icon4; }
            set
            {
                _Menu3Icon4 = value;
                OnPropertyChanged("Menu3Icon4");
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
        public string Menu3Icon6
        {
            get { return _Menu3Icon6; }
            set
            {
                _Menu3Icon6 = value;
                OnPropertyChanged("Menu3Icon6");
            }
        }
        public string Menu3Icon7
        {
            get { return _Menu3Icon7; }
            set
            {
                _Menu3Icon7 = value;
                OnPropertyChanged("Menu3Icon7");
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
        public string Menu3Text1
        {
            get { return _Menu3Text1; }
            set
            {
                _Menu3Text1 = value;
                OnPropertyChanged("Menu3Text1");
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
        public string Menu3Text3
        {
            get { return _Menu3Text3; }
            set
            {
                _Menu3Text3 = value;
                OnPropertyChanged("Menu3Text3");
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
        public string Menu3Text5
        {
            get { return _Menu3Text5; }
            set
            {
                _Menu3Text5 = value;
                OnPropertyChanged("Menu3Text5");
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
        public string Menu3Text7
        {
            get { return _Menu3Text7; }
            set
            {
                _Menu3Text7 = value;
                OnPropertyChanged("Menu3Text7");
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
        public ObservableCollection<Models.HomeModel.MenuItem> MenuItems1 { get { return _MenuItems1; } set { _MenuItems1 = value; OnPropertyChanged("MenuItems1"); } }
        public ObservableCollection<Models.HomeModel.MenuItem> MenuItems2 { get { return _MenuItems2; } set { _MenuItems2 = value; OnPropertyChanged("MenuItems2"); } }
        public ObservableCollection<Models.HomeModel.MenuItem> MenuItems3 { get { return _MenuItems3; } set { _MenuItems3 = value; OnPropertyChanged("MenuItems3"); } }
        public async Task MultiLevelScheduleApprovalDetailCheck(TimeOffRequest item, int PayCodeRequestApprovalType, int PaycodeLevelCounter, bool IsUserApprovalLevelInPayCodeList, bool IsCheckApprovalTypePass, bool IsApprovalLevelInPayCodeList, bool IsSystemApprovalLevelItemInPayCodeList,
                                                           int PayCodeRequestApprovalLevel, int ApprovalLevelValue)

        {
            // Because && binds tighter than ||, the level checks only apply when the three flags
            // hold; a request already at this level (iApprovalLevel == ApprovalLevelValue) always
            // passes regardless of flags or pay-code limit.
            if (IsCheckApprovalTypePass == true && IsApprovalLevelInPayCodeList == true && IsSystemApprovalLevelItemInPayCodeList == true && PayCodeRequestApprovalLevel >= item.iApprovalLevel && PayCodeRequestApprovalLevel >= ApprovalLevelValue || item.iApprovalLevel == ApprovalLevelValue)
            {
                // When status change-back is enabled, levels from the employee's own approval
                // level upward stay selectable, so an approver can move a request back to an
                // earlier stage.
                if (IsEnablePayCodeReqStatusChangeBack == true)
                {
                    if (ApprovalLevelValue >= item.iEmpApprovalLevel || item.iApprovalLevel == ApprovalLevelValue)
                    {
                        // The first approval level (counter 0) gets plain captions; later levels
                        // append the level caption, e.g. Approved plus "-" plus the caption at
                        // PTOApprovalLevelCaption[2] for counter 2.
                        if (PaycodeLevelCounter == 0)
                        {
                            if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending });
                                // An approved request still at level 0 also gets an Approved entry
                                // with ID 1, alongside Pending carrying the level value.
                                if (item.iStatus == 1 && item.iApprovalLevel == 0 && item.iApprovalLevel == 0)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = 1, Description = AppResources.Approved });
                                }
                            }
                        }
                        else if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                        {
                            bool isItemAdd = true;
                            // An approved request never offers a level above the one it reached,
                            // so approval cannot be advanced past its recorded level from this
                            // picker.
                            if (item.iStatus == 1 && ApprovalLevelValue > item.iApprovalLevel)
                            {
                                isItemAdd = false;
                            }
                            if (isItemAdd == true)
                            {
                                // Counter + 1 equal to the number of decline levels marks the
                                // final approval level; there the entry reflects the request's
                                // current outcome (approved or pending shows Approved, -1 shows
                                // Declined) rather than Pending.
                                if (PaycodeLevelCounter + 1 == PTOApprovalDeclineLevelValue.Count)
                                {
                                    // Status 0 is grouped with 1 here, so a pending request at the
                                    // final level is captioned as Approved for that level. Any
                                    // status other than 1, 0 or -1 adds nothing at the final
                                    // level.
                                    if (item.iStatus == 1 || item.iStatus == 0)
                                    {
                                        // PaycodeLevelCounter indexes PTOApprovalLevelCaption
                                        // directly, so the caption list must hold at least as many
                                        // entries as there are levels being iterated.
                                        PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                    }
                                    else if (item.iStatus == -1)
                                    {
                                        PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Declined + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                    }
                                }
                                else if (item.iStatus == 1 && item.iApprovalLevel == ApprovalLevelValue)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                }
                                else if (item.iStatus == -1 && item.iApprovalLevel == ApprovalLevelValue)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Declined + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                }
                                else
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                }

                            }

                        }
                    }


                }
                else
                {

                    // Without change-back, only levels at or above the request's current approval
                    // level are offered, so the picker cannot move a request backward.
                    if (ApprovalLevelValue >= item.iApprovalLevel)
                    {
                        if (PaycodeLevelCounter == 0)
                        {
                            if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                            {
                                // At the first level any non-zero status, including -1, is shown
                                // as Approved with ID 1.
                                if (item.iStatus == 0)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending });
                                }
                                else
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = 1, Description = AppResources.Approved });
                                }
                            }
                        }
                        else if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                        {
                            // Without change-back the final level is always labelled Approved,
                            // whatever the request status.
                            if (PaycodeLevelCounter + 1 == PTOApprovalDeclineLevelValue.Count)
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                            }
                            else if (item.iStatus == 1 && item.iApprovalLevel == ApprovalLevelValue)
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                            }
                            else
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                            }
                        }

                    }

                }
            }
        }
            public bool OnTimerTick()
            {
                if (!isStopDashboardTimeClock)
                {
                    try
                    {
                        DateTime current = DateTime.Now;
                        // The "hh" pattern gives a 12-hour clock, for example 14:05 is shown as
                        // 02:05 PM.
                        DashboardTimeClock = current.ToString("hh:mm tt");
                    }
                    catch (Exception ex)
                    {
                        IsBusy = false;
                        PostError(ex);
                    }
                    return true;
                }
                return false;
            }
        public ICommand OpenNoteAction { get; set; }
        public string Options { get; set; }
        private List<string> PTOApprovalDeclineLevelValue = new List<string>();
        private List<string> PTOApprovalLevelCaption = new List<string>();
        private List<string> PTODeclineLevelCaption = new List<string>();
        public SingleDateSchedule PTORecordForNote = new SingleDateSchedule();
        public ObservableCollection<PickerItem> PageList
        {
            get { return _PageList; }
            set
            {
                _PageList = value;
                OnPropertyChanged("PageList");
            }
        }
        private int PayCodeRequestApprovalLevel = -1;
        public int PayCodeRequestApprovalType = -1;
        public string PayCycle { get; set; }
        public ObservableCollection<PickerItem> PayCycleList
        {
            get { return _payCycleList; }
            set
            {
                _payCycleList = value;
                OnPropertyChanged("PayCycleList");
            }
        }
        public ObservableCollection<PickerItem> PayPeriodList
        {
            get { return _payPeriodList; }
            set
            {
                _payPeriodList = value;
                OnPropertyChanged("PayPeriodList");
            }
        }
        public string Pay_Period { get; set; }
        public async void PostOfflinePunches()
        {
            try
            {
                IsBusy = true;
                int successCount = await DependencyService.Get<ITools>().PostOfflinePunches();
                IsBusy = false;
                if (DependencyService.Get<ITools>().GetOfflinePunchCounter() == 0)
                    MessagingCenter.Send(this, "PostOfflinePunchSuccess", (successCount != 0 ? successCount.ToString() + " " : "") + AppResources.PunchesUploadedMsg);
                else
                    DisplayError(AppResources.PunchesUploadedErrorAlert);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        public string PrivacyStatement { get; set; }
        public string RegisteredAsString
        {
            get { return _registeredAsString; }
            set
            {
                _registeredAsString = value;
                OnPropertyChanged("RegisteredAsString");
            }
        }
        public string Reminder { get; set; }
        private async Task SaveRequests(string pScheduleSeqs)
        {
            try
            {
                IsBusy = true;
                var result = await App.Context.SaveTimeOffRequest(pScheduleSeqs, CheckNetworkConnection(), (int)pStatus, SupervisorCommentNote, ApprovalLevel, false);
                IsBusy = false;
                if (result._errorCode == ErrorCodes.OK)
                {
                    selectedLongPressItem = null;
                    MessagingCenter.Send(this, "UpdateSuccess");
                    CancelAction.Execute(null);
                    refreshAfterStatus();
                }
                else
                    DisplayError(result._errorCode);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        public async void SaveSelectedRequests()
        {
            await SaveRequests(string.Join(",", GetSelectedRequests()));
        }
        public void SaveSettings()
        {
            try
            {
                IsBusy = true;

                Setting s = new Setting();
                s.nHomePageEnum = _selectedPage.ID;
                s.lUseGPS = lUseGPS;
                if (!lUseGPS)
                {
                    // Turning GPS off also discards the last stored location and its timestamp.
                    App.Context.Session.GPSLastLocation = "";
                    App.Context.Session.GPSLastUpdated = DateTime.MinValue;
                }
                s.lEnableNotification = lEnableNotification;

                if (HasUserProfile)
                {
                    // The pay cycle and the group-by number are taken only when a user profile
                    // exists. Without one, the pay period falls back to 1 and
                    // nGroupNumberToGroupBy keeps its default.
                    s.nPayPeriodEnum = _selectedPayPeriod.ID;
                    if (_selectedPayCycle != null)
                        s.cPayCycleDescription = _selectedPayCycle.Description;
                    else
                        s.cPayCycleDescription = "";
                    if (SelectedGroup != null)
                        s.nGroupNumberToGroupBy = SelectedGroup.ID;
                }
                else
                {
                    s.nPayPeriodEnum = 1;
                }
                s.nEmployeeDisplayEnum = _selectedEmployeeDisplay.ID;
                s.nGroupDisplayEnum = _selectedGroupDisplay.ID;
                s.cLanguage = SelectedLanguage.Code;
                s.nLoginMethod = App.Context.Settings.nLoginMethod;
                s.lUseTouchID = App.Context.Settings.lUseTouchID;
                if (SelectedReminder != null)
                {
                    // The saved reminder value is the picker ID plus one. After saving, the
                    // in-memory setting is set back to the plain ID.
                    s.nExportScheduleReminder = SelectedReminder.ID + 1;
                }
                App.Context.Settings.lEnableOCR = lEnableOCR;
                App.Context.Settings.lEnableDefaultTeam = lEnableDefaultTeam;
                App.Context.Settings.lEnableAutoBeaconPunchAlert = lEnableAutoBeaconPunchAlert;
                if (lEnableAutoBeaconPunchAlert)
                {
                    // The beacon alert flag is also handed to the platform as "1" or "0".
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EnableAutoBeaconPunchAlert", "1");
                }
                else
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EnableAutoBeaconPunchAlert", "0");
                }

                s.lEnableOCR = App.Context.Settings.lEnableOCR;
                s.lEnableDefaultTeam = App.Context.Settings.lEnableDefaultTeam;
                s.lEnableAutoBeaconPunchAlert = App.Context.Settings.lEnableAutoBeaconPunchAlert;
                s.lDashBoardTap1 = DashBoardTap1Checked;
                s.lDashBoardTap2 = DashBoardTap2Checked;
                s.lDashBoardTap3 = DashBoardTap3Checked;

                // A failure while copying into App.Context.Settings is reported, but the token
                // update and save below still run.
                try
                {
                    App.Context.Settings.lDashBoardTap1 = s.lDashBoardTap1;
                    App.Context.Settings.lDashBoardTap2 = s.lDashBoardTap2;
                    App.Context.Settings.lDashBoardTap3 = s.lDashBoardTap3;

                    App.Context.Settings.nHomePageEnum = s.nHomePageEnum;
                    App.Context.Settings.lEnableNotification = s.lEnableNotification;
                    App.Context.Settings.nPayPeriodEnum = s.nPayPeriodEnum;
                    App.Context.Settings.cPayCycleDescription = s.cPayCycleDescription;
                    App.Context.Settings.nGroupNumberToGroupBy = s.nGroupNumberToGroupBy;
                    App.Context.Settings.nEmployeeDisplayEnum = s.nEmployeeDisplayEnum;
                    App.Context.Settings.nGroupDisplayEnum = s.nGroupDisplayEnum;
                    App.Context.Settings.cLanguage = s.cLanguage;
                    App.Context.Settings.nExportScheduleReminder = s.nExportScheduleReminder;
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
                // The notification token is unregistered when notifications are off; the second
                // argument is the negation of lEnableNotification.
                App.Context.UpdateNotificationToken(GetNotificationToken(), !lEnableNotification, App.AppType);
                App.Context.SaveMobileSettings(s);
                if (SelectedReminder != null)
                {
                    // Here the plain picker ID is stored, without the +1 used in the saved
                    // Setting.
                    App.Context.Settings.nExportScheduleReminder = SelectedReminder.ID;
                }
                if (SelectedPayPeriod != null)
                {
                    // The selected pay period also becomes the session period.
                    App.nPeriodSession = SelectedPayPeriod.ID;
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        public async void SaveSingleOnTapRequests(int scheduleSeq)
        {
            await SaveRequests(scheduleSeq.ToString());
        }
        public void ScheduleDateSelect(DayOfWeek WeekNum)
        {
            switch (WeekNum)
            {
                case DayOfWeek.Sunday:
                    SelectedColorDay1 = "#0080FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Monday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#0080FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Tuesday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#0080FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Wednesday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#0080FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Thursday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#0080FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Friday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#0080FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Saturday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#0080FF";
                    break;
                default:
                    break;
            }
        }
        private ObservableCollection<ScheduleItem> ScheduleItemLists = new ObservableCollection<ScheduleItem>();
        public int ScreenWidth = CommonUI.App.ScreenWidth;
        public PickerItem SelectedEmployeeDisplay
        {
            get { return _selectedEmployeeDisplay; }
            set
            {
                if (_selectedEmployeeDisplay != value)
                {
                    bool saveSetting = (_selectedEmployeeDisplay == null) ? false : true;
                    _selectedEmployeeDisplay = value;
                    OnPropertyChanged("SelectedEmployeeDisplay");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public PickerItem SelectedGroup { get; set; }
        public PickerItem SelectedGroupDisplay
        {
            get { return _selectedGroupDisplay; }
            set
            {
                if (_selectedGroupDisplay != value)
                {
                    bool saveSetting = (_selectedGroupDisplay == null) ? false : true;
                    _selectedGroupDisplay = value;
                    OnPropertyChanged("SelectedGroupDisplay");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public PickerItem SelectedLanguage { get; set; }
        public PickerItem SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (_selectedPage != value)
                {
                    // The first assignment, made while LoadData fills the picker, finds a null
                    // backing field and does not save. Only later changes by the user call
                    // SaveSettings. Every Selected* and l* setter below follows the same rule.
                    bool saveSetting = (_selectedPage == null) ? false : true;
                    _selectedPage = value;
                    OnPropertyChanged("SelectedPage");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public string SelectedPasscodeText { get; set; }
        public PickerItem SelectedPayCycle
        {
            get { return _selectedPayCycle; }
            set
            {
                if (_selectedPayCycle != value)
                {
                    bool saveSetting = (_selectedPayCycle == null) ? false : true;
                    _selectedPayCycle = value;
                    OnPropertyChanged("SelectedPayCycle");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        public PickerItem SelectedPayPeriod { get; set; }
        public PickerItem SelectedReminder { get; set; }
        public bool ShownMyBadge { get { return _ShownMyBadge; } set { _ShownMyBadge = value; OnPropertyChanged("ShownMyBadge"); } }
        public DateTime StartOfWeek(DateTime dt, DayOfWeek startOfWeek)
        {
            int diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }
            return dt.AddDays(-1 * diff).Date;
        }
        private DateTime StartSchDate = DateTime.MinValue;
        public async Task SubmitTimesheet()
        {
            string strApproveRedirect = "";
            IsBusy = true;

            #region Verify Missing Punch
            bool bMissing = false;

            // When the access employee is null, both checks stay disabled and submission proceeds
            // without them.
            if (App.Context.Access.Employee != null)
                bMissing = !App.Context.Access.Employee.lAllowApproveWithMissingPunch;

            bool lReturnMissingChk = true;
            string strMissingPunch = "";
            if (bMissing)
            {
                // Today is excluded because the current day's punches may still be open. Only
                // earlier days with a missing in or out punch block submission.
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

            if (App.Context.Access.Employee != null)
                bAbsent = !App.Context.Access.Employee.lAllowApproveWithAbsent;

            bool lReturnAbsentChk = true;
            string strAbsent = "";
            if (bAbsent)
            {
                // A negative iTimeSeq marks an absence row. As with punches, today is not counted.
                int iTimesheetAbsent = _DashBoardTimesheetSummaryList.Where(t => t.iTimeSeq < 0 && t.dWorkDate.Date != DateTime.Today.Date).Count();
                if (iTimesheetAbsent > 0)
                {
                    lReturnAbsentChk = false;
                    strAbsent = PortableResources.Resources.AppResources.TimesheetSubmitAbsentMsg;
                    strAbsent = string.Format(PortableResources.Resources.AppResources.Culture, strAbsent, iTimesheetAbsent.ToString());
                }
            }
            #endregion Verify Absent

            // If both checks fail, only the missing-punch message is sent. Absences are reported
            // only after punches are fixed.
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
                // The first summary row provides the timesheet seq for the whole submission. An
                // empty list throws here.
                var submitTSIndex = await App.Context.SubmitTimesheet(_DashBoardTimesheetSummaryList[0].iTimesheetSeq.ToString(), CheckNetworkConnection(), strApproveRedirect);
                if (submitTSIndex._errorCode == ErrorCodes.Success)
                {
                    // Data equal to 1 is the only value treated as success. Any other value,
                    // including success codes with a different count, shows the error alert.
                    if (submitTSIndex.Data == 1)
                    {
                        // This hides the submit action once the timesheet has been accepted.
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

            IsBusy = false;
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
        public async void UpdateNote(TimeOffRequest TimeOffObj)
        {
            try
            {
                IsBusy = true;
                var r = await App.Context.SaveTimeOffRequest(TimeOffObj.iScheduleSeq.ToString(), base.CheckNetworkConnection(), TimeOffObj.iStatus, TimeOffObj.cSupervisorComment);

                if (r._errorCode == ErrorCodes.OK)
                {
                    if (SelectedScheduleGrouped != null)
                    {
                        foreach (var ThisSelectedScheduleGrouped in SelectedScheduleGrouped)
                        {
                            foreach (SingleDateSchedule ThisSelectedScheduleGroupedDetails in ThisSelectedScheduleGrouped.GroupItems)
                            {
                                if (ThisSelectedScheduleGroupedDetails.iScheduleSeq == TimeOffObj.iScheduleSeq)
                                {
                                    ThisSelectedScheduleGroupedDetails.NoteIcon = Device.OnPlatform<string>(String.Empty, "Drawable/", "Assets/") + "noteIcon.png";
                                    break;
                                }
                            }
                        }
                    }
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
        public string UploadPunchString
        {
            get => _uploadPunchString;
            set
            {
                _uploadPunchString = value;
                OnPropertyChanged("UploadPunchString");
            }
        }
        public string UseGpsTracking { get; set; }
        public bool View6 { get; set; }
        private Dictionary<string, string> _CalendarDate;
        private decimal _DashBoardDailyTotalHrs;
        private List<FenteRio.Data.Models.PayPeriodModel.PayPeriod> _DashBoardPayPeriodObjList;
        private string _DashBoardSchedulePeriod;
        private ObservableCollection<PickerItem> _DashBoardSchedulePeriodList;
        private string _DashBoardTSLastPunchInDate;
        private string _DashBoardTSLastPunchInTime;
        private string _DashBoardTSLastPunchOutDate;
        private string _DashBoardTSLastPunchOutTime;
        private string _DashBoardTSPayperiodDate;
        private double _DashBoardTSProgressBar1;
        private double _DashBoardTSProgressBar2;
        private double _DashBoardTSProgressBar3;
        private string _DashBoardTSProgressBarMaxValue1;
        private string _DashBoardTSProgressBarMaxValue2;
        private string _DashBoardTSProgressBarMaxValue3;
        private string _DashBoardTSProgressBarValue1;
        private string _DashBoardTSProgressBarValue2;
        private string _DashBoardTSProgressBarValue3;
        private int _DashBoardTSProgressBarWidth1;
        private int _DashBoardTSProgressBarWidth2;
        private int _DashBoardTSProgressBarWidth3;
        private string _DashBoardTSTotalOTHr;
        private string _DashBoardTSTotalPay;
        private string _DashBoardTSTotalRegHr;
        private bool? _DashBoardTap1Checked;
        private bool? _DashBoardTap2Checked;
        private bool? _DashBoardTap3Checked;
        private string _DashBoardTapText1;
        private string _DashBoardTapText2;
        private string _DashBoardTapText3;
        private string _DashBoardTapText4;
        private string _DashBoardTapText5;
        private string _DashBoardTapText6;
        private List<FenteRio.Data.Models.TimesheetModel.TimesheetDetail> _DashBoardTimesheetSummaryList;
        private string _DashBoardView1Command;
        private string _DashBoardView2Command;
        private string _DashBoardView3Command;
        private string _DashBoardView4Command;
        private string _DashBoardView5Command;
        private string _DashBoardView6Command;
        private bool _DashboardItem1_isSwiped;
        private bool _DashboardItem2_isSwiped;
        private bool _DashboardItem3_isSwiped;
        private int _DashboardMsgCount;
        private int _DashboardTSAbsentCount;
        private int _DashboardTSEarlyOutCount;
        private int _DashboardTSMissingCount;
        private double _DashboardTSOvertimeCount;
        private int _DashboardTSTardyCount;
        private string _DashboardTap1TitleStr;
        private string _DashboardTap2TitleStr;
        private string _DashboardTap3TitleStr;
        private string _DashboardTapSettingsStr;
        private string _DashboardTimeClock;
        private string _DashboardTodayDate;
        private DateTime _DateWeekCommand1;
        private DateTime _DateWeekCommand2;
        private DateTime _DateWeekCommand3;
        private DateTime _DateWeekCommand4;
        private DateTime _DateWeekCommand5;
        private DateTime _DateWeekCommand6;
        private DateTime _DateWeekCommand7;
        private ObservableCollection<PickerItem> _EmpList;
        private ObservableCollection<TimeOffRequest> _EmpViewSchReqList = new ObservableCollection<TimeOffRequest>();
        private ObservableCollection<EmployeeImage> _EmployeeImage;
        private bool _IsDashboardOnePage;
        private bool _IsDashboardThreePages;
        private bool _IsDashboardTwoPages;
        private string _ReturnErrorStr;
        private string _SchWeeklyTotalHrs;
        private ObservableCollection<Schedule> _SchedulesByEmployee;
        private Dictionary<string, bool> _SelectedDateDict;
        private string _SelectedDateString;
        private PickerItem _SelectedSchPicker;
        private ObservableCollection<Grouping<string, SingleDateSchedule>> _SelectedScheduleGrouped;
        private List<SingleDateSchedule> _SelectedScheduleList;
        private bool _ShowCalendarRecord;
        private string _StartofDateWeek1;
        private string _StartofDateWeek2;
        private string _StartofDateWeek3;
        private string _StartofDateWeek4;
        private string _StartofDateWeek5;
        private string _StartofDateWeek6;
        private string _StartofDateWeek7;
        private string _StartofWeekDate1;
        private string _StartofWeekDate2;
        private string _StartofWeekDate3;
        private string _StartofWeekDate4;
        private string _StartofWeekDate5;
        private string _StartofWeekDate6;
        private string _StartofWeekDate7;
        private DateTime _ViewPTOEndDate;
        private DateTime _ViewPTOStartDate;
        private bool _excludechildren;
        private bool _hasDashBoardTSPunchInValue;
        private bool _hasDashBoardTSPunchOutValue;
        private bool _isLoadingCalendar;
        private bool _lTSBtnAction4;
        private ObservableCollection<TimeOffRequest> _reqList = new ObservableCollection<TimeOffRequest>();
        private int _scheduleCount;
        private ObservableCollection<FenteRio.Data.Models.PayCodeModel.PayCode> _scheduleTemplate;
        private ObservableCollection<Grouping<string, ScheduleItem>> _schedulesByDate;
        private ObservableCollection<Grouping<string, ScheduleItem>> _schedulesByEmp;
        private PickerItem _selectedEmp;
        private PickerItem _selectedEmployeeDisplay;
        private PickerItem _selectedGroupDisplay;
        private TimeOffRequest _selectedLongPressItem;
        private PickerItem _selectedPage;
        private PickerItem _selectedPayCycle;
        private PickerItem _selectedPayPeriod;
        private DateTime fendDate;
        private DateTime fstartDate;
        public bool isAndroid { get; set; }
        public bool isStopDashboardTimeClock;
        public bool lEnableAutoBeaconPunchAlert { get; set; }
        public bool lEnableDefaultTeam { get; set; }
        public bool lEnableNotification { get; set; }
        public bool lEnableOCR { get; set; }
        public bool lUseGPS { get; set; }
        private List<FenteRio.Models.HomeModel.MenuItem> menuItems1 = new List<FenteRio.Models.HomeModel.MenuItem>();
        private Models.HomeModel.MenuItem messageItem;
        private Models.HomeModel.MenuItem myteamItem;
        private ScheduleRequestStatus pStatus;
        private int progressivePayCodeRequestApprovalLevel = -1;
        private Models.HomeModel.MenuItem settingItem;
        public DateTime startDateCal = DateTime.MinValue;
    }
}
