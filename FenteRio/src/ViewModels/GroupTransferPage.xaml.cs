/*
 * Backs the group transfer page. It is a view model holding twenty group-slot texts, tab colours,
 * lockout and message flags, and GPS geofencing state, and each bindable property raises
 * PropertyChanged under its own name. The constructor selects the Input tab and copies the
 * employee's GPS lockout and auto-transfer flags. It starts geofencing only when location tracking
 * is on and at least one of those flags is set. InitGeoFencing reads the last GPS fix, then either
 * locks punching out with an error message or fetches the location's group list, keeping its first
 * entry as the nearest group and, with auto-transfer, as the group value. InputClickAction and
 * ScanClickAction switch tabs through SetTabSelected, and the scan command also messages the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using PortableResources.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace FenteRio.ViewModels
{
    public partial class GroupTransferViewModel : BaseViewModel
    {
        #region Attributes
        public bool ScheduleLockout = false;
        private List<EmployeeGroup> EmpHomeGrp;
        /// <summary>
        /// Twenty slot indices, one per group slot numbered 1 to 20 like the GroupText properties,
        /// each starting at -1; ReasonCodeIndex below starts at -1 the same way.
        /// </summary>
        private int Group1Index = -1;
        private int Group2Index = -1;
        private int Group3Index = -1;
        private int Group4Index = -1;
        private int Group5Index = -1;
        private int Group6Index = -1;
        private int Group7Index = -1;
        private int Group8Index = -1;
        private int Group9Index = -1;
        private int Group10Index = -1;
        private int Group11Index = -1;
        private int Group12Index = -1;
        private int Group13Index = -1;
        private int Group14Index = -1;
        private int Group15Index = -1;
        private int Group16Index = -1;
        private int Group17Index = -1;
        private int Group18Index = -1;
        private int Group19Index = -1;
        private int Group20Index = -1;
        private int ReasonCodeIndex = -1;
        private string cGroupCodes = "";
        /// <summary>
        /// Twenty empty strings, one per group slot, so any index from 0 to 19 can be read as a
        /// string without a null check.
        /// </summary>
        private string[] cGroups = new string[20] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Field initialisers run before the constructor body, so this copies the system's GPS
        /// group number once, at construction; later changes to SystemSettings are not reflected
        /// here.
        /// </summary>
        public int GeoFencingGroup = App.Context.SystemSettings.nGPSGroupNumber;
        public string DistanceType = "M";
        public int GeoFencingIndex;
        public int GeoFencingNearestGroupNumber;
        public string GeoFencingGroupValue;
        public bool GeoFencingGroupSelectable;
        /// <summary>
        /// Set only by InitGeoFencing when lEnableGPSLockout is on and the location group list is
        /// not empty: true when AutoTransfer is on, false otherwise; on every other path it keeps
        /// its default of false.
        /// </summary>
        public bool WillAutoTransfer;
        /// <summary>
        /// Filled by InitGeoFencing from the current location's group list; its first entry
        /// supplies GeoFencingNearestGroupNumber and, when auto-transfer applies,
        /// GeoFencingGroupValue. It is a plain field, so assigning it raises no change
        /// notification.
        /// </summary>
        public ObservableCollection<GroupValue> GeoFencingGroupPicker;
        public int GPSGroupNumber;
        /// <summary>
        /// Holds the last GPS fix as text; InitGeoFencing resets it to empty, fills it from the
        /// session, and splits it on commas into currentLocation.
        /// </summary>
        public string gpsString;

        /// <summary>
        /// These colours are looked up in the shared merged resource dictionary while the object is
        /// constructed, so each key must exist there and hold a Color for the cast to succeed;
        /// SetTabSelected swaps them between the Input and Scan tabs.
        /// </summary>
        public Color _selectedColor = (Color)CommonUI.App.MergedDictionary["TabSelected"];
        public Color _unSelectedColor = Color.FromHex("#C3C3C3");
        private Color _selectedTabTextColor = (Color)CommonUI.App.MergedDictionary["Link"];
        private Color _unSelectedTabTextColor = (Color)CommonUI.App.MergedDictionary["DefaultText"];
        private Color _selectedTabBackgroundColor = (Color)CommonUI.App.MergedDictionary["TabSelectedBackground"];
        private Color _unSelectedTabBackgroundColor = (Color)CommonUI.App.MergedDictionary["TabBackground"];
        /// <summary>
        /// Reset to false by InitGeoFencing each time it locks punching out.
        /// </summary>
        public bool PunchAlreadyClicked = false;
        private bool _IsLockout;
        private string _LockoutMsg = "";
        private bool _ShowLocation;
        /// <summary>
        /// Sized from the screen at construction: with a screen width of 400 the maximum width is
        /// 365, and with a screen height of 800 the maximum height is 540.
        /// </summary>
        private int _MaxWidth = CommonUI.App.ScreenWidth - 35;
        private int _MaxHeight = CommonUI.App.ScreenHeight - 260;
        private string _addressLine1;
        private string _addressLine2;
        private string _GroupText1;
        private string _GroupText2;
        private string _GroupText3;
        private string _GroupText4;
        private string _GroupText5;
        private string _GroupText6;
        private string _GroupText7;
        private string _GroupText8;
        private string _GroupText9;
        private string _GroupText10;
        private string _GroupText11;
        private string _GroupText12;
        private string _GroupText13;
        private string _GroupText14;
        private string _GroupText15;
        private string _GroupText16;
        private string _GroupText17;
        private string _GroupText18;
        private string _GroupText19;
        private string _GroupText20;
        private string _QtyGoodMsgText = "";
        private string _QtyScrapMsgText = "";

        /// <summary>
        /// _Page2 starts true, but the constructor's first call, SetTabSelected("Input"), flips it
        /// to false and Page1 to true, so a new instance opens on the Input page.
        /// </summary>
        private bool _Page1;
        private bool _Page2 = true;
        private Color _inputLineColor;
        private Color _inputTextColor;
        private Color _inputBackgroundColor;
        private Color _scanLineColor;
        private Color _scanTextColor;
        private Color _scanBackgroundColor;
        private string _cMessage;
        /// <summary>
        /// cMessage1 and cMessage2 are plain fields with no change notification; InitGeoFencing
        /// fills them with an error title and detail when it locks punching out.
        /// </summary>
        public string cMessage1;
        public string cMessage2;
        public Position MyPosition;
        public int ActiveGroup;
        public ObservableCollection<Reason> _reasonCodeMsgList;

        /// <summary>
        /// The constructor's parameter of the same name shadows this field and is stored in
        /// _navigation instead, so the constructor does not assign this field.
        /// </summary>
        public INavigation Navigation;
        public int EntryNr;

        public bool ShowAlertMessage;

        private bool isEnabledGroupLinkage = false;
        private bool isEnabledAdvanceGroupLinkage = false;

        private ObservableCollection<GroupLinkage> _groupLinkageDefinition;

        private ObservableCollection<GroupLinkage> _cascadeGroupLinkageDefinition;

        private ObservableCollection<TimesheetField> _fieldDefinition;

        private List<GroupValue> _selectedGroupValueList;

        private List<GroupValue> _selectedAllGroupValueList;


        private ObservableCollection<Group> _groupList;

        public bool isIOS { get; set; }

        /// <summary>
        ///     Input (input barcode) event receiving 
        /// </summary>
        public ICommand InputClickAction { get; protected set; }

        private bool _IsPunch;
        private bool _IsMessage;
        private bool _IsLoadingAddress;
        private string _CommentNote;
        private bool _IsShowNote;
        private bool _IsSubmitRule;
        private bool _IsOffline;

        /// <summary>
        ///     Scan (image barcode) event receiving 
        /// </summary>
        public ICommand ScanClickAction { get; protected set; }

        /// <summary>
        /// Raised by InitGeoFencing together with IsPunch when there is no GPS fix or no group for
        /// the location and lockout is on.
        /// </summary>
        public bool IsLockout
        {
            get
            {
                return _IsLockout;
            }
            set
            {
                _IsLockout = value;
                OnPropertyChanged("IsLockout");
            }
        }

        public string LockoutMsg
        {
            get
            {
                return _LockoutMsg;
            }
            set
            {
                _LockoutMsg = value;
                OnPropertyChanged("LockoutMsg");
            }
        }

        public bool ShowLocation
        {
            get
            {
                return _ShowLocation;
            }
            set
            {
                _ShowLocation = value;
                OnPropertyChanged("ShowLocation");

            }
        }

        /// <summary>
        /// Computed on every read with no backing field and no change notification. It is true only
        /// when the employee has GPS tracking, the app settings use GPS, an auth token exists and
        /// the device reports location mode on; any failed check returns false without querying the
        /// device.
        /// </summary>
        public bool ShowAddress
        {
            get
            {
                if (App.Context.Access.Employee.lGPSLocationTracking && App.Context.Settings.lUseGPS)
                {
                    if (App.Context.Auth.uAuthToken != null)
                    {
                        return DependencyService.Get<ITools>().GetLocationMode();
                    }
                }

                return false;
            }
        }

        public int MaxWidth
        {
            get
            {
                return _MaxWidth;
            }
            set
            {
                _MaxWidth = value;
                OnPropertyChanged("MaxWidth");
            }
        }

        public int 	MaxHeight
        {
            get
            {
                return _MaxHeight;
            }
            set
            {
                _MaxHeight = value;
                OnPropertyChanged("MaxHeight");
            }
        }
  
        public string AddressLine1
        {
            get
            {
                return _addressLine1;
            }
            set
            {
                _addressLine1 = value;
                OnPropertyChanged("AddressLine1");

            }
        }

        public string AddressLine2
        {
            get
            {
                return _addressLine2;
            }
            set
            {
                _addressLine2 = value;
                OnPropertyChanged("AddressLine2");
            }
        }

        /// <summary>
        /// Each GroupTextN property keeps its text in its own field and raises PropertyChanged with
        /// a name that must match the property exactly, or bound labels stop refreshing; slots 2 to
        /// 20 repeat this pattern.
        /// </summary>
        public string GroupText1
        {
            get
            {
                return _GroupText1;
            }
            set
            {
                _GroupText1 = value;
                OnPropertyChanged("GroupText1");
            }
        }

        public string GroupText2
        {
            get
            {
                return _GroupText2;
            }
            set
            {
                _GroupText2 = value;
                OnPropertyChanged("GroupText2");
            }
        }

        public string GroupText3
        {
            get
            {
                return _GroupText3;
            }
            set
            {
                _GroupText3 = value;
                OnPropertyChanged("GroupText3");
            }
        }

        public string GroupText4
        {
            get
            {
                return _GroupText4;
            }
            set
            {
                _GroupText4 = value;
                OnPropertyChanged("GroupText4");
            }
        }

        public string GroupText5
        {
            get
            {
                return _GroupText5;
            }
            set
            {
                _GroupText5 = value;
                OnPropertyChanged("GroupText5");
            }
        }

        public string GroupText6
        {
            get
            {
                return _GroupText6;
            }
            set
            {
                _GroupText6 = value;
                OnPropertyChanged("GroupText6");
            }
        }

        public string GroupText7
        {
            get
            {
                return _GroupText7;
            }
            set
            {
                _GroupText7 = value;
                OnPropertyChanged("GroupText7");
            }
        }

        public string GroupText8
        {
            get
            {
                return _GroupText8;
            }
            set
            {
                _GroupText8 = value;
                OnPropertyChanged("GroupText8");
            }
        }

        public string GroupText9
        {
            get
            {
                return _GroupText9;
            }
            set
            {
                _GroupText9 = value;
                OnPropertyChanged("GroupText9");
            }
        }

        public string GroupText10
        {
            get
            {
                return _GroupText10;
            }
            set
            {
                _GroupText10 = value;
                OnPropertyChanged("GroupText10");
            }
        }

        public string GroupText11
        {
            get
            {
                return _GroupText11;
            }
            set
            {
                _GroupText11 = value;
                OnPropertyChanged("GroupText11");
            }
        }

        public string GroupText12
        {
            get
            {
                return _GroupText12;
            }
            set
            {
                _GroupText12 = value;
                OnPropertyChanged("GroupText12");
            }
        }

        public string GroupText13
        {
            get
            {
                return _GroupText13;
            }
            set
            {
                _GroupText13 = value;
                OnPropertyChanged("GroupText13");
            }
        }

        public string GroupText14
        {
            get
            {
                return _GroupText14;
            }
            set
            {
                _GroupText14 = value;
                OnPropertyChanged("GroupText14");
            }
        }

        public string GroupText15
        {
            get
            {
                return _GroupText15;
            }
            set
            {
                _GroupText15 = value;
                OnPropertyChanged("GroupText15");
            }
        }

        public string GroupText16
        {
            get
            {
                return _GroupText16;
            }
            set
            {
                _GroupText16 = value;
                OnPropertyChanged("GroupText16");
            }
        }

        public string GroupText17
        {
            get
            {
                return _GroupText17;
            }
            set
            {
                _GroupText17 = value;
                OnPropertyChanged("GroupText17");
            }
        }

        public string GroupText18
        {
            get
            {
                return _GroupText18;
            }
            set
            {
                _GroupText18 = value;
                OnPropertyChanged("GroupText18");
            }
        }

        public string GroupText19
        {
            get
            {
                return _GroupText19;
            }
            set
            {
                _GroupText19 = value;
                OnPropertyChanged("GroupText19");
            }
        }      

        /// <summary>
        /// The last of the twenty slots, matching the twentieth entry of cGroups.
        /// </summary>
        public string GroupText20
        {
            get
            {
                return _GroupText20;
            }
            set
            {
                _GroupText20 = value;
                OnPropertyChanged("GroupText20");
            }
        }  

        /// <summary>
        /// Starts as an empty string rather than null, as does QtyScrapMsgText, so a bound label
        /// shows nothing until a value is assigned.
        /// </summary>
        public string QtyGoodMsgText
        {
            get
            {
                return _QtyGoodMsgText;
            }
            set
            {
                _QtyGoodMsgText = value;
                OnPropertyChanged("QtyGoodMsgText");
            }
        }  

        public string QtyScrapMsgText
        {
            get
            {
                return _QtyScrapMsgText;
            }
            set
            {
                _QtyScrapMsgText = value;
                OnPropertyChanged("QtyScrapMsgText");
            }
        } 

        /// <summary>
        /// SetTabSelected always sets Page1 and Page2 as a pair, one true and one false, so that
        /// call leaves only one of the Input and Scan pages flagged.
        /// </summary>
        public bool Page1
        {
            get
            {
                return _Page1;
            }
            set
            {
                _Page1 = value;
                OnPropertyChanged("Page1");
            }
        }

        public bool Page2
        {
            get
            {
                return _Page2;
            }
            set
            {
                _Page2 = value;
                OnPropertyChanged("Page2");
            }
        }

        /// <summary>
        /// The Input and Scan colour properties have no initial values; in this code they are
        /// written together by SetTabSelected, which the constructor calls first.
        /// </summary>
        public Color InputLineColor
        {
            get
            {
                return _inputLineColor;
            }
            set
            {
                _inputLineColor = value;
                OnPropertyChanged("InputLineColor");

            }
        }

        public Color InputTextColor
        {
            get
            {
                return _inputTextColor;
            }
            set
            {
                _inputTextColor = value;
                OnPropertyChanged("InputTextColor");
            }
        }

        public Color InputBackgroundColor
        {
            get
            {
                return _inputBackgroundColor;
            }
            set
            {
                _inputBackgroundColor = value;
                OnPropertyChanged("InputBackgroundColor");
            }
        }

        public Color ScanLineColor
        {
            get
            {
                return _scanLineColor;
            }
            set
            {
                _scanLineColor = value;
                OnPropertyChanged("ScanLineColor");

            }
        }

        public Color ScanTextColor
        {
            get
            {
                return _scanTextColor;
            }
            set
            {
                _scanTextColor = value;
                OnPropertyChanged("ScanTextColor");
            }
        }

        public Color ScanBackgroundColor
        {
            get
            {
                return _scanBackgroundColor;
            }
            set
            {
                _scanBackgroundColor = value;
                OnPropertyChanged("ScanBackgroundColor");
            }
        }

        public string cMessage
        {
            get
            {
                return _cMessage;
            }
            set
            {
                _cMessage = value;
                OnPropertyChanged("cMessage");
            }
        }

        private Color _bgColor = Color.FromHex("FFFFF");
        public Color bgColor
        {
            get
            {
                return _bgColor;
            }
            set
            {
                _bgColor = value;
                OnPropertyChanged("bgColor");
            }
        }

        /// <summary>
        /// Plain auto-properties: assigning them later raises no PropertyChanged, so bound views do
        /// not see values set after binding.
        /// </summary>
        public string cEmployeeId { get; set; }
        public string cEmployeeFullName { get; set; }
        public DateTime dDate { get; set; }
        public string cTime { get; set; }
        public ICommand PunchAction { get; set; }

        public bool IsPunch
        {
            get
            {
                return _IsPunch;
            }
            set
            {
                _IsPunch = value;
                OnPropertyChanged("IsPunch");
            }
        }

        /// <summary>
        /// Raises its own change notice before adjusting IsPunch, so listeners see IsMessage change
        /// first.
        /// </summary>
        public bool IsMessage
        {
            get
            {
                return _IsMessage;
            }
            set
            {
                _IsMessage = value;
                OnPropertyChanged("IsMessage");

                // Setting true also sets IsPunch to false, so this setter never leaves both
                // flagged; setting false leaves IsPunch as it was.
                if (_IsMessage)
                {
                    IsPunch = false;
                }
            }
        }

        public bool BackToMenu = true;


        /// <summary>
        /// GeoFencing, AutoTransfer and LockOut start true, but the constructor overwrites all
        /// three from the employee's access settings before InitGeoFencing reads them.
        /// </summary>
        public bool GeoFencing = true;
        public bool AutoTransfer = true;
        public bool LockOut = true;
        public bool IsLoadingAddress
        {
            get
            {
                return _IsLoadingAddress;
            }
            set
            {
                _IsLoadingAddress = value;
                OnPropertyChanged("IsLoadingAddress");
            }
        }

        public string CommentNote
        {
            get
            {
                return _CommentNote;
            }
            set
            {
                _CommentNote = value;
                OnPropertyChanged("CommentNote");
            }
        }

        public bool IsShowNote
        {
            get
            {
                return _IsShowNote;
            }
            set
            {
                _IsShowNote = value;
                OnPropertyChanged("IsShowNote");
            }
        }

        public bool IsSubmitRule
        {
            get
            {
                return _IsSubmitRule;
            }
            set
            {
                _IsSubmitRule = value;
                OnPropertyChanged("IsSubmitRule");
            }
        }

        public bool IsOffline
        {
            get
            {
                return _IsOffline;
            }
            set
            {
                _IsOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }

        public ObservableCollection<ScheduleTemplate> _Group;
        private PickerItem _nTemplateCode;
        private List<bool> _lDisplayGroup;
        private List<string> _GroupCaption;
        private bool _displayQtyGoodMsg;
        private bool _displayQtyScrapMsg;
        private bool _displayReasonCodeMsg;
        private GroupSearchViewModel _grpViewModel;
        private string _sReasonCode = "";
        private GroupValue _selectedGroupItem1;
        private GroupValue _selectedGroupItem2;
        private GroupValue _selectedGroupItem3;
        private GroupValue _selectedGroupItem4;
        private GroupValue _selectedGroupItem5;
        private GroupValue _selectedGroupItem6;
        private GroupValue _selectedGroupItem7;
        private GroupValue _selectedGroupItem8;
        private GroupValue _selectedGroupItem9;
        private GroupValue _selectedGroupItem10;
        private GroupValue _selectedGroupItem11;
        private GroupValue _selectedGroupItem12;
        private GroupValue _selectedGroupItem13;
        private GroupValue _selectedGroupItem14;
        private GroupValue _selectedGroupItem15;
        private GroupValue _selectedGroupItem16;
        private GroupValue _selectedGroupItem17;
        private GroupValue _selectedGroupItem18;
        private GroupValue _selectedGroupItem19;
        private GroupValue _selectedGroupItem20;
        private string _qtyGoodMsgCaption;
        private string _qtyScrapMsgCaption;
        private string _reasonCodeMsgCaption;
        private ObservableCollection<GroupValue> _groupListByScan;
        private bool _isIOS;
        private string _MenuTitle;
        private string _cEmployeeDetail;

        private ObservableCollection<PickerItem> _reasonCodePickerItemList;

        private PickerItem _selectedReasonCodePickerItem;

        private Reason _selectedReasonCode;

        /// <summary>
        /// Filled by InitGeoFencing by splitting the GPS text on commas; when the session has no
        /// location it is left as it was.
        /// </summary>
        public string[] currentLocation;
        public double currentLat;
        public double currentLon;
        public double lat;
        public double lon;
        public string TheLocation;
        public bool InsideHomeGroup;
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: the tab is selected first so the colour and page properties have values,
        /// then the employee flags are copied into LockOut and AutoTransfer, which both the
        /// geofencing decision and InitGeoFencing read.
        /// </summary>
        public GroupTransferViewModel(INavigation Navigation, FunctionKey pFunctionKeyObj)
        {
            SetTabSelected("Input");

            base.CheckNetworkStatusWithTemplateTypeOffLine();
            _navigation = Navigation;
            _functionKeyObj = pFunctionKeyObj;
            // These replace the field defaults of true; with both false, geofencing is skipped
            // below even when location tracking is on.
            LockOut = App.Context.Access.Employee.lEnableGPSLockout;
            AutoTransfer = App.Context.Access.Employee.lEnableGPSTransfer;

            // Device.OnPlatform takes its iOS, Android and Windows Phone values in that order, so
            // isIOS is true on iOS and on Windows Phone and false on Android.
            isIOS = Device.OnPlatform(true, false, true);
            InitializationData();


            // Sends the "Hamburger" message with this instance as sender to any subscriber
            // registered for that name on GroupTransferViewModel.
            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send<GroupTransferViewModel>(this, "Hamburger");
            });

            // Example: tracking on, lockout off and auto-transfer on gives GeoFencing true;
            // tracking off gives false whatever the other two flags are.
            if (App.Context.Access.Employee.lGPSLocationTracking == true)
            {
                if (LockOut == true || AutoTransfer == true)
                {
                    GeoFencing = true;
                }
                else
                {
                    GeoFencing = false;
                }
            }
            else
            {
                GeoFencing = false;
            }

            if (GeoFencing == true)
            {
                // InitGeoFencing is async and not awaited, so the constructor returns while the
                // GPS lookup is still running, and lockout state and GeoFencingGroupPicker can
                // change afterwards. IsLockout, LockoutMsg and IsPunch notify bindings when that
                // happens, while the plain fields do not; its own try/catch handles failures.
                InitGeoFencing();
            }

            ///Input Event Assignment
            InputClickAction = new Command(() =>
            {
                // Switches only the tab styling and pages; unlike the scan command it sends no
                // message.
                SetTabSelected("Input");
            });

            ///Scan Event Assignment
            ScanClickAction = new Command(() =>
            {
                SetTabSelected("Scan");
                // Scanning always fills the first entry (index 0). The page subscribes to the
                // "Entry" message to open the scanner.
                EntryNr = 0;
                Xamarin.Forms.MessagingCenter.Send<GroupTransferViewModel>(this, "Entry");
            });

        }
        #endregion

        #region Group
        /// <summary>
        /// Accepts exactly "Input" or "Scan", compared case-sensitively; any other string changes
        /// nothing. Each branch gives the chosen tab the selected line, background and text colours
        /// and the other tab the unselected set, then shows the matching page.
        /// </summary>
        public void SetTabSelected(string selectedTab)
        {
            // Check which tab selected
            // Set Properties
            if (selectedTab == "Input")
            {
                
                // Entry Line Color
                InputLineColor = _selectedColor;
                // Entry Background color
                InputBackgroundColor = _selectedTabBackgroundColor;
                // Entry Text color
                InputTextColor = _selectedTabTextColor;

                // Entry Line Color
                ScanLineColor = _unSelectedColor;
                // Entry Background color
                ScanBackgroundColor = _unSelectedTabBackgroundColor;
                // Entry Text color
                ScanTextColor = _unSelectedTabTextColor;

                Page1 = true;
                Page2 = false;

            }
            else if (selectedTab == "Scan")
            {
                // Entry Line Color
                InputLineColor = _unSelectedColor;
                // Entry Background color
                InputBackgroundColor = _unSelectedTabBackgroundColor;
                // Entry Text color
                InputTextColor = _unSelectedTabTextColor;

                // Entry Line Color
                ScanLineColor = _selectedColor;
                // Entry Background color
                ScanBackgroundColor = _selectedTabBackgroundColor;
                // Entry Text color
                ScanTextColor = _selectedTabTextColor;

                Page1 = false;
                Page2 = true;
            }

        }

        /// <summary>
        /// Runs in two stages: first it tries to get a GPS fix, then it either locks punching out
        /// or looks up the groups for the current location. Any exception in either stage is shown
        /// with a generic error and posted, leaving whatever flags were already set.
        /// </summary>
        private async Task InitGeoFencing()
        {
            try
            {
                // Cleared first so a fix from an earlier call cannot pass the empty check below.
                gpsString = "";
                bool gpsSetting;
                // The fix is requested only when the app setting, the employee's tracking flag and
                // the device's location mode all allow it; otherwise gpsString stays empty.
                if (App.Context.Settings.lUseGPS && App.Context.Access.Employee.lGPSLocationTracking && DependencyService.Get<ITools>().GetLocationMode())
                {
                    // Refreshes the session's last location, which is read on the next line, so
                    // this call must complete before GPSLastLocation is read.
                    await App.Context.SetGPSLocationInContext(0);
                    gpsString = App.Context.Session.GPSLastLocation;
                    if (gpsString != null)
                    {
                        // Splits the fix into parts at each comma; a null fix is turned into an
                        // empty string instead, so the check below treats it as no fix.
                        currentLocation = gpsString.Split(',');
                    }
                    else
                    {
                        gpsString = "";
                    }
                    // Records whether the device path was attempted, which picks the message text
                    // below.
                    gpsSetting = true;
                }
                else
                {
                    gpsSetting = false;
                }

                // LockOut was copied from lEnableGPSLockout in the constructor. So when the fix is
                // missing and lockout is off, the lockout check in the else branch fails too and
                // nothing further is set.
                if (string.IsNullOrWhiteSpace(gpsString) && LockOut == true)
                {
                    cMessage1 = AppResources.Error;
                    // Example: GPS allowed in settings, for the employee and on the device but no
                    // fix returned gives GPSDisableInDevice; GPS blocked by any of those three
                    // checks gives msgSwipenGo7.
                    cMessage2 = gpsSetting == true ? AppResources.GPSDisableInDevice : AppResources.msgSwipenGo7;
                    LockoutMsg = AppResources.PunchLockedOutMsg;
                    IsLockout = true;
                    IsPunch = true;
                    PunchAlreadyClicked = false;
                }
                else
                {
                    // Reads the employee flag directly rather than AutoTransfer, so the group
                    // lookup runs only for employees with GPS lockout enabled; auto-transfer alone
                    // never reaches it.
                    if (App.Context.Access.Employee.lEnableGPSLockout == true)
                    {
                        // The awaited result may be null or empty, and both cases lead to the
                        // lockout branch below.
                        GeoFencingGroupPicker = await App.Context.GetCurrentLocationGroupList(CheckNetworkConnection(), null);

                        //Check whether the var is null or not and also check whether group code list has any records or not.
                       if (GeoFencingGroupPicker == null || GeoFencingGroupPicker.Count() == 0)
                        {
                            // With no group for this location, punching is locked out; here
                            // cMessage2 carries the lockout text itself, unlike the no-fix case
                            // above.
                            if (LockOut == true)
                            {
                                cMessage1 = AppResources.Error;
                                cMessage2 = AppResources.PunchLockedOutMsg;

                                LockoutMsg = AppResources.PunchLockedOutMsg;
                                IsLockout = true;
                                IsPunch = true;
                                PunchAlreadyClicked = false;
                            }
                        }
                        else
                        {
                            // Only the first entry of the list is used, and it is stored as the
                            // nearest group number whether or not auto-transfer is on. Example: a
                            // list whose first item has iGroupNumber 3 sets
                            // GeoFencingNearestGroupNumber to 3.
                            GeoFencingNearestGroupNumber = GeoFencingGroupPicker.ToList()[0].iGroupNumber;

                            // With auto-transfer on, the first entry's value is also kept in
                            // GeoFencingGroupValue; with it off, only WillAutoTransfer is cleared
                            // and GeoFencingGroupValue keeps any earlier value.
                            if (AutoTransfer == true)
                            {
                                WillAutoTransfer = true;
                                GeoFencingGroupValue = GeoFencingGroupPicker.ToList()[0].cGroupValue;
                            }
                            else
                            {
                                WillAutoTransfer = false;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The user sees a generic message and the exception is passed to PostError; the
                // catch itself changes no lockout flags.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion
    }
}
