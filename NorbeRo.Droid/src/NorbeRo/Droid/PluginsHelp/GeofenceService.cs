/*
 * Runs an Android service that drives beacon-based and location-based time punching, with nearly
 * every setting read from shared preferences. OnCreate stores the instance in the static self,
 * which every static helper uses to reach preferences, then starts location tracking and beacon
 * scanning without awaiting either. SetBeaconScan reloads beacon settings into parallel static
 * arrays and flattens them into BeaconsNearBy; InitialBeaconScan then rebuilds the proximity
 * manager with regions built from those lists. The ranging and region callbacks feed
 * BeaconNearByStatus, which picks a punch-in, punch-out or meal prompt through the schedule checks
 * and either posts a notification or, during a manual scan, uploads the punch. Location callbacks
 * apply a distance threshold, post the employee's position during scheduled hours and raise
 * geofence entry and exit notifications, sharing static fields and preference keys with the beacon
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Gms.Maps.Model;
using Android.Locations;
using Location = Android.Locations.Location;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Widget;
using AndroidX.Core.App;
using Com.Syveza.Sdk.Android.Ble.Configuration;
using Com.Syveza.Sdk.Android.Ble.Device;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Exception;
using Com.Syveza.Sdk.Android.Ble.Manager;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple;
using Com.Syveza.Sdk.Android.Common;
using Com.Syveza.Sdk.Android.Common.Profile;
using Java.Lang;
using Java.Util;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.BeaconModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using PortableResources;
using PortableResources.Resources;
using Xamarin.Forms;
using static NorbeRo.Droid.MainActivity;

namespace NorbeRo.Droid.PluginsHelp
{
    /// <summary>
    /// Registered as an exported Android service. It derives from JobIntentService, but the real
    /// work happens in its lifecycle and callbacks. It also serves as the location listener and as
    /// the SDK's service-ready listener, so OnLocationChanged and OnServiceReady are delivered to
    /// this same instance that OnCreate publishes through self.
    /// </summary>
    [Service(Exported = true)]
    public class GeofenceService : JobIntentService, ILocationListener, IOnServiceReadyListener
    {
        /// The unique identifier associated with the OEM code.
        public static string OemCode = "48129";
        /// The proximity manager shared across the application.
        public static IProximityManager proximityManager;
        // BeaconsNearBy holds configured auto-punch beacons; AllBeaconsNearBy holds every beacon
        // from the latest ranging update.
        public static List<BeaconNearBy> BeaconsNearBy = new List<BeaconNearBy>();
        /// <summary>
        /// Cleared and refilled on each non-empty ranging update, and trimmed by one entry on lost
        /// or abandoned events. Its entries carry UUID, Major, unique id, RSSI and transmission
        /// power, but none of the configured description, function or group fields.
        /// </summary>
        public static List<BeaconNearBy> AllBeaconsNearBy = new List<BeaconNearBy>();
        /// <summary>
        /// Holds the beacon being processed. BeaconNearByStatus replaces it with the matched
        /// configured entry, and CheckBeaconNotificationTrigger overwrites some of its fields from
        /// saved notification keys. The schedule checks read its Function and ElapsedTime, and
        /// ShowMessageAlert reads its UUID, Major, Function and GroupValue when uploading.
        /// </summary>
        public static BeaconNearBy CurrentBeacon = new BeaconNearBy();

        /// <summary>
        /// Regions handed to the SDK space manager. InitialBeaconScan clears and rebuilds this list
        /// from BeaconsNearBy and from the tracking arrays before each connect.
        /// </summary>
        public static ICollection<IBeaconRegion> beaconRegions = new List<IBeaconRegion>();
        public static ICollection<IBeaconRegion> beaconRegionsEmpty = new List<IBeaconRegion>();

        /// <summary>
        /// Holds at most the one device matched for a pending reconfiguration. OnIBeaconsUpdated
        /// clears it and adds the match before passing it to CheckDevice.
        /// </summary>
        public static List<IBeaconDevice> UpdateBeaconDevice = new List<IBeaconDevice>();

        /// <summary>
        /// Buffer of raw ranging results for beacon employee tracking. It is appended to on four
        /// callbacks out of five, then sorted, read and cleared on the fifth.
        /// </summary>
        public static List<IBeaconDevice> ScanBeaconDevice = new List<IBeaconDevice>();

        /// <summary>
        /// A pending reconfiguration request. OnIBeaconsUpdated clears this flag once a ranged
        /// device's unique id equals UpdateBeaconSerialNumber, so the request is applied to one
        /// device only.
        /// </summary>
        public static bool IsUpdateBeaconSetting = false;
        public static string UpdateBeaconSerialNumber = "";
        public static string BeaconNewUUID = "";
        public static string BeaconNewMajorID = "";
        public static string BeaconNewTransmissionPower = "";
        // Set to 0 while a configuration update is pending on a matched device.
        public static int UpdateBeaconStatus = 0;
        public static bool IsBeaconShuffled = false;

        /// <summary>
        /// Passed to the SDK on every initialisation in InitialBeaconScan, and to
        /// SecureConfigApplier when a device is reconfigured in CheckDevice.
        /// </summary>
        private const string APIKEY = "YOUR_SYVEZA_API_KEY";

        Notification NOVAService;
        int NOVAServiceCounter = 0;

        private System.Timers.Timer _timer;

        private const int REQUEST_ENABLE_BLUETOOTH = 123321;


        /// <summary>
        /// Obtained in InitialGPSEmpTracking. That method removes this service's location updates
        /// before requesting new ones, so repeated calls do not stack listeners.
        /// </summary>
        LocationManager locMgr;

        /// <summary>
        /// Keyed by the five-field id built in GetGeofenceSetting. GeofenceRegionRadius uses the
        /// same keys, and OnLocationChanged looks up the radius for each key it reads here. The two
        /// dictionaries must therefore be cleared and filled together, or that lookup throws and
        /// the remaining geofences are skipped for that location update.
        /// </summary>
        public static Dictionary<string, LatLng> GeofenceRegion = new Dictionary<string, LatLng>();
        public static Dictionary<string, double> GeofenceRegionRadius = new Dictionary<string, double>();

        /// <summary>
        /// Set by the schedule check to a stored schedule whose window opens on today's day of the
        /// month; the last such schedule in the loop wins. ShowMessageAlert reads it to format the
        /// schedule lockout message, and null means no such schedule has been seen in this process.
        /// </summary>
        public static List<string> TodaySchedule = null;
        /// <summary>
        /// Reset to empty at the start of each schedule pass, then set to the start text of a
        /// schedule whose window opens on today's full date. CheckLastPunch uses it as the last
        /// punch time when neither preferences nor the server supply one.
        /// </summary>
        public static string TodayScheduleStartTime = "";

        public static bool IsAutoPunchBeacon = false;
        // Counts ranging callbacks between tracking uploads; the upload happens on every fifth
        // callback.
        public static int ScanBeaconCounter = 0;

        // Parallel jagged arrays: index [i] is a UUID and [i][j] is a beacon under it. Every array
        // must keep the same shape.
        public static string[] MultiAutoPunchBeaconUUID = new string[0];
        public static string[][] MultiAutoPunchBeaconMajorID = new string[0][];
        public static string[][] MultiAutoPunchBeaconSerialNumber = new string[0][];
        public static string[][] MultiAutoPunchBeaconDescription = new string[0][];
        public static string[][] MultiAutoPunchBeaconFunction = new string[0][];
        public static string[][] MultiAutoPunchBeaconGroup = new string[0][];
        public static string[][] MultiAutoPunchBeaconGroupValue = new string[0][];
        public static string[][] MultiAutoPunchBeaconElapsedTime = new string[0][];

        // EmpTrackingActivateUUID[k] pairs with EmpTrackingActivateMajor[k]. An empty UUID ends
        // the region list.
        public static string[] EmpTrackingActivateUUID = new string[0];
        public static string[][] EmpTrackingSerialNumber = new string[0][];
        public static string[][] EmpTrackingActivateMajor = new string[0][];
        /// <summary>
        /// Dialog slots. ShowMessageAlert dismisses all four before creating the next dialog in
        /// Lastad, and the Yes and No buttons of the Bluetooth prompt reset Lastad to null.
        /// </summary>
        public static AlertDialog Lastad = null;
        public static AlertDialog Lastady = null;
        public static AlertDialog Lastady1 = null;
        public static AlertDialog Lastadn = null;

        /// <summary>
        /// The notification most recently built for a punch prompt or an upload failure.
        /// ShowUploadPunchFailedNotification starts this stored instance again when it is given a
        /// type other than 0 or 1.
        /// </summary>
        private static LocalNotificationManager NotificationManager;
        /// <summary>
        /// Set in OnCreate. Every preferences lookup, the proximity manager factory, Connect, and
        /// each shortcut update go through it, so the static helpers need the service to have been
        /// created first.
        /// </summary>
        public static GeofenceService self;
        /// <summary>
        /// This class only reads this field. When it is non-null, its notification is stopped
        /// before a new prompt is posted, when a beacon ends the services notification, and when
        /// the ten-minute services time expires in CheckDistance.
        /// </summary>
        public static LocalNotificationManager LocalNotificationManagerSelf;
        // Shared with BeaconNearByStatus, which copies it into the auto-punch anchor.
        public static Location LastKnownLocation = null;

        /// <summary>
        /// Holds "lat,lon" of the latest accepted location, or an empty string. It is sent with
        /// employee location updates and written into the punch log lines in ShowMessageAlert.
        /// </summary>
        public static string CurrentLocation = "";

        // Held while a punch upload runs; BeaconNearByStatus skips events while it is set.
        public static bool IsShowMessageAlertBusy = false;

        // Chooses between a notification (background) and an in-app dialog (foreground).
        public static bool IsBackGround = true;
        /// <summary>
        /// Forces the next InitialBeaconScan call to rebuild the manager even when IsEnable is
        /// false. The flag is cleared as soon as that rebuild begins.
        /// </summary>
        public static bool IsUnregister = false;

        /// <summary>
        /// Text describing the beacon matched in a manual scan. BeaconNearByStatus builds it as the
        /// beacon's description followed by ",GT " and the group pairs for function 54, or by ",SG"
        /// for any other function.
        /// </summary>
        public static string ScanBeaconResult = "";
        /// <summary>
        /// Outcome text of the last punch attempt. It can hold a success line with date and time, a
        /// schedule lockout message, a server error description, a transfer rejection, or the
        /// generic upload failure message.
        /// </summary>
        public static string BeaconPunchResult = "";
        /// <summary>
        /// Set to the uploading message when a manual punch upload begins in ShowMessageAlert.
        /// </summary>
        public static string PunchwithBeaconResult = "";
        // Manual scan stage: 1 is requested, 2 is a beacon accepted, 3 is the punch in progress.
        public static int ScanBeaconStatus = 0;
        /// <summary>
        /// Re-entrancy flag for CheckBeaconLastDetectTime. It stays set for one extra second after
        /// each run, so closely spaced calls from CheckDistance are dropped.
        /// </summary>
        public static bool IsShowNotification = false;

        /// <summary>
        /// Set in OnCreate and reached through self by the static UpdateShortcutDynamically, so
        /// shortcuts can only be changed after this service has been created.
        /// </summary>
        private ShortcutManager shortcutManager;

        // Sets the static self before anything else, because every static helper reads preferences
        // through it. Starting location tracking and beacon scanning are both fire-and-forget.
        public override void OnCreate()
        {
            // The base call runs first so that the service is attached as a context before
            // GetSystemService and RegisterReceiver use it.
            base.OnCreate();
            GeofenceService.self = this;
            shortcutManager = (ShortcutManager) GetSystemService(Context.ShortcutService);

            // Receives Bluetooth on/off changes for the lifetime of the service. It is never
            // unregistered here.
            BluetoothStatusBroadCast _receiver = new BluetoothStatusBroadCast();
            var _itFilter = new IntentFilter();
            _itFilter.AddAction(BluetoothAdapter.ActionStateChanged);
            RegisterReceiver(_receiver, _itFilter);

            InitialGPSEmpTracking();
            // The true argument selects the background path. That path runs
            // CheckBeaconNotificationTrigger and always rebuilds the manager, but a restart within
            // 15 seconds of the previous one only logs and returns.
            SetBeaconScan(true);
        }

        /// <summary>
        /// Builds the beacon-punch notification with the theme's primary colour, public visibility
        /// and a tap action that reopens MainActivity. On API 26 and above the builder is given a
        /// channel id. If any step throws, the error is reported and null is returned.
        /// </summary>
        private Notification CreateNotification()
        {
            Notification _Notification = null;
            try
            {
                var preferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                var prefEditor = preferences.Edit();
                Notification.Builder _builder = null;
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    // On API 26 and above, a notification needs a channel id. "Thrid" must match a
                    // channel created elsewhere, or the notification will not show.
                    _builder = new Notification.Builder(this, "Thrid");
                }
                else
                {
                    _builder = new Notification.Builder(this);
                }

                var NotificationIconColor = ResourceHelper.GetThemeColor(this, Android.Resource.Attribute.ColorPrimary, 0xFFFFFF);
                _builder.SetColor(NotificationIconColor)
                    .SetVisibility(NotificationVisibility.Public)
                    .SetUsesChronometer(false)
                    .SetContentIntent(CreateContentIntent())
                    .SetAutoCancel(true)
                    .SetContentText("NOVAmobile is activated for beacon punch.");
                _Notification = _builder.Build();
            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return _Notification;
        }

        /// <summary>
        /// SingleTop brings an existing MainActivity to the front instead of stacking a second
        /// copy. When PendingIntent creation throws, the error is reported and null is returned.
        /// </summary>
        private PendingIntent CreateContentIntent()
        {
            PendingIntent _ContentIntent = null;

            try
            {
                Intent NotificationIntent = new Intent(this, typeof(MainActivity));
                NotificationIntent.SetFlags(ActivityFlags.SingleTop);
                // Request code 100 with CancelCurrent, so each call invalidates the previous
                // PendingIntent.
                _ContentIntent = PendingIntent.GetActivity(this, 100,
                    NotificationIntent, PendingIntentFlags.CancelCurrent);
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return _ContentIntent;
        }



        // Work items are accepted but ignored; all behaviour is driven by OnCreate and the
        // callbacks.
        protected override void OnHandleWork(Intent intent)
        {

        }

        // Called by the Syveza SDK once Connect completes. Scanning uses the regions registered
        // before the connect.
        public void OnServiceReady()
        {
            // The log write is not awaited, so it runs alongside the scan start. Because
            // proximityManager is static, scanning starts on whichever instance is current when
            // this callback arrives; an exception from the SDK is only reported.
            try {
                SaveTextAsync("LogFile", "OnServiceReady");
                proximityManager.StartScanning();
			}
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
    }

        [return: GeneratedEnum]
        public override StartCommandResult OnStartCommand(Intent intent,[GeneratedEnum] StartCommandFlags flags, int startId)
        {
            // Sticky, so Android recreates the service after it is killed, which re-runs OnCreate.
            return StartCommandResult.Sticky;
        }

        /// <summary>
        /// Returning null means no client can bind to this service. It is only ever started.
        /// </summary>
        public override Android.OS.IBinder OnBind(Intent intent)
        {
            return null;
        }

        /// <summary>
        /// Only logs the shutdown before handing off to the base class.
        /// </summary>
        public override void OnDestroy()
        {
            SaveTextAsync("LogFile","GeofenceService OnDestroy");
            base.OnDestroy();
        }

        /// <summary>
        /// Provider on/off changes are ignored. A different provider is chosen only when
        /// InitialGPSEmpTracking runs again.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {

        }

        public void OnProviderEnabled(string provider)
        {      

        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Android.OS.Bundle extras)
        {
        }

        /// <summary>
        /// Entry point for starting or restarting beacon scanning. It reads the auto-punch (SB) and
        /// beacon-tracking switches, refreshes both sets of arrays from preferences, and flattens
        /// the auto-punch arrays into BeaconsNearBy. The IsEnable flag then decides whether
        /// InitialBeaconScan rebuilds the manager or only reconnects it. Exceptions are reported
        /// and end the call.
        /// </summary>
        public static async Task SetBeaconScan(bool isBackGround)
        {
            try
            {
                // IsEnable collects every reason to rebuild the manager: a background start,
                // changed auto-punch or tracking settings, a manager that is not scanning or not
                // connected, auto-punch being off, or tracking having just been switched off.
                bool IsEnable = false;
                int i = 0;
                int jj = 0;
                int distance = 0;
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string Message = prefs.GetString("SB", " ");
                // Runs on every call with the raw SB value, including the " " default. The app
                // shortcut therefore follows the auto-punch switch even when scanning ends up
                // switched off.
                UpdateShortcutDynamically(Message);
                // Scanning stays active if either auto-punch beacons ("SB") or beacon employee
                // tracking is enabled. When both are off, the manager is only disconnected.
                if ((Message.CompareTo("1") == 0) || (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0))
                {
                    if (isBackGround)
                    {
                        try {
                            string SetBeaconScanTime = prefs.GetString("SetBeaconScanTime", "");
                            // The time is written in month/day/year 24-hour form, which the
                            // invariant-culture parse below reads back.
                            editor.PutString("SetBeaconScanTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                            editor.Apply();
                            if ((SetBeaconScanTime != null) && (SetBeaconScanTime.Length > 0))
                            {
                                // This throttles background restarts. A second call within 15
                                // seconds of the previous one only logs and returns. The new time
                                // is saved before the comparison, so a burst of calls keeps
                                // extending the window.
                                if (DateTime.Now < Convert.ToDateTime(SetBeaconScanTime, System.Globalization.CultureInfo.InvariantCulture).AddSeconds(15))
                                {
                                    await SaveTextAsync("LogFile", "SetBeaconScan return");
                                    return;
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            // A malformed stored time is reported and the throttle is skipped, so
                            // the start goes ahead.
                            FenteRio.DataAccess.Tools.PostError(e, "");
                        }
                    }
                    await SaveTextAsync("LogFile", "SetBeaconScan start");

                    if (isBackGround)
                    {
                        // On a background start the manager is always rebuilt. The pending beacon
                        // notification is re-evaluated first, and because
                        // CheckBeaconNotificationTrigger can wait more than ten seconds, the scan
                        // start is delayed by that much.
                        IsEnable = true;
                        await CheckBeaconNotificationTrigger();
                    }
                    if (Message.CompareTo("1") == 0)
                    {
                        Message = prefs.GetString("BeaconDistance", " ");
                        if (Message != null)
                        {
                            // Distance stays 0 when BeaconDistance is not an integer. The value is
                            // then copied as EntryAcc onto every beacon entry.
                            if (int.TryParse(Message, out distance))
                            {
                                distance = Convert.ToInt32(Message);
                            }
                        }

                        // A rebuilt auto-punch setting always forces a manager rebuild. When the
                        // settings are unchanged, a manager that exists but is idle or
                        // disconnected is also rebuilt rather than only reconnected.
                        if (await GetMultiAutoPunchBeaconSetting())
                        {
                            IsEnable = true;
                        }
                        else
                        {
                            if (proximityManager != null)
                            {
                                if ((proximityManager.IsScanning == false) || (proximityManager.IsConnected == false))
                                {
                                    await SaveTextAsync("LogFile", "SetBeaconScan Reconnect");
                                    IsEnable = true;
                                }
                            }
                        }
                        if (BeaconsNearBy != null)
                        {
                            // BeaconsNearBy is rebuilt from scratch whenever auto-punch is on,
                            // even if the arrays did not change. Entries are new objects each
                            // time, so nothing stored on earlier entries survives.
                            BeaconsNearBy.Clear();
                        }
                        i = 0;
                        jj = 0;
                        // The flattened list relies on every Multi* array having the same shape as
                        // MultiAutoPunchBeaconMajorID. jj indexes the inner arrays and is reset
                        // for each UUID.
                        foreach (string BeaconUUID in MultiAutoPunchBeaconUUID)
                        {
                            // For example, two UUIDs whose Major arrays have lengths 2 and 1
                            // produce three entries in that order, with (i, jj) running (0,0),
                            // (0,1) and then (1,0).
                            foreach (string BeaconMajorID in MultiAutoPunchBeaconMajorID[i])
                            {
                                BeaconNearBy _BeaconNearBy = new BeaconNearBy();
                                _BeaconNearBy.UUID = BeaconUUID;
                                _BeaconNearBy.Major = BeaconMajorID;
                                _BeaconNearBy.SerialNUmber = MultiAutoPunchBeaconSerialNumber[i][jj];
                                _BeaconNearBy.Description = MultiAutoPunchBeaconDescription[i][jj];
                                _BeaconNearBy.Function = MultiAutoPunchBeaconFunction[i][jj];
                                _BeaconNearBy.Group = MultiAutoPunchBeaconGroup[i][jj];
                                _BeaconNearBy.GroupValue = MultiAutoPunchBeaconGroupValue[i][jj];
                                _BeaconNearBy.ElapsedTime = MultiAutoPunchBeaconElapsedTime[i][jj];
                                _BeaconNearBy.EntryAcc = distance;
                                BeaconsNearBy.Add(_BeaconNearBy);
                                jj++;
                            }
                            i++;
                            jj = 0;
                        }
                    }
                    else
                    {
                        // With auto-punch off, IsEnable is forced true so the manager is rebuilt.
                        // BeaconsNearBy is only cleared in the branch above, so on this path it
                        // keeps whatever entries it last held.
                        IsEnable = true;
                    }

                    if (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                    {
                        // GetBeaconEmpTrackingUUID returning true means the tracking set changed,
                        // so the regions must be rebuilt.
                        if (await GetBeaconEmpTrackingUUID())
                        {
                            IsEnable = true;
                        }
                        else
                        {
                            if (IsEnable == false)
                            {
                                IsEnable = false;
                            }
                        }
                    }
                    else
                    {
                        // When tracking is disabled but regions were loaded earlier, the first
                        // UUID is blanked. The region builder stops at the first empty UUID, so
                        // this drops all tracking regions on the next rebuild.
                        if ((EmpTrackingActivateUUID != null) && (EmpTrackingActivateUUID.Count() > 0))
                        {
                            if (EmpTrackingActivateUUID[0].Length > 0)
                            {
                                IsEnable = true;
                                EmpTrackingActivateUUID[0] = "";
                            }
                        }
                    }


                    // Disconnecting before InitialBeaconScan lets it reconnect with the freshly
                    // built region list.
                    if ((IsEnable == true) && (proximityManager != null))
                    {
                        if (proximityManager.IsConnected == true)
                        {
                            proximityManager.Disconnect();
                        }
                    }
                    BluetoothAdapter bluetoothAdapter = BluetoothAdapter.DefaultAdapter;
                    if (bluetoothAdapter != null)
                    {
                        // With Bluetooth off, the user is asked to enable it and no scan starts.
                        // On a device with no adapter, nothing happens at all.
                        if (!bluetoothAdapter.IsEnabled)
                        {
                            // Type 1 builds and shows a Yes/No dialog on MainActivity.activity. If
                            // no activity is alive, ShowMessageAlert catches the failure, and the
                            // scan is not started either way.
                            GeofenceService.ShowMessageAlert(1, "", AppResources.AndroidBluetoothDisable);
                            return;
                        }
                        else
                        {
                            await InitialBeaconScan(IsEnable);
                        }
                    }

                }
                else
                {
                    // The manager is kept rather than set to null. A later InitialBeaconScan call
                    // therefore only reconnects it, unless IsEnable or IsUnregister asks for a
                    // rebuild.
                    if (proximityManager != null)
                    {
                        if (proximityManager.IsConnected == true)
                        {
                            proximityManager.Disconnect();
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // Rebuilds the Syveza proximity manager whenever none exists, a rebuild is requested, or
        // IsUnregister is set. Otherwise it only reconnects an existing, disconnected manager.
        public static async Task InitialBeaconScan(bool IsEnable)
        {
            try
            {
                int counter = 0;
                if ((proximityManager == null) || (IsEnable == true) || (IsUnregister == true))
                {
                    // Cleared before the delay, so a call that arrives during the three seconds
                    // does not see the unregister request a second time.
                    IsUnregister = false;
                    // The 3-second delay runs before re-initialising the SDK. It follows the
                    // Disconnect that callers issue first.
                    await Task.Delay(3000);
                    SyvezaSDK.Initialize(GeofenceService.APIKEY);
                    // The factory receives the service instance, so self must already be set. The
                    // previous manager object is simply dropped from this field.
                    proximityManager = ProximityManagerFactory.Create(self);

                    if (beaconRegions != null)
                    {
                        // Clearing the shared list before refilling it keeps regions from being
                        // registered twice across rebuilds.
                        beaconRegions.Clear();
                    }
                    IBeaconRegion _region = null;
                    foreach (var item in BeaconsNearBy)
                    {
                        // Auto-punch regions are keyed by Major and always carry OemCode as the
                        // Minor. Non-numeric Major values throw here and abort the whole rebuild
                        // via the catch.
                        _region = new BeaconRegion.Builder()
                            .Identifier(item.Major)
                            .Proximity(UUID.FromString(item.UUID))
                            .Major(Convert.ToInt32(item.Major))
                            .Minor(Convert.ToInt32(GeofenceService.OemCode))
                            .Build();

                        if (_region != null)
                            beaconRegions.Add(_region);
                    }
                    // Tracking regions have no Minor filter. Counter only advances for non-empty
                    // UUIDs, so EmpTrackingActivateMajor must line up index-for-index with the
                    // leading non-empty UUIDs.
                    foreach (string UUID in EmpTrackingActivateUUID)
                    {
                        if (UUID.Length > 0)
                        {
                            // For example, UUIDs ["A","B",""] with Major arrays [["1","2"],["3"]]
                            // yield the regions A/1, A/2 and B/3, and the loop stops at the empty
                            // entry. All regions under one UUID use that UUID as their identifier.
                            foreach (string major in EmpTrackingActivateMajor[counter])
                            {
                                _region = new BeaconRegion.Builder()
                                        .Identifier(UUID)
                                        .Proximity(Java.Util.UUID.FromString(UUID))
                                        .Major(Convert.ToInt32(major))
                                        .Build();
                                beaconRegions.Add(_region);
                            }
                            counter++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Spaces are registered only when at least one region exists. Ranging
                    // listeners are still attached and the manager still connects.
                    if (beaconRegions != null)
                    {
                        if (beaconRegions.Count > 0)
                        {
                            proximityManager.Spaces().InvokeIBeaconRegions(beaconRegions);
                        }
                    }
                    // Asks for low-latency ranging with device update callbacks every 3000 ms.
                    // That interval sets the pace of OnIBeaconsUpdated, and so also of the
                    // five-callback tracking cycle.
                    proximityManager.Configuration()
                                 .ScanMode(Com.Syveza.Sdk.Android.Ble.Configuration.ScanMode.LowLatency)
                                 .ScanPeriod(Com.Syveza.Sdk.Android.Ble.Configuration.ScanPeriod.Ranging)
                                 .ActivityCheckConfiguration(ActivityCheckConfiguration.Default)
                                 .DeviceUpdateCallbackInterval(3000);
                    // The listeners are created again on each rebuild and hold no state of their
                    // own. Everything they produce goes into GeofenceService static fields and
                    // preferences.
                    proximityManager.SetIBeaconListener(new SyvezaBeaconListener());
                    proximityManager.SetSecureProfileListener(new SyvezaSecureProfileListener());
                    proximityManager.SetSpaceListener(new SyvezaSpaceListener());


                    // Connect triggers OnServiceReady asynchronously, which is where scanning
                    // actually starts.
                    proximityManager.Connect(self);
                    await SaveTextAsync("LogFile", "ProximityManager connect");
                }
                else
                {
                    // Fast path: without a rebuild request, an existing manager is only
                    // reconnected. Reconnecting leads back to OnServiceReady and so to scanning
                    // with the regions that were registered earlier.
                    if ((proximityManager != null) && (self != null))
                    {
                        if (proximityManager.IsConnected == false)
                        {
                            proximityManager.Connect(self);
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // Reloads auto-punch beacon settings from preferences when they differ from the in-memory
        // arrays. Returns true only when the arrays were rebuilt. Keys are 1-based:
        // MultiAutoPunchBeacon{i}UUID, TotalMultiAutoPunchBeaconCounter{i}, and
        // MultiAutoPunchBeacon{i}{Field}{j}.
        public static async Task<bool> GetMultiAutoPunchBeaconSetting()
        {
            bool IsUpdate = false;
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();

                string Count = prefs.GetString("TotalMultiAutoPunchBeaconCounter", " ");
                // A missing count (the " " default) or a count of zero leaves the arrays untouched
                // and returns false.
                if ((Count != null) && (Count.CompareTo(" ") != 0))
                {
                    // A count that is not an integer throws here. The catch reports it and false
                    // is returned, leaving the arrays as they were.
                    int BeaconCounter = Convert.ToInt32(Count);
                    int index = 0;
                    if (BeaconCounter > 0)
                    {
                        if (MultiAutoPunchBeaconUUID != null)
                        {
                            // A changed beacon count alone forces a full rebuild, without
                            // comparing individual fields.
                            if (MultiAutoPunchBeaconUUID.Length == BeaconCounter)
                            {
                                // First pass: each in-memory UUID is compared with
                                // MultiAutoPunchBeacon{n}UUID, and the first mismatch ends the
                                // pass with a change recorded.
                                foreach (var item in MultiAutoPunchBeaconUUID)
                                {
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (index + 1).ToString() + "UUID", " ");
                                    if (item.CompareTo(Count) != 0)
                                    {
                                        IsUpdate = true;
                                        break;
                                    }
                                    index++;
                                }
                                if (IsUpdate == false)
                                {
                                    index = 0;
                                    int jj = 0;
                                    int kk = 0;
                                    foreach (var item in MultiAutoPunchBeaconUUID)
                                    {
                                        // kk and index advance together while no change has been
                                        // found, so both always refer to the same UUID row. kk
                                        // selects that row's count key.
                                        Count = prefs.GetString("TotalMultiAutoPunchBeaconCounter" + (kk + 1).ToString(), " ");
                                        int BeaconCounter1 = Convert.ToInt32(Count);

                                        // A per-UUID count that differs from the length of the
                                        // stored Major array marks a change, and the field
                                        // comparisons for that row are skipped.
                                        if ((MultiAutoPunchBeaconMajorID != null) && (BeaconCounter1 != MultiAutoPunchBeaconMajorID[kk].Count()))
                                        {
                                            IsUpdate = true;
                                        }

                                        if (IsUpdate == false)
                                        {
                                            foreach (var item1 in MultiAutoPunchBeaconMajorID[index])
                                            {
                                                // Fields are compared in a fixed order: Major,
                                                // Description, Function, Group, GroupValue and then
                                                // ElapsedTime. The first mismatch ends the whole
                                                // comparison. Serial numbers are not compared at
                                                // all, so a change in serial number alone does not
                                                // cause a reload.
                                                Count = prefs.GetString("MultiAutoPunchBeacon" + (index + 1).ToString() + "Major" + (jj + 1).ToString(), " ");
                                                if (item1.CompareTo(Count) != 0)
                                                {
                                                    IsUpdate = true;
                                                    break;
                                                }
                                                jj++;
                                            }

                                            if (IsUpdate == false)
                                            {
                                                jj = 0;
                                                foreach (var item1 in MultiAutoPunchBeaconDescription[index])
                                                {
                                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (index + 1).ToString() + "Description" + (jj + 1).ToString(), " ");
                                                    if (item1.CompareTo(Count) != 0)
                                                    {
                                                        IsUpdate = true;
                                                        break;
                                                    }
                                                    jj++;
                                                }
                                            }

                                            if (IsUpdate == false)
                                            {
                                                jj = 0;
                                                foreach (var item1 in MultiAutoPunchBeaconFunction[index])
                                                {
                                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (index + 1).ToString() + "Function" + (jj + 1).ToString(), " ");
                                                    if (item1.CompareTo(Count) != 0)
                                                    {
                                                        IsUpdate = true;
                                                        break;
                                                    }
                                                    jj++;
                                                }
                                            }

                                            if (IsUpdate == false)
                                            {
                                                jj = 0;
                                                foreach (var item1 in MultiAutoPunchBeaconGroup[index])
                                                {
                                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (index + 1).ToString() + "Group" + (jj + 1).ToString(), " ");
                                                    // Group and GroupValue are stored with ':'
                                                    // separators and held in memory with ','. The
                                                    // comparison must apply the same replacement, or
                                                    // every check would report a change.
                                                    Count = Count.Replace(":", ",");
                                                    if (item1.CompareTo(Count) != 0)
                                                    {
                                                        IsUpdate = true;
                                                        break;
                                                    }
                                                    jj++;
                                                }
                                            }

                                            if (IsUpdate == false)
                                            {
                                                jj = 0;
                                                foreach (var item1 in MultiAutoPunchBeaconGroupValue[index])
                                                {
                                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (index + 1).ToString() + "GroupValue" + (jj + 1).ToString(), " ");
                                                    Count = Count.Replace(":", ",");
                                                    if (item1.CompareTo(Count) != 0)
                                                    {
                                                        IsUpdate = true;
                                                        break;
                                                    }
                                                    jj++;
                                                }
                                            }

                                            if (IsUpdate == false)
                                            {
                                                jj = 0;
                                                foreach (var item1 in MultiAutoPunchBeaconElapsedTime[index])
                                                {
                                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (index + 1).ToString() + "ElapsedTime" + (jj + 1).ToString(), " ");
                                                    if (item1.CompareTo(Count) != 0)
                                                    {
                                                        IsUpdate = true;
                                                        break;
                                                    }
                                                    jj++;
                                                }
                                            }
                                            if (IsUpdate == true)
                                            {
                                                break;
                                            }
                                            index++;
                                            jj = 0;
                                        }
                                        kk++;
                                    }
                                }
                            }
                            else
                            {
                                IsUpdate = true;
                            }
                        }
                        else
                        {
                            IsUpdate = true;
                        }
                        if (IsUpdate == true)
                        {
                            // A rebuild allocates every array afresh with BeaconCounter rows, so
                            // code still holding an old array reference keeps seeing the old data.
                            // Each row's length comes from TotalMultiAutoPunchBeaconCounter{i}.
                            MultiAutoPunchBeaconUUID = new string[BeaconCounter];
                            MultiAutoPunchBeaconMajorID = new string[BeaconCounter][];
                            MultiAutoPunchBeaconSerialNumber = new string[BeaconCounter][];
                            MultiAutoPunchBeaconDescription = new string[BeaconCounter][];
                            MultiAutoPunchBeaconFunction = new string[BeaconCounter][];
                            MultiAutoPunchBeaconGroup = new string[BeaconCounter][];
                            MultiAutoPunchBeaconGroupValue = new string[BeaconCounter][];
                            MultiAutoPunchBeaconElapsedTime = new string[BeaconCounter][];
                            for (int i = 0; i < BeaconCounter; i++)
                            {
                                Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "UUID", " ");
                                MultiAutoPunchBeaconUUID[i] = Count;
                                Count = prefs.GetString("TotalMultiAutoPunchBeaconCounter" + (i + 1).ToString(), " ");
                                // If this conversion throws, the outer arrays have already been
                                // replaced. Rows filled so far remain, later rows stay null, and
                                // the method still returns true because IsUpdate was set before
                                // the rebuild.
                                int BeaconSizeCounter = Convert.ToInt32(Count);
                                MultiAutoPunchBeaconMajorID[i] = new string[BeaconSizeCounter];
                                MultiAutoPunchBeaconSerialNumber[i] = new string[BeaconSizeCounter];
                                MultiAutoPunchBeaconDescription[i] = new string[BeaconSizeCounter];
                                MultiAutoPunchBeaconFunction[i] = new string[BeaconSizeCounter];
                                MultiAutoPunchBeaconGroup[i] = new string[BeaconSizeCounter];
                                MultiAutoPunchBeaconGroupValue[i] = new string[BeaconSizeCounter];
                                MultiAutoPunchBeaconElapsedTime[i] = new string[BeaconSizeCounter];
                                for (int j = 0; j < BeaconSizeCounter; j++)
                                {
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "Major" + (j + 1).ToString(), " ");
                                    MultiAutoPunchBeaconMajorID[i][j] = Count;
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "SerialNumber" + (j + 1).ToString(), " ");
                                    MultiAutoPunchBeaconSerialNumber[i][j] = Count;
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "Description" + (j + 1).ToString(), " ");
                                    MultiAutoPunchBeaconDescription[i][j] = Count;
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "Function" + (j + 1).ToString(), " ");
                                    // A Function value that is null, shorter than two characters,
                                    // or "-1" defaults to "51".
                                    if (Count == null)
                                    {
                                        Count = "51";
                                    }
                                    else if (Count.Length < 2)
                                    {
                                        Count = "51";
                                    }
                                    else if (Count.CompareTo("-1") == 0)
                                    {
                                        Count = "51";
                                    }
                                    MultiAutoPunchBeaconFunction[i][j] = Count;
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "Group" + (j + 1).ToString(), " ");
                                    Count = Count.Replace(":", ",");
                                    MultiAutoPunchBeaconGroup[i][j] = Count;
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "GroupValue" + (j + 1).ToString(), " ");
                                    Count = Count.Replace(":", ",");
                                    MultiAutoPunchBeaconGroupValue[i][j] = Count;
                                    Count = prefs.GetString("MultiAutoPunchBeacon" + (i + 1).ToString() + "ElapsedTime" + (j + 1).ToString(), " ");
                                    MultiAutoPunchBeaconElapsedTime[i][j] = Count;
                                }
                            }
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }

            // True means the in-memory arrays have just been rebuilt from preferences. False means
            // no change was found, or no usable count was stored.
            return IsUpdate;
        }

        // Reloads beacon employee-tracking UUIDs and Majors from preferences. Returns true when
        // the arrays were rebuilt. Serial numbers are loaded but never compared.
        public static async Task<bool> GetBeaconEmpTrackingUUID()
        {
            bool IsUpdate = false;
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();

                // Keys, all 1-based: TotalEmpTrackingBeaconCounter, then for each UUID
                // EmpTrackingBeacon{i}UUID and TotalEmpTrackingBeaconCounter{i}, then
                // EmpTrackingBeacon{i}Major{j} and EmpTrackingBeacon{i}SerialNumber{j}.
                string Count = prefs.GetString("TotalEmpTrackingBeaconCounter", " ");
                if ((Count != null) && (Count.CompareTo(" ") != 0))
                {
                    // A non-integer count throws here. It is reported, and false is returned with
                    // the arrays untouched.
                    int BeaconCounter = Convert.ToInt32(Count);
                    int index = 0;
                    if (BeaconCounter > 0)
                    {
                        if (EmpTrackingActivateUUID != null)
                        {
                            // A different count rebuilds everything. The Major comparison stops at
                            // the first mismatch within a UUID, but later UUIDs are still visited.
                            if (EmpTrackingActivateUUID.Length == BeaconCounter)
                            {
                                foreach (var item in EmpTrackingActivateUUID)
                                {
                                    Count = prefs.GetString("EmpTrackingBeacon" + (index + 1).ToString() + "UUID", " ");
                                    if (item.CompareTo(Count) != 0)
                                    {
                                        IsUpdate = true;
                                        break;
                                    }
                                    index++;
                                }
                                if (IsUpdate == false)
                                {
                                    index = 0;
                                    int jj = 0;
                                    foreach (var item in EmpTrackingActivateUUID)
                                    {
                                        // Only as many Majors as are currently held in memory for
                                        // a UUID are compared. The per-UUID count key is not read
                                        // during the comparison.
                                        foreach (var item1 in EmpTrackingActivateMajor[index])
                                        {
                                            Count = prefs.GetString("EmpTrackingBeacon" + (index + 1).ToString() + "Major" + (jj + 1).ToString(), " ");
                                            // jj is incremented right after building the key, so
                                            // the keys still start at Major1 while the comparison
                                            // uses the value just read.
                                            jj++;
                                            if (item1.CompareTo(Count) != 0)
                                            {
                                                IsUpdate = true;
                                                break;
                                            }
                                        }
                                        index++;
                                        jj = 0;
                                    }
                                }
                            }
                            else
                            {
                                IsUpdate = true;
                            }
                        }
                        else
                        {
                            IsUpdate = true;
                        }
                        if (IsUpdate == true)
                        {
                            // The rebuild replaces all three arrays. Tracking regions are built
                            // from them only on the next InitialBeaconScan rebuild.
                            EmpTrackingActivateUUID = new string[BeaconCounter];
                            EmpTrackingActivateMajor = new string[BeaconCounter][];
                            EmpTrackingSerialNumber = new string[BeaconCounter][];
                            for (int i = 0; i < BeaconCounter; i++)
                            {
                                Count = prefs.GetString("EmpTrackingBeacon" + (i + 1).ToString() + "UUID", " ");
                                EmpTrackingActivateUUID[i] = Count;
                                Count = prefs.GetString("TotalEmpTrackingBeaconCounter" + (i + 1).ToString(), " ");
                                int BeaconSizeCounter = Convert.ToInt32(Count);
                                EmpTrackingActivateMajor[i] = new string[BeaconSizeCounter];
                                EmpTrackingSerialNumber[i] = new string[BeaconSizeCounter];
                                for (int j = 0; j < BeaconSizeCounter; j++)
                                {
                                    Count = prefs.GetString("EmpTrackingBeacon" + (i + 1).ToString() + "Major" + (j + 1).ToString(), " ");
                                    EmpTrackingActivateMajor[i][j] = Count;
                                    Count = prefs.GetString("EmpTrackingBeacon" + (i + 1).ToString() + "SerialNumber" + (j + 1).ToString(), " ");
                                    EmpTrackingSerialNumber[i][j] = Count;
                                }
                            }
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
              FenteRio.DataAccess.Tools.PostError(e, "");
            }

            return IsUpdate;
        }

        // Stores the last known fix as the auto-punch anchor and exposes it in CurrentLocation.
        // This happens only when GPS location tracking is enabled and neither coordinate is
        // exactly 0.
        public async Task GetCurrentLocation()
        {
            try
            {
                // CurrentLocation is cleared first. It stays empty when there is no stored
                // location, when either coordinate is 0, or when GPS location tracking is off.
                CurrentLocation = "";
                if (LastKnownLocation != null)
                {
                    double lat = LastKnownLocation.Latitude;
                    double lon = LastKnownLocation.Longitude;
                    if ((LastKnownLocation.Latitude != 0) && (LastKnownLocation.Longitude != 0))
                    {
                        ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                        ISharedPreferencesEditor editor = prefs.Edit();
                        if (prefs.GetString("GPSLocationTracking", "").CompareTo("1") == 0)
                        {
                            editor.PutString("AutoPunchLatitude", LastKnownLocation.Latitude.ToString());
                            editor.Apply();
                            editor.PutString("AutoPunchLongitude", LastKnownLocation.Longitude.ToString());
                            editor.Apply();
                            CurrentLocation = LastKnownLocation.Latitude.ToString() + "," + LastKnownLocation.Longitude.ToString();
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }
        // Called from OnCreate without awaiting. It waits 5 seconds, re-registers this service as
        // the location listener, and posts one location update if a schedule is active.
        public async Task InitialGPSEmpTracking()
        {
            try {
                await Task.Delay(5000);
                 // This local shadows the static LastKnownLocation, so the static field is not set
                 // here.
                 Location LastKnownLocation = null; 
                // If the location service is unavailable, tracking stays off and the geofence
                // reload below is skipped as well, because it runs inside this check.
                locMgr = GetSystemService(Context.LocationService) as LocationManager;
                if (locMgr != null)
                {
                    // Removing updates first prevents a second registration when this is called
                    // again.
                    locMgr.RemoveUpdates(this);
                    ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                    string IsGPSTracking = prefs.GetString("GPSEmpTrackingEnable", " ");
                    // Location updates are requested when any of GPS tracking, auto-punch beacons
                    // or beacon tracking is on. Every location update reaches CheckDistance, which
                    // maintains the auto-punch area state that can restart beacon scanning.
                    if ((IsGPSTracking.CompareTo("1") == 0) || (prefs.GetString("SB", " ").CompareTo("1") == 0) || (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0))
                    {
                        IsGPSTracking = prefs.GetString("GPSEmpTrackingDistance", " ");
                        // GPSEmpTrackingDistance is in miles and defaults to 0.3. Multiplying by
                        // 1600 gives metres: 0.3 gives 480 m and 1 gives 1600 m.
                        float distance = 0.3f;
                        if (IsGPSTracking.CompareTo(" ") != 0)
                        {
                            // A non-numeric distance throws here. The method then ends after
                            // RemoveUpdates has already run, so no location updates stay active
                            // and no geofences are loaded until the next call.
                            distance = (float)Convert.ToDouble(IsGPSTracking);
                            if (distance == 0)
                            {
                                distance = 0.3f;
                            }
                        }
                        distance = distance * 1600;
                        bool gps_enabled = locMgr.AllProviders.Contains(LocationManager.GpsProvider) && locMgr.IsProviderEnabled(LocationManager.GpsProvider);
                        bool network_enabled = locMgr.AllProviders.Contains(LocationManager.NetworkProvider) && locMgr.IsProviderEnabled(LocationManager.NetworkProvider);
                        var Criteria = new Criteria
                        {
                            Accuracy = Accuracy.Fine
                        };
                        // The network provider is preferred and asks for updates every 1 ms and 1
                        // m. The GPS provider is used only when network is unavailable, at 5 s
                        // intervals with no distance filter. Either way, the last known fix is
                        // read 5 seconds later.
                        if (network_enabled)
                        {
                            locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 1, 1, this);
                            await Task.Delay(5000);
                            // The provider's cached location goes into the local variable. The
                            // static LastKnownLocation is updated only in OnLocationChanged.
                            LastKnownLocation = locMgr.GetLastKnownLocation(LocationManager.NetworkProvider);
                        }
                        else if (gps_enabled)
                        {

                            locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 0, this);
                            await Task.Delay(5000);
                            LastKnownLocation = locMgr.GetLastKnownLocation(LocationManager.GpsProvider);
                        }
                        // This one-off update is posted only when CheckEmployeeSchedule finds GPS
                        // tracking enabled inside a stored schedule window. It does not go through
                        // the distance threshold that OnLocationChanged applies.
                        if ((LastKnownLocation != null) && (LastKnownLocation.Latitude != 0) && (LastKnownLocation.Longitude != 0))
                        {
                            CurrentLocation = LastKnownLocation.Latitude.ToString() + "," + LastKnownLocation.Longitude.ToString();
                            if (await CheckEmployeeSchedule())
                            {
                                // Called with an empty UUID and Major and the "lat,lon" string.
                                // Beacon tracking calls pass the UUID and Major with an empty
                                // location instead.
                                var result = await LocalNotificationManager.EmployeeLocationUpdate<string>("", "", CurrentLocation);
                                if (result != null)
                                {
                                    // A null result logs nothing; only a non-null result is
                                    // checked for success.
                                    if (result._errorCode == ErrorCodes.OK)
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
                    // The geofence regions are reloaded even when no tracking option is enabled.
                    await GetGeofenceSetting();
                }

            }
            catch (System.Exception e)
            {
              FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // Android location callback, async void. Exceptions are caught inside and are never seen
        // by the caller.
        public async void OnLocationChanged(Location location)
        {
            try
            {
                // Stored before anything else, so BeaconNearByStatus can copy the newest location
                // into the auto-punch anchor even when the distance check below rejects this
                // update.
                LastKnownLocation = location;
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();

                // This uses the same miles-to-metres conversion as InitialGPSEmpTracking. For
                // example, "0.5" gives 800 m, and "0" or a missing value gives 480 m.
                string Distance = prefs.GetString("GPSEmpTrackingDistance", " ");
                float distance = 0.3f;
                if (Distance.CompareTo(" ") != 0)
                {
                    distance = (float)Convert.ToDouble(Distance);
                    if (distance == 0)
                    {
                        distance = 0.3f;
                    }
                }
                distance = distance * 1600;
                // The schedule check and server location post happen only after moving at least
                // the configured distance from the last recorded location.
                if (await CheckDistance(location, distance))
                {
                    CurrentLocation = "";
                    if (location != null)
                    {
                        if ((location.Latitude != 0) && (location.Longitude != 0))
                        {
                            CurrentLocation = location.Latitude.ToString() + "," + location.Longitude.ToString();
                        }
                        // Length above 1 is only a non-empty test. A location with a zero
                        // coordinate leaves CurrentLocation empty and skips the schedule check and
                        // the location post.
                        if (CurrentLocation.Length > 1)
                        {
                            // Called without awaiting. It may restart beacon scanning at most once
                            // every 30 minutes.
                            CheckEmployeeScheduleToInitialBeaconScan();
                            if (await CheckEmployeeSchedule())
                            {
                                var result = await LocalNotificationManager.EmployeeLocationUpdate<string>("", "", CurrentLocation);
                                if (result != null)
                                {
                                    if (result._errorCode == ErrorCodes.OK)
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

                // The geofence count reuses the Distance variable. Geofence transitions are
                // evaluated on every location update, whether or not it passed the distance
                // threshold above.
                Distance = prefs.GetString("GeofenceRegionCounter", " ");
                if ((Distance != null) && (Distance.CompareTo(" ") != 0))
                {
                    if (Convert.ToInt32(Distance) > 0)
                    {
                        // Each geofence id keeps an inside/outside flag in preferences under the
                        // id itself: -1 means unknown, 1 means inside, 0 means outside. A
                        // notification is sent only on a transition. An unknown state that is
                        // already outside stays unknown, so no exit is sent.
                        foreach (var item in GeofenceRegion.Keys)
                        {
                            // The radius is read with the same key. A key that exists in
                            // GeofenceRegion but not in GeofenceRegionRadius throws, and the
                            // remaining geofences are not checked for this update.
                            double distanceBetween2Poin = GetDistance_MSDN(GeofenceRegion[item].Latitude, GeofenceRegion[item].Longitude,
                                                                             location.Latitude, location.Longitude);
                            double radius = GeofenceRegionRadius[item];
                            int status = prefs.GetInt(item, -1);
                            // For example, with a radius of 200 m and a stored status of 1, a
                            // location 250 m away sends an exit (type 1) and stores 0. A later
                            // location 150 m away sends an entry (type 0) and stores 1 again.
                            if (status <= 0)
                            {
                                if (radius >= distanceBetween2Poin)
                                {
                                    // CheckPunchNotification is not awaited. The state flag is
                                    // therefore written before the request finishes, and
                                    // regardless of whether it succeeds.
                                    CheckPunchNotification(0, item);
                                    editor.PutInt(item, 1);
                                    editor.Apply();
                                }
                            }
                            else if (status == 1)
                            {
                                if (radius < distanceBetween2Poin)
                                {
                                    CheckPunchNotification(1, item);
                                    editor.PutInt(item, 0);
                                    editor.Apply();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // RegionId is "a;b;c;d;e" as built by GetGeofenceSetting. Fields 1 to 4 are passed on as
        // the token, the employee sequence, the third path segment, and "header:subheader". Ids
        // with five or fewer parts are ignored. Exceptions are swallowed without logging.
        public async Task CheckPunchNotification(int PunchType, string RegionId)
        {
            try
            {
                // Splitting on ';' relies on the id format from GetGeofenceSetting.
                List<string> _Split = RegionId.Split(';').ToList();
                string TransferGroupName = "";
                string Location = "";
                string Radius = "";
                string WebApiInformation = "";
                string WebApiUriHeader = "";
                string WebApiUriSubHeader = "";
                // Ids built by GetGeofenceSetting always have exactly five parts, which passes
                // this Count > 4 test.
                if ((_Split != null) && (_Split.Count > 4))
                {
                    TransferGroupName = _Split[1];
                    Location = _Split[2];
                    Radius = _Split[3];
                    WebApiInformation = _Split[4];
                    if (WebApiInformation.Length > 0)
                    {
                        // A fifth field without ':' leaves both the header and the subheader
                        // empty, and the request is still sent with those segments empty.
                        _Split = WebApiInformation.Split(':').ToList();
                        if (_Split.Count > 1)
                        {
                            WebApiUriHeader = _Split[0];
                            WebApiUriSubHeader = _Split[1];
                        }
                    }

                    // OnLocationChanged passes 0 for entry and 1 for exit. Any other value sends
                    // nothing.
                    if (PunchType == 0)
                    {
                        await SendPunchNotification(TransferGroupName, Location, Radius, WebApiUriHeader, WebApiUriSubHeader, 0);
                    }
                    else if (PunchType == 1)
                    {
                        await SendPunchNotification(TransferGroupName, Location, Radius, WebApiUriHeader, WebApiUriSubHeader, 1);
                    }
                }
            }
            catch (System.Exception e)
            {

            }
        }

        // Fire-and-forget GET. The response is not inspected, and failures are only logged. The
        // "sta" header switches to plain http with a fixed host prefix.
        public async Task SendPunchNotification(string authToken, string EmployeeSeq, string cCID, string WebApiUriHeader, string WebApiUriSubHeader, int PunchType)
        {
            try
            {
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                string UriHeader = "https://";
                string WebApiUriSubHeader1 = "PunchServices";
                if (WebApiUriHeader.CompareTo("sta") == 0)
                {
                    UriHeader = "http://";
                    WebApiUriHeader = "sta-services";
                    WebApiUriSubHeader1 = "PunchServices";
                }
                // For example, header "abc", subheader "v1", cCID "9", EmployeeSeq "17" and
                // PunchType 1 give an https request on host prefix "abc". The path is
                // PunchServices/v1/9/Notification/SendPunchNotification, with query values
                // pRecipientSeq=17, pRecipientType=2 and PunchType=1.
                string WebApiUri = string.Format("{0}{1}.timeclock.example/{2}/{3}/{4}/Notification/SendPunchNotification?pRecipientSeq={5}&pRecipientType=2&PunchType={6}",
                                                    UriHeader, WebApiUriHeader, WebApiUriSubHeader1, WebApiUriSubHeader, cCID, EmployeeSeq, PunchType.ToString());
                System.Net.Http.HttpRequestMessage _message = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, WebApiUri);
                // The first argument, taken from the geofence id, travels as the AuthToken header
                // rather than in the URL.
                _message.Headers.Add("AuthToken", authToken);
                var res = await client.SendAsync(_message);
            }
            catch (System.Exception e)
            {
             FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // Returns true when the new fix is at least Distance metres from the stored LastLocation;
        // that fix then becomes the new LastLocation. With no stored location, distance equals the
        // threshold, so the first fix always passes. Along the way it expires the services
        // notification and updates the auto-punch area state.
        public async Task<bool> CheckDistance(Location location, float Distance)
        {
            try
            {
                // The value stays -1 when the stored LastLocation has no comma. Since -1 is below
                // any positive threshold, such a stored value makes every call return false.
                double distance = -1;
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string LastLocation = prefs.GetString("LastLocation", "");
                if (LastLocation.Length > 0)
                {
                    List<string> _Location = LastLocation.Split(',').ToList();
                    if ((_Location != null) && (_Location.Count > 1))
                    {
                        // For example, a stored "40.0,-75.0" and a new location at 40.005,-75.0
                        // are about 556 m apart. That passes the default 480 m threshold, so the
                        // new location is stored and true is returned.
                        distance = GetDistance_MSDN(Convert.ToDouble(_Location[0]), Convert.ToDouble(_Location[1]),
                                                     location.Latitude, location.Longitude);
                    }
                }
                else
                {
                    distance = Distance;
                }
                if (prefs.GetBoolean("IsShowServicesTime", false))
                {
                    string ShowServicesTime = prefs.GetString("ShowServicesTime", "");
                    if (ShowServicesTime.Length > 0)
                    {
                        // The services notification is stopped 10 minutes after it was shown,
                        // unless a beacon triggered within the last 10 minutes. IsShowServicesTime
                        // is cleared either way.
                        if ((DateTime.Now.CompareTo(Convert.ToDateTime(ShowServicesTime).AddMinutes(10)) == 1) && (LocalNotificationManagerSelf != null))
                        {
                            // ShowServicesTime is written with the current culture in
                            // CheckBeaconLastDetectTime and parsed here with the current culture,
                            // unlike the invariant-format trigger times. When
                            // LocalNotificationManagerSelf is null this block is skipped, and
                            // IsShowServicesTime also stays set.
                            string BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");
                            bool StopNotification = false;
                            if ((BeaconTriggerTime != null) && (BeaconTriggerTime.Length > 0))
                            {
                                if (DateTime.Now <= Convert.ToDateTime(BeaconTriggerTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(10))
                                {
                                    StopNotification = true;
                                }
                            }
                            if (StopNotification == false)
                            {
                                await SaveTextAsync("LogFile", "CheckDistance StopNotification");
                                LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                            }
                            editor.PutBoolean("IsShowServicesTime", false);
                            editor.Apply();
                        }
                    }
                }
                string Latitude = prefs.GetString("AutoPunchLatitude", "");
                string Longitude = prefs.GetString("AutoPunchLongitude", "");
                // If only one of the two coordinates is stored, the conversion of the empty one
                // throws and skips the rest, including the LastLocation update.
                if ((Latitude.Length > 0) || (Longitude.Length > 0))
                {
                    // The anchor coordinates are the ones written by BeaconNearByStatus or
                    // GetCurrentLocation at the last accepted beacon entry.
                    double distance1 = GetDistance_MSDN(Convert.ToDouble(Latitude), Convert.ToDouble(Longitude),
                                                     location.Latitude, location.Longitude);
                    int InAutoPunchAreaCounter = prefs.GetInt("InAutoPunchAreaCounter", 0);
                    // A missing IsInAutoPunchArea defaults to true. The first time the counter
                    // reaches 3 therefore triggers nothing; only a full exit down to 0 followed by
                    // three nearby locations restarts scanning.
                    bool IsInAutoPunchArea = prefs.GetBoolean("IsInAutoPunchArea", true);
                    // Area entry uses hysteresis. Three consecutive fixes within 1000 m of the
                    // auto-punch anchor are needed to flip into the area and restart scanning. The
                    // counter is capped at 3 going up, and IsInAutoPunchArea clears only after it
                    // decrements back to 0. For example, the count goes 0,1,2,3 inside (entering
                    // at 3) and 2,1,0 outside (leaving at 0).
                    if (distance1 < 1000)
                    {
                        // Once the counter is 3, each further nearby location makes the
                        // pre-increment give 4. That fails the test, so the stored value stays at
                        // 3.
                        if (++InAutoPunchAreaCounter <= 3)
                        {
                            if ((InAutoPunchAreaCounter == 3) && (IsInAutoPunchArea == false))
                            {
                                IsInAutoPunchArea = true;
                                // The scan restart on area entry goes through
                                // CheckBeaconLastDetectTime. That method does nothing if a beacon
                                // triggered within the last ten minutes, or if an earlier call
                                // still holds its guard.
                                await CheckBeaconLastDetectTime(true);
                                editor.PutBoolean("IsInAutoPunchArea", true);
                                editor.Apply();
                            }
                            editor.PutInt("InAutoPunchAreaCounter", InAutoPunchAreaCounter);
                            editor.Apply();
                        }
                    }
                    else
                    {
                        // At 0, a distant location makes the pre-decrement give -1. That fails the
                        // test, so the stored counter never goes below 0.
                        if (--InAutoPunchAreaCounter >= 0)
                        {
                            if (InAutoPunchAreaCounter == 0)
                            {
                                if (IsInAutoPunchArea == true)
                                {
                                    IsInAutoPunchArea = false;
                                    editor.PutBoolean("IsInAutoPunchArea", false);
                                    editor.Apply();
                                }
                            }
                            editor.PutInt("InAutoPunchAreaCounter", InAutoPunchAreaCounter);
                            editor.Apply();
                        }
                    }
                }
                // Only a passing location becomes the new LastLocation. Small movements therefore
                // add up against the same stored point until their total reaches the threshold.
                if (distance >= Distance)
                {
                    await SaveTextAsync("LogFile", "distance=" + distance.ToString() + " Current Location=" + location.Latitude.ToString() + "," + location.Longitude.ToString());
                    editor.PutString("LastLocation", location.Latitude.ToString() + "," + location.Longitude.ToString());
                    editor.Apply();
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                // Failures, such as a non-numeric stored coordinate, are reported and return
                // false. The location is then neither stored nor posted.
                await SaveTextAsync("LogFile", "Exception=" + ex.Message);
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
            return false;
        }

        // On a background restart, the current notification is cleared. If a beacon fired within
        // the last 10 minutes, the same notification is reposted after 10 seconds, but only when
        // nobody is logged in through the UI and the schedule or meal check still allows a punch.
        // BeaconNeverNotification values 3 and 4 disable this.
        public static async Task CheckBeaconNotificationTrigger()
        {
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                // -1 means the setting is absent. Only 3 and 4 block the re-post; every other
                // value allows it.
                int BeaconNeverNotification = prefs.GetInt("BeaconNeverNotification", -1);
                bool CanShowBeaconDetectAlert = true;
                string BeaconTriggerTime = "";
                if ((prefs.GetString("SB", " ").CompareTo("1") == 0) || (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0))
                {
                    // Not awaited; the log write runs alongside stopping the notification.
                    SaveTextAsync("LogFile", "CheckBeaconNotificationTrigger StopNotification");

                    // A temporary manager of type -1 is built only to stop the current
                    // notification, which is passed in as LocalNotificationManagerSelf.
                    LocalNotificationManager NotificationManager = new LocalNotificationManager(GeofenceService.self, -1, "", "");
                    NotificationManager.StopNotification(LocalNotificationManagerSelf);
                    if ((BeaconNeverNotification != 3) && (BeaconNeverNotification != 4))
                    {
                        try
                        {
                            BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");
                            if ((BeaconTriggerTime != null) && (BeaconTriggerTime.Length > 0))
                            {
                                if (DateTime.Now <= Convert.ToDateTime(BeaconTriggerTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(10))
                                {
                                    // Despite its name, false here means a beacon fired within the
                                    // last ten minutes, and the notification is to be shown again.
                                    CanShowBeaconDetectAlert = false;
                                }
                            }
                        }
                        catch (System.Exception e)
                        {

                        }

                        // A malformed trigger time leaves CanShowBeaconDetectAlert true, so
                        // nothing is re-posted.
                        if (CanShowBeaconDetectAlert == false)
                        {
                            await Task.Delay(10000);
                            // This check runs after the ten-second wait. A handler that appears
                            // during the wait also cancels the re-post.
                            if (FenteRio.App.LoginViewModelHandel == null)
                            {
                                // CurrentBeacon is overwritten from the BeaconNotification* keys
                                // so the schedule checks below evaluate that beacon. ElapsedTime
                                // and Description keep their previous values.
                                GeofenceService.CurrentBeacon.UUID = prefs.GetString("BeaconNotificationUUID", "");
                                GeofenceService.CurrentBeacon.Major = prefs.GetString("BeaconNotificationMajor", "");
                                GeofenceService.CurrentBeacon.Function = prefs.GetString("BeaconNotificationFunction", "");
                                GeofenceService.CurrentBeacon.Group = prefs.GetString("BeaconNotificationGroup", "");
                                GeofenceService.CurrentBeacon.GroupValue = prefs.GetString("BeaconNotificationGroupValue", "");
                                // The Major is passed on as the employee sequence if the schedules
                                // must be refreshed from the server.
                                int CheckResult = await GeofenceService.CheckEmployeeSchedule(GeofenceService.CurrentBeacon.Major);
                                if (CheckResult < 0)
                                {
                                    CheckResult = await GeofenceService.CheckEmployeeMealSchedule(GeofenceService.CurrentBeacon.Major);
                                }
                                if (CheckResult >= 0)
                                {
                                    // The saved type and message are reused, so the re-posted
                                    // notification matches the original prompt.
                                    NotificationManager = new LocalNotificationManager(GeofenceService.self, prefs.GetInt("BeaconNotificationType", 0), "", prefs.GetString("BeaconNotificationMessage", ""));
                                    await Task.Delay(100);
                                    NotificationManager.StartNotification();
                                    // Re-saving the same trigger time keeps the original 10-minute
                                    // window rather than starting a new one.
                                    editor.PutString("BeaconTriggerTime", BeaconTriggerTime);
                                    editor.Apply();
                                    SaveTextAsync("LogFile", "CheckBeaconNotificationTrigger StartNotification=" + prefs.GetInt("BeaconNotificationType", 0).ToString() + " " + prefs.GetString("BeaconNotificationMessage", ""));
                                }
                            }
                        }
                    }
                }

            }
            catch (System.Exception e)
            {

            }

        }

        // Re-entrancy guard via the static IsShowNotification. The local of the same name below
        // shadows it only inside the block. The static flag is released one second after
        // completion, including after an exception.
        private static async Task CheckBeaconLastDetectTime(bool IsSetBeaconScan)
        {
            try
            {
                if (IsShowNotification == true)
                {
                    return;
                }
                IsShowNotification = true;
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                if ((prefs.GetString("SB", " ").CompareTo("1") == 0) || (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0))
                {
                    string prefTime = prefs.GetString("BeaconTriggerTime", "");
                    bool IsShowNotification = false;
                    if ((prefTime != null) && (prefTime.Length > 0))
                    {
                        if (DateTime.Now <= Convert.ToDateTime(prefTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(10))
                        {
                            IsShowNotification = true;
                        }
                    }
                    if (IsShowNotification == false)
                    {
                        SaveTextAsync("LogFile", "Ready to show notification");
                        // ShowServicesTime and IsShowServicesTime start the ten-minute clock after
                        // which CheckDistance stops the services notification.
                        editor.PutString("ShowServicesTime", DateTime.Now.ToString());
                        editor.Apply();
                        editor.PutBoolean("IsShowServicesTime", true);
                        editor.Apply();
                        // The local "activated" notification is posted only on API 25 and below.
                        if (Convert.ToDouble(Build.VERSION.SdkInt) <= 25)
                        {
                            LocalNotificationManager NotificationManager = new LocalNotificationManager(GeofenceService.self, -1, AppResources.Message, "NOVAmobile is activated for beacon punch.");
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }
                        if ((IsSetBeaconScan == true) && (proximityManager != null))
                        {
                            if (proximityManager.IsConnected)
                            {
                                proximityManager.Disconnect();
                            }
                            // InitialBeaconScan(true) waits three seconds and rebuilds the
                            // manager. The call is awaited, so the guard stays closed through the
                            // whole rebuild.
                            await GeofenceService.InitialBeaconScan(true);
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
            // The one-second hold keeps the guard closed briefly against bursts of calls.
            await Task.Delay(1000);
            IsShowNotification = false;
        }

        // Spherical law of cosines with an Earth radius of 6371 km; the result is in metres. For
        // example, 0.01° of latitude is about 1112 m. Identical points can give NaN when rounding
        // pushes the Acos argument just above 1.
        public double GetDistance_MSDN(double Lat1, double Long1, double Lat2, double Long2)
        {
            double DistanceBetweenPoints = 0;
            double InRadianLat1 = ConvertDegreeToRadians(Lat1);
            double InRadianLat2 = ConvertDegreeToRadians(Lat2);
            double InRadianLong1 = ConvertDegreeToRadians(Long1);
            double InRadianLong2 = ConvertDegreeToRadians(Long2);

            double EarthRadius = 6371; // in KM

            // For example, (0,0) to (0,1) gives an angle of one degree, about 0.017453 radians.
            // Times 6371 that is about 111.19 km, returned as about 111195 m.
            DistanceBetweenPoints = System.Math.Abs(System.Math.Acos(System.Math.Sin(InRadianLat1) * System.Math.Sin(InRadianLat2) + System.Math.Cos(InRadianLat1) * System.Math.Cos(InRadianLat2) * System.Math.Cos(InRadianLong2 - InRadianLong1)) * EarthRadius);

            // In meters
            DistanceBetweenPoints = DistanceBetweenPoints * 1000;

            return DistanceBetweenPoints;
        }

        /// <summary>
        /// Multiplies by π/180. For example, 180 becomes π and 90 becomes about 1.5708.
        /// </summary>
        private double ConvertDegreeToRadians(double degrees)
        {
            double RadianAnswer = (System.Math.PI / 180) * degrees;

            return (RadianAnswer);
        }



        // True only if GPS employee tracking is enabled and the current time lies inside any
        // stored "start~end" schedule. Exceptions, including a missing counter, return false.
        private static async Task<bool> CheckEmployeeSchedule()
        {
            try
            {
                ISharedPreferences preferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                string Schedule = preferences.GetString("ScheduleCounter", " ");
                if (Schedule != null)
                {
                    // ScheduleCounter defaults to " ", which fails this conversion. The catch then
                    // returns false before the later check is reached.
                    int counter = Convert.ToInt32(Schedule);
                    if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                    {
                        for (int i = 0; i < counter; i++)
                        {
                            // Schedule entries are "start~end" strings parsed with the current
                            // culture. CheckEmployeeNextSchedule writes them with
                            // DateTime.ToString under the same culture.
                            Schedule = preferences.GetString("Schedule" + (i + 1).ToString(), " ");
                            if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                            {
                                List<string> _Schedule = Schedule.Split('~').ToList();
                                if ((_Schedule != null) && (_Schedule.Count > 1))
                                {
                                    DateTime _tStartTime = Convert.ToDateTime(_Schedule[0]);
                                    DateTime _tEndTime = Convert.ToDateTime(_Schedule[1]);

                                    // Both ends of the window are inclusive. A matching window
                                    // returns true only if GPS tracking is on; otherwise the loop
                                    // logs and continues, and the result is false.
                                    if ((DateTime.Now >= _tStartTime) && (DateTime.Now <= _tEndTime))
                                    {
                                        await SaveTextAsync("LogFile", "LocationsUpdated CheckEmployeeSchedule True");
                                        Schedule = preferences.GetString("GPSEmpTrackingEnable", " ");
                                        if (Schedule.CompareTo("1") == 0)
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
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return false;
        }

        // Restarts beacon scanning from location updates at most once every 30 minutes, and only
        // in the background. The first call just records the time. The restart happens only when
        // the manager is currently connected.
        private static void CheckEmployeeScheduleToInitialBeaconScan()
        {
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                if ((prefs.GetString("SB", " ").CompareTo("1") == 0) || (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0))
                {
                    if (IsBackGround == true)
                    {
                        string InitialBeaconScanTime = prefs.GetString("InitialBeaconScanTime", "");
                        if (InitialBeaconScanTime != null)
                        {
                            if (InitialBeaconScanTime.Length > 0)
                            {
                                // For example, with a stored time of 09:00:00, a call at 09:29
                                // does nothing, and a call at 09:31 stores 09:31:00 and restarts
                                // scanning.
                                if (DateTime.Now > Convert.ToDateTime(InitialBeaconScanTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(30))
                                {
                                    // The time is updated even when the manager is missing or
                                    // disconnected. The next restart attempt then waits another 30
                                    // minutes.
                                    editor.PutString("InitialBeaconScanTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                                    editor.Apply();
                                    if (proximityManager != null)
                                    {
                                        if (proximityManager.IsConnected)
                                        {
                                            proximityManager.Disconnect();
                                            // Not awaited. The rebuild's three-second delay and
                                            // SDK set-up continue after this method has returned.
                                            GeofenceService.InitialBeaconScan(true);
                                            SaveTextAsync("LogFile", "CheckEmployeeScheduleToInitialBeaconScan True");
                                        }
                                    }
                                    return;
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
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        /// <summary>
		/// Save the file as a text to LogFile folder
        /// </summary>
        /// <param name="filename">Only "LogFile" is written.</param>
        /// <param name="text">Any text you wish to save into the file.</param>
        public static async Task SaveTextAsync(string filename, string text)
        {
            try
            {
                if (filename == "LogFile")
                {
                    string folderName = "LogFile";     
                    // The log folder lives under the app's external files directory.
                    // CreateDirectory does nothing when the folder already exists.
                    string folderPath = Android.App.Application.Context.GetExternalFilesDir("").AbsoluteFile + "/" + folderName;
                    System.IO.Directory.CreateDirectory(folderPath);
                    string serverFile1 = System.IO.Path.Combine(folderPath, "LogFile1.txt");
                    string serverFile2 = System.IO.Path.Combine(folderPath, "LogFile2.txt");
                    // FileExists combines its argument with the folder again. With a full path,
                    // Path.Combine returns the full path unchanged, so this tests serverFile1
                    // itself.
                    if (FileExists(serverFile1))
                    {
                        var sw = System.IO.File.AppendText(serverFile1);
                        // Rotation: when LogFile1 exceeds 5,242,880 bytes, it is copied over
                        // LogFile2 and then emptied. The current line is dropped instead of
                        // written.
                        if (sw.BaseStream.Length > 5242880)
                        {
                            sw.Flush();
                            sw.Dispose();
                            System.IO.File.Copy(serverFile1, serverFile2, true);
                            System.IO.File.WriteAllText(serverFile1, string.Empty);
                        }
                        else
                        {
                            // Each line starts with a newline, so a new file begins with an empty
                            // line, followed by a timestamp and three spaces.
                            await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                            sw.Flush();
                            sw.Dispose();
                        }
                    }
                    else
                    {
                        // AppendText creates the file when it does not exist yet.
                        var sw = System.IO.File.AppendText(serverFile1);
                        await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                        sw.Flush();
                        sw.Dispose();
                    }
                }
            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        /// <summary>
		/// Save the file as a text to LogFile folder
        /// </summary>
        /// <param name="filename">Only "LogFile" is written.</param>
        /// <param name="text">Any text you wish to save into the file.</param>
        public static async Task SaveSecondTextAsync(string filename, string text)
        {
            // Behaves like SaveTextAsync, except that an oversized LogFile1 is emptied without a
            // copy being kept in LogFile2.
            try
            {
                if (filename == "LogFile")
                {
                    string folderName = "LogFile";
                    string folderPath = Android.App.Application.Context.GetExternalFilesDir("").AbsoluteFile + "/" + folderName;
                    System.IO.Directory.CreateDirectory(folderPath);
                    string serverFile1 = System.IO.Path.Combine(folderPath, "LogFile1.txt");
                    string serverFile2 = System.IO.Path.Combine(folderPath, "LogFile2.txt");
                    if (FileExists(serverFile1))
                    {
                        var sw = System.IO.File.AppendText(serverFile1);
                        if (sw.BaseStream.Length > 5242880)
                        {
                            sw.Flush();
                            sw.Dispose();
                            System.IO.File.WriteAllText(serverFile1, string.Empty);
                        }
                        else
                        {
                            await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                            sw.Flush();
                            sw.Dispose();
                        }
                    }
                    else
                    {
                        var sw = System.IO.File.AppendText(serverFile1);
                        await sw.WriteAsync("\n" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + "   " + text);
                        sw.Flush();
                        sw.Dispose();
                    }
                }
            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        /// <summary>
        /// Whether the file exists in the LogFile folder or not.
        /// </summary>
        /// <param name="filename">The file name or path to check.</param>
        public static bool FileExists(string filename)
        {
            string folderName = "LogFile";
            string folderPath = Android.App.Application.Context.GetExternalFilesDir("").AbsoluteFile + "/" + folderName;
            return System.IO.File.Exists(System.IO.Path.Combine(folderPath, filename));
        }

        // Type 0 reports a failed upload and type 1 an expired notification. Nothing is posted in
        // the foreground. With any other type, the previous NotificationManager is started again.
        public static async Task ShowUploadPunchFailedNotification(int Type)
        {
            // The 500 ms wait runs before the foreground check, so a switch to the foreground
            // during the wait suppresses the notification.
            await Task.Delay(500);
            if (IsBackGround)
            {
                if (Type == 0)
                {
                    NotificationManager = new LocalNotificationManager(self, -1, "", AppResources.BeaconUploadPunchFailed);
                }
                else if (Type == 1)
                {
                    NotificationManager = new LocalNotificationManager(self, -1, "", AppResources.BeaconNotificationExpire);
                }
                await Task.Delay(100);
                // For a type other than 0 or 1 when no notification was built yet,
                // NotificationManager is null. The call then throws out of this Task to the
                // caller, since this method has no catch.
                NotificationManager.StartNotification();
            }
        }

        // Handles a beacon sighting or region entry. It marks the beacon "Entry", records the
        // location, and picks a prompt: schedule in/out first, then meal in/out. In the background
        // it posts a notification; in the foreground it goes straight to ShowMessageAlert, which
        // only punches during a manual scan.
        private static async Task BeaconNearByStatus(BeaconNearBy _CurrentBeacon, bool IsEntry)
        {
            try
            {
                // CurrentBeacon is replaced before any early return, so other readers see this
                // beacon even when no prompt follows.
                CurrentBeacon = _CurrentBeacon;
                // The Major serves as the preference key for the beacon's state, and further down
                // as the employee sequence for the schedule refresh.
                var Id = CurrentBeacon.Major;
                string BeaconTriggerTime = "";

                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                // The early-return checks run only in the background and only when no manual scan
                // is pending (ScanBeaconStatus not 1). A manual scan bypasses the alert-disabled
                // setting, the busy flag and the 10-minute trigger window.
                if ((ScanBeaconStatus != 1) && (IsBackGround))
                {
                    try
                    {
                        if (prefs.GetString("EnableAutoBeaconPunchAlert", "").CompareTo("0") == 0)
                        {
                            await SaveTextAsync("LogFile", "EnableAutoBeaconPunchAlert=0");
                            return;
                        }
                        if (IsShowMessageAlertBusy)
                        {
                            await SaveTextAsync("LogFile", "IsShowMessageAlertBusy=true");
                            return;
                        }
                        BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");
                        if ((BeaconTriggerTime != null) && (BeaconTriggerTime.Length > 0))
                        {
                            // BeaconTriggerTime works as a 10-minute cooldown. For example, with a
                            // trigger at 09:00:00, events up to and including 09:10:00 return
                            // early, and 09:10:01 proceeds.
                            if (DateTime.Now <= Convert.ToDateTime(BeaconTriggerTime, System.Globalization.CultureInfo.InvariantCulture).AddMinutes(10))
                            {
                                await SaveTextAsync("LogFile", "BeaconTriggerTime 10min");
                                return;
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // A malformed trigger time is reported, and the event goes on as if no
                        // cooldown applied.
                        FenteRio.DataAccess.Tools.PostError(e, "");
                    }
                }
                // When the services notification is showing, a configured beacon ends it. The
                // notification is stopped and IsShowServicesTime is cleared, so CheckDistance does
                // not stop it a second time.
                if ((BeaconsNearBy != null) && (BeaconsNearBy.Count > 0) && (prefs.GetBoolean("IsShowServicesTime", false) == true) &&
                    (LocalNotificationManagerSelf != null))
                {
                    await SaveTextAsync("LogFile", "BeaconNearByStatus StopNotification");
                    LocalNotificationManagerSelf.StopNotification(LocalNotificationManagerSelf);
                    // Writing a trigger time 11 minutes in the past puts it just outside the
                    // 10-minute suppression window used elsewhere. The next beacon event is
                    // therefore not blocked by this reset.
                    editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-11).ToString("MM/dd/yyyy HH:mm:ss"));
                    editor.Apply();
                    await Task.Delay(100);
                    editor.PutBoolean("IsShowServicesTime", false);
                    editor.Apply();
                }
                // The punch flow runs when any of these holds: the beacon's stored state is not
                // "Entry", the call comes from a region-entry event, or a manual scan is pending
                // (ScanBeaconStatus 1). Repeated ranging updates for a beacon already marked
                // "Entry" therefore do nothing until it is marked "Exit" by a loss or abandon
                // event.
                if ((prefs.GetString(Id, " ").CompareTo("Entry") != 0) || (IsEntry) || (ScanBeaconStatus == 1))
                {
                    if (ScanBeaconStatus == 1)
                    {
                        // Moving to stage 2 lets the schedule check return punch-in at once in the
                        // foreground, and lets ShowMessageAlert carry out the punch.
                        ScanBeaconStatus = 2;
                    }
                    if (CurrentBeacon != null)
                    {
                        // Function 54 builds "g1-v1,g2-v2" from the parallel comma lists. For
                        // example, Group "A,B" with GroupValue "1,2" gives "A-1,B-2". Lists of
                        // unequal length keep the plain "Group-GroupValue" form.
                        if (CurrentBeacon.Function.CompareTo("54") == 0)
                        {
                            string Group = CurrentBeacon.Group + "-" + CurrentBeacon.GroupValue;
                            try
                            {
                                List<string> _SplitGroup = CurrentBeacon.Group.Split(',').ToList();
                                List<string> _SplitGroupValue = CurrentBeacon.GroupValue.Split(',').ToList();
                                if (_SplitGroup.Count == _SplitGroupValue.Count)
                                {
                                    int SplitCounter = 0;
                                    foreach (var item1 in _SplitGroup)
                                    {
                                        if (SplitCounter == 0)
                                        {
                                            Group = item1 + "-" + _SplitGroupValue[SplitCounter];
                                        }
                                        else
                                        {
                                            Group = Group + "," + item1 + "-" + _SplitGroupValue[SplitCounter];
                                        }
                                        SplitCounter++;
                                    }
                                }
                            }
                            catch (System.Exception e)
                            {
                                FenteRio.DataAccess.Tools.PostError(e, "");
                            }
                            ScanBeaconResult = CurrentBeacon.Description + ",GT " + Group;

                        }
                        else
                        {
                            ScanBeaconResult = CurrentBeacon.Description + ",SG";
                        }
                    }
                    // The Major ID is itself the preference key for the beacon's "Entry"/"Exit"
                    // state. Two configured beacons with the same Major under different UUIDs
                    // share one state slot.
                    editor.PutString(Id, "Entry");
                    editor.Apply();
                    await SaveTextAsync("LogFile", "Beacon " + Id + " Entry");
                    // The auto-punch anchor that CheckDistance measures against moves to the
                    // latest location each time a beacon entry is processed.
                    if (LastKnownLocation != null)
                    {
                        double lat = LastKnownLocation.Latitude;
                        double lon = LastKnownLocation.Longitude;
                        if ((LastKnownLocation.Latitude != 0) && (LastKnownLocation.Longitude != 0))
                        {
                            editor.PutString("AutoPunchLatitude", LastKnownLocation.Latitude.ToString());
                            editor.Apply();
                            editor.PutString("AutoPunchLongitude", LastKnownLocation.Longitude.ToString());
                            editor.Apply();
                        }
                    }
                    // Any exception inside the schedule check turns into -1 there. A -1 leads on
                    // to the meal check below.
                    int result = await CheckEmployeeSchedule(Id);
                    string DisplayMessage = "";
                    await SaveTextAsync("LogFile", "IsBackGround=" + IsBackGround.ToString() + "CheckEmployeeSchedule=" + result.ToString() + "CurrentBeacon Function=" + CurrentBeacon.Function);
                    // Function 54 replaces the default prompt text with the transfer message,
                    // which is then used for whichever result follows.
                    if (Convert.ToInt32(CurrentBeacon.Function) == (int)FunctionKeyCode.GROUP_TRANSFER)
                    {
                        string Group = CurrentBeacon.Group + "-" + CurrentBeacon.GroupValue;
                        try
                        {
                            List<string> _SplitGroup = CurrentBeacon.Group.Split(',').ToList();
                            List<string> _SplitGroupValue = CurrentBeacon.GroupValue.Split(',').ToList();
                            if (_SplitGroup.Count == _SplitGroupValue.Count)
                            {
                                int SplitCounter = 0;
                                foreach (var item1 in _SplitGroup)
                                {
                                    if (SplitCounter == 0)
                                    {
                                        Group = item1 + "-" + _SplitGroupValue[SplitCounter];
                                    }
                                    else
                                    {
                                        Group = Group + "," + item1 + "-" + _SplitGroupValue[SplitCounter];
                                    }
                                    SplitCounter++;
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            FenteRio.DataAccess.Tools.PostError(e, "");
                        }
                        DisplayMessage = AppResources.TransferAutoPunch + Group;
                    }
                    // Background prompts pass the result (0 to 3) as the notification type. In the
                    // foreground, ShowMessageAlert type 2 punches only when a manual scan has
                    // reached stage 2; otherwise it creates a dialog without showing it.
                    if (result == 0)
                    {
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
                            // NotificationManager keeps this prompt, so
                            // ShowUploadPunchFailedNotification can start it again later.
                            NotificationManager = new LocalNotificationManager(GeofenceService.self, 0, "", DisplayMessage);
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }
                        else
                        {
                            ShowMessageAlert(2, "", DisplayMessage);
                        }
                        return;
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
                            NotificationManager = new LocalNotificationManager(GeofenceService.self, 1, "", DisplayMessage);
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }
                        else
                        {
                            ShowMessageAlert(2, "", DisplayMessage);
                        }
                        return;
                    }
                    // Meal checks run only when the schedule check returned neither punch-in nor
                    // punch-out.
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
                            NotificationManager = new LocalNotificationManager(GeofenceService.self, 2, "", DisplayMessage);
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }
                        else
                        {
                            ShowMessageAlert(2, "", DisplayMessage);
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
                            NotificationManager = new LocalNotificationManager(GeofenceService.self, 3, "", DisplayMessage);
                            await Task.Delay(100);
                            NotificationManager.StartNotification();
                        }
                        else
                        {
                            ShowMessageAlert(2, "", DisplayMessage);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // Posts the tracking beacon's UUID and Major as the employee's location. On failure,
        // EmployeeLocationUpdateLastMajor is reset to "0".
        private static async Task EmpTrackingBeaconNearByStatus(string uuid, string major)
        {
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                if (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                {
                    // No distance or time throttle applies here. The caller's five-callback cycle
                    // and region-entry events decide how often an update is posted.
                    var result = await LocalNotificationManager.EmployeeLocationUpdate<string>(uuid, major, "");
                    if (result != null)
                    {
                        if (result._errorCode == ErrorCodes.OK)
                        {
                            SaveTextAsync("LogFile", "OnRegionEntered EmployeeLocationUpdate=" + major);
                        }
                        else
                        {
                            SaveTextAsync("LogFile", "OnRegionEntered EmployeeLocationUpdate Failed");
                            editor.PutString("EmployeeLocationUpdateLastMajor", "0");
                            editor.Apply();
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        /// <summary>
        /// Decides the prompt for a beacon from the stored schedules. Each Schedule{n} is tested
        /// against its start and end windows, windows already covered by LastPunchTime are skipped,
        /// and the server refresh is used when no schedule opens on today's day of the month. Along
        /// the way it records TodaySchedule and TodayScheduleStartTime for later steps.
        /// </summary>
        private static async Task<int> CheckEmployeeSchedule(string Major)
        {
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                string Schedule = prefs.GetString("ScheduleCounter", " ");
                string LastPunch = prefs.GetString("LastPunchTime", "");
                List<string> LastSchedule = null;
                TodayScheduleStartTime = "";
                bool IsFindDay = false;
                // Function 54 skips the schedule windows entirely. It only enforces ElapsedTime
                // minutes since LastPunchTime. With a last punch at 08:00 and ElapsedTime 30, any
                // call up to 08:30 returns -1, and any call after that returns 0.
                if (Convert.ToInt32(CurrentBeacon.Function) == (int)FunctionKeyCode.GROUP_TRANSFER)
                {
                    if ((LastPunch != null) && (LastPunch.Length > 0))
                    {
                        // ElapsedTime must be an integer. An empty or non-numeric value throws and
                        // yields -1 through the catch.
                        if (DateTime.Now <= Convert.ToDateTime(LastPunch).AddMinutes(Convert.ToInt32(CurrentBeacon.ElapsedTime)))
                        {
                            await SaveTextAsync("LogFile", "PunchIn GT ElapsedTime doest't pass");
                            BeaconPunchResult = AppResources.BeaconPunchRecordExist;
                            return -1;
                        }
                    }
                    // With no LastPunchTime stored, the transfer is allowed at once.
                    return 0;
                }

                // When a manual scan has reached stage 2 in the foreground, the schedule is not
                // consulted and a punch-in result is returned directly.
                if ((ScanBeaconStatus == 2) && (!IsBackGround))
                {
                    return 0;
                }
                // Without ScheduleCounter, or without BeforeScheduleStart below, nothing is
                // checked and -1 is returned. The server refresh is also skipped in that case.
                if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                {
                    int counter = Convert.ToInt32(Schedule);
                    int BeforeScheduleStart = 0;
                    int AfterScheduleStart = 0;
                    int BeforeScheduleEnd = 0;
                    int AfterScheduleEnd = 0;
                    Schedule = prefs.GetString("BeforeScheduleStart", " ");
                    if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                    {
                        BeforeScheduleStart = Convert.ToInt32(Schedule);
                        // The other three offsets are read only when BeforeScheduleStart exists. A
                        // missing one throws and yields -1.
                        AfterScheduleStart = Convert.ToInt32(prefs.GetString("AfterScheduleStart", " "));
                        BeforeScheduleEnd = Convert.ToInt32(prefs.GetString("BeforeScheduleEnd", " "));
                        AfterScheduleEnd = Convert.ToInt32(prefs.GetString("AfterScheduleEnd", " "));
                        bool IsFind = false;
                        for (int i = 0; i < counter; i++)
                        {
                            Schedule = prefs.GetString("Schedule" + (i + 1).ToString(), " ");
                            if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                            {
                                List<string> _Schedule = Schedule.Split('~').ToList();
                                if ((_Schedule != null) && (_Schedule.Count > 1))
                                {
                                    LastSchedule = _Schedule;
                                    // Each schedule gives two windows, one around the start and
                                    // one around the end. For example, with a start at 09:00,
                                    // BeforeScheduleStart 15 and AfterScheduleStart 30, punch-in
                                    // is offered from 08:45 to 09:30. The start window is tested
                                    // first, so if the two windows overlap, punch-in wins.
                                    DateTime BeforeSchedule1StartTime = Convert.ToDateTime(_Schedule[0]).AddMinutes(-BeforeScheduleStart);
                                    DateTime AfterSchedule1StartTime = Convert.ToDateTime(_Schedule[0]).AddMinutes(AfterScheduleStart);
                                    DateTime BeforeSchedule1EndTime = Convert.ToDateTime(_Schedule[1]).AddMinutes(-BeforeScheduleEnd);
                                    DateTime AfterSchedule1EndTime = Convert.ToDateTime(_Schedule[1]).AddMinutes(AfterScheduleEnd);
                                    // This test uses the full date, unlike the day-of-month test
                                    // below. Only a schedule whose window opens on today's date
                                    // records its start time.
                                    if (BeforeSchedule1StartTime.Date == DateTime.Now.Date)
                                    {
                                        TodayScheduleStartTime = _Schedule[0];
                                    }
                                    // This compares only the day of the month, not the full date.
                                    // TodaySchedule and IsFindDay are set by any schedule whose
                                    // window opens on the same day number.
                                    if (BeforeSchedule1StartTime.Day == DateTime.Now.Day)
                                    {
                                        LastSchedule = _Schedule;
                                        TodaySchedule = _Schedule;
                                        IsFindDay = true;
                                    }
                                    // A stored LastPunchTime that falls inside this same window
                                    // means the punch already happened. The loop then continues to
                                    // later schedules instead of returning.
                                    if ((DateTime.Now >= BeforeSchedule1StartTime) && (DateTime.Now <= AfterSchedule1StartTime))// Can punch in, is set location trigger
                                    {
                                        await SaveTextAsync("LogFile", "Check PunchIn BeaconNotificationStatus");
                                        // A return value of 4 from AccessShowNeverSetting
                                        // suppresses the prompt for this window. This applies only
                                        // when running in the background; in the foreground the
                                        // prompt is still offered.
                                        if ((LocalNotificationManager.AccessShowNeverSetting(0, BeforeSchedule1StartTime.ToString(), AfterSchedule1StartTime.ToString()) == 4) && (IsBackGround))
                                        {
                                            await SaveTextAsync("LogFile", "PunchIn BeaconNotificationStatus Never");
                                            return -1;
                                        }
                                        // LastPunchTime is parsed with the current culture.
                                        // ShowMessageAlert and CheckLastPunch write it with
                                        // DateTime.ToString under the same culture.
                                        if ((LastPunch != null) && (LastPunch.Length > 0))
                                        {
                                            await SaveTextAsync("LogFile", "Check PunchIn Local LastPunch");
                                            DateTime _LastPunch = Convert.ToDateTime(LastPunch);
                                            if ((_LastPunch >= BeforeSchedule1StartTime) && (_LastPunch <= AfterSchedule1StartTime))
                                            {
                                                await SaveTextAsync("LogFile", "PunchIn Local LastPunch Exist");
                                                IsFind = true;
                                            }
                                        }
                                        if (IsFind == false)
                                        {
                                            return 0;
                                        }
                                    }
                                    else if ((DateTime.Now >= BeforeSchedule1EndTime) && (DateTime.Now <= AfterSchedule1EndTime))// Can punch out, is set location trigger
                                    {
                                        await SaveTextAsync("LogFile", "Check PunchOut BeaconNotificationStatus");
                                        if ((LocalNotificationManager.AccessShowNeverSetting(0, BeforeSchedule1EndTime.ToString(), AfterSchedule1EndTime.ToString()) == 4) && (IsBackGround))
                                        {
                                            await SaveTextAsync("LogFile", "PunchOut BeaconNotificationStatus Never");
                                            return -1;
                                        }
                                        if ((LastPunch != null) && (LastPunch.Length > 0))
                                        {
                                            await SaveTextAsync("LogFile", "Check PunchOut Local LastPunch");
                                            DateTime _LastPunch = Convert.ToDateTime(LastPunch);
                                            if ((_LastPunch >= BeforeSchedule1EndTime) && (_LastPunch <= AfterSchedule1EndTime))
                                            {
                                                await SaveTextAsync("LogFile", "PunchOut Local LastPunch Exist");
                                                IsFind = true;
                                            }
                                        }

                                        if (IsFind == false)
                                        {
                                            return 1;
                                        }
                                    }
                                }
                            }
                        }
                        // When no stored schedule matched today's day, the schedules are refreshed
                        // from the server. The last parsed schedule is passed along as the
                        // fallback template.
                        if (IsFindDay == false)
                        {
                            // Return codes: 0 means prompt punch-in, 1 means prompt punch-out, and
                            // -1 means nothing to do, including after any exception.
                            return await CheckEmployeeNextSchedule(Major, LastSchedule);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return -1;
        }
        /// <summary>
        /// Decides whether a meal punch prompt applies, using windows derived from the last
        /// punch-in and the last meal punch. Returns 2 for meal-in, 3 for meal-out, or -1.
        /// </summary>
        private static async Task<int> CheckEmployeeMealSchedule(string Major)
        {
            try
            {
                // The 1970 values stand for "no meal punch known". They lie outside any current
                // window, so comparisons against them fail.
                DateTime MealLastPunchTime = new DateTime(1970, 1, 1);
                DateTime MealLastPunchTimeCopy = new DateTime(1970, 1, 1);
                DateTime MealEndTime = new DateTime(1970, 1, 1);
                DateTime BeforeMealEndTime = new DateTime(1970, 1, 1);
                DateTime AfterMealEndTime = new DateTime(1970, 1, 1);
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                string Message = prefs.GetString("BeaconMealEnabled", " ");
                string LastPunch = prefs.GetString("LastPunchTime", "");
                string MealLastPunch = prefs.GetString("MealLastPunchTime", "");
                string MealLastPunchCopy = MealLastPunch;
                // CheckLastPunch may replace both timestamps with server values or derived ones.
                // The originals read from preferences are kept in MealLastPunchCopy for the
                // "already punched" tests below.
                Tuple<string, string> result = await CheckLastPunch(prefs.GetString("LastPunchTime", ""), prefs.GetString("MealLastPunchTime", ""), prefs.GetString("BeaconMealStartMins", "0"), Major);
                if (result != null)
                {
                    if (result.Item1 != null)
                    {
                        LastPunch = result.Item1;
                    }
                    if (result.Item2 != null)
                    {
                        MealLastPunch = result.Item2;
                    }
                }
                // The meal logic runs only when BeaconMealEnabled is the exact string "true" and a
                // last punch time is known.
                if ((Message != null) && (LastPunch != null) && (LastPunch.Length > 0) && (Message.CompareTo("true") == 0))
                {
                    // All six offsets default to "0". With zero offsets, each window shrinks to
                    // the single computed instant.
                    Message = prefs.GetString("BeaconMealBeforeStartMins", "0");
                    int BeaconMealBeforeStartMins = Convert.ToInt32(Message);
                    Message = prefs.GetString("BeaconMealAfterStartMins", "0");
                    int BeaconMealAfterStartMins = Convert.ToInt32(Message);
                    Message = prefs.GetString("BeaconMealBeforeEndMins", "0");
                    int BeaconMealBeforeEndMins = Convert.ToInt32(Message);
                    Message = prefs.GetString("BeaconMealAfterEndMins", "0");
                    int BeaconMealAfterEndMins = Convert.ToInt32(Message);
                    Message = prefs.GetString("BeaconMealStartMins", "0");
                    int BeaconMealStartMins = Convert.ToInt32(Message);
                    Message = prefs.GetString("nBeaconMealPeriodMins", "0");
                    int BeaconMealPeriodMins = Convert.ToInt32(Message);
                    DateTime _LastPunch = Convert.ToDateTime(LastPunch);
                    // The meal start is the last punch-in plus BeaconMealStartMins. For example,
                    // with an in-punch at 08:00, start 240, before 10 and after 15, the meal-in
                    // window runs from 11:50 to 12:15. Despite their names, _AfterMealStartTime is
                    // the window's opening and _BeforeMealStartTime is its close.
                    DateTime MealStartTime = _LastPunch.AddMinutes(BeaconMealStartMins);
                    DateTime _AfterMealStartTime = MealStartTime.AddMinutes(-BeaconMealBeforeStartMins);
                    DateTime _BeforeMealStartTime = MealStartTime.AddMinutes(BeaconMealAfterStartMins);
                    // MealLastPunch may be the value derived in CheckLastPunch, so the meal-end
                    // window can exist before any real meal punch has been stored.
                    if (MealLastPunch.Length > 0)
                    {
                        MealLastPunchTime = Convert.ToDateTime(MealLastPunch);
                        // The meal end is the meal-out punch plus nBeaconMealPeriodMins. For
                        // example, a 12:00 meal-out with a period of 30, before 5 and after 10
                        // gives a meal-return window from 12:25 to 12:40.
                        MealEndTime = MealLastPunchTime.AddMinutes(BeaconMealPeriodMins);
                        BeforeMealEndTime = MealEndTime.AddMinutes(-BeaconMealBeforeEndMins);
                        AfterMealEndTime = MealEndTime.AddMinutes(BeaconMealAfterEndMins);
                    }

                    if (MealLastPunchCopy.Length > 0)
                    {
                        MealLastPunchTimeCopy = Convert.ToDateTime(MealLastPunchCopy);
                        // A stored meal punch from today, or from any later date, takes
                        // precedence. Both meal windows are then anchored on it instead of on the
                        // derived start time.
                        if (MealLastPunchTimeCopy.Date > DateTime.Now.AddDays(-1).Date)
                        {
                            // For example, a stored meal punch at 12:05 today with period 30,
                            // BeaconMealBeforeEndMins 5 and BeaconMealAfterEndMins 10 gives a
                            // meal-end window from 12:30 to 12:45.
                            MealStartTime = MealLastPunchTimeCopy;
                            _AfterMealStartTime = MealStartTime.AddMinutes(-BeaconMealBeforeStartMins);
                            _BeforeMealStartTime = MealStartTime.AddMinutes(BeaconMealAfterStartMins);
                            MealEndTime = MealLastPunchTimeCopy.AddMinutes(BeaconMealPeriodMins);
                            BeforeMealEndTime = MealEndTime.AddMinutes(-BeaconMealBeforeEndMins);
                            AfterMealEndTime = MealEndTime.AddMinutes(BeaconMealAfterEndMins);
                            MealLastPunchTime = MealLastPunchTimeCopy;
                        }
                    }

                    bool IsFind = false;

                    // Return codes: 2 means prompt meal punch-in, 3 means prompt meal punch-out,
                    // and -1 means nothing to do.
                    if ((DateTime.Now >= _AfterMealStartTime) && (DateTime.Now <= _BeforeMealStartTime))
                    {
                        if ((LocalNotificationManager.AccessShowNeverSetting(0, _AfterMealStartTime.ToString(), _BeforeMealStartTime.ToString()) == 4) && (IsBackGround))
                        {
                            await SaveTextAsync("LogFile", "MealPunchIn BeaconNotificationStatus Never");
                            return -1;
                        }
                        // When the window was anchored on a stored meal punch from today and the
                        // offsets are not negative, that punch always lies inside the window, so
                        // no meal-in prompt follows.
                        if ((MealLastPunchTimeCopy >= _AfterMealStartTime) && (MealLastPunchTimeCopy <= _BeforeMealStartTime))
                        {
                            await SaveTextAsync("LogFile", "MealPunchIn Local LastPunch Exist");
                            IsFind = true;
                        }
                        if (IsFind == false)
                        {
                            return 2;
                        }
                    }
                    else if ((DateTime.Now >= BeforeMealEndTime) && (DateTime.Now <= AfterMealEndTime))
                    {
                        if ((LocalNotificationManager.AccessShowNeverSetting(0, BeforeMealEndTime.ToString(), AfterMealEndTime.ToString()) == 4) && (IsBackGround))
                        {
                            await SaveTextAsync("LogFile", "MealPunchOut BeaconNotificationStatus Never");
                            return -1;
                        }
                        // Meal punch-out is offered only when the stored meal punch lies inside
                        // the meal-in window and not already inside the meal-end window. Either of
                        // the other cases sets IsFind and yields -1.
                        if (!((MealLastPunchTimeCopy >= _AfterMealStartTime) && (MealLastPunchTimeCopy <= _BeforeMealStartTime)))
                        {
                            await SaveTextAsync("LogFile", "MealPunchIn Local LastPunch Empty");
                            IsFind = true;
                        }
                        else if ((MealLastPunchTimeCopy >= BeforeMealEndTime) && (MealLastPunchTimeCopy <= AfterMealEndTime))
                        {
                            await SaveTextAsync("LogFile", "MealPunchOut Local LastPunch Exist");
                            IsFind = true;
                        }
                        if (IsFind == false)
                        {
                            return 3;
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return -1;
        }

        /// <summary>
        /// Refreshes Schedule{n} from the server for today through five days ahead. When the server
        /// has nothing for today, it creates one from LastSchedule, then re-runs the window check
        /// through CheckEmployeeNextScheduleAgain. Returns -1 when no schedule for today exists.
        /// </summary>
        private static async Task<int> CheckEmployeeNextSchedule(string Major, List<string> LastSchedule)
        {
            try
            {
                bool IsFindToday = false;
                int counter = 0;
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string LastPunch = prefs.GetString("LastPunchTime", "");
                string employeeSeq = Major;
                // The Major is used as the employee sequence. The range runs from today's date to
                // five days later.
                DataResponseList<Schedule> response = await LocalNotificationManager.GetSchedulesByEmployee<Schedule>(employeeSeq, DateTime.Now.Date, DateTime.Now.Date.AddDays(5));
                // A failed response skips the rewrite, and ScheduleCounter keeps its old value.
                if (response._errorCode == ErrorCodes.OK)
                {
                    var items = response.DataList;
                    // The list is sorted by work date, and keys are assigned in that order.
                    List<Schedule> ScheduleList = items.OrderBy(y => y.dWorkDate).ToList();
                    if (items != null)
                    {
                        foreach (Schedule item in ScheduleList)
                        {
                            // tStartTime is nullable. A null start is still written, as an empty
                            // string before the '~'.
                            if (item.tStartTime != null)
                            {
                                if (item.tStartTime.Value.Date == DateTime.Today.Date)
                                {
                                    IsFindToday = true;
                                }
                            }
                            // Schedules are rewritten as "start~end" under keys Schedule1..N, in
                            // work-date order. This overwrites the entries that
                            // CheckEmployeeSchedule reads. Keys beyond the new count are left in
                            // place, but they are ignored because ScheduleCounter is updated.
                            editor.PutString("Schedule" + (counter + 1).ToString(), item.tStartTime.ToString() + "~" + item.tEndTime.ToString());
                            editor.Apply();
                            counter++;
                        }
                        editor.PutString("ScheduleCounter", counter.ToString());
                        editor.Apply();
                    }
                }

                // With no schedule for today, the last known schedule is copied onto today with
                // whole hours only. For example, 08:30~17:45 becomes today 08:00~17:00.
                // ScheduleCounter is forced to "1" while the key index continues from counter, so
                // the copy is readable only when counter was 0.
                if ((IsFindToday == false) && (LastSchedule != null) && (LastSchedule.Count > 1))
                {
                    if ((LastSchedule[0].Length > 0) && (LastSchedule[1].Length > 0))
                    {
                        DateTime _tStartTime = DateTime.Today.Date.AddHours(Convert.ToDateTime(LastSchedule[0]).Hour);
                        DateTime _tEndTime = DateTime.Today.Date.AddHours(Convert.ToDateTime(LastSchedule[1]).Hour);
                        editor.PutString("Schedule" + (counter + 1).ToString(), _tStartTime.ToString() + "~" + _tEndTime.ToString());
                        editor.Apply();
                        editor.PutString("ScheduleCounter", "1");
                        editor.Apply();
                        IsFindToday = true;
                    }
                }
                if (IsFindToday == true)
                {
                    // The stored schedules are checked a second time, now against the refreshed
                    // list. This pass does not recurse back to the server.
                    return await CheckEmployeeNextScheduleAgain(Major);
                }

            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return -1;
        }

        /// <summary>
        /// Applies the same window logic as CheckEmployeeSchedule(string), without the transfer
        /// shortcut, the manual-scan shortcut, the day-of-month bookkeeping and the server
        /// fallback. It therefore cannot lead back into a refresh.
        /// </summary>
        private static async Task<int> CheckEmployeeNextScheduleAgain(string Major)
        {
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                string Schedule = prefs.GetString("ScheduleCounter", " ");
                string LastPunch = prefs.GetString("LastPunchTime", "");
                TodayScheduleStartTime = "";
                if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                {
                    int counter = Convert.ToInt32(Schedule);
                    int BeforeScheduleStart = 0;
                    int AfterScheduleStart = 0;
                    int BeforeScheduleEnd = 0;
                    int AfterScheduleEnd = 0;
                    Schedule = prefs.GetString("BeforeScheduleStart", " ");
                    if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                    {
                        BeforeScheduleStart = Convert.ToInt32(Schedule);
                        AfterScheduleStart = Convert.ToInt32(prefs.GetString("AfterScheduleStart", " "));
                        BeforeScheduleEnd = Convert.ToInt32(prefs.GetString("BeforeScheduleEnd", " "));
                        AfterScheduleEnd = Convert.ToInt32(prefs.GetString("AfterScheduleEnd", " "));
                        bool IsFind = false;
                        for (int i = 0; i < counter; i++)
                        {
                            Schedule = prefs.GetString("Schedule" + (i + 1).ToString(), " ");
                            if ((Schedule != null) && (Schedule.CompareTo(" ") != 0))
                            {
                                List<string> _Schedule = Schedule.Split('~').ToList();
                                if ((_Schedule != null) && (_Schedule.Count > 1))
                                {
                                    DateTime BeforeSchedule1StartTime = Convert.ToDateTime(_Schedule[0]).AddMinutes(-BeforeScheduleStart);
                                    DateTime AfterSchedule1StartTime = Convert.ToDateTime(_Schedule[0]).AddMinutes(AfterScheduleStart);
                                    DateTime BeforeSchedule1EndTime = Convert.ToDateTime(_Schedule[1]).AddMinutes(-BeforeScheduleEnd);
                                    DateTime AfterSchedule1EndTime = Convert.ToDateTime(_Schedule[1]).AddMinutes(AfterScheduleEnd);

                                    if (BeforeSchedule1StartTime.Date == DateTime.Now.Date)
                                    {
                                        TodayScheduleStartTime = _Schedule[0];
                                    }
                                    if ((DateTime.Now >= BeforeSchedule1StartTime) && (DateTime.Now <= AfterSchedule1StartTime))// Can punch in, is set location trigger
                                    {
                                        if ((LocalNotificationManager.AccessShowNeverSetting(0, BeforeSchedule1StartTime.ToString(), AfterSchedule1StartTime.ToString()) == 4) && (IsBackGround))
                                        {
                                            await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchIn BeaconNotificationStatus Never");
                                            return -1;
                                        }
                                        if ((LastPunch != null) && (LastPunch.Length > 0))
                                        {
                                            DateTime _LastPunch = Convert.ToDateTime(LastPunch);
                                            if ((_LastPunch >= BeforeSchedule1StartTime) && (_LastPunch <= AfterSchedule1StartTime))
                                            {
                                                await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchIn Local LastPunch Exist");
                                                IsFind = true;
                                            }
                                        }
                                        if (IsFind == false)
                                        {
                                            return 0;
                                        }
                                    }
                                    else if ((DateTime.Now >= BeforeSchedule1EndTime) && (DateTime.Now <= AfterSchedule1EndTime))// Can punch out, is set location trigger
                                    {
                                        if ((LocalNotificationManager.AccessShowNeverSetting(0, BeforeSchedule1EndTime.ToString(), AfterSchedule1EndTime.ToString()) == 4) && (IsBackGround))
                                        {
                                            await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchOut BeaconNotificationStatus Never");
                                            return -1;
                                        }

                                        if ((LastPunch != null) && (LastPunch.Length > 0))
                                        {
                                            DateTime _LastPunch = Convert.ToDateTime(LastPunch);
                                            if ((_LastPunch >= BeforeSchedule1EndTime) && (_LastPunch <= AfterSchedule1EndTime))
                                            {
                                                await SaveTextAsync("LogFile", "CheckEmployeeNextScheduleAgain PunchOut Local LastPunch Exist");
                                                IsFind = true;
                                            }
                                        }
                                        if (IsFind == false)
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
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return -1;
        }

        /// <summary>
        /// Supplies usable last punch and meal punch times. A missing or stale last punch
        /// (yesterday or earlier) is fetched from the server, or else replaced by today's schedule
        /// start. A missing or stale meal punch is derived from the last punch plus BeaconMealStart
        /// minutes.
        /// </summary>
        private static async Task<Tuple<string, string>> CheckLastPunch(string LastPunch, string MealLastPunch, string BeaconMealStart, string Major)
        {
            bool IsChangeLasPunch = false;
            int BeaconMealStartMins = 0;
            try
            {
                if (LastPunch == null)
                {
                    IsChangeLasPunch = true;
                }
                else if (LastPunch.Length == 0)
                {
                    IsChangeLasPunch = true;
                }
                else if (DateTime.Now.AddDays(-1).Date >= Convert.ToDateTime(LastPunch).Date)
                {
                    IsChangeLasPunch = true;
                }
                if (IsChangeLasPunch)
                {
                    IsChangeLasPunch = false;
                    var response = await LocalNotificationManager.CheckLastPunch<TimesheetDetail>(Major);
                    if (response._errorCode == ErrorCodes.OK)
                    {
                        ObservableCollection<TimesheetDetail> _TimesheetDetailList = response.DataList;
                        if ((_TimesheetDetailList != null) && (_TimesheetDetailList.Count() > 0) && (_TimesheetDetailList[0] != null))
                        {
                            IsChangeLasPunch = true;
                            // Server values are also written to preferences. Later calls on the
                            // same day then find them current and skip the server request.
                            ISharedPreferencesEditor editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).Edit();
                            // The server row's dOut is stored as the meal punch and its dIn as the
                            // last punch. Each is written only when present.
                            if (_TimesheetDetailList[0].dOut != null)
                            {
                                editor.PutString("MealLastPunchTime", _TimesheetDetailList[0].dOut.Value.ToString());
                                MealLastPunch = _TimesheetDetailList[0].dOut.ToString();
                            }
                            if (_TimesheetDetailList[0].dIn != null)
                            {
                                editor.PutString("LastPunchTime", _TimesheetDetailList[0].dIn.Value.ToString());
                                LastPunch = _TimesheetDetailList[0].dIn.ToString();
                            }
                            editor.Apply();
                        }
                    }
                    // When the server returns no usable row, the start time of today's schedule
                    // stands in as the last punch. That value is empty if no schedule matched
                    // today, which then throws in the conversion at the meal step and falls
                    // through to the catch.
                    if (IsChangeLasPunch == false)
                    {
                        LastPunch = TodayScheduleStartTime;
                    }
                }

                IsChangeLasPunch = false;
                if (MealLastPunch == null)
                {
                    IsChangeLasPunch = true;
                }
                else if (MealLastPunch.Length == 0)
                {
                    IsChangeLasPunch = true;
                }
                else if (DateTime.Now.AddDays(-1).Date >= Convert.ToDateTime(MealLastPunch).Date)
                {
                    IsChangeLasPunch = true;
                }

                if (IsChangeLasPunch)
                {
                    BeaconMealStartMins = Convert.ToInt32(BeaconMealStart);
                    // A missing or stale meal punch is derived as last punch plus BeaconMealStart
                    // minutes. For example, 08:00 plus 240 gives 12:00.
                    MealLastPunch = Convert.ToDateTime(LastPunch).AddMinutes(BeaconMealStartMins).ToString();
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            // The tuple is always returned, even after an exception. It then holds whatever values
            // had been assigned before the failure.
            return Tuple.Create(LastPunch, MealLastPunch);
        }

        // Type 1 asks to enable Bluetooth. Type 2 performs the punch, but only as the next step of
        // a manual scan (ScanBeaconStatus 2 to 3). It is guarded by IsShowMessageAlertBusy so that
        // only one upload runs at a time. Only one of the tracked dialogs is ever kept open.
        public static async void ShowMessageAlert(int Type, string title, string message)
        {
            // async void, so callers such as SetBeaconScan and BeaconNearByStatus continue at once
            // while the upload below runs on its own.
            try
            {
                int val = 0;
                DateTime PunchTime = DateTime.Now;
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
                // Any dialog requires MainActivity.activity to be alive. When it is not, this
                // throws and the catch releases the busy flag.
                Lastad = new AlertDialog.Builder(MainActivity.activity).Create();
                Lastad.SetTitle(title);
                Lastad.SetMessage(message);
                Lastad.SetCancelable(false);
                Lastad.SetCanceledOnTouchOutside(false);

                ISharedPreferences preferences = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor prefEditor = preferences.Edit();
                if (Type == 1)
                {
                    // Yes clears the dialog slot and tries to turn Bluetooth on directly. This
                    // handler does not restart scanning itself.
                    Lastad.SetButton(AppResources.Yes, async (obj, args) =>
                    {
                        Lastad = null;
                        BluetoothEnable();
                    });
                    Lastad.SetButton2(AppResources.No, (obj, args) =>
                    {
                        Lastad = null;
                    });
                    Lastad.Show();
                }
                else if (Type == 2)
                {
                    // Outside a manual scan at stage 2, type 2 does nothing beyond replacing the
                    // dialog slot.
                    if (ScanBeaconStatus == 2)
                    {
                        ScanBeaconStatus = 3;
                        // When busy, stage 3 has already been set, but no upload happens, so that
                        // manual scan ends without a punch.
                        if (IsShowMessageAlertBusy == false)
                        {
                            IsShowMessageAlertBusy = true;
                            try
                            {
                                val = (PunchTime.ToString()).Length;
                            }
                            catch (System.Exception e)
                            {
                                FenteRio.DataAccess.Tools.PostError(e, "");
                            }
                            if (val > 0)
                            {
                                string Function = "SG";
                                string GroupValue = "";
                                string IsAutoTransfer = "False";
                                // A non-numeric Function throws here. The catch releases the busy
                                // flag and no punch is sent.
                                if (Convert.ToInt32(CurrentBeacon.Function) == (int)FunctionKeyCode.GROUP_TRANSFER)
                                {
                                    Function = "GT";
                                    IsAutoTransfer = "True";
                                    GroupValue = CurrentBeacon.GroupValue;
                                }
                                PunchwithBeaconResult = AppResources.PunchesUpload;
                                // The punch is first marked as offline with its local time, then
                                // posted. Success and the lockout errors clear the offline mark
                                // and flush the queue. Other errors leave it queued for a later
                                // upload.
                                await LocalNotificationManager.UpdateOfflinePunchStatus(true, PunchTime);
                                // This call passes an empty time string and true.
                                // PostOfflinePunches passes the queued time and its own
                                // isSendNotification value instead.
                                var result = await LocalNotificationManager.AutoPostPunch<string>(CurrentBeacon.UUID, CurrentBeacon.Major, "False", IsAutoTransfer, Function, GroupValue, "", true);
                                // Meal prompts update MealLastPunchTime and all others update
                                // LastPunchTime. This is decided by comparing the message text
                                // with the meal resources, and it happens before the server
                                // answers, so the "already punched" checks see it even if the
                                // upload fails.
                                if (message.CompareTo(AppResources.BeaconMealPunchIn) == 0 || message.CompareTo(AppResources.BeaconMealPunchOut) == 0)
                                {
                                    prefEditor.PutString("MealLastPunchTime", PunchTime.ToString());
                                }
                                else
                                {
                                    prefEditor.PutString("LastPunchTime", PunchTime.ToString());
                                }
                                prefEditor.Apply();
                                if (result != null)
                                {
                                    if (result._errorCode == ErrorCodes.OK)
                                    {
                                        await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch Success PunchTime=" + PunchTime.ToString() + " CurrentLocation=" + CurrentLocation +
                                                         " CurrentBeacon.UUID=" + CurrentBeacon.UUID + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);
                                        DateTime result1;
                                        // When the server returns a parseable date in the
                                        // description, the same local PunchTime is stored again;
                                        // the server value is not used.
                                        if ((result._errorDescription != null) && (result._errorDescription.Length > 0) && (DateTime.TryParse(result._errorDescription, out result1)))
                                        {
                                            if (message.CompareTo(AppResources.BeaconMealPunchIn) == 0 || message.CompareTo(AppResources.BeaconMealPunchOut) == 0)
                                            {
                                                prefEditor.PutString("MealLastPunchTime", PunchTime.ToString());
                                            }
                                            else
                                            {
                                                prefEditor.PutString("LastPunchTime", PunchTime.ToString());
                                            }
                                            prefEditor.Apply();
                                        }
                                        // The "hh:mm:ss tt" format gives a 12-hour clock, for
                                        // example 01:05:09 PM.
                                        BeaconPunchResult = AppResources.PunchSuccessful + "\r\n" + PunchTime.ToString("MM/dd/yyyy") + "\r\n" + PunchTime.ToString("hh:mm:ss tt");
                                        await LocalNotificationManager.UpdateOfflinePunchStatus(false, PunchTime);
                                        await Task.Delay(1000);
                                        // Success clears the offline mark, waits one second, then
                                        // uploads any queued punches with notifications turned
                                        // off.
                                        await PostOfflinePunches(false);
                                    }
                                    else if (result._errorCode == ErrorCodes.EMPLOYEE_LOCKOUT)
                                    {
                                        await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch EMPLOYEE_LOCKOUT PunchTime=" + PunchTime.ToString() + " CurrentLocation=" + CurrentLocation +
                                                        " CurrentBeacon.UUID=" + CurrentBeacon.UUID + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);

                                        if (TodaySchedule != null)
                                        {
                                            if (TodaySchedule.Count > 1)
                                            {
                                                // TodaySchedule comes from the last schedule check
                                                // whose window opened on today's day of the month.
                                                DateTime TimeIn = Convert.ToDateTime(TodaySchedule[0]);
                                                DateTime TimeOut = Convert.ToDateTime(TodaySchedule[1]);
                                                BeaconPunchResult = AppResources.BeaconPunchScheduleLockout + "!\r\n" +
                                                                    AppResources.YourSchedule + ":\r\n" + TimeIn.ToString("hh:mm tt") + TimeOut.ToString("hh:mm tt") + " " + AppResources.Today + "!";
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
                                    else if (result._errorCode == ErrorCodes.MEAL_LOCKOUT)
                                    {
                                        await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch MEAL_LOCKOUT PunchTime=" + PunchTime.ToString() + " CurrentLocation=" + CurrentLocation +
                                                       " CurrentBeacon.UUID=" + CurrentBeacon.UUID + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);
                                        BeaconPunchResult = result._errorDescription;
                                        await LocalNotificationManager.UpdateOfflinePunchStatus(false, PunchTime);
                                        await PostOfflinePunches(false);
                                    }
                                    else
                                    {
                                        await SaveTextAsync("LogFile", "ShowAlert AutoPostPunch errorCode=" + result._errorCode.ToString() + " errorDescription=" + result._errorDescription +
                                                         " PunchTime =" + PunchTime.ToString() + " CurrentLocation=" + CurrentLocation +
                                                         " CurrentBeacon.UUID=" + CurrentBeacon.UUID + " CurrentBeacon.Major=" + CurrentBeacon.Major + " Function=" + Function);
                                        if (result._errorDescription.Length > 0)
                                        {
                                            BeaconPunchResult = result._errorDescription;
                                        }
                                        else
                                        {
                                            BeaconPunchResult = AppResources.BeaconUploadPunchFailed;
                                        }
                                    }
                                }
                                else
                                {
                                    BeaconPunchResult = AppResources.BeaconUploadPunchFailed;
                                }
                            }
                            // Released only after the whole upload, including the queue flush, has
                            // finished.
                            IsShowMessageAlertBusy = false;
                        }

                    }
                }
            }
            catch (System.Exception e)
            {
                IsShowMessageAlertBusy = false;
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // Uploads queued punches UploadPunch1..N in order. A lockout error is recorded and
        // skipped. Any other failure, or an entry missing its time or Major, stops the loop and
        // keeps the whole queue, since already-sent items are not removed. Returns the number of
        // items sent only on full success, otherwise 0. The counter is reset to "0" only after a
        // clean pass.
        public static async Task<int> PostOfflinePunches(bool isSendNotification = true)
        {
            int UploadPunchCounter = 0;
            bool IsUploadFailed = false;
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                string Counter = prefs.GetString("UploadPunchCounter", " ");
                if ((Counter != null) && (Counter.CompareTo(" ") != 0))
                {
                    // A non-numeric counter throws, is reported, and 0 is returned.
                    UploadPunchCounter = Convert.ToInt32(Counter);
                }
                if (UploadPunchCounter > 0)
                {
                    for (int i = 0; i < UploadPunchCounter; i++)
                    {
                        // Keys for item n are UploadPunch{n} for the time, plus
                        // UploadPunch{n}UUID, UploadPunch{n}Major, UploadPunch{n}Function and
                        // UploadPunch{n}GroupValue.
                        string PunchTime = prefs.GetString("UploadPunch" + (i + 1).ToString(), "");
                        string UUID = prefs.GetString("UploadPunch" + (i + 1).ToString() + "UUID", "");
                        string Major = prefs.GetString("UploadPunch" + (i + 1).ToString() + "Major", "");
                        string Function = prefs.GetString("UploadPunch" + (i + 1).ToString() + "Function", "");
                        string GroupValue = prefs.GetString("UploadPunch" + (i + 1).ToString() + "GroupValue", "");
                        string IsAutoTransfer = "False";
                        if ((PunchTime != null) && (Major != null))
                        {
                            if ((PunchTime.Length > 0) && (Major.Length > 0))
                            {
                                // Function 54 uploads as "GT" with auto-transfer and keeps its
                                // group value. Any other value uploads as "SG" with the group
                                // value cleared. A non-numeric Function throws and aborts the
                                // upload.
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
                                // A null result throws on the next line. The catch reports it, and
                                // the stored counter stays as it was.
                                var result = await LocalNotificationManager.AutoPostPunch<string>(UUID, Major, "False", IsAutoTransfer, Function, GroupValue, PunchTime, isSendNotification);
                                if (result._errorCode == ErrorCodes.OK)
                                {
                                    await SaveTextAsync("LogFile", "PostOfflinePunches AutoPostPunch Success PunchTime=" + PunchTime + " UUID=" + UUID + " Major=" + Major + " Function=" + Function +
                                                         " UploadPunchCounter" + UploadPunchCounter.ToString());
                                }
                                else
                                {
                                    await SaveTextAsync("LogFile", "PostOfflinePunches AutoPostPunch errorCode=" + result._errorCode.ToString() + " errorDescription=" + result._errorDescription +
                                                         " PunchTime =" + PunchTime + " UUID=" + UUID + " Major=" + Major + " Function=" + Function + " UploadPunchCounter" + UploadPunchCounter.ToString());
                                    if ((result._errorCode == ErrorCodes.EMPLOYEE_LOCKOUT) || (result._errorCode == ErrorCodes.MEAL_LOCKOUT))
                                    {
                                        BeaconPunchResult = result._errorDescription;
                                    }
                                    else
                                    {
                                        IsUploadFailed = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                IsUploadFailed = true;
                                break;
                            }
                        }
                    }
                    // After a clean pass the counter is reset, but the per-item keys are not
                    // deleted.
                    if (IsUploadFailed == false)
                    {
                        editor.PutString("UploadPunchCounter", "0");
                        editor.Apply();
                    }
                    else
                    {
                        UploadPunchCounter = 0;
                    }
                }
            }
            catch (System.Exception e)
            {
              FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return UploadPunchCounter;
        }

        public static void BluetoothEnable()
        {
            try
            {
                BluetoothManager _bluetoothManager = (BluetoothManager)Android.App.Application.Context.GetSystemService(Context.BluetoothService);
                // Direct enabling needs the Bluetooth admin permission and can fail on newer
                // Android versions; any failure is only logged.
                _bluetoothManager.Adapter.Enable();
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        // Loads geofences from GeofenceRegion1..N, each a ';' list of at least eight fields.
        // Fields 0 to 4 form the id, 5 and 6 are latitude and longitude, and 7 is the radius in
        // metres. A duplicate id throws on Add and stops loading the rest.
        private static async Task<bool> GetGeofenceSetting()
        {
            bool IsUpdate = false;
            try
            {
                ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();

                string Count = prefs.GetString("GeofenceRegionCounter", " ");
                if ((Count != null) && (Count.CompareTo(" ") != 0))
                {
                    int BeaconCounter = Convert.ToInt32(Count);

                    // Both dictionaries are cleared before loading. A failure part-way through
                    // leaves only the geofences loaded up to that point.
                    GeofenceRegion.Clear();
                    GeofenceRegionRadius.Clear();
                    for (int i = 0; i < BeaconCounter; i++)
                    {
                        Count = prefs.GetString("GeofenceRegion" + (i + 1).ToString(), " ");
                        if ((Count != null) && (Count.CompareTo(" ") != 0))
                        {
                            List<string> _Count = Count.Split(';').ToList();
                            if ((_Count != null) && (_Count.Count > 7))
                            {
                                // For example, "a;b;c;d;e;40.1;-75.2;150" gives the id "a;b;c;d;e"
                                // at 40.1,-75.2 with a 150 m radius.
                                string id = _Count[0] + ";" + _Count[1] + ";" + _Count[2] + ";" + _Count[3] + ";" + _Count[4];
                                // Coordinates and radius are parsed with the current culture.
                                GeofenceRegion.Add(id, new LatLng(Convert.ToDouble(_Count[5]), Convert.ToDouble(_Count[6])));
                                GeofenceRegionRadius.Add(id, Convert.ToDouble(_Count[7]));
                                IsUpdate = true;
                            }
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
               FenteRio.DataAccess.Tools.PostError(e, "");
            }

            return IsUpdate;
        }

        // Shows the beacon punch app shortcut when the status is "1" and removes it otherwise.
        // This only works on API 25 and above, and only after the service has been created (self
        // set).
        public static void UpdateShortcutDynamically(string PunchwithBeaconStatus)
        {
            try
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    ShortcutInfo pinShortcutInfo;
                    IList<ShortcutInfo> DynamicShortcutItemList = new List<ShortcutInfo>();

                    if ((int)Build.VERSION.SdkInt >= 25)
                    {
                        bool IsFind = false;
                        if (self != null)
                        {
                            if (PunchwithBeaconStatus.CompareTo("1") == 0)
                            {
                                // Scanning the existing dynamic shortcuts first avoids resetting
                                // the list when the beacon shortcut is already present.
                                foreach (var item in self.shortcutManager.DynamicShortcuts)
                                {
                                    if (item.Id.CompareTo("PunchwithBeacon") == 0)
                                    {
                                        IsFind = true;
                                        break;
                                    }
                                }
                                if (IsFind == false)
                                {
                                    Intent _Intent = new Intent();
                                    _Intent.SetClass(self, typeof(MainActivity));
                                    _Intent.SetAction(Intent.ActionMain);
                                    // The ShortCutType extra carries "PunchwithBeacon" to
                                    // MainActivity when the shortcut is used.
                                    _Intent.PutExtra("ShortCutType", "PunchwithBeacon");
                                    pinShortcutInfo = new ShortcutInfo.Builder(self, "PunchwithBeacon")
                                                    .SetShortLabel(AppResources.BeaconPunch)
                                                    .SetLongLabel(AppResources.BeaconPunch)
                                                    .SetIcon(Android.Graphics.Drawables.Icon.CreateWithResource(self, Resource.Drawable.PunchwithBeacon))
                                                    .SetIntent(_Intent)
                                                    .SetDisabledMessage(AppResources.BeaconPunch).Build();
                                    DynamicShortcutItemList.Add(pinShortcutInfo);
                                    // SetDynamicShortcuts replaces all existing dynamic shortcuts
                                    // with this single one.
                                    self.shortcutManager.SetDynamicShortcuts(DynamicShortcutItemList);
                                }
                            }
                            else
                            {
                                foreach (var item in self.shortcutManager.DynamicShortcuts)
                                {
                                    if (item.Id.CompareTo("PunchwithBeacon") == 0)
                                    {
                                        IList<string> _Id = new List<string>();
                                        _Id.Add(item.Id);
                                        self.shortcutManager.RemoveDynamicShortcuts(_Id);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        /// <summary>
        /// Handles iBeacon ranging for the manager built in InitialBeaconScan. All state is read
        /// from and written to GeofenceService static fields and preferences.
        /// </summary>
        class SyvezaBeaconListener : Java.Lang.Object, IBeaconListener
        {
            private const string TAG = "SyvezaBeaconListener";

            /// <summary>
            /// Discovery is ignored. Punches are driven by the updated list and by region events.
            /// </summary>
            public void OnIBeaconDiscovered(IBeaconDevice iBeacon, IBeaconRegion region)
            {

            }

            /// <summary>
            /// Marks a lost configured beacon as "Exit", which re-arms BeaconNearByStatus for the
            /// next sighting. It also drops the beacon from AllBeaconsNearBy. Only the first entry
            /// with a matching Major is removed.
            /// </summary>
            public void OnIBeaconLost(IBeaconDevice iBeacon, IBeaconRegion region)
            {
                try
                {
                    foreach (var item in GeofenceService.BeaconsNearBy)
                    {
                        // Matching here is by Major only, unlike the stricter Major, serial and
                        // UUID match in OnIBeaconsUpdated.
                        if (item.Major.CompareTo(iBeacon.Major.ToString()) == 0)
                        {
                            ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                            ISharedPreferencesEditor editor = prefs.Edit();
                            string Function = prefs.GetString("SB", " ");
                            // The "Exit" state is recorded only while auto-punch (SB) is on.
                            if (Function.CompareTo("1") == 0)
                            {
                                Function = prefs.GetString(iBeacon.Major.ToString(), " ");
                                // Any stored state other than "Exit", including the missing-value
                                // default, becomes "Exit". An existing "Exit" is left as it is,
                                // and nothing is logged for it.
                                if ((Function.CompareTo("Exit") != 0) || (Function.CompareTo(" ") == 0))
                                {
                                    editor.PutString(iBeacon.Major.ToString(), "Exit");
                                    editor.Apply();
                                    GeofenceService.SaveTextAsync("LogFile", "Beacon " + iBeacon.Major.ToString() + " OnIBeaconLost");
                                }
                            }
                        }
                    }

                    int counter = 0;
                    bool IsRemove = false;
                    foreach (var item in GeofenceService.AllBeaconsNearBy)
                    {
                        if (item.Major.CompareTo(iBeacon.Major.ToString()) == 0)
                        {
                            IsRemove = true;
                            break;
                        }
                        counter++;
                    }
                    if (IsRemove == true)
                    {
                        GeofenceService.AllBeaconsNearBy.RemoveAt(counter);
                    }
                }
                catch (System.Exception e)
                {
                    FenteRio.DataAccess.Tools.PostError(e, "");
                }
            }

            /// <summary>
            /// Ranging callback, async void. The raw list is rebuilt on every update. Auto-punch
            /// matches are processed one at a time, awaiting each.
            /// </summary>
            async public void OnIBeaconsUpdated(IList<IBeaconDevice> iBeacons, IBeaconRegion region)
            {
                try
                {
                    ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                    ISharedPreferencesEditor editor = prefs.Edit();
                    if ((iBeacons != null) && (iBeacons.Count > 0))
                    {
                        // BeaconLastDetectTime is written on every non-empty update, in the same
                        // invariant month/day/year format as the other stored times.
                        editor.PutString("BeaconLastDetectTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                        editor.Apply();
                        // The 100 ms pause comes after clearing and before refilling, so other
                        // readers may briefly see the list empty.
                        GeofenceService.AllBeaconsNearBy.Clear();
                        await Task.Delay(100);
                        foreach (var item in iBeacons)
                        {
                            BeaconNearBy _BeaconNearBy = new BeaconNearBy();
                            _BeaconNearBy.UUID = item.ProximityUUID.ToString();
                            _BeaconNearBy.Major = item.Major.ToString();
                            _BeaconNearBy.SerialNUmber = item.UniqueId;
                            _BeaconNearBy.RSSI = item.Rssi;
                            _BeaconNearBy.UUID = item.ProximityUUID.ToString();
                            _BeaconNearBy.TransmissionPower = item.TxPower.ToString();
                            GeofenceService.AllBeaconsNearBy.Add(_BeaconNearBy);

                            // A pending beacon reconfiguration is applied to the first device
                            // whose unique id matches UpdateBeaconSerialNumber, and then cleared.
                            if (GeofenceService.IsUpdateBeaconSetting == true)
                            {
                                // UpdateBeaconStatus is reset for every device seen while a
                                // reconfiguration is pending, whether or not that device matches.
                                GeofenceService.UpdateBeaconStatus = 0;
                                if (GeofenceService.UpdateBeaconSerialNumber.CompareTo(item.UniqueId) == 0)
                                {
                                    GeofenceService.IsUpdateBeaconSetting = false;
                                    GeofenceService.UpdateBeaconDevice.Clear();
                                    GeofenceService.UpdateBeaconDevice.Add(item);
                                    // CheckDevice is not awaited, so the update loop continues
                                    // while the configuration is applied.
                                    CheckDevice(GeofenceService.UpdateBeaconDevice[0]);
                                }
                            }
                        }

                        // Only beacons whose Minor equals OemCode and whose RSSI is below zero are
                        // kept, strongest signal first. An RSSI of 0 counts as no reading and is
                        // dropped. Each survivor must then match a configured beacon on Major,
                        // serial number and UUID, with serial and UUID compared
                        // case-insensitively, before a punch check runs.
                        List<IBeaconDevice> Result = iBeacons.OrderByDescending(b => b.Rssi).Where(b => b.Rssi < 0).Where(b => b.Minor.ToString().CompareTo(GeofenceService.OemCode) == 0).ToList();
                        if ((Result != null) && (Result.Count > 0))
                        {
                            foreach (var item in Result)
                            {
                                foreach (var item1 in GeofenceService.BeaconsNearBy)
                                {
                                    if ((item.Major.ToString().CompareTo(item1.Major) == 0) && (item.UniqueId.Equals(item1.SerialNUmber, System.StringComparison.InvariantCultureIgnoreCase)) &&
                                        (item.ProximityUUID.ToString().Equals(item1.UUID, System.StringComparison.InvariantCultureIgnoreCase)))

                                    {
                                        // Each match is awaited before the next device is handled.
                                        // The break stops at the first configured entry that
                                        // matches that device.
                                        await GeofenceService.BeaconNearByStatus(item1, false);
                                        break;
                                    }
                                }
                            }
                        }

                        if (prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                        {
                            // Tracking samples are buffered across updates. On every fifth
                            // callback, the buffer is sorted by RSSI and the update is sent. The
                            // two strongest entries are averaged by unique id, and the stronger
                            // average wins.
                            if (GeofenceService.ScanBeaconCounter++ >= 4)
                            {
                                // The post-increment means values 0 to 3 buffer samples and 4
                                // triggers the send, so one send happens every five callbacks. The
                                // callback that sends does not add its own devices to the buffer.
                                GeofenceService.ScanBeaconCounter = 0;
                                var ScanResult = GeofenceService.ScanBeaconDevice.OrderByDescending(b => b.Rssi).Where(b => b.Rssi < 0).ToList();
                                GeofenceService.ScanBeaconDevice.Clear();
                                if (ScanResult != null)
                                {
                                    int BeaconRSSI1 = 0;
                                    int BeaconRSSI2 = 0;
                                    int BeaconIndex = 0;
                                    // With a single sample both averages stay 0, so index 0 is
                                    // chosen.
                                    if (ScanResult.Count > 0)
                                    {
                                        if (ScanResult.Count > 1)
                                        {
                                            foreach (var item in ScanResult)
                                            {
                                                // Both averages key on unique id. If the two
                                                // strongest samples come from the same device, the
                                                // averages are equal and the tie keeps index 0.
                                                if (item.UniqueId.CompareTo(ScanResult[0].UniqueId) == 0)
                                                {
                                                    if (BeaconRSSI1 == 0)
                                                    {
                                                        BeaconRSSI1 = item.Rssi;
                                                    }
                                                    else
                                                    {
                                                        // This is a running half-and-half average, so recent
                                                        // samples weigh more. For example, -60 then -70
                                                        // gives -65, and then -80 gives -72 (integer
                                                        // division).
                                                        BeaconRSSI1 = (BeaconRSSI1 + item.Rssi) / 2;
                                                    }
                                                }
                                                if (item.UniqueId.CompareTo(ScanResult[1].UniqueId) == 0)
                                                {
                                                    if (BeaconRSSI2 == 0)
                                                    {
                                                        BeaconRSSI2 = item.Rssi;
                                                    }
                                                    else
                                                    {
                                                        BeaconRSSI2 = (BeaconRSSI2 + item.Rssi) / 2;
                                                    }
                                                }
                                            }
                                        }
                                        // Both averages are negative. A larger value means a
                                        // stronger signal, so index 1 wins only when it is closer
                                        // to zero.
                                        if (BeaconRSSI2 > BeaconRSSI1)
                                        {
                                            BeaconIndex = 1;
                                        }
                                        bool IsFind = false;
                                        foreach (var item in GeofenceService.BeaconsNearBy)
                                        {
                                            // The chosen device must match a configured auto-punch
                                            // beacon or a tracking beacon by Major before its
                                            // location is posted.
                                            if (ScanResult[BeaconIndex].Major.ToString().CompareTo(item.Major) == 0)
                                            {
                                                IsFind = true;
                                            }
                                        }
                                        if (IsFind == false)
                                        {
                                            foreach (var item in GeofenceService.EmpTrackingActivateMajor)
                                            {
                                                if (item != null)
                                                {
                                                    foreach (var item1 in item)
                                                    {
                                                        if (ScanResult[BeaconIndex].Major.ToString().CompareTo(item1) == 0)
                                                        {
                                                            IsFind = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (IsFind == true)
                                                {
                                                    break;
                                                }
                                            }
                                        }

                                        if (IsFind == true)
                                        {
                                            string UUID = ScanResult[BeaconIndex].ProximityUUID.ToString();
                                            var Major = ScanResult[BeaconIndex].Major;
                                            await GeofenceService.EmpTrackingBeaconNearByStatus(UUID, Major.ToString());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (var item in iBeacons)
                                {
                                    GeofenceService.ScanBeaconDevice.Add(item);
                                }
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    FenteRio.DataAccess.Tools.PostError(e, "");
                }
            }

            /// <summary>
            /// Hands the device to a secure config applier built with the API key and the device's
            /// unique id.
            /// </summary>
            async private Task CheckDevice(IRemoteBluetoothDevice device)
            {
                try
                {
                    SecureConfigApplier _SecureConfigApplier = new SecureConfigApplier(GeofenceService.APIKEY, device.UniqueId);
                    _SecureConfigApplier.OnDeviceDiscovered(device);
                }
                catch (System.Exception e)
                {
                    FenteRio.DataAccess.Tools.PostError(e, "");
                }
            }
            public bool OnConnectRetry()
            {
                return true;
            }
        }

        /// <summary>
        /// Every Eddystone callback is empty.
        /// </summary>
        class SyvezaEddystoneListener : Java.Lang.Object, IEddystoneListener
        {
            private const string TAG = "SyvezaEddystoneListener";


            public void OnEddystoneDiscovered(IEddystoneDevice eddystone,
                IEddystoneNamespace region)
            {

            }

            public void OnEddystoneLost(IEddystoneDevice eddystone,
                IEddystoneNamespace region)
            {
            }

            public void OnEddystonesUpdated(IList<IEddystoneDevice> eddystones,
                IEddystoneNamespace region)
            {

            }
        }

        /// <summary>
        /// Every profile callback is a no-op; the listener is attached in InitialBeaconScan.
        /// </summary>
        class SyvezaSecureProfileListener : SimpleSecureProfileListener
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
        /// Receives region entry and abandonment for the regions registered in InitialBeaconScan.
        /// </summary>
        class SyvezaSpaceListener : Java.Lang.Object, ISpaceListener
        {
            private const string TAG = "SyvezaSpaceListener";

            public void OnNamespaceEntered(IEddystoneNamespace eddystoneNamespace)
            {

            }

            public void OnNamespaceAbandoned(IEddystoneNamespace eddystoneNamespace)
            {

            }


            /// <summary>
            /// Region entry for a configured auto-punch beacon (matching Major with Minor equal to
            /// OemCode) starts the punch flow with IsEntry true, bypassing the "already Entry"
            /// check. Otherwise the Major is looked up among the tracking beacons. Both calls are
            /// fire-and-forget.
            /// </summary>
            public void OnRegionEntered(IBeaconRegion beaconRegion)
            {
                try
                {
                    bool IsFind = false;
                    foreach (var item in GeofenceService.BeaconsNearBy)
                    {
                        if (item.Major.CompareTo(beaconRegion.Major.ToString()) == 0)
                        {
                            if (beaconRegion.Minor.ToString().CompareTo(GeofenceService.OemCode) == 0)
                            {
                                IsFind = true;
                                GeofenceService.SaveTextAsync("LogFile", "OnRegionEntered " + beaconRegion.Major.ToString());
                                // Not awaited. Exceptions inside are caught by BeaconNearByStatus
                                // itself.
                                GeofenceService.BeaconNearByStatus(item, true);
                                break;
                            }
                        }
                    }
                    if (IsFind == false)
                    {
                        // The loop variable shadows the static array's name. The inner break ends
                        // only the current UUID's row, so a Major listed under several UUIDs is
                        // posted once per row.
                        foreach (var EmpTrackingActivateMajor in GeofenceService.EmpTrackingActivateMajor)
                        {
                            if (EmpTrackingActivateMajor != null)
                            {
                                foreach (var item in EmpTrackingActivateMajor)
                                {
                                    if (beaconRegion.Major.ToString().CompareTo(item) == 0)
                                    {
                                        // Proximity is the UUID of the region that was entered,
                                        // passed on as text.
                                        GeofenceService.EmpTrackingBeaconNearByStatus((beaconRegion.Proximity).ToString(), beaconRegion.Major.ToString());
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
                catch (System.Exception e)
                {
                    FenteRio.DataAccess.Tools.PostError(e, "");
                }
            }

            /// <summary>
            /// Mirrors OnIBeaconLost: marks the beacon "Exit" and removes its first entry from
            /// AllBeaconsNearBy.
            /// </summary>
            public void OnRegionAbandoned(IBeaconRegion beaconRegion)
            {
                try
                {
                    foreach (var item in GeofenceService.BeaconsNearBy)
                    {
                        if (item.Major.CompareTo(beaconRegion.Major.ToString()) == 0)
                        {
                            ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                            ISharedPreferencesEditor editor = prefs.Edit();
                            string Function = prefs.GetString("SB", " ");
                            if (Function.CompareTo("1") == 0)
                            {
                                Function = prefs.GetString(beaconRegion.Major.ToString(), " ");
                                if ((Function.CompareTo("Exit") != 0) || (Function.CompareTo(" ") == 0))
                                {
                                    editor.PutString(beaconRegion.Major.ToString(), "Exit");
                                    editor.Apply();
                                    GeofenceService.SaveTextAsync("LogFile", "Beacon " + beaconRegion.Major.ToString() + " OnRegionAbandoned");
                                }
                            }
                        }
                    }
                    int counter = 0;
                    bool IsRemove = false;
                    foreach (var item in GeofenceService.AllBeaconsNearBy)
                    {
                        if (item.Major.CompareTo(beaconRegion.Major.ToString()) == 0)
                        {
                            IsRemove = true;
                            break;
                        }
                        counter++;
                    }
                    if (IsRemove == true)
                    {
                        GeofenceService.AllBeaconsNearBy.RemoveAt(counter);
                    }
                }
                catch (System.Exception e)
                {
                    FenteRio.DataAccess.Tools.PostError(e, "");
                }
            }
        }

        /// <summary>
        /// Logs scan lifecycle events, and none of the writes is awaited.
        /// </summary>
        class SyvezaScanStatusListener : Java.Lang.Object, IScanStatusListener
        {
            private const string TAG = "SyvezaScanStatusListener";

            public void OnMonitoringCycleStart()
            {
                GeofenceService.SaveTextAsync("LogFile", "Monitoring cycle started");
            }

            public void OnMonitoringCycleStop()
            {
                GeofenceService.SaveTextAsync("LogFile", "Monitoring cycle stopped");
            }

            public void OnScanErrorOccurred(ScanError error)
            {
                GeofenceService.SaveTextAsync("LogFile", "Scan error occurred:" + error.Message);
            }

            public void OnScanStart()
            {
                GeofenceService.SaveTextAsync("LogFile", "Scan started");
            }

            public void OnScanStop()
            {
                GeofenceService.SaveTextAsync("LogFile", "Scan stopped");
            }
        }
    }
}
