/*
 * Hosts the shared Xamarin.Forms App on Android as the launcher activity and serves as the login
 * manager and notification handler that App calls back into. OnCreate sets up logging, plugins and
 * the App, then creates notification channels, builds a custom two-label action-bar title, and
 * starts the geofence service if it is not already running. Runtime permissions are requested one
 * at a time by a chain of methods, and OnRequestPermissionsResult restarts that chain after each
 * answer. State is shared through static fields (the activity, the title views, computed widths)
 * and through keys in the default shared preferences. A nested BootReceiver restarts the geofence
 * and timer services after a reboot or an app update, on systems below API 26.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Gms.Common;
using Firebase.Iid;
using System.Threading.Tasks;
using FenteRio.Interface;
using FenteRio.Data.Models;
using FunctionKeyModel = FenteRio.Data.Models.FunctionKeyModel;
using Android.Graphics;

namespace FenteRio.Droid
{
	/// <summary>
	/// SingleTop means that a launch reaching an instance already on top goes to OnNewIntent
	/// instead of creating a new activity. The declared configuration changes keep rotation from
	/// recreating the activity, so the static title views stay valid. The intent filter lets links
	/// with the fenterio scheme open this activity.
	/// </summary>
	[Activity(Theme = "@style/CustomActionBarTheme", Label = "FenteRio", MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
	[Android.App.IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable }, DataScheme = "fenterio")]
	public class MainActivity : Xamarin.Forms.Platform.Android.FormsApplicationActivity, ILoginManager, DataAccess.INotification
    {
        const string TAG = "FenteRio";
        bool registered;
        // Set in OnCreate so that other code can query network state through a static reference.
        public static Android.Net.ConnectivityManager ActiveConnection;
        private App _app;

        // Created by SetActionbarTitleText and changed by BackPressed, Actionbarclick and the
        // text-changed handler. They stay null until OnCreate has built the title.
        public static Android.Widget.TextView BackTitle;
        public static Android.Widget.TextView FunctionNameTitle;
        public static LinearLayout.LayoutParams FunctionNameTitleParameters;

        // Pixel widths computed once in OnCreate. BackInVisibleWidth becomes the title width
        // whenever the back label is cleared.
        public static float BackVisibleWidth;
        public static float BackInVisibleWidth;
        // Set first in OnCreate. The permission checks and the title padding handler read it, so
        // they depend on OnCreate having run.
        public static Android.App.Activity activity;
        // The location, storage and camera requests also use code 0, and calendar uses 1.
        // OnRequestPermissionsResult ignores the code and simply reruns the whole chain.
        static readonly int FINGERPRINT_PERMISSION_REQUEST_CODE = 0;
        // Becomes true only when the permission is already granted at check time; nothing here
        // sets it back to false.
        public static bool FingerprintPermission = false;
        private const int REQUEST_ENABLE_BT = 2;

        // Each flag limits its permission to one request per activity instance. Because every
        // result reruns the chain from the start, a flag that is already set lets the chain skip
        // past a permission that was denied.
        public bool IsLoationPermissionAsk = false;
        public bool IsStoragePermissionAsk = false;
        public bool IsCameraPermissionAsk = false;
        public bool IsCalendarPermissionAsk = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Must come before everything else, because the permission helpers and
            // FunctionNameTitle_TextChanged use this static reference.
            activity = this;
            // The log (Settings' Send Log) is set up before the App builds its DataContext, as the other head
            // does, in the folder this head's services log to (GeofenceService.SaveTextAsync).
            InitializeNLog();
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
            Android.Util.Log.Info(TAG, "Hello World");

            // The plugins and Forms are initialized before App is constructed and loaded, since
            // the pages App builds rely on them.
            Acr.UserDialogs.UserDialogs.Init(this);
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
            Xamarin.Forms.Forms.Init(this, bundle);

            ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer.Init();
            Xamarin.FormsMaps.Init(this, bundle);

            FenteRio.Droid.Renderers.NOVACalendar.Init();

            Xamarin.Essentials.Platform.Init(this, bundle);

            Xamarin.Forms.Forms.SetTitleBarVisibility(Xamarin.Forms.AndroidTitleBarVisibility.Default);

            // Copies each Forms view's StyleId into the native view's content description. Views
            // whose StyleId is empty or whitespace keep their own description. The handler is
            // registered before LoadApplication so that the first pages are covered too.
            Xamarin.Forms.Forms.ViewInitialized += (object sender, Xamarin.Forms.ViewInitializedEventArgs e) =>
            {
                if (!string.IsNullOrWhiteSpace(e.View.StyleId))
                {
                    e.NativeView.ContentDescription = e.View.StyleId;
                }
            };
            // App receives this activity as its login manager. The screen density is passed to it
            // before the application loads.
            _app = new App(this);
            _app.SetScreenScale(Resources.DisplayMetrics.Density);
            LoadApplication(_app);
            try
            {
                try
                {
                    // The default of " " means a missing key never matches "1". When the flag is
                    // on, the dynamic shortcut is registered. A cold start from that shortcut then
                    // opens the punch view after a delay.
                    if (Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).GetString("SB", " ").CompareTo("1") == 0)
                    {
                        AddAnotherShortcutDynamically();
                        if (this.Intent.GetStringExtra("ShortCutType") == "PunchwithBeacon")
                        {
                            ShowPunchwithBeaconsView(true);
                        }
                    }

                    // Not awaited. It starts the permission chain, and later steps run when the
                    // system delivers results.
                    Requestpermission();

                    // Channels are available only from API 26. All three channels are silent, and
                    // the third one, which serves the service notification, shows no badge.
                    if (Convert.ToDouble(Build.VERSION.SdkInt) >= 26)
                    {
                        NotificationChannel channel1 = new NotificationChannel("First", "First Channel", NotificationImportance.Default);
                        channel1.LightColor = (int)Color.Green;
                        channel1.LockscreenVisibility = NotificationVisibility.Private;
                        channel1.SetSound(null, null);
                        NotificationManager manager1 = (NotificationManager)GetSystemService(Context.NotificationService);
                        manager1.CreateNotificationChannel(channel1);

                        NotificationChannel channel2 = new NotificationChannel("Second", "Second Channel", NotificationImportance.Default);
                        channel2.LightColor = (int)Color.Green;
                        channel2.LockscreenVisibility = NotificationVisibility.Private;
                        channel2.SetSound(null, null);
                        manager1.CreateNotificationChannel(channel2);

                        //service notification channel
                        NotificationChannel channel3 = new NotificationChannel("Thrid", "Service Channel", NotificationImportance.Default);
                        channel3.LightColor = (int)Color.White;
                        channel3.LockscreenVisibility = NotificationVisibility.Private;
                        channel3.SetSound(null, null);
                        channel3.SetShowBadge(false);
                        manager1.CreateNotificationChannel(channel3);

                    }
                }
                catch (System.Exception ex)
                {
                    // A failure in shortcut, permission or channel setup is logged but does not
                    // stop the action-bar setup that follows.
                    FenteRio.Tool.PostError(ex);
                }

                var upArrow = Resources.GetDrawable(Resource.Drawable.generic_back);
                upArrow.SetColorFilter(Resources.GetColor(Android.Resource.Color.White), PorterDuff.Mode.SrcIn);
                ActionBar.SetHomeAsUpIndicator(upArrow);
                // A launch from a notification carries a "Page" extra, and App is told to open the
                // notification page.
                if (this.Intent != null && this.Intent.Extras != null && this.Intent.Extras.GetString("Page") != null)
                {
                    _app.SetNotificationPage();
                }

                // The default title and home button are turned off, so taps reach only the custom
                // title views.
                ActionBar.SetIcon(Android.Resource.Color.Transparent);
                ActionBar.SetDisplayShowCustomEnabled(true);
                ActionBar.SetDisplayHomeAsUpEnabled(false);
                ActionBar.SetHomeButtonEnabled(false);

                // Example with a density of 3 and 1080 px: deviceWidth is 360, so
                // BackInVisibleWidth is 1080 − 540 = 540 px and BackVisibleWidth is 1080 − 360 =
                // 720 px. When the pixel width is not above the 180 or 120 dp threshold, the value
                // falls back to the unscaled deviceWidth.
                int deviceWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);
                BackInVisibleWidth = deviceWidth;
                BackInVisibleWidth = deviceWidth * Resources.DisplayMetrics.Density;
                if (BackInVisibleWidth > 180 * Resources.DisplayMetrics.Density)
                {
                    BackInVisibleWidth = BackInVisibleWidth - (180 * Resources.DisplayMetrics.Density);
                }
                else
                {
                    BackInVisibleWidth = deviceWidth;
                }
                BackVisibleWidth = deviceWidth;
                BackVisibleWidth = deviceWidth * Resources.DisplayMetrics.Density;
                if (BackVisibleWidth > 120 * Resources.DisplayMetrics.Density)
                {
                    BackVisibleWidth = BackVisibleWidth - (120 * Resources.DisplayMetrics.Density);
                }
                else
                {
                    BackVisibleWidth = deviceWidth;
                }
                // Runs after LoadApplication, because the two title texts come from App.
                SetActionbarTitleText(this, _app.GetBackTitleText(), _app.GetFunctionNameTitleText());

                // Check Internet Connection, internet connection is true System-wide
                ActiveConnection = (Android.Net.ConnectivityManager)GetSystemService(Context.ConnectivityService);
                try
                {
                    //sevice detect if service not started,the service will be started
                    IList<Android.App.ActivityManager.RunningServiceInfo> runningService = ((Android.App.ActivityManager)(ApplicationContext.GetSystemService(Context.ActivityService))).GetRunningServices(int.MaxValue);
                    bool IsGeofenceServiceRunning = false;
                    foreach (Android.App.ActivityManager.RunningServiceInfo serviceInfo in runningService)
                    {
                        // Any running service whose short class name contains "GeofenceService"
                        // counts as running. From API 26 on, Android lists only the caller's own
                        // services, which is all this check needs.
                        if (!IsGeofenceServiceRunning && serviceInfo.Service.ShortClassName.IndexOf("GeofenceService") >= 0)
                        {
                            IsGeofenceServiceRunning = true;
                        }
                    }
                    if (!IsGeofenceServiceRunning)
                    {
                        StartService(new Intent(this, typeof(PluginsHelp.GeofenceService)));
                    }
                }
                catch(System.Exception ex)
                {
                    Tool.PostError(ex);
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }

            // Not awaited. It finishes about 8 seconds later, after OnCreate has returned.
            SetTaskToBack();
        }

        // Waits 3 s on a cold start and 0.5 s when a new intent arrives, then pushes the beacon
        // punch page. It does this only when a registration and a menu navigation exist and the
        // page is not already on the stack.
        public async void ShowPunchwithBeaconsView(bool IsCreate)
        {
            try
            {
                //wait for region done
                if (IsCreate)
                {
                    await Task.Delay(3000);
                }
                else
                {
                    await Task.Delay(500);
                }
                if (App.Context.Registration != null)
                {
                    bool IsPunchwithBeaconsViewExits = false;
                    if (App.MenuNavigation != null)
                    {
                        foreach (Xamarin.Forms.Page page in App.MenuNavigation.NavigationStack)
                        {
                            // Matches the exact type, so a subclass of the view would not count as
                            // already present.
                            if (page.GetType() == typeof(Views.PunchwithBeaconsView))
                            {
                                IsPunchwithBeaconsViewExits = true;
                                break;
                            }
                        }
                        if (!IsPunchwithBeaconsViewExits)
                        {
                            App.MenuNavigation.PushAsync(new Views.PunchwithBeaconsView(App.MenuNavigation, true) { Title = PortableResources.Resources.AppResources.PunchWithBeacons });
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // OnResume sets this flag back to false, so the geofence service can tell whether the
            // UI is in the foreground.
            PluginsHelp.GeofenceService.IsBackGround = true;

        }

        // The result goes to Plugin.Permissions first so that its pending requests complete. The
        // chain then runs again and moves on to the next permission that has not been asked for.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                Requestpermission();
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        // Build.VERSION.Sdk is the numeric string form of the API level, so "> 22" means API 23
        // and above, where runtime permissions exist. The chain order is fingerprint, then
        // location, then storage, then calendar, then camera. Below API 23 the chain starts at
        // location.
        public async Task Requestpermission()
        {
            if (Convert.ToDouble(Build.VERSION.Sdk) > 22)
            {
                await RequestUseFingerprint();
            }
            else
            {
                await RequestAccessFineLocation();
            }

        }

        public async Task RequestUseFingerprint()
        {
            // The fingerprint step has no asked flag, so it advances only when the permission is
            // already granted.
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(MainActivity.activity, Android.Manifest.Permission.UseFingerprint) != (int)Android.Content.PM.Permission.Granted)
            {
                //not allow yet
                Android.Support.V4.App.ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.UseFingerprint }, FINGERPRINT_PERMISSION_REQUEST_CODE);
            }
            else
            {
                FingerprintPermission = true;
                await RequestAccessFineLocation();
                // Got permission 
            }
        }

        public async Task RequestAccessFineLocation()
        {
            // The first pass requests the permission and stops; the result callback resumes the
            // chain. On later passes the flag is set, so the chain continues whatever the answer
            // was.
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(MainActivity.activity, Android.Manifest.Permission.AccessFineLocation) != (int)Android.Content.PM.Permission.Granted)
            {
                //not allow yet
                if (!IsLoationPermissionAsk)
                {
                    IsLoationPermissionAsk = true;
                    Android.Support.V4.App.ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.AccessFineLocation }, 0);
                }
                else
                {
                    await RequestWriteExternalStorage();
                }
            }
            else
            {
                await RequestWriteExternalStorage();
            }
        }

        public async Task RequestWriteExternalStorage()
        {

            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(MainActivity.activity, Android.Manifest.Permission.WriteExternalStorage) != (int)Android.Content.PM.Permission.Granted)
            {
                //not allow yet
                if (!IsStoragePermissionAsk)
                {
                    IsStoragePermissionAsk = true;
                    Android.Support.V4.App.ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.WriteExternalStorage }, 0);
                }
                else
                {
                    await RequestAccessCalendar();
                }
            }
            else
            {
                await RequestAccessCalendar();
            }
        }

        public async Task RequestAccessCalendar()
        {
            var read_calendar = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(MainActivity.activity, Android.Manifest.Permission.ReadCalendar);
            var write_calendar = Android.Support.V4.Content.ContextCompat.CheckSelfPermission(MainActivity.activity, Android.Manifest.Permission.WriteCalendar);
            // Both calendar permissions must be granted to skip the request. If either is missing,
            // both are requested together with code 1.
            if (read_calendar != (int)Android.Content.PM.Permission.Granted || write_calendar != (int)Android.Content.PM.Permission.Granted)
            {
                //not allow yet
                if (!IsCalendarPermissionAsk)
                {
                    IsCalendarPermissionAsk = true;
                    Android.Support.V4.App.ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.ReadCalendar, Android.Manifest.Permission.WriteCalendar }, 1);
                }
                else
                {
                    await RequestCamera();
                }
            }
            else
            {
                await RequestCamera();
            }
        }

        // This is the last step in the chain, so nothing follows the camera request.
        public async Task RequestCamera()
        {
            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(MainActivity.activity, Android.Manifest.Permission.Camera) != (int)Android.Content.PM.Permission.Granted)
            {
                //not allow yet
                if (!IsCameraPermissionAsk)
                {
                    IsCameraPermissionAsk = true;
                    Android.Support.V4.App.ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.Camera }, 0);
                }
            }
        }


        // Because of SingleTop, launches from the shortcut or from a notification reach a running
        // activity here instead of through OnCreate.
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            try
            {
                string ShortCutType = intent.GetStringExtra("ShortCutType");
                PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "OnNewIntent");
                if (ShortCutType == "PunchwithBeacon")
                {
                    ShowPunchwithBeaconsView(false);
                }
                if (intent != null && intent.Extras != null)
                {
                    string Page = intent.Extras.GetString("Page");
                    if (Page != null)
                    {
                        //notification message into messages page
                        if (Page.CompareTo("0") == 0)
                        {
                            App.NotificationPage = 1;
                            _app.GotoMessagesPage();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Not awaited. It runs App's action-bar handling before the default menu processing.
            Actionbarclick();
            return base.OnOptionsItemSelected(item);
        }

        // The default back behaviour is replaced. base.OnBackPressed runs only from within
        // BackPressed.
        public override void OnBackPressed()
        {
            BackPressed();
        }

        // Runs on every return to the foreground. It clears the background flag, refreshes the
        // font scale and starts the delayed notification check.
        protected override async void OnResume()
        {
            base.OnResume();
            try
            {
                PluginsHelp.GeofenceService.IsBackGround = false;
                updateView();
                CheckNotification();
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }


        // After a one-second delay, and only when the login view model and the geofence service
        // instance exist, it creates and then stops the service's local notification. It also
        // stores a BeaconTriggerTime that is 11 minutes in the past. For example, at 10:30:00 on
        // 05/14/2024 it stores "05/14/2024 10:19:00".
        public async void CheckNotification()
        {
            //wait for foreground region done
            await Task.Delay(1000);

            //Only one notification is allowed to be displayed.
            if (App.LoginViewModelHandel != null && App.LoginViewModelHandel != null && PluginsHelp.GeofenceService.self != null)
            {
                PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "OnResume StopNotification");
                new LocalNotificationManager(PluginsHelp.GeofenceService.self, -1, "DorneNia" + PortableResources.Resources.AppResources.Message, "");
                PluginsHelp.GeofenceService.LocalNotificationManagerSelf.StopNotification(PluginsHelp.GeofenceService.LocalNotificationManagerSelf);
                var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).Edit();
                editor.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-11).ToString("MM/dd/yyyy HH:mm:ss"));
                editor.Apply();
            }
        }

        // After 8 seconds, if IsRestartActivity is set in preferences, the flag is cleared and the
        // task is moved to the background without finishing the activity.
        public async void SetTaskToBack()
        {
            try
            {
                await Task.Delay(8000);
                ISharedPreferences Data = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
                var editor = Data.Edit();
                bool IsRestartActivity = Data.GetBoolean("IsRestartActivity", false);
                editor.Apply();
                if (IsRestartActivity)
                {
                    editor.PutBoolean("IsRestartActivity", false);
                    editor.Apply();
                    this.MoveTaskToBack(true);
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }


        // The logger is named after this assembly and writes under a FenteRioLogFile folder at the
        // root of external storage. Because DataContext.Logger is static, it has to be set before
        // App is constructed.
        private void InitializeNLog()
        {
            System.Reflection.Assembly android = this.GetType().Assembly;
            FenteRio.DataAccess.DataContext.Logger = new FenteRio.DataAccess.NTLog();
            FenteRio.DataAccess.DataContext.Logger.Initialize(android, android.GetName().Name, Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/FenteRioLogFile");
        }

        // Runs on each resume, so a font size changed in system settings reaches
        // App.Context.TextSizeScale.
        private void updateView()
        {
            float fontScale = Android.Content.Res.Resources.System.Configuration.FontScale;
            App.Context.TextSizeScale = fontScale;
        }

        protected override void OnApplyThemeResource(Android.Content.Res.Resources.Theme theme, int resid, bool first)
        {
            // Always applies MainTheme in place of the requested resource, whatever theme id the
            // system passes in.
            base.OnApplyThemeResource(theme, Resource.Style.MainTheme, first);
        }

        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, Android.Runtime.RaiseThrowableEventArgs e)
        {
        }

        public void ShowRegisterPage(string ClientId, int PageNumber)
        {
            _app.SetRegisterPage(this, ClientId, PageNumber);
            registered = false;
            Android.Util.Log.Info(TAG, "Hello World");
        }

        public void ShowLoginPage(bool pShowPasswordChangedMessage, bool IsRegister, string ClientId)
        {
            _app.SetNewLoginPage(this, pShowPasswordChangedMessage, IsRegister, ClientId);
        }

        public void ShowPasscodePage()
        {
            _app.SetPasscodePage(this);
        }

        // Starts the Play Services check in the background and shows the main page. If either
        // beacon preference is "1", it asks for a battery-optimization exemption. A non-empty auth
        // token is saved to preferences under "uAuthToken".
        public void ShowMainPage()
        {
            IsPlayServicesAvailable();
            _app.SetMainPage();

            ISharedPreferences Data = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            if (Data.GetString("SB", " ").CompareTo("1") == 0 ||
                Data.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
            {
                ShowPermissionDialog();
            }

            if (App.Context != null && App.Context.Auth != null)
            {
                if (App.Context.Auth.uAuthToken != null)
                {
                    if (App.Context.Auth.uAuthToken.ToString().Length > 0)
                    {
                        var editor = Data.Edit();
                        editor.PutString("uAuthToken", App.Context.Auth.uAuthToken.ToString());
                        editor.Apply();
                    }
                }
            }
        }

        public void Logout()
        {
            _app.SetLogoutPage(this);
        }

        public string GetDeviceNotificationToken()
        {
            // Returns "defaultValue" when no push token has been saved yet; this class only reads
            // the key.
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).GetString("PushDeviceToken", "defaultValue");
        }

        public void ClearNotificationBadge()
        {
        }

        // Runs on the thread pool. When Play Services are available it sets NotificationSupport to
        // true and waits 2 s once if the Firebase token is not ready yet. It logs only whether a
        // token arrived, never the token itself.
        public void IsPlayServicesAvailable()
        {
            Task.Run(async () =>
            {
                int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
                if (resultCode == ConnectionResult.Success)
                {
                    App.NotificationSupport = true;
                    if (FirebaseInstanceId.Instance.Token == null)
                    {
                        await Task.Delay(2000);
                    }
                    string token = FirebaseInstanceId.Instance.Token;
                    Android.Util.Log.Info(TAG, "Registering..." + (string.IsNullOrEmpty(token) ? "" : "token received"));
                }
            });


        }

        // Builds the action-bar view: a fixed-width back label followed by a title that takes the
        // remaining width through weight 1. Widths and text sizes are raw pixels chosen from four
        // density bands. For example, a density of 2.75 gives a 120 px label, 52 px back text and
        // a 60 px title, while a density of 1.0 gives 50, 22 and 26. Tapping either label runs
        // Actionbarclick.
        private void SetActionbarTitleText(Activity activity, string BackTitleText, string FunctionNameTitleText)
        {
            try
            {
                LinearLayout linearLayoutblock = new LinearLayout(activity);
                linearLayoutblock.SetGravity(GravityFlags.Center);

                LinearLayout.LayoutParams Title1Parameters;
                if (Resources.DisplayMetrics.Density >= 2.5)
                {
                    Title1Parameters = new LinearLayout.LayoutParams(120, ViewGroup.LayoutParams.MatchParent);
                }
                else if (Resources.DisplayMetrics.Density >= 2)
                {
                    Title1Parameters = new LinearLayout.LayoutParams(90, ViewGroup.LayoutParams.MatchParent);
                }
                else if (Resources.DisplayMetrics.Density >= 1.5)
                {
                    Title1Parameters = new LinearLayout.LayoutParams(60, ViewGroup.LayoutParams.MatchParent);
                }
                else
                {
                    Title1Parameters = new LinearLayout.LayoutParams(50, ViewGroup.LayoutParams.MatchParent);
                }

                BackTitle = new Android.Widget.TextView(activity);
                BackTitle.Text = BackTitleText;
                if (Resources.DisplayMetrics.Density >= 2.5)
                {
                    BackTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 52);
                }
                else if (Resources.DisplayMetrics.Density >= 2)
                {
                    BackTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 38);
                }
                else if (Resources.DisplayMetrics.Density >= 1.5)
                {
                    BackTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 26);
                }
                else
                {
                    BackTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 22);
                }
                BackTitle.Click += delegate
                {
                    Actionbarclick();
                };
                BackTitle.SetTextColor(Android.Graphics.Color.ParseColor("#017BFF"));
                BackTitle.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
                linearLayoutblock.AddView(BackTitle, Title1Parameters);

                FunctionNameTitleParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
                FunctionNameTitle = new Android.Widget.TextView(activity);
                FunctionNameTitle.Text = FunctionNameTitleText;
                if (Resources.DisplayMetrics.Density >= 2.5)
                {
                    FunctionNameTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 60);
                }
                else if (Resources.DisplayMetrics.Density >= 2)
                {
                    FunctionNameTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 44);
                }
                else if (Resources.DisplayMetrics.Density >= 1.5)
                {
                    FunctionNameTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 30);
                }
                else
                {
                    FunctionNameTitle.SetTextSize(Android.Util.ComplexUnitType.Px, 26);
                }
                FunctionNameTitle.Click += delegate
                {
                    Actionbarclick();
                };

                FunctionNameTitle.Gravity = GravityFlags.CenterHorizontal | GravityFlags.Center;
                // Each change to the title text recomputes its padding through
                // FunctionNameTitle_TextChanged.
                FunctionNameTitle.TextChanged += FunctionNameTitle_TextChanged;
                linearLayoutblock.AddView(FunctionNameTitle, FunctionNameTitleParameters);

                ActionBar.LayoutParams Parameters = new ActionBar.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                activity.ActionBar.SetCustomView(linearLayoutblock, Parameters);
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }


        // Balances the title's padding against the back label and the right toolbar item. Example:
        // back width 120, TitleBarPadRight 10, BackIconPad 30 off the main page, and
        // TitleBarPadLeft 0 give 160 on one side and 0 on the other. A right text measuring 95 px
        // becomes 140 with the 45 px margin, which leaves 20 and 0.
        private void FunctionNameTitle_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            int LeftTotalPad = BackTitle.Width;
            int RightTotalPad = App.Context.TitleBarPadLeft;
            int PadPx = 45;
            if (App.Context.IsPadBackBtn)
            {
                LeftTotalPad = LeftTotalPad + App.Context.TitleBarPadRight + (App.Context.IsMainPage ? App.Context.HamnurgerPad : App.Context.BackIconPad);
            }
            else
            {
                LeftTotalPad = App.Context.TitleBarPadRight;
            }

            if (App.Context.ToolbarRightItemText != "")
            {
                int txtWidth = 0;
                TextView rightText = new TextView(activity);
                rightText.SetTextSize(Android.Util.ComplexUnitType.Sp, 17);
                rightText.SetText(App.Context.ToolbarRightItemText, TextView.BufferType.Normal);
                                                                
                // A measure spec of 0 is unspecified, so MeasuredWidth is the text's natural width
                // in pixels.
                rightText.Measure(0, 0);
                txtWidth = rightText.MeasuredWidth + PadPx;

                if (txtWidth > LeftTotalPad)
                {
                    // When the right item is wider, the difference moves to the other side and
                    // this side drops to 0. For example, 245 against 160 gives 85 and 0.
                    RightTotalPad += (txtWidth - LeftTotalPad);
                    LeftTotalPad = 0;
                }
                else if (LeftTotalPad > txtWidth)
                {
                    LeftTotalPad -= txtWidth;
                    RightTotalPad = 0;
                }
                else
                {
                    LeftTotalPad = 0;
                    RightTotalPad = 0;
                }
            }

            // The left padding receives RightTotalPad and the right padding receives LeftTotalPad.
            FunctionNameTitle.SetPadding(RightTotalPad, 0, LeftTotalPad, 0);
           
            // These resets make the App.Context padding values apply to a single text change;
            // later changes use the defaults unless App sets the values again.
            App.Context.IsPadBackBtn = true;
            App.Context.TitleBarPadRight = 0;
            App.Context.TitleBarPadLeft = 0;
        }
        // Does nothing when there is no back text or while a passcode is being set up. Otherwise
        // it pops a page. If the back text then has at most one character, it resets the title and
        // performs the default back action. It also does so when the current title is the beacon
        // punch page.
        private async Task BackPressed()
        {
            try
            {
                if (_app.GetBackTitleText() != null && !App.SetupPasscode)
                {
                    if (App._MainPage != null)
                    {
                        await App._MainPage.Navigation.PopAsync();
                        if (_app.GetBackTitleText().Length <= 1)
                        {
                            BackTitle.Text = " ";
                            FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;

                            FunctionNameTitleParameters.Width = (int)BackInVisibleWidth;
                            base.OnBackPressed();
                        }
                        else
                        {
                            if (_app.GetFunctionNameTitleText().CompareTo(PortableResources.Resources.AppResources.PunchWithBeacons) == 0)
                            {
                                base.OnBackPressed();
                            }
                        }
                    }
                    else
                    {
                        base.OnBackPressed();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        // Shares BackPressed's guards and delegates the tap to App. When the back text shrinks to
        // one character or none, it clears the label and resets the title text and width.
        private async Task Actionbarclick()
        {
            if (_app.GetBackTitleText() != null && !App.SetupPasscode)
            {
                await _app.Actionbarclick();
                if (_app.GetBackTitleText().Length <= 1)
                {
                    BackTitle.Text = " ";
                    FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;

                    FunctionNameTitleParameters.Width = (int)BackInVisibleWidth;
                }
            }
        }

        // From API 23 on, if the app is not exempt from battery optimization, it opens the system
        // screen that asks for the exemption. This happens on every ShowMainPage call until the
        // exemption is granted.
        public void ShowPermissionDialog()
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                Android.Content.Intent intent = new Android.Content.Intent();
                Android.Content.Context context = this;
                string packageName = context.PackageName;
                Android.OS.PowerManager pm = (Android.OS.PowerManager)context.GetSystemService(Context.PowerService);
                bool isIgnoringBatteryOptimizations = pm.IsIgnoringBatteryOptimizations(packageName);
                if (!isIgnoringBatteryOptimizations)
                {
                    intent.SetAction(Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations);
                    intent.SetData(Android.Net.Uri.Parse("package:" + packageName));
                    context.StartActivity(intent);
                }
            }
        }

        // On API 25 and above, replaces all dynamic shortcuts with one "PunchwithBeacon" shortcut.
        // Its intent carries the ShortCutType extra that OnCreate and OnNewIntent check.
        public void AddAnotherShortcutDynamically()
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                Android.Content.PM.ShortcutManager shortcutManager = (Android.Content.PM.ShortcutManager)GetSystemService(Android.Content.Context.ShortcutService);

                Android.Content.PM.ShortcutInfo shortcut;
                IList<Android.Content.PM.ShortcutInfo> shortcutList = new List<Android.Content.PM.ShortcutInfo>();

                if ((int)Build.VERSION.SdkInt >= 25)
                {
                    Android.Content.Intent viewIntent = new Android.Content.Intent();
                    viewIntent.SetClass(this, typeof(MainActivity));
                    viewIntent.SetAction("android.intent.action.MAIN");
                    viewIntent.PutExtra("ShortCutType", "PunchwithBeacon");
                    shortcut = new Android.Content.PM.ShortcutInfo.Builder(this, "PunchwithBeacon")
                        .SetShortLabel(PortableResources.Resources.AppResources.BeaconPunch)
                        .SetLongLabel(PortableResources.Resources.AppResources.BeaconPunch)
                        .SetIcon(Android.Graphics.Drawables.Icon.CreateWithResource(this, Resource.Drawable.Beacon))
                        .SetIntent(viewIntent)
                        .SetDisabledMessage(PortableResources.Resources.AppResources.BeaconPunch)
                        .Build();

                    //save this shortcut through interface
                    shortcutList.Add(shortcut);
                    shortcutManager.SetDynamicShortcuts(shortcutList);
                }
            }

        }
        public async Task NavigateToFenteRioPage(FunctionKeyModel.FunctionKey pFunctionKeyObj, string pPage)
        {

        }

        public void SetFenteRioMasterDetailPage(string pPage)
        {

        }

        public Xamarin.Forms.Page GetFenteRioPage(FunctionKeyModel.FunctionKey pFunctionKeyObj)
        {
            return null;
        }

        public Xamarin.Forms.Page GetFenteRioPage(string pPage)
        {
            return null;
        }

        public void SetFenteRioMasterDetailPage(Xamarin.Forms.Page pPage)
        {

        }

        public void SetMasterDetailPage(Xamarin.Forms.NavigationPage pPage)
        {
            // Passes the navigation page straight to App.
            _app.SetMasterDetailPage(pPage);
        }


        // Starts the geofence service and its watchdog, TimerService, again after a reboot or an
        // app update, when the geofence service is not already running.
        [Android.Content.BroadcastReceiver()]
        [IntentFilter(new string[] { "android.intent.action.BOOT_COMPLETED" })]
        [IntentFilter(new string[] { "android.intent.action.MY_PACKAGE_REPLACED" })]
        public class BootReceiver : Android.Content.BroadcastReceiver
        {
            public override void OnReceive(Android.Content.Context context, Android.Content.Intent intent)
            {

                try
                {
                    // Ignores every other action.
                    if (intent.Action == "android.intent.action.BOOT_COMPLETED" ||
                        intent.Action == "android.intent.action.MY_PACKAGE_REPLACED")
                    {
                        try
                        {
                            //The device detects the service and starts it if it does not.
                            IList<Android.App.ActivityManager.RunningServiceInfo> runningService = ((Android.App.ActivityManager)(context.GetSystemService(Context.ActivityService))).GetRunningServices(int.MaxValue);
                            bool IsGeofenceServiceRunning = false;
                            foreach (Android.App.ActivityManager.RunningServiceInfo serviceInfo in runningService)
                            {
                                if (!IsGeofenceServiceRunning && serviceInfo.Service.ShortClassName.IndexOf("GeofenceService") >= 0)
                                {
                                    IsGeofenceServiceRunning = true;
                                }
                            }
                            // Writes the outcome of the check to the text log before acting on it.
                            PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "BroadcastReceiver OnReceive=" + IsGeofenceServiceRunning.ToString());
                            if (!IsGeofenceServiceRunning)
                            {
                                // If a static service instance still exists but the service is not
                                // listed as running, its foreground state and notification are
                                // removed before a restart.
                                if (PluginsHelp.GeofenceService.self != null)
                                {
                                    PluginsHelp.GeofenceService.self.StopForeground(true);
                                }
                                Intent geofenceService = new Intent(context, typeof(FenteRio.Droid.PluginsHelp.GeofenceService));
                                geofenceService.AddFlags(ActivityFlags.NewTask);
                                // The services are started only below API 26. From API 26 on, this
                                // receiver starts nothing.
                                if (Convert.ToDouble(Build.VERSION.SdkInt) < 26)
                                {
                                    context.StartService(geofenceService);
                                    context.StartService(new Intent(context, typeof(FenteRio.Droid.PluginsHelp.TimerService)));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "BroadcastReceiver OnReceive Exception=" + ex.Message);
                            FenteRio.Tool.PostError(ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures here are written only to the text log, not passed to
                    // Tool.PostError.
                    PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "BroadcastReceiver BootReceiver Exception=" + ex.Message);
                }
            }
        }
    }
}
