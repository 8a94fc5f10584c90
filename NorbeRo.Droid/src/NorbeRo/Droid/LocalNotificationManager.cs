/*
 * Posts one beacon punch notification for a geofence service, receives the broadcasts its buttons
 * send, and holds static helpers that call the punch web API. The constructor stops the previous
 * instance, makes itself GeofenceService.LocalNotificationManagerSelf and builds the button
 * PendingIntents for its type; StartNotification must follow, because it builds the notification,
 * registers the receiver and posts it. When Yes is tapped, OnReceive queues an offline punch
 * record in shared preferences, posts the punch through AutoPostPunch, and removes the record
 * again when the server accepts it. State is shared through default SharedPreferences keys
 * (BeaconTriggerTime, UploadPunchCounter, BeaconNeverNotification, uAuthToken, server settings),
 * the static IsBusy flag and the two Global show-never time strings. Each web call reads its
 * endpoint and token from preferences. On a token error it refreshes the token, and any call that
 * does not return early is retried once through its "Again" twin.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Preferences;
using Android.Telephony;
using Newtonsoft.Json;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.BeaconModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using PortableResources;

namespace NorbeRo.Droid
{ 
    /// <summary>
    /// Each instance owns the notification it posts and is also the receiver for that
    /// notification's button broadcasts. Only the instance held in
    /// GeofenceService.LocalNotificationManagerSelf stays registered, because each new constructor
    /// unregisters the previous one.
    /// </summary>
    public class LocalNotificationManager : BroadcastReceiver
    {
	    /// <summary>
	    /// A fixed id, so each Notify call replaces the notification this class posted last instead
	    /// of adding another one.
	    /// </summary>
	    private const int NotificationId = 412;
 		/// <summary>
 		/// All button PendingIntents share this request code. They stay distinct because their
 		/// intents carry different actions, and UpdateCurrent refreshes an existing matching
 		/// PendingIntent instead of creating a new one.
 		/// </summary>
 		private const int RequestCode = 100;
		/// <summary>
		/// The delete intent has its own request code, kept apart from the button intents.
		/// </summary>
		private const int DeleteRequestCode = 101;
        /// <summary>
        /// OnReceive switches on these exact action strings. StartNotification registers only the
        /// subset whose buttons CreateNotification actually adds.
        /// </summary>
        public const string ActionYes = "com.norbero.yes";
        public const string ActionNo = "com.norbero.no";
        public const string ActionNever = "com.norbero.never";
        public const string ActionOk = "com.norbero.Ok";
        public const string ActionRetry = "com.norbero.retry";
		public const string ActionDelete = "com.norbero.delete";
		/// <summary>
		/// This is the Context used for system services, receiver registration and PendingIntent
		/// creation. It is also the instance StopNotification unregisters from.
		/// </summary>
		private readonly PluginsHelp.GeofenceService service;
		/// <summary>
		/// Is obtained from service in the constructor; StopNotification uses it to cancel the
		/// notification.
		/// </summary>
		private readonly global::Android.App.NotificationManager notificationManager;
        /// <summary>
        /// Only the PendingIntents for the chosen notification type are created. The rest stay
        /// null, and CreateNotification never passes them to AddAction.
        /// </summary>
        private PendingIntent YesIntent;
        private PendingIntent NoIntent;
        private PendingIntent NeverIntent;
        private PendingIntent OkIntent;
        private PendingIntent RetryIntent;
        /// <summary>
        /// The theme's primary dark colour is read once in the constructor, with dark gray as the
        /// fallback.
        /// </summary>
        private int notificationColor;
        /// <summary>
        /// ContentText is shown in the notification and also compared against resource strings. The
        /// comparison decides whether a Retry button appears and which last-punch preference key
        /// the Yes path writes.
        /// </summary>
        public string ContentTitle = "";
        public string ContentText = "";
		/// <summary>
		/// Types 0 to 3 produce a Yes/No (optionally Never) prompt; any other value produces an
		/// informational notification with OK (optionally Retry).
		/// </summary>
		private int notificationType;
        /// <summary>
        /// This static window, with its end-time partner below, is handed to
        /// AccessShowNeverSetting. That method also overwrites both fields with whatever arguments
        /// it receives.
        /// </summary>
        public static string GlobalBeaconShowNeverInNotificationStartTime = "";
        public static string GlobalBeaconShowNeverInNotificationEndTime = "";
        /// <summary>
        /// Only the two EmployeeLocationUpdate methods use this shared client. Every other web call
        /// creates its own HttpClient and sets the same 10-second timeout on it.
        /// </summary>
        private static readonly HttpClient EmployeeLocationUpdateClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        /// <summary>
        /// This static guard is shared by all instances and stops a second Yes punch from starting
        /// while one is posting. It is cleared at the end of the Yes case, in OnReceive's catch,
        /// and each time CreateNotification runs.
        /// </summary>
        public static bool IsBusy = false;

        /// <summary>
        /// Every step sits inside one try. If a step throws, the exception is only reported, and
        /// every field assigned after that step stays null or zero.
        /// </summary>
        public LocalNotificationManager(PluginsHelp.GeofenceService serv, int type, string contentTitle, string contentText)
        {
            try
            {

            service = serv;
            ContentTitle = contentTitle;
            ContentText = contentText;
			notificationType = type;
                // notificationManager and service must be set before the StopNotification call
                // below, because that call goes through both fields of this new instance.
                notificationManager = (global::Android.App.NotificationManager)service.GetSystemService(Context.NotificationService);
			// The previous instance is unregistered and the app's notifications are cancelled
			// before this instance replaces it in the static field. Once the field is overwritten,
			// the old receiver could no longer be reached to unregister it.
			StopNotification(PluginsHelp.GeofenceService.LocalNotificationManagerSelf);
                PluginsHelp.GeofenceService.LocalNotificationManagerSelf = this;

			// If the theme has no such attribute, the helper is given Color.DarkGray as the
			// fallback.
			notificationColor = ResourceHelper.GetThemeColor(service, global::Android.Resource.Attribute.ColorPrimaryDark, (int)Color.DarkGray);
                var package = service.PackageName;

                // Prompt types get Yes, No and Never intents. Never is always created here, but
                // whether its button appears is decided later in CreateNotification.
                if (notificationType == 0 || notificationType == 1 || notificationType == 2 || notificationType == 3)
                {
                    YesIntent = PendingIntent.GetBroadcast(service, RequestCode,
                        new Intent(ActionYes).SetPackage(package), PendingIntentFlags.UpdateCurrent);

                    NoIntent = PendingIntent.GetBroadcast(service, RequestCode,
                        new Intent(ActionNo).SetPackage(package), PendingIntentFlags.UpdateCurrent);

                    NeverIntent = PendingIntent.GetBroadcast(service, RequestCode,
                            new Intent(ActionNever).SetPackage(package), PendingIntentFlags.UpdateCurrent);               
                }
                else {

					// Informational types get OK. Retry is added only for the upload-failed
					// message.
					OkIntent = PendingIntent.GetBroadcast(service, RequestCode,
						new Intent(ActionOk).SetPackage(package), PendingIntentFlags.UpdateCurrent);

                    // CompareTo is a culture-sensitive comparison, so a result of 0 means the text
                    // equals the resource string. CreateNotification and StartNotification repeat
                    // this same test, so the intent, the button and the filter stay in step.
                    if (contentText.CompareTo(PortableResources.Resources.AppResources.BeaconUploadPunchFailed) == 0) {

                        RetryIntent = PendingIntent.GetBroadcast(service, RequestCode,
                            new Intent(ActionRetry).SetPackage(package), PendingIntentFlags.UpdateCurrent);
                    }
				}
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        /// <summary>
        /// If CreateNotification fails and returns null, nothing is registered and nothing is
        /// posted, so no broadcast can reach this instance.
        /// </summary>
        public void StartNotification()
        {
            try
            {
				var notification = CreateNotification();

				if (notification != null)
                {
                    // The filter mirrors the buttons CreateNotification added, so this receiver
                    // listens only for actions its own notification can send.
                    var filter = new IntentFilter();

                    if (notificationType == 0 || notificationType == 1 || notificationType == 2 || notificationType == 3)
                    {
                        filter.AddAction(ActionYes);
                        filter.AddAction(ActionNo);

                        // CreateNotification has already stored flag 3 together with the window.
                        // This call returns 3 only while the current time is still inside that
                        // window, which matches the test that decided whether the Never button was
                        // added.
                        if (AccessShowNeverSetting(1, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime) == 3)
                        {
                            filter.AddAction(ActionNever);
                        }
                    }
                    else
                    {
                        filter.AddAction(ActionOk);

                        // This is the same culture-sensitive equality test that added the Retry
                        // button in CreateNotification.
                        if (ContentText.CompareTo(PortableResources.Resources.AppResources.BeaconUploadPunchFailed) == 0)
                        {
                            filter.AddAction(ActionRetry);
                        }
                    }

					// register for future broadcasts
					service.RegisterReceiver(this, new IntentFilter(ActionDelete));
					// The receiver is registered twice, once for ActionDelete and once for the
					// button actions. A single UnregisterReceiver call in StopNotification removes
					// every filter registered for this receiver.
					service.RegisterReceiver(this, filter);

					// Posting under the fixed NotificationId replaces any earlier notification
					// from this class.
					notificationManager.Notify(NotificationId, notification);
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

		/// <summary>
		/// The argument can be a different instance from this one, as in the constructor where the
		/// previous manager is passed. Unregistering always goes through this instance's service,
		/// and CancelAll then removes every notification the app has posted, not only
		/// NotificationId.
		/// </summary>
		public void StopNotification(LocalNotificationManager LocalNotificationManagerSelf)
		{
			try
			{
                if (LocalNotificationManagerSelf != null)
                {
					// Android throws when the receiver is not registered, for example when a
					// previous instance never reached StartNotification. That exception is
					// swallowed here, so the cancel below still runs.
					service.UnregisterReceiver(LocalNotificationManagerSelf);
				}
			}
            catch (Exception)
            {
            }

			try
			{
				notificationManager.CancelAll();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Because this is async void, Android regains control at the first await and the rest runs
		/// as a continuation. The outer catch closes the notification and clears IsBusy when any
		/// step throws.
		/// </summary>
		public override async void OnReceive(Context context, Intent intent)
        {
            try {
				// Is set true when more than 10 minutes have passed since BeaconTriggerTime. Only
				// the Yes case reads it.
				bool IsExpire = false;
                var action = intent.Action;
                var PunchTimeLength = 0;
                // Captured when the broadcast arrives. This time is stored in the offline record
                // and the last-punch key, but AutoPostPunch is called with an empty PunchDate.
                DateTime PunchTime = DateTime.Now;
				// Preferences come from the static service instance, not from the context Android
				// passes in.
				var prefs = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var editor = prefs.Edit();

				// Debounce step. Repeated Yes, No, Never or OK broadcasts within 10 seconds of the
				// previous receipt only close the notification. For example, a previous receipt at
				// 12:00:00 and a new one at 12:00:07 is dropped, while one at 12:00:11 goes on.
				try
				{
					var BeaconTriggerReceiveTime = prefs.GetString("BeaconTriggerReceiveTime", "");

					// The current time is saved before the comparison, so every receipt restarts
					// the 10-second window, including dropped ones and Delete or Retry.
					editor.PutString("BeaconTriggerReceiveTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
					editor.Apply();

					if (BeaconTriggerReceiveTime != null && BeaconTriggerReceiveTime.Length > 0)
					{
						// A malformed stored value makes Convert throw. The inner catch reports it
						// and the broadcast is processed normally.
						if (DateTime.Now < Convert.ToDateTime(BeaconTriggerReceiveTime).AddSeconds(10))
						{
							if (action == ActionYes || action == ActionNo || action == ActionNever || action == ActionOk)
							{
								StopNotification(this);

								return;
							}
						}
					}
				}
				catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

				// Expiry step. CreateNotification stamps BeaconTriggerTime when a prompt is shown,
				// and a Yes more than 10 minutes later is refused. For example, a prompt at
				// 09:00:00 tapped at 09:10:01 is expired.
				try
				{
					var BeaconTriggerTime = prefs.GetString("BeaconTriggerTime", "");

					if (BeaconTriggerTime != null && BeaconTriggerTime.Length > 0)
					{
						// The writer and this parser use the same format string and the current
						// culture's date separator, so the value round-trips. A parse failure is
						// reported and leaves IsExpire false.
						if (DateTime.Now > DateTime.ParseExact(BeaconTriggerTime, "MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture).AddMinutes(10))
						{
							IsExpire = true;
						}
					}
				}
				catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

				switch (action)
                   {
                       case ActionYes:
                        // Yes case. It closes the notification first, then takes one of three
                        // paths: expired, busy, or post the punch.
                        await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "Action=Yes");
                        StopNotification(this);
                        // An expired prompt posts nothing and shows the upload-failed notification
                        // with argument 1 instead.
                        if (IsExpire)
                            {
                            await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "Notification Expire");
                            PluginsHelp.GeofenceService.ShowUploadPunchFailedNotification(1);
                        }
                        else if (!IsBusy)
                           {
               					try
            					{
                            	// PunchTime.ToString() is never empty, so the guard below passes
                            	// unless formatting throws.
                            	PunchTimeLength = PunchTime.ToString().Length;
            					}
            					catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

								if (PunchTimeLength > 0)
								{
									// The punch is queued in preferences before any network call.
									// If the post fails or the process ends, the record stays in
									// place for PostOfflinePunches.
									await UpdateOfflinePunchStatus(true, PunchTime);
                                    await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunch Ready");

									// Set only after the record is queued. Any further Yes
									// arriving before the flag is cleared takes the busy path and
									// only logs.
									IsBusy = true;

                                    // "SG" is the default transfer type. When the current beacon's
                                    // function equals the GROUP_TRANSFER code, it becomes "GT",
                                    // with auto transfer on and the beacon's group value passed as
                                    // Groups.
                                    var TransferType = "SG";
                                    var Groups = "";
                                    var IsAutoTransfer = "False";

                                    if (Convert.ToInt32(PluginsHelp.GeofenceService.CurrentBeacon.Function) == (int)FenteRio.Data.Enumerations.FunctionKeyCode.GROUP_TRANSFER)
                                    {
                                        TransferType = "GT";
                                        IsAutoTransfer = "True";
                                        Groups = PluginsHelp.GeofenceService.CurrentBeacon.GroupValue;
                                    }
                                    // TransferType is passed in as the PunchType argument. The
                                    // empty PunchDate selects the all-F PunchException form of the
                                    // URL.
                                    var result = await AutoPostPunch<string>(PluginsHelp.GeofenceService.CurrentBeacon.UUID, PluginsHelp.GeofenceService.CurrentBeacon.Major, "False", IsAutoTransfer, TransferType, Groups, "", true);

                                    // Meal punch-in and punch-out messages record their time under
                                    // MealLastPunchTime; every other message uses LastPunchTime.
                                    // The key is written whatever the server answered.
                                    if (ContentText.CompareTo(PortableResources.Resources.AppResources.BeaconMealPunchIn) == 0
                                        || ContentText.CompareTo(PortableResources.Resources.AppResources.BeaconMealPunchOut) == 0)
                                    {
                                        editor.PutString("MealLastPunchTime", PunchTime.ToString());
                                    }
                                    else {

										editor.PutString("LastPunchTime", PunchTime.ToString());
									}
                             		editor.Apply();

									// Success and both lockout codes count as resolved: the queued
									// record is removed and the rest of the offline queue is
									// flushed. Any other code, including Unexpected, leaves the
									// record queued and shows the failure notification with
									// argument 0.
									if (result._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS || result._errorCode == FenteRio.Data.Enumerations.ErrorCodes.EMPLOYEE_LOCKOUT || result._errorCode == FenteRio.Data.Enumerations.ErrorCodes.MEAL_LOCKOUT)
									{
										// Removal pops the highest-numbered record. That is the
										// one appended above, provided nothing else appended in
										// between.
										await UpdateOfflinePunchStatus(false, PunchTime);
                                        await PluginsHelp.GeofenceService.PostOfflinePunches(false);
                                    }
									else
									{
										PluginsHelp.GeofenceService.ShowUploadPunchFailedNotification(0);
									}
								}
                            }
                           else
                           {
                            await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunch Busy");
                        }

                        // The trigger time is backdated by 9 minutes 30 seconds, so under the
                        // 10-minute rule any later Yes becomes expired after 30 seconds. For
                        // example, handled at 10:00:00 stores 09:50:30, and a Yes after 10:00:30
                        // is treated as expired.
                        editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
                        editor.Apply();
                        // Reached on every Yes path, including the expired and busy ones, so the
                        // flag is cleared even when this receipt never set it.
                        IsBusy = false;
						break;
					// The No case rewrites the never-setting with flag 3 and the global window, so
					// the Never button stays available next time. Like the other dismissing
					// actions, it backdates the trigger time.
					case ActionNo:
						await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "Action=No");
                        AccessShowNeverSetting(3, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime);
						StopNotification(this);

						editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
						editor.Apply();
						break;
                    // Reached through the notification's delete intent, typically when it is
                    // swiped away. It is handled exactly like No.
                    case ActionDelete:
                        await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "Action=Delete");
                        AccessShowNeverSetting(3, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime);
						StopNotification(this);

						editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
						editor.Apply();
						break;
					// The Never case stores flag 4. Passing empty strings also clears both Global
					// window fields, because AccessShowNeverSetting copies its arguments into them
					// whenever the stored window strings are non-null.
					case ActionNever:
						await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "Action=Never");
						AccessShowNeverSetting(4, "", "");
						StopNotification(this);

						editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-9).AddSeconds(-30).ToString("MM/dd/yyyy HH:mm:ss"));
						editor.Apply();
						break;
                    // OK only closes the notification; no preference is written.
                    case ActionOk:
                        await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "Action=Ok");
                        StopNotification(this);

						break;
                    // Retry hands the whole offline queue to PostOfflinePunches(true). If that
                    // returns 0, the upload-failed notification is shown again.
                    case ActionRetry:
						await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "Action=Retry");
						StopNotification(this);

                        var rResult1 = await PluginsHelp.GeofenceService.PostOfflinePunches(true);

						if (rResult1 == 0)
                        {
                            PluginsHelp.GeofenceService.ShowUploadPunchFailedNotification(0);
						}

						break;
					// Any other action only closes the notification.
					default:
						StopNotification(this);

						break;
				}
            }
			catch (Exception ex)
			{ StopNotification(this); IsBusy = false; FenteRio.DataAccess.Tools.PostError(ex); }
        }

        /// <summary>
        /// The offline queue is a stack in preferences. UploadPunchCounter holds the count N, and
        /// slots UploadPunch1..N each hold a time plus five beacon fields. For example, counter 2
        /// with IsAppend writes slot 3 and stores 3; a removal then blanks slot 3 and stores 2.
        /// </summary>
        public static async Task UpdateOfflinePunchStatus(bool IsAppend, DateTime PunchTime)
		{
			try
			{
				var PunchCounter = 0;
				var prefs = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var editor = prefs.Edit();
                var counter = prefs.GetString("UploadPunchCounter", " ");

                // The " " default means the counter was never written, which is read as 0. A
                // non-numeric stored value makes Convert throw, and the catch leaves the queue
                // unchanged.
                if (counter != null && counter.CompareTo(" ") != 0)
                {
					PunchCounter = Convert.ToInt32(counter);
				}

                if (IsAppend)
                {
					// Pre-increment, so the first record ever goes into slot 1.
					PunchCounter++;

                    editor.PutString("UploadPunchCounter", PunchCounter.ToString());
                    editor.PutString("UploadPunch" + PunchCounter.ToString(), PunchTime.ToString("MM/dd/yyyy HH:mm:ss"));
                    // The beacon fields come from CurrentBeacon at the moment of this call, not
                    // from when the notification was built.
                    editor.PutString("UploadPunch" + PunchCounter.ToString() + "UUID", PluginsHelp.GeofenceService.CurrentBeacon.UUID);
                    editor.PutString("UploadPunch" + PunchCounter.ToString() + "Major", PluginsHelp.GeofenceService.CurrentBeacon.Major);
                    editor.PutString("UploadPunch" + PunchCounter.ToString() + "Function", PluginsHelp.GeofenceService.CurrentBeacon.Function);
                    editor.PutString("UploadPunch" + PunchCounter.ToString() + "Group", PluginsHelp.GeofenceService.CurrentBeacon.Group);
                    editor.PutString("UploadPunch" + PunchCounter.ToString() + "GroupValue", PluginsHelp.GeofenceService.CurrentBeacon.GroupValue);
				}
                else
                {
                    // Removing from an empty queue does nothing. Removed slots are overwritten
                    // with empty strings instead of being deleted.
                    if (PunchCounter > 0)
                    {
						editor.PutString("UploadPunch" + PunchCounter.ToString(), "");
						editor.PutString("UploadPunch" + PunchCounter.ToString() + "UUID", "");
						editor.PutString("UploadPunch" + PunchCounter.ToString() + "Major", "");
						editor.PutString("UploadPunch" + PunchCounter.ToString() + "Function", "");
						editor.PutString("UploadPunch" + PunchCounter.ToString() + "Group", "");
						editor.PutString("UploadPunch" + PunchCounter.ToString() + "GroupValue", "");
						PunchCounter--;

						editor.PutString("UploadPunchCounter", PunchCounter.ToString());
					}
				}
				// One Apply commits the whole batch: either the slot and the counter both change,
				// or neither does.
				editor.Apply();
			}
			catch(Exception ex)  { FenteRio.DataAccess.Tools.PostError(ex); }
		}

		/// <summary>
		/// NewTask is needed because the activity is started from the service, not from an
		/// activity. The bundle is empty.
		/// </summary>
		public void RestartActivity()
        {
			try
			{
				var bundle = new Bundle();
				var intent = new Intent(service, typeof(MainActivity));

				intent.SetFlags(ActivityFlags.NewTask);
				intent.PutExtras(bundle);

				service.StartActivity(intent);
			}
			catch (Exception ex)
			{
				FenteRio.DataAccess.Tools.PostError(ex);
			}
		}

		/// <summary>
		/// Tapping the notification body opens MainActivity, and SingleTop reuses the instance
		/// already at the top. It shares RequestCode with the button intents, but activity and
		/// broadcast PendingIntents are kept apart.
		/// </summary>
		private PendingIntent CreateContentIntent()
        {
			PendingIntent pint = null;

			try
            {
                var intent = new Intent(service, typeof(MainActivity));

				intent.SetFlags(ActivityFlags.SingleTop);

				pint = PendingIntent.GetActivity(service, RequestCode, intent, PendingIntentFlags.UpdateCurrent);
            }
			catch (Exception ex)
			{
				FenteRio.DataAccess.Tools.PostError(ex);
			}
			return pint;
        }

		/// <summary>
		/// The delete intent is a broadcast with flags 0 and no package set. This receiver gets it
		/// through its ActionDelete registration. On failure it returns null, and the notification
		/// then has no delete intent.
		/// </summary>
		private PendingIntent CreateDeleteIntent()
		{
			PendingIntent pint = null;

			try
			{
				var intent = new Intent(ActionDelete);
				pint = PendingIntent.GetBroadcast(service, DeleteRequestCode , intent, 0);
			}
            catch (Exception)
            {
            }
            return pint;
		}

		/// <summary>
		/// Builds the notification for this instance's type and records what was shown in
		/// preferences. Any failure, for example a null CurrentBeacon, returns null, and
		/// StartNotification then does nothing.
		/// </summary>
		private Notification CreateNotification()
        {
			Notification NewNotification = null;

			try
			{
				var editor = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self).Edit();
				Notification.Builder builder = null;

                // From Android O on, a notification must name a channel; this one uses the channel
                // id "First". Older versions use the builder without a channel.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    builder = new Notification.Builder(service, "First");
                }
                else
                {
                    builder = new Notification.Builder(service);
                }

                // A new notification always clears the busy flag, even if a previous Yes post is
                // still running.
                IsBusy = false;

                if (notificationType == 0 || notificationType == 1 || notificationType == 2 || notificationType == 3)
                {
                    // The Type 3 call stores flag 3 together with the global window, and the Type
                    // 1 call below reads it back. For example, with a window of 08:00 to 17:00, a
                    // notification at 12:00 returns 3 and shows Never. At 18:00 flag 0 is written
                    // and Never is hidden.
                    AccessShowNeverSetting(3, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime);
					builder.AddAction(Resource.Drawable.Check, PortableResources.Resources.AppResources.Yes, YesIntent);
					builder.AddAction(Resource.Drawable.Close, PortableResources.Resources.AppResources.No, NoIntent);

                    if (AccessShowNeverSetting(1, GlobalBeaconShowNeverInNotificationStartTime, GlobalBeaconShowNeverInNotificationEndTime) == 3)
                    {
                        builder.AddAction(Resource.Drawable.Close, PortableResources.Resources.AppResources.BeaconNeverTrigger, NeverIntent);
                    }

					// Only prompts stamp this time. It starts the 10-minute expiry window that
					// OnReceive checks.
					editor.PutString("BeaconTriggerTime", DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
                    editor.Apply();
				}
            	else
                {
                    builder.AddAction(Resource.Drawable.Check, PortableResources.Resources.AppResources.OK, OkIntent);
                    if (ContentText.CompareTo(PortableResources.Resources.AppResources.BeaconUploadPunchFailed) == 0) {

                        builder.AddAction(Resource.Drawable.retry, PortableResources.Resources.AppResources.Retry, RetryIntent);
					}
                }
				// Both prompt and informational notifications record the current beacon, the type
				// and the message text. Each Put is applied on its own, so any fields written
				// before a failure stay saved.
				editor.PutString("BeaconNotificationUUID", PluginsHelp.GeofenceService.CurrentBeacon.UUID);
				editor.Apply();
                editor.PutString("BeaconNotificationMajor", PluginsHelp.GeofenceService.CurrentBeacon.Major);
                editor.Apply();
				editor.PutString("BeaconNotificationFunction", PluginsHelp.GeofenceService.CurrentBeacon.Function);
                editor.Apply();
				editor.PutString("BeaconNotificationGroup", PluginsHelp.GeofenceService.CurrentBeacon.Group);
                editor.Apply();
				editor.PutString("BeaconNotificationGroupValue", PluginsHelp.GeofenceService.CurrentBeacon.GroupValue);
				editor.Apply();
                editor.PutInt("BeaconNotificationType", notificationType);
				editor.Apply();
                editor.PutString("BeaconNotificationMessage", ContentText);
				editor.Apply();

				// Only this exact activation message is posted without sound or vibration. Every
				// other message gets the default notification sound and the vibrate pattern.
				if (ContentText.CompareTo("FenteRio is activated for beacon punch.") != 0)
				{
					// The vibrate array alternates waiting and vibrating in milliseconds, starting
					// with a wait. Here that is a 1 s wait, 1 s vibrate, 1 s pause, 1 s vibrate
					// and 1 s pause. AutoCancel removes the notification when it is tapped.
					builder.SetColor(notificationColor)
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
				else {

					builder.SetColor(notificationColor)
						 .SetVisibility(NotificationVisibility.Public)
						 .SetUsesChronometer(false)
						 .SetContentIntent(CreateContentIntent())
						 .SetDeleteIntent(CreateDeleteIntent())
						 .SetAutoCancel(true)
						 .SetContentTitle(ContentTitle)
						 .SetContentText(ContentText);
					}
				// A builder exception leaves NewNotification null.
				NewNotification = builder.Build();

			}
			catch (Exception ex)
			{
				FenteRio.DataAccess.Tools.PostError(ex);
			}
            return NewNotification;
		}

        /// <summary>
        /// Manages the "show Never" setting: the BeaconNeverNotification flag plus a stored start
        /// and end time. The window counts as active when both strings are non-empty and now lies
        /// between them, bounds included. Type 0 reads the setting, 1 refreshes it, 3 forces flag 3
        /// and 4 forces flag 4; any other Type only updates the globals and returns 0.
        /// </summary>
        public static int AccessShowNeverSetting(int Type, string BeaconShowNeverInNotificationStartTime, string BeaconShowNeverInNotificationEndTime)
        {
            var result = 0;
            var ISharedPreferences = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
            var editor = ISharedPreferences.Edit();

            try
            {
                var ReturnResult = false;
                // Returns -1 when the flag has never been written.
                var value = ISharedPreferences.GetInt("BeaconNeverNotification", -1);
                var settingStartTime = ISharedPreferences.GetString("BeaconShowNeverInNotificationStartTime", "");
                var settingEndTime = ISharedPreferences.GetString("BeaconShowNeverInNotificationEndTime", "");

                // Whenever both stored strings are non-null, both globals are overwritten with the
                // arguments. Callers passing the globals leave them unchanged, while the Never
                // case passing "" clears them.
                if (settingStartTime != null && settingEndTime != null)
                {
					GlobalBeaconShowNeverInNotificationStartTime = BeaconShowNeverInNotificationStartTime;
					GlobalBeaconShowNeverInNotificationEndTime = BeaconShowNeverInNotificationEndTime;

					// Convert.ToDateTime parses with the current culture. A value it cannot parse
					// throws, and the catch returns 0.
					if (settingStartTime.Length > 0 && settingEndTime.Length > 0
                    && DateTime.Now >= Convert.ToDateTime(settingStartTime) && DateTime.Now <= Convert.ToDateTime(settingEndTime))
                    {
                        ReturnResult = true;
                    }
                }

				// Type 0 returns the stored flag only while the window is active, and 0 otherwise.
				// If the window is active but the flag was never written, it returns -1.
				if (Type == 0) //Read the resul value  
                {
                    if (!ReturnResult)
					{
						result = 0;
					}
					else {
						result = value;
					}
				}
				else if (Type == 1)  //Clear the resul value and write new calculated time range
                {
	                if (!ReturnResult)
                    {
                        editor.PutInt("BeaconNeverNotification", (int)0);
						editor.Apply();
						editor.PutString("BeaconShowNeverInNotificationStartTime", BeaconShowNeverInNotificationStartTime);
						editor.Apply();
						editor.PutString("BeaconShowNeverInNotificationEndTime", BeaconShowNeverInNotificationEndTime);
						editor.Apply();
                        value = 0;
                    }

					result = value;
				}
				else if (Type == 3) //Read the global setting time value and write them to SharedValue to cover the "Show" in the notification
                {
					BeaconShowNeverInNotificationStartTime = GlobalBeaconShowNeverInNotificationStartTime;
					BeaconShowNeverInNotificationEndTime = GlobalBeaconShowNeverInNotificationEndTime;

					editor.PutInt("BeaconNeverNotification", (int)3);
					editor.Apply();
					editor.PutString("BeaconShowNeverInNotificationStartTime", BeaconShowNeverInNotificationStartTime);
					editor.Apply();
					editor.PutString("BeaconShowNeverInNotificationEndTime", BeaconShowNeverInNotificationEndTime);
					editor.Apply();
				}
				else if (Type == 4)
				{
					editor.PutInt("BeaconNeverNotification", (int)4);
					editor.Apply();
				}
			}
			catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

			// Types 3 and 4 and any exception return 0.
			return result;
        }

        /// <summary>
        /// Posts one punch and returns the server's response. Settings come from preferences, and
        /// the call needs a token, WebApiUriHeader, WebApiUriSubHeader and EmployeeSeq; if any is
        /// missing no request is sent and Unexpected is returned. Success and both lockout codes
        /// are returned directly. A failed token refresh returns the original response. Every other
        /// outcome, including a successful refresh, falls through to one AutoPostPunchAgain call.
        /// </summary>
        public static async Task<DataResponse<T>> AutoPostPunch<T>(string uuid, string Major, string IsTransfer, string IsAutoTransfer, string PunchType, string Groups, string PunchDate, bool isSendNotification = true)
        {
            var returnObject = new DataResponse<T> { };

            try
            {
                // A new client is created for each call, with its timeout set just before the
                // post.
                var httpClient = new HttpClient();
				var Protocol = "https://";
				var WebApiUriSubHeader = "DorneniaServices";
				var editor = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var uAuthToken = editor.GetString("uAuthToken", "");
                var WebApiUriHeader = editor.GetString("WebApiUriHeader", "");
                // The preference named WebApiUriSubHeader fills the third path segment, {3}. The
                // local WebApiUriSubHeader is a fixed second segment, {2}.
                var WebApiUriSubSubHeader = editor.GetString("WebApiUriSubHeader", "");
                var cCID = editor.GetString("cCID", "");
                var EmployeeSeq = editor.GetString("EmployeeSeq", "");
                var SiteCode = editor.GetString("SiteCode", "");
                var CurrentLocation = "";
                var EmployeeKeyType = editor.GetString("EmployeeKeyType", "");
                var url = "";

                if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && EmployeeSeq != null
                    && uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && EmployeeSeq.Length > 0)
				{
					// The default host suffix is placed into the URL as {16}.
					var deploymentType = "punchservice.example";

					// A header of exactly "sta" switches to plain http and replaces both the host
					// prefix and the path segment.
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}

                    try
                    {
                        // This refreshes the service's location first. A failure is reported and
                        // GPS is sent empty.
                        await PluginsHelp.GeofenceService.self.GetCurrentLocation();

                        if (PluginsHelp.GeofenceService.CurrentLocation.Length > 0)
                        {
                            CurrentLocation = PluginsHelp.GeofenceService.CurrentLocation;
                        }
                    }
                    catch (Exception ex)
                    {
                        FenteRio.DataAccess.Tools.PostError(ex);
                    }

					// A header containing "preview5k" switches to http and to the preview host
					// suffix. This check runs after the "sta" rewrite, and AutoPostPunchAgain does
					// not repeat it.
					if (WebApiUriHeader.Contains("preview5k"))
					{
						Protocol = "http://";
						deploymentType = "punchpreview.example";
					}

                    // A non-empty PunchDate sets the first PunchException flag to T; otherwise all
                    // five flags are F. In both forms {6} and {14} are empty, and {17} becomes
                    // True or False from the bool.
                    if (PunchDate.Length > 0)
                    {
						url = String.Format("{0}{1}.{16}/{2}/{3}/{4}/Punch/AutoPostPunch?EmployeeSeq={5}" +
                        "&AdditionalIdNumbers={6}&IsTransfer={7}&IsAutoTransfer={8}&SiteCode={9}&PunchType={10}&Groups={11}" +
                        "&PunchDate={12}&GPS={13}&MealLockoutEnabled={14}&EmployeeKeyType={15}&PunchException=T,F,F,F,F&isSendNotification={17}",
                                     Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, EmployeeSeq, "",
                                     IsTransfer, IsAutoTransfer, SiteCode, PunchType, Groups, PunchDate, CurrentLocation, "", EmployeeKeyType, deploymentType, isSendNotification);
                    }
                    else
                    {
						url = String.Format("{0}{1}.{16}/{2}/{3}/{4}/Punch/AutoPostPunch?EmployeeSeq={5}" +
						"&AdditionalIdNumbers={6}&IsTransfer={7}&IsAutoTransfer={8}&SiteCode={9}&PunchType={10}&Groups={11}" +
						"&PunchDate={12}&GPS={13}&MealLockoutEnabled={14}&EmployeeKeyType={15}&PunchException=F,F,F,F,F&isSendNotification={17}",
									 Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, EmployeeSeq, "",
									 IsTransfer, IsAutoTransfer, SiteCode, PunchType, Groups, PunchDate, CurrentLocation, "", EmployeeKeyType, deploymentType, isSendNotification);
                    }
					// The body is a JSON array of two "key=value" strings, not a JSON object.
					var POSTContent = JsonConvert.SerializeObject(new string[] { "UUID=" + uuid, "MajorID=" + Major});
                    var httpContent = new StringContent(POSTContent);

                    // The token travels in a custom AuthToken content header.
                    httpContent.Headers.Add("AuthToken", uAuthToken);
					httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
					await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunch Post");

                    httpClient.Timeout = TimeSpan.FromSeconds(10);
                    var result = await httpClient.PostAsync(FenteRio.DataAccess.DataContext.ApplyServerUriSetting(url), httpContent);

                    if (result.IsSuccessStatusCode)
                    {
                        var content = await result.Content.ReadAsStringAsync();

                        if (content != null && content.Length > 0)
                        {
                            returnObject = JsonConvert.DeserializeObject<DataResponse<T>>(content);

                            if (returnObject != null)
                            {
                                if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
                                {
                                    await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunch Success");
                                    try
                                    {
										// When a success response contains " - ", the 26
										// characters after it are taken and cut just before the
										// character that precedes the first comma. If the
										// remainder parses as a DateTime, it replaces
										// _errorDescription. Fewer than 26 remaining characters
										// make Substring throw, and the empty catch leaves the
										// description unchanged.
										String sDateWithThreads = content;
										int startIndex = sDateWithThreads.IndexOf(" - ");

										if (startIndex > 0)
										{
											var sDate = sDateWithThreads.Substring(startIndex + 3, 26);
											var pos = sDate.IndexOf(",");

											if (pos > 0)
											{
												sDate = sDate.Substring(0, pos - 1);
												DateTime resultDate;

												if (DateTime.TryParse(sDate, out resultDate))
												{
													returnObject._errorDescription = sDate;
												}
											}
										}
									}
									catch (Exception ex) { }
                                    return returnObject;
								}
								else if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_INVALID
                                         || returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_EXPIRED)
                                {
                                    await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunchErrorAuthToken=" + 
                                                                               returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

									// Major is passed to RefreshAuthToken, where it becomes the
									// Password field.
									var returnSubObject = await RefreshAuthToken(Major);

									if (returnSubObject != null)
									{
										if (returnSubObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
										{
											// After a successful refresh the new token is saved.
											// The method then falls through to the retry, which
											// rereads the token from preferences.
											var sharedPreferencesEditor = editor.Edit();

											sharedPreferencesEditor.PutString("uAuthToken", returnSubObject.Data);
											sharedPreferencesEditor.Apply();
										}
										else
										{
											// The log line carries the original punch response's
											// code and description.
											await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunchErrorRefreshAuthToken=" + 
                                                                                       returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
                                            return returnObject;
										}
									}
									else
									{
										content = null;
									}
								}
								else if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.EMPLOYEE_LOCKOUT)
								{
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunch EMPLOYEE_LOCKOUT");
                                    return returnObject;
                                }
								else if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.MEAL_LOCKOUT)
								{
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunch MEAL_LOCKOUT");
                                    return returnObject;
                                }
								else
								{
									content = null;
								}
                            }
                        }
                    }
                    // Reached on any non-success HTTP status, an empty body, a null deserialized
                    // response, an unhandled error code, or after a refreshed token.
                    await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunchError=" +
                                                                                     returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

					// Exactly one retry, and its result, whatever it is, becomes this call's
					// result.
					return await AutoPostPunchAgain<T>(uuid, Major, IsTransfer, IsAutoTransfer, PunchType, Groups, PunchDate, isSendNotification);
				}
            }
            catch (Exception ex)
            {
				await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunch Exception=" + ex.Message);

				FenteRio.DataAccess.Tools.PostError(ex);
                ex = null;
            }
            // Reached when required settings are missing or an exception occurred; the caller then
            // sees Unexpected.
            returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

            return returnObject;
        }

		/// <summary>
		/// Repeats the punch request once. There is no preview-host switch, no token refresh and no
		/// further retry. Any code other than SUCCESS, lockouts included, ends as Unexpected, so
		/// OnReceive treats a lockout reaching this point as a failure.
		/// </summary>
		public static async Task<DataResponse<T>> AutoPostPunchAgain<T>(string uuid, string Major, string IsTransfer, string IsAutoTransfer, string PunchType, string Groups, string PunchDate, bool isSendNotification = true)
		{
			var returnObject = new DataResponse<T> { };

			try
			{
				var httpClient = new HttpClient();
				var Protocol = "https://";
				var WebApiUriSubHeader = "DorneniaServices";
				var editor = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var uAuthToken = editor.GetString("uAuthToken", "");
				var WebApiUriHeader = editor.GetString("WebApiUriHeader", "");
				var WebApiUriSubSubHeader = editor.GetString("WebApiUriSubHeader", "");
				var cCID = editor.GetString("cCID", "");
				var EmployeeSeq = editor.GetString("EmployeeSeq", "");
				var SiteCode = editor.GetString("SiteCode", "");
				var CurrentLocation = "";
				var EmployeeKeyType = editor.GetString("EmployeeKeyType", "");
				var url = "";

                if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && EmployeeSeq != null
					&& uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && EmployeeSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}

					try
					{
						await PluginsHelp.GeofenceService.self.GetCurrentLocation();

						if (PluginsHelp.GeofenceService.CurrentLocation.Length > 0)
						{
							CurrentLocation = PluginsHelp.GeofenceService.CurrentLocation;
						}
					}
					catch (Exception ex)
					{
						FenteRio.DataAccess.Tools.PostError(ex);
					}

                    if (PunchDate.Length > 0)
                    {
						// Here isSendNotification is placeholder {16}. The host suffix is fixed in
						// the format string.
						url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}/Punch/AutoPostPunch?EmployeeSeq={5}" +
						"&AdditionalIdNumbers={6}&IsTransfer={7}&IsAutoTransfer={8}&SiteCode={9}&PunchType={10}&Groups={11}" +
						"&PunchDate={12}&GPS={13}&MealLockoutEnabled={14}&EmployeeKeyType={15}&PunchException=T,F,F,F,F&isSendNotification={16}",
									 Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, EmployeeSeq, "",
									 IsTransfer, IsAutoTransfer, SiteCode, PunchType, Groups, PunchDate, CurrentLocation, "", EmployeeKeyType, isSendNotification);
                    }
                    else
                    {
						url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}/Punch/AutoPostPunch?EmployeeSeq={5}" +
						"&AdditionalIdNumbers={6}&IsTransfer={7}&IsAutoTransfer={8}&SiteCode={9}&PunchType={10}&Groups={11}" +
						"&PunchDate={12}&GPS={13}&MealLockoutEnabled={14}&EmployeeKeyType={15}&PunchException=F,F,F,F,F&isSendNotification={16}",
									 Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, EmployeeSeq, "",
									 IsTransfer, IsAutoTransfer, SiteCode, PunchType, Groups, PunchDate, CurrentLocation, "", EmployeeKeyType, isSendNotification);
                    }
					
					var POSTContent = JsonConvert.SerializeObject(new string[] { "UUID=" + uuid, "MajorID=" + Major });
					var httpContent = new StringContent(POSTContent);

					httpContent.Headers.Add("AuthToken", uAuthToken);
					httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
					httpClient.Timeout = TimeSpan.FromSeconds(10);

					var result = await httpClient.PostAsync(FenteRio.DataAccess.DataContext.ApplyServerUriSetting(url), httpContent);

					if (result.IsSuccessStatusCode)
					{
						var content = await result.Content.ReadAsStringAsync();

						if (content != null && content.Length > 0)
						{
							returnObject = JsonConvert.DeserializeObject<DataResponse<T>>(content);

							if (returnObject != null)
							{
								if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
								{
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunchAgain Success");
                                    try
                                    {
										String sDateWithThreads = content;
										int startIndex = sDateWithThreads.IndexOf(" - ");

										if (startIndex > 0)
										{
											var sDate = sDateWithThreads.Substring(startIndex + 3, 26);
											var pos = sDate.IndexOf(",");

											if (pos > 0)
											{
												sDate = sDate.Substring(0, pos - 1);
												DateTime resultDate;

												if (DateTime.TryParse(sDate, out resultDate))
												{
													returnObject._errorDescription = sDate;
												}
											}
										}
									}
									catch (Exception ex) { }
									return returnObject;
								}
								else
								{
									content = null;
								}
							}
						}
					}
				}
			}
			catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

			// The log carries the last response's code before it is overwritten with Unexpected.
			await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunchAgainError=" +
				returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

			returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

			return returnObject;
		}

		/// <summary>
		/// Requests a new token for DeviceID and Login, posting Major as the Password. On SUCCESS
		/// the response's Data holds the token that callers save as uAuthToken; every other path
		/// returns Unexpected.
		/// </summary>
		public static async Task<DataResponse<string>> RefreshAuthToken(string Major)
        {
            var returnObject = new DataResponse<string> { };

            try
            {
                var httpClient = new HttpClient();
                var Protocol = "https://";
                var WebApiUriSubHeader = "DorneniaServices";
                var transaction = "/MobileAuthentication/RefreshAuthToken?isBeacon=true";
                // A constant token goes in the AuthToken header here instead of the stored
                // uAuthToken, so the refresh does not depend on the token being replaced.
                var uAuthToken = "00000000-0000-0000-0000-000000000000";
                var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var WebApiUriHeader = sharedPreferences.GetString("WebApiUriHeader", "");
				var WebApiUriSubSubHeader = sharedPreferences.GetString("WebApiUriSubHeader", "");
				var cCID = sharedPreferences.GetString("cCID", "");
				var DeviceID = sharedPreferences.GetString("DeviceID", "");
                var Login = sharedPreferences.GetString("Login", "");
                var isUser = sharedPreferences.GetString("IsUser", "");
                var IsUser = false;

                // IsUser is true only when the stored text is exactly "true" under the
                // culture-sensitive comparison.
                if (isUser.CompareTo("true") == 0)
                {
                    IsUser = true;
                }

                // DeviceID and Login must both be non-empty; otherwise no request is sent and
                // Unexpected is returned.
                if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && DeviceID != null && Login != null
                    && uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && DeviceID.Length > 0 && Login.Length > 0)
				{

					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}
					var url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}{5}",
												Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, transaction);
                    var post = new AuthPostObject { DeviceID = DeviceID, Login = Login, Password = Major, IsUser = IsUser };
					var POSTContent = JsonConvert.SerializeObject(post);
					var httpContent = new StringContent(POSTContent);

                    httpContent.Headers.Add("AuthToken", uAuthToken);
					httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
					httpClient.Timeout = TimeSpan.FromSeconds(10);
					var result = await httpClient.PostAsync(FenteRio.DataAccess.DataContext.ApplyServerUriSetting(url), httpContent);

					if (result.IsSuccessStatusCode)
					{
						var content = await result.Content.ReadAsStringAsync();

						// Only an empty body is rejected here before deserializing.
						if (content != "")
						{
							returnObject = JsonConvert.DeserializeObject<DataResponse<string>>(content);

							if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
							{
								return returnObject;
							}
						}
					}
				}
                returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

				return returnObject;
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
            returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

            return returnObject;
        }

		/// <summary>
		/// Fetches timesheet detail for the current pay period, with today's date at midnight as
		/// LastPunchDate. The "AccessSeq" preference must be set. It follows the same
		/// refresh-then-retry pattern as AutoPostPunch.
		/// </summary>
		public static async Task<DataResponseList<T>> CheckLastPunch<T>(string Major)
		{
			var returnObject = new DataResponseList<T> { };
			try
			{
				var httpClient = new HttpClient();
				var Protocol = "https://";
				var WebApiUriSubHeader = "DorneniaServices";
                var editor = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var uAuthToken = editor.GetString("uAuthToken", "");
				var WebApiUriHeader = editor.GetString("WebApiUriHeader", "");
				var WebApiUriSubSubHeader = editor.GetString("WebApiUriSubHeader", "");
				var cCID = editor.GetString("cCID", "");
                // The preference named AccessSeq is read into AccountSeq and sent as the AccessSeq
                // query value.
                var AccountSeq = editor.GetString("AccessSeq", "");
				var EmployeeSeq = editor.GetString("EmployeeSeq", "");
                var currentDate = "";

                // Date gives midnight, so the time part is always 00:00:00.
                currentDate = DateTime.Now.Date.ToString("MM/dd/yyyy HH:mm:ss");

				if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && AccountSeq != null && EmployeeSeq != null
					&& uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && AccountSeq.Length > 0 && EmployeeSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}

					var url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}/TimesheetDetail/GetTimesheetDetail?AccessSeq={5}&EmployeeSeq={6}&PayPeriod=CURRENT&LastPunchDate={7}",
												Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, AccountSeq, EmployeeSeq, currentDate);

					// A GET has no content, so the token goes on the request message headers
					// instead.
					var httpContent = new HttpRequestMessage(HttpMethod.Get, url);

					httpContent.Headers.Add("AuthToken", uAuthToken);
					httpClient.Timeout = TimeSpan.FromSeconds(10);

					var result = await httpClient.SendAsync(httpContent);

					if (result.IsSuccessStatusCode)
					{
						var content = await result.Content.ReadAsStringAsync();

						if (content != null && content.Length > 0)
						{
							returnObject = JsonConvert.DeserializeObject<DataResponseList<T>>(content);

							if (returnObject != null)
							{
								if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
								{
                                    await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "CheckLastPunch Success");

									return returnObject;
								}
								else if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_INVALID
								   || returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_EXPIRED)
								{
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchErrorAuthToken=" +
                                                                               returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
									var returnSubObject = await RefreshAuthToken(Major);

									if (returnSubObject != null)
									{
										if (returnSubObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
										{
											var sharedPreferencesEditor = editor.Edit();

											sharedPreferencesEditor.PutString("uAuthToken", returnSubObject.Data);
											sharedPreferencesEditor.Apply();
										}
										else
										{
											await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchRefreshAuthToken=" +
                                                                                       returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
                                            return returnObject;
										}
									}
								}
							}
						}
					}
					// Every path that did not return above reaches the single CheckLastPunchAgain
					// retry.
					await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchError=" +
						 returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

					return await CheckLastPunchAgain<T>(Major);
				}
            }
            catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }
            returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

            return returnObject;
        }

		/// <summary>
		/// One repeat of the timesheet request with the current stored token. Any result other than
		/// SUCCESS becomes Unexpected.
		/// </summary>
		public static async Task<DataResponseList<T>> CheckLastPunchAgain<T>(string Major)
		{
			var returnObject = new DataResponseList<T> { };

			try
			{
				var httpClient = new HttpClient();
				var Protocol = "https://";
				var WebApiUriSubHeader = "DorneniaServices";
				var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var uAuthToken = sharedPreferences.GetString("uAuthToken", "");
				var WebApiUriHeader = sharedPreferences.GetString("WebApiUriHeader", "");
				var WebApiUriSubSubHeader = sharedPreferences.GetString("WebApiUriSubHeader", "");
				var cCID = sharedPreferences.GetString("cCID", "");
				var AccountSeq = sharedPreferences.GetString("AccessSeq", "");
				var EmployeeSeq = sharedPreferences.GetString("EmployeeSeq", "");
				var currentDate = "";

				currentDate = DateTime.Now.Date.ToString("MM/dd/yyyy HH:mm:ss");

				if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && AccountSeq != null && EmployeeSeq != null
					&& uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && AccountSeq.Length > 0 && EmployeeSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}

					var url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}/TimesheetDetail/GetTimesheetDetail?AccessSeq={5}&EmployeeSeq={6}&PayPeriod=CURRENT&LastPunchDate={7}",
												Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, AccountSeq, EmployeeSeq, currentDate);

					var httpContent = new HttpRequestMessage(HttpMethod.Get, url);

					httpContent.Headers.Add("AuthToken", uAuthToken);
					httpClient.Timeout = TimeSpan.FromSeconds(10);

					var result = await httpClient.SendAsync(httpContent);

					if (result.IsSuccessStatusCode)
					{
						var content = await result.Content.ReadAsStringAsync();

						if (content != null && content.Length > 0)
						{
							returnObject = JsonConvert.DeserializeObject<DataResponseList<T>>(content);

							if (returnObject != null)
							{
								if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
								{
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchAgain Success");

									return returnObject;
								}
							}
						}
					}
				}
			}
			catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

            await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "CheckLastPunchErrorAgain=" +
                                                       returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
			returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

			return returnObject;
		}

        /// <summary>
        /// Fetches schedules between the two given times for EmployeeSeq, with WithGroup=True. It
        /// follows the same refresh-then-retry pattern as the other calls.
        /// </summary>
        public static async Task<DataResponseList<T>> GetSchedulesByEmployee<T>(string Major, DateTime startDate, DateTime endDate)
        {
            var returnObject = new DataResponseList<T> { };

            try
            {
                var httpClient = new HttpClient();
                var Protocol = "https://";
                var WebApiUriSubHeader = "DorneniaServices";
                var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
                var uAuthToken = sharedPreferences.GetString("uAuthToken", "");
                var WebApiUriHeader = sharedPreferences.GetString("WebApiUriHeader", "");
                var WebApiUriSubSubHeader = sharedPreferences.GetString("WebApiUriSubHeader", "");
                var cCID = sharedPreferences.GetString("cCID", "");
                var EmployeeSeq = sharedPreferences.GetString("EmployeeSeq", "");
                var url = "";
                var currentDate = "";
                var lastDate = "";

                // Both bounds are sent with their time parts in the same format used elsewhere in
                // this class.
                currentDate = startDate.ToString("MM/dd/yyyy HH:mm:ss");
				lastDate = endDate.ToString("MM/dd/yyyy HH:mm:ss");

                if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && EmployeeSeq != null
                    && uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && EmployeeSeq.Length > 0)
                {
                    if (WebApiUriHeader.CompareTo("sta") == 0)
                    {
                        Protocol = "http://";
                        WebApiUriHeader = "sta-services";
                        WebApiUriSubHeader = "DorneniaServices";
                    }

                    url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}/Schedule/GetSchedulesByEmployee?StartDate={5}&EndDate={6}&EmployeeSeq={7}&WithGroup=True",
                                                Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, currentDate, lastDate, EmployeeSeq);

                    var httpContent = new HttpRequestMessage(HttpMethod.Get, url);

                    httpContent.Headers.Add("AuthToken", uAuthToken);
                    httpClient.Timeout = TimeSpan.FromSeconds(10);

                    var result = await httpClient.SendAsync(httpContent);

                    if (result.IsSuccessStatusCode)
                    {
                        var content = await result.Content.ReadAsStringAsync();

                        if (content != null && content.Length > 0)
                        {
                            returnObject = JsonConvert.DeserializeObject<DataResponseList<T>>(content);

                            if (returnObject != null)
                            {
                                if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
                                {
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployee Success");

                                    return returnObject;
                                }
                                else if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_INVALID
                                   || returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_EXPIRED)
                                {
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeErrorAuthToken=" + 
                                                                               returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
									var returnSubObject = await RefreshAuthToken(Major);

									if (returnSubObject != null)
									{
										if (returnSubObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
										{
											// A fresh editor is opened here, because this method
											// holds the preferences only under the name
											// sharedPreferences.
											var editor = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self).Edit();
											editor.PutString("uAuthToken", returnSubObject.Data);
											editor.Apply();
										}
										else
										{
											await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeErrorRefreshAuthToken=" + 
                                                                                       returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
                                            return returnObject;
										}
									}
								}
							}
						}
					}

					await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeError=" +
							   returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

					// One retry with the same start and end.
					return await GetSchedulesByEmployeeAgain<T>(Major, startDate, endDate);
				}
            }
            catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

            returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

            return returnObject;
        }

        /// <summary>
        /// One repeat of the schedule request with the current stored token. Any result other than
        /// SUCCESS becomes Unexpected.
        /// </summary>
        public static async Task<DataResponseList<T>> GetSchedulesByEmployeeAgain<T>(string Major, DateTime startDate, DateTime endDate)
		{
			var returnObject = new DataResponseList<T> { };

			try
			{
				var httpClient = new HttpClient();
				var Protocol = "https://";
				var WebApiUriSubHeader = "DorneniaServices";
				var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var uAuthToken = sharedPreferences.GetString("uAuthToken", "");
				var WebApiUriHeader = sharedPreferences.GetString("WebApiUriHeader", "");
				var WebApiUriSubSubHeader = sharedPreferences.GetString("WebApiUriSubHeader", "");
				var cCID = sharedPreferences.GetString("cCID", "");
				var EmployeeSeq = sharedPreferences.GetString("EmployeeSeq", "");
				var url = "";
				var currentDate = "";
				var lastDate = "";

				currentDate = startDate.ToString("MM/dd/yyyy HH:mm:ss");
				lastDate = endDate.ToString("MM/dd/yyyy HH:mm:ss");

				if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && EmployeeSeq != null
					&& uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && EmployeeSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}

					url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}/Schedule/GetSchedulesByEmployee?StartDate={5}&EndDate={6}&EmployeeSeq={7}&WithGroup=True",
												Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, currentDate, lastDate, EmployeeSeq);

					var httpContent = new HttpRequestMessage(HttpMethod.Get, url);

					httpContent.Headers.Add("AuthToken", uAuthToken);
					httpClient.Timeout = TimeSpan.FromSeconds(10);

					var result = await httpClient.SendAsync(httpContent);

					if (result.IsSuccessStatusCode)
					{
						var content = await result.Content.ReadAsStringAsync();

						if (content != null && content.Length > 0)
						{
							returnObject = JsonConvert.DeserializeObject<DataResponseList<T>>(content);

							if (returnObject != null)
							{
								if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
								{
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeAgain Success");

									return returnObject;
								}
							}
						}
					}
				}
			}
			catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

			await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetSchedulesByEmployeeAgainError=" +
				returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

			returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

			return returnObject;
		}

        /// <summary>
        /// Reports the device location. Callers must handle null, which is returned for a repeated
        /// Major or a failed ping check. An empty Major skips the repeat check and instead attaches
        /// cell-tower data.
        /// </summary>
        public static async Task<DataResponse<T>> EmployeeLocationUpdate<T>(string uuid, string Major, string CurrentLocation)
        {
            var returnObject = new DataResponse<T> { };
            var Protocol = "https://";
            var WebApiUriSubHeader = "DorneniaServices";
            var transaction = "/Punch/EmployeeLocationUpdate";
            var editor = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
            var uAuthToken = editor.GetString("uAuthToken", "");
            var WebApiUriHeader = editor.GetString("WebApiUriHeader", "");
            var WebApiUriSubSubHeader = editor.GetString("WebApiUriSubHeader", "");
            var cCID = editor.GetString("cCID", "");
            var EmployeeSeq = editor.GetString("EmployeeSeq", "");
			var SiteCode = editor.GetString("SiteCode", "");
			var EmployeeKeyType = editor.GetString("EmployeeKeyType", "");
			var serverUploadTime = "";
            var CellTower = "";
            var PingUri = "";

			try
			{
                // Consecutive calls with the same non-empty Major are suppressed. The new Major is
                // stored before the comparison, so for calls with "5", "5", "7" only the second
                // returns null.
                if (Major.Length > 0)
                {
				    var LastMajor = editor.GetString("EmployeeLocationUpdateLastMajor", " ");
				    var sharedPreferencesEditor = editor.Edit();

				    sharedPreferencesEditor.PutString("EmployeeLocationUpdateLastMajor", Major);
				    sharedPreferencesEditor.Apply();

				    if (LastMajor != null && LastMajor.Length > 0 && LastMajor.CompareTo(Major) == 0)
                    {
                        return null;
                    }
                }
			}
            catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }
            CellTower = "";
			serverUploadTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");

            try
            {
                // When PingUri is set, a false result from CheckUploadServer stops the upload and
                // returns null.
                PingUri = editor.GetString("PingUri", "");

                if (PingUri.Length > 0)
                {
                    if(!await CheckUploadServer(PingUri))
                    {
                        return null;
                    }
                }

				if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && EmployeeSeq != null
					&& uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && EmployeeSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}

                    // Cell-tower data is gathered only for uploads without a Major. A first
                    // element of "0" means nothing was found, and CellTower then stays empty.
                    if (Major.Length == 0)
                    {
						var CellTowerData = await GetCellTowerData();

						if (CellTowerData != null && CellTowerData[0].CompareTo("0") != 0)
						{
							foreach (var data in CellTowerData)
							{
								CellTower += data + ",";
							}
							// The trailing comma is dropped. For example,
							// ["1","11","22","33","44",""] becomes "1,11,22,33,44,," after the
							// loop and "1,11,22,33,44," after trimming.
							if (CellTower.Length > 1)
							{
								CellTower = CellTower.Substring(0, CellTower.Length - 1);
							}
						}
					}
                    // Unlike the punch and schedule calls, this URL is not passed through
                    // ApplyServerUriSetting.
                    var url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}{5}?EmployeeSeq={6}&UploadDateTime={7}&GeoLocation={8}&CellTower={9}",
                                    Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, transaction, EmployeeSeq, serverUploadTime, CurrentLocation, CellTower);
					var POSTContent = JsonConvert.SerializeObject(new string[] { "UUID=" + uuid, "MajorID=" + Major});
					var httpContent = new StringContent(POSTContent);

					httpContent.Headers.Add("AuthToken", uAuthToken);
					httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                    // This is the shared static client with its 10-second timeout.
                    var result = await EmployeeLocationUpdateClient.PostAsync(url, httpContent);

					if (result.IsSuccessStatusCode)
					{
						var content = await result.Content.ReadAsStringAsync();

						if (content != null && content.Length > 0)
						{
							returnObject = JsonConvert.DeserializeObject<DataResponse<T>>(content);

							if (returnObject != null)
							{
								if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
								{
									return returnObject;
								}
								else if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_INVALID
								   || returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.AUTH_TOKEN_EXPIRED)
								{
									await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateErrorAuthToken=" +
                                                                               returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
									var returnSubObject = await RefreshAuthToken(Major);

									if (returnSubObject != null)
									{
										if (returnSubObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
										{
											var sharedPreferencesEditor = editor.Edit();

											sharedPreferencesEditor.PutString("uAuthToken", returnSubObject.Data);
											sharedPreferencesEditor.Apply();
										}
										else
										{
											await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateErrorRefreshAuthToken=" + 
                                                                                       returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);
                                            return returnObject;
                                        }
									}
								}
							}
						}
                    }
					await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateError=" +
								   returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

					// The retry receives the same upload time, cell-tower string and PingUri, so
					// both attempts report the same snapshot.
					return await EmployeeLocationUpdateAgain<T>(uuid, Major, CurrentLocation, serverUploadTime, CellTower, PingUri);
				}
            }
            catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

            returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

            return returnObject;
        }

		/// <summary>
		/// Retries the location upload once. It rereads the settings, so a token refreshed by the
		/// first attempt is used, and it repeats the ping check. Anything but SUCCESS becomes
		/// Unexpected.
		/// </summary>
		public static async Task<DataResponse<T>> EmployeeLocationUpdateAgain<T>(string uuid, string Major, string CurrentLocation, string CurrentTime, string CellTower, string PingUri)
		{
			var returnObject = new DataResponse<T> { };
			var Protocol = "https://";
			var WebApiUriSubHeader = "DorneniaServices";
			var transaction = "/Punch/EmployeeLocationUpdate";
			var serverUploadTime = "";

			try
			{
				var editor = PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
				var uAuthToken = editor.GetString("uAuthToken", "");
				var WebApiUriHeader = editor.GetString("WebApiUriHeader", "");
				var WebApiUriSubSubHeader = editor.GetString("WebApiUriSubHeader", "");
				var cCID = editor.GetString("cCID", "");
				var EmployeeSeq = editor.GetString("EmployeeSeq", "");
				var SiteCode = editor.GetString("SiteCode", "");
				var EmployeeKeyType = editor.GetString("EmployeeKeyType", "");

				serverUploadTime = CurrentTime;

				if (PingUri.Length > 0)
				{
					if (!await CheckUploadServer(PingUri))
					{
						return null;
					}
				}

				if (uAuthToken != null && WebApiUriHeader != null && WebApiUriSubSubHeader != null && EmployeeSeq != null
					&& uAuthToken.Length > 0 && WebApiUriHeader.Length > 0 && WebApiUriSubSubHeader.Length > 0 && EmployeeSeq.Length > 0)
				{
					if (WebApiUriHeader.CompareTo("sta") == 0)
					{
						Protocol = "http://";
						WebApiUriHeader = "sta-services";
						WebApiUriSubHeader = "DorneniaServices";
					}

					var url = String.Format("{0}{1}.punchservice.example/{2}/{3}/{4}{5}?EmployeeSeq={6}&UploadDateTime={7}&GeoLocation={8}&CellTower={9}",
								Protocol, WebApiUriHeader, WebApiUriSubHeader, WebApiUriSubSubHeader, cCID, transaction, EmployeeSeq, serverUploadTime, CurrentLocation, CellTower);
					var POSTContent = JsonConvert.SerializeObject(new string[] { "UUID=" + uuid, "MajorID=" + Major });
					var httpContent = new StringContent(POSTContent);

					httpContent.Headers.Add("AuthToken", uAuthToken);
					httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                    var result = await EmployeeLocationUpdateClient.PostAsync(url, httpContent);

					if (result.IsSuccessStatusCode)
					{
						var content = await result.Content.ReadAsStringAsync();

						if (content != null && content.Length > 0)
						{
							returnObject = JsonConvert.DeserializeObject<DataResponse<T>>(content);

							if (returnObject != null)
							{
								if (returnObject._errorCode == FenteRio.Data.Enumerations.ErrorCodes.SUCCESS)
								{
									return returnObject;	
								}
							}
						}
					}
				}
			}
			catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

			returnObject._errorCode = FenteRio.Data.Enumerations.ErrorCodes.Unexpected;

			await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "EmployeeLocationUpdateAgainError=" +
				  returnObject._errorCode.ToString() + "-" + returnObject._errorDescription);

			return returnObject;
		}

		/// <summary>
		/// Returns true only when the network is up and the ping host resolves to a first address
		/// that compares unequal, with !=, to the first address of an earlier lookup. That new
		/// address is then stored into the earlier entry. The request object is used only to get
		/// the host name; nothing is sent.
		/// </summary>
		public static async Task<bool> CheckUploadServer(string pingUri)
        {
			try
			{
				var sb = new StringBuilder();

    			// "/ping.html" is appended, so a pingUri without a scheme makes the Uri
    			// constructor throw, and the method then returns false.
    			sb.Append(pingUri + "/");
				sb.Append("ping.html");
                var request = (HttpWebRequest)WebRequest.Create(new Uri(sb.ToString().Trim()));

				var sp = request.ServicePoint;
				IPHostEntry prevIPHost = Dns.GetHostEntry(request.Host);

				// A pingUri with no '/' returns false at once.
				if (pingUri.Contains("/"))
				{
                    string[] domainSplit = pingUri.Split('/');
                    string HostAddressUri = "";

                    if (pingUri.Contains("//"))
                    {
                        HostAddressUri = domainSplit[2];
                    }
                    else
                    {
                        HostAddressUri = domainSplit[0];
                    }

					if (await CheckNetworkConnection())
					{
						var GetIP = Dns.GetHostAddresses(HostAddressUri);                  

						if (GetIP[0] != prevIPHost.AddressList[0])
						{
							prevIPHost.AddressList = new IPAddress[] { GetIP[0] };

							return true;
						}
						return false;
					}
					else
					{ 
                        return false;
					}
				}
				else { return false;}
			}
			catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

            return false;			
        }

		/// <summary>
		/// Runs synchronously despite being async. It uses the application context and reports
		/// connected-or-connecting; no active network gives false.
		/// </summary>
		public static async Task<bool> CheckNetworkConnection()
		{
			var connectivityManager = (Android.Net.ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;

			if (activeConnection != null && activeConnection.IsConnectedOrConnecting)
			{
                return true;
			}
			return false;
		}

		/// <summary>
		/// Returns six strings. Element 0 is a kind flag, where "0" means nothing was found, and
		/// the other elements hold cell identifiers whose layout depends on the path taken. The
		/// legacy CellLocation path is tried first, then the first recognised AllCellInfo entry.
		/// </summary>
		public static async Task<string[]> GetCellTowerData()
        {
			var ReturnValue = new string[] { "0", "", "", "", "", "" };
			Android.Telephony.Gsm.GsmCellLocation gsmCellLocation = null;
			Android.Telephony.Cdma.CdmaCellLocation cdmaCellLocation = null;
            CellInfoGsm gsmLocation = null;
            CellInfoCdma cdmaLocation = null;
            CellInfoLte lteLocation = null;
            CellInfoWcdma wcdmaLocation = null;
			var networkOperator = "";
            var cellType = 0;

			try
            {
				TelephonyManager manager = PluginsHelp.GeofenceService.self.GetSystemService(Context.TelephonyService) as TelephonyManager;

				switch (manager.PhoneType) //CELLTYPE_NONE=0; CELLTYPE_GSM=1; CELLTYPE_CDMA=2; CELLTYPE_SIP=3;
				{
					case PhoneType.Gsm:
						//Type Set to GSM so lets get the location using GSM
						gsmCellLocation = manager.CellLocation as Android.Telephony.Gsm.GsmCellLocation;

                        if (gsmCellLocation != null)
                        {
							cellType = 1;
						}
						break;
					case PhoneType.Cdma:
						cdmaCellLocation = manager.CellLocation as Android.Telephony.Cdma.CdmaCellLocation;

                        if (cdmaCellLocation != null)
                        {
							cellType = 2;
						}
						break;
				}

                // The legacy path is used when the phone type produced a matching CellLocation.
                // Its kind flag is always "1".
                if (cellType > 0 && manager.NetworkOperator != null)
                {
					string networkOperatorr = manager.NetworkOperator;

					ReturnValue[0] = "1";

					// An operator string of five or more characters is split after its third
					// character. For example, "12345" becomes "123" and "45".
					if (networkOperatorr.Length >= 5)
					{
						ReturnValue[1] = networkOperatorr.Substring(0, 3);
						ReturnValue[2] = networkOperatorr.Substring(3);
					}

					if (cellType == 1)
					{
						// The cell location's text form is parsed from here on. Given
						// "[11,22,33]", element 3 becomes "11" once its first character is
						// dropped, and element 4 becomes "22".
						networkOperator = gsmCellLocation.ToString();

					}
					else if (cellType == 2)
					{
						networkOperator = cdmaCellLocation.ToString();
					}

					if (networkOperator.Length > 0 && networkOperator.IndexOf(",") > 0)
					{
						ReturnValue[3] = networkOperator.Split(',')[0];

						if (ReturnValue[3].Length > 1)
						{
							ReturnValue[3] = ReturnValue[3].Substring(1, ReturnValue[3].Length - 1);
						}
						ReturnValue[4] = networkOperator.Split(',')[1];
					}
					// The method returns on this path even when the text had no comma, leaving
					// elements 3 and 4 empty.
					return ReturnValue;
				}

				/* Get the List of Registered Cell Towers observed by the device. May be the neighbouring towers or could include
                 * those that the device is actually connected to. If we are only interested in the tower the device is connected to use 
                 * getCellLocation instead. This may require some experimentation.
                 */

				foreach (var info in manager.AllCellInfo)
				{
					// Types must match exactly, so subclasses are skipped. The first matching
					// entry decides the result. A null AllCellInfo throws, and the catch returns
					// the default array, whose first element is "0".
					if (typeof(CellInfoGsm) == info.GetType())
					{
						gsmLocation = (CellInfoGsm)info;

						if (gsmLocation != null)
						{
							ReturnValue[0] = "1";
							ReturnValue[1] = gsmLocation.CellIdentity.Mcc.ToString();
							ReturnValue[2] = gsmLocation.CellIdentity.Mnc.ToString();
							ReturnValue[3] = gsmLocation.CellIdentity.Lac.ToString();
							ReturnValue[4] = gsmLocation.CellIdentity.Cid.ToString();

							return ReturnValue;
						}
					}
					else if (typeof(CellInfoCdma) == info.GetType())
					{
						cdmaLocation = (CellInfoCdma)info;

						if (cdmaLocation != null)
						{
							// The CDMA kind "2" carries latitude and longitude in elements 1 and 2
							// and leaves the rest empty.
							ReturnValue[0] = "2";
							ReturnValue[1] = cdmaLocation.CellIdentity.Latitude.ToString();
							ReturnValue[2] = cdmaLocation.CellIdentity.Longitude.ToString();

							return ReturnValue;
						}
					}
					else if (typeof(CellInfoLte) == info.GetType())
					{
						lteLocation = (CellInfoLte)info;

						if (lteLocation != null)
						{
							// LTE is kind "3", the only one that fills all five identifier slots.
							ReturnValue[0] = "3";
							ReturnValue[1] = lteLocation.CellIdentity.Mcc.ToString();
							ReturnValue[2] = lteLocation.CellIdentity.Mnc.ToString();
							ReturnValue[3] = lteLocation.CellIdentity.Ci.ToString();
							ReturnValue[4] = lteLocation.CellIdentity.Pci.ToString();
							ReturnValue[5] = lteLocation.CellIdentity.Tac.ToString();

							return ReturnValue;
						}
					}
					else if (typeof(CellInfoWcdma) == info.GetType())
					{
						wcdmaLocation = (CellInfoWcdma)info;

						if (wcdmaLocation != null)
						{
							// WCDMA reuses kind "1" and the same field layout as GSM.
							ReturnValue[0] = "1";
							ReturnValue[1] = wcdmaLocation.CellIdentity.Mcc.ToString();
							ReturnValue[2] = wcdmaLocation.CellIdentity.Mnc.ToString();
							ReturnValue[3] = wcdmaLocation.CellIdentity.Lac.ToString();
							ReturnValue[4] = wcdmaLocation.CellIdentity.Cid.ToString();

							return ReturnValue;
						}
					}
				}
			}
            catch (Exception ex) { FenteRio.DataAccess.Tools.PostError(ex); }

            // Reached when the loop finds no recognised entry or an exception occurred. The array
            // then still starts with "0".
            return ReturnValue;
        }
    }
}
