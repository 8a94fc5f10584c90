// Members the MenuMDViewModel pieces and MenuMDView use that neither the pieces nor
// DashboardViewModel declare. MenuMDViewModel derives from DashboardViewModel, whose code the pieces
// are an older copy of, so the dashboard's members serve it. Here: the constructor, the backing
// fields of .5's function-key properties (another FunctionKey type than the dashboard's), and
// members written from their uses, a few from SettingsMDViewModel.
using CommonUI.Controls.RensaLio;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using FunctionKeyModel = FenteRio.Data.Models.FunctionKeyModel;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        private string _EnableDefaultTeam;
        /// <summary>
        /// Some list fields start as empty collections. _GroupList, _LanguageList and _payCycleList
        /// have no initializer, so a picker bound to them sees null until its property is assigned.
        /// </summary>
        private ObservableCollection<PickerItem> _ExportScheduleReminderList = new ObservableCollection<PickerItem>();
        private ObservableCollection<PickerItem> _GroupList;
        private bool _IsShowEnableAutoBeaconPunchAlert;
        private ObservableCollection<PickerItem> _LanguageList;
        /// <summary>
        /// These fields use the FunctionKeyModel.FunctionKey alias from the using directives. Code
        /// that moves keys between them and DashboardViewModel's function-key members has to
        /// convert, because the two types are distinct.
        /// </summary>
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
        private FunctionKeyModel.FunctionKey _Menu3Fuckey10;
        private FunctionKeyModel.FunctionKey _Menu3Fuckey11;
        private FunctionKeyModel.FunctionKey _Menu3Fuckey12;
        private FunctionKeyModel.FunctionKey _Menu3Fuckey9;
        private ObservableCollection<Models.HomeModel.MenuItem> _MenuItems1;
        private ObservableCollection<PickerItem> _PageList = new ObservableCollection<PickerItem>();
        private ObservableCollection<PickerItem> _employeeDisplayList = new ObservableCollection<PickerItem>();
        private ObservableCollection<PickerItem> _groupDisplayList = new ObservableCollection<PickerItem>();
        private ObservableCollection<PickerItem> _payCycleList;
        private ObservableCollection<PickerItem> _payPeriodList = new ObservableCollection<PickerItem>();
        private string _registeredAsString;
        private SingleDateSchedule _CalendarSelectedRecordToCheck;
        private PickerItem _selectedEmployeeDisplay;
        private PickerItem _selectedGroupDisplay;
        private PickerItem _selectedPage;
        private PickerItem _selectedPayCycle;

        /// <summary>
        /// DashboardViewModel's constructor sets the start state and the commands. The approval
        /// commands that MenuMDViewModel.StatusPopupAndApproval declares again are handed over from it.
        /// </summary>
        public MenuMDViewModel(INavigation navigation) : base(navigation)
        {
            // The base constructor has already run when these lines execute, so each base command
            // exists. The members that MenuMDViewModel declares again hide the base ones. Bindings
            // and calls against this type would therefore reach null commands without these
            // assignments. After them, both names point at the same command objects.
            SelectApproveAction = base.SelectApproveAction;
            SelectDeclineAction = base.SelectDeclineAction;
            CancelAction = base.CancelAction;
            UndoSelectedAction = base.UndoSelectedAction;
            UndoAction = base.UndoAction;
            ApproveSelectedAction = base.ApproveSelectedAction;
            DeclineSelectedAction = base.DeclineSelectedAction;
            CloseApproveOption = base.CloseApproveOption;
            CalendarSchStatusAction = base.CalendarSchStatusAction;
        }

        // The approve and decline commands confirm through this piece's SelectApproveActionc.
        public override void ConfirmSelectedRequests()
        {
            // ConfirmSelectedRequests is virtual. Any caller that holds this object as a
            // DashboardViewModel reaches this override, so confirmation always runs
            // SelectApproveActionc instead of the base version.
            SelectApproveActionc();
        }

        /// <summary>
        /// Plain auto-properties like these raise no PropertyChanged. A value set after the view
        /// has bound is not shown until the binding is refreshed some other way.
        /// </summary>
        public string Version { get; set; }
        public bool isMaster { get; set; }
        public bool isDetail { get; set; }
        // Set when the user leaves the menu for the dashboard; the view reopens the menu on return.
        public bool LeftToDashboardPage { get; set; }
        // The employee (View2) and manager (View3) menus, as DashboardViewModel's self toggle.
        public bool View2 { get { return DashBoardView2; } }
        public bool View3 { get { return DashBoardView3; } }
        public string EnableOCR { get; set; }
        /// <summary>
        /// Both wrappers return App's task without awaiting it. Callers await App's own work, and
        /// its exceptions reach them unchanged.
        /// </summary>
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
        /// <summary>
        /// ConfigListViewMenuItem has no initializer and is null until assigned.
        /// </summary>
        private List<Models.HomeModel.MenuItem> ConfigListViewMenuItem;
        public string ConfirmLogout { get; set; }
        public string DataIntegrityCheck { get; set; }
        public string DefaultSelections { get; set; }
        public string DisplayFormats { get; set; }
        public string Employee { get; set; }
        /// <summary>
        /// Each list setter replaces the whole collection and notifies the view. Adding or removing
        /// items in the existing collection is reported instead through ObservableCollection's own
        /// change events.
        /// </summary>
        public ObservableCollection<PickerItem> EmployeeDisplayList
        {
            get { return _employeeDisplayList; }
            set
            {
                _employeeDisplayList = value;
                OnPropertyChanged("EmployeeDisplayList");
            }
        }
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
        public string GenerateMyBadge { get; set; }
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
        public string HomePage { get; set; }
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
        /// <summary>
        /// MenuItems1 follows the same pattern as the list properties: replacing the collection
        /// raises "MenuItems1", and changes to its contents are reported by the collection itself.
        /// </summary>
        public ObservableCollection<Models.HomeModel.MenuItem> MenuItems1 { get { return _MenuItems1; } set { _MenuItems1 = value; OnPropertyChanged("MenuItems1"); } }
        public string Options { get; set; }
        public ObservableCollection<PickerItem> PageList
        {
            get { return _PageList; }
            set
            {
                _PageList = value;
                OnPropertyChanged("PageList");
            }
        }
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
        /// <summary>
        /// The setter saves settings only when the old selection was not null. The first
        /// assignment, which fills the picker on load, therefore does not save. Assigning the same
        /// value again does nothing. For example, null→A notifies only; A→B notifies and calls
        /// SaveSettings; B→B does nothing; B→null notifies and saves.
        /// </summary>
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
        /// <summary>
        /// Same rule as SelectedEmployeeDisplay: the first non-null selection only notifies, and
        /// later changes also call SaveSettings.
        /// </summary>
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
        /// <summary>
        /// Same rule: the initial selection from null does not save, and each later change does.
        /// </summary>
        public PickerItem SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                if (_selectedPage != value)
                {
                    bool saveSetting = (_selectedPage == null) ? false : true;
                    _selectedPage = value;
                    OnPropertyChanged("SelectedPage");
                    if (saveSetting)
                        SaveSettings();
                }
            }
        }
        /// <summary>
        /// Same rule: SaveSettings runs only when a pay cycle was already selected before this
        /// change.
        /// </summary>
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
        public string UseGpsTracking { get; set; }
    }
}
