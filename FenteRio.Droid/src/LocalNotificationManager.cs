/*
 * Shows one beacon notification at a time, reacts to its buttons, and offers static helpers that
 * call the web API for punches, timesheet details, schedules, token refresh and location updates.
 * The constructor prepares PendingIntents for the notification type. StartNotification builds the
 * notification and registers this object as the receiver for those actions. OnReceive dispatches
 * on the tapped action and dismisses the notification in each branch. State is shared through the
 * default SharedPreferences and GeofenceService statics such as CurrentBeacon and self. Four
 * request helpers retry once through an Again variant, refreshing the auth token first when the
 * server rejects it.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Globalization;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using UploadPunchErrorMessage = FenteRio.Data.Enumerations.ShowBeaconNotificationType;
using GeofenceFunction = FenteRio.Data.Enumerations.FunctionKeyCode;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.BeaconModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Droid.PluginsHelp;
using PortableResources.Resources;

namespace FenteRio.Droid
{
    /// <summary>
    /// Declared under a fixed receiver name. StartNotification also registers each instance at
    /// runtime, with IntentFilters for the actions its notification offers. StopNotification undoes
    /// that runtime registration.
    /// </summary>
    [BroadcastReceiver(Name = "com.fenterio.MyNotificationBroadcast", Enabled = true)]
    public class LocalNotificationManager : BroadcastReceiver
    {
        /// <summary>
        /// Passed to Notify, so each new notification replaces any earlier one with the same id.
        /// StopNotification still clears every notification of the app through CancelAll.
        /// </summary>
        private const int NotificationId = 412;
        /// <summary>
        /// Shared by all button PendingIntents and by the content intent. They stay distinct
        /// because each broadcast Intent has its own action, and the content intent is an activity
        /// PendingIntent rather than a broadcast.
        /// </summary>
        private const int RequestCode = 100;
        /// <summary>
        /// Kept apart from RequestCode for the delete broadcast built in CreateDeleteIntent.
        /// </summary>
        private const int DeleteRequestCode = 101;
        /// <summary>
        /// These strings serve as Intent actions in the constructor, as IntentFilter actions in
        /// StartNotification and as case labels in OnReceive. Each constant must remain the one
        /// value used in all three places.
        /// </summary>
        public const string ActionYes = "com.fenterio.yes";
        public const string ActionNo = "com.fenterio.no";
        public const string ActionNever = "com.fenterio.never";
        public const string ActionOk = "com.fenterio.Ok";
        public const string ActionRetry = "com.fenterio.retry";
        public const string ActionDelete = "com.fenterio.delete";
        
        /// <summary>
        /// One shared client with a 10 second timeout, used only by the two location-update
        /// helpers. The other request helpers create a new HttpClient on every call.
        /// </summary>
        static HttpClient EmployeeLocationUpdateClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };
        /// <summary>
        /// Static guard around the punch upload in the Yes branch. It is set before AutoPostPunch
        /// and cleared after it, in the catch blocks, and whenever CreateNotification runs. While
        /// it is true, a further Yes only writes a log line and skips the upload.
        /// </summary>
        public static bool IsBusy = false;

        /// <summary>
        /// Service context used for system services, PendingIntents, receiver registration and
        /// starting activities. StopNotification and every builder method dereference it.
        /// </summary>
        private readonly GeofenceService service;
        /// <summary>
        /// Obtained from the service. StartNotification posts through it and StopNotification
        /// cancels through it.
        /// </summary>
        private readonly NotificationManager notificationManager;

        /// <summary>
        /// For types 0 to 3 only the Yes, No and Never intents are created. For other types only
        /// Ok, and possibly Retry, are created. The intents that are not created stay null.
        /// </summary>
        PendingIntent YesIntent;
        PendingIntent NoIntent;
        PendingIntent NeverIntent;
        PendingIntent OkIntent;
        PendingIntent RetryIntent;

        /// <summary>
        /// The service theme's primary color, with dark gray as the fallback, applied to both
        /// notification styles.
        /// </summary>
        int notificationColor;
        /// <summary>
        /// Values 0 to 3 give a question notification with Yes, No and an optional Never button,
        /// and start the 10 minute expiry. Any other value gives an informational notification with
        /// OK, plus Retry for the upload-failed text.
        /// </summary>
        int notificationType;

        /// <summary>
        /// ContentText also acts as a selector. It is compared with resource strings and a fixed
        /// message to decide on Retry, on silent display, and on which last-punch preference key
        /// the Yes branch writes.
        /// </summary>
        public string ContentTitle = "";
        public string ContentText = "";

        /// <summary>
        /// Time window passed to AccessShowNeverSetting. That method copies its arguments back into
        /// these fields whenever both stored window strings are non-null. Its Set branch reads
        /// these fields as the window to store.
        /// </summary>
        public static string GlobalBeaconShowNeverInNotificationStartTime = "";
        public static string GlobalBeaconShowNeverInNotificationEndTime = "";
        /// <summary>
        /// Must be given a GeofenceService that serves as the context. Nothing is shown until
        /// StartNotification is called on the new instance.
        /// </summary>
        public LocalNotificationManager(GeofenceService serv,int type, string contentTitle, string contentText)
        {
            try
            {
                this.service = serv;
                ContentTitle = contentTitle;
                ContentText = contentText;
                notificationType = type;
                // Registers this object as the service's current manager before the
                // StopNotification call below, so that call receives this new instance. Each step
                // in StopNotification has its own try block, so an exception there is posted and
                // construction continues.
                GeofenceService.LocalNotificationManagerSelf = this;
                StopNotification(GeofenceService.LocalNotificationManagerSelf);
                // Falls back to dark gray when the theme attribute cannot be resolved.
                notificationColor = ResourceHelper.GetThemeColor(service, Android.Resource.Attribute.ColorPrimary, (int)Color.DarkGray);
                notificationManager = (NotificationManager)service.GetSystemService(Context.NotificationService);
                string PackageName = this.service.PackageName;
                // Same 0 to 3 test as in StartNotification and CreateNotification. The three tests
                // must agree so that each button has both a PendingIntent and a registered filter
                // action.
                if (notificationType == 0 || notificationType == 1 ||
                    notificationType == 2 || notificationType == 3)
				{
                    // SetPackage keeps the broadcast inside the app's own package. CancelCurrent
                    // cancels any earlier PendingIntent with the same action and request code, so
                    // only the newest one can fire.
                    YesIntent = PendingIntent.GetBroadcast(service, RequestCode, new Intent(ActionYes).SetPackage(PackageName), PendingIntentFlags.CancelCurrent);
                    NoIntent = PendingIntent.GetBroadcast(service, RequestCode, new Intent(ActionNo).SetPackage(PackageName), PendingIntentFlags.CancelCurrent);
                    NeverIntent = PendingIntent.GetBroadcast(service, RequestCode, new Intent(ActionNever).SetPackage(PackageName), PendingIntentFlags.CancelCurrent);
                } else
                {
                    OkIntent = PendingIntent.GetBroadcast(service, RequestCode, new Intent(ActionOk).SetPackage(PackageName), PendingIntentFlags.CancelCurrent);
                    // Retry is prepared only when the text compares equal to the upload-failed
                    // resource string. The same test is repeated in StartNotification and
                    // CreateNotification.
                    if (contentText.CompareTo(AppResources.BeaconUploadPunchFailed) == 0)
                    {
                        RetryIntent =  PendingIntent.GetBroadcast(service, RequestCode, new Intent(ActionRetry).SetPackage(PackageName), PendingIntentFlags.CancelCurrent);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are posted and swallowed, which can leave the object without a
                // NotificationManager or PendingIntents. Later calls catch their own exceptions.
                Tool.PostError(ex);
            }
           
        }

        /// <summary>
        /// Builds the notification first. Only when that succeeds does it register this receiver
        /// for the matching actions and post the notification. The filter mirrors the buttons that
        /// CreateNotification added.
        /// </summary>
        public void StartNotification()
        {
            try
            {              
                // CreateNotification has already run the Set and Clear steps of
                // AccessShowNeverSetting, so the Clear call below sees the state those steps
                // wrote.
                Notification notification = CreateNotification();
                if (notification != null)
                {
                    IntentFilter resultFilter = new IntentFilter();
                    if (notificationType == 0 || notificationType == 1 ||
                        notificationType == 2 || notificationType == 3)
                    {
                        resultFilter.AddAction(ActionYes);
                        resultFilter.AddAction(ActionNo);
                        // Clear returns the stored flag when now lies inside the stored window,
                        // and otherwise writes and returns DontShowIt. So Never is listened for
                        // only when the result is ShowIt, the same test that CreateNotification
                        // uses for the button.
                        int NeverState = AccessShowNeverSetting(LocalNotificationSettingType.Clear, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime);
                        if (NeverState == (int)LocalNotificationSetting.ShowIt)
                        {
                            resultFilter.AddAction(ActionNever);
                        }
                    } else
                    {
                        resultFilter.AddAction(ActionOk);
                        if (ContentText.CompareTo(AppResources.BeaconUploadPunchFailed) == 0)
                        {
                            resultFilter.AddAction(ActionRetry);
                        }
                    }
                    // The delete action gets its own filter and is registered for both
                    // notification kinds, so clearing either kind by hand reaches OnReceive.
                    service.RegisterReceiver(this, new IntentFilter(ActionDelete));
                    service.RegisterReceiver(this, resultFilter);                   
                    notificationManager.Notify(NotificationId, notification);                                        
                }               
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }                   
        }

        /// <summary>
        /// Unregisters the given receiver, then cancels every notification the app has posted, not
        /// only NotificationId.
        /// </summary>
        public void StopNotification(LocalNotificationManager LocalNotificationManagerSelf)
        {
            try
            {
                if (LocalNotificationManagerSelf != null)
                {
                    // UnregisterReceiver throws when the receiver is not registered, for example
                    // on a second StopNotification. The separate try blocks let the cancel run
                    // anyway.
                    service.UnregisterReceiver(LocalNotificationManagerSelf);
                }                              
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            try
            {
                notificationManager.CancelAll();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Runs on each broadcast for a registered action. It first suppresses repeated taps, then
        /// decides whether the question has expired, then dispatches on the action. Because it is
        /// async void, work after each await continues after OnReceive has returned to the system.
        /// Exceptions outside the inner try blocks land in the outer catch.
        /// </summary>
        public async override void OnReceive(Context context, Intent intent)
        {
            try
            {
                bool IsExpire = false;
                string ActionIntent = intent.Action;
                int PunchTimeLength = 0;
                // Captured at receive time and used for the offline queue entry and the last-punch
                // preference, not taken from the server.
                DateTime PunchTime = DateTime.Now;
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                var editor = prefs.Edit();
                try
                {
                    // Debounce: the previous receive time is read, and the current time is stored
                    // before the comparison, so every broadcast restarts the window, even a
                    // suppressed one. Example: taps at 10:00:00 and 10:00:05 give 10:00:05 <
                    // 10:00:10, so the second Yes only dismisses.
                    string BeaconTriggerReceiveTime = prefs.GetString("BeaconTriggerReceiveTime", "");
                    editor.PutString("BeaconTriggerReceiveTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                    editor.Apply();
                    if (BeaconTriggerReceiveTime != null && BeaconTriggerReceiveTime.Length > 0)
                    {
                        // The format's '/' and ':' are culture separators. Both this parse and the
                        // ToString above use the current culture, so the value round-trips. A
                        // parse failure is posted and the action still proceeds.
                        if (DateTime.Now < DateTime.ParseExact(BeaconTriggerReceiveTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddSeconds(10))
                        {
                            // Retry and Delete are not debounced and run even inside the 10 second
                            // window.
                            if (ActionIntent == ActionYes ||
                                ActionIntent == ActionNo ||
                                ActionIntent == ActionNever ||
                                ActionIntent == ActionOk)
                            {
                                StopNotification(this);
                                return;
                            }
                        }                        
                    }
                } catch (Exception ex)
                {
                    Tool.PostError(ex);
                }

                try
                {
                    // BeaconTriggerTime is written when a question notification is built. If more
                    // than 10 minutes have passed since then, a Yes is treated as expired.
                    // Example: trigger at 10:00:00 and a tap at 10:10:01 give IsExpire true.
                    string BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");
                    if (BeaconTriggerTime != null && BeaconTriggerTime.Length > 0)
                    {
                        if (DateTime.Now > DateTime.ParseExact(BeaconTriggerTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(10))
                        {
                            IsExpire = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tool.PostError(ex);
                }

                switch (ActionIntent)
                {                   
                    case ActionYes:
                        try
                        {
                            await GeofenceService.SaveTextAsync("LogFile", "Action=Yes");
                            // The notification is dismissed and the receiver unregistered before
                            // any network work, so no further button broadcast reaches this object
                            // during the upload.
                            StopNotification(this);                           
                            if (IsExpire)
                            {
                                await GeofenceService.SaveTextAsync("LogFile", "Notification Expire");
                                // An expired question is not punched. Instead, the failed-upload
                                // notification is shown with the ExpireNotification message type.
                                GeofenceService.ShowUploadPunchFailedNotification((int)UploadPunchErrorMessage.ExpireNotification);
                            }
                            else if (IsBusy)
                            {
                                // Another Yes is already uploading, so this tap changes nothing
                                // except the back-dating below.
                                await GeofenceService.SaveTextAsync("LogFile", "UploadPunch Busy");
                            }
                            else
                            {// clockIn/clockOut immediately       
                                try
                                {
                                    // The upload proceeds only if PunchTime formats to a non-empty
                                    // string. A formatting error is posted and leaves the length
                                    // at 0.
                                    PunchTimeLength = PunchTime.ToString().Length;
                                }
                                catch (Exception ex)
                                {
                                    Tool.PostError(ex);
                                }
                                if (PunchTimeLength > 0)
                                {
                                    // The punch is first appended to the offline queue, so if the
                                    // post fails the entry remains for PostOfflinePunches to send
                                    // later.
                                    await UpdateOfflinePunchStatus(true, PunchTime);
                                    await GeofenceService.SaveTextAsync("LogFile", "UploadPunch Ready");
                                    IsBusy = true;
                                    string PunchType = "SG";
                                    string Groups = "";
                                    string IsTransfer = "False";
                                    // Function is a string converted to int. A non-numeric value
                                    // throws into the catch below, which dismisses, clears IsBusy
                                    // and leaves the queued entry in place.
                                    if (System.Convert.ToInt32(GeofenceService.CurrentBeacon.Function) == (int)GeofenceFunction.Transfer)
                                    {
                                        // Transfer beacons send punch type GT with the beacon's
                                        // group value. Every other function sends SG with no
                                        // group.
                                        PunchType = "GT";
                                        IsTransfer = "True";
                                        Groups = GeofenceService.CurrentBeacon.GroupValue;
                                    }
                                    // The literal False fills the IsTransfer parameter, and the
                                    // local IsTransfer fills IsAutoTransfer. The empty PunchDate
                                    // selects the PunchException variant with F in the first
                                    // position.
                                    DataResponse<string> response = await AutoPostPunch<string>(GeofenceService.CurrentBeacon.UUID, GeofenceService.CurrentBeacon.Major,
                                                                                                "False", IsTransfer, PunchType,Groups, "", true);
                                    // Meal punch texts record the time under MealLastPunchTime and
                                    // all others under LastPunchTime. The value is written
                                    // whatever the upload result, in the default DateTime text
                                    // format.
                                    if (ContentText.CompareTo(AppResources.BeaconMealPunchIn) == 0 || ContentText.CompareTo(AppResources.BeaconMealPunchOut) == 0)
                                    {
                                        editor.PutString("MealLastPunchTime", PunchTime.ToString());
                                        editor.Apply();
                                    }
                                    else
                                    {
                                        editor.PutString("LastPunchTime", PunchTime.ToString());
                                        editor.Apply();
                                    }
                                    // A success or either lockout counts as handled: the queue
                                    // entry just added is removed and the remaining offline
                                    // punches are posted. Any other code keeps the entry and shows
                                    // the upload-failed notification.
                                    if (response._errorCode == ErrorCodes.Successful || response._errorCode == ErrorCodes.EmployeeLockout || response._errorCode == ErrorCodes.MealLockout)
                                    {
                                        await UpdateOfflinePunchStatus(false, PunchTime);
                                        await GeofenceService.PostOfflinePunches(false);
                                    }
                                    else
                                    {
                                        GeofenceService.ShowUploadPunchFailedNotification((int)UploadPunchErrorMessage.UploadPunchFailed);
                                    }
                                }
                            }
                            // Back-dates BeaconTriggerTime by 9 minutes 30 seconds, so the expiry
                            // test above becomes true 30 seconds from now. Example: at 12:00:00 it
                            // stores 11:50:30, so a tap after 12:00:30 counts as expired.
                            editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
                            editor.Apply();
                            IsBusy = false;
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the Yes branch dismisses and clears IsBusy so later
                            // taps are not blocked. BeaconTriggerTime is not back-dated on this
                            // path.
                            StopNotification(this);
                            IsBusy = false;
                            Tool.PostError(ex);  
                        }
                        break;
                    // No calls Set, which stores ShowIt and the current global window, so the next
                    // question notification inside that window can offer Never. It then dismisses
                    // and back-dates the trigger time like Yes.
                    case ActionNo:
                        await GeofenceService.SaveTextAsync("LogFile", "Action=No");
                        AccessShowNeverSetting(LocalNotificationSettingType.Set, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime);
                        StopNotification(this);
                        editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
                        editor.Apply();
                        break;
                    // Clearing the notification by hand is handled exactly like No.
                    case ActionDelete:
                        await GeofenceService.SaveTextAsync("LogFile", "Action=Delete");
                        AccessShowNeverSetting(LocalNotificationSettingType.Set, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime);
                        StopNotification(this);
                        editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
                        editor.Apply();
                        break;
                    // Never stores NeverShowIt without touching the stored window, then dismisses
                    // and back-dates the trigger time.
                    case ActionNever:
                        await GeofenceService.SaveTextAsync("LogFile", "Action=Never");
                        AccessShowNeverSetting(LocalNotificationSettingType.ClearAll, "", "");
                        StopNotification(this);
                        editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
                        editor.Apply();
                        break;
                    // The informational notification is acknowledged and nothing is stored.
                    case ActionOk:
                        await GeofenceService.SaveTextAsync("LogFile", "Action=Ok");
                        StopNotification(this);
                        break;
                    // Retry posts the offline queue with true. A return of 0 is treated as failure
                    // and shows the failed-upload notification again.
                    case ActionRetry:
                        await GeofenceService.SaveTextAsync("LogFile", "Action=Retry");
                        StopNotification(this);
                        var ret = await GeofenceService.PostOfflinePunches(true);
                        if (ret == 0)
                            GeofenceService.ShowUploadPunchFailedNotification((int)UploadPunchErrorMessage.UploadPunchFailed);
                        break;
                    // Any other registered action only dismisses.
                    default:
                        StopNotification(this);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-branch try blocks, including those in the No,
                // Delete, Never and Retry branches, and resets IsBusy.
                StopNotification(this);
                IsBusy = false;
                Tool.PostError(ex);
            }
           
        }

        /// <summary>
        /// Keeps offline punches as a numbered stack in preferences. UploadPunchCounter holds the
        /// count as text, with a single space meaning none. Entry N uses key UploadPunchN plus
        /// suffixed keys for the beacon fields. Appending pushes entry count+1, and removing clears
        /// the highest-numbered entry. Example: with counter 2, an append writes the UploadPunch3
        /// keys and counter 3; a later removal blanks the UploadPunch3 keys and writes 2.
        /// </summary>
        public static async Task UpdateOfflinePunchStatus(bool IsAppend, DateTime PunchTime)
        {
            try
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                var editor = prefs.Edit();

                int PunchCount = 0;
                string UploadPunchCounter = prefs.GetString("UploadPunchCounter", " ");
                if (UploadPunchCounter != null && UploadPunchCounter.CompareTo(" ") != 0)
                {
                    // A non-numeric counter throws here. The catch posts it and nothing is
                    // written.
                    PunchCount = Convert.ToInt32(UploadPunchCounter);
                }
                if (IsAppend)
                {
                    PunchCount = PunchCount + 1;
                    editor.PutString("UploadPunchCounter", PunchCount.ToString());
                    // The time is stored in the fixed MM/dd/yyyy HH:mm:ss pattern. The beacon
                    // fields come from GeofenceService.CurrentBeacon at the moment of this call.
                    editor.PutString("UploadPunch" + PunchCount.ToString(), PunchTime.ToString("MM/dd/yyyy HH:mm:ss"));

                    editor.PutString("UploadPunch" + PunchCount.ToString() + "UUID", GeofenceService.CurrentBeacon.UUID);
                    editor.PutString("UploadPunch" + PunchCount.ToString() + "Major", GeofenceService.CurrentBeacon.Major);
                    editor.PutString("UploadPunch" + PunchCount.ToString() + "Function", GeofenceService.CurrentBeacon.Function);
                    editor.PutString("UploadPunch" + PunchCount.ToString() + "Group", GeofenceService.CurrentBeacon.Group);
                    editor.PutString("UploadPunch" + PunchCount.ToString() + "GroupValue", GeofenceService.CurrentBeacon.GroupValue);
                }
                else
                {
                    // With a count of 0, a removal does nothing, so this method never takes the
                    // counter below zero.
                    if (PunchCount > 0)
                    {
                        // Entries are blanked to empty strings rather than removed from
                        // preferences.
                        editor.PutString("UploadPunch" + PunchCount.ToString(), "");
                        editor.PutString("UploadPunch" + PunchCount.ToString() + "UUID", "");
                        editor.PutString("UploadPunch" + PunchCount.ToString() + "Major", "");
                        editor.PutString("UploadPunch" + PunchCount.ToString() + "Function", "");
                        editor.PutString("UploadPunch" + PunchCount.ToString() + "Group", "");
                        editor.PutString("UploadPunch" + PunchCount.ToString() + "GroupValue", "");
                        PunchCount = PunchCount - 1;
                        editor.PutString("UploadPunchCounter", PunchCount.ToString());
                    }
                }
                // One Apply commits the whole batch of edits asynchronously.
                editor.Apply();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Brings up MainActivity from the service. Android requires NewTask when an activity is
        /// started from a non-activity context. Failures are posted and ignored.
        /// </summary>
        public void RestartActivity()
        {
            try
            {
                Bundle Extras = new Bundle();
                Intent Restart = new Intent(service, typeof(MainActivity));
                Restart.SetFlags(ActivityFlags.NewTask);
                Restart.PutExtras(Extras);
                service.StartActivity(Restart);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Tapping the notification opens MainActivity, and SingleTop reuses the activity if it is
        /// already on top. Returns null on error.
        /// </summary>
        private PendingIntent CreateContentIntent()
        {
            PendingIntent ret = null;
            try
            {
                Intent resultIntent = new Intent(service, typeof(MainActivity));
                resultIntent.SetFlags(ActivityFlags.SingleTop);
                const int pendingIntentId = RequestCode;
                ret = PendingIntent.GetActivity(service, pendingIntentId, resultIntent, PendingIntentFlags.CancelCurrent);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            return ret;
        }

        /// <summary>
        /// Broadcast sent when the user clears the notification, which OnReceive handles like No.
        /// The Intent has no package set and the flags are 0. Any exception is swallowed and null
        /// is returned.
        /// </summary>
        private PendingIntent CreateDeleteIntent()
        {
            PendingIntent ret = null;
            try
            {
                Intent intent = new Intent(ActionDelete);
                ret = PendingIntent.GetBroadcast(service, DeleteRequestCode, intent, 0);
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Builds the notification for the current type and records the beacon and message in
        /// preferences. Returns null on any error, in which case StartNotification shows nothing.
        /// </summary>
        private Notification CreateNotification()
        {
            Notification ret = null;
            try
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);               
                var editor = prefs.Edit();

                Notification.Builder notificationBuilder = null;
                // Android 8.0 required NotificationChannel
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O) {
                    notificationBuilder = new Notification.Builder(service, "First");
                } else {
                    notificationBuilder = new Notification.Builder(service);
                }
  
                // Resets the Yes-branch busy guard whenever a new notification is built.
                IsBusy = false;     
  
                if (notificationType == 0 || notificationType == 1 ||
                    notificationType == 2 || notificationType == 3)
                {
                    // Set first stores ShowIt and the global window. Clear then keeps ShowIt only
                    // when now lies inside that window, and otherwise writes DontShowIt. Example:
                    // with a window from 08:00 to 17:00 today, Never is shown at 09:00 but not at
                    // 18:00. An empty window never shows it.
                    AccessShowNeverSetting(LocalNotificationSettingType.Set, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime);
                    notificationBuilder.AddAction(Resource.Drawable.yes, AppResources.Yes, YesIntent);
                    notificationBuilder.AddAction(Resource.Drawable.no, AppResources.No, NoIntent);                  
                    if (AccessShowNeverSetting(LocalNotificationSettingType.Clear, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime) == (int)LocalNotificationSetting.ShowIt)
                    {
                        notificationBuilder.AddAction(Resource.Drawable.no, AppResources.BeaconNeverTrigger, NeverIntent);
                    }
                    // Starts the 10 minute expiry that the Yes branch checks. Only question
                    // notifications set it.
                    editor.PutString("BeaconTriggerTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                    editor.Apply();
                } else
				{
                    notificationBuilder.AddAction(Resource.Drawable.yes, AppResources.OK, OkIntent);
                    if (ContentText.CompareTo(AppResources.BeaconUploadPunchFailed) == 0)
                    {
                        notificationBuilder.AddAction(Resource.Drawable.retry, AppResources.Retry, RetryIntent);
                    }
                }                
                // The beacon fields, type and message are copied into preferences on every build,
                // so they describe the most recently built notification. Each Put is applied
                // separately.
                editor.PutString("BeaconNotificationUUID", GeofenceService.CurrentBeacon.UUID);
                editor.Apply();
                editor.PutString("BeaconNotificationMajor", GeofenceService.CurrentBeacon.Major);
                editor.Apply();
                editor.PutString("BeaconNotificationFunction", GeofenceService.CurrentBeacon.Function);
                editor.Apply();
                editor.PutString("BeaconNotificationGroup", GeofenceService.CurrentBeacon.Group);
                editor.Apply();
                editor.PutString("BeaconNotificationGroupValue", GeofenceService.CurrentBeacon.GroupValue);
                editor.Apply();
                editor.PutInt("BeaconNotificationType", notificationType);
                editor.Apply();
                editor.PutString("BeaconNotificationMessage", ContentText);
                editor.Apply();

                // The fixed activation message is shown silently. Every other text gets the
                // default notification sound and a vibration pattern.
                if (ContentText.CompareTo("FenteRio is activated for beacon punch.") != 0)
                {
                    // The vibration array alternates wait and vibrate durations in milliseconds: 1
                    // s wait, 1 s buzz, 1 s wait, 1 s buzz, 1 s wait. On Android 8.0 and later,
                    // sound and vibration come from the channel instead. AutoCancel removes the
                    // notification when it is tapped.
                    notificationBuilder
                            .SetColor(notificationColor)
                            .SetVisibility(NotificationVisibility.Public)
                            .SetUsesChronometer(false)
                            .SetContentIntent(CreateContentIntent())
                            .SetDeleteIntent(CreateDeleteIntent())
                            .SetAutoCancel(true)
                            .SetContentTitle(ContentTitle)
                            .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                            .SetVibrate(new long[] { 1000, 1000, 1000, 1000, 1000 })
                            .SetContentText(ContentText);
                }
                else
                {
                    notificationBuilder
                            .SetColor(notificationColor)
                            .SetVisibility(NotificationVisibility.Public)
                            .SetUsesChronometer(false)
                            .SetContentIntent(CreateContentIntent())
                            .SetDeleteIntent(CreateDeleteIntent())
                            .SetAutoCancel(true)
                            .SetContentTitle(ContentTitle)
                            .SetContentText(ContentText);
                }

                ret = notificationBuilder.Build();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }           
            return ret;
        }

        /// <summary>
        /// Manages whether the Never button may be shown, using three stored values: the
        /// BeaconNeverNotification flag and a start and an end time string. Type selects the
        /// operation. Access and Clear return a flag; Set, ClearAll and any exception return 0.
        /// </summary>
        public static int AccessShowNeverSetting(int Type, string BeaconShowNeverInNotificationStartTime, string BeaconShowNeverInNotificationEndTime)
        {
            int Ret = 0;
            var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
            var editor = prefs.Edit();


            try
            {
                bool WithinPeriod = false;
                // Undefined is the default before any flag has been stored.
                int BeaconNeverNotification = prefs.GetInt("BeaconNeverNotification", (int)LocalNotificationSetting.Undefined);
                string BeaconShowNeverInNotificationStartTime1 = prefs.GetString("BeaconShowNeverInNotificationStartTime", "");
                string BeaconShowNeverInNotificationEndTime1 = prefs.GetString("BeaconShowNeverInNotificationEndTime", "");
                if (BeaconShowNeverInNotificationStartTime1 != null && BeaconShowNeverInNotificationEndTime1 != null)
                {
                    // The arguments are copied into the static globals here, before any branch
                    // runs, so Set below reads back the values just passed in.
                    GlobalBeaconShowNeverInNotificationStartTime = BeaconShowNeverInNotificationStartTime;
                    GlobalBeaconShowNeverInNotificationEndTime = BeaconShowNeverInNotificationEndTime;
                    // The time is inside the window only when both strings are non-empty and now
                    // lies between them, inclusive. Convert.ToDateTime uses the current culture,
                    // and an unparsable string throws into the catch, returning 0.
                    if (BeaconShowNeverInNotificationStartTime1.Length > 0 && BeaconShowNeverInNotificationEndTime1.Length > 0 && 
                        DateTime.Now >= Convert.ToDateTime(BeaconShowNeverInNotificationStartTime1) && 
                        DateTime.Now <= Convert.ToDateTime(BeaconShowNeverInNotificationEndTime1))
                    {
                        WithinPeriod = true;
                    }
                }
                
                // Access only reads: outside the window it reports DontShowIt, and inside it
                // reports the stored flag.
                if (Type == LocalNotificationSettingType.Access)
                {
                    if (!WithinPeriod)
                    {
                        Ret = (int)LocalNotificationSetting.DontShowIt;
                    } else
                    {
                        Ret = BeaconNeverNotification;
                    }
                } else if (Type == LocalNotificationSettingType.Clear)
                {
                    // Clear refreshes an expired window. Outside it, the flag is reset to
                    // DontShowIt and the passed start and end become the stored window. Inside it,
                    // the stored flag is returned unchanged.
                    if (!WithinPeriod)
                    {
                        editor.PutInt("BeaconNeverNotification", (int)LocalNotificationSetting.DontShowIt);
                        editor.Apply();
                        editor.PutString("BeaconShowNeverInNotificationStartTime", BeaconShowNeverInNotificationStartTime);
                        editor.Apply();
                        editor.PutString("BeaconShowNeverInNotificationEndTime", BeaconShowNeverInNotificationEndTime);
                        editor.Apply();
                        BeaconNeverNotification = (int)LocalNotificationSetting.DontShowIt;
                    }
                    Ret = BeaconNeverNotification;
                } else if (Type == LocalNotificationSettingType.Set)
                {
                    // Set ignores its arguments in favor of the globals, stores ShowIt, and writes
                    // the globals as the new window.
                    BeaconShowNeverInNotificationStartTime = GlobalBeaconShowNeverInNotificationStartTime;
                    BeaconShowNeverInNotificationEndTime = GlobalBeaconShowNeverInNotificationEndTime;
                    editor.PutInt("BeaconNeverNotification", (int)LocalNotificationSetting.ShowIt);
                    editor.Apply();
                    editor.PutString("BeaconShowNeverInNotificationStartTime", BeaconShowNeverInNotificationStartTime);
                    editor.Apply();
                    editor.PutString("BeaconShowNeverInNotificationEndTime", BeaconShowNeverInNotificationEndTime);
                    editor.Apply();
                }
                else if (Type == LocalNotificationSettingType.ClearAll)
                {
                    // ClearAll only stores NeverShowIt and leaves the window as it was.
                    editor.PutInt("BeaconNeverNotification", (int)LocalNotificationSetting.NeverShowIt);
                    editor.Apply();                   
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }                                               
            return Ret;
        }

        /// <summary>
        /// Posts one automatic punch for the beacon given by uuid and Major and returns the
        /// server's DataResponse. The do-while(false) block lets a missing credential break
        /// straight to the return with the Exception code. A rejected token is refreshed. Any
        /// result other than success or a lockout triggers one call to AutoPostPunchAgain, and if
        /// that also fails the failed-upload notification is shown.
        /// </summary>
        public static async Task<DataResponse<T>> AutoPostPunch<T>(string uuid, string Major, string IsTransfer, string IsAutoTransfer,
                                          string PunchType, string Groups, string PunchDate, bool isSendNotification = true)
        {
            DataResponse<T> response = new DataResponse<T>();
            try
            {
                var client = new HttpClient();
                string uri = "https://";                 
                string RelativeVirtualPath = "DorneniaServices";
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                string AuthToken = prefs.GetString("uAuthToken", "");
                string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
                string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
                string cCID = prefs.GetString("cCID", "");
                string EmployeeKeySeq = prefs.GetString("EmployeeSeq", "");
                string SiteCode = prefs.GetString("SiteCode", "");
                String CurrentLocation = "";
                string EmployeeKeyType = prefs.GetString("EmployeeKeyType", "");
                String clockdata = "";
                do
                {
                    try
                    {
                        // The location is refreshed first. If that fails or yields nothing, the
                        // GPS parameter is sent empty.
                        await GeofenceService.self.GetCurrentLocation();
                        if (GeofenceService.CurrentLocation.Length > 0)
                        {
                            CurrentLocation = GeofenceService.CurrentLocation;
                        }
                    } catch (Exception ex)
                    {
                        Tool.PostError(ex);
                    }

                    // The token, host header, sub header and employee sequence must all be
                    // non-empty. cCID and SiteCode are not checked.
                    if (AuthToken == null || WebApiUriHeader == null || WebApiUriSubHeader == null || EmployeeKeySeq == null ||
                        AuthToken.Length <= 0 || WebApiUriHeader.Length <= 0 || WebApiUriSubHeader.Length <= 0 || EmployeeKeySeq.Length <= 0)
                    {
                        response._errorCode = ErrorCodes.Exception;
                        break;
                    }

                    // A header of exactly sta switches the scheme to plain http and replaces the
                    // header with a fixed service host prefix.
                    if (WebApiUriHeader.CompareTo("sta") == 0)
                    {
                        uri = "http://";
                        WebApiUriHeader = "sta-services";
                        RelativeVirtualPath = "DorneniaServices";
                    }

                    string EnvironmentCode = "timeservice.example";
                    // A header containing preview5k also uses http, and switches to a different
                    // environment domain.
                    if (WebApiUriHeader.Contains("preview5k"))
                    {
                        uri = "http://";
                        EnvironmentCode = "previewservice.example";
                    }

                    // A supplied PunchDate marks the punch with T in the first PunchException
                    // position. Without one, all five flags are F.
                    if (PunchDate.Length > 0)
                    {
                        uri = uri + WebApiUriHeader + "." + EnvironmentCode + "/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID + "/Punch/AutoPostPunch?" +
                                  "EmployeeSeq=" + EmployeeKeySeq + "&AdditionalIdNumbers=" + "&IsTransfer=" + IsTransfer +
                                  "&IsAutoTransfer=" + IsAutoTransfer + "&SiteCode=" + SiteCode + "&PunchType=" + PunchType +
                                  "&Groups=" + Groups + "&PunchDate=" + PunchDate + "&GPS=" + CurrentLocation + "&MealLockoutEnabled=" +
                                  "&EmployeeKeyType=" + EmployeeKeyType +
                                  "&PunchException=T,F,F,F,F" +
                                  "&isSendNotification=" + isSendNotification;
                    }
                    else
                    {
                        uri = uri + WebApiUriHeader + "." + EnvironmentCode + "/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID + "/Punch/AutoPostPunch?" +
                                  "EmployeeSeq=" + EmployeeKeySeq + "&AdditionalIdNumbers=" + "&IsTransfer=" + IsTransfer +
                                  "&IsAutoTransfer=" + IsAutoTransfer + "&SiteCode=" + SiteCode + "&PunchType=" + PunchType +
                                  "&Groups=" + Groups + "&PunchDate=" + PunchDate + "&GPS=" + CurrentLocation + "&MealLockoutEnabled=" +
                                  "&EmployeeKeyType=" + EmployeeKeyType +
                                  "&PunchException=F,F,F,F,F" +
                                  "&isSendNotification=" + isSendNotification;
                    }
                                 
                    // The body is a JSON array of two strings, UUID=... and MajorID=..., not an
                    // object. The token travels as an AuthToken content header.
                    string jsonString = JsonConvert.SerializeObject(new[] { "UUID=" + uuid, "MajorID=" + Major });
                    HttpContent content = new StringContent(jsonString);
                    content.Headers.Add("AuthToken", AuthToken);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    await GeofenceService.SaveTextAsync("LogFile", "UploadPunch Post");
                    client.Timeout = TimeSpan.FromSeconds(10);

                    var clockResponse = await client.PostAsync(FenteRio.DataAccess.DataContext.ApplyServerUriSetting(uri), content);
                    if (clockResponse.IsSuccessStatusCode)
                    {
                        clockdata = await clockResponse.Content.ReadAsStringAsync();
                        if (clockdata != null && clockdata.Length > 0)
                        {
                            response = JsonConvert.DeserializeObject<DataResponse<T>>(clockdata);
                            if (response != null)
                            {
                                if (response._errorCode == ErrorCodes.Successful)
                                {
                                    await GeofenceService.SaveTextAsync("LogFile", "UploadPunch Success");
                                    try
                                    {
                                        // On success, the punch time is cut from the raw JSON. It
                                        // takes 26 characters after the first " - ", cuts them one
                                        // character before the first comma, and keeps the result
                                        // in _errorDescription only if DateTime.TryParse accepts
                                        // it. Example: 9:15:00 AM", after the marker yields
                                        // 9:15:00 AM, the minus one dropping the closing quote.
                                        // Fewer than 26 characters after the marker throw and are
                                        // ignored.
                                        int index = clockdata.IndexOf(" - ");
                                        if (index > 0)
                                        {
                                            string PunchTime = clockdata.Substring(index + 3, 26);
                                            int index1 = PunchTime.IndexOf(",");
                                            if (index1 > 0)
                                            {
                                                PunchTime = PunchTime.Substring(0, index1 - 1);
                                                if (DateTime.TryParse(PunchTime, out DateTime TPunchTime))
                                                {
                                                    response._errorDescription = PunchTime;
                                                }
                                            }
                                        }
                                    } catch (Exception)
                                    {
                                    }
                                } else if (response._errorCode == ErrorCodes.AccessFailed || response._errorCode == ErrorCodes.InvalidToken)
                                {
                                    // A rejected token is refreshed using Major, and on success
                                    // the new token is saved. The code is still not success, so
                                    // the retry below runs, and it uses the new token because
                                    // AutoPostPunchAgain reads the token from preferences.
                                    await GeofenceService.SaveTextAsync("LogFile", "UploadPunchErrorAuthToken=" + response._errorCode.ToString() + "-" + response._errorDescription);
                                    var ret = await RefreshAuthToken(Major);
                                    if (ret != null)
                                    {
                                        if (ret._errorCode == ErrorCodes.Successful)
                                        {
                                            var editor = prefs.Edit();
                                            editor.PutString("uAuthToken", ret.Data);
                                            editor.Apply();
                                            clockdata = null;
                                        }
                                    }
                                } else if (response._errorCode == ErrorCodes.EmployeeLockout)
                                {
                                    // Lockouts are only logged. They count as handled here and in
                                    // OnReceive, so no retry follows.
                                    await GeofenceService.SaveTextAsync("LogFile", "UploadPunch EMPLOYEE_LOCKOUT");
                                }
                                else if (response._errorCode == ErrorCodes.MealLockout)
                                {
                                    await GeofenceService.SaveTextAsync("LogFile", "UploadPunch MEAL_LOCKOUT");
                                }
                                else
                                {
                                    clockdata = null;
                                }
                            }
                        }
                    }
                    else
                        await GeofenceService.SaveTextAsync("LogFile", "UploadPunchError=" + response._errorCode.ToString() + "-" + response._errorDescription);

                    if (response._errorCode != ErrorCodes.Successful && response._errorCode != ErrorCodes.EmployeeLockout && response._errorCode != ErrorCodes.MealLockout)
                    {
                        response = await AutoPostPunchAgain<T>(uuid, Major, IsTransfer, IsAutoTransfer, PunchType, Groups, PunchDate, isSendNotification);
                        if (response._errorCode != ErrorCodes.Successful)
                        {
                            GeofenceService.ShowUploadPunchFailedNotification((int)UploadPunchErrorMessage.UploadPunchFailed);
                        }
                    }
                }
                while (false);
            } catch (Exception ex)
            {
                // Any exception, including one from the retry, is logged and turned into the
                // Exception code. The failed-upload notification is not shown on this path.
                await GeofenceService.SaveTextAsync("LogFile", "UploadPunch Exception=" + ex.Message);
                Tool.PostError(ex);
                response._errorCode = ErrorCodes.Exception;
            }

            return response;
        }

        /// <summary>
        /// Second and final attempt with the same parameters. It re-reads the token so a refreshed
        /// one is used and does not refresh again. It returns the parsed response only on success;
        /// every other outcome returns the Exception code.
        /// </summary>
        public static async Task<DataResponse<T>> AutoPostPunchAgain<T>(string uuid, string Major, string IsTransfer, string IsAutoTransfer,
                                                        string PunchType, string Groups, string PunchDate, bool isSendNotification = true)
		{
			DataResponse<T> response = new DataResponse<T>();
            try
            {
                var client = new HttpClient();
                string uri = "https://";
                string RelativeVirtualPath = "DorneniaServices";
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                string AuthToken = prefs.GetString("uAuthToken", "");
                string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
                string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
                string cCID = prefs.GetString("cCID", "");
                string EmployeeKeySeq = prefs.GetString("EmployeeSeq", "");
                string SiteCode = prefs.GetString("SiteCode", "");
                String CurrentLocation = "";
                string EmployeeKeyType = prefs.GetString("EmployeeKeyType", "");
                // The same four credentials as the first attempt must be non-empty. Otherwise the
                // method goes straight to the Exception code.
                if (AuthToken != null && WebApiUriHeader != null && WebApiUriSubHeader != null && EmployeeKeySeq != null &&
                    AuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && EmployeeKeySeq.Length > 0)
                {
                    if (WebApiUriHeader.CompareTo("sta") == 0)
                    {
                        uri = "http://";
                        WebApiUriHeader = "sta-services";
                        RelativeVirtualPath = "DorneniaServices";
                    }
                    try
                    {
                        await GeofenceService.self.GetCurrentLocation();
                        if (GeofenceService.CurrentLocation.Length > 0)
                        {
                            CurrentLocation = GeofenceService.CurrentLocation;
                        }
                    }
                    catch (Exception ex)
                    {
                        Tool.PostError(ex);
                    }

                    if (PunchDate.Length > 0)
                    {
                        uri = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID + "/Punch/AutoPostPunch?" +
                                  "EmployeeSeq=" + EmployeeKeySeq + "&AdditionalIdNumbers=" + "&IsTransfer=" + IsTransfer +
                                  "&IsAutoTransfer=" + IsAutoTransfer + "&SiteCode=" + SiteCode + "&PunchType=" + PunchType +
                                  "&Groups=" + Groups + "&PunchDate=" + PunchDate + "&GPS=" + CurrentLocation + "&MealLockoutEnabled=" +
                                  "&EmployeeKeyType=" + EmployeeKeyType +
                                  "&PunchException=T,F,F,F,F" +
                                  "&isSendNotification=" + isSendNotification;
                    }
                    else
                    {
                        uri = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID + "/Punch/AutoPostPunch?" +
                                  "EmployeeSeq=" + EmployeeKeySeq + "&AdditionalIdNumbers=" + "&IsTransfer=" + IsTransfer +
                                  "&IsAutoTransfer=" + IsAutoTransfer + "&SiteCode=" + SiteCode + "&PunchType=" + PunchType +
                                  "&Groups=" + Groups + "&PunchDate=" + PunchDate + "&GPS=" + CurrentLocation + "&MealLockoutEnabled=" +
                                  "&EmployeeKeyType=" + EmployeeKeyType +
                                  "&PunchException=F,F,F,F,F" +
                                  "&isSendNotification=" + isSendNotification;
                    }
                    string jsonString = JsonConvert.SerializeObject(new[] { "UUID=" + uuid, "MajorID=" + Major });
                    HttpContent content = new StringContent(jsonString);
                    content.Headers.Add("AuthToken", AuthToken);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    client.Timeout = TimeSpan.FromSeconds(10);

                    var clockResponse = await client.PostAsync(FenteRio.DataAccess.DataContext.ApplyServerUriSetting(uri), content);
                    if (clockResponse.IsSuccessStatusCode)
                    {
                        var clockdata = await clockResponse.Content.ReadAsStringAsync();
                        if (clockdata != null && clockdata.Length > 0)
                        {
                            response = JsonConvert.DeserializeObject<DataResponse<T>>(clockdata);
                            if (response != null && response._errorCode == ErrorCodes.Successful)
                            {                                
                                await GeofenceService.SaveTextAsync("LogFile", "UploadPunchAgain Success");
                                try
                                {
                                    // Same punch-time extraction as in AutoPostPunch. Failures are
                                    // ignored and leave _errorDescription as the server sent it.
                                    int index = clockdata.IndexOf(" - ");
                                    if (index > 0)
                                    {
                                        string PunchTime = clockdata.Substring(index + 3, 26);
                                        int index1 = PunchTime.IndexOf(",");
                                        if (index1 > 0)
                                        {
                                            PunchTime = PunchTime.Substring(0, index1 - 1);
                                            if (DateTime.TryParse(PunchTime, out DateTime TPunchTime))
                                            {
                                                response._errorDescription = PunchTime;
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                return response;
                            }
                        }
                    }
                }
			} catch (Exception ex)
            {
                // Logs the code of whatever response existed before the failure.
                await GeofenceService.SaveTextAsync("LogFile", "UploadPunchAgainError=" + response._errorCode.ToString() + "-" + response._errorDescription);
				Tool.PostError(ex);
			}
            response._errorCode = ErrorCodes.Exception;
            return response;
		}

        /// <summary>
        /// Requests a new auth token for the stored device and login. Major is sent as the Password
        /// field, and IsUser is true only when the stored text is exactly true. Returns the parsed
        /// response, whose Data holds the token, only when its code is success; otherwise it
        /// returns the Exception code. Callers store the token.
        /// </summary>
        public static async Task<DataResponse<string>> RefreshAuthToken(string Major)
        {
            var response = new DataResponse<string>();
            try
            {
                var client = new HttpClient();
                string uri = "https://";                
                string RelativeVirtualPath = "DorneniaServices";
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                string EncryptValue = "00000000-0000-0000-0000-000000000000";
                string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
                string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
                string cCID = prefs.GetString("cCID", "");
                string DeviceID = prefs.GetString("DeviceID", "");
                string LoginName = prefs.GetString("Login", "");
                string clientId1 = prefs.GetString("IsUser", "");
                bool IsUser = false;
                if (clientId1.CompareTo("true") == 0)
                {
                    IsUser = true;
                }

                // DeviceID and Login must be non-empty. A missing IsUser counts as false.
                if (EncryptValue != null && WebApiUriHeader != null && WebApiUriSubHeader != null && DeviceID != null && LoginName != null &&
                    EncryptValue.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && DeviceID.Length > 0 && LoginName.Length > 0)
                {
                    if (WebApiUriHeader.CompareTo("sta") == 0)
                    {
                        uri = "http://";
                        WebApiUriHeader = "sta-services";
                        RelativeVirtualPath = "DorneniaServices";                        
                    }

                    uri = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID +
                    "/MobileAuthentication/RefreshAuthToken?" + "isBeacon=true";

                    var data = new AuthPostObject() { DeviceID = DeviceID, Login = LoginName, Password = Major, IsUser = IsUser };
                    var jsondata = JsonConvert.SerializeObject(data);
                    HttpContent content = new StringContent(jsondata);
                    // The header carries EncryptValue rather than the stored token, so this
                    // request does not use the token being replaced.
                    content.Headers.Add("AuthToken", EncryptValue);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    client.Timeout = TimeSpan.FromSeconds(10);

                    var authResponse = await client.PostAsync(FenteRio.DataAccess.DataContext.ApplyServerUriSetting(uri), content);
                    if (authResponse.IsSuccessStatusCode)
                    {
                        string authdata = await authResponse.Content.ReadAsStringAsync();
                        if (authdata != "")
                        {
                            response = JsonConvert.DeserializeObject<DataResponse<string>>(authdata);
                            if (response._errorCode == ErrorCodes.Successful)
                            {                                
                                return response;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            response._errorCode = ErrorCodes.Exception;
            return response;
        }

        /// <summary>
        /// Fetches the timesheet detail for the current pay period, sending today's date as
        /// LastPunchDate. Only a parsed response with a non-success code leads to the second
        /// attempt, after a token refresh when the code is AccessFailed or InvalidToken. HTTP
        /// failures, empty bodies and exceptions return the Exception code directly.
        /// </summary>
        public static async Task<DataResponseList<T>> CheckLastPunch<T>(string Major)
		{
            DataResponseList<T> AllPunchData = new DataResponseList<T>();
			try
			{
				var client = new HttpClient();
                string uri = "https://";                
				string RelativeVirtualPath = "DorneniaServices";
				var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
				string AuthToken = prefs.GetString("uAuthToken", "");
				string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
				string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
				string cCID = prefs.GetString("cCID", "");
				string AccessSeq = prefs.GetString("AccessSeq", "");
				string EmployeeKeySeq = prefs.GetString("EmployeeSeq", ""); 

				// This request checks AccessSeq instead of EmployeeSeq. EmployeeSeq is still sent
				// and may be empty.
				if (AuthToken != null && WebApiUriHeader != null && WebApiUriSubHeader != null && AccessSeq != null &&
					AuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && AccessSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						uri = "http://";
						WebApiUriHeader = "sta-services";
						RelativeVirtualPath = "DorneniaServices";
					}
                    // DateTime.Now.Date drops the time of day, so the value always ends in
                    // 00:00:00; a call at 15:42 sends today's date with 00:00:00.
                    var lastPunchDate = DateTime.Now.Date.ToString("MM/dd/yyyy HH:mm:ss");
					uri = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + 
						cCID + "/TimesheetDetail/GetTimesheetDetail?" + "AccessSeq=" + AccessSeq +
                        "&EmployeeSeq=" + EmployeeKeySeq + "&PayPeriod=CURRENT&LastPunchDate=" + lastPunchDate;
					var request = new HttpRequestMessage(HttpMethod.Get, uri);
					// Unlike the POST helpers, the token goes in the request headers of a GET.
					request.Headers.Add("AuthToken", AuthToken);
					client.Timeout = TimeSpan.FromSeconds(10);

					var authResponse = await client.SendAsync(request);
					if (authResponse.IsSuccessStatusCode)
					{
						string CheckLastPunchResult = await authResponse.Content.ReadAsStringAsync();
						if (CheckLastPunchResult != null && CheckLastPunchResult.Length > 0)
						{
							AllPunchData = JsonConvert.DeserializeObject<DataResponseList<T>>(CheckLastPunchResult);
							if (AllPunchData != null)
							{
                                if (AllPunchData._errorCode == ErrorCodes.Successful)
                                {
                                    await GeofenceService.SaveTextAsync("LogFile", "CheckLastPunch Success");
                                    return AllPunchData;
                                } else if (AllPunchData._errorCode == ErrorCodes.AccessFailed || AllPunchData._errorCode == ErrorCodes.InvalidToken)
                                {
                                    await GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchErrorAuthToken=" + AllPunchData._errorCode.ToString() + "-" + AllPunchData._errorDescription);
                                    var ret = await RefreshAuthToken(Major);
                                    if (ret != null)
                                    {
                                        if (ret._errorCode == ErrorCodes.Successful)
                                        {
                                            var editor = prefs.Edit();
                                            editor.PutString("uAuthToken", ret.Data);
                                            editor.Apply();
                                        } else
                                        {
                                            await GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchRefreshAuthToken=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                                        }
                                    }
                                }
                                else
                                {
                                    await GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchError=" + AllPunchData._errorCode.ToString() + "-" + AllPunchData._errorDescription);
                                }
                                // The retry runs after both an auth error and any other error
                                // code. If the retry is not successful, the code falls through to
                                // return the Exception code.
                                var data = await CheckLastPunchAgain<T>(Major);
								if (data._errorCode == ErrorCodes.Successful)
								{
									return data;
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
            AllPunchData._errorCode = ErrorCodes.Exception;
            return AllPunchData;
		}

        /// <summary>
        /// Second attempt of the timesheet request, using the token re-read from preferences.
        /// Success returns the data, anything else returns the Exception code, and no further
        /// refresh or retry happens.
        /// </summary>
        public static async Task<DataResponseList<T>> CheckLastPunchAgain<T>(string Major)
        {
            DataResponseList<T> AllPunchData = new DataResponseList<T>();
			try
			{
				var client = new HttpClient();
                string uri = "https://";                
				string RelativeVirtualPath = "DorneniaServices";
				var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
				string AuthToken = prefs.GetString("uAuthToken", "");
				string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
				string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
				string cCID = prefs.GetString("cCID", "");
				string AccessSeq = prefs.GetString("AccessSeq", "");
				string EmployeeKeySeq = prefs.GetString("EmployeeSeq", ""); 

				if (AuthToken != null && WebApiUriHeader != null && WebApiUriSubHeader != null && AccessSeq != null &&
					AuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && AccessSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						uri = "http://";
						WebApiUriHeader = "sta-services";
						RelativeVirtualPath = "DorneniaServices";
					}
                    var lastPunchDate = DateTime.Now.Date.ToString("MM/dd/yyyy HH:mm:ss");
					uri = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID + "/TimesheetDetail/" +
						   "GetTimesheetDetail?" + "AccessSeq=" + AccessSeq + "&EmployeeSeq=" + EmployeeKeySeq + "&PayPeriod=CURRENT&LastPunchDate=" + lastPunchDate;
					var request = new HttpRequestMessage(HttpMethod.Get, uri);
					request.Headers.Add("AuthToken", AuthToken);
					client.Timeout = TimeSpan.FromSeconds(10);

					var authResponse = await client.SendAsync(request);
					if (authResponse.IsSuccessStatusCode)
					{
						string CheckLastPunchResult = await authResponse.Content.ReadAsStringAsync();
						if (CheckLastPunchResult != null && CheckLastPunchResult.Length > 0)
						{
							AllPunchData = JsonConvert.DeserializeObject<DataResponseList<T>>(CheckLastPunchResult);
							if (AllPunchData != null && AllPunchData._errorCode == ErrorCodes.Successful)
							{
                                await GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchAgain Success");
                                return AllPunchData;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				await GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchErrorAgain=" + AllPunchData._errorCode.ToString() + "-" + AllPunchData._errorDescription);
				Tool.PostError(ex);
			}
			AllPunchData._errorCode = ErrorCodes.Exception;
			return AllPunchData;
		}
		        
		/// <summary>
		/// Fetches the employee's schedules between startDate and endDate, including group data.
		/// Success is returned directly, an auth error refreshes the token, and any non-success
		/// code gets one call to GetSchedulesByEmployeeAgain. Other failures return the Exception
		/// code.
		/// </summary>
		public static async Task<DataResponseList<T>> GetSchedulesByEmployee<T>(string Major, DateTime startDate, DateTime endDate)
		{
			DataResponseList<T> ret = new DataResponseList<T>();
			try
			{
				var client = new HttpClient();
                string uri = "https://";
				string RelativeVirtualPath = "DorneniaServices";
				var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
				string AuthToken = prefs.GetString("uAuthToken", "");
				string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
				string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
				string cCID = prefs.GetString("cCID", "");
				string EmployeeKeySeq = prefs.GetString("EmployeeSeq", ""); 
                string StartDate = "";
                string EndDate = "";
                // Both bounds keep their time of day and use the MM/dd/yyyy HH:mm:ss pattern.
                StartDate = startDate.ToString("MM/dd/yyyy HH:mm:ss");
                EndDate = endDate.ToString("MM/dd/yyyy HH:mm:ss");
               
                if (AuthToken != null && WebApiUriHeader != null && WebApiUriSubHeader != null && EmployeeKeySeq != null &&
					AuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && EmployeeKeySeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						uri = "http://";
						WebApiUriHeader = "sta-services";
						RelativeVirtualPath = "DorneniaServices";
					}
					string GetSchedulesByEmployeeUrl = "";
					GetSchedulesByEmployeeUrl = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID + "/Schedule/GetSchedulesByEmployee?" +
						"StartDate=" + StartDate + "&EndDate=" + EndDate + "&EmployeeSeq=" + EmployeeKeySeq +
						"&WithGroup=True";
					var GetSchedulesByEmployeeRequest = new HttpRequestMessage(HttpMethod.Get, GetSchedulesByEmployeeUrl);
					GetSchedulesByEmployeeRequest.Headers.Add("AuthToken", AuthToken);
					client.Timeout = TimeSpan.FromSeconds(10);

					var authResponse = await client.SendAsync(GetSchedulesByEmployeeRequest);
					if (authResponse.IsSuccessStatusCode)
					{
						string GetSchedulesByEmployeeResult = await authResponse.Content.ReadAsStringAsync();
						if (GetSchedulesByEmployeeResult != null && GetSchedulesByEmployeeResult.Length > 0)
						{
							ret = JsonConvert.DeserializeObject<DataResponseList<T>>(GetSchedulesByEmployeeResult);
							if (ret != null)
							{
								if (ret._errorCode == ErrorCodes.Successful)
								{
                                    await GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployee Success");
                                    return ret;
								}
                                else if (ret._errorCode == ErrorCodes.AccessFailed || ret._errorCode == ErrorCodes.InvalidToken)
                                {
                                    await GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeErrorAuthToken=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                                    var data = await RefreshAuthToken(Major);
                                    if (data != null)
                                    {
                                        if (data._errorCode == ErrorCodes.Successful)
                                        {
                                            var editor = prefs.Edit();
                                            editor.PutString("uAuthToken", data.Data);
                                            editor.Apply();
                                        }
                                        else
                                        {
                                            await GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeErrorRefreshAuthToken=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                                        }
                                    }
                                }
                                else
                                {
                                    await GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeError=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                                }
                                var retAgain = await GetSchedulesByEmployeeAgain<T>(Major, startDate, endDate);
								if (retAgain._errorCode == ErrorCodes.Successful)
								{
									return retAgain;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				await GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeError=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
				Tool.PostError(ex);
			}
			ret._errorCode = ErrorCodes.Exception;
			return ret;
		}

		/// <summary>
		/// Repeats the schedule request once with the currently stored token and returns the data
		/// only on success.
		/// </summary>
		public static async Task<DataResponseList<T>> GetSchedulesByEmployeeAgain<T>(string Major, DateTime startDate, DateTime endDate)
		{
			DataResponseList<T> ret = new DataResponseList<T>();
			try
			{
				var client = new HttpClient();
                string uri = "https://";                
				string RelativeVirtualPath = "DorneniaServices";
				var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
				string AuthToken = prefs.GetString("uAuthToken", "");
				string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
				string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
				string cCID = prefs.GetString("cCID", "");
				string EmployeeKeySeq = prefs.GetString("EmployeeSeq", ""); 
				string StartDate = "";
                string EndDate = "";
                StartDate = startDate.ToString("MM/dd/yyyy HH:mm:ss");
                EndDate = endDate.ToString("MM/dd/yyyy HH:mm:ss");

                if (AuthToken != null && WebApiUriHeader != null && WebApiUriSubHeader != null && EmployeeKeySeq != null &&
					AuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && EmployeeKeySeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						uri = "http://";
						WebApiUriHeader = "sta-services";
						RelativeVirtualPath = "DorneniaServices";
					}
					string GetSchedulesByEmployeeUrl = "";
					GetSchedulesByEmployeeUrl = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" + cCID + "/Schedule/GetSchedulesByEmployee?" +
						"StartDate=" + StartDate + "&EndDate=" + EndDate + "&EmployeeSeq=" + EmployeeKeySeq +
						"&WithGroup=True";
					var GetSchedulesByEmployeeRequest = new HttpRequestMessage(HttpMethod.Get, GetSchedulesByEmployeeUrl);
					GetSchedulesByEmployeeRequest.Headers.Add("AuthToken", AuthToken);
					client.Timeout = TimeSpan.FromSeconds(10);

					var authResponse = await client.SendAsync(GetSchedulesByEmployeeRequest);
					if (authResponse.IsSuccessStatusCode)
					{
						string GetSchedulesByEmployeeResult = await authResponse.Content.ReadAsStringAsync();
						if (GetSchedulesByEmployeeResult != null && GetSchedulesByEmployeeResult.Length > 0)
						{
							ret = JsonConvert.DeserializeObject<DataResponseList<T>>(GetSchedulesByEmployeeResult);
							if (ret != null && ret._errorCode == ErrorCodes.Successful)
								return ret;
						}
					}
				}
			}
			catch (Exception ex)
			{
				await GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeAgainError=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
				Tool.PostError(ex);
			}
			ret._errorCode = ErrorCodes.Exception;
			return ret;
		}

        /// <summary>
        /// Reports the device position for the current beacon, or cell tower data when Major is
        /// empty, and returns null when the call is skipped. It skips when Major equals the one
        /// from the previous call, or when the ping server check fails. After an auth error it
        /// refreshes the token. After any non-success code it retries once through
        /// EmployeeLocationUpdateAgain with a fresh upload time.
        /// </summary>
        public static async Task<DataResponse<T>> EmployeeLocationUpdate<T>(string uuid, string Major, string CurrentLocation)
        {
            DataResponse<T> ret = new DataResponse<T>();
            try
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                var editor = prefs.Edit();
                ret = new DataResponse<T>();
                do
                {                   
                    try
                    {
                        if (Major.Length > 0)
                        {
                            // The new Major is stored before the comparison, so only consecutive
                            // calls with the same Major are skipped. Example: calls with 5, 5, 7,
                            // 5 post for the first, third and fourth. The default single space
                            // matches only a Major that is itself a space.
                            string LastMajor = prefs.GetString("EmployeeLocationUpdateLastMajor", " ");
                            editor.PutString("EmployeeLocationUpdateLastMajor", Major);
                            editor.Apply();
                            if (LastMajor != null && LastMajor.Length > 0 && LastMajor.CompareTo(Major) == 0)
                            {
                                // Callers must treat null as a skipped update.
                                return null;
                            }
                        }
                    } catch (Exception ex)
                    {
                        Tool.PostError(ex);
                    }                   
                    string uri = "https://";
                   
                    string RelativeVirtualPath = "DorneniaServices";
                    string AuthToken = prefs.GetString("uAuthToken", "");
                    string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
                    string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
                    string cCID = prefs.GetString("cCID", "");
                    string EmployeeKeySeq = prefs.GetString("EmployeeSeq", "");
                    string SiteCode = prefs.GetString("SiteCode", "");
                    string EmployeeKeyType = prefs.GetString("EmployeeKeyType", "");

                    String CellTowerTrackingInformation = "";
                    string[] TowerInformation = new string[] { "0", "", "", "", "", "" };
                    string PingUri = prefs.GetString("PingUri", "");
                    // When a ping address is configured and the check returns false, the update is
                    // skipped with null.
                    if (PingUri.Length > 0)
                    {
                        var data = await CheckUploadServer(PingUri);
                        if (data == false)
                        {
                            return null;
                        }
                    }

                    if (AuthToken != null && WebApiUriHeader != null && WebApiUriSubHeader != null && EmployeeKeySeq != null &&
                        AuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && EmployeeKeySeq.Length > 0)
                    {
                        if (WebApiUriHeader.CompareTo("sta") == 0)
                        {
                            uri = "http://";
                            WebApiUriHeader = "sta-services";
                            RelativeVirtualPath = "DorneniaServices";
                        }

                        // Cell tower data is collected only for updates without a beacon Major.
                        if (Major.Length == 0)
                        {
                            TowerInformation = await GetCellTowerData();
                            if (TowerInformation != null)
                            {
                                // A 0 in slot 0 means no tower was found, and the parameter stays
                                // empty. Otherwise all six slots are joined with commas and the
                                // final comma is removed. Example: 1,a,b,c,d with an empty sixth
                                // slot gives 1,a,b,c,d, keeping the separator before the empty
                                // slot.
                                if (TowerInformation[0].CompareTo("0") != 0)
                                {
                                    for (int ij = 0; ij < TowerInformation.Length; ij++)
                                    {
                                        CellTowerTrackingInformation = CellTowerTrackingInformation + TowerInformation[ij] + ",";
                                    }
                                    if (CellTowerTrackingInformation.Length > 1)
                                    {
                                        CellTowerTrackingInformation = CellTowerTrackingInformation.Substring(0, CellTowerTrackingInformation.Length - 1);
                                    }
                                }
                            }
                        }
                       
                        string EmployeeLocationUpdateUrl = "";
                        // The upload time is the local time now, in the fixed pattern.
                        EmployeeLocationUpdateUrl = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" +
                            cCID + "/Punch/EmployeeLocationUpdate?" + "EmployeeSeq=" + EmployeeKeySeq + "&UploadDateTime=" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss")
                            + "&GeoLocation=" + CurrentLocation + "&CellTower=" + CellTowerTrackingInformation;
                        string jsonString = JsonConvert.SerializeObject(new[] { "UUID=" + uuid, "MajorID=" + Major });
                        HttpContent content = new StringContent(jsonString);
                        content.Headers.Add("AuthToken", AuthToken);
                        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                        // Posts through the shared client with its 10 second timeout. This URL is
                        // not passed through ApplyServerUriSetting.
                        var authResponse = await EmployeeLocationUpdateClient.PostAsync(EmployeeLocationUpdateUrl, content);
                        if (authResponse.IsSuccessStatusCode)
                        {
                            var EmployeeLocationUpdatedata = await authResponse.Content.ReadAsStringAsync();
                            if (EmployeeLocationUpdatedata != null && EmployeeLocationUpdatedata.Length > 0)
                            {
                                ret = JsonConvert.DeserializeObject<DataResponse<T>>(EmployeeLocationUpdatedata);
                                if (ret != null)
                                {
                                    if (ret._errorCode == ErrorCodes.Successful)
                                    {                                        
                                        return ret;
                                    }
                                    else if (ret._errorCode == ErrorCodes.AccessFailed || ret._errorCode == ErrorCodes.InvalidToken)
                                    {
                                        await GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateErrorAuthToken=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                                        var data = await RefreshAuthToken(Major);
                                        if (data != null)
                                        {
                                            if (data._errorCode == ErrorCodes.Successful)
                                            {
                                                editor.PutString("uAuthToken", data.Data);
                                                editor.Apply();                                               
                                            }
                                            else
                                            {
                                                await GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateErrorRefreshAuthToken=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        await GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateError=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                                    }
                                    // The retry gets a newly formatted upload time and the same
                                    // tower text and ping address. Its result replaces ret.
                                    var retAgain = await EmployeeLocationUpdateAgain<T>(uuid, Major, CurrentLocation, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"), CellTowerTrackingInformation, PingUri);
                                    ret = retAgain;
                                    if (ret._errorCode == ErrorCodes.Successful)
                                    {
                                        return ret;
                                    }                                    
                                }
                            }
                        }
                    }
                }
                while (false);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            ret._errorCode = ErrorCodes.Exception;
            return ret;
        }

        /// <summary>
        /// Second attempt of the location update, using the caller's upload time and tower text and
        /// re-reading the token from preferences. Returns null when the ping check fails, the
        /// response on success, and the Exception code otherwise.
        /// </summary>
        public static async Task<DataResponse<T>> EmployeeLocationUpdateAgain<T>(string uuid,string Major, string CurrentLocation, string CurrentTime, string CellTower, string PingUri)
        {
            DataResponse<T> ret = new DataResponse<T>();
            try
            {
                do
                {                    
                    string uri = "https://";                   
                    string RelativeVirtualPath = "DorneniaServices";
                    var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                    string AuthToken = prefs.GetString("uAuthToken", "");
                    string WebApiUriHeader = prefs.GetString("WebApiUriHeader", "");
                    string WebApiUriSubHeader = prefs.GetString("WebApiUriSubHeader", "");
                    string cCID = prefs.GetString("cCID", "");
                    string EmployeeKeySeq = prefs.GetString("EmployeeSeq", "");
                    string SiteCode = prefs.GetString("SiteCode", "");
                    string EmployeeKeyType = prefs.GetString("EmployeeKeyType", "");

                    if (PingUri.Length > 0)
                    {
                        var data = await CheckUploadServer(PingUri);
                        if (data == false)
                        {
                            return null;
                        }
                    }

                    if (AuthToken != null && WebApiUriHeader != null && WebApiUriSubHeader != null && EmployeeKeySeq != null &&
                        AuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubHeader.Length > 0 && EmployeeKeySeq.Length > 0)
                    {
                        if (WebApiUriHeader.CompareTo("sta") == 0)
                        {
                            uri = "http://";
                            WebApiUriHeader = "sta-services";
                            RelativeVirtualPath = "DorneniaServices";
                        }
                        
                        string EmployeeLocationUpdateUrl = "";
                        EmployeeLocationUpdateUrl = uri + WebApiUriHeader + ".timeservice.example/" + RelativeVirtualPath + "/" + WebApiUriSubHeader + "/" +
                            cCID + "/Punch/EmployeeLocationUpdate?" + "EmployeeSeq=" + EmployeeKeySeq + "&UploadDateTime=" + CurrentTime
                            + "&GeoLocation=" + CurrentLocation + "&CellTower=" + CellTower;
                        string jsonString = JsonConvert.SerializeObject(new[] { "UUID=" + uuid, "MajorID=" + Major });
                        HttpContent content = new StringContent(jsonString);
                        content.Headers.Add("AuthToken", AuthToken);
                        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                        var authResponse = await EmployeeLocationUpdateClient.PostAsync(EmployeeLocationUpdateUrl, content);
                        if (authResponse.IsSuccessStatusCode)
                        {
                            var EmployeeLocationUpdatedata = await authResponse.Content.ReadAsStringAsync();
                            if (EmployeeLocationUpdatedata != null && EmployeeLocationUpdatedata.Length > 0)
                            {
                                ret = JsonConvert.DeserializeObject<DataResponse<T>>(EmployeeLocationUpdatedata);
                                if (ret != null)
                                {
                                    if (ret._errorCode == ErrorCodes.Successful)
                                    {                                        
                                        return ret;
                                    }                                    
                                }
                            }
                        }
                    }
                }
                while (false);
            }
            catch (Exception ex)
            {
                await GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateAgainError=" + ret._errorCode.ToString() + "-" + ret._errorDescription);
                Tool.PostError(ex);
            }
            ret._errorCode = ErrorCodes.Exception;
            return ret;
        }

        /// <summary>
        /// Decides whether the ping server may be used. It builds pingUri/ping.html, resolves the
        /// host of that URI, and extracts the host from pingUri itself. When the device has a
        /// network, it resolves that host again and returns the result of comparing the first
        /// addresses of the two lookups. A pingUri without a slash, no network, or any exception
        /// returns false.
        /// </summary>
        public static async Task<bool> CheckUploadServer(string pingUri)
        {
            try
            {
                ServicePoint servicePoint;
                StringBuilder sb = new StringBuilder();
                sb.Append(pingUri + '/');
                sb.Append("ping.html");
                // An invalid URI throws here and the catch returns false.
                HttpWebRequest objHttpRequest = (HttpWebRequest)WebRequest.Create(new Uri(sb.ToString().Trim()));
                servicePoint = objHttpRequest.ServicePoint;
                // Dns.GetHostEntry here and GetHostAddresses below block the calling thread while
                // resolving, even though the method is async.
                IPHostEntry ipHostEntry = System.Net.Dns.GetHostEntry(objHttpRequest.Host);
                if (pingUri.Contains("/"))
                {
                    string[] Server = pingUri.Split('/');
                    string HostAddressUri = "";
                    if (pingUri.Contains("//"))
                    {
                        HostAddressUri = Server[2];
                    }
                    else
                    {
                        HostAddressUri = Server[0];
                    }
                    if (await CheckNetworkConnection())
                    {
                        IPAddress[] ipAddresses = System.Net.Dns.GetHostAddresses(HostAddressUri);
                        if (ipAddresses[0] != ipHostEntry.AddressList[0])
                        {
                            ipHostEntry.AddressList = new IPAddress[] { ipAddresses[0] };
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the active network from ConnectivityManager. With no active network the info is
        /// null and the result is false. A network that is still connecting counts as available.
        /// The method has no await and completes synchronously.
        /// </summary>
        public static async Task<bool> CheckNetworkConnection()
        {
            var cm = (Android.Net.ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
            var info = cm.ActiveNetworkInfo;
            if (info != null && info.IsConnectedOrConnecting)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns six strings describing the serving cell. Slot 0 holds the kind code, and the
        /// remaining slots depend on it; a 0 in slot 0 means nothing was found. The CellLocation
        /// route is tried first, and the AllCellInfo list is the fallback.
        /// </summary>
        public static async Task<string[]> GetCellTowerData()
        {
            string[] retvalue = new string[] { "0", "", "", "", "", "" };
            try
            {
                Android.Telephony.Gsm.GsmCellLocation gsmCellLocation = null;
                Android.Telephony.Cdma.CdmaCellLocation cdmaCellLocation = null;
                Android.Telephony.CellInfoGsm CellInfoGsm = null;
                Android.Telephony.CellInfoCdma CellInfoCdma = null;
                Android.Telephony.CellInfoLte CellInfoLte = null;
                Android.Telephony.CellInfoWcdma CellInfoWcdma = null;
                string CellTower = "";
                Int32 Phonetype = 0;
                var telephonyManager = (Android.Telephony.TelephonyManager)GeofenceService.self.GetSystemService(Context.TelephonyService);
                Android.Telephony.PhoneType PhoneType = (Android.Telephony.PhoneType)(telephonyManager.PhoneType);
                // Only GSM and CDMA phone types take the CellLocation route. Other types leave
                // Phonetype at 0 and fall through to the list.
                switch (PhoneType)
                {
                    case Android.Telephony.PhoneType.Gsm:
                        gsmCellLocation = (Android.Telephony.Gsm.GsmCellLocation)telephonyManager.CellLocation;
                        if (gsmCellLocation != null)
                        {
                            Phonetype = 1;
                        }
                        break;
                    case Android.Telephony.PhoneType.Cdma:
                        cdmaCellLocation = (Android.Telephony.Cdma.CdmaCellLocation)telephonyManager.CellLocation;
                        if (cdmaCellLocation != null)
                        {
                            Phonetype = 2;
                        }
                        break;
                }

                if ((Phonetype > 0) && (telephonyManager.NetworkOperator != null))
                {
                    // NetworkOperator text longer than four characters is split after its first
                    // three characters; for example, 12345 becomes 123 and 45. Shorter text leaves
                    // slots 1 and 2 empty.
                    string strCellInfos = telephonyManager.NetworkOperator.ToString(); 
                    retvalue[0] = "1";
                    if (strCellInfos.Length > 4)
                    {
                        retvalue[1] = strCellInfos.Substring(0,3);
                        retvalue[2] = strCellInfos.Substring(3);
                    }
                    if (Phonetype == 1)
                    {
                        CellTower = gsmCellLocation.ToString();
                    } else if (Phonetype == 2)
                    {
                        CellTower = cdmaCellLocation.ToString();
                    }
                    
                    // The location's text form is split on commas. The first item loses its first
                    // character, and the second is taken as is; for example, [11,22,-1] gives 11
                    // and 22. Without a comma, slots 3 and 4 stay empty, but the array is still
                    // returned with slot 0 set to 1.
                    if (CellTower.Length > 0 && CellTower.IndexOf(",") > 0)
                    {
                        retvalue[3] = CellTower.Split(',')[0];
                        if (retvalue[3].Length > 1)
                        {
                            retvalue[3] = retvalue[3].Substring(1, retvalue[3].Length - 1);
                        }
                        retvalue[4] = CellTower.Split(',')[1];
                    }
                    return retvalue;
                }
                // The first entry whose exact runtime type matches wins. GSM and WCDMA report code
                // 1 with Mcc, Mnc, Lac and Cid. CDMA reports code 2 with latitude and longitude,
                // and LTE reports code 3 with five identity fields. A null list throws into the
                // catch.
                foreach (Android.Telephony.CellInfo info in telephonyManager.AllCellInfo)
                {
                    if (info.GetType() == typeof(Android.Telephony.CellInfoGsm))
                    {
                        CellInfoGsm = (Android.Telephony.CellInfoGsm)info;
                        if (CellInfoGsm == null) continue;
                        retvalue[0] = "1";
                        retvalue[1] = CellInfoGsm.CellIdentity.Mcc.ToString();
                        retvalue[2] = CellInfoGsm.CellIdentity.Mnc.ToString();
                        retvalue[3] = CellInfoGsm.CellIdentity.Lac.ToString();
                        retvalue[4] = CellInfoGsm.CellIdentity.Cid.ToString();
                        return retvalue;
                    }
                    else if (info.GetType() == typeof(Android.Telephony.CellInfoCdma))
                    {
                        CellInfoCdma = (Android.Telephony.CellInfoCdma)info;
                        if (CellInfoCdma == null) continue;
                        retvalue[0] = "2";
                        retvalue[1] = CellInfoCdma.CellIdentity.Latitude.ToString();
                        retvalue[2] = CellInfoCdma.CellIdentity.Longitude.ToString();
                        return retvalue;
                    }
                    else if (info.GetType() == typeof(Android.Telephony.CellInfoLte))
                    {
                        CellInfoLte = (Android.Telephony.CellInfoLte)info;
                        if (CellInfoLte == null) continue;
                        retvalue[0] = "3";
                        retvalue[1] = CellInfoLte.CellIdentity.Mcc.ToString();
                        retvalue[2] = CellInfoLte.CellIdentity.Mnc.ToString();
                        retvalue[3] = CellInfoLte.CellIdentity.Ci.ToString();
                        retvalue[4] = CellInfoLte.CellIdentity.Pci.ToString();
                        retvalue[5] = CellInfoLte.CellIdentity.Tac.ToString();
                        return retvalue;
                    }
                    else if (info.GetType() == typeof(Android.Telephony.CellInfoWcdma))
                    {
                        CellInfoWcdma = (Android.Telephony.CellInfoWcdma)info;
                        if (CellInfoWcdma == null) continue;
                        retvalue[0] = "1";
                        retvalue[1] = CellInfoWcdma.CellIdentity.Mcc.ToString();
                        retvalue[2] = CellInfoWcdma.CellIdentity.Mnc.ToString();
                        retvalue[3] = CellInfoWcdma.CellIdentity.Lac.ToString();
                        retvalue[4] = CellInfoWcdma.CellIdentity.Cid.ToString();
                        return retvalue;
                    }
                }
            } catch (Exception ex)
            {
                Tool.PostError(ex);
            }
            // Reached when nothing matched or an exception occurred. Slots already filled before
            // an exception are kept.
            return retvalue;
        }
    }
}
