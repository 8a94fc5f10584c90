/*
 * Runs a single time-clock punch from a function key and reports the outcome to the view through
 * MessagingCenter. InitData has to run first: it fills cEmployeeSeq and sParam and, when
 * ShowLocation is set, turns the context's last GPS fix into MyPosition. CheckCurrentLocation may
 * then fill cGroupCodes, which RealPunch posts as the transfer group. Punch guards against double
 * taps, validates lockout while offline and refreshes GPS. It then either asks the view to decide
 * ("PunchWithoutLocation", "Confirm") or calls RealPunch. PunchAlreadyClicked and IsPunch form the
 * shared tap guard, and each path in RealPunch resets them.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using PortableResources.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace FenteRio.ViewModels
{
    /// <summary>
    /// Swipe'n'Go punch of the signed-in employee with a group profile (function keys 51 Swipe'n'Go,
    /// 52 in and 53 out). The map shows where the employee is; the punch goes through
    /// DataContext.PostPunches as GroupTransferViewModel's does, and the result is told to the
    /// view in cMessage1/cMessage2 with the "Message" message.
    /// </summary>
    public class SwipenGoViewModel : BaseViewModel
    {
        #region Fields
        private bool _ShowLocation;
        private bool _IsShowNote;
        private bool _IsSubmitRule;
        /// <summary>
        /// The punch button starts enabled. Punch disables it, and RealPunch and the error paths
        /// enable it again.
        /// </summary>
        private bool _IsPunch = true;
        private bool _IsOffline;
        private string _CommentNote = "";
        private string _AddressLine1;
        private Position _MyPosition;

        /// <summary>
        /// cMessage1 and cMessage2 are plain fields with no change notification. The view reads
        /// them when it receives "Message" or "Confirm".
        /// </summary>
        public string cMessage1;
        public string cMessage2;
        public string cEmployeeSeq = "";
        public string sParam = "";
        public string gpsString = "";
        /// <summary>
        /// cGroupCodes stays empty unless CheckCurrentLocation(true) finds a location group.
        /// RealPunch posts it exactly as it stands.
        /// </summary>
        public string cGroupCodes = "";
        /// <summary>
        /// PunchAlreadyClicked is set on entry to Punch so a second tap is ignored while a punch is
        /// in progress.
        /// </summary>
        public bool PunchAlreadyClicked;
        #endregion

        #region Constructor
        public SwipenGoViewModel(INavigation Navigation, FunctionKey pFunctionKeyObj)
        {
            _navigation = Navigation;
            _functionKeyObj = pFunctionKeyObj;
            // Device.OnPlatform takes the iOS, Android and WinPhone values in that order. isIOS is
            // therefore true on iOS and Windows Phone and false on Android.
            isIOS = Device.OnPlatform(true, false, true);

            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send<SwipenGoViewModel>(this, "Hamburger");
            });

            // The command wraps async void Punch, so the command returns before the punch
            // finishes. Punch catches its own exceptions for that reason.
            PunchAction = new Command(() => Punch());
        }
        #endregion

        #region Properties
        public bool ShowLocation { get { return _ShowLocation; } set { _ShowLocation = value; OnPropertyChanged("ShowLocation"); } }
        public bool IsShowNote { get { return _IsShowNote; } set { _IsShowNote = value; OnPropertyChanged("IsShowNote"); } }
        public bool IsSubmitRule { get { return _IsSubmitRule; } set { _IsSubmitRule = value; OnPropertyChanged("IsSubmitRule"); } }
        public bool IsPunch { get { return _IsPunch; } set { _IsPunch = value; OnPropertyChanged("IsPunch"); } }
        public bool IsOffline { get { return _IsOffline; } set { _IsOffline = value; OnPropertyChanged("IsOffline"); } }
        public string CommentNote { get { return _CommentNote; } set { _CommentNote = value; OnPropertyChanged("CommentNote"); } }
        public string AddressLine1 { get { return _AddressLine1; } set { _AddressLine1 = value; OnPropertyChanged("AddressLine1"); } }
        public Position MyPosition { get { return _MyPosition; } set { _MyPosition = value; OnPropertyChanged("MyPosition"); } }

        public ICommand OnTapCommand { get; set; }
        public ICommand PunchAction { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Sets up the punch of the function key: who punches (the signed-in employee) and, with
        /// location tracking on, where the employee is now (sent to the view as "MyPosition").
        /// </summary>
        public async Task InitData(FunctionKey pFunctionKeyObj)
        {
            if (_terminatePage)
            {
                return;
            }
            try
            {
                _functionKeyObj = pFunctionKeyObj;
                IsOffline = !CheckNetworkConnection();
                if (App.Context.Profile.Employee != null)
                {
                    // If the profile has no employee, cEmployeeSeq keeps its previous value, which
                    // is "" on a new instance.
                    cEmployeeSeq = App.Context.Profile.Employee.iSeq.ToString();
                }
                // A key with no group numbers gives "" instead of null.
                sParam = pFunctionKeyObj.cGroupNumbers ?? "";

                // ShowLocation has to be set before InitData is called. It defaults to false, so
                // without it no GPS work is done here.
                if (ShowLocation)
                {
                    IsBusy = true;
                    AddressLine1 = AppResources.Loading_GPS_information;
                    // Session.GPSLastLocation is read only after this await completes, so the
                    // parse below uses the refreshed value.
                    await App.Context.SetGPSLocationInContext(0);
                    IsBusy = false;
                    gpsString = App.Context.Session.GPSLastLocation;
                    Position position;
                    // If the text cannot be parsed, MyPosition keeps its old value and no
                    // "MyPosition" message is sent. Only the address line shows the error.
                    if (TryGetPosition(gpsString, out position))
                    {
                        MyPosition = position;
                        MessagingCenter.Send(this, "MyPosition");
                    }
                    else
                    {
                        AddressLine1 = AppResources.Error_retrieving_location;
                    }
                }
            }
            catch (Exception ex)
            {
                // IsBusy is cleared here because an exception thrown during the GPS await would
                // otherwise leave the busy indicator on.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// With GPS lockout on, finds the location group the employee stands in; none found means
        /// the punch is locked out ("Lockout"). With pSetGroup the group found is the one the
        /// punch transfers to.
        /// </summary>
        public async Task CheckCurrentLocation(bool pSetGroup)
        {
            try
            {
                GroupValue nearest = await App.Context.GetNearestLocationGroup(CheckNetworkConnection());
                if (nearest != null)
                {
                    AddressLine1 = nearest.cGroupDisplayText;
                    if (pSetGroup)
                    {
                        cGroupCodes = nearest.cGroupValue;
                    }
                }
                else if (App.Context.Access.Employee.lEnableGPSLockout)
                {
                    MessagingCenter.Send(this, "Lockout", AppResources.PunchLockedOutMsg);
                }
            }
            catch (Exception ex)
            {
                // Errors here are only posted. The user sees no message, and the punch flow is not
                // stopped.
                PostError(ex);
            }
        }

        /// <summary>
        /// The punch button: checks the lockout offline and the location, then punches or asks
        /// first when the location is missing ("Confirm").
        /// </summary>
        private async void Punch()
        {
            try
            {
                if (_terminatePage || PunchAlreadyClicked)
                    return;
                PunchAlreadyClicked = true;
                IsPunch = false;

                if (!CheckNetworkConnection())
                {
                    // Lockout is checked locally only when there is no connection. A result of 2
                    // sends ScheduleLockout and ends the punch; any other result continues.
                    int validationLockout = await DataAccess.Tools.ValidateLockOut(App.Context, App.Context.Profile.Employee.iSeq, App.Context.Access.Employee.cPayPolicies);
                    if (validationLockout == 2)
                    {
                        MessagingCenter.Send(this, "Lockout", AppResources.ScheduleLockout);
                        return;
                    }
                }

                // gpsString is cleared so that a location from an earlier punch is never posted
                // with this one.
                gpsString = "";
                if (App.Context.Settings.lUseGPS && DependencyService.Get<ITools>().GetLocationMode())
                {
                    if (App.Context.Access.Employee.lEnableGPSLockout || App.Context.Access.Employee.lEnablePunchLocation)
                    {
                        // A fresh fix is requested only when GPS lockout or punch location is
                        // enabled. Otherwise the cached Session.GPSLastLocation is used as it is.
                        App.Context.Session.GPSLastUpdated = DateTime.Now.AddMinutes(-5).AddSeconds(-3);
                        IsBusy = true;
                        await App.Context.SetGPSLocationInContext(0);
                        IsBusy = false;
                    }
                    gpsString = App.Context.Session.GPSLastLocation;
                }
                else
                {
                    // With GPS off in settings, or location mode off on the device, the stored
                    // location is cleared so that no stale value is posted.
                    App.Context.Session.GPSLastLocation = "";
                }

                // With no location: if punch location or lockout is required, the view decides and
                // the button is enabled again. If only tracking is on, the view is asked to
                // confirm with the msgNoGPS texts. With a location, or with none of these flags,
                // the punch is posted directly.
                if (string.IsNullOrWhiteSpace(gpsString) && (App.Context.Access.Employee.lEnablePunchLocation || App.Context.Access.Employee.lEnableGPSLockout))
                {
                    IsPunch = true;
                    PunchAlreadyClicked = false;
                    MessagingCenter.Send(this, "PunchWithoutLocation");
                }
                else if (string.IsNullOrWhiteSpace(gpsString) && App.Context.Access.Employee.lGPSLocationTracking)
                {
                    cMessage1 = AppResources.msgNoGPS1;
                    cMessage2 = AppResources.msgNoGPS2;
                    MessagingCenter.Send(this, "Confirm");
                }
                else
                {
                    await RealPunch(cEmployeeSeq, sParam, gpsString);
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                IsPunch = true;
                PunchAlreadyClicked = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Posts the punch of the function key for pEmployeeSeq with the transfer groups in
        /// cGroupCodes, and tells the result with "Message".
        /// </summary>
        public async Task RealPunch(string pEmployeeSeq, string pParam, string pGpsString)
        {
            try
            {
                // A mocked location blocks the punch only when GPS is on in settings and location
                // tracking is enabled for the employee. The button is enabled again before
                // returning.
                if (DependencyService.Get<ITools>().CheckMockedLocation() && App.Context.Settings.lUseGPS && App.Context.Access.Employee.lGPSLocationTracking)
                {
                    IsPunch = true;
                    PunchAlreadyClicked = false;
                    MessagingCenter.Send(this, "MockedLocation");
                    return;
                }

                IsBusy = true;
                IsOffline = false;
                // When offline, the auth token is cleared and IsOffline is set before posting.
                if (!CheckNetworkConnection())
                {
                    App.Context.Auth.uAuthToken = null;
                    IsOffline = true;
                }

                // The punch type defaults to "SG". Only PUNCH_IN changes it to "I" and PUNCH_OUT
                // to "O"; every other key code posts "SG".
                string punchType = "SG";
                switch (_functionKeyObj.nCode)
                {
                    case (int)FunctionKeyCode.PUNCH_IN:
                        punchType = "I";
                        break;
                    case (int)FunctionKeyCode.PUNCH_OUT:
                        punchType = "O";
                        break;
                }

                DateTime? ePunchDate = null;
                string punchDate = "";
                string timeZone = "";
                // Only with override access time is the device time sent, formatted as "MM/dd/yyyy
                // HH:mm:ss" in the invariant culture. Otherwise punchDate stays "" and ePunchDate
                // stays null.
                if (App.Context.Access.Employee.lOverrideAccessTime)
                {
                    ePunchDate = DateTime.Now;
                    punchDate = ePunchDate.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    var z = DependencyService.Get<ITools>().GetLocalTimeZone();
                    // If no local time zone is returned, timeZone stays "" and TimeZoneOffset
                    // keeps its old value.
                    if (z != null)
                    {
                        timeZone = z.Item2;
                        App.Context.TimeZoneOffset = z.Item1;
                    }
                }
                App.Context.AutotimeStatus = DependencyService.Get<ITools>().GetAutoTimeMode();
                string[] sCellTowerCoordinates = DependencyService.Get<ITools>().GetCellTowerData();
                App.Context.LocationMode = DependencyService.Get<ITools>().GetLocationMode();

                var webServiceResponse = await App.Context.PostPunches(pEmployeeSeq, "", false, punchType, cGroupCodes, punchDate, pGpsString, "", 3, sCellTowerCoordinates, "", "", "", "", _functionKeyObj.IsBaseOnPayCodeSchedule, (short)_functionKeyObj.nPayCode, "", CommentNote);
                IsBusy = false;

                int iSuccess = 0;
                // Successful entries are counted only when the response is OK and has a data list.
                // Any other response leaves iSuccess at 0 and falls to the error branches.
                if (webServiceResponse._errorCode == ErrorCodes.OK && webServiceResponse.DataList != null)
                {
                    iSuccess = webServiceResponse.DataList.Where(x => x.Success).Count();
                }

                if (iSuccess > 0)
                {
                    // The success time is the device time when ePunchDate was set. Otherwise it is
                    // GetAccessTime with the employee's time-zone text, falling back to
                    // DateTime.Now if that is null. It is shown as the culture's short date, a
                    // 12-hour time and the zone.
                    DateTime? dt = ePunchDate;
                    if (!dt.HasValue)
                    {
                        timeZone = App.Context.Access.Employee.cTimeZoneDescription;
                        dt = await App.Context.GetAccessTime();
                    }
                    DateTime dDate = dt.HasValue ? dt.Value : DateTime.Now;
                    cMessage1 = AppResources.Success;
                    cMessage2 = dDate.ToString("d") + " " + dDate.ToString("hh:mm:ss tt") + " " + timeZone;
                }
                else if (webServiceResponse._errorCode == ErrorCodes.SCHEDULELOCKOUT)
                {
                    cMessage1 = AppResources.Error;
                    cMessage2 = AppResources.ScheduleLockout;
                }
                else if (webServiceResponse._errorCode == ErrorCodes.MEALLOCKOUT)
                {
                    cMessage1 = AppResources.Error;
                    cMessage2 = AppResources.Meal_Lockout;
                }
                else if (webServiceResponse._errorCode == ErrorCodes.CONFIGURATIONISSUE)
                {
                    cMessage1 = AppResources.Error;
                    cMessage2 = webServiceResponse._errorDescription;
                }
                else
                {
                    cMessage1 = AppResources.Error;
                    // Unmapped errors show the service's description, or msgSwipeNgo3 when that
                    // description is empty.
                    cMessage2 = string.IsNullOrEmpty(webServiceResponse._errorDescription) ? AppResources.msgSwipeNgo3 : webServiceResponse._errorDescription;
                }

                // The tap guard is reset before "Message" is sent, so the view can allow the next
                // punch as soon as it shows the result.
                IsPunch = true;
                PunchAlreadyClicked = false;
                MessagingCenter.Send(this, "Message");
            }
            catch (Exception ex)
            {
                IsBusy = false;
                IsPunch = true;
                PunchAlreadyClicked = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Reads "latitude,longitude" as kept in Session.GPSLastLocation.
        /// </summary>
        private static bool TryGetPosition(string pPoint, out Position pPosition)
        {
            pPosition = new Position();
            if (string.IsNullOrWhiteSpace(pPoint))
                return false;
            // The text must split into exactly two comma-separated parts, each parsed in the
            // invariant culture. For example, "12.5, 34.25" gives Position(12.5, 34.25), while
            // "12,5,34,25" has four parts and fails. On any failure the out value is a default
            // Position.
            string[] points = pPoint.Split(',');
            double latitude, longitude;
            if (points.Length == 2 && double.TryParse(points[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out latitude) && double.TryParse(points[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
            {
                pPosition = new Position(latitude, longitude);
                return true;
            }
            return false;
        }
        #endregion
    }
}
