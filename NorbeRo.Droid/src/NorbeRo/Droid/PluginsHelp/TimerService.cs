/*
 * Watches GeofenceService and restarts it when it looks stalled. Each start command re-creates a
 * repeating 10-second timer. Every tick calls isServiceWorked, which stamps times in the default
 * shared preferences and scans the running services. A false result stops GeofenceService.self and
 * starts a new instance. Roughly every tenth tick on Android 8.0 or later, this service and
 * GeofenceService are both briefly put in the foreground with a notification. The service cannot
 * be bound and returns Sticky, so the system re-creates it after killing it.
 */
using System;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Locations;
using Android.Util;
using Android.Preferences;
using FenteRio.DataAccess;
using AndroidApp = Android.App.Application;
using System.Timers;
using System.Globalization;

namespace NorbeRo.Droid.PluginsHelp
{
    [Service(Exported = true)]
    public class TimerService : Service
    {
        private int wakelockcount = 0;
        private Timer _timer;
        PowerManager.WakeLock wakelock;
        /// <summary>
        /// Set in OnCreate to the running instance, so other code can reach it statically.
        /// </summary>
        public static TimerService self;
        LocationHandler _LocationHandler;
        /// <summary>
        /// Guards isServiceWorked against overlapping ticks. While it is set, a call returns true
        /// without checking anything.
        /// </summary>
        bool IsTimerServiceBusy;
        private int Timercounter;
        Notification NotificationService;
        Notification NotificationTimer;

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            self = this;
            var pm = (PowerManager)GetSystemService(PowerService);
            wakelock = pm.NewWakeLock(WakeLockFlags.Partial, "servicewakelock");
            // With reference counting off, repeated Acquire calls hold one lock and a single
            // release frees it. SetWakeLock acquires only when the lock is not held.
            wakelock.SetReferenceCounted(false);
            _LocationHandler = new LocationHandler();
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            var alarms = (AlarmManager)GetSystemService(AlarmService);
            var time = SystemClock.ElapsedRealtime();
            // Each start command replaces the timer, so repeated StartService calls do not stack
            // timers.
            timer(this, null);
            // Sticky makes the system re-create the killed service and call OnStartCommand again,
            // which restarts the timer.
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            _timer?.Dispose();
            base.OnDestroy();
        }

        public void SetWakeLock()
        {
            try
            {
                if (!wakelock.IsHeld)
                {
                    wakelock.Acquire();
                    wakelockcount++;
                }
            }
            catch (Exception e)
            {
                Tools.PostError(e, "");
            }
        }

        public void timer(object sender, EventArgs e)
        {
            try
            {
                // The old timer is disabled and disposed first, so its Elapsed handler stops
                // firing before the new timer starts.
                if (_timer != null)
                {
                    _timer.Enabled = false;
                    _timer.Dispose();
                    _timer = null;
                }
                _timer = new System.Timers.Timer();
                _timer.Interval = 10 * 1000;
                _timer.Elapsed += OnTimeEvent;
                _timer.Enabled = true;
                _timer.AutoReset = true;
                _timer.Start();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }

        async void OnTimeEvent(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Timercounter reaches 10 after ten ticks. The eleventh tick takes this branch,
                // resets the counter to 0, and the increment below makes it 1. From then on the
                // branch recurs every tenth tick, about every 100 seconds, on API 26 or later. On
                // older versions the counter just keeps growing.
                if(Timercounter == 10 && Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    var notification = new Notification.Builder(this, "NOVANotificationTimer")
                       .SetContentTitle("DorneNiaTimer")
                       .SetContentText("NOVAmobile is activated for beacon punch")
                       .SetAutoCancel(true);

                    NotificationTimer = notification.Build();
                    StartForeground(169, NotificationTimer);

                    var notification1 = new Notification.Builder(GeofenceService.self, "NOVANotificationService")
                       .SetContentTitle("DorneNiaService")
                       .SetContentText("NOVAmobile is activated for beacon punch")
                       .SetAutoCancel(true);

                    NotificationService = notification1.Build();
                    GeofenceService.self.StartForeground(168, NotificationService);

                    // Both services stay in the foreground for 4 seconds. StopForeground(false)
                    // then returns them to the background without removing the notifications.
                    await Task.Delay(4000);
                    Timercounter = 0;

                    GeofenceService.self.StopForeground(false);
                    this.StopForeground(false);
                }
                Timercounter++;

                // A false result, including the one returned after an exception, leads to a
                // restart of GeofenceService.
                if (isServiceWorked() == false)
                {
                    GeofenceService.SaveTextAsync("LogFile", "GeofenceService Restart");
                    // GeofenceService.self may be null here. The 1-second delay
                    // gives the old instance time to stop before the new one is started.
                    GeofenceService.self?.StopSelf();
                    await Task.Delay(1000);
                    var intent = new Intent(this, typeof(GeofenceService));
                    intent.SetFlags(ActivityFlags.NewTask);
                    StartService(intent);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }
        /// <summary>
        /// The checks run in order. A ServiceRunTime stamp under 1 minute old returns true.
        /// Otherwise the running services are scanned: within the scan, a BeaconTriggerTime under
        /// 10 minutes old returns true, and once both GeofenceService and the beacon-side service
        /// are found, the hourly GFServiceRunTime rule decides. If the scan ends without either
        /// outcome, ServiceRunTime is stamped and false is returned.
        /// </summary>
        public bool isServiceWorked()
        {
            try
            {
                if (!IsTimerServiceBusy)
                {
                    IsTimerServiceBusy = true;
                    ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                    ISharedPreferencesEditor edit = prefs.Edit();
                    // All stamps here use the invariant format MM/dd/yyyy HH:mm:ss, and
                    // Convert.ToDateTime reads them back with the invariant culture, so writer and
                    // reader must stay in step.
                    edit.PutString("TimerServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                    edit.Apply();

                    String ServiceTime = prefs.GetString("ServiceRunTime", "");
                    if (ServiceTime.Length > 0)
                    {
                        DateTime currentTimer = DateTime.Now;
                        DateTime GFTimer = Convert.ToDateTime(ServiceTime, CultureInfo.InvariantCulture);
                        // Example: with ServiceRunTime at 10:00:00, a check at 10:00:40 returns
                        // true, and a check at 10:01:00 falls through.
                        if (currentTimer < GFTimer.AddMinutes(1))
                        {
                            IsTimerServiceBusy = false;
                            return true;
                        }
                    }

                    var manager = (ActivityManager)ApplicationContext.GetSystemService(ActivityService);
                    bool blnStartGeofenceService = false;
                    bool blnStartAppService = false;

                    // int.MaxValue asks for the whole list of running services. Once either flag
                    // becomes true, it stays true for the rest of the loop.
                    foreach (var service in manager.GetRunningServices(int.MaxValue))
                    {
                        if (blnStartGeofenceService == false)
                        {
                            if (service.Service.ShortClassName.IndexOf("GeofenceService") >= 0)
                            {
                                blnStartGeofenceService = true;
                            }
                        }

                        if (blnStartAppService == false)
                        {
                            // ProximityService is required only when Bluetooth is on and SB or
                            // BeaconEmpTrackingEnable is "1". With no adapter, with Bluetooth off,
                            // or with neither preference set, this condition counts as met at
                            // once.
                            BluetoothAdapter bluetoothAdapter = BluetoothAdapter.DefaultAdapter;
                            if (bluetoothAdapter != null)
                            {
                                if (bluetoothAdapter.IsEnabled)
                                {
                                    if (prefs.GetString("SB", " ").CompareTo("1") == 0 || prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
                                    {
                                        if (service.Service.ShortClassName.IndexOf("ProximityService") >= 0)
                                        {
                                            blnStartAppService = true;
                                        }
                                    }
                                    else
                                        blnStartAppService = true;
                                }
                                else
                                    blnStartAppService = true;
                            }
                            else
                                blnStartAppService = true;
                        }

                        // Checked inside the loop, so it applies only when at least one service is
                        // listed. A trigger at 09:00:00 checked at 09:09:59 returns true, whatever
                        // the flags say.
                        String LTime = prefs.GetString("BeaconTriggerTime", "");
                        if (LTime != null && LTime.Length > 0)
                        {
                            DateTime currentTime = DateTime.Now;
                            DateTime GFTime = Convert.ToDateTime(LTime, CultureInfo.InvariantCulture);
                            if (currentTime <= GFTime.AddMinutes(10))
                            {
                                IsTimerServiceBusy = false;
                                return true;
                            }
                        }

                        // Reached on the first service at which both flags are true. This block
                        // always returns, which ends the loop.
                        if (blnStartGeofenceService && blnStartAppService)
                        {
                            String timeString = prefs.GetString("GFServiceRunTime", "");
                            if (timeString.Length > 0)
                            {
                                DateTime currentTime = DateTime.Now;
                                DateTime GFTime = Convert.ToDateTime(timeString, CultureInfo.InvariantCulture);
                                // With both services running, a GFServiceRunTime under 1 hour old
                                // means healthy. An older or missing stamp is renewed and false is
                                // returned, which forces an hourly restart.
                                if (currentTime < GFTime.AddHours(1))
                                {
                                    IsTimerServiceBusy = false;
                                    return true;
                                }
                                else
                                {
                                    Android.Content.ISharedPreferencesEditor edit1 = prefs.Edit();
                                    edit1.PutString("GFServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                                    edit1.Apply();
                                }
                            }
                            else
                            {
                                edit.PutString("GFServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                                edit.Apply();
                            }
                            IsTimerServiceBusy = false;
                            return false;
                        }
                    }

                    // Reached when the scan found no listed service at which both flags were true.
                    // ServiceRunTime is stamped so that the 1-minute check at the top returns true
                    // on the next ticks, which stops this path from restarting the service again
                    // within a minute.
                    edit.PutString("ServiceRunTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                    edit.Apply();
                    IsTimerServiceBusy = false;
                    return false;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                // The busy flag is cleared so a failure does not block later checks.
                IsTimerServiceBusy = false;
                Tools.PostError(ex, "");
            }
            return false;
        }

        public class LocationHandler : Handler
        {

            public override void HandleMessage(Message msg)
            {

            }
        }
    }
}
