// Members the DashboardViewModel pieces use and no piece declares: backing fields, commands,
// lists and the few methods, written from their uses (several copied from MenuMDViewModel and
// SettingsMDViewModel, which hold older copies of the same dashboard code). MenuMDViewModel
// derives from this class: the backing fields its pieces use are protected, and the nested
// ScheduleItem, DashBoardTaps and SingleDateSchedule (from MenuMDViewModel.StatusPopupAndApproval) serve both.
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.AccrualModel;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.DataAccess.Helpers;
using PortableResources.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        #region Backing fields
        /// <summary>
        /// The fields below hold the dashboard's state. Several come in numbered sets that run in
        /// parallel, one slot per number, so a change to one slot usually needs the matching change
        /// in the fields of the same number.
        /// </summary>
        private ObservableCollection<Accrual> _accrualList;
        private bool _AddedMySelf;
        protected string _DashBoardAbsentColor;
        protected string _DashBoardAddressLine1;
        protected string _DashBoardAddressLine2;
        private string _DashboardApproachBreakTimeStr;
        private string _DashboardApproachWeeklyOTStr;
        private string _DashboardBackStr;
        protected string _DashBoardcMessage;
        protected decimal _DashBoardDailyTotalHrs;
        protected string _DashBoardEarlyOutColor;
        private string _DashboardEmptyMsgStr;
        private string _DashboardFMLAStr;
        protected ObservableCollection<Grouping<string, FMLACasesSummary>> _DashBoardFMLASummaryGrouped;
        private string _DashboardGoToTSStr;
        private string _DashboardHrsStr;
        private string _DashboardINStr;
        protected Boolean _DashBoardIsLoadingAddress;
        protected Boolean _DashBoardIsLockout;
        protected Boolean _DashBoardIsPunch;
        protected bool _DashboardItem1_isSwiped;
        protected bool _DashboardItem2_isSwiped;
        protected bool _DashboardItem3_isSwiped;
        private string _DashboardManagerStr;
        private string _DashboardMeStr;
        protected string _DashBoardMissingColor;
        protected int _DashboardMsgCount;
        private string _DashboardNextStr;
        private string _DashboardNoScheduleFoundStr;
        private string _DashboardOTStr;
        private string _DashboardOUTStr;
        protected string _DashBoardOvertimeColor;
        protected string _DashBoardPageDotBackgroundColor;
        private string _DashboardPayStr;
        private string _DashboardPTOStr;
        protected string _DashBoardPunchInColor;
        protected string _DashBoardPunchOutColor;
        private string _DashboardRegStr;
        private string _DashboardRequestLeaveStr;
        protected string _DashBoardSchedulePeriod;
        protected ObservableCollection<PickerItem> _DashBoardSchedulePeriodList;
        private string _DashboardScheduleWorkHoursStr;
        private string _DashboardSchStr;
        protected Boolean _DashBoardShowAddress;
        protected Boolean _DashBoardShowLocation;
        private string _DashboardSubmitStr;
        private string _DashboardSummaryStr;
        /// <summary>
        /// These three tab flags are nullable, unlike the stored settings flags that
        /// LoadDashBoardTaps copies into them.
        /// </summary>
        protected bool? _DashBoardTap1Checked;
        protected string _DashboardTap1TitleStr;
        protected bool? _DashBoardTap2Checked;
        protected string _DashboardTap2TitleStr;
        protected bool? _DashBoardTap3Checked;
        protected string _DashboardTap3TitleStr;
        /// <summary>
        /// Six positions, 1 to 6, each with a highlight flag here, a tab text (_DashBoardTapTextN)
        /// and a view command string (_DashBoardViewNCommand).
        /// </summary>
        protected bool _DashBoardTapHighlight1;
        protected bool _DashBoardTapHighlight2;
        protected bool _DashBoardTapHighlight3;
        protected bool _DashBoardTapHighlight4;
        protected bool _DashBoardTapHighlight5;
        protected bool _DashBoardTapHighlight6;
        protected string _DashboardTapSettingsStr;
        protected string _DashBoardTapText1;
        protected string _DashBoardTapText2;
        protected string _DashBoardTapText3;
        protected string _DashBoardTapText4;
        protected string _DashBoardTapText5;
        protected string _DashBoardTapText6;
        protected string _DashBoardTardyColor;
        private string _DashboardTeamStr;
        protected string _DashboardTimeClock;
        protected string _DashboardTodayDate;
        private string _DashboardTotalHoursStr;
        protected int _DashboardTSAbsentCount;
        protected int _DashboardTSEarlyOutCount;
        protected string _DashBoardTSLastPunchInDate;
        protected string _DashBoardTSLastPunchInTime;
        protected string _DashBoardTSLastPunchOutDate;
        protected string _DashBoardTSLastPunchOutTime;
        protected int _DashboardTSMissingCount;
        protected bool _DashBoardTSOpenTranferDetailView;
        protected double _DashboardTSOvertimeCount;
        protected string _DashBoardTSPayperiodDate;
        protected double _DashBoardTSProgressBar1;
        protected double _DashBoardTSProgressBar2;
        protected double _DashBoardTSProgressBar3;
        protected string _DashBoardTSProgressBarMaxValue1;
        protected string _DashBoardTSProgressBarMaxValue2;
        protected string _DashBoardTSProgressBarMaxValue3;
        protected string _DashBoardTSProgressBarValue1;
        protected string _DashBoardTSProgressBarValue2;
        protected string _DashBoardTSProgressBarValue3;
        protected int _DashBoardTSProgressBarWidth1;
        protected int _DashBoardTSProgressBarWidth2;
        protected int _DashBoardTSProgressBarWidth3;
        private string _DashboardTSStr;
        protected int _DashboardTSTardyCount;
        protected string _DashBoardTSTotalOTHr;
        protected string _DashBoardTSTotalPay;
        protected string _DashBoardTSTotalRegHr;
        protected string _DashBoardView1Command;
        protected string _DashBoardView2Command;
        protected string _DashBoardView3Command;
        protected string _DashBoardView4Command;
        protected string _DashBoardView5Command;
        protected string _DashBoardView6Command;
        private string _DashboardWeeklyPeriodStr;
        /// <summary>
        /// Seven slots, 1 to 7, each with a date here, two label strings (_StartofDateWeekN and
        /// _StartofWeekDateN) and a selected color (_SelectedColorDayN).
        /// </summary>
        protected DateTime _DateWeekCommand1;
        protected DateTime _DateWeekCommand2;
        protected DateTime _DateWeekCommand3;
        protected DateTime _DateWeekCommand4;
        protected DateTime _DateWeekCommand5;
        protected DateTime _DateWeekCommand6;
        protected DateTime _DateWeekCommand7;
        /// <summary>
        /// Eight group field slots, 1 to 8, each with a display flag here, a caption
        /// (_groupItemNCaption) and a selected GroupValue (_selectedGroupItemN).
        /// </summary>
        private bool _displayGroupField1;
        private bool _displayGroupField2;
        private bool _displayGroupField3;
        private bool _displayGroupField4;
        private bool _displayGroupField5;
        private bool _displayGroupField6;
        private bool _displayGroupField7;
        private bool _displayGroupField8;
        private decimal? _EmpCardNum;
        private string _EmpCardNumStr;
        private string _EmpFullName;
        private string _EmpID;
        private ImageSource _EmpImage;
        private string _EmpJobTitle;
        protected ObservableCollection<PickerItem> _EmpList;
        private bool _employeeListLoadTaskCompleted;
        protected ObservableCollection<Grouping<string, TimeOffRequest>> _EmpViewSchReqGrouped;
        protected ObservableCollection<Grouping<string, TimeOffRequest>> _EmpViewSchReqGroupedTemp;
        protected bool _excludechildren;
        private string _groupItem1Caption;
        private string _groupItem2Caption;
        private string _groupItem3Caption;
        private string _groupItem4Caption;
        private string _groupItem5Caption;
        private string _groupItem6Caption;
        private string _groupItem7Caption;
        private string _groupItem8Caption;
        protected bool _hasDashBoardTSPunchInValue;
        protected bool _hasDashBoardTSPunchOutValue;
        protected bool _IsDashboardOnePage;
        private bool _IsDashBoardSelfSelected;
        protected bool _IsDashboardThreePages;
        protected bool _IsDashboardTwoPages;
        protected bool _IsPTOFunckeyEnabled;
        private bool _IsShowDashBoardRightButtons;
        private bool _IsShowDashBoardToggleButtons;
        protected bool _IsTimesheetFunckeyEnabled;
        protected bool _lTSBtnAction4;
        /// <summary>
        /// Twelve function key slots of the Menu2 list, with twelve matching icon fields. Menu2 is
        /// the employee menu (MenuItems2) and Menu3 is the manager menu (MenuItems3), as
        /// MenuItemTapped and the Enable methods pair them.
        /// </summary>
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey1;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey10;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey11;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey12;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey2;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey3;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey4;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey5;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey6;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey7;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey8;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu2Fuckey9;
        protected string _Menu2Icon1;
        protected string _Menu2Icon10;
        protected string _Menu2Icon11;
        protected string _Menu2Icon12;
        protected string _Menu2Icon2;
        protected string _Menu2Icon3;
        protected string _Menu2Icon4;
        protected string _Menu2Icon5;
        protected string _Menu2Icon6;
        protected string _Menu2Icon7;
        protected string _Menu2Icon8;
        protected string _Menu2Icon9;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey1;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey10;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey11;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey12;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey2;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey3;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey4;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey5;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey6;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey7;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey8;
        private Data.Models.Base.FunctionKeyModel.FunctionKey _Menu3Fuckey9;
        private string _Menu3Icon1;
        protected string _Menu3Icon10;
        protected string _Menu3Icon11;
        protected string _Menu3Icon12;
        private string _Menu3Icon2;
        private string _Menu3Icon3;
        private string _Menu3Icon4;
        private string _Menu3Icon5;
        private string _Menu3Icon6;
        private string _Menu3Icon7;
        private string _Menu3Icon8;
        protected string _Menu3Icon9;
        protected string _ReturnErrorStr;
        protected int _scheduleCount;
        protected ObservableCollection<Grouping<string, ScheduleItem>> _schedulesByDate;
        protected ObservableCollection<Grouping<string, ScheduleItem>> _schedulesByEmp;
        protected string _SchWeeklyTotalHrs;
        protected string _SelectedColorDay1;
        protected string _SelectedColorDay2;
        protected string _SelectedColorDay3;
        protected string _SelectedColorDay4;
        protected string _SelectedColorDay5;
        protected string _SelectedColorDay6;
        protected string _SelectedColorDay7;
        private GroupValue _selectedGroupItem1;
        private GroupValue _selectedGroupItem2;
        private GroupValue _selectedGroupItem3;
        private GroupValue _selectedGroupItem4;
        private GroupValue _selectedGroupItem5;
        private GroupValue _selectedGroupItem6;
        private GroupValue _selectedGroupItem7;
        private GroupValue _selectedGroupItem8;
        protected PickerItem _SelectedSchPicker;
        protected string _SelectedTSBtn2;
        protected string _SelectedTSBtnColor1;
        protected string _SelectedTSBtnColor2;
        protected string _SelectedTSBtnColor3;
        protected string _SelectedTSBtnColor4;
        /// <summary>
        /// These flags show the up and down arrows of the two menu lists.
        /// </summary>
        protected bool _ShowMenu2ArrowDown;
        protected bool _ShowMenu2ArrowUp;
        protected bool _ShowMenu3ArrowDown;
        protected bool _ShowMenu3ArrowUp;
        protected string _StartofDateWeek1;
        protected string _StartofDateWeek2;
        protected string _StartofDateWeek3;
        protected string _StartofDateWeek4;
        protected string _StartofDateWeek5;
        protected string _StartofDateWeek6;
        protected string _StartofDateWeek7;
        protected string _StartofWeekDate1;
        protected string _StartofWeekDate2;
        protected string _StartofWeekDate3;
        protected string _StartofWeekDate4;
        protected string _StartofWeekDate5;
        protected string _StartofWeekDate6;
        protected string _StartofWeekDate7;
        private string _SupName;
        #endregion

        private List<FenteRio.Data.Models.PayPeriodModel.PayPeriod> _DashBoardPayPeriodObjList;
        private List<FenteRio.Data.Models.TimesheetModel.TimesheetDetail> _DashBoardTimesheetSummaryList;
        private ObservableCollection<Schedule> _SchedulesByEmployee;
        protected PickerItem _selectedEmp;
        private Models.HomeModel.MenuItem _selectedMenuItem;
        protected DateTime _ViewPTOStartDate;
        protected DateTime _ViewPTOEndDate;
        protected ObservableCollection<FenteRio.Data.Models.PayCodeModel.PayCode> _scheduleTemplate;
        protected Dictionary<string, string> _CalendarDate;
        protected List<SingleDateSchedule> _SelectedScheduleList;
        protected ObservableCollection<Grouping<string, SingleDateSchedule>> _SelectedScheduleGrouped;
        protected Dictionary<string, bool> _SelectedDateDict;
        protected string _SelectedDateString;
        /// <summary>
        /// The only mode flag that starts true. The request list opens in regular mode, before any
        /// of the select, approve, decline or undo flags below is set.
        /// </summary>
        protected bool _isRegularMode = true;
        protected bool _isSelectMode;
        protected bool _isApproveMode;
        protected bool _isDeclineMode;
        protected bool _isUndoMode;
        protected bool _isUndoSelectedMode;
        protected bool _IsShowApproveOption;
        protected bool _isLoadingCalendar;
        protected bool _ShowCalendarRecord;
        protected bool _isShowPopUp;
        protected bool _isShowPopUp_PTONote;
        protected string _EmployeeCommentNote;
        protected string _SupervisorCommentNote;
        protected List<PickerItem> _PTODetailStatusPickerList;
        protected ObservableCollection<PickerItem> _StatusList;
        protected PickerItem _selectedStatus;
        protected TimeOffRequest _selectedLongPressItem;
        private bool _hasEmployeeProfile;
        private bool _IsAndroidOriOS;
        private ObservableCollection<Models.HomeModel.MenuItem> _MenuItems2;
        private ObservableCollection<Models.HomeModel.MenuItem> _MenuItems3;
        private ImageSource _ImgBarCode;
        private bool _ShownMyBadge;
        private ImageSource _EmpImageTemp;
        private Models.HomeModel.MenuItem myteamItem;
        private Models.HomeModel.MenuItem messageItem;
        private Models.HomeModel.MenuItem settingItem;
        /// <summary>
        /// The action that ConfirmSelectedRequests asks about and that SaveRequests sends as an
        /// int. It has to be set before either of them runs.
        /// </summary>
        protected ScheduleRequestStatus pStatus;
        private int EnableBeaconScanCounter;
        private int DashBoardTapCount;
        /// <summary>
        /// A public field, not a property, so changing it raises no property change.
        /// </summary>
        public bool isStopDashboardTimeClock;
        protected DateTime fstartDate;
        protected DateTime fendDate;

        /// <summary>
        /// The approval level that SaveRequests passes to SaveTimeOffRequest with every save of
        /// requests.
        /// </summary>
        public int ApprovalLevel { get; set; }
        public bool IsEnableMultiLevelScheduleApproval { get; set; }
        public bool IsEnablePayCodeReqStatusChangeBack { get; set; }
        // The dashboard's Self toggle stands for the employee profile, as in DashBoardLoadView.
        public bool IsEmployee { get { return IsDashBoardSelfSelected; } }
        /// <summary>
        /// Read from App on every get; this class has no setter for it.
        /// </summary>
        public List<App.FunctionKeyEnableStatus> AllFunctionKeyEnableStatus { get { return App.AllFunctionKeyEnableStatus; } }
        public ObservableCollection<Models.HomeModel.MenuItem> MenuItems2 { get { return _MenuItems2; } set { _MenuItems2 = value; OnPropertyChanged("MenuItems2"); } }
        public ObservableCollection<Models.HomeModel.MenuItem> MenuItems3 { get { return _MenuItems3; } set { _MenuItems3 = value; OnPropertyChanged("MenuItems3"); } }
        public ImageSource ImgBarCode { get { return _ImgBarCode; } set { _ImgBarCode = value; OnPropertyChanged("ImgBarCode"); } }
        public bool ShownMyBadge { get { return _ShownMyBadge; } set { _ShownMyBadge = value; OnPropertyChanged("ShownMyBadge"); } }
        public ImageSource EmpImageTemp { get { return _EmpImageTemp; } set { _EmpImageTemp = value; OnPropertyChanged("EmpImageTemp"); } }


        /// <summary>
        /// An auto property with no OnPropertyChanged: a bound view sees a new value only when it
        /// reads the property again. LoadCurrentPasscodeSetting fills it.
        /// </summary>
        public string SelectedPasscodeText { get; set; }

        public void LoadCurrentPasscodeSetting()
        {
            // Only the PASSCODE login method gives On. Any other stored value, such as the
            // password method, gives Off.
            if(App.Context.Settings.nLoginMethod == (int)LoginMethod.PASSCODE)
            {
                SelectedPasscodeText = AppResources.On;
            }
            else
            {
                SelectedPasscodeText = AppResources.Off;
            }
        }

        #region Commands
        public ICommand OnTapCommand { get; set; }
        public ICommand ReconnectCommand { get; set; }
        public ICommand PostOfflinePunchesCommand { get; set; }
        public ICommand DashBoardLoadView { get; set; }
        public ICommand DashBoardToolBtnAction { get; set; }
        public ICommand DashBoardPage2SwitchBtnAction { get; set; }
        public ICommand SelectedTSBtnAction { get; set; }
        public ICommand TSClockInOut { get; set; }
        public ICommand TSDetailAction { get; set; }
        public ICommand RequestPTOAction { get; set; }
        public ICommand Menu2Button { get; set; }

        /// <summary>
        /// A function key tapped in the employee (pEmployeeMenu) or manager menu list runs that
        /// menu's command with the key's 1-based position, as the menu buttons do.
        /// </summary>
        public void MenuItemTapped(bool pEmployeeMenu, Models.HomeModel.MenuItem pItem)
        {
            // The tapped item's 0-based index is turned into the 1-based text the menu button
            // commands take. For example, the third item of MenuItems2 gives "3". An item that is
            // not in the list gives IndexOf -1, so "0" is sent.
            var items = pEmployeeMenu ? MenuItems2 : MenuItems3;
            (pEmployeeMenu ? Menu2Button : Menu3Button).Execute((items.IndexOf(pItem) + 1).ToString());
        }
        public ICommand Menu3Button { get; set; }
        public ICommand ClosePopUP { get; set; }
        public ICommand SelectedDayAction { get; set; }
        public ICommand OpenNoteAction { get; set; }
        #endregion

        /// <summary>
        /// Chooses the list by the Self toggle (IsEmployee). When it is on, only the employee list
        /// (MenuItems2) changes; when it is off, only the manager list (MenuItems3) changes. It is
        /// virtual, so a derived view model can change this choice.
        /// </summary>
        public virtual void EnableMenuItems(bool bEnabling, FenteRio.Models.HomeModel.MenuItem pSelectedMenuItem)
        {
            if (this.IsEmployee) //employee
            {
                this.EnableEmployeeMenuItems(bEnabling, pSelectedMenuItem);
            }
            else //manager
            {
                this.EnableUserMenuItems(bEnabling, pSelectedMenuItem);
            }
        }

        /// <summary>
        /// Builds the "title;page" list of the dashboard tabs switched on in the settings, joined
        /// by commas, as the RefreshDashBoardTaps message expects. An empty string means no tab.
        /// The tab flags are first taken from the settings, as the settings page takes them: the
        /// first one switches tab 1 on when none is stored (DashBoardTap1Checked). The titles are
        /// those the settings page gives the tabs (MenuMDViewModel).
        /// </summary>
        public string LoadDashBoardTaps()
        {
            // The titles are set before the list is built, because each tab entry reads its title
            // from these properties.
            DashboardTap1TitleStr = AppResources.Attendance;
            DashboardTap2TitleStr = AppResources.PTO;
            DashboardTap3TitleStr = AppResources.Schedule;
            // The bindable flags mirror the stored settings. The checks below read
            // App.Context.Settings again, so the list follows the stored flags as they stand after
            // these assignments.
            DashBoardTap2Checked = App.Context.Settings.lDashBoardTap2;
            DashBoardTap3Checked = App.Context.Settings.lDashBoardTap3;
            DashBoardTap1Checked = App.Context.Settings.lDashBoardTap1;
            List<DashBoardTaps> taps = new List<DashBoardTaps>();
            if (App.Context.Settings.lDashBoardTap1)
                taps.Add(new DashBoardTaps() { ID = 1, DashBoardName = DashboardTap1TitleStr, DashBoardCommValue = "1" });
            if (App.Context.Settings.lDashBoardTap2)
                taps.Add(new DashBoardTaps() { ID = 2, DashBoardName = DashboardTap2TitleStr, DashBoardCommValue = "2" });
            if (App.Context.Settings.lDashBoardTap3)
                taps.Add(new DashBoardTaps() { ID = 3, DashBoardName = DashboardTap3TitleStr, DashBoardCommValue = "3" });
            // For example, with tabs 1 and 3 on the result is "Attendance;1,Schedule;3", using the
            // titles in the current language. With no tab on, string.Join over the empty list
            // gives "".
            DashBoardTapList = string.Join(",", taps.Select(t => t.DashBoardName + ";" + t.DashBoardCommValue));
            // Kept in DashBoardTapList before it is returned, so a page that subscribes later can
            // still read it.
            return DashBoardTapList;
        }

        /// <summary>
        /// The tab list LoadDashBoardTaps built last (null before), for a page that subscribes to
        /// RefreshDashBoardTaps after it was sent.
        /// </summary>
        public string DashBoardTapList { get; private set; }

        /// <summary>
        /// Reloads the dashboard panel of the given page for the profile the Self toggle selects.
        /// </summary>
        public async Task ReloadDashboardPanel(int pPageValue)
        {
            // Self on maps to ProfileType.Employee and Self off maps to ProfileType.Supervisor.
            // LoadDashBoard takes the profile type as an int, hence the cast.
            var profileTypeSelected = IsDashBoardSelfSelected ? ProfileType.Employee : ProfileType.Supervisor;
            await LoadDashBoard((int)profileTypeSelected, pPageValue);
        }

        /// <summary>
        /// Stores the beacon schedule window of the employee for the native auto punch, as
        /// App.InitializeBeacon does.
        /// </summary>
        private async Task GetEmployeeSchedule(DateTime startDate, DateTime endDate, string BeforeScheduleStart, string AfterScheduleStart, string BeforeScheduleEnd, string AfterScheduleEnd)
        {
            // Asks for the schedules of the signed-in employee (Profile.Employee.iSeq) between
            // startDate and endDate.
            var result = await App.Context.GetSchedulesByEmployee<Schedule>(startDate, endDate, App.Context.Profile.Employee.iSeq, true, true, true, null, 1);
            // Nothing is written unless the call succeeds, and _SchedulesByEmployee keeps its
            // previous list. On success with a null DataList, the field becomes null and no punch
            // information is written.
            if (result._errorCode == ErrorCodes.Sucess)
            {
                _SchedulesByEmployee = result.DataList;
                var lisSchedule = result.DataList;
                if (lisSchedule != null)
                {
                    // Each schedule is stored under a 1-based key. For example, two schedules
                    // write "Schedule1" and "Schedule2", each as "start~end", and then
                    // "ScheduleCounter" as "2".
                    int iCounter = 0;
                    foreach (Schedule aSchedule in lisSchedule)
                    {
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("Schedule" + (iCounter + 1).ToString(), aSchedule.tStartTime.ToString() + "~" + aSchedule.tEndTime.ToString());
                        iCounter++;
                    }
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("ScheduleCounter", iCounter.ToString());
                    // The four window strings are passed on unchanged, and only when a schedule
                    // list came back.
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeforeScheduleStart", BeforeScheduleStart);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AfterScheduleStart", AfterScheduleStart);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeforeScheduleEnd", BeforeScheduleEnd);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AfterScheduleEnd", AfterScheduleEnd);
                }
            }
        }

        /// <summary>
        /// Tries the connection again: the dashboard counts as offline while no auth token is held.
        /// </summary>
        private void Reconnect()
        {
            try
            {
                // Without a network connection nothing happens, and IsOffline keeps its value.
                if (CheckNetworkConnection())
                {
                    // Online means an auth token is held. With a network but no uAuthToken, the
                    // dashboard stays offline and LoadData is not called.
                    IsOffline = !(App.Context.Auth.uAuthToken.HasValue);
                    if (!IsOffline)
                        LoadData();
                }
            }
            catch (Exception ex)
            {
                // Errors are only posted; the user sees no message.
                PostError(ex);
            }
        }

        /// <summary>
        /// Sends the offline punches kept on the device and tells how many were sent.
        /// </summary>
        public async void PostOfflinePunches()
        {
            try
            {
                IsBusy = true;
                int successCount = await DependencyService.Get<ITools>().PostOfflinePunches();
                // IsBusy is cleared before the outcome is checked, so the busy indicator is down
                // when the message or alert shows.
                IsBusy = false;
                // Success is judged by how many offline punches are left, not by how many were
                // sent. For example, 3 sent and 0 left gives "3 " plus the uploaded message; 0
                // sent and 0 left gives the message alone. Any punch left gives the error alert,
                // even if some were sent.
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

        /// <summary>
        /// Counts the selected requests (or the long-pressed one) and asks the view to confirm the
        /// action pStatus names; with none selected the view shows the matching error.
        /// </summary>
        public virtual void ConfirmSelectedRequests()
        {
            try
            {
                // The selection is counted here and read again in SaveSelectedRequests. A change
                // between the confirmation and the save therefore changes what is saved.
                List<string> SelectedSchRecords = GetSelectedRequests();
                if (SelectedSchRecords.Count > 0)
                {
                    // Approve and Pending both lead to the approve confirmation. Any other pStatus
                    // sends no message at all.
                    if (pStatus == ScheduleRequestStatus.Approve || pStatus == ScheduleRequestStatus.Pending) MessagingCenter.Send(this, "ConfirmApprove", SelectedSchRecords.Count);
                    else if (pStatus == ScheduleRequestStatus.Decline) MessagingCenter.Send(this, "ConfirmDecline", SelectedSchRecords.Count);
                    else if (pStatus == ScheduleRequestStatus.Undo) MessagingCenter.Send(this, "ConfirmUndo", SelectedSchRecords.Count);
                }
                else
                {
                    // The same mapping applies when nothing is selected: Approve or Pending gives
                    // the approve error, and other statuses outside Decline and Undo send nothing.
                    if (pStatus == ScheduleRequestStatus.Approve || pStatus == ScheduleRequestStatus.Pending) MessagingCenter.Send(this, "SelectApproveError");
                    else if (pStatus == ScheduleRequestStatus.Decline) MessagingCenter.Send(this, "SelectDeclineError");
                    else if (pStatus == ScheduleRequestStatus.Undo) MessagingCenter.Send(this, "SelectUndoError");
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private List<string> GetSelectedRequests()
        {
            List<string> SelectedSchRecords = new List<string>();
            // With no grouped list the result is empty. ConfirmSelectedRequests then takes the
            // error path, and SaveSelectedRequests would send "".
            if (SelectedScheduleGrouped != null)
                foreach (var g in SelectedScheduleGrouped)
                    foreach (var item in g.GroupItems)
                    {
                        // The long-pressed request counts even when its IsSelected flag is off; it
                        // is matched by iScheduleSeq. An item is added once for each place it
                        // appears in the groups.
                        if (item.IsSelected || (selectedLongPressItem != null && selectedLongPressItem.iScheduleSeq == item.iScheduleSeq))
                            SelectedSchRecords.Add(item.iScheduleSeq.ToString());
                    }
            return SelectedSchRecords;
        }

        /// <summary>
        /// Saves the confirmed selection with pStatus and ApprovalLevel.
        /// </summary>
        public async void SaveSelectedRequests()
        {
            // The sequence numbers are joined by commas; for example, requests 12 and 15 give
            // "12,15".
            await SaveRequests(string.Join(",", GetSelectedRequests()));
        }

        /// <summary>
        /// Saves one request tapped in the list with pStatus and ApprovalLevel.
        /// </summary>
        public async void SaveSingleOnTapRequests(int scheduleSeq)
        {
            // A single request is sent as its number alone; for example, 42 gives "42".
            await SaveRequests(scheduleSeq.ToString());
        }

        private async Task SaveRequests(string pScheduleSeqs)
        {
            try
            {
                IsBusy = true;
                // Sends the sequence list, whether the network is connected, pStatus as an int,
                // the supervisor note, ApprovalLevel and false.
                var result = await App.Context.SaveTimeOffRequest(pScheduleSeqs, CheckNetworkConnection(), (int)pStatus, SupervisorCommentNote, ApprovalLevel, false);
                IsBusy = false;
                // Only ErrorCodes.OK counts as success. Any other code is passed to DisplayError
                // as it is, and the selection stays as it was.
                if (result._errorCode == ErrorCodes.OK)
                {
                    // The long-press item is cleared first so that a later GetSelectedRequests
                    // does not pick it up again. Then the view is told of the success,
                    // CancelAction runs, and refreshAfterStatus reloads the list.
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
                // IsBusy is cleared on failure too, so the busy indicator never stays up after an
                // exception.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        public ICommand ApproveSelectedAction { get; protected set; }
        public ICommand CalendarArrowClicked { get; protected set; }
        public Dictionary<string, string> CalendarDate { get { return this._CalendarDate; } set { this._CalendarDate = value; OnPropertyChanged("CalendarDate"); } }
        public ICommand CalendarSchStatusAction { get; set; }
        public ICommand CancelAction { get; protected set; }
        public ICommand CloseApproveOption { get; protected set; }
        public ICommand DeclineSelectedAction { get; protected set; }
        public string EmployeeCommentNote
        {
            get
            {
                return _EmployeeCommentNote;
            }
            set
            {
                _EmployeeCommentNote = value;
                OnPropertyChanged("EmployeeCommentNote");
            }
        }
        /// <summary>
        /// Sets IsEnabled on every employee menu item except pSelectedMenuItem, which is compared
        /// by reference and keeps its state. Nothing changes while the employee function key list
        /// or MenuItems2 is null.
        /// </summary>
        public void EnableEmployeeMenuItems(bool bEnabling, FenteRio.Models.HomeModel.MenuItem pSelectedMenuItem)
        {
            try
            {
                if (App.Context.FunctionKeyList.Employee != null && this.MenuItems2 != null)
                {
                    for (int i = 0; i < this.MenuItems2.Count; i++)
                    {
                        if (this.MenuItems2[i] != pSelectedMenuItem)
                        {
                            this.MenuItems2[i].IsEnabled = bEnabling;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.PostError(ex);
            }
        }
        /// <summary>
        /// Does the same on the manager list, MenuItems3, and is guarded by the user function key
        /// list.
        /// </summary>
        public void EnableUserMenuItems(bool bEnabling, FenteRio.Models.HomeModel.MenuItem pSelectedMenuItem)
        {
            try
            {
                if (App.Context.FunctionKeyList.User != null && this.MenuItems3 != null)
                {
                    for (int i = 0; i < this.MenuItems3.Count; i++)
                    {
                        if (this.MenuItems3[i] != pSelectedMenuItem)
                        {
                            this.MenuItems3[i].IsEnabled = bEnabling;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.PostError(ex);
            }
        }
        public bool IsApproveMode { get { return _isApproveMode; } set { _isApproveMode = value; this.OnPropertyChanged("IsApproveMode"); } }
        public bool IsDeclineMode { get { return _isDeclineMode; } set { _isDeclineMode = value; this.OnPropertyChanged("IsDeclineMode"); } }
        public bool isLoadingCalendar
        {
            get { return this._isLoadingCalendar; }
            set { this._isLoadingCalendar = value; OnPropertyChanged("isLoadingCalendar"); }
        }
        public bool IsRegularMode { get { return _isRegularMode; } set { _isRegularMode = value; this.OnPropertyChanged("IsRegularMode"); } }
        public bool IsSelectMode { get { return _isSelectMode; } set { _isSelectMode = value; this.OnPropertyChanged("IsSelectMode"); } }
        public bool IsShowApproveOption { get { return (_IsShowApproveOption); } set { _IsShowApproveOption = value; this.OnPropertyChanged("IsShowApproveOption"); } }
        public bool isShowPopUp
        {
            get
            {
                return _isShowPopUp;
            }
            set
            {
                _isShowPopUp = value;
                OnPropertyChanged("isShowPopUp");
            }
        }
        public bool isShowPopUp_PTONote
        {
            get
            {
                return _isShowPopUp_PTONote;
            }
            set
            {
                _isShowPopUp_PTONote = value;
                OnPropertyChanged("isShowPopUp_PTONote");
            }
        }
        public bool IsUndoMode { get { return _isUndoMode; } set { _isUndoMode = value; this.OnPropertyChanged("IsUndoMode"); } }
        public bool IsUndoSelectedMode { get { return _isUndoSelectedMode; } set { _isUndoSelectedMode = value; this.OnPropertyChanged("IsUndoSelectedMode"); } }
        public List<CommonUI.Controls.RensaLio.PickerItem> PTODetailStatusPickerList
        {
            get
            {
                return _PTODetailStatusPickerList;
            }
            set
            {
                _PTODetailStatusPickerList = value;
                OnPropertyChanged("PTODetailStatusPickerList");
            }
        }
        public ICommand SelectApproveAction { get; protected set; }
        public ICommand SelectDeclineAction { get; protected set; }
        public ICommand SelectedCalDateAction { get; set; }
        public Dictionary<string, bool> SelectedDateDict { get { return this._SelectedDateDict; } set { this._SelectedDateDict = value; OnPropertyChanged("SelectedDateDict"); } }
        public string SelectedDateString { get { return this._SelectedDateString; } set { this._SelectedDateString = value; this.OnPropertyChanged("SelectedDateString"); } }
        public ObservableCollection<Grouping<string, SingleDateSchedule>> SelectedScheduleGrouped { get { return this._SelectedScheduleGrouped; } set { this._SelectedScheduleGrouped = value; OnPropertyChanged("SelectedScheduleGrouped"); } }
        public List<SingleDateSchedule> SelectedScheduleList { get { return this._SelectedScheduleList; } set { this._SelectedScheduleList = value; this.OnPropertyChanged("SelectedScheduleList"); } }
        public CommonUI.Controls.RensaLio.PickerItem SelectedStatus
        {
            get
            {
                return _selectedStatus;
            }
            set
            {
                // Only the first assignment away from null skips the refresh. For example, null to
                // All sets the value without a reload, while All to Pending runs
                // refreshAfterStatus before the change notification. Assigning the same value does
                // nothing.
                bool init = true;
                if (_selectedStatus != value)
                {
                    // A previous value that is not null marks a user change. Going from a value to
                    // null also refreshes.
                    if (_selectedStatus != null) init = false;
                    _selectedStatus = value;
                    if (!init)
                    {
                        refreshAfterStatus();
                    }
                    OnPropertyChanged("SelectedStatus");
                }
            }
        }
        public bool ShowCalendarRecord
        {
            get
            {
                return this._ShowCalendarRecord;
            }
            set
            {
                this._ShowCalendarRecord = value;
                this.OnPropertyChanged("ShowCalendarRecord");
            }
        }
        public ObservableCollection<CommonUI.Controls.RensaLio.PickerItem> StatusList
        {
            get
            {
                return _StatusList;
            }
            set
            {
                _StatusList = value;
                OnPropertyChanged("StatusList");
            }
        }
        public string SupervisorCommentNote
        {
            get
            {
                return _SupervisorCommentNote;
            }
            set
            {
                _SupervisorCommentNote = value;
                OnPropertyChanged("SupervisorCommentNote");
            }
        }
        public ICommand UndoAction { get; protected set; }
        public string UndoButtonGridRow { get { return _UndoButtonGridRow; } set { _UndoButtonGridRow = value; this.OnPropertyChanged("UndoButtonGridRow"); } }
        public ICommand UndoSelectedAction { get; protected set; }
        public TimeOffRequest selectedLongPressItem
        {
            get
            {
                return this._selectedLongPressItem;
            }
            set
            {
                this._selectedLongPressItem = value;
                this.OnPropertyChanged("selectedLongPressItem");
            }
        }
        public ICommand AccountAction { get; set; }
        public ICommand EnableBeaconAdminAction { get; set; }
		public bool HasEmployeeProfile
        {
            get { return _hasEmployeeProfile; }
            set
            {
                _hasEmployeeProfile = value;
                OnPropertyChanged("HasEmployeeProfile");
            }
        }
		public bool IsAndroidOriOS
        {
            get { return _IsAndroidOriOS; }
            set
            {
                _IsAndroidOriOS = value;
                OnPropertyChanged("IsAndroidOriOS");
            }
        }
        public ICommand LegalStatementAction { get; set; }
        public ICommand PasscodeAction { get; set; }
        public ICommand PrivacyStatementAction { get; set; }
        public ICommand RefreshDBAction { get; set; }

        /// <summary>
        /// The MessagingCenter.Send calls of the view model pieces bind to this class. A message goes
        /// out under the sender's own type: Xamarin.Forms matches subscribers by the exact sender
        /// type, and MenuMDView listens to MenuMDViewModel, which runs this class's code as its own.
        /// </summary>
        protected static class MessagingCenter
        {
            /// <summary>
            /// Because this nested class shares its name, calls to MessagingCenter.Send inside this
            /// class and its subclasses resolve here rather than to Xamarin.Forms.MessagingCenter.
            /// The cast goes through object because a type parameter cannot be cast to a class type
            /// directly.
            /// </summary>
            public static void Send<TSender>(TSender sender, string message) where TSender : class
            {
                // Any other sender goes out under TSender, the compile-time type at the call site.
                // For `this` written in this class, that type is DashboardViewModel.
                if (sender is MenuMDViewModel)
                    Xamarin.Forms.MessagingCenter.Send((MenuMDViewModel)(object)sender, message);
                else
                    Xamarin.Forms.MessagingCenter.Send(sender, message);
            }

            public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
            {
                if (sender is MenuMDViewModel)
                    Xamarin.Forms.MessagingCenter.Send((MenuMDViewModel)(object)sender, message, args);
                else
                    Xamarin.Forms.MessagingCenter.Send(sender, message, args);
            }
        }

        /// <summary>
        /// A schedule row of the grouped lists (_schedulesByDate, _schedulesByEmp), with the image,
        /// the two group values and the absent flag that the row shows.
        /// </summary>
        public class ScheduleItem : Schedule
        {
            public ImageSource DisplayItemImage { get; set; }
            public bool IsShowImage { get; set; }
            public string cGroupValue1 { get; set; }
            public bool IsShowGroup1 { get; set; }
            public string cGroupValue2 { get; set; }
            public bool IsShowGroup2 { get; set; }
            public bool IsAbsentInSchedule { get; set; }
        }
        /// <summary>
        /// One tab entry of LoadDashBoardTaps: ID is 1 to 3, DashBoardName is the tab title, and
        /// DashBoardCommValue is the same number as text, placed after the ";" in the tab list.
        /// </summary>
        public class DashBoardTaps 
        {
            public int ID { get; set; }
            public string DashBoardName { get; set; }
            public string DashBoardCommValue { get; set; }
        }

        /// <summary>
        /// A request row of SelectedScheduleGrouped. GetSelectedRequests reads its IsSelected flag
        /// and its iScheduleSeq.
        /// </summary>
        public class SingleDateSchedule : TimeOffRequest
        {
            public string ScheduleDetail { get; set; }
            public bool IsSelected { get; set; }
            public bool IsHighLight { get; set; }
            public string NoteIcon { get; set; }
        }
    }
}
