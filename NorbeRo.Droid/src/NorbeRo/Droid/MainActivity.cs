/*
 * Android entry activity that hosts the Xamarin.Forms application, builds a custom action-bar
 * strip with a back label and a centred title, and handles the screen-switching and notification
 * calls of the login and notification interfaces, mostly by passing them to the FenteRio.App
 * instance. OnCreate must run first: it initialises the plugins and Forms, creates and loads the
 * app, and only then builds the title strip from the app's title texts. The title views, their
 * layout parameters and the computed widths are static, and the back and action-bar handlers read
 * and reset them. The nested boot receiver, OnCreate and the pause/resume handlers keep the
 * geofence and timer services running and tell them whether the UI is in the background. Shortcut
 * and notification intents arrive through OnCreate or, because the activity is single-top, through
 * OnNewIntent.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using NorbeRo.Droid.PluginsHelp;
using AndroidX.Core.Content;
using FenteRio;
using FenteRio.DataAccess;
using FenteRio.Interface;
using NotificationType = FenteRio.Data.Enumerations.MobileKeyType;
using FenteRio.Views;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using PortableResources;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidUri = Android.Net.Uri;

namespace NorbeRo.Droid
{
    /// <summary>
    /// SingleTop sends a relaunch aimed at an existing top instance to OnNewIntent instead of
    /// creating a new activity. Orientation and screen-size changes are declared as handled here,
    /// so rotation does not recreate the activity and rebuild the title strip. The intent filter
    /// lets browsable VIEW intents with the "norbero" scheme open this activity.
    /// </summary>
    [Activity(Theme = "@style/CustomActionBarTheme", Label = "Jalvotro", MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable }, DataScheme = "norbero")]
    public class MainActivity : FormsApplicationActivity, ILoginManager, FenteRio.DataAccess.INotification
    {
        // Tag used for the Android log entries written by this activity.
        const string TAG = "NorbeRo";
        // ShowRegisterPage resets this to false.
        private bool registered = false;
        // Set in OnCreate from the connectivity system service and kept static so other code can
        // reach it without an activity reference.
        public static ConnectivityManager ActiveConnection;
        // Created in OnCreate; every Show*, Logout and back-navigation method calls through it, so
        // none of them may run before OnCreate.
        FenteRio.App _app;
        // BackTitle, FunctionNameTitle and FunctionNameTitleParameters are created by
        // SetActionbarTitleText; the back handlers and the title text-changed handler use them
        // afterwards.
        public static TextView BackTitle;
        public static TextView FunctionNameTitle;
        public static LinearLayout.LayoutParams FunctionNameTitleParameters;
        // Both widths are computed in OnCreate as the screen width in pixels less 120 dp (visible)
        // or 180 dp (invisible), falling back to the dp width on very narrow screens.
        public static float BackVisibleWidth;
        public static float BackInVisibleWidth;
        // Assigned at the start of OnCreate, before the fingerprint check and the title-padding
        // code use it as their context.
        public static Android.App.Activity activity;
        // True only if the use-fingerprint permission was granted when OnCreate ran; it is not
        // refreshed later.
        public static bool FingerprintPermission;
        // Created in OnCreate; OnRequestPermissionsResult asks it again after each result, so
        // permissions are requested one request after another.
        private static Mobile.Android.Helper.RequestPermissionHelper permissionHelper;

        // Exported receiver that runs after device boot and after this package is replaced, so the
        // background services come back without the user opening the app.
        [BroadcastReceiver(Exported = true)]
        [IntentFilter(new[] { Android.Content.Intent.ActionBootCompleted })]
        [IntentFilter(new[] { Intent.ActionMyPackageReplaced })]        
        public class BootReceiver : BroadcastReceiver
        {
            // Looks for a running service whose short class name contains "GeofenceService". If
            // none is found, it stops the foreground notification of any leftover instance and
            // then starts both the geofence and timer services.
            public override void OnReceive(Context context, Intent intent)
            {
                // The outer catch also covers a failure in the inner catch's logging or error
                // posting, so an exception never escapes OnReceive.
                try
                {
                    // Only boot completion and this package's own replacement restart the services.
                    // Other actions are ignored.
                    if (intent.Action == Android.Content.Intent.ActionBootCompleted || intent.Action == Intent.ActionMyPackageReplaced)
                    {
                        try
                        {                            
                            // Int32.MaxValue as the limit asks for the whole list of running
                            // services.
                            var ActivityManagerList = ((ActivityManager)context.GetSystemService(Service.ActivityService)).GetRunningServices(Int32.MaxValue);
                            bool IsGeofenceServiceRunning = false;
                            foreach (ActivityManager.RunningServiceInfo Rsi in ActivityManagerList)
                            {
                                // A substring match, so any service whose short class name
                                // contains the text counts. Once the flag is set, later entries
                                // are not tested.
                                if (IsGeofenceServiceRunning == false && (Rsi.Service.ShortClassName.IndexOf("GeofenceService") >= 0))
                                {
                                    IsGeofenceServiceRunning = true;                                    
                                }
                            }
                            GeofenceService.SaveTextAsync("LogFile", "BroadcastReceiver OnReceive=" + IsGeofenceServiceRunning.ToString());
                            if (IsGeofenceServiceRunning == false)
                            {
                                // A non-null static instance while no such service is listed means
                                // an old service object still exists. StopForeground(true) removes
                                // its notification before a new start.
                                if (GeofenceService.self != null)
                                {
                                    GeofenceService.self.StopForeground(true);
                                }                                                               
                                var intent1 = new Intent(context, typeof(PluginsHelp.GeofenceService));
                                // NewTask is added because the intent is sent from a receiver
                                // context rather than from an activity.
                                intent1.AddFlags(ActivityFlags.NewTask);
                                context.StartService(intent1);
                                // The timer service is started only in this branch, together with
                                // the geofence service.
                                context.StartService(new Intent(context, typeof(PluginsHelp.TimerService)));
                            }
                        }
                        catch (Exception ex)
                        {
                            GeofenceService.SaveTextAsync("LogFile", "BroadcastReceiver OnReceive Exception=" + ex.Message);
                            Tools.PostError(ex);
                        }
                    }
                }
                catch (Exception ex)
                {                   
                    GeofenceService.SaveTextAsync("LogFile", "BroadcastReceiver BootReceiver Exception=" + ex.Message);
                }
            }
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            // The base call comes first. Then the static activity reference and logging are set up
            // so that later steps can report errors.
            base.OnCreate(bundle);
            activity = this;
            InitializeNLog();

            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
            Android.Util.Log.Info(TAG, "Hello World");
            // Dialogs, the current-activity plugin, Forms and the other renderers are initialised
            // before FenteRio.App is constructed, because the app's pages depend on them.
            UserDialogs.Init(this);

            CrossCurrentActivity.Current.Init(this, bundle);
            Forms.Init(this, bundle);
            ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer.Init();
            Xamarin.FormsMaps.Init(this, bundle);
            Renderers.NOVACalendar.Init();
            Xamarin.Essentials.Platform.Init(this, bundle);
            Forms.SetTitleBarVisibility(Xamarin.Forms.AndroidTitleBarVisibility.Default);
            // Copies each Forms view's StyleId into the native view's content description, so the
            // identifier is visible on the Android view. Blank or whitespace ids are skipped.
            Forms.ViewInitialized += (object sender, Xamarin.Forms.ViewInitializedEventArgs e) => {
                if (!string.IsNullOrWhiteSpace(e.View.StyleId))
                {
                    e.NativeView.ContentDescription = e.View.StyleId;
                }
            };

            // The app receives this activity, which implements ILoginManager and INotification, so
            // it can call the Show*, Logout and token methods below.
            _app = new FenteRio.App(this);            
            // Passes the display density to the app, for example 2.75 on a 1080-pixel-wide phone.
            _app.SetScreenScale(this.Resources.DisplayMetrics.Density);
            LoadApplication(_app);

            try
            {
                try
                {
                    // A missing "SB" key reads as " " and does not match, so the shortcut is added
                    // only when the stored value is exactly "1". A launch from that shortcut then
                    // opens the beacon punch view with the longer startup delay.
                    if (PreferenceManager.GetDefaultSharedPreferences(this).GetString("SB", " ").CompareTo("1") == 0)
                    {
                        AddAnotherShortcutDynamically();                        
                        if (this.Intent.GetStringExtra("ShortCutType") == "PunchwithBeacon")
                        {
                            ShowPunchwithBeaconsView(true);
                        }
                    }

                    // Starts the permission request chain. Each answer arrives in
                    // OnRequestPermissionsResult, which asks the helper again.
                    permissionHelper = new Mobile.Android.Helper.RequestPermissionHelper(this);
                    permissionHelper.Requestpermission();

                    Android.Content.PM.Permission Permission = ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.UseFingerprint);
                    FingerprintPermission = Permission == Android.Content.PM.Permission.Granted;

                    // Notification channels exist only from Android 8.0 (API 26). Creating a
                    // channel whose id already exists does not recreate it, so running this on
                    // every launch is harmless.
                    if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O) {                        
                        // Create channel to show notifications.
                        NotificationChannel FirstChannel = new NotificationChannel("First", "First Channel", NotificationImportance.Default);
                        FirstChannel.LightColor = Android.Graphics.Color.Green;
                        FirstChannel.LockscreenVisibility = NotificationVisibility.Private;
                        // A null sound makes the channel silent.
                        FirstChannel.SetSound(null, null);
                        NotificationManager notificationManager = (NotificationManager)this.GetSystemService(Android.Content.Context.NotificationService);
                        notificationManager.CreateNotificationChannel(FirstChannel);

                        NotificationChannel SecondChannel = new NotificationChannel("Second", "Second Channel", NotificationImportance.Default);
                        SecondChannel.LightColor = Android.Graphics.Color.Green;
                        SecondChannel.LockscreenVisibility = NotificationVisibility.Private;
                        SecondChannel.SetSound(null, null);
                        notificationManager.CreateNotificationChannel(SecondChannel);

                        // The channel id is "Thrid" as spelt here. Notifications that post to it
                        // must use the same spelling.
                        NotificationChannel ThridChannel = new NotificationChannel("Thrid", "Service Channel", NotificationImportance.Default);
                        ThridChannel.LightColor = Android.Graphics.Color.White;
                        ThridChannel.LockscreenVisibility = NotificationVisibility.Private;
                        ThridChannel.SetSound(null, null);
                        // No launcher badge is shown for notifications on this channel.
                        ThridChannel.SetShowBadge(false);
                        notificationManager.CreateNotificationChannel(ThridChannel);
                    }
                }
                catch (Exception ex)
                {
                    // A failure in the shortcut, permission or channel steps is reported here and
                    // does not stop the action-bar setup below.
                    Tools.PostError(ex);
                }

                // SrcIn keeps the drawable's shape and replaces its colour with white before it is
                // used as the home-as-up indicator.
                Drawable draw = this.Resources.GetDrawable(Resource.Drawable.ic_action_back);
                draw.SetColorFilter(this.Resources.GetColor(Android.Resource.Color.White), PorterDuff.Mode.SrcIn);
                this.ActionBar.SetHomeAsUpIndicator(draw);

                // At launch, any non-null "Page" extra selects the notification page. OnNewIntent
                // checks the value more closely.
                if (this.Intent != null && this.Intent.Extras != null)
                {
                    string valuestring = this.Intent.Extras.GetString("Page");
                    if (valuestring != null)
                    {
                        _app.SetNotificationPage();
                    }
                }

                // The icon is made transparent and home-up is disabled, so the custom title strip
                // alone provides the back behaviour.
                this.ActionBar.SetIcon(Android.Resource.Color.Transparent);
                this.ActionBar.SetDisplayShowCustomEnabled(true);
                this.ActionBar.SetDisplayHomeAsUpEnabled(false);
                this.ActionBar.SetHomeButtonEnabled(false);

                // Converts the pixel width to dp, truncated. Example: 1080 px at density
                // 2.75 gives 392 dp.
                int ScreenWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);
                // Example: at density 2.75 and 1080 px width, ScreenWidth is 392 dp and 392 × 2.75
                // = 1078 px. That is above 180 × 2.75 = 495, so BackInVisibleWidth = 583 px. If
                // the screen were not wider than 180 dp, the dp width would be used instead.
                BackInVisibleWidth = ScreenWidth;
                BackInVisibleWidth = ScreenWidth * Resources.DisplayMetrics.Density;
                if (BackInVisibleWidth > 180 * Resources.DisplayMetrics.Density)
                    BackInVisibleWidth = BackInVisibleWidth - (180 * Resources.DisplayMetrics.Density);
                else {
                    BackInVisibleWidth = ScreenWidth;
                }

                // Same example: 1078 px is above 120 × 2.75 = 330, so BackVisibleWidth = 748 px.
                BackVisibleWidth = ScreenWidth;
                BackVisibleWidth = ScreenWidth * Resources.DisplayMetrics.Density;
                if (BackVisibleWidth > 120 * Resources.DisplayMetrics.Density)
                    BackVisibleWidth = BackVisibleWidth - (120 * Resources.DisplayMetrics.Density);
                else
                {
                    BackVisibleWidth = ScreenWidth;
                }

                // Needs _app to exist and to be loaded, because the two title texts come from it.
                SetActionbarTitleText(this, _app.GetBackTitleText(), _app.GetFunctionNameTitleText());

                ActiveConnection = (ConnectivityManager)this.GetSystemService(Context.ConnectivityService);                
                
                try
                {
                    // The same running-service check as the boot receiver, but only the geofence
                    // service is started here.
                    var ActivityManagerList = ((ActivityManager)ApplicationContext.GetSystemService(ActivityService)).GetRunningServices(Int32.MaxValue);
                    bool IsGeofenceServiceRunning = false;
                    foreach (ActivityManager.RunningServiceInfo Rsi in ActivityManagerList)
                    {
                        if (IsGeofenceServiceRunning == false && (Rsi.Service.ShortClassName.IndexOf("GeofenceService") >= 0))
                        {
                            IsGeofenceServiceRunning = true;      
                        }
                    }
                    if (IsGeofenceServiceRunning == false)
                    {
                        this.StartService(new Android.Content.Intent(this, typeof(PluginsHelp.GeofenceService)));
                    }
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            // Not awaited. It returns at its first await and does its work about 8 seconds later.
            SetTaskToBack();            
        }

        // Creates the shared logger so it writes under the app's external files directory in a
        // "LogFile" path, and routes unhandled AppDomain exceptions to Tools.PostError.
        private void InitializeNLog()
        {
            Assembly android = this.GetType().Assembly;
            DataContext.Logger = new FenteRio.DataAccess.NTLog();
            DataContext.Logger.Initialize(android, android.GetName().Name, $"{Android.App.Application.Context.GetExternalFilesDir("").AbsoluteFile}/LogFile");
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast to Exception, so a thrown non-Exception object would fail
            // here.
            Tools.PostError((Exception)e.ExceptionObject);
        }

        // Waits 3 s when called from OnCreate and 0.5 s when called from OnNewIntent before
        // reading the app state. It then pushes the beacon punch view, but only if a registration
        // exists, menu navigation exists and no page of that exact type is already on the stack.
        public async void ShowPunchwithBeaconsView(bool IsCreate)
        {
            try
            {
                if (IsCreate == true) {
                    await Task.Delay(3000);
                }
                else {
                    await Task.Delay(500);
                }
                if (App.Context.Registration != null)
                {
                    bool IsRepeated = false;
                    if (FenteRio.App.MenuNavigation != null)
                    {
                        // The check compares the exact type, so a repeated shortcut tap does not
                        // stack a second copy of the view.
                        foreach (Page tempPage in FenteRio.App.MenuNavigation.NavigationStack)
                        {
                            if (tempPage.GetType() == typeof(PunchwithBeaconsView))
                            {
                                IsRepeated = true;
                                break;
                            }
                        }
                        if (IsRepeated == false)
                        {
                            // PushAsync is not awaited, and any later failure of the push is not
                            // caught by this try block.
                            FenteRio.App.MenuNavigation.PushAsync(
                                new FenteRio.Views.PunchwithBeaconsView(App.MenuNavigation, true)
                                {
                                    Title = PortableResources.Resources.AppResources.PunchWithBeacons
                                }
                            );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Tells the geofence service that the UI is in the background. OnResume sets the flag
            // back to false.
            GeofenceService.IsBackGround = true;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            try
            {
                // The permissions plugin must see the result first. After that the helper issues
                // its next request, if it has one.
                PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                permissionHelper.Requestpermission();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        // Because of SingleTop, shortcut and notification taps that reach a running instance
        // arrive here instead of in OnCreate.
        protected override void OnNewIntent(Android.Content.Intent intent)
        {
            base.OnNewIntent(intent);
            try
            {
                string ShortCutType = intent.GetStringExtra("ShortCutType");
                GeofenceService.SaveTextAsync("LogFile", "OnNewIntent");
                if (ShortCutType == "PunchwithBeacon")
                {
                    ShowPunchwithBeaconsView(false);
                }

                if (intent != null && intent.Extras != null)
                {                    
                    string valuestring = intent.Extras.GetString("Page");
                    if (valuestring != null)
                    {
                        // Only a "Page" value equal to the numeric Message enum value in string
                        // form opens the messages page. NotificationPage is set to 1 before the
                        // navigation.
                        if (valuestring.CompareTo(((int)NotificationType.Message).ToString()) == 0)
                        {
                            FenteRio.App.NotificationPage = 1;
                            _app.GotoMessagesPage();
                        }
                    }             
                }                   
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Actionbarclick is started without being awaited, so the base call runs before the
            // app's navigation finishes.
            Actionbarclick();                        
            
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {
            // The base back action is left to BackPressed, which calls it only in certain cases.
            BackPressed();
            //No call for base.OnBackPressed(),
        }

        protected override async void OnResume()
        {
            base.OnResume();
            try
            {
                
                // Resets the background flag, copies the current font scale, and then starts the
                // delayed notification check.
                GeofenceService.IsBackGround = false;
                updateView();

                CheckNotification();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }            
        }

        // After 1 s, if a login view model and a geofence service instance both exist, it stops
        // the service's local notification. It then stores BeaconTriggerTime as the current time
        // less 11 minutes, for example 14:30:00 is stored as 14:19:00 in MM/dd/yyyy HH:mm:ss
        // format.
        public async void CheckNotification()
        {
            await Task.Delay(1000);
            if (FenteRio.App.LoginViewModelHandel != null && FenteRio.App.LoginViewModelHandel != null && GeofenceService.self != null)
            {
                GeofenceService.SaveTextAsync("LogFile", "OnResume StopNotification");
                LocalNotificationManager manager = new LocalNotificationManager(GeofenceService.self,
                    -1, "DorneNia" + PortableResources.Resources.AppResources.Message, "");
                GeofenceService.LocalNotificationManagerSelf.StopNotification(GeofenceService.LocalNotificationManagerSelf);

                var editPunchout = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
                editPunchout.PutString("BeaconTriggerTime", DateTime.Now.AddMinutes(-11).ToString("MM/dd/yyyy HH:mm:ss"));
                editPunchout.Apply();
            }
        }

        // After 8 s it reads the IsRestartActivity preference. If the flag is true, it clears the
        // flag and moves the whole task to the background. Passing true lets MoveTaskToBack act
        // even when this activity is not the task root.
        public async void SetTaskToBack()
        {
            try
            {
                await Task.Delay(8000);
                var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                var editPunchout = prefs.Edit();
                bool IsRestartActivity = prefs.GetBoolean("IsRestartActivity", false); ;
                editPunchout.Apply();
                if (IsRestartActivity == true)
                {
                    editPunchout.PutBoolean("IsRestartActivity", false);
                    editPunchout.Apply();
                    this.MoveTaskToBack(true);                   
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
     
        private void updateView()
        {
            // Copies the system font scale, for example 1.15 when the user enlarges text, into the
            // app context on each resume.
            var scale = Android.Content.Res.Resources.System.Configuration.FontScale;
            App.Context.TextSizeScale = scale;
        }       

        protected override void OnApplyThemeResource(Android.Content.Res.Resources.Theme theme, int resid, bool first)
        {
            // The resid passed in is ignored, and CustomAppTheme is applied in its place.
            base.OnApplyThemeResource(theme, Resource.Style.CustomAppTheme, first);
        }


        void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
        }

        // Shows the registration page for the given client id and page number through the app.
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

        public void ShowMainPage()
        {
            // Starts the Play Services check on a background task, switches the app to its main
            // page, and asks for the battery-optimisation exemption when either beacon preference
            // is "1".
            IsPlayServicesAvailable();
            _app.SetMainPage();     
            
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            if (prefs.GetString("SB", " ").CompareTo("1") == 0 || prefs.GetString("BeaconEmpTrackingEnable", " ").CompareTo("1") == 0)
            {
                ShowPermissionDialog();
            }

            if (FenteRio.App.Context != null && FenteRio.App.Context.Auth != null)
            {
                if (FenteRio.App.Context.Auth.uAuthToken != null)
                {
                    // Only a non-empty token is persisted. An empty token leaves any earlier
                    // stored value in place.
                    if (FenteRio.App.Context.Auth.uAuthToken.ToString().Length > 0)
                    {
                        var edit = prefs.Edit();
                        edit.PutString("uAuthToken", FenteRio.App.Context.Auth.uAuthToken.ToString());
                        edit.Apply();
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
            // Returns the stored "PushDeviceToken", or an empty string when no token has been
            // saved.
            return PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context).GetString("PushDeviceToken", "");
        }

        public void ClearNotificationBadge()
        {
        }

        public void IsPlayServicesAvailable()
        {
            // Runs on a thread-pool task. It sets NotificationSupport to true on success and
            // leaves it unchanged otherwise.
            Task.Run(async () =>
            {
                int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
                if (resultCode == ConnectionResult.Success)
                {
                    FenteRio.App.NotificationSupport = true;
                }
            });
        }

        // Builds a centred horizontal strip: a back label with a fixed pixel width, followed by
        // the title, which takes the rest through weight 1. Widths and text sizes are raw pixels
        // chosen by density bucket. For example, density 2.75 gives a 120 px label with 52 px back
        // text and 60 px title text, and density 1.0 gives 50 px with 22 and 26.
        private void SetActionbarTitleText(Android.App.Activity activity, string BackTitleText, string FunctionNameTitleText)
        {
            try
            {
                LinearLayout ly = new LinearLayout(activity);
                ly.SetGravity(GravityFlags.Center);

                LinearLayout.LayoutParams Backparam = null;
                if (Resources.DisplayMetrics.Density >= 2.5)
                {
                    Backparam = new LinearLayout.LayoutParams(120, ActionBar.LayoutParams.MatchParent);
                }
                else if (Resources.DisplayMetrics.Density >= 2)
                {
                    Backparam = new LinearLayout.LayoutParams(90, ActionBar.LayoutParams.MatchParent);
                }
                else if (Resources.DisplayMetrics.Density >= 1.5)
                {
                    Backparam = new LinearLayout.LayoutParams(60, ActionBar.LayoutParams.MatchParent);
                }
                else
                {
                    Backparam = new LinearLayout.LayoutParams(50, ActionBar.LayoutParams.MatchParent);
                }

                BackTitle = new TextView(activity);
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
                // Both labels send taps to Actionbarclick, so the whole strip works as the back
                // control.
                BackTitle.Click += (sender, e) =>
                {
                    Actionbarclick();
                };
                BackTitle.SetTextColor(Android.Graphics.Color.ParseColor("#017BFF"));
                BackTitle.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
                ly.AddView(BackTitle, Backparam);
                FunctionNameTitleParameters = new LinearLayout.LayoutParams(ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.MatchParent, 1f);
                FunctionNameTitle = new TextView(activity);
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
                FunctionNameTitle.Click += (sender, e) =>
                {
                    Actionbarclick();
                };
                FunctionNameTitle.Gravity = GravityFlags.Center;
                // Each title change recomputes the title's padding so it stays centred between the
                // back label and any right toolbar item.
                FunctionNameTitle.TextChanged += FunctionNameTitle_TextChanged;
                ly.AddView(FunctionNameTitle, FunctionNameTitleParameters);

                // The strip fills the action bar in both directions.
                ActionBar.LayoutParams param = new ActionBar.LayoutParams(ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.MatchParent);
                activity.ActionBar.SetCustomView(ly, param);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        // Right padding is the back label's width plus TitleBarPadRight and the hamburger or
        // back-icon pad, or only TitleBarPadRight when IsPadBackBtn is false. A right toolbar item
        // is measured and the two sides are balanced. Example: right padding 200 and item width
        // 150 give right padding 50 and left padding 0.
        private void FunctionNameTitle_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            int BackTitlewidth = BackTitle.Width;
            int PadLeft = FenteRio.App.Context.TitleBarPadLeft;
            if (FenteRio.App.Context.IsPadBackBtn == true)
            {
                // The main page adds the hamburger pad; any other page adds the back-icon pad.
                BackTitlewidth = BackTitlewidth + FenteRio.App.Context.TitleBarPadRight + (FenteRio.App.Context.IsMainPage == true ? FenteRio.App.Context.HamnurgerPad : FenteRio.App.Context.BackIconPad);
            }
            else
            {
                BackTitlewidth = FenteRio.App.Context.TitleBarPadRight;
            }

            if (FenteRio.App.Context.ToolbarRightItemText != "")
            {
                int x2 = 0;
                Android.Widget.TextView tv = new Android.Widget.TextView(activity);
                tv.SetTextSize(Android.Util.ComplexUnitType.Sp, 17);
                tv.SetText(FenteRio.App.Context.ToolbarRightItemText, Android.Widget.TextView.BufferType.Normal);
                // Measure with unspecified specs gives the text's natural width. The 45 px added
                // to it reserves extra space around the item.
                tv.Measure(0, 0);
                x2 = tv.MeasuredWidth + 45;

                // When the item is wider than the right side, the extra width moves to the left
                // padding. When the right side is wider, it loses the item's width. When they are
                // equal, both paddings are zero.
                if (x2 > BackTitlewidth)
                {
                    PadLeft = PadLeft + (x2 - BackTitlewidth);
                    BackTitlewidth = 0;
                }
                else if (BackTitlewidth > x2)
                {
                    BackTitlewidth = BackTitlewidth - x2;
                    PadLeft = 0;
                }
                else
                {
                    BackTitlewidth = 0;
                    PadLeft = 0;
                }
            }            
            FunctionNameTitle.SetPadding(PadLeft, 0, BackTitlewidth, 0);
            // IsPadBackBtn is restored to true after use, so a page that cleared it affects only
            // the next title change.
            FenteRio.App.Context.IsPadBackBtn = true;
            FenteRio.App.Context.TitleBarPadRight = 0; //don't keep paddings for any other pages
            FenteRio.App.Context.TitleBarPadLeft = 0;
        }

        // Ignored while the back title is null or a passcode is being set up. Otherwise it pops
        // the main page's navigation and then checks the back title of the page that is now
        // showing.
        private async Task BackPressed()
        {
            try
            {
                if (_app.GetBackTitleText() != null && FenteRio.App.SetupPasscode != true) //if showing passcode page dont respond to back btn
                {
                    if (FenteRio.App._MainPage != null)
                    {
                        await FenteRio.App._MainPage.Navigation.PopAsync();
                        // A back title of at most one character means the root page has been
                        // reached. The labels and title width are reset, and the base back action
                        // runs.
                        if (_app.GetBackTitleText().Length <= 1)
                        {
                            BackTitle.Text = " ";
                            FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                            FunctionNameTitleParameters.Width = (int)BackInVisibleWidth;
                            base.OnBackPressed();
                        }
                        else if (_app.GetFunctionNameTitleText().CompareTo(PortableResources.Resources.AppResources.PunchWithBeacons) == 0)
                        {
                            base.OnBackPressed();
                        }
                    }
                    else
                    {
                        // With no main page, only the base back action runs.
                        base.OnBackPressed();
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        // Uses the same guard as BackPressed, but lets the app handle the navigation. It resets
        // the labels when it returns to the root and never calls the base back action.
        private async Task Actionbarclick()
        {
            if (_app.GetBackTitleText() != null && FenteRio.App.SetupPasscode != true)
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

        // From Android 6.0 (API 23), it opens the system request for this package's
        // battery-optimisation exemption, but only if the package is not already exempt. Repeated
        // calls therefore do not show the request again once it is granted.
        public void ShowPermissionDialog()
        {
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                Intent intent = new Intent();
                var context = this;
                var packageName = context.PackageName;
                var pm = (PowerManager)context.GetSystemService(PowerService);
                if (!pm.IsIgnoringBatteryOptimizations(packageName))
                {
                    intent.SetAction(Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations);
                    intent.SetData(AndroidUri.Parse("package:" + packageName));
                    context.StartActivity(intent);
                }
            }
        }
            
        // Replaces all of this app's dynamic shortcuts with a single "PunchwithBeacon" shortcut on
        // API 25 and above. Its intent reopens this activity with the ShortCutType extra that
        // OnCreate and OnNewIntent check.
        public void AddAnotherShortcutDynamically()
        {
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                var shortcutManager = (ShortcutManager)GetSystemService(ShortcutService);

                IList<ShortcutInfo> shortcutInfoList = new List<ShortcutInfo>();
                if ((int)Android.OS.Build.VERSION.SdkInt >= 25)
                {
                    Intent intentChangePw;
                    intentChangePw = new Intent();
                    intentChangePw.SetClass(this, typeof(MainActivity));
                    intentChangePw.SetAction(Android.Content.Intent.ActionMain);
                    intentChangePw.PutExtra("ShortCutType", "PunchwithBeacon");

                    ShortcutInfo shortcutInfo;
                    shortcutInfo = new ShortcutInfo.Builder(this, "PunchwithBeacon").SetShortLabel(PortableResources.Resources.AppResources.BeaconPunch).SetLongLabel(PortableResources.Resources.AppResources.BeaconPunch)
                        .SetIcon(Icon.CreateWithResource(this, Resource.Drawable.ic_fingerprint)).SetIntent(intentChangePw).SetDisabledMessage(PortableResources.Resources.AppResources.BeaconPunch).Build();

                    shortcutInfoList.Add(shortcutInfo);
                    // SetDynamicShortcuts replaces the whole dynamic list, so calling this on each
                    // launch does not create duplicates.
                    shortcutManager.SetDynamicShortcuts(shortcutInfoList);
                }
            }
        }

        public async Task NavigateToFenteRioPage(FenteRio.Data.Models.FunctionKeyModel.FunctionKey pFunctionKeyObj, string pPage)
        {
          
        }

        public void SetFenteRioMasterDetailPage(string pPage)
        {
            
        }

        public Page GetNOVAmobilePage(FenteRio.Data.Models.FunctionKeyModel.FunctionKey pFunctionKeyObj)
        {
            return null;
        }

        public Page GetNOVAmobilePage(string pPage)
        {
            return null;
        }

        public void SetNOVAmobileMasterDetailPage(Page pPage)
        {

        }
        public void SetMasterDetailPage(Xamarin.Forms.NavigationPage pPage)
        {
            // Passes the navigation page to the app, which places it as the master-detail page.
            _app.SetMasterDetailPage(pPage);
        }
    }
}
