/*
 * Runs a 10-second repeating check that restarts GeofenceService when isServiceWorked reports
 * false. On API 26 and later it also lifts this service and GeofenceService into the foreground
 * for a few seconds from time to time. OnStartCommand starts the timer, OnTimeEvent handles each
 * tick, and isServiceWorked uses time stamps in the default shared preferences to limit how often
 * a restart can happen. GeofenceService.self must be set, because the notifications, the
 * preferences and the restart all go through that instance.
 */
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Preferences;
using System;
using System.Collections.Generic;
using System.Globalization;
using Timer = System.Timers.Timer;
using System.Threading.Tasks;

namespace FenteRio.Droid.PluginsHelp
{
    /// <summary>
    /// Watchdog started at boot (below API 26, with GeofenceService) that checks every 10 seconds
    /// whether GeofenceService and ProximityService still run and restarts GeofenceService when
    /// they do not.
    /// </summary>
    [Service]
    public class TimerService : Service
    {
        TimerService.LocationHandler _LocationHandler;        
        int wakelockcount = 0;
        private Timer _timer;
        private PowerManager.WakeLock wakelock;
        /// <summary>
        /// Points at the most recently created instance.
        /// </summary>
        public static TimerService self = null;

        //---20170823 add
        bool IsTimerServiceBusy = false;


        //---20180131 add Foreground Service start---
        private int Timercounter;

        /// <summary>
        /// The notifications shown while GeofenceService and this service are in the foreground.
        /// </summary>
        private Notification NotificationService;
        private Notification NotificationTimer;



        public override Android.OS.IBinder OnBind(Android.Content.Intent intent)
        {
            //---This is a started service, not a bound service, so we just return null.
            return null;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            self = this;
            PowerManager pm = (PowerManager)GetSystemService(Context.PowerService);
            wakelock = pm.NewWakeLock(WakeLockFlags.Partial, "servicewakelock"); //0x00000001
            // A partial wake lock keeps the CPU running with the screen off; without reference
            // counting, one release frees it however often it was acquired.
            wakelock.SetReferenceCounted(false);
            //---For Attendance
            _LocationHandler = new TimerService.LocationHandler();            

        }

        /// <summary>
        /// Every start command goes through timer, which replaces any running timer, so repeated
        /// starts still leave a single 10-second timer.
        /// </summary>
        public override StartCommandResult OnStartCommand(Android.Content.Intent intent, StartCommandFlags flags, int startId)
        {
            AlarmManager service = (AlarmManager)GetSystemService(Context.AlarmService);
            long triggerTime = SystemClock.ElapsedRealtime();


        //---Foreground Service---
            timer(this, null);
            return StartCommandResult.Sticky; //Starts the service, and if is killed it restarts
        }

        public override void OnDestroy()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
            base.OnDestroy();
        }

        public void SetWakeLock()
        {
            try
            {
                // Acquiring only when not held keeps wakelockcount equal to the number of real
                // acquisitions.
                if (!wakelock.IsHeld)// if I still have it do not acquire again
                {
                    wakelock.Acquire();
                    wakelockcount++;
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// The old timer is disabled and disposed before a new one is made, so its Elapsed handler
        /// cannot keep firing alongside the new one.
        /// </summary>
        public void timer(object sender, EventArgs e)
        {
            try
            {
                if (_timer != null)
                {
                    _timer.Enabled = false;
                    _timer.Dispose();
                    _timer = null;
                }
                _timer = new Timer();
                _timer.Interval = (10000); // 10 seconds
                _timer.Elapsed += OnTimeEvent;
                _timer.Enabled = true;
                // AutoReset keeps the 10-second ticks repeating until the timer is disposed.
                _timer.AutoReset = true;
                _timer.Start();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Elapsed runs on a pool thread, and as an async void handler the awaits inside do not
        /// hold up the next tick.
        /// </summary>
        private async void OnTimeEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {

                //---20180131 add Foreground Service start---
                if (Timercounter == 10)
                {
                    // Trace on API 26 and later: the counter starts at 0, and the 11th tick finds
                    // 10, shows both foreground notifications and resets to 0. The increment below
                    // then makes it 1, so the cycle repeats every 10 ticks, about 100 seconds.
                    // Below API 26 the counter passes 10 and this branch never runs.
                    if (Convert.ToDouble(Build.VERSION.SdkInt) >= 26) 
                    {

                        //---Android O
                        Notification.Builder notificationTimerBuilder = new Notification.Builder(this, "NOVANotificationTimer")
                .SetContentTitle("DorneNiaTimer")
                .SetContentText("FenteRio is activated for beacon punch")
                .SetAutoCancel(true);

                        NotificationTimer = notificationTimerBuilder.Build();
                        // Ids 169 and 168 keep the two notifications separate.
                        StartForeground(169, NotificationTimer);

                        Notification.Builder notificationServiceBuilder = new Notification.Builder(GeofenceService.self, "NOVANotificationService")
                            .SetContentTitle("DorneNiaService")
                            .SetContentText("FenteRio is activated for beacon punch")
                            .SetAutoCancel(true);

                        NotificationService = notificationServiceBuilder.Build();
                        GeofenceService.self.StartForeground(168, NotificationService);

                        // Both services stay in the foreground for 4 seconds;
                        // StopForeground(false) then leaves the foreground state but keeps the
                        // notifications.
                        await Task.Delay(4000);
                        Timercounter = 0;   //---Twice once Timer and Service Foreground
                        GeofenceService.self.StopForeground(false);
                        StopForeground(false);
                    }
                }
                Timercounter = Timercounter + 1;
                //---20180131 add Foreground Service end---

                if (!isServiceWorked())
                {
                    GeofenceService.SaveTextAsync("LogFile", "GeofenceService Restart");

                    // The running instance is stopped and, after a 1-second pause, started again
                    // through a new intent. If GeofenceService.self is null, this throws and lands
                    // in the catch.
                    GeofenceService.self.StopSelf();
                    await Task.Delay(1000);

                    //---The service which has been killed is started again
                    var fgGeofenceServiceIntent = new Intent(this, typeof(GeofenceService));
                    fgGeofenceServiceIntent.SetFlags(ActivityFlags.NewTask);
                    StartService(fgGeofenceServiceIntent); //---20180201 Services Android 8.0 do not run in Background!!!
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }

        }

        /// <summary>
        /// Returns true when the services are treated as healthy and false when GeofenceService
        /// should be restarted; any exception also returns false.
        /// </summary>
        public bool isServiceWorked()
        {
            try
            {
                    // While a check is in progress, another call returns true at once, so
                    // overlapping ticks do not trigger a restart.
                    if (!IsTimerServiceBusy)
                {
                    IsTimerServiceBusy = true;

                    ISharedPreferences _prefs = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                    ISharedPreferencesEditor _editor = _prefs.Edit();
                    // Stamps the start of each check that is not turned away as busy.
                    _editor.PutString("TimerServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                    _editor.Apply();
                    // A full check at most once a minute: ServiceRunTime is written only when a
                    // check ends without finding both services. ServiceRunTime is saved and read
                    // back as "MM/dd/yyyy HH:mm:ss" in the invariant culture; other times are read
                    // back in that form in the current culture, as they are written.
                    string sTimerRun = _prefs.GetString("ServiceRunTime", "");
                    // Example: a ServiceRunTime of 10:00:00 makes a check at 10:00:40 return true,
                    // while one at 10:01:10 goes on to scan the running services.
                    if (sTimerRun.Length > 0)
                    {
                        DateTime dTimerRun;
                        if (DateTime.TryParseExact(sTimerRun, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dTimerRun) && DateTime.Now < dTimerRun.AddMinutes(1))
                        {
                            IsTimerServiceBusy = false;
                            return true;
                        }
                    }

                    bool runningGFservice = false;
                    bool runningBeaconBTservice = false;
                    // Int32.MaxValue asks for every running service the system will report.
                    IEnumerable<ActivityManager.RunningServiceInfo> services = ((ActivityManager)ApplicationContext.GetSystemService(Context.ActivityService)).GetRunningServices(Int32.MaxValue);

                    foreach (ActivityManager.RunningServiceInfo curService in services)
                    {
                        if (!runningGFservice)
                        {
                            if (curService.Service.ShortClassName.IndexOf("GeofenceService") >= 0)
                            {
                                runningGFservice = true;
                            }
                        }
                        // The Bluetooth side counts as satisfied without a ProximityService entry
                        // when there is no adapter, when the adapter is off, or when neither SB
                        // nor BeaconEmpTrackingEnable is "1".
                        if (!runningBeaconBTservice)
                        {
                            //---add 310 for checking locationservice termination
                            BluetoothAdapter _mBluetoothAdapter = BluetoothAdapter.DefaultAdapter;
                            if (_mBluetoothAdapter != null)
                            {
                                if (_mBluetoothAdapter.IsEnabled)
                                {
                                    string BluetoothService_Enable = _prefs.GetString("SB", " ");
                                    string BeaconEmpTrackingEnable = _prefs.GetString("BeaconEmpTrackingEnable", " ");
                                    if (BluetoothService_Enable.CompareTo("1") == 0 || BeaconEmpTrackingEnable.CompareTo("1") == 0)
                                    {
                                        if (curService.Service.ShortClassName.IndexOf("ProximityService") >= 0)
                                        {
                                            runningBeaconBTservice = true;
                                        }
                                    }
                                    else
                                    {
                                        runningBeaconBTservice = true;
                                    }
                                }
                                else
                                {
                                    runningBeaconBTservice = true;
                                }
                            }
                            else
                            {
                                runningBeaconBTservice = true;
                            }

                        }


                        //---GeofenceService.BeaconTriggerTime NOW - 10Min >  then  wifi service stop working.
                        string sBeaconRun = _prefs.GetString("BeaconTriggerTime", "");
                        // These time checks sit inside the loop, so they run while handling the
                        // first service in the list and can return before later services are
                        // examined. A BeaconTriggerTime within the last 10 minutes returns true
                        // whatever the scan has found so far.
                        if (sBeaconRun != null && sBeaconRun.Length > 0)
                        {
                            // A stamp not in MM/dd/yyyy HH:mm:ss form makes ParseExact throw, and
                            // the catch answers false.
                            if (DateTime.Now <= DateTime.ParseExact(sBeaconRun, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(10))
                            {
                                IsTimerServiceBusy = false;
                                return true;
                            }
                        }
                        //---add 310 for checking locationservice termination

                        if (runningGFservice && runningBeaconBTservice)
                        {
                            string sGFServiceRun = _prefs.GetString("GFServiceRunTime", "");
                            if (sGFServiceRun.Length > 0)
                            {
                                // Even with both services found, true comes back only within one
                                // hour of GFServiceRunTime; an older or missing stamp is set to
                                // now and false is returned. Example: a stamp of 09:00 and a check
                                // at 10:05 store 10:05 and return false, so GeofenceService is
                                // restarted about once an hour.
                                if (DateTime.Now < DateTime.ParseExact(sGFServiceRun, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddHours(1))
                                {
                                    IsTimerServiceBusy = false;
                                    return true;
                                }
                                else
                                {
                                    _editor.PutString("GFServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                                    _editor.Apply();
                                }
                            }
                            else
                            {
                                _editor.PutString("GFServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                                _editor.Apply();
                            }

                            IsTimerServiceBusy = false;
                            return false;
                        }

                    }
                    // Reached when the loop ends without returning, including an empty service
                    // list; this stamp holds off the next full check for a minute.
                    _editor.PutString("ServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                    _editor.Apply();
                    IsTimerServiceBusy = false;
                    return false;
                }
                // Returned when another check was already running.
                return true;
            }
            catch (Exception ex)
            {
                // The busy flag is cleared here too; otherwise one exception would make every
                // later call return true.
                IsTimerServiceBusy = false;
                Tool.PostError(ex);
            }

            return false;
        }

        /// <summary>
        /// A handler that ignores every message; one instance is kept in _LocationHandler.
        /// </summary>
        public class LocationHandler : Handler
        {
            public override void HandleMessage(Message msg)
            {
            }
        }
    }
}
