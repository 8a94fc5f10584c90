/*
 * Runs beacon-based and location-based time punching as a background Android service. OnCreate
 * stores the instance in the static self handle, registers a Bluetooth state receiver, then starts
 * GPS setup and beacon setup without awaiting either. SetBeaconScan loads the punch and tracking
 * beacon lists from the default shared preferences into static arrays. InitialBeaconScan then
 * builds a proximity manager whose nested listener classes pass detections to BeaconNearByStatus
 * or the tracking report. BeaconNearByStatus asks the shift and meal schedule checks whether a
 * punch is due, then posts a notification or lets ShowMessageAlert post the punch. Location
 * updates drive CheckDistance, geofence enter and leave requests and employee location reports,
 * with state shared through static fields and preference keys.
 */
using Android.App;
using Android.Media;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Bluetooth;
using Android.Graphics.Drawables;
using Android.Preferences;
using Android.Support.V4.App;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using Android.Locations;
using Location = Android.Locations.Location;
using Android.Gms.Maps.Model;
using PortableResources.Resources;
using System.Net.Http;
using System.Net.Http.Headers;
using SQLite;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.BeaconModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using Com.Syveza.Sdk.Android.Common;
using Com.Syveza.Sdk.Android.Common.Profile;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Configuration;
using Com.Syveza.Sdk.Android.Ble.Device;
using Com.Syveza.Sdk.Android.Ble.Exception;
using Com.Syveza.Sdk.Android.Ble.Manager;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple;

namespace FenteRio.Droid.PluginsHelp
{
    /// <summary>
    /// The class is registered as a service; MainActivity.BootReceiver starts it after a boot
    /// below API 26.
    /// </summary>
    [Service]//宣告為系統服務
    public class GeofenceService : JobIntentService, ILocationListener, IOnServiceReadyListener
    {
        /// <summary>
        /// Beacons count as punch beacons only when their Minor equals this value.
        /// InitialBeaconScan builds every punch region with it as the Minor, OnIBeaconsUpdated
        /// keeps only devices whose Minor text equals it, and OnRegionEntered accepts a punch
        /// region only when the region's Minor matches it.
        /// </summary>
        public static string OemCode = "48129";
        /// <summary>
        /// The one shared beacon scanner. It stays null until the first InitialBeaconScan rebuild,
        /// and every caller checks it for null. Each rebuild assigns a new manager here, so
        /// SetBeaconScan, CheckBeaconLastDetectTime and CheckEmployeeScheduleToInitialBeaconScan
        /// disconnect the current one before asking for a rebuild.
        /// </summary>
        public static IProximityManager proximityManager;
        /// <summary>
        /// Punch beacons flattened from the Multi* arrays, one entry per UUID and Major pair.
        /// SetBeaconScan rebuilds it on every call while beacon punch is on. InitialBeaconScan
        /// turns each entry into a region, and the listeners match detections against it by Major,
        /// serial number and UUID.
        /// </summary>
        public static List<BeaconNearBy> BeaconsNearBy = new List<BeaconNearBy>();
        /// <summary>
        /// Every beacon in the latest ranging update, whatever its Minor. OnIBeaconsUpdated clears
        /// it and refills it on each non-empty update. OnIBeaconLost and OnRegionAbandoned remove
        /// the first entry with the lost Major.
        /// </summary>
        public static List<BeaconNearBy> AllBeaconsNearBy = new List<BeaconNearBy>();
        /// <summary>
        /// The punch beacon being handled right now. BeaconNearByStatus assigns it,
        /// CheckEmployeeSchedule(string) reads its Function and ElapsedTime, ShowMessageAlert posts
        /// its UUID and Major, and CheckBeaconNotificationTrigger overwrites its fields from saved
        /// keys. All of these therefore work on whichever beacon was assigned last.
        /// </summary>
        public static BeaconNearBy CurrentBeacon = new BeaconNearBy();
        /// <summary>
        /// Passed to the SDK initialisation on every rebuild, and to SecureConfigApplier when a
        /// pending beacon configuration is applied.
        /// </summary>
        private const string APIKEY = "YOUR_SYVEZA_API_KEY";
        private Android.App.Notification NOVAService;
        private int NOVAServiceCounter = 0;
        System.Timers.Timer _timer;
        private const int REQUEST_ENABLE_BLUETOOTH = 1000 * 123 + 321;
        /// <summary>
        /// Regions handed to the scanner. InitialBeaconScan clears this shared collection and
        /// refills it, punch regions first and then tracking regions, before registering it.
        /// </summary>
        public static ICollection<IBeaconRegion> beaconRegions = new List<IBeaconRegion>();
        public static ICollection<IBeaconRegion> beaconRegionsEmpty = new List<IBeaconRegion>();
        /// <summary>
        /// Holds at most one device. When a pending configuration update finds its serial number,
        /// OnIBeaconsUpdated clears this list, adds that device and passes it to CheckDevice.
        /// </summary>
        public static List<IBeaconDevice> UpdateBeaconDevice = new List<IBeaconDevice>();
        /// <summary>
        /// Buffer of raw tracking readings. Four ranging updates in a row append their devices
        /// here, and the fifth sorts the buffer by RSSI, empties it and reports the strongest
        /// beacon.
        /// </summary>
        public static List<IBeaconDevice> ScanBeaconDevice = new List<IBeaconDevice>();
        /// <summary>
        /// Assigned in InitialGPSEmpTracking. Keeping it lets the next run of that method call
        /// RemoveUpdates on the same manager before registering again.
        /// </summary>
        private LocationManager locMgr;
        /// <summary>
        /// Centre of each geofence, keyed by the first five ';' fields of its stored
        /// GeofenceRegionN entry. The same key is the preference key for the region's
        /// inside/outside state in OnLocationChanged, and CheckPunchNotification splits it again to
        /// build the request.
        /// </summary>
        public static Dictionary<string, LatLng> GeofenceRegion = new Dictionary<string, LatLng>();
        /// <summary>
        /// Radius in metres for each geofence, under the same key as GeofenceRegion.
        /// GetGeofenceSetting adds the two together, so a key present in one dictionary is present
        /// in the other.
        /// </summary>
        public static Dictionary<string, double> GeofenceRegionRadius = new Dictionary<string, double>();
        /// <summary>
        /// The notification object the static helpers created last. BeaconNearByStatus and
        /// ShowUploadPunchFailedNotification assign it. ShowUploadPunchFailedNotification starts
        /// whatever it holds when its Type is neither 0 nor 1.
        /// </summary>
        private static LocalNotificationManager NotificationManager = null;
        public static GeofenceService self;
        /// <summary>
        /// Read to stop the notification it holds. CheckDistance and BeaconNearByStatus check it
        /// for null first. CheckBeaconNotificationTrigger passes it as the argument to
        /// StopNotification on a new manager object.
        /// </summary>
        public static LocalNotificationManager LocalNotificationManagerSelf;
        /// <summary>
        /// The start~end pair of the schedule entry whose day-of-month equals today's, set by
        /// CheckEmployeeSchedule(string). ShowMessageAlert formats both times into the schedule
        /// lockout message, and uses a generic lockout text while it is null or has fewer than two
        /// parts.
        /// </summary>
        public static List<string> TodaySchedule = null;
        /// <summary>
        /// Punch beacon configuration kept as parallel arrays. Index i is the i-th stored UUID, and
        /// element [i][j] of each jagged Multi* array describes the j-th Major under that UUID. All
        /// eight start empty, so the first GetMultiAutoPunchBeaconSetting call always finds a count
        /// mismatch and loads them.
        /// </summary>
        public static string[] MultiAutoPunchBeaconUUID = new string[] { };
        public static string[][] MultiAutoPunchBeaconMajorID = new string[][] { };
        public static string[][] MultiAutoPunchBeaconSerialNumber = new string[][] { };
        public static string[][] MultiAutoPunchBeaconDescription = new string[][] { };
        public static string[][] MultiAutoPunchBeaconFunction = new string[][] { };
        public static string[][] MultiAutoPunchBeaconGroup = new string[][] { };
        public static string[][] MultiAutoPunchBeaconGroupValue = new string[][] { };
        public static string[][] MultiAutoPunchBeaconElapsedTime = new string[][] { };
        /// <summary>
        /// Tracking beacon configuration with the same layout: index i is a UUID, and [i][j] holds
        /// its j-th Major or serial number. GetBeaconEmpTrackingUUID replaces all three together.
        /// Only EmpTrackingActivateUUID is walked by InitialBeaconScan, which stops at the first
        /// empty UUID.
        /// </summary>
        public static string[] EmpTrackingActivateUUID = new string[] { };
        public static string[][] EmpTrackingSerialNumber = new string[][] { };
        public static string[][] EmpTrackingActivateMajor = new string[][] { };
        /// <summary>
        /// Arms a one-shot configuration update. While it is true, the next ranging update that
        /// contains a beacon whose UniqueId equals UpdateBeaconSerialNumber clears it and hands
        /// that device to CheckDevice. Matching is exact text comparison.
        /// </summary>
        public static bool IsUpdateBeaconSetting = false;
        public static string UpdateBeaconSerialNumber = "";
        public static string BeaconNewUUID = "";
        public static string BeaconNewMajorID = "";
        public static string BeaconNewTransmissionPower = "";
        /// <summary>
        /// Set to 0 for each device of a ranging update while a configuration update is still
        /// pending.
        /// </summary>
        public static int UpdateBeaconStatus = 0;
        public static bool IsBeaconShuffled = false;
        /// <summary>
        /// Start of a schedule entry dated today, kept as the stored text. Both window checks reset
        /// it to empty and set it again when an entry's early start falls on today's date.
        /// CheckLastPunch uses it as the last punch when the server returns no record.
        /// </summary>
        public static string TodayScheduleStartTime = "";
        /// <summary>
        /// Obtained in OnCreate. UpdateShortcutDynamically is static and reaches it through self,
        /// so it has to be set before that helper runs.
        /// </summary>
        private ShortcutManager shortcutManager;
        public static bool IsAutoPunchBeacon = false;

        /// <summary>
        /// Counts ranging updates for beacon tracking. It goes 0 to 4 as devices are buffered, and
        /// the update that finds it at 4 resets it to 0 and evaluates the buffer.
        /// </summary>
        public static int ScanBeaconCounter = 0;
        /// <summary>
        /// The four dialogs ShowMessageAlert dismisses before it creates a new one in Lastad, so
        /// only the newest alert stays on screen.
        /// </summary>
        public static AlertDialog Lastad = null;
        public static AlertDialog Lastady = null;
        public static AlertDialog Lastady1 = null;
        public static AlertDialog Lastadn = null;

        /// <summary>
        /// Latest location from OnLocationChanged, or null before the first one arrives.
        /// BeaconNearByStatus and GetCurrentLocation copy it into AutoPunchLatitude and
        /// AutoPunchLongitude when both coordinates are non-zero.
        /// </summary>
        public static Location LastKnownLocation = null;
        /// <summary>
        /// Latest usable position as 'latitude,longitude' text, or empty. Its writers clear it
        /// first and fill it only when both coordinates are non-zero. It is sent in employee
        /// location reports and appears in punch log lines.
        /// </summary>
        public static string CurrentLocation = "";
        /// <summary>
        /// True while ShowMessageAlert is posting a punch. In the background, BeaconNearByStatus
        /// logs and returns while it is set, so detections during a post do not start a second
        /// prompt.
        /// </summary>
        public static bool IsShowMessageAlertBusy = false;
        /// <summary>
        /// Chooses how a due punch is offered. When true, BeaconNearByStatus posts a notification
        /// and applies the alert-setting and 10 minute checks. When false, it calls
        /// ShowMessageAlert. It also limits the never-show checks in the schedule methods to
        /// background use. Starts true.
        /// </summary>
        public static bool IsBackGround = true;
        /// <summary>
        /// When set, the next InitialBeaconScan performs a full rebuild even if its caller asked
        /// only for a reconnect. It is cleared as soon as that rebuild starts.
        /// </summary>
        public static bool IsUnregister = false;
        /// <summary>
        /// Text for the last matched punch beacon: its Description followed by ',SG', or by ',GT '
        /// and its group pairs when Function is '54'.
        /// </summary>
        public static string ScanBeaconResult = "";
        /// <summary>
        /// Outcome text of the last punch attempt. CheckEmployeeSchedule(string) sets it when
        /// ElapsedTime blocks a transfer, ShowMessageAlert sets it for each post result, and
        /// PostOfflinePunches clears it before each queued post and stores lockout descriptions.
        /// </summary>
        public static string BeaconPunchResult = "";
        /// <summary>
        /// Set to the upload-in-progress text just before ShowMessageAlert posts a punch.
        /// </summary>
        public static string PunchwithBeaconResult = "";
        /// <summary>
        /// Manual scan state read by several methods. BeaconNearByStatus moves 1 to 2.
        /// ShowMessageAlert posts a punch only in state 2 and moves it to 3. In the foreground,
        /// CheckEmployeeSchedule(string) returns 0 at once in state 2.
        /// </summary>
        public static int ScanBeaconStatus = 0;
        /// <summary>
        /// Re-entrancy flag of CheckBeaconLastDetectTime. CheckBeaconNotificationTrigger declares a
        /// local of the same name, which hides this field there and never changes it.
        /// </summary>
        public static bool IsShowNotification = false;
        /// <summary>
        /// Runs when the system creates the service. The order matters: self and the shortcut
        /// manager must exist before SetBeaconScan, which reads preferences through self and
        /// updates the shortcut.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();

            // self is the static handle that all the static helpers use for context and
            // preferences. Those helpers must not run before OnCreate has set it.
            self = this;
            // Kept for UpdateShortcutDynamically, which SetBeaconScan calls near its start.
            // Without it that helper would throw inside its own catch and leave the shortcut
            // unchanged.
            shortcutManager = (ShortcutManager)GetSystemService(Context.ShortcutService);

            // The receiver is notified when the Bluetooth adapter state changes.
            BluetoothStatusBroadCast blueService = new BluetoothStatusBroadCast();
            IntentFilter filter = new IntentFilter ("android.bluetooth.adapter.action.STATE_CHANGED");
            RegisterReceiver (blueService, filter);

            // InitialGPSEmpTracking yields at its first 5 second delay, so control comes back here
            // and SetBeaconScan starts before any location work is done.
            InitialGPSEmpTracking();
            // Neither call is awaited, so OnCreate returns while GPS and beacon setup run
            // asynchronously.
            SetBeaconScan(true);
        }

        /// <summary>
        /// Builds the service's status notification. Tapping it opens MainActivity through
        /// CreateContentIntent. Returns null when building throws, after logging the error.
        /// </summary>
        private Notification CreateNotification()
        {
            Notification notification = null;
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();

                Notification.Builder builder = null;
                // API 26 and later require a channel ID for notifications, so builder creation is
                // split by version.
                if ((int)Build.VERSION.SdkInt >= 26)
                {
                    // Oreo or greater build a channel and pass it along
                    builder = new Notification.Builder(this, "Thrid");
                }
                else
                {
                    builder = new Notification.Builder(this);
                }
                // The notification takes the theme's primary colour, with 0xFFFFFF used when the
                // attribute cannot be resolved.
                int color = ResourceHelper.GetThemeColor(this, Android.Resource.Attribute.ColorPrimary, 0xFFFFFF);
                builder.SetColor(color).SetVisibility(NotificationVisibility.Public) // Visible in the lock-screen
                       .SetUsesChronometer(false)
                       .SetContentIntent(CreateContentIntent())
                       .SetAutoCancel(true)
                       .SetContentText("FenteRio is activated for beacon punch.");                 

                notification = builder.Build();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }

            return notification;
        }

        /// <summary>
        /// Builds the tap action for the notification. Returns null after logging if creation
        /// throws, and the builder then receives a null content intent.
        /// </summary>
        private PendingIntent CreateContentIntent()
        {
            PendingIntent resultPendingIntent = null;
            try
            {
                Intent notificationIntent = new Intent(this, typeof(MainActivity));
                // SingleTop makes a tap reuse a MainActivity already at the top of the stack
                // instead of starting another copy.
                notificationIntent.SetFlags(ActivityFlags.SingleTop);

                // CancelCurrent replaces any earlier pending intent with request code 100.
                resultPendingIntent = PendingIntent.GetActivity(this, 100, notificationIntent, PendingIntentFlags.CancelCurrent);
            }
            catch (Exception exc)
            {
                Tool.PostError(exc);
            }
            return resultPendingIntent;
        }

        /// <summary>
        /// Queued work items are ignored. The service's work starts from OnCreate and from the
        /// location and beacon callbacks.
        /// </summary>
        protected override void OnHandleWork(Intent intent)
        {
            // No-Op
        }

        //Syveza
        public void OnServiceReady()
        {
            try
            {
                // Not awaited, so the log write runs alongside the scan start and cannot delay it.
                SaveTextAsync("LogFile", "OnServiceReady");
                // Scanning can begin only after the SDK reports the service is ready, which
                // happens after Connect.
                proximityManager.StartScanning();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }


        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            /// Let it continue running until it is stopped.
            return StartCommandResult.Sticky;
        }

        /// <summary>
        /// Returning null means clients cannot bind. The service is only started.
        /// </summary>
        public override Android.OS.IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnDestroy()
        {
            // Not awaited, so base.OnDestroy can finish before the log line is written.
            SaveTextAsync("LogFile", "GeofenceService OnDestroy");
            base.OnDestroy();
        }

        #region ILocationListener implementation

        /// <summary>
        /// Provider changes are ignored. The provider is chosen once per InitialGPSEmpTracking run,
        /// and a disabled provider simply stops delivering updates.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {

        }

        public void OnProviderEnabled(string provider)
        {

        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {

        }
        #endregion

        /// <summary>
        /// Re-reads the beacon settings, decides whether the scanner needs a full rebuild, and then
        /// rebuilds it, reconnects it or disconnects it. Passing true turns on the 15 second
        /// debounce and the notification restore check, and always asks for a rebuild. Exceptions
        /// are logged and end the call.
        /// </summary>
        public static async Task SetBeaconScan(bool isBackGround)
        {
            try
            {
                // Collects every reason for a full rebuild. Several branches set it to true, none
                // sets it back to false, and InitialBeaconScan receives the final value.
                bool IsEnable = false;
                int counter = 0;
                int subcounter = 0;
                int distance = 0;
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                // SB is read with ' ' as the default, and ' ' never equals '1', so a missing key
                // counts as beacon punch off throughout this method.
                string Result = prefs.GetString("SB", " ");
                // The shortcut follows the same SB text: UpdateShortcutDynamically adds the beacon
                // punch shortcut for '1' and removes it for anything else.
                UpdateShortcutDynamically(Result);
                // Beacon work runs when either beacon punch (SB) or beacon employee tracking is
                // enabled. When both are off, the scanner is only disconnected.
                if (Result.CompareTo("1") == 0 || prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                {
                    try
                    {
                        if (isBackGround)
                        {
                            string SetBeaconScanTime = prefs.GetString("SetBeaconScanTime", "");
                            // The timestamp is written before the comparison, so even a call that
                            // returns early resets the 15 second window.
                            editor.PutString("SetBeaconScanTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                            editor.Apply();
                            if (SetBeaconScanTime != null && SetBeaconScanTime.Length > 0)
                            {
                                // Debounce: background calls that come within 15 seconds of the
                                // previous one are dropped. The timestamp is saved before this
                                // check, so each call pushes the window forward.
                                if (DateTime.Now < DateTime.ParseExact(SetBeaconScanTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddSeconds(15))
                                {
                                    await SaveTextAsync("LogFile", "SetBeaconScan return");
                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        Tool.PostError(er);
                    }
                    await SaveTextAsync("LogFile", "SetBeaconScan start");
                    // Any background call that gets past the debounce asks for a rebuild, and
                    // first clears or restores the pending beacon notification.
                    if (isBackGround)
                    {
                        IsEnable = true;
                        await CheckBeaconNotificationTrigger();
                    }
                    if (Result.CompareTo("1") == 0)
                    {
                        Result = prefs.GetString("BeaconDistance", " ");
                        // Int32.TryParse has already produced the value. The Convert call repeats
                        // it, and a value that does not parse leaves distance at 0.
                        if(Result != null && Int32.TryParse(Result, out distance))
                        {
                            distance = Convert.ToInt32(Result);
                        }

                        // Returns true when the stored punch list differed from the cached Multi*
                        // arrays, which have then been reloaded. Regions built from the old lists
                        // would be stale, so a rebuild is requested.
                        if(await GetMultiAutoPunchBeaconSetting())
                        {
                            IsEnable = true;
                        }
                        else
                        {
                            if (proximityManager != null)
                            {
                                // A scanner that is not scanning or not connected is treated like
                                // a changed beacon list and forces a full rebuild in
                                // InitialBeaconScan.
                                if (!proximityManager.IsScanning || !proximityManager.IsConnected)
                                {
                                    await SaveTextAsync("LogFile", "SetBeaconScan Reconnect");
                                    IsEnable = true;
                                }
                            }
                        }

                        // BeaconsNearBy is rebuilt from the arrays on every call, even when no
                        // rebuild follows, so the listeners always match against the current
                        // lists.
                        if (BeaconsNearBy != null)
                        {
                            BeaconsNearBy.Clear();
                        }
                        counter = 0;
                        subcounter = 0;
                        // The parallel jagged arrays are flattened into BeaconsNearBy. Index
                        // [counter][subcounter] must exist in every Multi* array, and
                        // GetMultiAutoPunchBeaconSetting sizes them together to keep that true.
                        foreach (string UUID in MultiAutoPunchBeaconUUID)
                        {
                            foreach (string Major in MultiAutoPunchBeaconMajorID[counter])
                            {
                                BeaconNearBy NewBeaco = new BeaconNearBy();
                                NewBeaco.UUID = UUID;
                                NewBeaco.Major = Major;
                                NewBeaco.SerialNUmber = MultiAutoPunchBeaconSerialNumber[counter][subcounter];
                                NewBeaco.Description = MultiAutoPunchBeaconDescription[counter][subcounter];
                                NewBeaco.Function = MultiAutoPunchBeaconFunction[counter][subcounter];
                                NewBeaco.Group = MultiAutoPunchBeaconGroup[counter][subcounter];
                                NewBeaco.GroupValue = MultiAutoPunchBeaconGroupValue[counter][subcounter];
                                NewBeaco.ElapsedTime = MultiAutoPunchBeaconElapsedTime[counter][subcounter];
                                // Every configured beacon gets the same BeaconDistance value, or 0
                                // when that preference does not parse.
                                NewBeaco.EntryAcc = distance;
                                BeaconsNearBy.Add(NewBeaco);
                                subcounter++;
                            }
                            counter++;
                            subcounter = 0;
                        }
                    }
                    else
                    {
                        // With beacon punch off, only tracking is on here, and a rebuild is always
                        // requested. BeaconsNearBy is not cleared in this branch, so entries from
                        // an earlier call stay in it.
                        IsEnable = true;
                    }
                    if (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                    {
                        if (await GetBeaconEmpTrackingUUID())
                        {
                            IsEnable = true;
                        }
                    }
                    else if (EmpTrackingActivateUUID != null && EmpTrackingActivateUUID.Count() > 0 && EmpTrackingActivateUUID[0].Length > 0)
                    {
                        IsEnable = true;
                        // InitialBeaconScan stops at the first empty UUID. Clearing index 0
                        // therefore removes every tracking region, not just the first one.
                        EmpTrackingActivateUUID[0] = "";
                    }

                    // A rebuild is needed, so the current connection is dropped before
                    // InitialBeaconScan creates a new proximity manager.
                    if (IsEnable)
                    {
                        if (proximityManager != null)
                        {
                            if (proximityManager.IsConnected)
                            {
                                proximityManager.Disconnect();
                            }
                        }
                    }
                    // Only the default adapter is checked. On a device without one, neither the
                    // Bluetooth prompt nor the scan setup happens, and the method ends quietly.
                    BluetoothAdapter adapter = BluetoothAdapter.DefaultAdapter;
                    if (adapter != null)
                    {
                        // With Bluetooth off, the user is asked to enable it and no scan is set
                        // up. A later call is needed to start scanning.
                        if (!adapter.IsEnabled)
                        {
                            // Type 1 shows a Yes/No dialog on MainActivity. Yes calls
                            // BluetoothEnable, and a later SetBeaconScan call is then needed to
                            // build the scanner.
                            ShowMessageAlert(1, "DorneNia" + AppResources.Message, AppResources.AndroidBluetoothDisable);
                            return;
                        }
                        await InitialBeaconScan(IsEnable);
                    }
                }
                else
                {
                    // With both beacon features off, the scanner is only disconnected. Its
                    // regions, the cached arrays and BeaconsNearBy are kept for the next time a
                    // feature is turned on.
                    if (proximityManager != null)
                    {
                        if (proximityManager.IsConnected)
                        {
                            proximityManager.Disconnect();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }



        /// <summary>
        /// Either performs a full rebuild, which creates a new manager from BeaconsNearBy and the
        /// tracking arrays, or only reconnects the existing manager. It returns once Connect has
        /// been requested. Scanning begins later in OnServiceReady. Any exception is logged and
        /// ends the rebuild wherever it occurred.
        /// </summary>
        public static async Task InitialBeaconScan(bool IsEnable)
        {
            try
            {
                int counter = 0;
                // A full rebuild happens on first use, when the caller asks for one, or after
                // IsUnregister has been set. Otherwise the existing manager is only reconnected if
                // needed.
                if (proximityManager == null || IsEnable || IsUnregister)
                {
                    IsUnregister = false;
                    // The 3 second wait gives the previous manager, which may have just been
                    // disconnected, time to settle before the SDK is initialised and a new one is
                    // created.
                    await Task.Delay(3000);
                    // The SDK is initialised again on every rebuild, right before the new manager
                    // is created.
                    SyvezaSDK.Initialize(APIKEY);
                    // The factory takes the service as its context, so self must already be set by
                    // OnCreate. The new manager replaces the static reference, and the previous
                    // one is dropped without being disconnected here.
                    proximityManager = ProximityManagerFactory.Create(self);
                    // Clearing the shared collection first stops regions from the previous build
                    // from being registered again alongside the new ones.
                    if (beaconRegions != null)
                    {
                        beaconRegions.Clear();
                    }
                    IBeaconRegion region = null;
                    foreach (BeaconNearBy Device in BeaconsNearBy)
                    {
                        // Punch regions are keyed by Major and are limited to Minor OemCode, so
                        // only beacons with that minor are matched. Convert.ToInt32 throws on a
                        // non-numeric Major, and the catch below then aborts the whole rebuild.
                        region = new BeaconRegion.Builder()
                                .Identifier(Device.Major)
                                .Proximity(Java.Util.UUID.FromString(Device.UUID))
                                .Major(Convert.ToInt32(Device.Major))
                                .Minor(Convert.ToInt32(OemCode)).Build();

                        if (region != null)
                        {
                            beaconRegions.Add(region);
                        }
                    }

                    // counter tracks the UUID's index, so EmpTrackingActivateMajor[counter] holds
                    // the Majors of the UUID being processed.
                    foreach (string SyvezaUUID in EmpTrackingActivateUUID)
                    {
                        // An empty UUID ends the loop. SetBeaconScan relies on this to switch off
                        // every tracking region by clearing the first entry.
                        if (SyvezaUUID.Length <= 0)
                        {
                            break;
                        }
                        // Needs an inner array for every non-empty UUID index.
                        // GetBeaconEmpTrackingUUID creates both arrays with the same length, and a
                        // missing stored Major becomes ' ', which Convert.ToInt32 rejects, ending
                        // the rebuild in the catch.
                        foreach (string Major in EmpTrackingActivateMajor[counter])
                        {
                            // Tracking regions carry no Minor, so any minor under the given UUID
                            // and Major matches. All of them share the UUID as their identifier.
                            region = new BeaconRegion.Builder()
                                    .Identifier(SyvezaUUID)
                                    .Proximity(Java.Util.UUID.FromString(SyvezaUUID))
                                    .Major(Convert.ToInt32(Major)).Build();
                            beaconRegions.Add(region);
                        }
                        counter++;
                    }

                    if (beaconRegions != null && beaconRegions.Count > 0)
                    {
                        // Regions are registered only when there is at least one. With none, the
                        // manager is still configured and connected.
                        proximityManager.Spaces().InvokeIBeaconRegions(beaconRegions);
                    }

                    // Low-latency ranging with device updates every 3000 ms. OnIBeaconsUpdated
                    // counts these updates to pace the tracking report, so changing the interval
                    // also changes how often tracking is evaluated.
                    proximityManager.Configuration()
                                .ScanMode(Com.Syveza.Sdk.Android.Ble.Configuration.ScanMode.LowLatency)
                                .ScanPeriod(ScanPeriod.Ranging)
                                .ActivityCheckConfiguration(ActivityCheckConfiguration.Default)
                                .DeviceUpdateCallbackInterval(3000L);

                    // The iBeacon listener handles ranging updates and lost beacons. The space
                    // listener handles region entry and exit. The secure profile listener
                    // overrides its callbacks with empty bodies.
                    proximityManager.SetIBeaconListener(new SyvezaBeaconListener());
                    proximityManager.SetSecureProfileListener(new SyvezaSecureProfileListener());
                    proximityManager.SetSpaceListener(new SyvezaSpaceListener());

                    // Connect is asynchronous. Scanning starts in OnServiceReady once the SDK
                    // reports the service is ready.
                    proximityManager.Connect(self);



                    await SaveTextAsync("LogFile", "ProximityManager connect");
                }
                else
                {
                    // Without a rebuild, a dropped connection is reopened with the same regions
                    // and listeners. OnServiceReady then starts scanning again.
                    if(proximityManager != null && self != null)
                    {
                        if (!proximityManager.IsConnected)
                        {
                            proximityManager.Connect(self);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }

            return;
        }

        /// <summary>
        /// Compares the stored punch beacon list with the cached Multi* arrays field by field, and
        /// reloads all eight arrays when anything differs. Returns true when a difference was
        /// found. Returns false when nothing is stored, the count is 0 or less, or everything
        /// matches.
        /// </summary>
        public static async Task<bool> GetMultiAutoPunchBeaconSetting()
        {
            bool Result = false;
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                // The stored lists use 1-based keys. For example, MultiAutoPunchBeacon2Major3 is
                // the third Major of the second UUID, and TotalMultiAutoPunchBeaconCounter2 holds
                // how many Majors the second UUID has.
                string TotalMultiAutoPunchBeaconCounter = prefs.GetString("TotalMultiAutoPunchBeaconCounter", " ");
                if (TotalMultiAutoPunchBeaconCounter != null)
                {
                    // The default " " means nothing has been stored. In that case the cached
                    // arrays are left as they are and false is returned.
                    if (TotalMultiAutoPunchBeaconCounter.CompareTo(" ") != 0)
                    {
                        // A non-numeric total makes Convert.ToInt32 throw. The catch then returns
                        // false and the cached arrays stay as they were.
                        int counter = Convert.ToInt32(TotalMultiAutoPunchBeaconCounter);
                        int subcounter = 0;
                        // A total of 0 or less skips both the comparison and the reload and
                        // returns false, so the previous punch beacons remain cached.
                        if (counter > 0)
                        {
                            if(MultiAutoPunchBeaconUUID != null)
                            {
                                // A different UUID count means the configuration has changed, so
                                // the arrays are reloaded without comparing fields.
                                if(MultiAutoPunchBeaconUUID.Length == counter)
                                {
                                    // The first pass compares only UUIDs. subcounter is the
                                    // 0-based index, and the preference key uses subcounter + 1.
                                    foreach(string UUID in MultiAutoPunchBeaconUUID)
                                    {
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (subcounter + 1).ToString() + "UUID", " ");
                                        if(UUID.CompareTo(TotalMultiAutoPunchBeaconCounter) != 0)
                                        {
                                            Result = true;
                                            break;
                                        }
                                        subcounter++;
                                    }

                                    if (!Result)
                                    {
                                        subcounter = 0;
                                        // subcounter and subsubsubcounte both follow the UUID
                                        // index. subsubcounter walks the Majors of one UUID and is
                                        // reset before each field list.
                                        int subsubcounter = 0;
                                        int subsubsubcounte = 0;
                                        foreach (string UUID in MultiAutoPunchBeaconUUID)
                                        {
                                            // The per-UUID Major count is compared first. A count
                                            // mismatch triggers a reload before any element-wise
                                            // comparison could index past the end of an array.
                                            TotalMultiAutoPunchBeaconCounter = prefs.GetString("TotalMultiAutoPunchBeaconCounter" + (subsubsubcounte + 1).ToString(), " ");
                                            // A missing per-UUID count reads as ' ', which
                                            // Convert.ToInt32 rejects. The exception ends the
                                            // comparison in the catch with Result still false.
                                            int tempcounter = Convert.ToInt32(TotalMultiAutoPunchBeaconCounter);
                                            if(MultiAutoPunchBeaconMajorID != null)
                                            {
                                                if(tempcounter != MultiAutoPunchBeaconMajorID[subsubsubcounte].Count())
                                                {
                                                    Result = true;
                                                }
                                            }
                                            if (!Result)
                                            {
                                                foreach (string Major in MultiAutoPunchBeaconMajorID[subcounter])
                                                {
                                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (subcounter + 1).ToString() + "Major" + (subsubcounter + 1).ToString(), " ");
                                                    if (Major.CompareTo(TotalMultiAutoPunchBeaconCounter) != 0)
                                                    {
                                                        Result = true;
                                                        break;
                                                    }
                                                    subsubcounter++;
                                                }
                                            }

                                            if (!Result)
                                            {
                                                subsubcounter = 0;
                                                // The stored serial numbers are not among the
                                                // compared fields, so a change to a serial number
                                                // alone does not trigger a reload.
                                                foreach (string MultiAutoPunchBeaconDescription1 in MultiAutoPunchBeaconDescription[subcounter])
                                                {
                                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (subcounter + 1).ToString() + "Description" + (subsubcounter + 1).ToString(), " ");
                                                    if (MultiAutoPunchBeaconDescription1.CompareTo(TotalMultiAutoPunchBeaconCounter) != 0)
                                                    {
                                                        Result = true;
                                                        break;
                                                    }
                                                    subsubcounter++;
                                                }
                                            }
                                            if (!Result)
                                            {
                                                subsubcounter = 0;
                                                foreach (string MultiAutoPunchBeaconFunction1 in MultiAutoPunchBeaconFunction[subcounter])
                                                {
                                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (subcounter + 1).ToString() + "Function" + (subsubcounter + 1).ToString(), " ");
                                                    if (MultiAutoPunchBeaconFunction1.CompareTo(TotalMultiAutoPunchBeaconCounter) != 0)
                                                    {
                                                        Result = true;
                                                        break;
                                                    }
                                                    subsubcounter++;
                                                }
                                            }
                                            if (!Result)
                                            {
                                                subsubcounter = 0;
                                                foreach (string MultiAutoPunchBeaconGroup1 in MultiAutoPunchBeaconGroup[subcounter])
                                                {
                                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (subcounter + 1).ToString() + "Group" + (subsubcounter + 1).ToString(), " ");
                                                    // Group and GroupValue are stored with ':'
                                                    // separators but cached with ','. The stored value
                                                    // is converted the same way before comparing, so an
                                                    // unchanged value is not seen as a change.
                                                    TotalMultiAutoPunchBeaconCounter = TotalMultiAutoPunchBeaconCounter.Replace(":", ",");
                                                    if (MultiAutoPunchBeaconGroup1.CompareTo(TotalMultiAutoPunchBeaconCounter) != 0)
                                                    {
                                                        Result = true;
                                                        break;
                                                    }
                                                    subsubcounter++;
                                                }
                                            }
                                            if (!Result)
                                            {
                                                subsubcounter = 0;
                                                foreach (string MultiAutoPunchBeaconGroupValue1 in MultiAutoPunchBeaconGroupValue[subcounter])
                                                {
                                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (subcounter + 1).ToString() + "GroupValue" + (subsubcounter + 1).ToString(), " ");
                                                    TotalMultiAutoPunchBeaconCounter = TotalMultiAutoPunchBeaconCounter.Replace(":", ",");
                                                    if (MultiAutoPunchBeaconGroupValue1.CompareTo(TotalMultiAutoPunchBeaconCounter) != 0)
                                                    {
                                                        Result = true;
                                                        break;
                                                    }
                                                    subsubcounter++;
                                                }
                                            }
                                            if (!Result)
                                            {
                                                subsubcounter = 0;
                                                foreach (string MultiAutoPunchBeaconElapsedTime1 in MultiAutoPunchBeaconElapsedTime[subcounter])
                                                {
                                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (subcounter + 1).ToString() + "ElapsedTime" + (subsubcounter + 1).ToString(), " ");
                                                    if (MultiAutoPunchBeaconElapsedTime1.CompareTo(TotalMultiAutoPunchBeaconCounter) != 0)
                                                    {
                                                        Result = true;
                                                        break;
                                                    }
                                                    subsubcounter++;
                                                }
                                            }
                                            // The check stops at the first UUID with a difference.
                                            // There is no partial update: all arrays are then
                                            // rebuilt from preferences.
                                            if(Result)
                                            {
                                                break;
                                            }
                                            subcounter++;
                                            subsubcounter = 0;
                                            subsubsubcounte++;
                                        }
                                    }
                                }
                                else
                                {
                                    Result = true;
                                }
                            }
                            else
                            {
                                Result = true;
                            }
                            // True means the stored configuration differs from the cache, or there
                            // was no cache. All eight arrays are rebuilt together so their shapes
                            // stay parallel. The return value tells SetBeaconScan to rebuild the
                            // scanner.
                            if (Result)
                            {
                                MultiAutoPunchBeaconUUID = new string[counter];
                                MultiAutoPunchBeaconMajorID = new string[counter][];
                                MultiAutoPunchBeaconSerialNumber = new string[counter][];
                                MultiAutoPunchBeaconDescription = new string[counter][];
                                MultiAutoPunchBeaconFunction = new string[counter][];
                                MultiAutoPunchBeaconGroup = new string[counter][];
                                MultiAutoPunchBeaconGroupValue = new string[counter][];
                                MultiAutoPunchBeaconElapsedTime = new string[counter][];
                                for (int AutoPunchcounter = 0; AutoPunchcounter < counter; AutoPunchcounter++)
                                {
                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "UUID", " ");
                                    MultiAutoPunchBeaconUUID[AutoPunchcounter] = TotalMultiAutoPunchBeaconCounter;
                                    // Each UUID's inner arrays are sized from its own count. For
                                    // example, TotalMultiAutoPunchBeaconCounter2 = 3 gives three
                                    // entries at index 1, read from keys suffixed 1 to 3.
                                    TotalMultiAutoPunchBeaconCounter = prefs.GetString("TotalMultiAutoPunchBeaconCounter" + (AutoPunchcounter + 1).ToString(), " ");
                                    int subcounterx = Convert.ToInt32(TotalMultiAutoPunchBeaconCounter);
                                    MultiAutoPunchBeaconMajorID[AutoPunchcounter] = new string[subcounterx];
                                    MultiAutoPunchBeaconSerialNumber[AutoPunchcounter] = new string[subcounterx];
                                    MultiAutoPunchBeaconDescription[AutoPunchcounter] = new string[subcounterx];
                                    MultiAutoPunchBeaconFunction[AutoPunchcounter] = new string[subcounterx];
                                    MultiAutoPunchBeaconGroup[AutoPunchcounter] = new string[subcounterx];
                                    MultiAutoPunchBeaconGroupValue[AutoPunchcounter] = new string[subcounterx];
                                    MultiAutoPunchBeaconElapsedTime[AutoPunchcounter] = new string[subcounterx];
                                    for (int x = 0; x < subcounterx; x++)
                                    {
                                        // A missing key is stored as ' ', the GetString default.
                                        // Only Function is normalised below.
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "Major" + (x + 1).ToString(), " ");
                                        MultiAutoPunchBeaconMajorID[AutoPunchcounter][x] = TotalMultiAutoPunchBeaconCounter;
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "SerialNumber" + (x + 1).ToString(), " ");
                                        MultiAutoPunchBeaconSerialNumber[AutoPunchcounter][x] = TotalMultiAutoPunchBeaconCounter;
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "Description" + (x + 1).ToString(), " ");
                                        MultiAutoPunchBeaconDescription[AutoPunchcounter][x] = TotalMultiAutoPunchBeaconCounter;
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "Function" + (x + 1).ToString(), " ");
                                        // A Function that is missing, shorter than two characters,
                                        // or "-1" is replaced with "51". Later code calls
                                        // Convert.ToInt32 on this field, so it always holds a
                                        // number here.
                                        if (TotalMultiAutoPunchBeaconCounter == null)
                                        {
                                            TotalMultiAutoPunchBeaconCounter = "51";
                                        }
                                        else if(TotalMultiAutoPunchBeaconCounter.Length < 2) 
                                        {
                                            TotalMultiAutoPunchBeaconCounter = "51";
                                        }
                                        else if (TotalMultiAutoPunchBeaconCounter.CompareTo("-1") == 0)
                                        {
                                            TotalMultiAutoPunchBeaconCounter = "51";
                                        }
                                        MultiAutoPunchBeaconFunction[AutoPunchcounter][x] = TotalMultiAutoPunchBeaconCounter;
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "Group" + (x + 1).ToString(), " ");
                                        // ':' is converted to ',' here because BeaconNearByStatus
                                        // splits Group and GroupValue on ','.
                                        TotalMultiAutoPunchBeaconCounter = TotalMultiAutoPunchBeaconCounter.Replace(":", ",");
                                        MultiAutoPunchBeaconGroup[AutoPunchcounter][x] = TotalMultiAutoPunchBeaconCounter;
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "GroupValue" + (x + 1).ToString(), " ");
                                        TotalMultiAutoPunchBeaconCounter = TotalMultiAutoPunchBeaconCounter.Replace(":", ",");
                                        MultiAutoPunchBeaconGroupValue[AutoPunchcounter][x] = TotalMultiAutoPunchBeaconCounter;
                                        // ElapsedTime is stored as text and later converted with
                                        // Convert.ToInt32 in CheckEmployeeSchedule(string) for
                                        // group transfer beacons.
                                        TotalMultiAutoPunchBeaconCounter = prefs.GetString("MultiAutoPunchBeacon" + (AutoPunchcounter + 1).ToString() + "ElapsedTime" + (x + 1).ToString(), " ");
                                        MultiAutoPunchBeaconElapsedTime[AutoPunchcounter][x] = TotalMultiAutoPunchBeaconCounter;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return Result;
        }

        /// <summary>
        /// Same cache-and-compare scheme as GetMultiAutoPunchBeaconSetting, over the
        /// EmpTrackingBeacon keys. Reloads all three tracking arrays when the stored list differs,
        /// and returns true only in that case.
        /// </summary>
        public static async Task<bool> GetBeaconEmpTrackingUUID()
        {
            bool Result = false;
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string TotalEmpTrackingBeaconCounter = prefs.GetString("TotalEmpTrackingBeaconCounter", " ");
                if (TotalEmpTrackingBeaconCounter != null)
                {
                    if (TotalEmpTrackingBeaconCounter.CompareTo(" ") != 0)
                    {
                        // Same change detection as GetMultiAutoPunchBeaconSetting, but over the
                        // EmpTrackingBeacon keys. Only UUIDs and Majors are compared. Serial
                        // numbers are reloaded but never compared.
                        int counter = Convert.ToInt32(TotalEmpTrackingBeaconCounter);
                        int subcounter = 0;
                        // A stored count of 0 or less leaves the tracking arrays as they were and
                        // returns false.
                        if (counter > 0)
                        {
                            if (EmpTrackingActivateUUID != null)
                            {
                                if (EmpTrackingActivateUUID.Length == counter)
                                {
                                    foreach (string UUID in EmpTrackingActivateUUID)
                                    {
                                        TotalEmpTrackingBeaconCounter = prefs.GetString("EmpTrackingBeacon" + (subcounter + 1).ToString() + "UUID", " ");
                                        if (UUID.CompareTo(TotalEmpTrackingBeaconCounter) != 0)
                                        {
                                            Result = true;
                                            break;
                                        }
                                        subcounter++;
                                    }
                                    if (!Result)
                                    {
                                        subcounter = 0;
                                        int subsubcounter = 0;
                                        foreach (string UUID in EmpTrackingActivateUUID)
                                        {
                                            foreach (string Major in EmpTrackingActivateMajor[subcounter])
                                            {
                                                TotalEmpTrackingBeaconCounter = prefs.GetString("EmpTrackingBeacon" + (subcounter + 1).ToString() + "Major" + (subsubcounter + 1).ToString(), " ");
                                                // subsubcounter is incremented before the
                                                // comparison, so the 1-based key suffix is already
                                                // computed for this Major and is correct for the
                                                // next one.
                                                subsubcounter++;
                                                if (Major.CompareTo(TotalEmpTrackingBeaconCounter) != 0)
                                                {
                                                    Result = true;
                                                    break;
                                                }
                                            }
                                            subcounter++;
                                            subsubcounter = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    Result = true;
                                }
                            }
                            else
                            {
                                Result = true;
                            }
                            if (Result)
                            {
                                // The rebuilt arrays are parallel: index i of each describes the
                                // same UUID, which InitialBeaconScan relies on when it walks UUIDs
                                // and Majors together.
                                EmpTrackingActivateUUID = new string[counter];
                                EmpTrackingActivateMajor = new string[counter][];
                                EmpTrackingSerialNumber = new string[counter][];
                                for (int AutoPunchcounter = 0; AutoPunchcounter < counter; AutoPunchcounter++)
                                {
                                    TotalEmpTrackingBeaconCounter = prefs.GetString("EmpTrackingBeacon" + (AutoPunchcounter + 1).ToString() + "UUID", " ");
                                    EmpTrackingActivateUUID[AutoPunchcounter] = TotalEmpTrackingBeaconCounter;
                                    // Per-UUID Major count. A missing value throws in
                                    // Convert.ToInt32 after EmpTrackingActivateUUID has been
                                    // replaced, leaving the remaining arrays partly filled.
                                    TotalEmpTrackingBeaconCounter = prefs.GetString("TotalEmpTrackingBeaconCounter" + (AutoPunchcounter + 1).ToString(), " ");
                                    int subcounterx = Convert.ToInt32(TotalEmpTrackingBeaconCounter);
                                    EmpTrackingActivateMajor[AutoPunchcounter] = new string[subcounterx];
                                    EmpTrackingSerialNumber[AutoPunchcounter] = new string[subcounterx];
                                    for (int x = 0; x < subcounterx; x++)
                                    {
                                        TotalEmpTrackingBeaconCounter = prefs.GetString("EmpTrackingBeacon" + (AutoPunchcounter + 1).ToString() + "Major" + (x + 1).ToString(), " ");
                                        EmpTrackingActivateMajor[AutoPunchcounter][x] = TotalEmpTrackingBeaconCounter;
                                        TotalEmpTrackingBeaconCounter = prefs.GetString("EmpTrackingBeacon" + (AutoPunchcounter + 1).ToString() + "SerialNumber" + (x + 1).ToString(), " ");
                                        EmpTrackingSerialNumber[AutoPunchcounter][x] = TotalEmpTrackingBeaconCounter;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return Result;
        }

        /// <summary>
        /// Copies LastKnownLocation into CurrentLocation and the stored auto-punch position, but
        /// only when GPSLocationTracking is '1' and both coordinates are non-zero. In every other
        /// case CurrentLocation ends empty.
        /// </summary>
        public async Task GetCurrentLocation()
        {
            try
            {
                CurrentLocation = "";
                if(LastKnownLocation != null)
                {
                    // A latitude or longitude of exactly 0 is treated as "no fix".
                    if(LastKnownLocation.Latitude != 0 && LastKnownLocation.Longitude != 0)
                    {
                        ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                        ISharedPreferencesEditor editor = prefs.Edit();
                        string GPSLocationTracking = prefs.GetString("GPSLocationTracking", "");
                        if (GPSLocationTracking.CompareTo("1") == 0)
                        {
                            // The punch position is stored only when GPSLocationTracking is on.
                            // CheckDistance later measures the 1000 m auto-punch area from this
                            // point.
                            editor.PutString("AutoPunchLatitude", LastKnownLocation.Latitude.ToString());
                            editor.Apply();
                            editor.PutString("AutoPunchLongitude", LastKnownLocation.Longitude.ToString());
                            editor.Apply();
                            CurrentLocation = LastKnownLocation.Latitude.ToString() + "," + LastKnownLocation.Longitude.ToString();
                        }
                    }
                }
            }
            catch(Exception er)
            {
                Tool.PostError(er);
            }
            return;
        }

        //GPS location tracking
        public async Task InitialGPSEmpTracking()
        {
            // Registers this service for location updates when GPS tracking or either beacon
            // feature is on, sends a location report for the first usable position during a shift,
            // and then loads the geofences.
            try
            {
                // The 5 second delay lets OnCreate return before location work begins.
                await Task.Delay(5000);
                Location location = null;
                // Kept in the field so the next run of this method removes this listener from the
                // same manager before registering it again.
                locMgr = GetSystemService(Context.LocationService) as LocationManager;
                if (locMgr != null)
                {
                    // Listener registrations from an earlier run are removed so that only one
                    // registration of this service exists afterwards.
                    locMgr.RemoveUpdates(this);
                    ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                    // Any of the three features needs location updates. GPS tracking sends the
                    // positions, and the beacon modes use them for the auto-punch area and
                    // periodic rescans.
                    string GPSEmpTrackingEnable = prefs.GetString("GPSEmpTrackingEnable", " ");
                    if (GPSEmpTrackingEnable.CompareTo("1") == 0 || prefs.GetString("SB", " ").CompareTo("1") == 0 || prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                    {
                        GPSEmpTrackingEnable = prefs.GetString("GPSEmpTrackingDistance", " ");
                        float Distance = 0.3f;
                        if (GPSEmpTrackingEnable.CompareTo(" ") != 0)
                        {
                            Distance = (float)Convert.ToDouble(GPSEmpTrackingEnable);
                            if(Distance == 0)
                            {
                                Distance = 0.3f;
                            }
                        }
                        // The stored tracking distance is multiplied by 1600 so it can be compared
                        // with the metre distances from GetDistance_MSDN. The default of 0.3 gives
                        // 480 m. A stored value of "0" also falls back to 0.3 so the threshold is
                        // never zero.
                        Distance = Distance * 1600;
                        // A provider counts as available only if the device has it and it is
                        // enabled at this moment.
                        bool IsProviderGPSAvailable = locMgr.AllProviders.Contains(LocationManager.GpsProvider) && locMgr.IsProviderEnabled(LocationManager.GpsProvider);
                        bool IsProviderNetworkAvailable = locMgr.AllProviders.Contains(LocationManager.NetworkProvider) && locMgr.IsProviderEnabled(LocationManager.NetworkProvider);
                        Criteria locationCriteria = new Criteria();
                        locationCriteria.Accuracy = Accuracy.Fine;
                        
                        // The network provider is preferred, with 1 ms and 1 m minimums. GPS is
                        // used only when network location is unavailable, with 5 s and 0 m. If
                        // neither is available, no updates are requested, but geofences are still
                        // loaded below.
                        if (IsProviderNetworkAvailable)
                        {
                            locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 1, 1, this);
                            // The 5 second wait gives the provider time to deliver a fix before
                            // the last known location is read.
                            await Task.Delay(5000);
                            location = locMgr.GetLastKnownLocation(LocationManager.NetworkProvider);
                        }
                        else if (IsProviderGPSAvailable)
                        {
                            locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 0, this);
                            await Task.Delay(5000);
                            location = locMgr.GetLastKnownLocation(LocationManager.GpsProvider);
                        }
                        // The position read back may be older than this run. It is used only when
                        // both coordinates are non-zero.
                        if(location != null)
                        {
                            if (location.Latitude != 0 && location.Longitude != 0)
                            {
                                CurrentLocation = location.Latitude.ToString() + "," + location.Longitude.ToString();
                                // CheckEmployeeSchedule() returns true only inside a stored shift
                                // with GPSEmpTrackingEnable set to '1', so reports stop outside
                                // shifts.
                                if (await CheckEmployeeSchedule())
                                {
                                    // The call carries an empty UUID and Major with the location
                                    // text. EmpTrackingBeaconNearByStatus makes the opposite call,
                                    // with UUID and Major and an empty location.
                                    DataResponse<string> EmployeeLocationUpdateResult = await LocalNotificationManager.EmployeeLocationUpdate<string>("", "", CurrentLocation);
                                    if (EmployeeLocationUpdateResult != null)
                                    {
                                        // A non-OK response is logged as a failure, and a null
                                        // response logs nothing.
                                        if (EmployeeLocationUpdateResult._errorCode == ErrorCodes.OK)
                                        {
                                            await SaveTextAsync("LogFile", "LocationsUpdated EmployeeLocationUpdate=" + CurrentLocation);
                                        }
                                        else
                                        {
                                            await SaveTextAsync("LogFile", "LocationsUpdated EmployeeLocationUpdate Failed");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Geofence regions are loaded whether or not tracking is enabled, so
                    // OnLocationChanged can test them.
                    await GetGeofenceSetting();
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        /// <summary>
        /// Is called when the user changes his location.
        /// </summary>
        /// <param name="location">Location.</param>
        public async void OnLocationChanged(Location location)
        {
            try
            {
                // Runs for each update from the provider chosen in InitialGPSEmpTracking. It is
                // async void, so the caller does not wait for it, and another update can start
                // while earlier awaits are still pending. The location is stored first so that
                // beacon handling can use it even if later steps throw.
                LastKnownLocation = location;
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string Result = prefs.GetString("GPSEmpTrackingDistance", " ");
                float Distance = 0.3f;
                if (Result.CompareTo(" ") != 0)
                {
                    Distance = (float)Convert.ToDouble(Result);
                    if (Distance == 0)
                    {
                        Distance = 0.3f;
                    }
                }
                // Same scaling as in InitialGPSEmpTracking: setting × 1600 gives metres, so 0.3
                // becomes 480 m. Both places must stay in step so the two code paths use the same
                // threshold.
                Distance = Distance * 1600;
                // True only after a move of at least Distance metres from the stored LastLocation,
                // or on the first update, when no LastLocation exists.
                if (await CheckDistance(location, Distance))
                {
                    CurrentLocation = "";
                    if (location != null)
                    {
                        if (location.Latitude != 0 && location.Longitude != 0)
                        {
                            CurrentLocation = location.Latitude + "," + location.Longitude;
                        }

                        // Length > 1 is false when a zero coordinate left CurrentLocation empty.
                        // In that case neither the rescan check nor the report runs.
                        if (CurrentLocation.Length > 1)
                        {
                            // The periodic beacon rescan is checked only when the device has moved
                            // at least the tracking threshold, not on every fix.
                            CheckEmployeeScheduleToInitialBeaconScan();

                            // Same shift gate as in InitialGPSEmpTracking, so reports are sent
                            // only inside a stored shift while GPS tracking is on.
                            if (await CheckEmployeeSchedule())
                            {
                                DataResponse<string> EmployeeLocationUpdateResult = await LocalNotificationManager.EmployeeLocationUpdate<string>("", "", CurrentLocation);
                                if(EmployeeLocationUpdateResult != null)
                                {
                                    if(EmployeeLocationUpdateResult._errorCode == ErrorCodes.OK)
                                    {
                                        await SaveTextAsync("LogFile", "LocationsUpdated EmployeeLocationUpdate=" + CurrentLocation);
                                    }
                                    else
                                    {
                                        await SaveTextAsync("LogFile", "LocationsUpdated EmployeeLocationUpdate Failed");
                                    }
                                }
                            }
                        }
                    }
                }
                // Geofence checks run on every fix, including small moves that CheckDistance
                // rejects.
                Result = prefs.GetString("GeofenceRegionCounter", " ");
                // The stored counter is only a switch here. The loop walks whatever GeofenceRegion
                // holds from the last GetGeofenceSetting call.
                if (Result != null)
                {
                    if (Result.CompareTo(" ") != 0 && Convert.ToInt32(Result) > 0)
                    {
                        foreach (string UUID in GeofenceRegion.Keys)
                        {
                            // location is dereferenced here without a null check. A null fix
                            // throws, the exception is caught and logged, and geofence processing
                            // for that fix is skipped.
                            double distance = GetDistance_MSDN(GeofenceRegion[UUID].Latitude, GeofenceRegion[UUID].Longitude, location.Latitude, location.Longitude);
                            double Georadius = GeofenceRegionRadius[UUID];
                            // The state for each region is stored as an int under the region key:
                            // -1 (never seen) or 0 means outside, and 1 means inside. A
                            // notification is sent only on a transition, so staying inside or
                            // outside sends nothing more.
                            int counter = prefs.GetInt(UUID, -1);

                            // A distance equal to the radius counts as inside in both directions.
                            // Entry needs radius >= distance, and exit needs radius < distance.
                            if (counter <= 0)
                            {
                                if(Georadius >= distance)
                                {
                                    // Not awaited, and the new state is written whatever the
                                    // request's outcome, so each transition is sent at most once.
                                    CheckPunchNotification(0, UUID);
                                    editor.PutInt(UUID, 1);
                                    editor.Apply();
                                }
                            }
                            else if (counter == 1)
                            {
                                if (Georadius < distance)
                                {
                                    // Type 1 asks for the leave notification. After it, the state
                                    // becomes 0, so the next entry into the radius sends an enter
                                    // request again.
                                    CheckPunchNotification(1, UUID);
                                    editor.PutInt(UUID, 0);
                                    editor.Apply();
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception er)
            {
                Tool.PostError(er);
            }
        }

        /// <summary>
        /// Sends a GET asking the server to notify a recipient of a geofence enter (PunchType 0) or
        /// leave (1). The parameters fill the host prefix, path segments, query and the AuthToken
        /// header by position. Errors are logged.
        /// </summary>
        public async Task SendPunchNotification(string authToken, string EmployeeSeq, string cCID, string WebApiUriHeader, string WebApiUriSubHeader, int PunchType)
        {
            try
            {
                HttpClient proxy = new HttpClient();
                string Security = "https://";
                string Service = "DorneniaServices";
                if (WebApiUriHeader.CompareTo("sta") == 0)
                {
                    WebApiUriHeader = "sta-services";
                    Service = "DorneniaServices";
                }
                // The punch type goes into the query string as 0 for enter and 1 for leave. The
                // host prefix "sta" is replaced with "sta-services".
                string url = string.Format
                    (
                        "{0}{1}.timepunch.example/{2}/{3}/{4}/Notification/SendPunchNotification?pRecipientSeq={5}&pRecipientType=2&PunchType={6}"
                             , Security, WebApiUriHeader, Service, WebApiUriSubHeader, cCID, EmployeeSeq, PunchType
                    );
                // Traced from CheckPunchNotification with key 'a;b;c;d;h:s': host prefix h, path
                // segments s then d after the service segment, pRecipientSeq c, and AuthToken
                // header b.
                var req = new HttpRequestMessage(HttpMethod.Get, url);
                // The header value is the method's first parameter, which CheckPunchNotification
                // fills from field 1 of the region key.
                req.Headers.Add("AuthToken", authToken);
                // The response is not read. Only exceptions are logged, so an HTTP error status
                // passes silently.
                await proxy.SendAsync(req);
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }

            return;
        }

        /// <summary>
        /// Does three jobs for each location update. It measures the move from LastLocation, clears
        /// a stale area-entry notification, and runs the hysteresis for the auto-punch area.
        /// Returns true only when the move reaches Distance.
        /// </summary>
        public async Task<bool> CheckDistance(Location location, float Distance)
        {
            try
            {
                double distance = -1;
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string LastLocation = prefs.GetString("LastLocation", "");
                if (LastLocation.Length > 0)
                {
                    // LastLocation is stored as 'lat,long' below. A value without a comma leaves
                    // distance at -1, so the method returns false and never replaces that value.
                    List<string> LastLocationList = LastLocation.Split(',').ToList();
                    if (LastLocationList != null && LastLocationList.Count > 1)
                    {
                        distance = GetDistance_MSDN(Convert.ToDouble(LastLocationList[0]), Convert.ToDouble(LastLocationList[1]), location.Latitude, location.Longitude);
                    }
                }
                else
                {
                    // With no stored LastLocation, distance is set equal to the threshold, so the
                    // `distance >= Distance` test below passes. The first fix therefore always
                    // records LastLocation and returns true.
                    distance = Distance;
                }

                if (prefs.GetBoolean("IsShowServicesTime", false))
                {
                    string Result = prefs.GetString("ShowServicesTime", "");
                    if (Result.Length > 0)
                    {
                        // An area-entry notification older than 10 minutes is cleared, unless a
                        // beacon trigger happened within the last 10 minutes. The flag is reset
                        // either way, so this check runs once per notification.
                        if (DateTime.Now > Convert.ToDateTime(Result).AddMinutes(10))
                        {
                            // Without LocalNotificationManagerSelf, IsShowServicesTime stays true,
                            // so this timeout check repeats on every later update.
                            if (LocalNotificationManagerSelf != null)
                            {
                                string BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");
                                bool IsFindTime = false;
                                if (BeaconTriggerTime != null)
                                {
                                    if (BeaconTriggerTime.Length > 0)
                                    {
                                        if (DateTime.Now <= DateTime.ParseExact(BeaconTriggerTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(10))
                                        {
                                            IsFindTime = true;
                                        }
                                    }
                                }
                                if (!IsFindTime)
                                {
                                    await SaveTextAsync("LogFile", "CheckDistance StopNotification");
                                    LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                                }
                                editor.PutBoolean("IsShowServicesTime", false);
                                editor.Apply();
                            }
                        }
                    }
                }

                string AutoPunchLatitude = prefs.GetString("AutoPunchLatitude", "");
                string AutoPunchLongitude = prefs.GetString("AutoPunchLongitude", "");
                if (AutoPunchLatitude.Length > 0 || AutoPunchLongitude.Length > 0)
                {
                    double distancex = GetDistance_MSDN(Convert.ToDouble(AutoPunchLatitude), Convert.ToDouble(AutoPunchLongitude), location.Latitude, location.Longitude);
                    // IsInAutoPunchArea defaults to true. For example, on a fresh install three
                    // inside updates raise the counter to 3 without a call. Three outside updates
                    // bring it back to 0 and clear the flag. Only the next three inside updates
                    // call CheckBeaconLastDetectTime.
                    int InAutoPunchAreaCounter = prefs.GetInt("InAutoPunchAreaCounter", 0); //iZone
                    bool IsInAutoPunchArea = prefs.GetBoolean("IsInAutoPunchArea", true);  //iAutoArea
                    // The 1000 m radius around the last beacon punch position is fixed here and
                    // does not depend on the tracking distance setting.
                    if (distancex < 1000)
                    {
                        // InAutoPunchAreaCounter acts as a hysteresis counter kept between 0 and
                        // 3. Three consecutive fixes inside the 1000 m radius mark the device as
                        // in the area, and three consecutive fixes outside clear it. A single
                        // noisy fix therefore cannot flip the state.
                        InAutoPunchAreaCounter++;
                        // Once the counter reaches 3 it is not written again, so it stays capped
                        // at 3 while the device remains inside.
                        if (InAutoPunchAreaCounter <= 3)
                        {
                            // The enter transition fires only on the step that reaches exactly 3,
                            // and only when the stored flag was false, so
                            // CheckBeaconLastDetectTime runs once per entry.
                            if (InAutoPunchAreaCounter == 3)
                            {
                                if (!IsInAutoPunchArea)
                                {
                                    IsInAutoPunchArea = true;
                                    // true also asks CheckBeaconLastDetectTime to rebuild the
                                    // scanner if it shows the entry notification.
                                    await CheckBeaconLastDetectTime(true);
                                    editor.PutBoolean("IsInAutoPunchArea", true);  //iAutoArea
                                    editor.Apply();
                                }
                            }
                            editor.PutInt("InAutoPunchAreaCounter", InAutoPunchAreaCounter); //iZone
                            editor.Apply();
                        }
                    }
                    else
                    {
                        InAutoPunchAreaCounter--;
                        // When the counter would go below 0 nothing is stored, so it stays at 0
                        // while the device remains outside.
                        if (InAutoPunchAreaCounter >= 0)
                        {
                            if(InAutoPunchAreaCounter == 0)
                            {
                                if (IsInAutoPunchArea)
                                {
                                    IsInAutoPunchArea = false;
                                    editor.PutBoolean("IsInAutoPunchArea", false);  //iAutoArea
                                    editor.Apply();
                                }
                            }
                            editor.PutInt("InAutoPunchAreaCounter", InAutoPunchAreaCounter); //iZone
                            editor.Apply();
                        }
                    }
                }
                // LastLocation is updated only when the device has moved at least the threshold.
                // Smaller moves return false and leave the reference point unchanged, so slow
                // drift accumulates until it crosses the threshold.
                if (distance >= Distance)
                {
                    await SaveTextAsync("LogFile", "distance=" + distance.ToString() + " Current Location=" + location.Latitude + "," + location.Longitude);

                    editor.PutString("LastLocation", location.Latitude + "," + location.Longitude);
                    editor.Apply();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The message is logged before PostError. The method then returns false and
                // LastLocation is left unchanged.
                await SaveTextAsync("LogFile", "Exception=" + ex.Message);
                Tool.PostError(ex);
            }
            return false;
        }


        /// <summary>
        /// Unpacks a geofence key and awaits the matching enter or leave request. Exceptions here
        /// are swallowed without logging.
        /// </summary>
        public async Task CheckPunchNotification(int PunchType, string RegionId)
        {
            try
            {
                // RegionId has the form built in GetGeofenceSetting: five ';'-separated fields.
                // Field 0 is not used here. Field 4 is itself split on ':' into two parts. With
                // fewer than five fields nothing is sent.
                List<string> Items = RegionId.Split(';').ToList();
                string NotificationId = "";
                string EmployeeSeq = "";
                string EmployeeScheduleSeq = "";
                string CCID = "";
                string UriHead = "";
                string authToken = "";
                if (Items != null && Items.Count > 4)
                {
                    NotificationId = Items[1];
                    EmployeeSeq = Items[2];
                    EmployeeScheduleSeq = Items[3];
                    CCID = Items[4];
                    // Without a ':' in field 4, the host prefix and last path value stay empty,
                    // and the request is still sent with them empty.
                    if (CCID.Length > 0)
                    {
                        Items = CCID.Split(':').ToList();
                        if (Items.Count > 1)
                        {
                            UriHead = Items[0];
                            authToken = Items[1];
                        }
                    }
                    // PunchType values other than 0 and 1 send nothing.
                    if (PunchType == 0)
                    {
                        // Arguments are passed by position into SendPunchNotification's
                        // parameters, which are named differently, so the order here decides which
                        // value goes into which URL segment and header.
                        await SendPunchNotification(NotificationId, EmployeeSeq, EmployeeScheduleSeq, UriHead, authToken, 0);
                    }
                    else if (PunchType == 1)
                    {
                        await SendPunchNotification(NotificationId, EmployeeSeq, EmployeeScheduleSeq, UriHead, authToken, 1);
                    }
                }
            }
            catch (Exception)
            {
            }

            return;
        }

        /// <summary>
        /// Runs from SetBeaconScan in the background while a beacon feature is on. It always stops
        /// the current notification, and restores the saved beacon notification when its trigger
        /// time is within 10 minutes, no login view model exists and a shift or meal punch is due.
        /// </summary>
        public static async Task CheckBeaconNotificationTrigger()
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                // Read with Undefined as the default, so a missing setting allows the restore.
                int BeaconNeverNotification = prefs.GetInt("BeaconNeverNotification", (int)LocalNotificationSetting.Undefined);
                bool IsFindTime = true;
                string BeaconTriggerTime = "";
                // In beacon modes, any visible notification is cleared first. It is shown again
                // only if a beacon trigger happened within the last 10 minutes and a schedule or
                // meal window currently applies.
                if (prefs.GetString("SB", " ").CompareTo("1") == 0 || prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                {
                    SaveTextAsync("LogFile", "CheckBeaconNotificationTrigger StopNotification");
                    // This local hides the static NotificationManager field, so the notifications
                    // made here are never stored for ShowUploadPunchFailedNotification.
                    LocalNotificationManager NotificationManager = new LocalNotificationManager(self, -1, "DorneNia" + AppResources.Message, "");
                    NotificationManager.StopNotification(LocalNotificationManagerSelf);
                    // Notification settings 3 and 4 suppress re-showing.
                    if (BeaconNeverNotification != (int)LocalNotificationSetting.ShowIt && BeaconNeverNotification != (int)LocalNotificationSetting.NeverShowIt) //Never
                    {
                        try
                        {
                            BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");
                            if (BeaconTriggerTime != null)
                            {
                                if (BeaconTriggerTime.Length > 0)
                                {
                                    // IsFindTime is false when the last trigger is 10 minutes old
                                    // or less. In that case the notification for the stored beacon
                                    // is restored. An unparsable time is ignored and leaves
                                    // IsFindTime true.
                                    if (DateTime.Now <= DateTime.ParseExact(BeaconTriggerTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(10))
                                    {
                                        IsFindTime = false;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        if (!IsFindTime)
                        {
                            // The 10 second wait comes before the login check.
                            await Task.Delay(10000);
                            if (App.LoginViewModelHandel == null)
                            {
                                // CurrentBeacon is overwritten from the saved notification keys
                                // because the schedule checks read its Function and ElapsedTime.
                                // ElapsedTime is not among these keys, so it keeps its previous
                                // value.
                                GeofenceService.CurrentBeacon.UUID = prefs.GetString("BeaconNotificationUUID", "");
                                GeofenceService.CurrentBeacon.Major = prefs.GetString("BeaconNotificationMajor", "");
                                GeofenceService.CurrentBeacon.Function = prefs.GetString("BeaconNotificationFunction", "");
                                GeofenceService.CurrentBeacon.Group = prefs.GetString("BeaconNotificationGroup", "");
                                GeofenceService.CurrentBeacon.GroupValue = prefs.GetString("BeaconNotificationGroupValue", "");


                                // Any non-negative result from the schedule checks (0 to 3) means
                                // a punch is due.
                                bool IsShowNotification = await CheckEmployeeSchedule(CurrentBeacon.Major) >= 0 ? true : false;

                                // The meal check runs only when no shift punch is due.
                                if (!IsShowNotification)
                                {
                                    IsShowNotification = await CheckEmployeeMealSchedule(CurrentBeacon.Major) >= 0 ? true : false;
                                }
                                if (IsShowNotification)
                                {
                                    // Type and message come from the keys saved with the original
                                    // beacon notification, so the restored notification matches
                                    // it.
                                    NotificationManager = new LocalNotificationManager(self, prefs.GetInt("BeaconNotificationType", 0), "DorneNia" + AppResources.Message, prefs.GetString("BeaconNotificationMessage", ""));
                                    await Task.Delay(100);
                                    NotificationManager.StartNotification();
                                    // The trigger time just read is written back unchanged, so
                                    // this restore does not extend the 10 minute window.
                                    editor.PutString("BeaconTriggerTime", BeaconTriggerTime);
                                    editor.Apply();

                                    SaveTextAsync("LogFile", "CheckBeaconNotificationTrigger StartNotification=" + prefs.GetInt("BeaconNotificationType", 0).ToString()
                                        + " " + prefs.GetString("BeaconNotificationMessage", ""));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs when the device enters the auto-punch area. Unless a beacon triggered within 10
        /// minutes, it records when the entry notification was shown, posts that notification on
        /// API 25 or lower, and, when asked, rebuilds the scanner.
        /// </summary>
        private static async Task CheckBeaconLastDetectTime(bool IsSetBeaconScan)
        {
            try
            {
                // IsShowNotification is a re-entrancy flag. A second call while one is running
                // returns at once. The flag is cleared after a 1 second delay at the end, so calls
                // closer together than that are also dropped.
                if (IsShowNotification)
                {
                    return;
                }

                IsShowNotification = true;
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                if (prefs.GetString("SB", " ").CompareTo("1") == 0 || prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                {
                    string BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");
                    bool IsFindTime = false;
                    if (BeaconTriggerTime != null && BeaconTriggerTime.Length > 0)
                    {
                        // If a beacon trigger happened within the last 10 minutes, the area-entry
                        // notification and rescan are skipped.
                        if (DateTime.Now <= DateTime.ParseExact(BeaconTriggerTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(10))
                        {
                            IsFindTime = true;
                        }
                    }
                    if (!IsFindTime)
                    {
                        SaveTextAsync("LogFile", "Ready to show notification");
                        // ShowServicesTime and IsShowServicesTime let CheckDistance clear this
                        // notification after 10 minutes, or BeaconNearByStatus clear it once a
                        // beacon is found.
                        editor.PutString("ShowServicesTime", DateTime.Now.ToString());
                        editor.Apply();
                        editor.PutBoolean("IsShowServicesTime", true);
                        editor.Apply();
                        // The entry notification is posted directly only on API 25 or lower.
                        if (Convert.ToDouble(Build.VERSION.SdkInt) <= 25)
                        {
                            LocalNotificationManager NotificationManager = new LocalNotificationManager(self, -1, AppResources.Message, "FenteRio is activated for beacon punch.");
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }

                        if (IsSetBeaconScan)
                        {
                            // With no scanner yet, nothing is rebuilt. The first build is left to
                            // SetBeaconScan.
                            if (proximityManager != null)
                            {
                                if (proximityManager.IsConnected)
                                {
                                    proximityManager.Disconnect();
                                }
                                await InitialBeaconScan(true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            // Reached after the catch as well, so an exception still releases the flag after the
            // one second wait.
            await Task.Delay(1000);
            IsShowNotification = false;
        }
        #region Formula part
        /// <summary>
        /// Takes two points in degrees and returns the distance between them in metres. Every
        /// threshold in this class, including the 1000 m area, the tracking distance and each
        /// geofence radius, is compared with this value.
        /// </summary>
        public double GetDistance_MSDN(double Lat1, double Long1, double Lat2, double Long2)
        {
            double radLat1 = ConvertDegreeToRadians(Lat1);
            double radLat2 = ConvertDegreeToRadians(Lat2);
            double radLong1 = ConvertDegreeToRadians(Long1);
            double radLong2 = ConvertDegreeToRadians(Long2);
            // Mean Earth radius in kilometres. The final multiplication by 1000 turns the result
            // into metres.
            double R = 6371.0;

            // Spherical law of cosines on a 6371 km Earth radius, multiplied by 1000 so the result
            // is in metres. Example: two points 0.01 degrees of latitude apart on one meridian
            // give about 1112 m. Every distance threshold in this class is compared against this
            // metre value.
            return Math.Abs(Math.Acos(Math.Sin(radLat1) * Math.Sin(radLat2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Cos(radLong2 - radLong1)) * R) * 1000;
        }

        private double ConvertDegreeToRadians(double degrees)
        {
            // This is pi / 180. Multiplying degrees by it gives radians, the unit Math.Sin,
            // Math.Cos and Math.Acos expect.
            double RAD_PER_DEG = 0.017453292519943295;
            return RAD_PER_DEG * degrees;
        }
        #endregion

        /// <summary>
        /// Returns true when now falls inside any stored shift (ScheduleN as start~end) and GPS
        /// employee tracking is on. It gates location reports. The overload that takes a Major
        /// returns punch codes instead.
        /// </summary>
        private static async Task<bool> CheckEmployeeSchedule()
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                string ScheduleCounter = prefs.GetString("ScheduleCounter", " ");
                if (ScheduleCounter != null)
                {
                    if (ScheduleCounter.CompareTo(" ") != 0)
                    {
                        // ScheduleCounter says how many ScheduleN keys to read, numbered from 1. A
                        // non-numeric count throws into the catch and gives false.
                        int counter = Convert.ToInt32(ScheduleCounter);
                        for (int i = 0; i < counter; i++)
                        {
                            ScheduleCounter = prefs.GetString("Schedule" + (i + 1).ToString(), " ");
                            if (ScheduleCounter != null && ScheduleCounter.CompareTo(" ") != 0)
                            {
                                List<string> Items = ScheduleCounter.Split('~').ToList();
                                if (Items != null && Items.Count > 1)
                                {
                                    // Each ScheduleN entry is "start~end", parsed with the current
                                    // culture. A value that does not parse throws, and the catch
                                    // returns false.
                                    DateTime ScheduleStartTime = Convert.ToDateTime(Items[0]);
                                    DateTime ScheduleEndTime = Convert.ToDateTime(Items[1]);
                                    // Location is reported only during a scheduled shift and only
                                    // when GPS employee tracking is on. A matching shift with
                                    // tracking off keeps scanning the remaining entries.
                                    if (DateTime.Now >= ScheduleStartTime && DateTime.Now <= ScheduleEndTime)
                                    {
                                        await SaveTextAsync("LogFile", "LocationsUpdated CheckEmployeeSchedule True");
                                        ScheduleCounter = prefs.GetString("GPSEmpTrackingEnable", " ");
                                        if (ScheduleCounter.CompareTo("1") == 0)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return false;
        }

        /// <summary>
        /// Checks only the beacon settings, the background flag and a 30 minute timer before
        /// rebuilding the scanner. It does not read any schedule keys.
        /// </summary>
        private static void CheckEmployeeScheduleToInitialBeaconScan()
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                if (prefs.GetString("SB", " ").CompareTo("1") == 0 || prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                {
                    if (IsBackGround)
                    {
                        string InitialBeaconScanTime = prefs.GetString("InitialBeaconScanTime", "");
                        if (InitialBeaconScanTime != null)
                        {
                            if (InitialBeaconScanTime.Length > 0)
                            {
                                // While in the background, the beacon scanner is rebuilt at most
                                // once every 30 minutes after a significant move. The first call
                                // only records the time.
                                if (DateTime.Now > DateTime.ParseExact(InitialBeaconScanTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(30))
                                {
                                    editor.PutString("InitialBeaconScanTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                                    editor.Apply();
                                    // The rebuild happens only when the manager is currently
                                    // connected. The timestamp is updated either way, so a
                                    // disconnected manager waits another 30 minutes.
                                    if (proximityManager != null && proximityManager.IsConnected)
                                    {
                                        proximityManager.Disconnect();
                                        // Not awaited. InitialBeaconScan waits 3 seconds and then
                                        // rebuilds after this method has already returned.
                                        InitialBeaconScan(true);
                                        SaveTextAsync("LogFile", "CheckEmployeeScheduleToInitialBeaconScan True");
                                    }
                                }
                            }
                            else
                            {
                                editor.PutString("InitialBeaconScanTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                                editor.Apply();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Rebuilds both geofence dictionaries from GeofenceRegion1..N. Returns true when at least
        /// one region was added before any error.
        /// </summary>
        private static async Task<bool> GetGeofenceSetting()
        {
            bool Result = false;
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string Counter = prefs.GetString("GeofenceRegionCounter", " ");
                if (Counter != null)
                {
                    if (Counter.CompareTo(" ") != 0)
                    {
                        // A non-numeric count throws before the dictionaries are cleared, so the
                        // regions from the previous load stay in use.
                        int counter = Convert.ToInt32(Counter);
                        // Both dictionaries are cleared together so every key in GeofenceRegion
                        // has a radius. OnLocationChanged indexes GeofenceRegionRadius directly.
                        GeofenceRegion.Clear();
                        GeofenceRegionRadius.Clear();
                        for (int i = 0; i < counter; i++)
                        {
                            Counter = prefs.GetString("GeofenceRegion" + (i + 1).ToString(), " ");
                            if (Counter != null)
                            {
                                if (Counter.CompareTo(" ") != 0)
                                {
                                    // Each GeofenceRegionN entry needs at least eight ';' fields:
                                    // fields 0 to 4 form the key, 5 and 6 are latitude and
                                    // longitude, and 7 is the radius in metres. Entries with fewer
                                    // fields are skipped.
                                    List<string> Items = Counter.Split(';').ToList();
                                    if (Items != null && Items.Count > 7)
                                    {
                                        // Example: 'r;n;e;s;h:t;lat;long;150' gives the key
                                        // 'r;n;e;s;h:t', a centre at (lat, long) and a 150 m
                                        // radius. CheckPunchNotification later splits the same
                                        // key.
                                        string Geofence = Items[0] + ";" + Items[1] + ";" + Items[2] + ";" + Items[3] + ";" + Items[4];
                                        // Dictionary.Add throws if two entries share the first
                                        // five fields. The catch then stops loading, and only the
                                        // regions added before the duplicate remain.
                                        GeofenceRegion.Add(Geofence, new LatLng(Convert.ToDouble(Items[5]), Convert.ToDouble(Items[6])));
                                        GeofenceRegionRadius.Add(Geofence, Convert.ToDouble(Items[7]));
                                        Result = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
            return Result;
        }

        /// <summary>
        /// Appends a timestamped line to LogFile1.txt in a folder on external storage. Any filename
        /// other than 'LogFile' writes nothing. Most callers do not await it, so lines from
        /// overlapping calls can arrive in any order.
        /// </summary>
        public static async Task SaveTextAsync(string filename, string text)
        {
            try
            {
                if (filename == "LogFile")
                {
                    string path = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/FenteRioLogFile/";
                    System.IO.Directory.CreateDirectory(path);
                    string filename2 = Path.Combine(path, "LogFile1.txt");
                    string filename3 = Path.Combine(path, "LogFile2.txt");
                    // FileExists combines this full path with the log folder again. Path.Combine
                    // returns the second argument when it is rooted, so the check still looks at
                    // LogFile1.
                    if (FileExists(filename2))
                    {
                        StreamWriter sw = File.AppendText(filename2);
                        // Rotation happens at 5 MB: LogFile1 is copied over LogFile2 and then
                        // truncated. The line that triggers rotation is not written.
                        if (sw.BaseStream.Length <= 5 * 1024 * 1024)
                        {
                            // Each entry starts with a newline, so the file begins with an empty
                            // line and the last entry has no line break after it.
                            await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                            sw.Flush();
                            sw.Dispose();
                        }
                        else
                        {
                            sw.Flush();
                            sw.Dispose();
                            // LogFile2 is overwritten, so at most one older generation of about 5
                            // MB is kept.
                            File.Copy(filename2, filename3, true);
                            File.WriteAllText(filename2, string.Empty);
                        }
                    }
                    else
                    {
                        StreamWriter sw = File.AppendText(filename2);
                        await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                        sw.Flush();
                        sw.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        public static async Task SaveSecondTextAsync(string filename, string text)
        {
            try
            {
                if (filename == "LogFile")
                {
                    string path = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/FenteRioLogFile/";
                    System.IO.Directory.CreateDirectory(path);
                    string filename2 = Path.Combine(path, "LogFile1.txt");
                    string filename3 = Path.Combine(path, "LogFile2.txt");
                    if (FileExists(filename2))
                    {
                        StreamWriter sw = File.AppendText(filename2);
                        // Same 5 MB limit, but LogFile1 is truncated without keeping a copy in
                        // LogFile2.
                        if (sw.BaseStream.Length <= 5 * 1024 * 1024)
                        {
                            await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                            sw.Flush();
                            sw.Dispose();
                        }
                        else
                        {
                            sw.Flush();
                            sw.Dispose();
                            File.WriteAllText(filename2, string.Empty);
                        }
                    }
                    else
                    {
                        StreamWriter sw = File.AppendText(filename2);
                        await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                        sw.Flush();
                        sw.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        public static bool FileExists(string filename)
            {
                string path = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/FenteRioLogFile/";
                var filePath = System.IO.Path.Combine(path, filename);

                return System.IO.File.Exists(filePath);
            }
        
        /// <summary>
        /// Type 0 reports a failed punch upload and Type 1 an expired beacon notification. The 500
        /// ms wait comes before the background check, so IsBackGround is read after the delay.
        /// </summary>
        public static async Task ShowUploadPunchFailedNotification(int Type)
        {
            await Task.Delay(500);
            // Only shown in the background. Type values other than 0 or 1 show whichever
            // notification was created last.
            if(IsBackGround)
            {
                if(Type == 0)
                {
                    NotificationManager = new LocalNotificationManager(self, -1, "DorneNia" + AppResources.Message, AppResources.BeaconUploadPunchFailed);
                }
                else if(Type == 1)
                {
                    NotificationManager = new LocalNotificationManager(self, -1, "DorneNia" + AppResources.Message, AppResources.BeaconNotificationExpire);
                }
                await Task.Delay(100);
                NotificationManager.StartNotification();
            }
        }
        // This decides whether a detected punch beacon should prompt for a punch, and records its
        // Entry state and position.
        private static async Task BeaconNearByStatus(BeaconNearBy _CurrentBeacon, bool IsEntry)
        {
            try
            {
                // Assigned first because the schedule checks and ShowMessageAlert read
                // CurrentBeacon rather than a parameter.
                CurrentBeacon = _CurrentBeacon;
                // The Major is also the preference key for this beacon's Entry or Exit state.
                string Id = CurrentBeacon.Major;
                string Result = "";
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();

                // These checks apply only in the background and outside a manual scan
                // (ScanBeaconStatus 1): the alert setting is off, a punch upload is in progress,
                // or a trigger happened within the last 10 minutes. Exceptions here are logged and
                // processing continues.
                if (ScanBeaconStatus != 1 && IsBackGround)
                {
                    try
                    {
                        // Only an explicit '0' turns alerts off. A missing key reads as empty and
                        // allows them.
                        Result = prefs.GetString("EnableAutoBeaconPunchAlert", "");
                        if (Result.CompareTo("0") == 0)
                        {
                            await SaveTextAsync("LogFile", "EnableAutoBeaconPunchAlert=0");
                            return;
                        }
                        if (IsShowMessageAlertBusy)
                        {
                            await SaveTextAsync("LogFile", "IsShowMessageAlertBusy=true");
                            return;
                        }

                        Result = prefs.GetString("BeaconTriggerTime", "");
                        
                        if (Result != null)
                        {
                            if (Result.Length > 0)
                            {
                                if (DateTime.Now <= DateTime.ParseExact(Result, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(10))
                                {
                                    await SaveTextAsync("LogFile", "BeaconTriggerTime 10min");
                                    return;
                                }
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        Tool.PostError(er);
                    }
                }
                if(BeaconsNearBy != null)
                {
                    if(BeaconsNearBy.Count > 0)
                    {
                        // A beacon found while the area-entry notification is up removes that
                        // notification, so the beacon prompt below replaces it.
                        if (prefs.GetBoolean("IsShowServicesTime", false))
                        {
                            if(LocalNotificationManagerSelf != null)
                            {
                                await SaveTextAsync("LogFile", "BeaconNearByStatus StopNotification");
                                LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                                // The trigger time is backdated by 11 minutes so the 10 minute
                                // guards treat the period as already expired.
                                editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-11).ToString("MM/dd/yyyy HH:mm:ss"));
                                editor.Apply();
                                await Task.Delay(100);
                                editor.PutBoolean("IsShowServicesTime", false);
                                editor.Apply();
                            }
                        }
                    }
                }
                // A beacon already marked "Entry" is handled again only on a region-entry event or
                // a manual scan. Repeated ranging updates are ignored until OnIBeaconLost or
                // OnRegionAbandoned sets "Exit".
                if (prefs.GetString(Id, " ").CompareTo("Entry") != 0 || IsEntry || ScanBeaconStatus == 1)
                {
                    if (ScanBeaconStatus == 1)
                    {
                        // A manual scan moves from 1 to 2. ShowMessageAlert posts a punch only in
                        // state 2, and CheckEmployeeSchedule returns 0 immediately for state 2 in
                        // the foreground.
                        ScanBeaconStatus = 2;
                    }
                    if (CurrentBeacon != null)
                    {
                        if (CurrentBeacon.Function.CompareTo("54") == 0) //54:Auto Transfer 
                        {
                            Result = CurrentBeacon.Group + "-" + CurrentBeacon.GroupValue;
                            try
                            {
                                // Group and GroupValue are paired by position. For example, "A,B"
                                // with "1,2" gives "A-1,B-2". When the counts differ, the unpaired
                                // "Group-GroupValue" text built above is kept.
                                List<string> Groups = CurrentBeacon.Group.Split(',').ToList();
                                List<string> GroupValue = CurrentBeacon.GroupValue.Split(',').ToList();
                                if (Groups.Count == GroupValue.Count)
                                {
                                    int index = 0;
                                    foreach (string Group in Groups)
                                    {
                                        if (index == 0)
                                        {
                                            Result = Group + "-" + GroupValue[index];
                                        }
                                        else
                                        {
                                            Result = Result + "," + Group + "-" + GroupValue[index];
                                        }
                                        index++;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Tool.PostError(ex);
                            }
                            ScanBeaconResult = CurrentBeacon.Description + ",GT " + Result;
                        }
                        else
                        {
                            ScanBeaconResult = CurrentBeacon.Description + ",SG";
                        }
                    }
                    // Written before the schedule check, so a beacon that is not due is still
                    // marked Entry and stays quiet until it is lost or its region is left.
                    editor.PutString(Id, "Entry");
                    editor.Apply();
                    await SaveTextAsync("LogFile", "Beacon " + Id + " Entry");

                    if (LastKnownLocation != null)
                    {
                        if (LastKnownLocation.Latitude != 0 && LastKnownLocation.Longitude != 0)
                        {
                            // The beacon's position becomes the centre of the 1000 m auto-punch
                            // area that CheckDistance tracks.
                            editor.PutString("AutoPunchLatitude", LastKnownLocation.Latitude.ToString());
                            editor.Apply();
                            editor.PutString("AutoPunchLongitude", LastKnownLocation.Longitude.ToString());
                            editor.Apply();
                        }
                    }

                    // Results: 0 punch in, 1 punch out, 2 meal in, 3 meal out, -1 nothing due.
                    // Meal windows are checked only when neither shift window applies.
                    int result = await CheckEmployeeSchedule(Id); //0=PunchIn,1=PunchOut,2=MealPunchIn,3=MealPunchOut
                    string DisplayMessage = "";
                    await SaveTextAsync("LogFile", "IsBackGround=" + IsBackGround.ToString() + "CheckEmployeeSchedule=" + result.ToString()
                        + "CurrentBeacon Function=" + CurrentBeacon.Function);
                    // Convert.ToInt32 relies on Function being numeric.
                    // GetMultiAutoPunchBeaconSetting replaces missing or short values with '51' so
                    // that this holds.
                    if (Convert.ToInt32(CurrentBeacon.Function) == (int)FunctionKeyCode.GROUP_TRANSFER)
                    {
                        Result = CurrentBeacon.Group + "-" + CurrentBeacon.GroupValue;
                        try
                        {
                            // Same Group-GroupValue pairing as for ScanBeaconResult above. Here it
                            // builds the transfer message shown to the user.
                            List<string> Groups = CurrentBeacon.Group.Split(',').ToList();
                            List<string> GroupValue = CurrentBeacon.GroupValue.Split(',').ToList();
                            if (Groups.Count == GroupValue.Count)
                            {
                                int index = 0;
                                foreach (string Group in Groups)
                                {
                                    if (index == 0)
                                    {
                                        Result = Group + "-" + GroupValue[index];
                                    }
                                    else
                                    {
                                        Result = Result + "," + Group + "-" + GroupValue[index];
                                    }
                                    index++;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Tool.PostError(ex);
                        }
                        DisplayMessage = AppResources.TransferAutoPunch + Result;
                    }
                    // In the background a notification is posted. In the foreground
                    // ShowMessageAlert is used, which posts only when ScanBeaconStatus is 2.
                    if (result == 0)
                    {
                        // For a group transfer, DisplayMessage is already set, so each result code
                        // shows the transfer message instead of the default text.
                        if (DisplayMessage.Length <= 0)
                        {
                            DisplayMessage = AppResources.BeaconPunchIn;
                        }
                        if (IsBackGround)
                        {
                            if (LocalNotificationManagerSelf != null)
                            {
                                LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                                await Task.Delay(100);
                            }
                            // The type argument equals the result code: 0 here and 1 for punch
                            // out, and the meal branches below pass 2 and 3.
                            NotificationManager = new LocalNotificationManager(self, 0, "DorneNia" + AppResources.Message, DisplayMessage);
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }
                        else
                        {
                            // Type 2 posts the punch without showing a dialog, and only when
                            // ScanBeaconStatus is 2. Otherwise the call just dismisses any open
                            // dialogs.
                            ShowMessageAlert(2, "DorneNia" + AppResources.Message, DisplayMessage);
                        }
                    }
                    else if (result == 1)
                    {
                        if (DisplayMessage.Length <= 0)
                        {
                            DisplayMessage = AppResources.BeaconPunchOut;
                        }
                        if (IsBackGround)
                        {
                            if (LocalNotificationManagerSelf != null)
                            {
                                LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                                await Task.Delay(100);
                            }
                            NotificationManager = new LocalNotificationManager(self, 1, "DorneNia" + AppResources.Message, DisplayMessage);
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }
                        else
                        {
                            ShowMessageAlert(2, "DorneNia" + AppResources.Message, DisplayMessage);
                        }
                    }
                    else
                    {
                        // Reached for -1 and for any other code from the shift check. The meal
                        // result replaces it, and only 2 and 3 lead to a prompt.
                        result = await CheckEmployeeMealSchedule(Id);
                        await SaveTextAsync("LogFile", "CheckEmployeeMealSchedule=" + result.ToString());
                        if (result == 2)
                        {
                            if (DisplayMessage.Length <= 0)
                            {
                                DisplayMessage = AppResources.BeaconMealPunchIn;
                            }
                            if (IsBackGround)
                            {
                                if (LocalNotificationManagerSelf != null)
                                {
                                    LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                                    await Task.Delay(100);
                                }
                                NotificationManager = new LocalNotificationManager(self, 2, "DorneNia" + AppResources.Message, DisplayMessage);
                                await Task.Delay(100);
                                NotificationManager.StartNotification();
                            }
                            else
                            {
                                ShowMessageAlert(2, "DorneNia" + AppResources.Message, DisplayMessage);
                            }
                        }
                        else if (result == 3)
                        {
                            if (DisplayMessage.Length <= 0)
                            {
                                DisplayMessage = AppResources.BeaconMealPunchOut;
                            }
                            if (IsBackGround)
                            {
                                if (LocalNotificationManagerSelf != null)
                                {
                                    LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                                    await Task.Delay(100);
                                }
                                NotificationManager = new LocalNotificationManager(self, 3, "DorneNia" + AppResources.Message, DisplayMessage);
                                await Task.Delay(100);
                                NotificationManager.StartNotification();
                            }
                            else
                            {
                                ShowMessageAlert(2, "DorneNia" + AppResources.Message, DisplayMessage);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Sends a tracking beacon's UUID and Major to the server when beacon tracking is on. The
        /// log writes are not awaited.
        /// </summary>
        private static async Task EmpTrackingBeaconNearByStatus(string uuid, string major)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                if (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                {
                    DataResponse<string> EmployeeLocationUpdateResult = await LocalNotificationManager.EmployeeLocationUpdate<string>(uuid, major, "");
                    if (EmployeeLocationUpdateResult != null)
                    {
                        if (EmployeeLocationUpdateResult._errorCode == ErrorCodes.OK)
                        {
                            SaveTextAsync("LogFile", "OnRegionEntered EmployeeLocationUpdate=" + major);
                        }
                        else
                        {
                            SaveTextAsync("LogFile", "OnRegionEntered EmployeeLocationUpdate Failed");
                            // The stored last Major is reset to "0" after a failed update.
                            editor.PutString("EmployeeLocationUpdateLastMajor", "0");
                            editor.Apply();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Decides which shift punch the current beacon should offer: 0 in, 1 out, -1 none. Group
        /// transfer beacons check only ElapsedTime. A foreground call in scan state 2 returns 0.
        /// Otherwise the stored shift windows decide, and if no entry falls on today's day of month
        /// a server fetch follows.
        /// </summary>
        private static async Task<int> CheckEmployeeSchedule(string Major)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                string ScheduleCounter = prefs.GetString("ScheduleCounter", " ");
                // LastPunchTime is written by ShowMessageAlert and CheckLastPunch in the default
                // DateTime format and read back with Convert.ToDateTime.
                string LastPunch = prefs.GetString("LastPunchTime", "");
                List<string> LastSchedule = null;
                TodayScheduleStartTime = "";
                bool IsFindDay = false;
                // Function 54 skips the schedule windows. A punch is due unless the last punch is
                // within ElapsedTime minutes.
                if (Convert.ToInt32(CurrentBeacon.Function) == (int)FunctionKeyCode.GROUP_TRANSFER)
                {
                    if (LastPunch != null && LastPunch.Length > 0)
                    {
                        DateTime inOutDateTime = Convert.ToDateTime(LastPunch);
                        // Example: a last punch at 09:00 with ElapsedTime 30 returns -1 up to and
                        // including 09:30, and 0 after that.
                        if (DateTime.Now <= inOutDateTime.AddMinutes(Convert.ToInt32(CurrentBeacon.ElapsedTime)))
                        {
                            await SaveTextAsync("LogFile", "PunchIn GT ElapsedTime doest't pass");
                            BeaconPunchResult = AppResources.BeaconPunchRecordExist;
                            return -1;
                        }
                    }
                    return 0;
                }

                if (IsBackGround == false && ScanBeaconStatus == 2)
                {
                    return 0;
                }

                // With no stored schedule, or no BeforeScheduleStart, the method skips both the
                // windows and the server fetch and returns -1.
                if (ScheduleCounter != null && ScheduleCounter.CompareTo(" ") != 0)
                {
                    int counter = Convert.ToInt32(ScheduleCounter);
                    int BeforeScheduleStart = 0;
                    int AfterScheduleStart = 0;
                    int BeforeScheduleEnd = 0;
                    int AfterScheduleEnd = 0;
                    ScheduleCounter = prefs.GetString("BeforeScheduleStart", " ");
                    if (ScheduleCounter != null && ScheduleCounter.CompareTo(" ") != 0)
                    {
                        BeforeScheduleStart = Convert.ToInt32(ScheduleCounter);
                        // Once BeforeScheduleStart is stored, the other three margins must be
                        // numeric. A missing one throws and the method returns -1.
                        AfterScheduleStart = Convert.ToInt32(prefs.GetString("AfterScheduleStart", " "));
                        BeforeScheduleEnd = Convert.ToInt32(prefs.GetString("BeforeScheduleEnd", " "));
                        AfterScheduleEnd = Convert.ToInt32(prefs.GetString("AfterScheduleEnd", " "));

                        bool IsFind = false;
                        for (int i = 0; i < counter; i++)
                        {
                            ScheduleCounter = prefs.GetString("Schedule" + (i + 1).ToString(), " ");
                            if (ScheduleCounter != null && ScheduleCounter.CompareTo(" ") != 0)
                            {
                                List<string> Items = ScheduleCounter.Split('~').ToList();
                                if (Items != null && Items.Count > 1)
                                {
                                    // LastSchedule ends as the last valid entry read, which
                                    // CheckEmployeeNextSchedule can copy to today.
                                    LastSchedule = Items;
                                    DateTime BeforeScheduleStartTime = Convert.ToDateTime(Items[0]).AddMinutes(-BeforeScheduleStart);
                                    DateTime AfterScheduleStartTime = Convert.ToDateTime(Items[0]).AddMinutes(AfterScheduleStart);
                                    DateTime BeforeScheduleEndTime = Convert.ToDateTime(Items[1]).AddMinutes(-BeforeScheduleEnd);
                                    DateTime AfterScheduleEndTime = Convert.ToDateTime(Items[1]).AddMinutes(AfterScheduleEnd);
                                    // Date is compared for TodayScheduleStartTime, but only
                                    // Day-of-month for TodaySchedule, so an entry on the same day
                                    // number in another month also matches.
                                    if (BeforeScheduleStartTime.Date == DateTime.Now.Date)
                                    {
                                        TodayScheduleStartTime = Items[0];
                                    }
                                    
                                    if (BeforeScheduleStartTime.Day == DateTime.Now.Day)
                                    {
                                        LastSchedule = Items;
                                        TodaySchedule = Items;
                                        IsFindDay = true;
                                    }
                                    // Each shift has two windows: start - BeforeScheduleStart to
                                    // start + AfterScheduleStart for punching in, and end -
                                    // BeforeScheduleEnd to end + AfterScheduleEnd for punching
                                    // out. For example, a 09:00 start with 15/30 gives 08:45 to
                                    // 09:30. A LastPunchTime inside the window means the punch is
                                    // already done.
                                    if (DateTime.Now >= BeforeScheduleStartTime && DateTime.Now <= AfterScheduleStartTime)
                                    {
                                        // A window marked never-show ends the check with -1 only
                                        // in the background. In the foreground the setting is
                                        // ignored.
                                        await SaveTextAsync("LogFile", "Check PunchIn BeaconNotificationStatus");
                                        //0:NoSet,3:Everytime,4:Never,7:ShowOnce,11:ExMeal,15:ExAll
                                        if (LocalNotificationManager.AccessShowNeverSetting(LocalNotificationSettingType.Access, BeforeScheduleStartTime.ToString(), AfterScheduleStartTime.ToString()) == (int)LocalNotificationSetting.NeverShowIt && IsBackGround)
                                        {
                                            await SaveTextAsync("LogFile", "PunchIn BeaconNotificationStatus Never");
                                            return -1;
                                        }

                                        if (LastPunch != null && LastPunch.Length > 0)
                                        {
                                            await SaveTextAsync("LogFile", "Check PunchIn Local LastPunch");
                                            DateTime inOutDateTime = Convert.ToDateTime(LastPunch);
                                            if (inOutDateTime >= BeforeScheduleStartTime && inOutDateTime <= AfterScheduleStartTime)
                                            {
                                                await SaveTextAsync("LogFile", "PunchIn Local LastPunch Exist");
                                                // IsFind is never reset inside the loop. Once one
                                                // window finds an existing punch, later entries
                                                // cannot return 0 or 1.
                                                IsFind = true;
                                            }
                                        }

                                        if (!IsFind)
                                        {
                                            return 0;
                                        }
                                    }
                                    else if (DateTime.Now >= BeforeScheduleEndTime && DateTime.Now <= AfterScheduleEndTime)
                                    {
                                        // The out window is tested only when now lies outside the
                                        // same entry's in window. When the two overlap, the in
                                        // window wins.
                                        await SaveTextAsync("LogFile", "Check PunchOut BeaconNotificationStatus");
                                        //0:NoSet,3:Everytime,4:Never,7:ShowOnce,11:ExMeal,15:ExAll
                                        if (LocalNotificationManager.AccessShowNeverSetting(LocalNotificationSettingType.Access, BeforeScheduleEndTime.ToString(), AfterScheduleEndTime.ToString()) == (int)LocalNotificationSetting.NeverShowIt && IsBackGround)
                                        {
                                            await SaveTextAsync("LogFile", "PunchOut BeaconNotificationStatus Never");
                                            return -1;
                                        }

                                        if (LastPunch != null && LastPunch.Length > 0)
                                        {
                                            await SaveTextAsync("LogFile", "Check PunchOut Local LastPunch");
                                            DateTime inOutDateTime = Convert.ToDateTime(LastPunch);
                                            if (inOutDateTime >= BeforeScheduleEndTime && inOutDateTime <= AfterScheduleEndTime)
                                            {
                                                await SaveTextAsync("LogFile", "PunchOut Local LastPunch Exist");
                                                IsFind = true;
                                            }
                                        }

                                        if (!IsFind)
                                        {
                                            return 1;
                                        }
                                    }
                                }
                            }
                        }
                        // When no stored entry falls on today, schedules are fetched from the
                        // server and the check is repeated once.
                        if (!IsFindDay)
                        {
                            return await CheckEmployeeNextSchedule(Major, LastSchedule);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Returns 2 when a meal-in is due, 3 when a meal-out is due, and -1 otherwise.
        /// BeaconMealEnabled must be 'true', and the times come from preferences as refreshed by
        /// CheckLastPunch.
        /// </summary>
        private static async Task<int> CheckEmployeeMealSchedule(string Major)
        {
            try
            {
                // 1970-01-01 means no time. A copy left at that value never lies in a current
                // window, so without a stored meal punch meal-in can be offered but meal-out never
                // is.
                DateTime MealLastPunchTime = new DateTime(1970, 1, 1);
                DateTime MealLastPunchTimeCopy = new DateTime(1970, 1, 1);
                DateTime LastPunchTime = new DateTime(1970, 1, 1);
                DateTime BeforeMealEndTime = new DateTime(1970, 1, 1);
                DateTime AfterMealEndTime = new DateTime(1970, 1, 1);
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                string Result = prefs.GetString("BeaconMealEnabled", " ");
                string LastPunch = prefs.GetString("LastPunchTime", "");
                string MealLastPunch = prefs.GetString("MealLastPunchTime", "");
                string MealLastPunchCopy = MealLastPunch;

                // CheckLastPunch may refresh both times from the server or derive the meal start.
                // The original stored meal time stays in MealLastPunchCopy, and the detection
                // below uses that copy.
                Tuple<string, string> Items = await CheckLastPunch(prefs.GetString("LastPunchTime", ""), prefs.GetString("MealLastPunchTime", ""), prefs.GetString("BeaconMealStartMins", "0"), Major);
                if (Items != null)
                {
                    if (Items.Item1 != null)
                    {
                        LastPunch = Items.Item1;
                    }
                    if (Items.Item2 != null)
                    {
                        MealLastPunch = Items.Item2;
                    }
                }
                // With no last punch, even after CheckLastPunch, no meal window can be built and
                // -1 is returned.
                if (Result != null && LastPunch != null && LastPunch.Length > 0)
                {
                    if (Result.CompareTo("true") == 0)//Result= BeaconMealEnabled
                    {
                        Result = prefs.GetString("BeaconMealBeforeStartMins", "0");
                        int BeaconMealBeforeStartMins = Convert.ToInt32(Result);
                        Result = prefs.GetString("BeaconMealAfterStartMins", "0");
                        int BeaconMealAfterStartMins = Convert.ToInt32(Result);
                        Result = prefs.GetString("BeaconMealBeforeEndMins", "0");
                        int BeaconMealBeforeEndMins = Convert.ToInt32(Result);
                        Result = prefs.GetString("BeaconMealAfterEndMins", "0");
                        int BeaconMealAfterEndMins = Convert.ToInt32(Result);
                        Result = prefs.GetString("BeaconMealStartMins", "0");
                        int BeaconMealStartMins = Convert.ToInt32(Result);
                        Result = prefs.GetString("nBeaconMealPeriodMins", "0");
                        int nBeaconMealPeriodMins = Convert.ToInt32(Result);

                        DateTime MealStartTime = Convert.ToDateTime(LastPunch);
                        // The meal start is the last punch plus BeaconMealStartMins. For example,
                        // a 09:00 punch with 240 gives 13:00, and with before/after of 10 the
                        // meal-in window is 12:50 to 13:10.
                        MealStartTime = MealStartTime.AddMinutes(BeaconMealStartMins);
                        DateTime MealBeforeStartTime = MealStartTime.AddMinutes(-BeaconMealBeforeStartMins);
                        DateTime MealAfterStartTime = MealStartTime.AddMinutes(BeaconMealAfterStartMins);
                        // MealLastPunch may be the value CheckLastPunch derived, so an end window
                        // exists even before any meal punch has been made.
                        if (MealLastPunch.Length > 0)
                        {
                            MealLastPunchTime = Convert.ToDateTime(MealLastPunch);
                            // The meal end is the meal punch plus nBeaconMealPeriodMins, widened
                            // by the before/after end minutes. For example, 12:00 + 30 gives
                            // 12:30.
                            DateTime TimesheetStartTime = MealLastPunchTime.AddMinutes(nBeaconMealPeriodMins);
                            BeforeMealEndTime = TimesheetStartTime.AddMinutes(-BeaconMealBeforeEndMins);
                            AfterMealEndTime = TimesheetStartTime.AddMinutes(BeaconMealAfterEndMins);
                        }
                        if (MealLastPunchCopy.Length > 0)
                        {
                            MealLastPunchTimeCopy = Convert.ToDateTime(MealLastPunchCopy);
                            // A stored meal punch from today or yesterday takes over as the meal
                            // start, and both windows are rebuilt around it.
                            if (MealLastPunchTimeCopy.Date > DateTime.Now.AddDays(-1).Date)
                            {
                                MealStartTime = MealLastPunchTimeCopy;
                                MealBeforeStartTime = MealStartTime.AddMinutes(-BeaconMealBeforeStartMins);
                                MealAfterStartTime = MealStartTime.AddMinutes(BeaconMealAfterStartMins);
                                DateTime TimesheetStartTime = MealLastPunchTimeCopy.AddMinutes(nBeaconMealPeriodMins);
                                BeforeMealEndTime = TimesheetStartTime.AddMinutes(-BeaconMealBeforeEndMins);
                                AfterMealEndTime = TimesheetStartTime.AddMinutes(BeaconMealAfterEndMins);
                                MealLastPunchTime = MealLastPunchTimeCopy;
                            }
                        }

                        bool IsFind = false;
                        // The meal-in window is tested first. The end window is tested only when
                        // now lies outside it.
                        if (DateTime.Now >= MealBeforeStartTime && DateTime.Now <= MealAfterStartTime)
                        {
                            if (LocalNotificationManager.AccessShowNeverSetting(LocalNotificationSettingType.Access, MealBeforeStartTime.ToString(), MealAfterStartTime.ToString()) == (int)LocalNotificationSetting.NeverShowIt && IsBackGround)
                            {
                                await SaveTextAsync("LogFile", "MealPunchIn BeaconNotificationStatus Never");
                                return -1;
                            }

                            // Example: a stored meal punch today at 12:55 with before/after 10
                            // becomes the meal start, giving a 12:45 to 13:05 window that contains
                            // it. Meal-in therefore counts as done and 2 is not returned.
                            if (MealLastPunchTimeCopy >= MealBeforeStartTime && MealLastPunchTimeCopy <= MealAfterStartTime)
                            {
                                await SaveTextAsync("LogFile", "MealPunchIn Local LastPunch Exist");
                                IsFind = true;
                            }

                            if (!IsFind)
                            {
                                return 2;
                            }
                        }
                        else if (DateTime.Now >= BeforeMealEndTime && DateTime.Now <= AfterMealEndTime)
                        {
                            // Example: a meal-in today at 12:55 with a 30 minute period and 10/10
                            // end minutes gives 13:15 to 13:35. Inside that window, with the
                            // meal-in inside its own start window, 3 is returned.
                            if (LocalNotificationManager.AccessShowNeverSetting(LocalNotificationSettingType.Access, BeforeMealEndTime.ToString(), AfterMealEndTime.ToString()) == (int)LocalNotificationSetting.NeverShowIt && IsBackGround)
                            {
                                await SaveTextAsync("LogFile", "MealPunchOut BeaconNotificationStatus Never");
                                return -1;
                            }

                            {
                                // Meal-out is not offered when it has already been punched, or
                                // when no meal-in falls in the meal-in window.
                                if (MealLastPunchTimeCopy >= BeforeMealEndTime && MealLastPunchTimeCopy <= AfterMealEndTime
                                    || !(MealLastPunchTimeCopy >= MealBeforeStartTime && MealLastPunchTimeCopy <= MealAfterStartTime))
                                {
                                    if (!(MealLastPunchTimeCopy >= MealBeforeStartTime && MealLastPunchTimeCopy <= MealAfterStartTime))
                                    {
                                        await SaveTextAsync("LogFile", "MealPunchIn Local LastPunch Empty");
                                    }
                                    else
                                    {
                                        await SaveTextAsync("LogFile", "MealPunchOut Local LastPunch Exist");
                                    }
                                    IsFind = true;
                                }
                            }

                            if (!IsFind)
                            {
                                return 3;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Fetches schedules from today through five days ahead and rewrites ScheduleN. If none
        /// falls on today, it copies the last known shift to today, then runs the window check once
        /// more.
        /// </summary>
        private static async Task<int> CheckEmployeeNextSchedule(string Major, List<string> LastSchedule)
        {
            try
            {
                bool IsFindToday = false;
                int counter = 0;
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string str = prefs.GetString("LastPunchTime", "");
                string LastPunch = Major;
                // Five days of schedules are fetched and rewritten as Schedule1..N, overwriting
                // the stored list. The Major argument is passed as the identifier.
                DataResponseList<Schedule> GetSchedulesByEmployeeResult = await LocalNotificationManager.GetSchedulesByEmployee<Schedule>(LastPunch, DateTime.Today.Date, DateTime.Now.Date.AddDays(5));
                // A failed fetch keeps the stored list, but counter stays 0, so a fallback entry
                // is written as Schedule1 with ScheduleCounter '1' and the older entries are no
                // longer read.
                if (GetSchedulesByEmployeeResult._errorCode == ErrorCodes.OK)
                {
                    ObservableCollection<Schedule> DataList = GetSchedulesByEmployeeResult.DataList;
                    // DataList is used for OrderBy before its null check. A null list throws here
                    // and the method returns -1.
                    List<Schedule> GetSchedulesByEmployeeList = DataList.OrderBy(a => a.dWorkDate).ToList();
                    if (DataList != null)
                    {
                        foreach (Schedule schedule in GetSchedulesByEmployeeList)
                        {
                            if (schedule.tStartTime != null)
                            {
                                if (schedule.tStartTime.Value.Date == DateTime.Today.Date)
                                {
                                    IsFindToday = true;
                                }
                            }
                            editor.PutString("Schedule" + (counter + 1).ToString(), schedule.tStartTime + "~" + schedule.tEndTime);
                            editor.Apply();
                            counter++;
                        }
                        // Entries beyond the new count remain stored but are no longer read.
                        editor.PutString("ScheduleCounter", counter.ToString());
                        editor.Apply();
                    }
                }
                if (!IsFindToday)
                {
                    if (LastSchedule != null)
                    {
                        if (LastSchedule.Count > 1)
                        {
                            if (LastSchedule[0].Length > 0 && LastSchedule[1].Length > 0)
                            {
                                // Without a server schedule for today, the last known shift is
                                // copied to today with whole hours only. For example, 09:30-17:45
                                // becomes 09:00-17:00. It is written at index counter+1 and
                                // ScheduleCounter is raised to include it.
                                DateTime LastScheduleStart = DateTime.Today.Date.AddHours(Convert.ToDateTime(LastSchedule[0]).Hour);
                                DateTime LastScheduleEnd = DateTime.Today.Date.AddHours(Convert.ToDateTime(LastSchedule[1]).Hour);
                                editor.PutString("Schedule" + (counter + 1).ToString(), LastScheduleStart.ToString() + "~" + LastScheduleEnd.ToString());
                                editor.Apply();
                                editor.PutString("ScheduleCounter", (counter + 1).ToString());
                                editor.Apply();
                                IsFindToday = true;

                            }
                        }
                    }
                }
                if (IsFindToday)
                {
                    // CheckEmployeeNextScheduleAgain repeats the window check without the day
                    // search, so it cannot start another fetch.
                    return await CheckEmployeeNextScheduleAgain(Major);
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return -1;
        }
        /// <summary>
        /// Same window logic as CheckEmployeeSchedule(string), without the group transfer check,
        /// the manual scan check and TodaySchedule. The Major argument is not read.
        /// </summary>
        private static async Task<int> CheckEmployeeNextScheduleAgain(string Major)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                string ScheduleCounter = prefs.GetString("ScheduleCounter", " ");
                string LastPunch = prefs.GetString("LastPunchTime", "");
                TodayScheduleStartTime = "";
                if (ScheduleCounter != null && ScheduleCounter.CompareTo(" ") != 0)
                {
                    int counter = Convert.ToInt32(ScheduleCounter);
                    int BeforeScheduleStart = 0;
                    int AfterScheduleStart = 0;
                    int BeforeScheduleEnd = 0;
                    int AfterScheduleEnd = 0;

                    ScheduleCounter = prefs.GetString("BeforeScheduleStart", " ");
                    if (ScheduleCounter != null && ScheduleCounter.CompareTo(" ") != 0)
                    {
                        BeforeScheduleStart = Convert.ToInt32(ScheduleCounter);
                        AfterScheduleStart = Convert.ToInt32(prefs.GetString("AfterScheduleStart", " "));
                        BeforeScheduleEnd = Convert.ToInt32(prefs.GetString("BeforeScheduleEnd", " "));
                        AfterScheduleEnd = Convert.ToInt32(prefs.GetString("AfterScheduleEnd", " "));

                        bool IsFind = false;
                        for (int i = 0; i < counter; i++)
                        {
                            ScheduleCounter = prefs.GetString("Schedule" + (i + 1).ToString(), " ");
                            if (ScheduleCounter != null && ScheduleCounter.CompareTo(" ") != 0)
                            {
                                List<string> Items = ScheduleCounter.Split('~').ToList();
                                if (Items != null && Items.Count > 1)
                                {
                                    DateTime BeforeScheduleStartTime = Convert.ToDateTime(Items[0]).AddMinutes(-BeforeScheduleStart);
                                    DateTime AfterScheduleStartTime = Convert.ToDateTime(Items[0]).AddMinutes(AfterScheduleStart);
                                    DateTime BeforeScheduleEndTime = Convert.ToDateTime(Items[1]).AddMinutes(-BeforeScheduleEnd);
                                    DateTime AfterScheduleEndTime = Convert.ToDateTime(Items[1]).AddMinutes(AfterScheduleEnd);
                                    if (BeforeScheduleStartTime.Date == DateTime.Now.Date)
                                    {
                                        TodayScheduleStartTime = Items[0];
                                    }
                                    if (DateTime.Now >= BeforeScheduleStartTime && DateTime.Now <= AfterScheduleStartTime)
                                    {
                                        //0:NoSet,3:Everytime,4:Never,7:ShowOnce,11:ExMeal,15:ExAll
                                        if (LocalNotificationManager.AccessShowNeverSetting(LocalNotificationSettingType.Access, BeforeScheduleStartTime.ToString(), AfterScheduleStartTime.ToString()) == (int)LocalNotificationSetting.NeverShowIt && IsBackGround)
                                        {
                                            await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchIn BeaconNotificationStatus Never");
                                            return -1;
                                        }

                                        if (LastPunch != null && LastPunch.Length > 0)
                                        {
                                            DateTime inOutDateTime = Convert.ToDateTime(LastPunch);
                                            if (inOutDateTime >= BeforeScheduleStartTime && inOutDateTime <= AfterScheduleStartTime)
                                            {
                                                await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchIn Local LastPunch Exist");
                                                IsFind = true;
                                            }
                                        }
                                        if (!IsFind)
                                        {
                                            return 0;
                                        }
                                    }
                                    else if (DateTime.Now >= BeforeScheduleEndTime && DateTime.Now <= AfterScheduleEndTime)
                                    {
                                        //0:NoSet,3:Everytime,4:Never,7:ShowOnce,11:ExMeal,15:ExAll
                                        if (LocalNotificationManager.AccessShowNeverSetting(LocalNotificationSettingType.Access, BeforeScheduleEndTime.ToString(), AfterScheduleEndTime.ToString()) == (int)LocalNotificationSetting.NeverShowIt && IsBackGround)
                                        {
                                            await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchOut BeaconNotificationStatus Never");
                                            return -1;
                                        }
                                        if (LastPunch != null && LastPunch.Length > 0)
                                        {
                                            DateTime inOutDateTime = Convert.ToDateTime(LastPunch);
                                            if (inOutDateTime >= BeforeScheduleEndTime && inOutDateTime <= AfterScheduleEndTime)
                                            {
                                                await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchOut Local LastPunch Exist");
                                                IsFind = true;
                                            }
                                        }
                                        if (!IsFind)
                                        {
                                            return 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return -1;
        }

        // Returns the last shift punch and meal time. Stale or missing values are refreshed from
        // the server or derived.
        private static async Task<Tuple<string, string>> CheckLastPunch(string LastPunch, string MealLastPunch, string BeaconMealStart, string Major)
        {
            bool IsChangeLasPunch = false;
            int Result1 = 0;
            try
            {
                // LastPunch counts as stale when its date is yesterday or earlier. For example, a
                // punch dated the 3rd checked on the 4th is refreshed.
                if (LastPunch == null)
                {
                    IsChangeLasPunch = true;
                }
                else
                {
                    if (LastPunch.Length == 0)
                    {
                        IsChangeLasPunch = true;
                    }
                    else
                    {
                        // A last punch older than today is treated as stale and is refreshed from
                        // the server.
                        if (DateTime.Now.AddDays(-1).Date >= Convert.ToDateTime(LastPunch).Date)
                        {
                            IsChangeLasPunch = true;
                        }
                    }
                }
                if (IsChangeLasPunch)
                {
                    IsChangeLasPunch = false;
                    // The Major is passed as the lookup argument, and only the first record of the
                    // returned list is used.
                    DataResponseList<TimesheetDetail> source = await LocalNotificationManager.CheckLastPunch<TimesheetDetail>(Major);
                    if (source._errorCode == ErrorCodes.OK)
                    {
                        ObservableCollection<TimesheetDetail> dataList = source.DataList;
                        if (dataList != null && dataList.Count() > 0)
                        {
                            if (dataList[0] != null)
                            {
                                IsChangeLasPunch = true;
                                ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(self).Edit();
                                if (dataList[0].dOut != null)
                                {
                                    // dOut is stored as the meal time and dIn as the shift time,
                                    // because the next punch checks read these preference keys.
                                    editor.PutString("MealLastPunchTime", ((DateTime)dataList[0].dOut).ToString());
                                    MealLastPunch = (dataList[0].dOut).ToString();
                                }
                                if (dataList[0].dIn != null)
                                {
                                    editor.PutString("LastPunchTime", ((DateTime)dataList[0].dIn).ToString());
                                    LastPunch = (dataList[0].dIn).ToString();
                                }
                                editor.Apply();
                            }
                        }
                    }
                    // With no server record, today's scheduled start stands in for the last punch.
                    if (!IsChangeLasPunch)
                    {
                        // If TodayScheduleStartTime is empty too, the meal derivation below
                        // throws. The catch then returns the empty LastPunch, and
                        // CheckEmployeeMealSchedule returns -1.
                        LastPunch = TodayScheduleStartTime;
                    }
                }
                IsChangeLasPunch = false;
                if (MealLastPunch == null)
                {
                    IsChangeLasPunch = true;
                }
                else
                {
                    if (MealLastPunch.Length == 0)
                    {
                        IsChangeLasPunch = true;
                    }
                    else
                    {
                        if (DateTime.Now.AddDays(-1).Date >= Convert.ToDateTime(MealLastPunch).Date)
                        {
                            IsChangeLasPunch = true;
                        }
                    }
                }
                if (IsChangeLasPunch)
                {
                    // A missing or stale meal time is replaced by last punch + BeaconMealStart
                    // minutes, for example 08:00 + 240 gives 12:00. Unlike the server values, this
                    // derived time is not stored.
                    Result1 = Convert.ToInt32(BeaconMealStart);
                    DateTime MealStartTime = Convert.ToDateTime(LastPunch);
                    MealStartTime = MealStartTime.AddMinutes(Result1);
                    MealLastPunch = MealStartTime.ToString();
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            // Returned after an exception as well, carrying whatever values had been reached.
            return Tuple.Create(LastPunch, MealLastPunch);
        }

        /// <summary>
        /// Type 1 asks the user to enable Bluetooth. Type 2 posts an automatic punch for
        /// CurrentBeacon and records the outcome in BeaconPunchResult. It is async void, so callers
        /// cannot wait for the post to finish.
        /// </summary>
        public static async void ShowMessageAlert(int Type, string title, string message)
        {
            try
            {
                int counter = 0;
                DateTime PunchTime = DateTime.Now;
                // All previous dialogs are dismissed first so only one alert is on screen.
                if (Lastad != null)
                {
                    Lastad.Dismiss();
                }
                if (Lastadn != null)
                {
                    Lastadn.Dismiss();
                }
                if (Lastady != null)
                {
                    Lastady.Dismiss();
                }
                if (Lastady1 != null)
                {
                    Lastady1.Dismiss();
                }
                // Created for every type, but shown only for type 1. For type 2 the dialog just
                // replaces the dismissed ones.
                Lastad = new AlertDialog.Builder(MainActivity.activity).Create(); //MainActivity.activity is context
                Lastad.SetTitle(title);
                Lastad.SetMessage(message);
                Lastad.SetCancelable(false);
                Lastad.SetCanceledOnTouchOutside(false);
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                if (Type == 1) //EnableBluetooth
                {
                    Lastad.SetButton(AppResources.Yes, async (senderAlert, args) =>
                    {
                        Lastad = null;
                        GeofenceService.BluetoothEnable();
                    });
                    Lastad.SetButton2(AppResources.No, (senderAlert, args) =>
                    {
                        Lastad = null;
                    });
                    Lastad.Show();
                }
                else if (Type == 2 && GeofenceService.ScanBeaconStatus == 2) //Auto
                {
                    // The state moves to 3 before the busy check, so a repeated type 2 call finds
                    // state 3 and posts nothing.
                    GeofenceService.ScanBeaconStatus = 3;
                    if (!IsShowMessageAlertBusy)
                    {
                        IsShowMessageAlertBusy = true;
                        try
                        {
                            // PunchTime's text always has some length, so counter > 0 holds unless
                            // ToString throws.
                            counter = (PunchTime.ToString()).Length;
                        }
                        catch (Exception ex)
                        {
                            Tool.PostError(ex);
                        }
                        if (counter > 0)
                        {
                            string Function = "SG";
                            string GroupValue = "";
                            string IsAutoTransfer = "False";
                            if (Convert.ToInt32(GeofenceService.CurrentBeacon.Function) == (int)FunctionKeyCode.GROUP_TRANSFER)
                            {
                                Function = "GT";
                                IsAutoTransfer = "True";
                                GroupValue = GeofenceService.CurrentBeacon.GroupValue;
                            }
                            PunchwithBeaconResult = AppResources.PunchesUpload;
                            // The offline status is set before posting and cleared after. The
                            // stored last punch time is written even when the upload fails, so the
                            // same window is not offered again.
                            await LocalNotificationManager.UpdateOfflinePunchStatus(true, PunchTime);
                            // The empty time argument sends the current punch. PostOfflinePunches
                            // passes the queued time in that position.
                            DataResponse<string> AutoPostPunchResult = await LocalNotificationManager.AutoPostPunch<string>(GeofenceService.CurrentBeacon.UUID, 
                                GeofenceService.CurrentBeacon.Major, "False", IsAutoTransfer, Function, GroupValue, "", true);
                            // Meal and shift punches are told apart by comparing the message with
                            // the meal texts. A transfer message therefore always counts as a
                            // shift punch.
                            if (message.CompareTo(AppResources.BeaconMealPunchIn) == 0 || message.CompareTo(AppResources.BeaconMealPunchOut) == 0)
                            {
                                editor.PutString("MealLastPunchTime", PunchTime.ToString());
                            }
                            else
                            {
                                editor.PutString("LastPunchTime", PunchTime.ToString());
                            }
                            editor.Apply();
                            if (AutoPostPunchResult != null)
                            {
                                if (AutoPostPunchResult._errorCode == ErrorCodes.OK)
                                {
                                    await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch Success PunchTime=" + PunchTime.ToString()
                                        + " CurrentLocation=" + CurrentLocation + " CurrentBeacon.UUID=" + CurrentBeacon.UUID
                                        + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);
                                    if (AutoPostPunchResult._errorDescription != null && AutoPostPunchResult._errorDescription.Length > 0)
                                    {
                                        DateTime LastPunchTime;
                                        // The server returns a time in _errorDescription on
                                        // success. Only whether it parses is checked, and the
                                        // local PunchTime is stored.
                                        if (DateTime.TryParse(AutoPostPunchResult._errorDescription, out LastPunchTime))
                                        {
                                            if (message.CompareTo(AppResources.BeaconMealPunchIn) == 0 || message.CompareTo(AppResources.BeaconMealPunchOut) == 0)
                                            {
                                                editor.PutString("MealLastPunchTime", PunchTime.ToString());
                                            }
                                            else
                                            {
                                                editor.PutString("LastPunchTime", PunchTime.ToString());
                                            }
                                            editor.Apply();
                                        }
                                    }
                                    // The date and the 12-hour time go on separate lines of the
                                    // result text.
                                    BeaconPunchResult = AppResources.PunchSuccessful + "\r\n" + PunchTime.ToString("MM/dd/yyyy") + "\r\n" + PunchTime.ToString("hh:mm:ss tt");
                                    await LocalNotificationManager.UpdateOfflinePunchStatus(false, PunchTime);
                                    await Task.Delay(1000);
                                    // After a successful post, queued offline punches are retried
                                    // without notifications.
                                    await PostOfflinePunches(false); //Do not SendNotification
                                }
                                else if (AutoPostPunchResult._errorCode == ErrorCodes.EMPLOYEE_LOCKOUT)
                                {
                                    await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch EMPLOYEE_LOCKOUT PunchTime=" + PunchTime.ToString()
                                        + " CurrentLocation=" + CurrentLocation + " CurrentBeacon.UUID=" + CurrentBeacon.UUID
                                        + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);
                                    // TodaySchedule is the start~end pair found by
                                    // CheckEmployeeSchedule(string). Both times are formatted as
                                    // hh:mm tt. After a lockout, queued offline punches are still
                                    // retried.
                                    if(TodaySchedule != null)
                                    {
                                        if (TodaySchedule.Count > 1)
                                        {
                                            DateTime dSchedStart = Convert.ToDateTime(TodaySchedule[0]);
                                            DateTime dSchedEnd = Convert.ToDateTime(TodaySchedule[1]);
                                            BeaconPunchResult = AppResources.BeaconPunchScheduleLockout + "!\r\n" + AppResources.YourSchedule + ":\r\n"
                                                + dSchedStart.ToString("hh:mm tt") + dSchedEnd.ToString("hh:mm tt") + " " + AppResources.Today + "!";
                                        }
                                        else
                                        {
                                            BeaconPunchResult = AppResources.ScheduleLockout;
                                        }
                                    }
                                    else
                                    {
                                        BeaconPunchResult = AppResources.ScheduleLockout;
                                    }
                                    await LocalNotificationManager.UpdateOfflinePunchStatus(false, PunchTime);
                                    await PostOfflinePunches(false);
                                }
                                else if (AutoPostPunchResult._errorCode == ErrorCodes.MEAL_LOCKOUT)
                                {
                                    await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch MEAL_LOCKOUT PunchTime=" + PunchTime.ToString()
                                        + " CurrentLocation=" + CurrentLocation + " CurrentBeacon.UUID=" + CurrentBeacon.UUID
                                        + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);
                                    // The meal lockout text comes from the server unchanged.
                                    BeaconPunchResult = AutoPostPunchResult._errorDescription;
                                    await LocalNotificationManager.UpdateOfflinePunchStatus(false, PunchTime);
                                    await PostOfflinePunches(false);
                                }
                                else
                                {
                                    await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch errorCode=" + AutoPostPunchResult._errorCode.ToString()
                                        + " errorDescription=" + AutoPostPunchResult._errorDescription + " PunchTime =" + PunchTime.ToString()+ " CurrentLocation=" + CurrentLocation + " CurrentBeacon.UUID=" + CurrentBeacon.UUID
                                        + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);
                                    // _errorDescription is dereferenced without a null check here.
                                    // An exception reaches the outer catch, which also clears the
                                    // busy flag.
                                    if (AutoPostPunchResult._errorDescription.Length > 0)
                                    {
                                        BeaconPunchResult = AutoPostPunchResult._errorDescription;
                                    }
                                    else
                                    {
                                        BeaconPunchResult = AppResources.BeaconUploadPunchFailed;
                                    }
                                }
                            }
                            else
                            {
                                // A null response gets the generic failure text.
                                BeaconPunchResult = AppResources.BeaconUploadPunchFailed;
                            }
                        }
                        // The busy flag is cleared on every path, including the catch, so
                        // BeaconNearByStatus can show the next alert.
                        IsShowMessageAlertBusy = false;
                    }
                }
            }
            catch (Exception ex)
            {
                IsShowMessageAlertBusy = false;
                Tool.PostError(ex);
            }
        }

        // Retries queued offline punches UploadPunch1..N in order.
        public static async Task<int> PostOfflinePunches(bool isSendNotification = true)
        {
            int UploadPunchCounter = 0;
            bool IsUploadFailed = false;
            int FailedIndex = 0;
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string Result = prefs.GetString("UploadPunchCounter", " ");
                if (Result != null && Result.CompareTo(" ") != 0)
                {
                    UploadPunchCounter = Convert.ToInt32(Result);
                }
                if (UploadPunchCounter > 0)
                {
                    for (int i = 0; i < UploadPunchCounter; i++)
                    {
                        string PunchTime = prefs.GetString("UploadPunch" + (i + 1).ToString(), "");
                        string UUID = prefs.GetString("UploadPunch" + (i + 1).ToString() + "UUID", "");
                        string Major = prefs.GetString("UploadPunch" + (i + 1).ToString() + "Major", "");
                        string Function = prefs.GetString("UploadPunch" + (i + 1).ToString() + "Function", "");
                        string GroupValue = prefs.GetString("UploadPunch" + (i + 1).ToString() + "GroupValue", "");
                        string IsAutoTransfer = "False";
                        // A null time or Major skips that entry and moves on. An empty one stops
                        // the run and becomes the first entry kept in the queue.
                        if (PunchTime != null && Major != null)
                        {
                            if (PunchTime.Length > 0 && Major.Length > 0)
                            {
                                // Function 54 is posted as "GT" with its group values. Every other
                                // function is posted as "SG" with no group.
                                if (Convert.ToInt32(Function) == (int)FunctionKeyCode.GROUP_TRANSFER)
                                {
                                    Function = "GT";
                                    IsAutoTransfer = "True";
                                }
                                else
                                {
                                    Function = "SG";
                                    GroupValue = "";
                                }
                                BeaconPunchResult = "";
                                DataResponse<string> AutoPostPunchResult = await LocalNotificationManager.AutoPostPunch<string>(UUID, Major, "False", IsAutoTransfer, Function, GroupValue, PunchTime, isSendNotification);
                                if (AutoPostPunchResult._errorCode == ErrorCodes.OK)
                                {
                                    await SaveTextAsync("LogFile", "PostOfflinePunches AutoPostPunch Success PunchTime="
                                        + PunchTime + " UUID=" + UUID + " Major=" + Major + " Function=" + Function + " UploadPunchCounter" + UploadPunchCounter.ToString());
                                    continue;
                                }
                                else
                                {
                                    await SaveTextAsync("LogFile", "PostOfflinePunches AutoPostPunch errorCode=" + AutoPostPunchResult._errorCode.ToString()
                                        + " errorDescription=" + AutoPostPunchResult._errorDescription + " PunchTime =" + PunchTime +
                                        " UUID=" + UUID + " Major=" + Major + " Function=" + Function + " UploadPunchCounter" + UploadPunchCounter.ToString());
                                    // Lockout errors are recorded and the queue moves on. Any
                                    // other error, or an entry missing its time or Major, stops
                                    // the run, and the entries handled before it leave the queue.
                                    if (AutoPostPunchResult._errorCode == ErrorCodes.EMPLOYEE_LOCKOUT
                                        || AutoPostPunchResult._errorCode == ErrorCodes.MEAL_LOCKOUT)
                                    {
                                        BeaconPunchResult = AutoPostPunchResult._errorDescription;
                                        continue;
                                    }
                                    else
                                    {
                                        IsUploadFailed = true;
                                        FailedIndex = i;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IsUploadFailed = true;
                                FailedIndex = i;
                                break;
                            }
                        }
                    }
                    // The counter is reset to "0" only when every entry was handled. The return is
                    // the number attempted, or 0 after a failure.
                    if (!IsUploadFailed)
                    {
                        editor.PutString("UploadPunchCounter", "0");
                        editor.Apply();
                    }
                    else
                    {
                        // Entries before FailedIndex were posted or hit a lockout, so they are
                        // dropped. Example: with 5 queued and a failure at index 2, entries 3 to 5
                        // become 1 to 3 and the counter becomes 3.
                        RemoveUploadedPunches(prefs, editor, FailedIndex, UploadPunchCounter);
                        UploadPunchCounter = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return UploadPunchCounter;
        }

        // Moves the entries from index Uploaded onward to the front of the queue.
        private static void RemoveUploadedPunches(ISharedPreferences prefs, ISharedPreferencesEditor editor, int Uploaded, int Total)
        {
            // Copies each field of UploadPunch(i+1) to UploadPunch(i-Uploaded+1). Copying in
            // ascending order never overwrites a source before it is read, because each target
            // index is at or below its source. The empty name copies the punch time stored under
            // the bare key.
            string[] Fields = new string[] { "", "UUID", "Major", "Function", "Group", "GroupValue" };
            for (int i = Uploaded; i < Total; i++)
            {
                foreach (string Field in Fields)
                {
                    editor.PutString("UploadPunch" + (i - Uploaded + 1).ToString() + Field, prefs.GetString("UploadPunch" + (i + 1).ToString() + Field, ""));
                }
            }
            editor.PutString("UploadPunchCounter", (Total - Uploaded).ToString());
            editor.Apply();
        }

        /// <summary>
        /// Turns on the default adapter directly, without a system prompt. Failures, such as a
        /// device with no adapter, go to PostError.
        /// </summary>
        public static void BluetoothEnable()
        {
            try
            {
                BluetoothManager btManager = (BluetoothManager)Application.Context.GetSystemService(Context.BluetoothService);
                BluetoothAdapter btAdapter = btManager.Adapter;
                btAdapter.Enable();
            }
            catch (Exception er)
            {
                Tool.PostError(er);
            }
        }

        public static void UpdateShortcutDynamically(string PunchwithBeaconStatus)
        {
            try
            {
                // Shortcuts are added or removed only on API 25 and later, where ShortcutManager
                // exists. The ID check keeps the PunchwithBeacon shortcut from being added twice.
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    IList<ShortcutInfo> dynamicShortcuts = new List<ShortcutInfo>();
                    if ((int)Build.VERSION.SdkInt >= 25)
                    {
                        bool IsFind = false;
                        if (self != null)
                        {
                            if (PunchwithBeaconStatus.CompareTo("1") == 0)
                            {
                                foreach (ShortcutInfo dynamicShortcut in self.shortcutManager.DynamicShortcuts)
                                {
                                    if (dynamicShortcut.Id.CompareTo("PunchwithBeacon") == 0)
                                    {
                                        IsFind = true;
                                        break;
                                    }
                                }
                                if (!IsFind)
                                {
                                    Intent intent1 = new Intent();
                                    intent1.SetClass(self, typeof(MainActivity));
                                    intent1.SetAction("android.intent.action.MAIN");
                                    intent1.PutExtra("ShortCutType", "PunchwithBeacon");
                                    ShortcutInfo shortcut1 = new ShortcutInfo.Builder(self, "PunchwithBeacon")
                                        .SetShortLabel(AppResources.BeaconPunch)
                                        .SetLongLabel(AppResources.BeaconPunch)
                                        .SetIcon(Icon.CreateWithResource(self, Resource.Drawable.BeaconJob))
                                        .SetIntent(intent1)
                                        .SetDisabledMessage(AppResources.BeaconPunch)
                                        .Build();
                                    dynamicShortcuts.Add(shortcut1);
                                    // SetDynamicShortcuts replaces the whole dynamic set with this
                                    // one shortcut.
                                    self.shortcutManager.SetDynamicShortcuts(dynamicShortcuts);
                                }
                            }
                            else
                            {
                                foreach (ShortcutInfo dynamicShortcut in self.shortcutManager.DynamicShortcuts)
                                {
                                    if (dynamicShortcut.Id.CompareTo("PunchwithBeacon") == 0)
                                    {
                                        IList<string> dynamicShortcut1 = new List<string>();
                                        dynamicShortcut1.Add(dynamicShortcut.Id);
                                        // Only this shortcut is removed, and other dynamic
                                        // shortcuts stay.
                                        self.shortcutManager.RemoveDynamicShortcuts(dynamicShortcut1);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Receives ranging results. It feeds punch matching and tracking reports and serves a
        /// pending configuration update.
        /// </summary>
        private class SyvezaBeaconListener : Java.Lang.Object, IBeaconListener
        {
            private const string TAG = "SyvezaBeaconListener";

            /// <summary>
            /// Discovery is ignored. Matching happens in OnIBeaconsUpdated on every update.
            /// </summary>
            public void OnIBeaconDiscovered(IBeaconDevice iBeacon, IBeaconRegion region)
            {

            }

            /// <summary>
            /// Sets the lost beacon's Major to Exit so the next detection can prompt again, and
            /// removes its first entry from AllBeaconsNearBy.
            /// </summary>
            public void OnIBeaconLost(IBeaconDevice iBeacon, IBeaconRegion region)
            {
                try
                {
                    foreach (BeaconNearBy Item in BeaconsNearBy)
                    {
                        if (Item.Major.CompareTo(iBeacon.Major.ToString()) == 0)
                        {
                            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                            ISharedPreferencesEditor editor = prefs.Edit();
                            string Result = prefs.GetString("SB", " ");
                            if (Result.CompareTo("1") == 0)
                            {
                                Result = prefs.GetString(iBeacon.Major.ToString(), " ");
                                // The second condition is contained in the first, so any state
                                // other than "Exit" is set to "Exit". This re-arms
                                // BeaconNearByStatus for this Major.
                                if (Result.CompareTo("Exit") != 0 || Result.CompareTo(" ") == 0)
                                {
                                    editor.PutString(iBeacon.Major.ToString(), "Exit");
                                    editor.Apply();
                                    SaveTextAsync("LogFile", "Beacon " + iBeacon.Major.ToString() + " OnIBeaconLost");
                                }
                            }
                        }
                    }
                    int counter = 0;
                    bool IsFind = false;
                    foreach (BeaconNearBy Item in AllBeaconsNearBy)
                    {
                        if (Item.Major.CompareTo(iBeacon.Major.ToString()) == 0)
                        {
                            IsFind = true;
                            break;
                        }
                        counter++;
                    }
                    if (IsFind)
                    {
                        // Only the first AllBeaconsNearBy entry with this Major is removed.
                        AllBeaconsNearBy.RemoveAt(counter);
                    }
                }
                catch (Exception ex)
                {
                    Tool.PostError(ex);
                }
            }

            /// <summary>
            /// Runs on each device update, every 3000 ms as configured. It records the detect time,
            /// rebuilds AllBeaconsNearBy and serves a pending configuration update. It then matches
            /// punch beacons strongest first and, every fifth update, reports tracking. It is async
            /// void, so updates can overlap while awaits are pending.
            /// </summary>
            public async void OnIBeaconsUpdated(IList<IBeaconDevice> iBeacons, IBeaconRegion region)
            {
                try
                {
                    ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                    ISharedPreferencesEditor editor = prefs.Edit();
                    if (iBeacons != null)
                    {
                        if(iBeacons.Count > 0)
                        {
                            // Written in MM/dd/yyyy HH:mm:ss on every non-empty update, before any
                            // matching.
                            editor.PutString("BeaconLastDetectTime", System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                            editor.Apply();
                            AllBeaconsNearBy.Clear();
                            await Task.Delay(100);
                            foreach (IBeaconDevice device in iBeacons)
                            {
                                BeaconNearBy BeaconNearByitem = new BeaconNearBy();
                                BeaconNearByitem.UUID = device.ProximityUUID.ToString();
                                BeaconNearByitem.Major = device.Major.ToString();
                                BeaconNearByitem.SerialNUmber = device.UniqueId;
                                BeaconNearByitem.RSSI = device.Rssi;
                                BeaconNearByitem.UUID = device.ProximityUUID.ToString();
                                BeaconNearByitem.TransmissionPower = device.TxPower.ToString();
                                AllBeaconsNearBy.Add(BeaconNearByitem);
                                if (IsUpdateBeaconSetting)
                                {
                                    UpdateBeaconStatus = 0;
                                    if (UpdateBeaconSerialNumber.CompareTo(device.UniqueId) == 0)
                                    {
                                        IsUpdateBeaconSetting = false;
                                        UpdateBeaconDevice.Clear();
                                        UpdateBeaconDevice.Add(device);
                                        // Not awaited. The serial number is compared exactly and
                                        // case-sensitively, unlike the case-insensitive punch
                                        // matching below.
                                        CheckDevice(UpdateBeaconDevice[0]);
                                    }
                                }
                            }

                            // Beacons are limited to Minor OemCode with a negative RSSI and
                            // ordered strongest first, so the closest beacon is processed first. A
                            // beacon must match Major, serial number and UUID, compared
                            // case-insensitively.
                            List<IBeaconDevice> SortingList = (from b in iBeacons
                                                               where b.Rssi < 0 && b.Minor.ToString().CompareTo(OemCode) == 0
                                                               orderby b.Rssi descending
                                                               select b).ToList();
                            if (SortingList != null)
                            {
                                if (SortingList.Count > 0)
                                {
                                    foreach (var device in SortingList)
                                    {
                                        // The break stops at the first configured entry that
                                        // matches, so each device is handled at most once per
                                        // update.
                                        foreach (BeaconNearBy NearByDevice in BeaconsNearBy)
                                        {
                                            if (device.Major.ToString().CompareTo(NearByDevice.Major) == 0 && device.UniqueId.Equals(NearByDevice.SerialNUmber, StringComparison.OrdinalIgnoreCase) && device.ProximityUUID.ToString().Equals(NearByDevice.UUID, StringComparison.OrdinalIgnoreCase))
                                            {
                                                // Awaited, so beacons are handled one after another,
                                                // strongest first.
                                                await BeaconNearByStatus(NearByDevice, false);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            if (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                            {
                                // The post-increment means the tracking evaluation runs on every
                                // fifth update, about 15 seconds at the 3000 ms interval. The four
                                // updates in between only buffer devices.
                                if (ScanBeaconCounter++ >= 4)
                                {
                                    ScanBeaconCounter = 0;
                                    // The buffer holds readings from the four previous updates,
                                    // not this one, because this update's devices are added only
                                    // in the else branch.
                                    SortingList = (from b in ScanBeaconDevice
                                                   where b.Rssi < 0
                                                   orderby b.Rssi descending
                                                   select b).ToList();
                                    ScanBeaconDevice.Clear();
                                    if (SortingList != null)
                                    {
                                        int FastValue = 0;
                                        int SecondFastValue = 0;
                                        int NewIndex = 0;
                                        if (SortingList.Count > 0)
                                        {
                                            // Readings of the two strongest beacons are averaged
                                            // pairwise. For example, -60, -70, -80 gives -65, then
                                            // -72. With only one device both averages stay 0 and
                                            // index 0 is used.
                                            if (SortingList.Count > 1)
                                            {
                                                foreach (var device in SortingList)
                                                {
                                                    if (device.UniqueId.CompareTo(SortingList[0].UniqueId) == 0)
                                                    {
                                                        if (FastValue == 0)
                                                        {
                                                            FastValue = device.Rssi;
                                                        }
                                                        else
                                                        {
                                                            FastValue = (FastValue + device.Rssi) / 2;
                                                        }
                                                    }
                                                    if (device.UniqueId.CompareTo(SortingList[1].UniqueId) == 0)
                                                    {
                                                        if (SecondFastValue == 0)
                                                        {
                                                            SecondFastValue = device.Rssi;
                                                        }
                                                        else
                                                        {
                                                            SecondFastValue = (SecondFastValue + device.Rssi) / 2;
                                                        }
                                                    }
                                                }
                                            }
                                            // RSSI is negative, so the larger average is the
                                            // stronger signal.
                                            if (SecondFastValue > FastValue)
                                            {
                                                NewIndex = 1;
                                            }
                                            bool IsFind = false;
                                            // The chosen beacon is reported when its Major belongs
                                            // to a punch beacon or to any tracking UUID.
                                            foreach (BeaconNearBy BeaconNearByitem in BeaconsNearBy)
                                            {
                                                if (SortingList[NewIndex].Major.ToString().CompareTo(BeaconNearByitem.Major) == 0)
                                                {
                                                    IsFind = true;
                                                }
                                            }
                                            if (!IsFind)
                                            {
                                                foreach (string[] MajorArray in EmpTrackingActivateMajor)
                                                {
                                                    if (MajorArray != null)
                                                    {
                                                        foreach (string Major in MajorArray)
                                                        {
                                                            if (SortingList[NewIndex].Major.ToString().CompareTo(Major) == 0)
                                                            {
                                                                IsFind = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (IsFind)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            if (IsFind)
                                            {
                                                string item = SortingList[NewIndex].ProximityUUID.ToString();
                                                int Major = SortingList[NewIndex].Major;
                                                await EmpTrackingBeaconNearByStatus(item, Major.ToString());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (IBeaconDevice device in iBeacons)
                                    {
                                        ScanBeaconDevice.Add(device);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tool.PostError(ex);
                }
            }

            /// <summary>
            /// Applies the pending secure configuration to the beacon whose serial number matched.
            /// </summary>
            private async Task CheckDevice(IRemoteBluetoothDevice device)
            {
                try
                {
                    SecureConfigApplier configApplier = new SecureConfigApplier(APIKEY, device.UniqueId);
                    configApplier.OnDeviceDiscovered(device);

                }
                catch (Exception ex)
                {
                    Tool.PostError(ex);
                }
            }

            public bool OnConnectRetry()
            {
                return true;
            }
        }

        private class SyvezaEddystoneListener : Java.Lang.Object, IEddystoneListener
        {
            private const string TAG = "SyvezaEddystoneListener";
            public void OnEddystoneDiscovered(IEddystoneDevice eddystone, IEddystoneNamespace region)
            {

            }

            public void OnEddystoneLost(IEddystoneDevice eddystone, IEddystoneNamespace region)
            {

            }

            public void OnEddystonesUpdated(IList<IEddystoneDevice> eddystones, IEddystoneNamespace region)
            {

            }
        }
        /// <summary>
        /// Attached in InitialBeaconScan, but its overrides are empty, so profile events change
        /// nothing.
        /// </summary>
        private class SyvezaSecureProfileListener : SimpleSecureProfileListener
        {
            private const string TAG = "SyvezaSecureProfileListener";
            public override void OnProfileDiscovered(ISecureProfile profile)
            {

            }

            public override void OnProfileLost(ISecureProfile profile)
            {

            }

            public override void OnProfilesUpdated(IList<ISecureProfile> profiles)
            {

            }
        }

        /// <summary>
        /// Handles region entry and exit for the beacon regions. Its namespace callbacks do
        /// nothing.
        /// </summary>
        private class SyvezaSpaceListener : Java.Lang.Object, ISpaceListener
        {
            private const string TAG = "SyvezaSpaceListener";

            public void OnNamespaceEntered(IEddystoneNamespace eddystoneNamespace)
            {

            }

            public void OnNamespaceAbandoned(IEddystoneNamespace eddystoneNamespace)
            {

            }

            /// <summary>
            /// Entering a configured punch region calls BeaconNearByStatus with IsEntry true, which
            /// bypasses the Entry state check. Any other region's Major is checked against the
            /// tracking Majors.
            /// </summary>
            public void OnRegionEntered(IBeaconRegion beaconRegion)
            {
                try
                {
                    bool IsFind = false;
                    foreach (BeaconNearBy Item in BeaconsNearBy)
                    {
                        if (Item.Major.CompareTo(beaconRegion.Major.ToString()) == 0)
                        {
                            // Punch regions also require Minor OemCode. A region with no Minor
                            // does not reach BeaconNearByStatus and is tested against the tracking
                            // Majors.
                            if (beaconRegion.Minor.ToString().CompareTo(OemCode) == 0)
                            {
                                IsFind = true;

                                SaveTextAsync("LogFile", "OnRegionEntered " + beaconRegion.Major.ToString());

                                // Not awaited, so the listener returns while the schedule checks
                                // and the prompt run.
                                GeofenceService.BeaconNearByStatus(Item, true);
                                break;
                            }
                        }
                    }
                    if (!IsFind)
                    {
                        foreach (string[] MajorArray in EmpTrackingActivateMajor)
                        {
                            if (MajorArray != null)
                            {
                                foreach (string Major in MajorArray)
                                {
                                    if (beaconRegion.Major.ToString().CompareTo(Major) == 0)
                                    {
                                        GeofenceService.EmpTrackingBeaconNearByStatus(beaconRegion.Proximity.ToString(), beaconRegion.Major.ToString());
                                        // This break leaves only the inner loop, so a Major listed
                                        // under several UUIDs is reported once for each.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tool.PostError(ex);
                }
            }

            /// <summary>
            /// Does for a whole region what OnIBeaconLost does for one beacon: sets its Major back
            /// to Exit and removes its first entry from AllBeaconsNearBy.
            /// </summary>
            public void OnRegionAbandoned(IBeaconRegion beaconRegion)
            {
                try
                {
                    foreach (BeaconNearBy Item in BeaconsNearBy)
                    {
                        if (Item.Major.CompareTo(beaconRegion.Major.ToString()) == 0)
                        {
                            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(self);
                            ISharedPreferencesEditor editor = prefs.Edit();
                            string Result = prefs.GetString("SB", " ");
                            if (Result.CompareTo("1") == 0)
                            {
                                Result = prefs.GetString(beaconRegion.Major.ToString(), " ");
                                // Any state other than "Exit" is set to "Exit", which allows the
                                // next entry to prompt again.
                                if (Result.CompareTo("Exit") != 0 || Result.CompareTo(" ") == 0)
                                {
                                    editor.PutString(beaconRegion.Major.ToString(), "Exit");
                                    editor.Apply();
                                    SaveTextAsync("LogFile", "Beacon " + beaconRegion.Major.ToString() + " OnRegionAbandoned");
                                }
                            }
                        }
                    }
                    int counter = 0;
                    bool IsFind = false;
                    foreach (BeaconNearBy Item in AllBeaconsNearBy)
                    {
                        if (Item.Major.CompareTo(beaconRegion.Major.ToString()) == 0)
                        {
                            IsFind = true;
                            break;
                        }
                        counter++;
                    }
                    if (IsFind)
                    {
                        AllBeaconsNearBy.RemoveAt(counter);
                    }
                }
                catch (Exception ex)
                {
                    Tool.PostError(ex);
                }
            }
        }

        /// <summary>
        /// Turns each scan lifecycle event into one log line. The log writes are not awaited.
        /// </summary>
        private class SyvezaScanStatusListener : Java.Lang.Object, IScanStatusListener
        {
            private const string TAG = "SyvezaScanStatusListener";

            public void OnMonitoringCycleStart()
            {
                SaveTextAsync("LogFile", "Monitoring cycle started");

            }

            public void OnMonitoringCycleStop()
            {
                SaveTextAsync("LogFile", "Monitoring cycle stopped");
            }

            public void OnScanErrorOccurred(ScanError error)
            {
                SaveTextAsync("LogFile", "Scan error occurred:" + error.Message);
            }

            public void OnScanStart()
            {
                SaveTextAsync("LogFile", "Scan started");
            }

            public void OnScanStop()
            {
                SaveTextAsync("LogFile", "Scan stopped");
            }
        }
    }
}
