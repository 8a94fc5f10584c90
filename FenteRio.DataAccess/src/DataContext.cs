/*
 * Holds the app-wide state of the mobile data layer on a single instance: authentication and
 * profile objects, settings, cached group, employee, lockout and reason lists, scanning buffers,
 * layout values and GPS state, mostly as public fields and pass-through properties. The
 * constructor that takes a connection builds a local accessor and a server accessor over this same
 * instance and publishes it through the static self field. The initialization methods hand off to
 * the local accessor, and InitializingDataContext loads the clock profile, function keys, system
 * settings and groups in that order. Timesheet fields are built lazily from a comma-separated list
 * on the access record. GPS tracking starts one position listener, which writes the latest
 * coordinates into Session.
 */
using Microsoft.AppCenter.Crashes;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.AccessModel;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.ConfigModel;
using FenteRio.Data.Models.Base.EmployeeModel;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.Base.GroupModel;
using FenteRio.Data.Models.Base.MyCompanyModel;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.Base.ProvisionModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.SettingModel;
using FenteRio.Data.Models.Base.SystemSettingModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.HRFieldsModel;
using FenteRio.Data.Models.HRUserOptionsModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.SessionModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using TimesheetField = FenteRio.Data.Models.TimesheetModel.TimesheetField;
using MobileAuthentication = FenteRio.Data.Models.Base.AuthenticationModel.MobileAuthentication;
using ClockAuthentication = FenteRio.Data.Models.AuthenticationModel.ClockAuthentication;
using HRAuthentication = FenteRio.Data.Models.AuthenticationModel.HRAuthentication;
using EmployeeGroup = FenteRio.Data.Models.Base.GroupModel.EmployeeGroup;
using Group = FenteRio.Data.Models.GroupModel.Group;
using GroupAccess = FenteRio.Data.Models.GroupModel.GroupAccess;
using GroupEmployee = FenteRio.Data.Models.GroupModel.GroupEmployee;
using GroupValue = FenteRio.Data.Models.GroupModel.GroupValue;
using Employee = FenteRio.Data.Models.EmployeeModel.Employee;
using GroupLinkage = FenteRio.Data.Models.GroupModel.GroupLinkage;
using GroupLinkageDetails = FenteRio.Data.Models.GroupModel.GroupLinkageDetails;
using MobileProfile = FenteRio.Data.Models.Base.ProfileModel.MobileProfile;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        public static DataContext self;

        /// <summary>
        /// Plain pass-through to _auth, which starts as a new object rather than null, so reading
        /// Auth needs no null check unless something assigns null to it.
        /// </summary>
        public MobileAuthentication Auth
        {
            get
            {
                return _auth;
            }
            set
            {
                _auth = value;
            }
        }

        public MobileFunctionKey FunctionKeyList
        {
            get
            {
                return _functionKeyList;
            }
            set
            {
                _functionKeyList = value;
            }
        }

        /// <summary>
        /// Its backing field _hRAuth is public, so code can change the HR authentication either
        /// through this property or directly on the field; both refer to the same object.
        /// </summary>
        public HRAuthentication HRAuth
        {
            get
            {
                return _hRAuth;
            }
            set
            {
                _hRAuth = value;
            }
        }

        /// <summary>
        /// As with HRAuth, the backing field _provisioning is public, so this property and the
        /// field always share one value.
        /// </summary>
        public Provisioning Provisioning
        {
            get
            {
                return _provisioning;
            }
            set
            {
                _provisioning = value;
            }
        }

        public HRConfig HRConfig
        {
            get
            {
                return _hRConfig;
            }
            set
            {
                _hRConfig = value;
            }
        }

        public SystemSetting SystemSettings
        {
            get
            {
                return _systemSettings;
            }
            set
            {
                _systemSettings = value;
            }
        }

        public MyCompanyConfig MyCompanyConfig
        {
            get
            {
                return _myCompanyConfig;
            }
            set
            {
                _myCompanyConfig = value;
            }
        }
        /// <summary>
        /// Base addresses of the central services for production and staging; they are public,
        /// non-readonly fields, so they can be reassigned at run time.
        /// </summary>
        public string CentralProductionWebApiUri = "https://services.central.example/NOVACentralServices/api";
        public string CentralStagingWebApiUri = "https://sta-services.central.example/NOVACentralServices/api";

        /// <summary>
        /// Production, staging and demo base addresses of the main web API.
        /// </summary>
        public string ProductionWebApiUri = "https://services.hcm.example";
        public string StagingWebApiUri = "https://services-qa.hcm.example";
        public string DemoWebApiUri = "https://services-demo.hcm.example";

        /// <summary>
        /// Production and staging base addresses of the self-service web app's API.
        /// </summary>
        public string ProductionHCMAppWebApiUri = "https://selfservice.hcm.example";
        public string StagingHCMAppWebApiUri = "https://hrqa.hcm.example";

        /// <summary>
        /// Every model field in this block is created by its initializer, so a fresh context holds
        /// empty objects and empty collections rather than nulls.
        /// </summary>
        public Registration Registration = new Registration();
        private MobileAuthentication _auth = new MobileAuthentication();
        private MobileFunctionKey _functionKeyList = new MobileFunctionKey();

        public ClockAuthentication ClockAuth = new ClockAuthentication();
        public FenteRio.Data.Models.ProfileModel.ClockProfile ClockProfile = new FenteRio.Data.Models.ProfileModel.ClockProfile();
        /// <summary>
        /// An ObservableCollection raises change notifications when items are added or removed, so
        /// bound views update as keys are loaded.
        /// </summary>
        public ObservableCollection<FunctionKey> ClockFunctionKeyList = new ObservableCollection<FunctionKey>();

        public HRAuthentication _hRAuth = new HRAuthentication();

        public Provisioning _provisioning = new Provisioning();
        public HrTenant HRTenant = new HrTenant();
        private HRConfig _hRConfig = new HRConfig();
        public PayrollConfig PayrollConfig = new PayrollConfig();
        private SystemSetting _systemSettings = new SystemSetting();

        public Session Session = new Session();

        private MyCompanyConfig _myCompanyConfig = new MyCompanyConfig();

        /// <summary>
        /// Field-like events; they are null while nothing is subscribed, so raising them needs a
        /// null-conditional invoke.
        /// </summary>
        public event EventHandler PropertyChange;
        public event EventHandler SettingChange;
        public event EventHandler ConnAuthChange;

        #region Scanning Event
        /// <summary>
        /// Three separate scan notifications, one general and two for the multi-employee group and
        /// punch flows, each with its own string buffer below so the captures of one flow do not
        /// overwrite another's.
        /// </summary>
        public event EventHandler ScanningCapture;
        public event EventHandler ScanningCapture_MEMPGRPX;
        public event EventHandler ScanningCapture_PUNCH;

        /// <summary>
        /// The scan buffers start as empty strings, not null, so comparing or testing their length
        /// needs no null check.
        /// </summary>
        public string ScanningCapturedData = "";

        public string QRCodeGroupValue = "";

        public bool IsQRCodeScanning = false;

        public string ScanningCapturedData_MEMPGRPX = "";

        /// <summary>
        /// Active_Punch and Active_MultiEmpGrpx both start false; they are independent flags, and
        /// this class sets neither of them.
        /// </summary>
        public bool Active_Punch = false;

        public bool Active_MultiEmpGrpx = false;

        public string ScanningCapturedData_PUNCH = "";
        #endregion

        /// <summary>
        /// Use delegate types specific to the keystore instead of EventHandler, so subscribers
        /// receive their own argument types.
        /// </summary>
        public event KeystoreEncryptionEventHandler KeystoreEncryptionEvent;
        public event KeystoreDecryptionEventHandler KeystoreDecryptionEvent;

        /// <summary>
        /// Observable caches of groups, employees and reason codes, each starting empty; replacing
        /// an item list in place keeps existing bindings, whereas assigning a new collection does
        /// not notify anyone bound to the old one.
        /// </summary>
        public ObservableCollection<EmployeeGroup> EmployeeGroups = new ObservableCollection<EmployeeGroup>();
        public ObservableCollection<Group> Groups = new ObservableCollection<Group>();
        public ObservableCollection<GroupAccess> GroupAccessList = new ObservableCollection<GroupAccess>();
        public ObservableCollection<GroupEmployee> GroupEmployeeList = new ObservableCollection<GroupEmployee>();
        public ObservableCollection<GroupValue> GroupValueList = new ObservableCollection<GroupValue>();
        public ObservableCollection<Employee> EmployeeList = new ObservableCollection<Employee>();
        public ObservableCollection<Reason> ReasonCodeList = new ObservableCollection<Reason>();

        /// <summary>
        /// Unlike the collections around it, CascadeGroupLinkage has no initializer and is null
        /// until assigned, so readers must check it before enumerating.
        /// </summary>
        public ObservableCollection<GroupLinkage> CascadeGroupLinkage;
        public GlobalLockout GlobalLock = new GlobalLockout();
        public ObservableCollection<EmployeeLockout> EmployeeLockoutList = new ObservableCollection<EmployeeLockout>();
        public ObservableCollection<LockoutSchedule> LockoutScheduleList = new ObservableCollection<LockoutSchedule>();
        public ObservableCollection<PayPolicy> PayPolicyList = new ObservableCollection<PayPolicy>();

        public ObservableCollection<GroupLinkage> GroupLinkage = new ObservableCollection<GroupLinkage>();
        public ObservableCollection<GroupLinkageDetails> GroupLinkageDetails = new ObservableCollection<GroupLinkageDetails>();
        public ObservableCollection<GroupValue> CurrentGroupLocationList = new ObservableCollection<GroupValue>();
        public ObservableCollection<GroupValue> CurrentEmployeeGroupLocationList = new ObservableCollection<GroupValue>();

        /// <summary>
        /// Starts at -1 until a linkage type is assigned.
        /// </summary>
        public int nGroupLinkageType = -1;
        public List<int> GroupList = new List<int>();
        public string DataSyncStatusChange = "";
        public string TimeZoneOffset = "";

        public bool TimeRecordModified;
        public NetworkConnectionStatus NetWorkConnection;
        public AuthenticationStatus Authentication;

        public bool ReloadPage = false;
        public bool IsPadBackBtn = true;
        public int BackIconPad = 25;
        public int HamnurgerPad = 75;

        public bool GetEmployeeListWait = false;
        /// <summary>
        /// Zero until a timeout is configured.
        /// </summary>
        public double HttpClientTimeout = 0;
        public bool IsNotSuccessRefreshDB = false;
        public string ToolbarRightItemText = "";
        private const int MaxBatchSize = 1000;

        public int PendingUploadPunchCount = 0;

        /// <summary>
        /// Null until a task is assigned; awaiting a null Task throws, so callers must check it
        /// first.
        /// </summary>
        public Task GetEmployeeListTask;

        /// <summary>
        /// Both accessors are created only by the constructor that takes a connection; after the
        /// parameterless constructor they stay null, and every initialization method below would
        /// then throw.
        /// </summary>
        private LocalAccess _localAccess;
        private ServerAccess _serverAccess;

        public float TextSizeScale = 1f;
        public bool lClockGroupSearchInProcessing = false;
        public int ExpenseLastFocus = 0;
        public int ExpenseDetailRecordAmount = 0;

        public bool LocationMode = false;
        /// <summary>
        /// Defaults to the staging value of the Environment enumeration until it is set.
        /// </summary>
        public FenteRio.Data.Enumerations.Environment Environment = FenteRio.Data.Enumerations.Environment.JalvotroStaging;

        public int nOverrideAccessTime = 0;

        public string WebApiUriForSendPunchNotification = "";
        public int TitleBarPadLeft = 0;
        public int TitleBarPadRight = 0;
        #region Geofence Location Variable
        public bool IsMainPage = false;
        public bool IsDashBoard = false;
        public bool isCreateOrRefreshDBs = false;
        public bool Geofencing = false;
        /// <summary>
        /// Defaults to five minutes.
        /// </summary>
        public double nMininumElapsedTimeInMinutes = 5;
        #endregion

        #region GPS Variable
        /// <summary>
        /// Set to true by SetGPSLocationTracking when any employee, user or clock-profile setting
        /// needs location. That method never sets it back to false.
        /// </summary>
        public bool bEnableGPSTracking = false;
        /// <summary>
        /// Assigned from CrossGeolocator.Current in the constructor that takes a connection; it is
        /// null after the parameterless one, and SetGPSLocationTracking checks for that.
        /// </summary>
        public IGeolocator PositionLocator;
        /// <summary>
        /// Guard that stops a second StartListeningAsync call and a second attachment of the
        /// position handlers once tracking is running.
        /// </summary>
        public bool bRunningLocationTrackingListenner = false;
        public string MobileVerionNumber = "";
        #endregion

        #region Notification Properties

        public string NotificationToken;
        #endregion

        private string _password = "";
        private MobileProfile _profile = new MobileProfile();
        private MobileAccess _access = new MobileAccess();
        private Setting _settings = new Setting();
        
        public ObservableCollection<PayCycleDescription> PayCycleDescriptions = new ObservableCollection<PayCycleDescription>();
        public string AutotimeStatus = "";

        /// <summary>
        /// Decides which access record, User or Employee, supplies the timesheet field list when
        /// TimesheetFields is rebuilt.
        /// </summary>
        public ProfileType CurrentProfileType { get; set; }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        public string AppVersion { get; set; }

        public AppType AppType { get; set; }

        /// <summary>
        /// Cache behind TimesheetFields; it is filled on demand by SetTimesheetFieldsInContext.
        /// </summary>
        private ObservableCollection<TimesheetField> _timesheetFields;
        public ObservableCollection<TimesheetField> TimesheetFields
        {
            get
            {
                // Rebuilds when the cache is null or empty. If the access record yields no fields,
                // the result stays empty and every read parses the list again.
                if (_timesheetFields == null || _timesheetFields.Count == 0)
                {
                    SetTimesheetFieldsInContext();
                }
                return _timesheetFields;
            }
            set { _timesheetFields = value; }
        }

        public FenteRio.Data.Models.Base.ProfileModel.MobileProfile Profile
        {
            get
            {
                return _profile;
            }
            set
            {
                _profile = value;
            }
        }

        public FenteRio.Data.Models.Base.AccessModel.MobileAccess Access
        {
            get
            {
                return _access;
            }
            set
            {
                _access = value;
            }
        }

        public FenteRio.Data.Models.Base.SettingModel.Setting Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
            }
        }

        /// <summary>
        /// Static, so one logger serves every context; the constructor that takes a connection
        /// points an NTLog logger at the newest context so that logging reads its settings.
        /// </summary>
        public static INLog Logger { get; set; }

        /// <summary>
        /// Produces the employee's display name in two steps: first the cached cName from the
        /// profile, then, if the server lookup returns data, a name formatted from first and last
        /// name in the current language. If the lookup throws, the error is posted and the cached
        /// name, or "" when the profile has no employee, is returned.
        /// </summary>
        public async Task<string> GetProfileEmployeeFullName()
        {
            string _FullName = "";
            try
            {
                if (this.Profile.Employee != null)
                {
                    _FullName = this.Profile.Employee.cName;
                }
                // Awaited after the fallback is set, so a failed or empty response still leaves a
                // usable name from the cached profile.
                DataResponse<FenteRio.Data.Models.EmployeeModel.EmployeeProfile> DataResponse = await this.GetEmployeeProfileBySeq();
                if (DataResponse != null && DataResponse.Data != null)
                {
                    // Replaces the fallback completely; the first and last names are handed to
                    // Tools together with Settings.cLanguage, which decides how the two parts are
                    // combined.
                    _FullName = Tools.GetEmployeeNameDisplayString(((FenteRio.Data.Models.Base.EmployeeModel.EmployeeProfile)DataResponse.Data).cFirstName, ((FenteRio.Data.Models.Base.EmployeeModel.EmployeeProfile)DataResponse.Data).cLastName, this.Settings.cLanguage);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return _FullName;
        }

        #region DataContext
        public DataContext()
        {
        }

        /// <summary>
        /// pVersion and pDeviceType are passed only to LocalAccess. The order matters:
        /// SetServerUriFromSetting runs while both accessors are still null, and LocalAccess and
        /// ServerAccess each receive this instance, so they share all of its fields.
        /// </summary>
        public DataContext(SQLiteAsyncConnection pConnection, string pVersion = "", DeviceType pDeviceType = DeviceType.Other)
        {
            PositionLocator = CrossGeolocator.Current;
            SetServerUriFromSetting();
            _localAccess = new LocalAccess(this, pConnection, pVersion, pDeviceType);
            _serverAccess = new ServerAccess(this);
            // The static self always points to the most recently built context that was given a
            // connection. The parameterless constructor leaves self, the accessors and the locator
            // unset. The log reads its settings from the same context.
            self = this;
            if (Logger is NTLog oLog) oLog.Context = this;
        }
        #endregion

        #region Initialization Methods
        /// <summary>
        /// Hands off to the local accessor, so it needs the constructor that takes a connection to
        /// have run.
        /// </summary>
        public async Task InitializeContext()
        {
            await _localAccess.InitializeContext();
        }

        public async Task InitRegistrationContext()
        {
            await _localAccess.InitRegistrationContext();
        }
        public async Task InitSettingsContext()
        {
            await _localAccess.InitSettingsContext();
        }
        #endregion

        #region Data Methods
        /// <summary>
        /// Overwrites the cache directly, bypassing the TimesheetFields setter, using whatever
        /// CurrentProfileType holds at call time.
        /// </summary>
        public void SetTimesheetFieldsInContext()
        {
            _timesheetFields = GetTimesheetFields(CurrentProfileType).DataList;
        }

        /// <summary>
        /// Loads the four sets in sequence. Because all four awaits share one try block, an
        /// exception in one step skips every later step; it is posted and not rethrown, so the
        /// caller cannot tell that loading stopped part way.
        /// </summary>
        public async Task InitializingDataContext()
        {
            try
            {
                await GetClockProfile();

                await GetFunctionKey();

                await GetSystemSetting();

                await GetGroup();
            }
            catch (Exception e)
            {
                Tools.PostError(e);
            }
        }

        /// <summary>
        /// Turns the comma-separated field list of the current access record into TimesheetField
        /// objects, each with a DataType code and a required flag. If Access is null, it returns
        /// EmptyList; if anything throws while parsing, it returns InvalidTimesheetFieldsField;
        /// otherwise it returns Success with the built list.
        /// </summary>
        public DataResponseList<TimesheetField> GetTimesheetFields(ProfileType pProfileType)
        {
            DataResponseList<TimesheetField> pResponse = Tools.GetDefaultResponseList<TimesheetField>();
            ObservableCollection<TimesheetField> pList = new ObservableCollection<TimesheetField>();

            // Access starts as a new object, so the EmptyList branch is taken only after Access
            // has been assigned null.
            if (this.Access != null)
            {
                try
                {
                    List<string> pFields = new List<string>();
                    // ProfileType.User reads the User record, and every other profile type reads
                    // the Employee record. If the chosen record is null, pFields stays empty and
                    // the method still reports Success, with an empty DataList.
                    if (pProfileType == ProfileType.User)
                    {
                        if (this.Access.User != null)
                        {
                            // The split does not trim: "LOCATIONCODE, SHIFT" gives "LOCATIONCODE"
                            // and " SHIFT", and the leading space goes on to the parser. A null
                            // cTimesheetFields throws here and ends in the catch block.
                            pFields = this.Access.User.cTimesheetFields.Split(',').ToList();
                        }
                    }
                    else
                    {
                        if (this.Access.Employee != null)
                        {
                            pFields = this.Access.Employee.cTimesheetFields.Split(',').ToList();
                        }
                    }

                    foreach (string cField in pFields)
                    {
                        // Upper-casing lets a lower-case entry such as "locationcode" match
                        // LOCATIONCODE; the parse result decides the switch case below.
                        FenteRio.Data.Enumerations.TimesheetField pField = FenteRio.Data.Enumerations.EnumParser.ParseEnum<FenteRio.Data.Enumerations.TimesheetField>(cField.ToUpper());

                        TimesheetField pTimesheetField = new TimesheetField();
                        pTimesheetField.FieldEnum = pField;
                        // Only LOCATIONCODE and LOCATIONSEQ are marked required. An enum value
                        // with no case here is still added, with the default DataType and
                        // IsRequired of a new TimesheetField, and a field named twice in the list
                        // is added twice.
                        switch (pField)
                        {
                            case FenteRio.Data.Enumerations.TimesheetField.LOCATIONCODE:
                                pTimesheetField.DataType = 4;
                                pTimesheetField.IsRequired = true;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.LOCATIONSEQ:
                                pTimesheetField.DataType = 1;
                                pTimesheetField.IsRequired = true;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.DEPARTMENTCODE:
                                pTimesheetField.DataType = 4;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.DEPARTMENTSEQ:
                                pTimesheetField.DataType = 4;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.GROUPCODE1:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.GROUPCODE2:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.GROUPCODE3:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.GROUPCODE4:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.GROUPCODE5:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.GROUPCODE6:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.USER7:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.INTIN:
                                pTimesheetField.DataType = 3;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.INTOUT:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.OUTTIN:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.OUTTOUT:
                                pTimesheetField.DataType = 2;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.SHIFT:
                                pTimesheetField.DataType = 1;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.DENOM:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PAYPOLICY:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.DENOMCODE:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.JOBCODE:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.OUTREASON:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PAYCYCLE:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.COMMENTS:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.EXPCODE:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.HOURLIMIT:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.JOBSEQ:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.LATEREASON:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PAYPOLICYSEQ:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PUNCHSTATUS:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.LATEINMINUTES:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.INREASON:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.EARLYREASON:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.REVIEW:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.STATUS:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PUNCHSOURCE:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PAYCODE:
                                pTimesheetField.DataType = 0;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PUNCHTYPE:
                                pTimesheetField.DataType = 1;
                                pTimesheetField.IsRequired = false;
                                break;
                            case FenteRio.Data.Enumerations.TimesheetField.PUNCHUSER:
                                pTimesheetField.DataType = 1;
                                pTimesheetField.IsRequired = false;
                                break;
                        }
                        pList.Add(pTimesheetField);
                    }
                    // The list is attached only after every entry has parsed. An exception part
                    // way through never reaches this line, so no partial list is returned.
                    pResponse.DataList = pList;

                    Tools.SetDataResponseList(ref pResponse, ErrorCodes.Success, Interfaces.GetHubAutoTimeTimesheetFields);
                }
                catch (Exception ex)
                {
                    // The error is reported under the ParseMobileProfile interface, while the
                    // success path above uses GetHubAutoTimeTimesheetFields.
                    Tools.SetDataResponseList(ref pResponse, ErrorCodes.InvalidTimesheetFieldsField, Interfaces.ParseMobileProfile);
                    Tools.PostError(ex);
                }
            }
            else
            {
                Tools.SetDataResponseList(ref pResponse, ErrorCodes.EmptyList, Interfaces.ParseMobileProfile);
            }

            return pResponse;
        }
        #endregion

        #region GPS Methods
        public void InitializeGPS()
        {
            var pLocator = CrossGeolocator.Current;    
        }


        /// <summary>
        /// Decides whether location is needed and, if it is, starts one position listener. The
        /// checks run in order, employee flags, then user flags, then the clock profile, and each
        /// later check runs only while bEnableGPSTracking is still false. Being async void, it
        /// cannot be awaited by callers, so every exception is caught and posted here.
        /// </summary>
        public async void SetGPSLocationTracking()
        {
            try
            {
           
                // With LocationMode false, nothing is checked and no listener starts, whatever the
                // profile flags say.
                if (this.LocationMode == true)
                {
                        // Any one of the four employee flags is enough to turn tracking on.
                        if (this.Auth?.MobileAccess?.Employee != null)
                        {
                            if (this.Auth.MobileAccess.Employee.lEnabledGPSEmpTracking == true || this.Auth.MobileAccess.Employee.lEnablePunchLocation == true || this.Auth.MobileAccess.Employee.lEnableGPSTransfer == true || this.Auth.MobileAccess.Employee.lEnableGPSLockout == true)
                            {
                                this.bEnableGPSTracking = true;
                            }
                        }

                        if (this.bEnableGPSTracking == false)
                        {
                            // The user record is checked with three flags; lEnablePunchLocation is
                            // not among them.
                            if (this.Auth?.MobileAccess?.User != null)
                            {
                                if (this.Auth.MobileAccess.User.lEnableGPSLockout == true || this.Auth.MobileAccess.User.lEnableGPSTransfer == true || this.Auth.MobileAccess.User.lEnabledGPSEmpTracking == true)
                                {
                                    this.bEnableGPSTracking = true;
                                }
                            }
                        }

                        if (this.bEnableGPSTracking == false)
                        {
                            // The clock profile needs its master lGPSLocationTracking flag and at
                            // least one of the three location uses; the master flag alone does not
                            // turn tracking on.
                            if (this.ClockProfile != null)
                            {
                                if (this.ClockProfile.lGPSLocationTracking == true)
                                {
                                    if (this.ClockProfile.lLocationLockout == true || this.ClockProfile.lAutoGrpXOnLocation == true || this.ClockProfile.lLocationDataForPunch == true)
                                    {
                                        this.bEnableGPSTracking = true;
                                    }
                                }
                            }
                        }

                        if (this.bEnableGPSTracking == true)
                        {
                            // The running flag prevents a second start and a second subscription
                            // of the handlers; without it, each call would add another pair of
                            // handlers and every position would be processed more than once.
                            if (this.bRunningLocationTrackingListenner == false && this.PositionLocator != null)
                            {
                                // Asks for updates at least 50 seconds apart with a minimum
                                // distance of zero, so movement alone does not limit them, and
                                // with the heading included.
                                await this.PositionLocator.StartListeningAsync(new TimeSpan(0, 0, 50), 0, true);

                                // Handlers are attached only after the start has completed, so a
                                // start that throws leaves no handlers attached and the running
                                // flag still false.
                                this.PositionLocator.PositionChanged += Current_PositionChanged;
                                this.PositionLocator.PositionError += Current_PositionError;

                                this.bRunningLocationTrackingListenner = true;
                            }
                        }
                }
            }
            catch (Exception ex) { Tools.PostError(ex); }
        }

        private void Current_PositionError(object sender, PositionErrorEventArgs e)
        {
            try
            {

            }
            catch (Exception ex) { Tools.PostError(ex); }
        }

        /// <summary>
        /// Stores the newest fix in Session as "latitude,longitude" with the time it arrived; a
        /// null position clears both values.
        /// </summary>
        private void Current_PositionChanged(object sender, PositionEventArgs e)
        {
            try
            {
                if (e.Position != null)
                {
                    // Under a culture that uses a decimal comma, 45.5 formats as "45,5". The comma
                    // becomes a dot so it cannot be confused with the separator: 45,5 and -73,6
                    // become "45.5,-73.6".
                    string cLatLon = e.Position.Latitude.ToString();
                    if (cLatLon.IndexOf(",") >= 0)
                    {
                        cLatLon = cLatLon.Replace(",", ".");
                    }

                    string cLonLat = e.Position.Longitude.ToString();
                    if (cLonLat.IndexOf(",") >= 0)
                    {
                        cLonLat = cLonLat.Replace(",", ".");
                    }

                    this.Session.GPSLastLocation = cLatLon + "," + cLonLat;
                    // Local device time, not UTC.
                    this.Session.GPSLastUpdated = System.DateTime.Now;
                }
                else
                {
                    this.Session.GPSLastLocation = "";
                    // DateTime.MinValue marks "no fix" alongside the empty location string.
                    this.Session.GPSLastUpdated = System.DateTime.MinValue;
                }
            }
            catch (Exception ex) { Tools.PostError(ex); }
        }

        #endregion
    }
}
