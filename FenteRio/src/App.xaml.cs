/*
 * Boots and routes the Xamarin.Forms application. The constructor merges the styles for the app
 * type, opens the local data context, shows the login modal page and registers for OneSignal
 * pushes, and OnStart picks the app code and starts App Center. After login, SetMainPage chooses
 * the home page from settings and feature flags, or from data kept from a tapped notification. For
 * beacon or GPS setups, InitializeBeacon then copies employee, beacon, tracking and schedule
 * values into key-value entries through ITools.SetAutoPostPunchInformation before it configures
 * scanning. OnSleep and OnResume together enforce an idle timeout that logs the user out, and
 * static fields hold the state these methods share, chiefly Context, the login manager and the
 * current navigation page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using Xamarin.Forms;
using FenteRio.DataAccess;
using FenteRio.ViewModels;
using FenteRio.Interface;
using FenteRio.Views;
using CommonUI.Interface;
using ILoginManager = FenteRio.Interface.ILoginManager;
using PortableResources;
using FenteRio.Data.Enumerations;
using Plugin.DeviceInfo;
using FenteRio.Data.Models.GroupModel;
using CommonUI.Views;
using FenteRio.Data.Models.TimesheetModel;
using TimesheetField = FenteRio.Data.Models.TimesheetModel.TimesheetField;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.SessionModel;
using OneSignalSDK.Xamarin.Core;
using OneSignalSDK.Xamarin.Core.OneSignalSDKInternal;
using OneSignalSDK.Xamarin;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace FenteRio
{
    public partial class App : Application
    {
        /// <summary>
        /// Passed into the DataContext that the constructor builds.
        /// </summary>
        public const string AppVersion = "23.08.428";
        public static string DeviceTemplate = "E";

        /// <summary>
        /// Starts as the non-Jalvotro code. OnStart overwrites it with "AMD001" or "NMD001" by app
        /// type, so anything read before OnStart sees this default.
        /// </summary>
        public static string AppCode = "NMD001";

        public static string RegToken = "";

        public static bool NotificationSupport = true;
        public static string Language = "";
        public static int nPeriodSession = -1;
        /// <summary>
        /// When true, OnResumeCheck skips the idle-timeout check. OnSleep resets it to false, so a
        /// true value only takes effect if it is set after the latest sleep and before the resume.
        /// </summary>
        public static bool bypassResumeEvent = false;
        /// <summary>
        /// Handed to CommonUI.App at construction, and switched off while Actionbarclick pops a
        /// page.
        /// </summary>
        public static bool ShowTitle = true;
        public static string BackTitleText = "";
        public static string FunctionNameTitleText = "";

        /// <summary>
        /// Set to 1 by SetNotificationPage.
        /// </summary>
        public static int NotificationPage = 0;
        public static bool SetupPasscode = false;
        public static bool SetupLoginPasscode = false;
        public static int ShortcutPage = 0;

        public static INavigation MenuNavigation = null;

        /// <summary>
        /// Taken from the constructor argument. Logout, and the notification handler when it shows
        /// the main page, call through it, so both need a non-null manager.
        /// </summary>
        public static ILoginManager loginManager;

        /// <summary>
        /// Stamped by OnSleep. OnResumeCheck compares the current time against it plus the
        /// auto-logout minutes.
        /// </summary>
        public static DateTime lastSleepTime;

        /// <summary>
        /// Stays 1.0 until SetScreenScale writes it.
        /// </summary>
        public static float _screenScale = 1.0f;
        public static bool _allowRotation = true;

        /// <summary>
        /// Within this class only SetMainPage and SetMasterDetailPage set it. The register, login,
        /// passcode and logout setters change MainPage alone, so this keeps the last main
        /// navigation page, which the notification handler and Actionbarclick use.
        /// </summary>
        public static NavigationPage _MainPage;
        /// <summary>
        /// Read by Actionbarclick, GotoMessagesPage and IsLogOutPage. GotoMessagesPage and
        /// IsLogOutPage tolerate null here, while Actionbarclick needs it set.
        /// </summary>
        public static MenuMDView MenuMDViewPage;
        public static ICryptography Cryptography;

        /// <summary>
        /// Filled by InitializeBeacon from the first two ':'-separated parts of
        /// Context.WebApiUriForSendPunchNotification. Both stay empty until then, and also when
        /// that value has no ':'.
        /// </summary>
        public static string WebApiUriHeader = "";
        public static string WebApiUriSubHeader = "";

        public static LoginViewModel LoginViewModelHandel;
        public static MenuMDViewModel MenuMDViewModelHandel;

        public static bool IsBeaconAdminEnable = false;


        public static bool restrictBioCheck = false;

        /// <summary>
        /// The shared data context created in the constructor. The methods below read settings,
        /// registration, access and profile data from it, so it must exist before any of them run.
        /// </summary>
        public static DataContext Context;

        public static List<Data.Models.BeaconModel.BeaconNearBy> BeaconNearBy = new List<Data.Models.BeaconModel.BeaconNearBy>();

        /// <summary>
        /// Pairs a function key code with enabled and changed flags. AllFunctionKeyEnableStatus
        /// holds a list of these.
        /// </summary>
        public class FunctionKeyEnableStatus
        {
            public int nCode { get; set; }
            public bool IsEnable { get; set; }
            public bool IsChange { get; set; }
        }

        public static List<FunctionKeyEnableStatus> AllFunctionKeyEnableStatus = new List<FunctionKeyEnableStatus>();

        /// <summary>
        /// Holds the payload of the last opened notification that carried data. SetMainPage reads
        /// it to route to a target page and then sets it back to null, so one tap routes at most
        /// once.
        /// </summary>
        static Dictionary<string, object> NotificationAdditionalData = null;

        /// <summary>
        /// Order matters here. Styles are merged first, the data context must exist before
        /// CommonUI.App receives it, and the login modal page becomes the first page before push
        /// registration starts. The ilm argument defaults to null, and in that case Logout and
        /// notification routing throw when they call loginManager.
        /// </summary>
        public App(ILoginManager ilm = null)
        {
            InitializeComponent();
            InitializeStyles();

            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order.
            // This test is therefore true only on Android, where the window resizes for the soft
            // keyboard.
            if (Device.OnPlatform(false, true, false))
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(this, Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);

            Cryptography = DependencyService.Get<ICryptography>();
            ISQLite iSQLite = DependencyService.Get<ISQLite>();

            // The device type is passed as NA, and the location mode comes from the platform tools
            // service.
            Context = new DataContext(iSQLite.GetConnection(), AppVersion, DeviceType.NA);
            Context.LocationMode = DependencyService.Get<ITools>().GetLocationMode();

            // Constructing CommonUI.App hands the shared context and the title flag to that
            // library; the instance itself is not kept.
            new CommonUI.App(Context, ShowTitle);
            loginManager = ilm;

            // The login modal page stays in place until one of the Set...Page methods replaces
            // MainPage.
            MainPage = new LoginModalPage(ilm);

            //Initialise OneSignal
            string OneSignalAppId = "";
            // The OneSignal app id is chosen first by app type, then by platform. On any platform
            // other than Android or iOS the id stays empty.
            if (DependencyService.Get<IAppType>().GetAppType() == Data.Enumerations.AppType.Jalvotro)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    OneSignalAppId = "ONESIGNAL_APP_ID_ANDROID_A";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    OneSignalAppId = "ONESIGNAL_APP_ID_IOS_A";
                }
            }
            else
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    OneSignalAppId = "ONESIGNAL_APP_ID_ANDROID_B";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    OneSignalAppId = "ONESIGNAL_APP_ID_IOS_B";
                }
            }

            OneSignal.Default.Initialize(OneSignalAppId);
            // The user is asked for push permission right after initialization. The subscription
            // user id may not be known yet at this point, so it is stored as the notification
            // token only when present; otherwise the token keeps its earlier value.
            OneSignal.Default.PromptForPushNotificationsWithUserResponse();
            var userId = OneSignal.Default?.PushSubscriptionState?.userId;
            if (userId != null)
            {
                Context.NotificationToken = userId;
            }

            // Subscribed after initialization, so taps on notifications are routed through
            // Default_NotificationOpened.
            OneSignal.Default.NotificationOpened += Default_NotificationOpened;
        }

        /// <summary>
        /// Keeps a tapped notification's extra data for SetMainPage. When a main navigation page
        /// exists and its top page is neither a PasscodeView nor a LoginView, it also asks the
        /// login manager to show the main page. The top page is the last modal page; if there is a
        /// navigation stack and that modal page is not a PasscodeView, the navigation top wins
        /// instead. A passcode prompt shown modally therefore blocks the jump. A notification
        /// without data clears any earlier payload, so it opens the app without routing.
        /// </summary>
        private void Default_NotificationOpened(OneSignalSDK.Xamarin.Core.NotificationOpenedResult result)
        {
            Dictionary<string, object> additionalData = result.notification.additionalData;
            Page thePage = null;
            if (additionalData != null && additionalData.Count > 0)
            {
                NotificationAdditionalData = result.notification.additionalData;

                if (_MainPage != null)
                {
                    if (_MainPage.Navigation.ModalStack.Count > 0)
                    {
                        thePage = _MainPage.Navigation.ModalStack[_MainPage.Navigation.ModalStack.Count - 1];
                    }

                    if (_MainPage.Navigation.NavigationStack.Count > 0)
                    {
                        if (!(thePage != null && thePage.GetType() == typeof(PasscodeView)))
                        {
                            thePage = _MainPage.Navigation.NavigationStack[_MainPage.Navigation.NavigationStack.Count - 1];
                        }
                    }

                    // When the passcode or login screen is on top, or no page was found, nothing
                    // is shown now. The payload stays stored until SetMainPage next runs.
                    if (thePage != null && thePage.GetType() != typeof(PasscodeView) && thePage.GetType() != typeof(LoginView))
                    {
                        loginManager.ShowMainPage();
                    }
                }
            }
            else
            {
                NotificationAdditionalData = null;
            }
            return;
        }
        /// <summary>
        /// Sets AppCode by app type and starts App Center with analytics and crash reporting, using
        /// a separate Android and iOS secret pair for each app type.
        /// </summary>
        protected override void OnStart()
        {
            // Handle when your app starts
            base.OnStart();
            if (DependencyService.Get<IAppType>().GetAppType() == FenteRio.Data.Enumerations.AppType.Jalvotro)
            {
                AppCode = "AMD001";
                AppCenter.Start($"android=APPCENTER_SECRET_ANDROID_A;" +
                "ios={APPCENTER_SECRET_IOS_A}",
                    typeof(Analytics), typeof(Crashes));
            }
            else
            {
                AppCode = "NMD001";
                AppCenter.Start($"android=APPCENTER_SECRET_ANDROID_B;" +
                "ios={APPCENTER_SECRET_IOS_B}",
                    typeof(Analytics), typeof(Crashes));
            }
        }

        /// <summary>
        /// Loads the theme dictionary that matches the app type from the XAML embedded in the
        /// assembly and merges it into the application resources. For any other app type nothing is
        /// merged. It runs in the constructor right after InitializeComponent, so the styles exist
        /// before any page is built.
        /// </summary>
        private void InitializeStyles()
        {
            AppType appType = DependencyService.Get<IAppType>().GetAppType();
            if (appType == FenteRio.Data.Enumerations.AppType.Jalvotro)
            {
                System.Uri uri = new System.Uri("/Styles/JalvotroStyles.xaml", UriKind.RelativeOrAbsolute);
                var resource = new ResourceDictionary();
                resource.SetAndLoadSource(uri, "Styles/JalvotroStyles.xaml", GetType().GetTypeInfo().Assembly, null);
                Application.Current.Resources.MergedDictionaries.Add(resource);
                // Also records the URI as the Source of the first merged dictionary.
                Application.Current.Resources.MergedDictionaries.ElementAt(0).Source = uri;
            }
            else if (appType == FenteRio.Data.Enumerations.AppType.FenteRio)
            {
                System.Uri uri = new System.Uri("/Styles/NovaStyles.xaml", UriKind.RelativeOrAbsolute);
                var resource = new ResourceDictionary();
                resource.SetAndLoadSource(uri, "Styles/NovaStyles.xaml", GetType().GetTypeInfo().Assembly, null);
                Application.Current.Resources.MergedDictionaries.Add(resource);
                Application.Current.Resources.MergedDictionaries.ElementAt(0).Source = uri;
            }
            
        }
        /// <summary>
        /// Clears the bypass flag and records when the app went to the background; that time is the
        /// start of the idle timeout.
        /// </summary>
        protected override void OnSleep()
        {
            bypassResumeEvent = false;
            lastSleepTime = DateTime.Now;
        }

        protected override void OnResume()
        {
            OnResumeCheck();
        }

        /// <summary>
        /// Logs the user out when the app stayed in the background longer than
        /// Settings.nAutoLogOutTime minutes. For example, a 5 minute setting gives 300 seconds:
        /// with a sleep at 10:00:00, a resume at 10:05:01 is past the limit, but one at 10:05:00 is
        /// not, because Compare must be strictly greater than zero.
        /// </summary>
        public void OnResumeCheck()
        {
            if (!bypassResumeEvent)
            {
                // Handle when your app resumes
                if (DateTime.Compare(DateTime.Now, lastSleepTime.AddSeconds(Context.Settings.nAutoLogOutTime * 60)) > 0)
                {
                    lastSleepTime = DateTime.Now;
                    // Same top-page rule as the notification handler: a modal PasscodeView stays
                    // the choice, otherwise the top of the navigation stack wins.
                    Page thePage = null;
                    if (MainPage.Navigation.ModalStack.Count > 0)
                    {
                        thePage = MainPage.Navigation.ModalStack[MainPage.Navigation.ModalStack.Count - 1];
                    }

                    if (MainPage.Navigation.NavigationStack.Count > 0)
                    {
                        if (!(thePage != null && thePage.GetType() == typeof(PasscodeView)))
                        {
                            thePage = MainPage.Navigation.NavigationStack[MainPage.Navigation.NavigationStack.Count - 1];
                        }
                    }
                    // If the passcode screen is already on top, no logout happens.
                    if (thePage != null && thePage.GetType() != typeof(PasscodeView))
                    {
                        // With passcode login, any other top page triggers the logout; with other
                        // login methods the login and register screens are exempt. In both
                        // branches, SSO-enabled registrations skip the timeout logout.
                        // lTimeOutLogout is set before Logout, and SetLogoutPage reads it to pick
                        // its screen.
                        if (Context.Settings != null && Context.Settings.nLoginMethod == (int)Data.Enumerations.LoginMethod.Passcode)
                        {
                            if(!Context.Registration.IsSSOEnable)
                            {
                                Context.Settings.lTimeOutLogout = true;
                                Logout();
                            }                                
                        }
                        else if (thePage.GetType() != typeof(LoginView) && thePage.GetType() != typeof(RegisterView))
                        {
                            if (!Context.Registration.IsSSOEnable)
                            {
                                Context.Settings.lTimeOutLogout = true;
                                Logout();
                            }
                        }                            
                    }
                }
            }
        }

        /// <summary>
        /// Builds the navigation page shown after login and makes it both MainPage and _MainPage.
        /// It resets shared CommonUI state, chooses the base page, routes a stored notification
        /// payload, applies the Android bar colors, pushes a passcode setup screen when needed and
        /// starts the beacon setup where it applies. Any exception is posted through
        /// Tools.PostError and leaves the previous MainPage in place.
        /// </summary>
        public void SetMainPage()
        {
            try
            {
                // Resets the CommonUI state for the new session: announcements are shown again,
                // the dashboard is the selected entry, and the last paycheck sequence and offline
                // punch count are cleared.
                CommonUI.App.ShowAnnouncement = true;
                CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Dashboard;
                CommonUI.App.LastPaycheckSeq = null;
                CommonUI.App.OfflinePunchCount = null;               
                Page mainPage;

                // Jalvotro takes the WFM path only when dornenia is provisioned; every other app
                // type always takes it. GetMainPageForWFM also starts InitializeApp, while the
                // plain GetMainPage does not.
                if (CommonUI.App.AppType == Data.Enumerations.AppType.Jalvotro)
                {
                    if (Context.Provisioning.dorneniaEnabled)
                    {
                        mainPage = GetMainPageForWFM();
                    }
                    else
                    {
                        mainPage = GetMainPage();
                    }
                }
                else
                {
                    mainPage = GetMainPageForWFM();
                }

                NavigationPage thePage = new NavigationPage();

                if (NotificationAdditionalData == null)
                {
                    thePage = new NavigationPage(mainPage);
                }
                else
                {
                    // Routing needs a NotifyType key. Schedule notifications need the employee
                    // schedule function key and open the feed with a schedule detail page pushed
                    // on top. Paycheck notifications need paychecks enabled and push the paycheck
                    // list. When the requirement fails or the type is unknown, the normal main
                    // page is used.
                    if (NotificationAdditionalData.ContainsKey("NotifyType"))
                    {
                        string NotifyType = NotificationAdditionalData["NotifyType"].ToString();

                        if (NotifyType == "OpenSchedules" || NotifyType == "ScheduleConfirmation")
                        {
                            // SingleOrDefault throws if more than one employee key carries the
                            // schedule code; the catch at the end of this method then posts the
                            // error.
                            if (Context.FunctionKeyList.Employee != null &&
                                Context.FunctionKeyList.Employee.SingleOrDefault(x => x.nCode == (int)Data.Enumerations.FunctionKeyEnum.eTIMEEmployeeSchedule) != null)
                            {
                                Context.CurrentProfileType = ProfileType.Employee;
                                thePage = new NavigationPage(new CommonUI.Views.FeedsView(true) { Title = PortableResources.Resources.AppResources.Home });

                                // The IDs arrive as objects and go through ToString and
                                // int.TryParse. A value such as "42" opens schedule 42, while a
                                // missing key or a value that does not parse leaves just the feed
                                // page. The second constructor argument is true for open schedules
                                // and false for confirmations.
                                if (NotifyType == "OpenSchedules" && NotificationAdditionalData.ContainsKey("OpenScheduleID"))
                                {
                                    int ScheduleID = 0;
                                    if (int.TryParse(NotificationAdditionalData["OpenScheduleID"].ToString(), out ScheduleID))
                                    {
                                        // The push is not awaited and goes onto the new
                                        // NavigationPage before that page is shown.
                                        thePage.PushAsync(new CommonUI.Views.ViewScheduleDetailsView(ScheduleID, true));
                                    }
                                }
                                else if (NotifyType == "ScheduleConfirmation" && NotificationAdditionalData.ContainsKey("ScheduleID"))
                                {
                                    int ScheduleID = 0;
                                    if (int.TryParse(NotificationAdditionalData["ScheduleID"].ToString(), out ScheduleID))
                                    {
                                        thePage.PushAsync(new CommonUI.Views.ViewScheduleDetailsView(ScheduleID, false));
                                    }
                                }
                            }
                            else
                            {
                                thePage = new NavigationPage(mainPage);
                            }
                        }
                        else if (NotifyType == "PaycheckReceived")
                        {
                            if (Context.PayrollConfig.payCheckEnabled)
                            {
                                thePage = new NavigationPage(new CommonUI.Views.FeedsView(true) { Title = PortableResources.Resources.AppResources.Home });
                                thePage.PushAsync(new CommonUI.Views.PaycheckListView(true));
                            }
                            else
                            {
                                thePage = new NavigationPage(mainPage);
                            }
                        }
                        else
                        {
                            thePage = new NavigationPage(mainPage);
                        }
                    }

                    // Cleared after any routing attempt, whether or not a target page was opened,
                    // so the payload is used at most once.
                    NotificationAdditionalData = null;
                }

                // Gives Android a white bar with blue text and keeps the platform defaults on iOS
                // and Windows Phone. The same pair is applied in each Set...Page method below.
                thePage.BarBackgroundColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.White,
                                    Xamarin.Forms.Color.Default);

                thePage.BarTextColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.FromHex("#017BFF"),
                                    Xamarin.Forms.Color.Default);

                
                // A passcode is needed if either the user access record or the employee access
                // record enables it.
                bool IsPasscodeEnable = false;               
           
                if (Context.Access.User != null && Context.Access.User.lEnablePasscode == true)
                {
                    IsPasscodeEnable = true;
                }

                if (Context.Access.Employee != null && Context.Access.Employee.lEnablePasscode == true)
                {
                    IsPasscodeEnable = true;
                }              
                

                // The setup screen is pushed only when login does not already use a passcode, so
                // passcode users are not asked again. It goes on top of the chosen page, so it
                // shows first.
                if (IsPasscodeEnable && (Context.Settings.nLoginMethod != (int)Data.Enumerations.LoginMethod.Passcode))
                {
                    thePage.PushAsync(new PasscodeView(null, ViewModels.PasscodeViewModel.PageType.SavePasscode, false, false, "") { Title = PortableResources.Resources.AppResources.SetupPasscode });
                }

                // Beacon and GPS settings are sent only for the FenteRio app type or when dornenia
                // is enabled.
                if (CommonUI.App.AppType == Data.Enumerations.AppType.FenteRio || Context.Provisioning.dorneniaEnabled)
                {
                    InitializeBeacon();
                }

                // Both are set together so that the notification handler and Actionbarclick see
                // the same page as the application.
                MainPage = thePage;
                _MainPage = thePage;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Without an auth token, the feed page is used whatever the home page setting says.
        /// InitializeApp is started but not awaited, so the page is returned while groups,
        /// timesheet fields and employees may still be loading.
        /// </summary>
        private Page GetMainPageForWFM()
        {
            Page theMainPage = null;
            if (Context.Auth.uAuthToken == null)
            {
                theMainPage = new CommonUI.Views.FeedsView();
            }
            else
            {
                theMainPage = GetMainPage();
            }
            InitializeApp();
            return theMainPage;
        }

        /// <summary>
        /// Maps Settings.nHomePageEnum to a start page and sets CommonUI's selected navigation
        /// index and, where needed, the profile type. Each case has a feature or role check; when
        /// that check fails the page stays null, and the check after the switch falls back to the
        /// dashboard feed. For example, home set to Pay with payroll off returns FeedsView with the
        /// Dashboard index.
        /// </summary>
        private Page GetMainPage()
        {
            Page theMainPage = null;
            switch (Context.Settings.nHomePageEnum)
            {
                case (int)Data.Enumerations.MobileKeyType.Dashboard:
                    CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Dashboard;
                    theMainPage = new CommonUI.Views.FeedsView();                    
                    break;

                case (int)Data.Enumerations.MobileKeyType.Timesheet:
                    // Timesheet needs at least one employee mobile function key, plus either
                    // dornenia or the FenteRio app type.
                    if (Context.Auth.MobileFunctionKey?.Employee != null && Context.Auth.MobileFunctionKey?.Employee.Count > 0)
                    {
                        if (Context.Provisioning.dorneniaEnabled || CommonUI.App.AppType == AppType.FenteRio)
                        {
                            Context.CurrentProfileType = ProfileType.Employee;
                            CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Timesheet;
                            theMainPage = new CommonUI.Views.TimeDashboardView();
                        }
                    }
                    break;

                case (int)Data.Enumerations.MobileKeyType.Pay:
                    if (Context.Provisioning?.payrollEnabled == true)
                    {
                        if (Context.PayrollConfig.payCheckEnabled || Context.PayrollConfig.payInfoEnabled)
                        {
                            Context.CurrentProfileType = ProfileType.Employee;
                            CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Pay;
                            theMainPage = new CommonUI.Views.PaycheckDetailsView(0, true) { Title = PortableResources.Resources.AppResources.Pay };
                        }
                    }
                    break;

                case (int)Data.Enumerations.MobileKeyType.Benefits:
                    if (Context.Provisioning?.hrEnabled == true)
                    {
                        if (Context.HRConfig?.benefitsSummaryEnabled == true)
                        {
                            Context.CurrentProfileType = ProfileType.Employee;
                            CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Benefits;
                            theMainPage = new CommonUI.Views.BenefitsSummaryView();
                        }
                    }
                    break;

                case (int)Data.Enumerations.MobileKeyType.MyCompany:
                    if (Context.Provisioning?.hrEnabled == true)
                    {
                        if (Context.HRConfig?.myCompanyEnabled == true)
                        {
                            Context.CurrentProfileType = ProfileType.Employee;
                            CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.MyCompany;
                            theMainPage = new CommonUI.Views.EmployeeDirectoryView(true);
                        }
                    }
                    break;

                case (int)Data.Enumerations.MobileKeyType.Manager:
                    // Manager switches the profile to Administrator; the other cases set Employee
                    // or leave the profile type alone.
                    if (CommonUI.Tools.IsTimeManager() || CommonUI.Tools.IsHRManager())
                    {
                        Context.CurrentProfileType = ProfileType.Administrator;
                        CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Manager;
                        theMainPage = new CommonUI.Views.SubNavigationView(CommonUI.ViewModels.SubNavigationViewModel.MenuType.Management);
                    }
                    break;

                case (int)Data.Enumerations.MobileKeyType.Message:
                    if (Context.Provisioning?.dorneniaEnabled == true || CommonUI.App.AppType == AppType.FenteRio)
                    {
                        // Messages uses -2 as its navigation index and does not change the profile
                        // type.
                        CommonUI.App.SelectedNavigationIndex = -2;
                        theMainPage = new CommonUI.Views.MessagesView(-1, true);
                    }
                    break;

                default:
                    CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Dashboard;
                    theMainPage = new CommonUI.Views.FeedsView();                    
                    break;
            }

            if (theMainPage == null)
            {
                CommonUI.App.SelectedNavigationIndex = (int)Data.Enumerations.MobileKeyType.Dashboard;
                theMainPage = new CommonUI.Views.FeedsView();
            }

            return theMainPage;
        }

        /// <summary>
        /// Copies the session's server, registration, employee, beacon, tracking and schedule data
        /// into the platform's auto-post punch store, then configures scanning. The order matters:
        /// SetMultiAutoPunchBeacon rewrites the employee's single-beacon fields before the
        /// single-beacon block reads them, and scanning is configured last, after a three-second
        /// pause. The method is async void, so SetMainPage does not wait for it and SetMainPage's
        /// catch does not receive its exceptions.
        /// </summary>
        private async void InitializeBeacon()
        {
            // Splits on ':'. For a value "a:b:c" the header becomes "a" and the subheader "b", and
            // anything after the second ':' is not stored. With no ':' both headers keep their
            // earlier values.
            List<string> ServerBaseURI = Context.WebApiUriForSendPunchNotification.Split(Convert.ToChar(":")).ToList();
            if (ServerBaseURI != null && ServerBaseURI.Count > 1)
            {
                WebApiUriHeader = ServerBaseURI[0];
                WebApiUriSubHeader = ServerBaseURI[1];
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("WebApiUriHeader", ServerBaseURI[0]);
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("WebApiUriSubHeader", ServerBaseURI[1]);
            }

            DependencyService.Get<ITools>().SetAutoPostPunchInformation("cCID", Context.Registration.cCID);

            // EmployeeSeq is cleared when the profile has no employee and left untouched when
            // there is no profile; it is written again after the beacon and tracking steps.
            if (Context.Profile != null)
            {
                if (Context.Profile.Employee != null)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", Context.Profile.Employee.iSeq.ToString());
                }
                else
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", "");
                }
            }

            if (CommonUI.App.AppType == Data.Enumerations.AppType.Jalvotro)
            {
                // The site code is the app prefix plus the setup sequence. A sequence of 12 gives
                // "AMD12" for Jalvotro and "NMD12" otherwise, the same prefixes OnStart uses for
                // AppCode.
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("SiteCode", "AMD" + Context.Registration.iDeviceNTLSetupSeq.ToString());
            }
            else
            {
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("SiteCode", "NMD" + Context.Registration.iDeviceNTLSetupSeq.ToString());
            }

            DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeKeyType", ((int)Data.Enumerations.EmployeeKeyType.Seq).ToString()); // 0:Code; 1: RegistrationID; 2: CardID; 3: Seq

            // Everything below needs an employee access record. Without one, no beacon, tracking,
            // schedule or device keys are written and scanning is not configured.
            if (Context.Access.Employee != null)
            {
                int ContinueCounter = 0;
                bool IsTotalBeaconZero = false;
                if (Context.Access.Employee.lBeaconEnabled == true)
                {
                    // BeaconAdmin is written only when a user access record exists; otherwise any
                    // earlier value remains.
                    if (Context.Access.User != null)
                    {
                        if (Context.Access.User.lEnableBeaconAdmin == true)
                        {
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconAdmin", "true");
                        }
                        else
                        {
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconAdmin", "false");
                        }
                    }

                    // The meal timing keys are written only when beacon meals are on. When they
                    // are off, BeaconMealEnabled is "false" and the earlier timing values are left
                    // as they were.
                    string strEnableBeaconMeal = "false";
                    if (Context.Access.Employee.lBeaconMealEnabled == true)
                    {
                        strEnableBeaconMeal = "true";
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealBeforeStartMins", Context.Access.Employee.nBeaconMealBeforeStartMins.ToString());
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealAfterStartMins", Context.Access.Employee.nBeaconMealAfterStartMins.ToString());
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealBeforeEndMins", Context.Access.Employee.nBeaconMealBeforeEndMins.ToString());
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealAfterEndMins", Context.Access.Employee.nBeaconMealAfterEndMins.ToString());
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealStartMins", Context.Access.Employee.nBeaconMealStartMins.ToString());
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("nBeaconMealPeriodMins", Context.Access.Employee.nBeaconMealPeriodMins.ToString());
                    }
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealEnabled", strEnableBeaconMeal);

                    // Trigger distance setting 0 maps to "4", 1 to "8" and 2 to "100"; any other
                    // value keeps the "4" default.
                    string BeaconTriggerDistance = "4";
                    if (Context.Access.Employee.nBeaconTriggerDistance == 0)
                    {
                        BeaconTriggerDistance = "4";
                    }
                    else if (Context.Access.Employee.nBeaconTriggerDistance == 1)
                    {
                        BeaconTriggerDistance = "8";
                    }
                    else if (Context.Access.Employee.nBeaconTriggerDistance == 2)
                    {
                        BeaconTriggerDistance = "100";
                    }
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconDistance", BeaconTriggerDistance);

                    // Must run before the check below. It resets cBeaconUUID, cBeaconPunchMajorID,
                    // cBeaconSerialNums and cBeaconMajorIDs and refills them from the first
                    // multi-beacon entry only. With no multi-beacon data they stay empty, and the
                    // single-beacon block is skipped.
                    await SetMultiAutoPunchBeacon();
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AccessSeq", Context.Access.Employee.iAccessSeq.ToString());
                    if (Context.Profile != null && Context.Profile.Employee != null)
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", Context.Profile.Employee.iSeq.ToString());

                    //Beacon
                    if ((Context.Access.Employee.cBeaconPunchMajorID.Length > 0) && (Context.Access.Employee.cBeaconSerialNums.Length > 0) && (Context.Access.Employee.cBeaconMajorIDs.Length) > 0)
                    {
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("UUID", Context.Access.Employee.cBeaconUUID);

                        List<string> BeaconPunchMajorIDs = Context.Access.Employee.cBeaconPunchMajorID.Split(Convert.ToChar(",")).ToList();
                        List<string> BeaconSerialNumbers = Context.Access.Employee.cBeaconSerialNums.Split(Convert.ToChar(",")).ToList();
                        List<string> BeaconMajorID = Context.Access.Employee.cBeaconMajorIDs.Split(Convert.ToChar(",")).ToList();

                        if (BeaconMajorID != null && BeaconSerialNumbers != null && BeaconMajorID != null && BeaconPunchMajorIDs.Count > 0 && BeaconSerialNumbers.Count > 0 && BeaconMajorID.Count > 0)
                        {
                            int iCounter = 0;
                            for (int iIndex = 0; iIndex < BeaconMajorID.Count; iIndex++)
                            {
                                // Each match writes a numbered pair, so a major listed twice in
                                // the punch list produces two entries.
                                for (int jIndex = 0; jIndex < BeaconPunchMajorIDs.Count; jIndex++)
                                {
                                    if (BeaconPunchMajorIDs[jIndex].CompareTo(BeaconMajorID[iIndex]) == 0)
                                    {
                                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("Beacon" + (iCounter + 1).ToString() + "Major", BeaconMajorID[iIndex]);
                                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("Beacon" + (iCounter + 1).ToString() + "SerialNumber", BeaconSerialNumbers[iIndex]);
                                        iCounter++;
                                    }
                                }
                            }
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("TotalBeaconCounter", iCounter.ToString());

                            // When set, this flag makes the final SetBeaconScan call pass false.
                            if (iCounter <= 0)
                            {
                                IsTotalBeaconZero = true;
                            }
                        }
                    }
                    //end Beacon
                }

                // Tracking beacons use their own EmpTrackingBeacon key numbering, offset by
                // ContinueCounter, which is 0 here, so numbering starts at 1.
                if (Context.Access.Employee.lEnabledBeaconEmpTracking == true)
                {
                    await SetBeaconEmpTracking(ContinueCounter);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AccessSeq", Context.Access.Employee.iAccessSeq.ToString());
                    if (Context.Profile != null && Context.Profile.Employee != null)
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", Context.Profile.Employee.iSeq.ToString());
                }

                // Schedules are fetched for yesterday through five days ahead whenever any beacon
                // or GPS feature is on, together with the four schedule margin values from the
                // employee record.
                if (Context.Access.Employee.lBeaconEnabled == true || Context.Access.Employee.lEnabledBeaconEmpTracking == true || Context.Access.Employee.lEnabledGPSEmpTracking==true)
                {
                    await GetEmployeeSchedule(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(5), Context.Access.Employee.nBeaconSchBeforeStartMins.ToString(), Context.Access.Employee.nBeaconSchAfterStartMins.ToString(), Context.Access.Employee.nBeaconSchBeforeEndMins.ToString(), Context.Access.Employee.nBeaconSchAfterEndMins.ToString());
                }

                DependencyService.Get<ITools>().SetAutoPostPunchInformation("DeviceID", Context.Registration.cDeviceID);
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("Login", Context.Registration.cRegisterUserID);

                // IsUser is "true" only when lIsUser is true; null and false both give "false".
                string IsUserString = "false";
                if (Context.Registration.lIsUser != null)
                {
                    if (Context.Registration.lIsUser == true)
                    {
                        IsUserString = "true";
                    }
                }
                DependencyService.Get<ITools>().SetAutoPostPunchInformation("IsUser", IsUserString);

                await Task.Delay(3000);

                if (IsTotalBeaconZero == true)
                {
                    await SetBeaconScan(false);
                }
                else
                {
                    // lBeaconEnabled is passed as the first flag unless the match loop above found
                    // no beacons.
                    await SetBeaconScan(Context.Access.Employee.lBeaconEnabled);
                }               
            }
        }

        /// <summary>
        /// Writes the GPS and ping keys and turns scanning on through ITools.SetBeaconScan. The
        /// first argument comes from InitializeBeacon: false when no auto-punch beacon matched,
        /// otherwise lBeaconEnabled. When true, it also causes PingUri to be written. Without an
        /// employee access record the method does nothing.
        /// </summary>
        private async Task SetBeaconScan(bool IsTotalBeaconZero)
        {
            if (Context.Access != null && Context.Access.Employee != null)
            {
                if (Context.Access.Employee.lGPSLocationTracking==true)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSLocationTracking", "1");
                }
                else
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSLocationTracking", "0");
                }

                if (Context.Access.Employee.lEnabledGPSEmpTracking)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSEmpTrackingDistance", Context.Access.Employee.dUpdateGPSLocationInterval.ToString());
                }

                // PingUri is written when GPS tracking, beacon tracking or the passed flag is on;
                // otherwise the earlier value remains.
                if (Context.Access.Employee.lEnabledGPSEmpTracking == true || Context.Access.Employee.lEnabledBeaconEmpTracking == true || IsTotalBeaconZero == true)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("PingUri", Context.Registration.cPingUri);
                }

                // With settings present, GPS is used only if both the user setting and employee
                // GPS tracking allow it. Without settings, employee GPS tracking alone decides.
                bool IsUseGPS = false;
                if (Context.Settings != null)
                {
                    if (Context.Settings.lUseGPS == true && Context.Access.Employee.lEnabledGPSEmpTracking == true)
                    {
                        IsUseGPS = true;
                    }
                }
                else
                {
                    IsUseGPS = Context.Access.Employee.lEnabledGPSEmpTracking;
                }
                
                DependencyService.Get<ITools>().SetBeaconScan(IsTotalBeaconZero, Context.Access.Employee.lEnabledBeaconEmpTracking, IsUseGPS);
            }
        }

        /// <summary>
        /// Reads the employee's multi auto-punch beacon data. cMultiAutoPunchBeaconUUID is a ','
        /// list of UUIDs, and each of the other fields is a ';' list holding one ','-separated
        /// group per UUID. The method first rebuilds the eight strings into that same shape, then
        /// splits them again and writes numbered keys. It also resets the employee's single-beacon
        /// fields and refills them from the first major of the first UUID. It contains no await, so
        /// the returned task is already complete when it returns.
        /// </summary>
        internal static async Task SetMultiAutoPunchBeacon()
        {
            string AllMultiAutoPunchBeaconUUID = "";
            string AllMultiAutoPunchBeaconMajorID = "";
            string AllMultiAutoPunchBeaconSerialNumber = "";
            string AllMultiAutoPunchBeaconDecription = "";
            string AllMultiAutoPunchBeaconFunction = "";
            string AllMultiAutoPunchBeaconGroup = "";
            string AllMultiAutoPunchBeaconGroupValue = "";
            string AllMultiAutoPunchBeaconElapsedTime = "";

            // Cleared first so that, when no multi-beacon data exists, the single-beacon block in
            // InitializeBeacon finds empty strings and is skipped.
            Context.Access.Employee.cBeaconPunchMajorID = "";
            Context.Access.Employee.cBeaconUUID = "";
            Context.Access.Employee.cBeaconSerialNums = "";
            Context.Access.Employee.cBeaconMajorIDs = "";

            // Only the UUID, major and serial fields are checked here. Description, function,
            // group, group value and elapsed time must also be non-null and hold at least as many
            // ';' groups and ',' items as the majors, or Split or the indexing below throws.
            if (Context.Access.Employee.cMultiAutoPunchBeaconUUID != null && Context.Access.Employee.cMultiAutoPunchBeaconMajorID != null && Context.Access.Employee.cMultiAutoPunchBeaconSerialNumber != null
                && Context.Access.Employee.cMultiAutoPunchBeaconUUID.Length > 0 && Context.Access.Employee.cMultiAutoPunchBeaconMajorID.Length > 0 && Context.Access.Employee.cMultiAutoPunchBeaconSerialNumber.Length > 0)
            {
                List<string> ListMultiAutoPunchBeaconUUID = Context.Access.Employee.cMultiAutoPunchBeaconUUID.Split(Convert.ToChar(",")).ToList();
                List<string> ListMultiAutoPunchBeaconMajorID = Context.Access.Employee.cMultiAutoPunchBeaconMajorID.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconSerialNumber = Context.Access.Employee.cMultiAutoPunchBeaconSerialNumber.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconDescription = Context.Access.Employee.cMultiAutoPunchBeaconDescription.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconFunction = Context.Access.Employee.cMultiAutoPunchBeaconFunction.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconGroup = Context.Access.Employee.cMultiAutoPunchBeaconGroup.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconGroupValue = Context.Access.Employee.cMultiAutoPunchBeaconGroupValue.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconElapsedTime = Context.Access.Employee.cMultiAutoPunchBeaconElapsedTime.Split(Convert.ToChar(";")).ToList();

                if (ListMultiAutoPunchBeaconUUID != null && ListMultiAutoPunchBeaconMajorID != null && ListMultiAutoPunchBeaconSerialNumber != null &&
                    ListMultiAutoPunchBeaconUUID.Count > 0 && ListMultiAutoPunchBeaconMajorID.Count > 0 && ListMultiAutoPunchBeaconSerialNumber.Count > 0)
                {
                    for (int UUIDIndex = 0; UUIDIndex < ListMultiAutoPunchBeaconUUID.Count; UUIDIndex++)
                    {
                        // An empty group splits into one empty item, so it still passes the count
                        // check below and produces empty entries.
                        List<string> ListSubMultiAutoPunchBeaconMajorID = ListMultiAutoPunchBeaconMajorID[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconSerialNumber = ListMultiAutoPunchBeaconSerialNumber[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconDescription = ListMultiAutoPunchBeaconDescription[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconFunction = ListMultiAutoPunchBeaconFunction[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconGroup = ListMultiAutoPunchBeaconGroup[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconGroupValue = ListMultiAutoPunchBeaconGroupValue[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconElapsedTime = ListMultiAutoPunchBeaconElapsedTime[UUIDIndex].Split(Convert.ToChar(",")).ToList();

                        if (ListSubMultiAutoPunchBeaconMajorID != null && ListSubMultiAutoPunchBeaconSerialNumber != null && ListSubMultiAutoPunchBeaconMajorID.Count > 0 && ListSubMultiAutoPunchBeaconSerialNumber.Count > 0)
                        {
                            // Each UUID is added with a trailing ','. Within each field the items
                            // are joined with ',' and the group is closed with ';'. For example,
                            // UUIDs "U1,U2" with majors "1,2;3" rebuild to "U1,U2," and "1,2;3;"
                            // before the final trim.
                            AllMultiAutoPunchBeaconUUID = AllMultiAutoPunchBeaconUUID + ListMultiAutoPunchBeaconUUID[UUIDIndex];
                            AllMultiAutoPunchBeaconUUID = AllMultiAutoPunchBeaconUUID + ",";

                            for (int AutoPunchMajorIDIndex = 0; AutoPunchMajorIDIndex < ListSubMultiAutoPunchBeaconMajorID.Count; AutoPunchMajorIDIndex++)
                            {
                                AllMultiAutoPunchBeaconMajorID = AllMultiAutoPunchBeaconMajorID + ListSubMultiAutoPunchBeaconMajorID[AutoPunchMajorIDIndex];
                                AllMultiAutoPunchBeaconMajorID = AllMultiAutoPunchBeaconMajorID + ",";

                                AllMultiAutoPunchBeaconSerialNumber = AllMultiAutoPunchBeaconSerialNumber + ListSubMultiAutoPunchBeaconSerialNumber[AutoPunchMajorIDIndex];
                                AllMultiAutoPunchBeaconSerialNumber = AllMultiAutoPunchBeaconSerialNumber + ",";

                                AllMultiAutoPunchBeaconDecription = AllMultiAutoPunchBeaconDecription + ListSubMultiAutoPunchBeaconDescription[AutoPunchMajorIDIndex];
                                AllMultiAutoPunchBeaconDecription = AllMultiAutoPunchBeaconDecription + ",";

                                AllMultiAutoPunchBeaconFunction = AllMultiAutoPunchBeaconFunction + ListSubMultiAutoPunchBeaconFunction[AutoPunchMajorIDIndex];
                                AllMultiAutoPunchBeaconFunction = AllMultiAutoPunchBeaconFunction + ",";

                                AllMultiAutoPunchBeaconGroup = AllMultiAutoPunchBeaconGroup + ListSubMultiAutoPunchBeaconGroup[AutoPunchMajorIDIndex];
                                AllMultiAutoPunchBeaconGroup = AllMultiAutoPunchBeaconGroup + ",";

                                AllMultiAutoPunchBeaconGroupValue = AllMultiAutoPunchBeaconGroupValue + ListSubMultiAutoPunchBeaconGroupValue[AutoPunchMajorIDIndex];
                                AllMultiAutoPunchBeaconGroupValue = AllMultiAutoPunchBeaconGroupValue + ",";

                                AllMultiAutoPunchBeaconElapsedTime = AllMultiAutoPunchBeaconElapsedTime + ListSubMultiAutoPunchBeaconElapsedTime[AutoPunchMajorIDIndex];
                                AllMultiAutoPunchBeaconElapsedTime = AllMultiAutoPunchBeaconElapsedTime + ",";
                            }

                            // Swaps the trailing ',' of this group for ';'.
                            if (ListSubMultiAutoPunchBeaconMajorID.Count > 0)
                            {
                                AllMultiAutoPunchBeaconMajorID = AllMultiAutoPunchBeaconMajorID.Substring(0, AllMultiAutoPunchBeaconMajorID.Length - 1);
                                AllMultiAutoPunchBeaconSerialNumber = AllMultiAutoPunchBeaconSerialNumber.Substring(0, AllMultiAutoPunchBeaconSerialNumber.Length - 1);
                                AllMultiAutoPunchBeaconDecription = AllMultiAutoPunchBeaconDecription.Substring(0, AllMultiAutoPunchBeaconDecription.Length - 1);
                                AllMultiAutoPunchBeaconFunction = AllMultiAutoPunchBeaconFunction.Substring(0, AllMultiAutoPunchBeaconFunction.Length - 1);
                                AllMultiAutoPunchBeaconGroup = AllMultiAutoPunchBeaconGroup.Substring(0, AllMultiAutoPunchBeaconGroup.Length - 1);
                                AllMultiAutoPunchBeaconGroupValue = AllMultiAutoPunchBeaconGroupValue.Substring(0, AllMultiAutoPunchBeaconGroupValue.Length - 1);
                                AllMultiAutoPunchBeaconElapsedTime = AllMultiAutoPunchBeaconElapsedTime.Substring(0, AllMultiAutoPunchBeaconElapsedTime.Length - 1);

                                AllMultiAutoPunchBeaconMajorID = AllMultiAutoPunchBeaconMajorID + ";";
                                AllMultiAutoPunchBeaconSerialNumber = AllMultiAutoPunchBeaconSerialNumber + ";";
                                AllMultiAutoPunchBeaconDecription = AllMultiAutoPunchBeaconDecription + ";";
                                AllMultiAutoPunchBeaconFunction = AllMultiAutoPunchBeaconFunction + ";";
                                AllMultiAutoPunchBeaconGroup = AllMultiAutoPunchBeaconGroup + ";";
                                AllMultiAutoPunchBeaconGroupValue = AllMultiAutoPunchBeaconGroupValue + ";";
                                AllMultiAutoPunchBeaconElapsedTime = AllMultiAutoPunchBeaconElapsedTime + ";";
                            }
                        }
                    }
                }
            }

            // Drops the last separator from each string: "U1,U2," becomes "U1,U2" and "1,2;3;"
            // becomes "1,2;3".
            if (AllMultiAutoPunchBeaconUUID.Length > 0 && AllMultiAutoPunchBeaconMajorID.Length > 0 && AllMultiAutoPunchBeaconSerialNumber.Length > 0)
            {
                AllMultiAutoPunchBeaconUUID = AllMultiAutoPunchBeaconUUID.Substring(0, AllMultiAutoPunchBeaconUUID.Length - 1);
                AllMultiAutoPunchBeaconMajorID = AllMultiAutoPunchBeaconMajorID.Substring(0, AllMultiAutoPunchBeaconMajorID.Length - 1);
                AllMultiAutoPunchBeaconSerialNumber = AllMultiAutoPunchBeaconSerialNumber.Substring(0, AllMultiAutoPunchBeaconSerialNumber.Length - 1);
                AllMultiAutoPunchBeaconDecription = AllMultiAutoPunchBeaconDecription.Substring(0, AllMultiAutoPunchBeaconDecription.Length - 1);
                AllMultiAutoPunchBeaconFunction = AllMultiAutoPunchBeaconFunction.Substring(0, AllMultiAutoPunchBeaconFunction.Length - 1);
                AllMultiAutoPunchBeaconGroup = AllMultiAutoPunchBeaconGroup.Substring(0, AllMultiAutoPunchBeaconGroup.Length - 1);
                AllMultiAutoPunchBeaconGroupValue = AllMultiAutoPunchBeaconGroupValue.Substring(0, AllMultiAutoPunchBeaconGroupValue.Length - 1);
                AllMultiAutoPunchBeaconElapsedTime = AllMultiAutoPunchBeaconElapsedTime.Substring(0, AllMultiAutoPunchBeaconElapsedTime.Length - 1);
            }

            if (AllMultiAutoPunchBeaconUUID.Length > 0 && AllMultiAutoPunchBeaconMajorID.Length > 0 && AllMultiAutoPunchBeaconSerialNumber.Length > 0)
            {
                List<string> ListMultiAutoPunchBeaconUUID = AllMultiAutoPunchBeaconUUID.Split(Convert.ToChar(",")).ToList();
                List<string> ListMultiAutoPunchBeaconMajorID = AllMultiAutoPunchBeaconMajorID.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconSerialNumber = AllMultiAutoPunchBeaconSerialNumber.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconDescription = AllMultiAutoPunchBeaconDecription.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconFunction = AllMultiAutoPunchBeaconFunction.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconGroup = AllMultiAutoPunchBeaconGroup.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconGroupValue = AllMultiAutoPunchBeaconGroupValue.Split(Convert.ToChar(";")).ToList();
                List<string> ListMultiAutoPunchBeaconElapsedTime = AllMultiAutoPunchBeaconElapsedTime.Split(Convert.ToChar(";")).ToList();

                if (ListMultiAutoPunchBeaconUUID != null && ListMultiAutoPunchBeaconMajorID != null && ListMultiAutoPunchBeaconSerialNumber != null &&
                    ListMultiAutoPunchBeaconUUID.Count > 0 && ListMultiAutoPunchBeaconMajorID.Count > 0 && ListMultiAutoPunchBeaconSerialNumber.Count > 0)
                {

                    // iCounter counts UUID groups. iSubCounter counts the majors in the current
                    // group and is reset after that group's total is written.
                    int iCounter = 0;
                    int iSubCounter = 0; 

                    for (int iIndex = 0; iIndex < ListMultiAutoPunchBeaconUUID.Count; iIndex++)
                    {
                        List<string> ListSubMultiAutoPunchBeaconMajorID = ListMultiAutoPunchBeaconMajorID[iIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconSerialNumber = ListMultiAutoPunchBeaconSerialNumber[iIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconDescription = ListMultiAutoPunchBeaconDescription[iIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconFunction = ListMultiAutoPunchBeaconFunction[iIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconGroup = ListMultiAutoPunchBeaconGroup[iIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconGroupValue = ListMultiAutoPunchBeaconGroupValue[iIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> ListSubMultiAutoPunchBeaconElapsedTime = ListMultiAutoPunchBeaconElapsedTime[iIndex].Split(Convert.ToChar(",")).ToList();

                        if (ListSubMultiAutoPunchBeaconMajorID != null && ListSubMultiAutoPunchBeaconSerialNumber != null && ListSubMultiAutoPunchBeaconMajorID.Count > 0 && ListSubMultiAutoPunchBeaconSerialNumber.Count > 0)
                        {
                            // Keys are numbered from 1. For UUIDs "U1,U2" with majors "1,2;3" this
                            // writes MultiAutoPunchBeacon1UUID "U1", MultiAutoPunchBeacon1Major1
                            // "1", MultiAutoPunchBeacon1Major2 "2", MultiAutoPunchBeacon2UUID
                            // "U2", MultiAutoPunchBeacon2Major1 "3", then
                            // TotalMultiAutoPunchBeaconCounter1 "2",
                            // TotalMultiAutoPunchBeaconCounter2 "1" and
                            // TotalMultiAutoPunchBeaconCounter "2".
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "UUID" , ListMultiAutoPunchBeaconUUID[iIndex]);

                            for (int jIndex = 0; jIndex < ListSubMultiAutoPunchBeaconMajorID.Count; jIndex++)
                            {
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "Major" + (jIndex + 1).ToString(), ListSubMultiAutoPunchBeaconMajorID[jIndex]);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "SerialNumber" + (jIndex + 1).ToString(), ListSubMultiAutoPunchBeaconSerialNumber[jIndex]);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "Description" + (jIndex + 1).ToString(), ListSubMultiAutoPunchBeaconDescription[jIndex]);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "Function" + (jIndex + 1).ToString(), ListSubMultiAutoPunchBeaconFunction[jIndex]);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "Group" + (jIndex + 1).ToString(), ListSubMultiAutoPunchBeaconGroup[jIndex]);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "GroupValue" + (jIndex + 1).ToString(), ListSubMultiAutoPunchBeaconGroupValue[jIndex]);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("MultiAutoPunchBeacon" + (iIndex + 1).ToString() + "ElapsedTime" + (jIndex + 1).ToString(), ListSubMultiAutoPunchBeaconElapsedTime[jIndex]);

                                // Only the first major of the first UUID becomes the single-beacon
                                // data that InitializeBeacon later matches; the punch major and
                                // the major list get the same value.
                                if(iCounter==0 && iSubCounter == 0)
                                {
                                    Context.Access.Employee.cBeaconUUID = ListMultiAutoPunchBeaconUUID[iIndex];
                                    Context.Access.Employee.cBeaconPunchMajorID = ListSubMultiAutoPunchBeaconMajorID[jIndex];
                                    Context.Access.Employee.cBeaconSerialNums = ListSubMultiAutoPunchBeaconSerialNumber[jIndex];
                                    Context.Access.Employee.cBeaconMajorIDs = ListSubMultiAutoPunchBeaconMajorID[jIndex];
                                }
                                iSubCounter++;
                            }
                        }

                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("TotalMultiAutoPunchBeaconCounter" + (iIndex + 1).ToString(), iSubCounter.ToString());
                        iSubCounter = 0;
                        iCounter++;
                    }

                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("TotalMultiAutoPunchBeaconCounter" , iCounter.ToString());

                }
            }
        }

        /// <summary>
        /// Does the same two-pass rebuild and write as SetMultiAutoPunchBeacon, for
        /// employee-tracking beacons that carry only UUID, major and serial data. ContinueCounter
        /// shifts the beacon numbers and the grand total: with an offset of 2, the first UUID
        /// writes EmpTrackingBeacon3UUID and the grand total becomes the group count plus 2. Unlike
        /// the auto-punch version, it leaves the employee's single-beacon fields alone.
        /// </summary>
        internal static async Task SetBeaconEmpTracking(int ContinueCounter)
        {
            string AllBeaconEmpTrackingUUID = "";
            string AllBeaconEmpTrackingMajorIDs = "";
            string AllBeaconEmpTrackingSerialNumber = "";

            if (Context.Access.Employee.cEmployeeTrackingUUIDs != null && Context.Access.Employee.cEmployeeTrackingMajorIDs != null && Context.Access.Employee.cEmployeeTrackingSerialNumber != null
                && Context.Access.Employee.cEmployeeTrackingUUIDs.Length > 0 && Context.Access.Employee.cEmployeeTrackingMajorIDs.Length>0 && Context.Access.Employee.cEmployeeTrackingSerialNumber.Length >0)
            {
                // UUIDs are ','-separated, while majors and serials are ';' groups, one per UUID,
                // each ','-separated. A serial group with fewer items than its major group makes
                // the indexing below throw.
                List<string> EmployeeTrackingUUIDs = Context.Access.Employee.cEmployeeTrackingUUIDs.Split(Convert.ToChar(",")).ToList();
                List<string> EmployeeTrackingMajorIDs = Context.Access.Employee.cEmployeeTrackingMajorIDs.Split(Convert.ToChar(";")).ToList();
                List<string> EmployeeTrackingSerialNumber = Context.Access.Employee.cEmployeeTrackingSerialNumber.Split(Convert.ToChar(";")).ToList();

                if (EmployeeTrackingUUIDs != null && EmployeeTrackingMajorIDs != null && EmployeeTrackingSerialNumber != null && EmployeeTrackingUUIDs.Count > 0 && EmployeeTrackingMajorIDs.Count > 0 && EmployeeTrackingSerialNumber.Count > 0)
                {
                    for (int UUIDIndex = 0; UUIDIndex < EmployeeTrackingUUIDs.Count; UUIDIndex++)
                    {
                        List<string> SubEmployeeTrackingMajorIDs = EmployeeTrackingMajorIDs[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> SubEmployeeTrackingSerialNumber = EmployeeTrackingSerialNumber[UUIDIndex].Split(Convert.ToChar(",")).ToList();
                        if (SubEmployeeTrackingMajorIDs != null && SubEmployeeTrackingSerialNumber != null && SubEmployeeTrackingMajorIDs.Count>0 && SubEmployeeTrackingSerialNumber.Count >0)
                        {
                            AllBeaconEmpTrackingUUID = AllBeaconEmpTrackingUUID + EmployeeTrackingUUIDs[UUIDIndex];
                            AllBeaconEmpTrackingUUID = AllBeaconEmpTrackingUUID + ",";

                            for (int AutoPunchMajorIDIndex = 0; AutoPunchMajorIDIndex < SubEmployeeTrackingMajorIDs.Count; AutoPunchMajorIDIndex++)
                            {
                                AllBeaconEmpTrackingMajorIDs = AllBeaconEmpTrackingMajorIDs + SubEmployeeTrackingMajorIDs[AutoPunchMajorIDIndex];
                                AllBeaconEmpTrackingMajorIDs = AllBeaconEmpTrackingMajorIDs + ",";

                                AllBeaconEmpTrackingSerialNumber = AllBeaconEmpTrackingSerialNumber + SubEmployeeTrackingSerialNumber[AutoPunchMajorIDIndex];
                                AllBeaconEmpTrackingSerialNumber = AllBeaconEmpTrackingSerialNumber + ",";
                            }

                            if(SubEmployeeTrackingMajorIDs.Count>0)
                            {
                                AllBeaconEmpTrackingMajorIDs = AllBeaconEmpTrackingMajorIDs.Substring(0, AllBeaconEmpTrackingMajorIDs.Length -1);
                                AllBeaconEmpTrackingSerialNumber = AllBeaconEmpTrackingSerialNumber.Substring(0, AllBeaconEmpTrackingSerialNumber.Length - 1);

                                AllBeaconEmpTrackingMajorIDs = AllBeaconEmpTrackingMajorIDs + ";";
                                AllBeaconEmpTrackingSerialNumber = AllBeaconEmpTrackingSerialNumber + ";";
                            }
                        }
                    }
                }
            }

            if(AllBeaconEmpTrackingUUID.Length>0 && AllBeaconEmpTrackingMajorIDs.Length>0 && AllBeaconEmpTrackingSerialNumber.Length>0)
            {
                // Trims the trailing separators, for example "U1," to "U1" and "1,2;" to "1,2".
                AllBeaconEmpTrackingUUID = AllBeaconEmpTrackingUUID.Substring(0, AllBeaconEmpTrackingUUID.Length - 1);
                AllBeaconEmpTrackingMajorIDs = AllBeaconEmpTrackingMajorIDs.Substring(0, AllBeaconEmpTrackingMajorIDs.Length - 1);
                AllBeaconEmpTrackingSerialNumber = AllBeaconEmpTrackingSerialNumber.Substring(0, AllBeaconEmpTrackingSerialNumber.Length - 1);
            }

            if (AllBeaconEmpTrackingUUID.Length>0 && AllBeaconEmpTrackingMajorIDs.Length>0 && AllBeaconEmpTrackingSerialNumber.Length>0 && AllBeaconEmpTrackingUUID!=null && AllBeaconEmpTrackingMajorIDs!=null && AllBeaconEmpTrackingSerialNumber!=null && AllBeaconEmpTrackingUUID.Length>0 && AllBeaconEmpTrackingMajorIDs.Length>0 && AllBeaconEmpTrackingSerialNumber.Length>0)
            {
                List<string> EmployeeTrackingUUIDs = AllBeaconEmpTrackingUUID.Split(Convert.ToChar(",")).ToList();
                List<string> EmployeeTrackingMajorIDs = AllBeaconEmpTrackingMajorIDs.Split(Convert.ToChar(";")).ToList();
                List<string> EmployeeTrackingSerialNumber = AllBeaconEmpTrackingSerialNumber.Split(Convert.ToChar(";")).ToList();

                if (EmployeeTrackingUUIDs != null && EmployeeTrackingMajorIDs != null && EmployeeTrackingSerialNumber != null && EmployeeTrackingUUIDs.Count > 0 && EmployeeTrackingMajorIDs.Count > 0 && EmployeeTrackingSerialNumber.Count > 0)
                {
                    int iCounter = 0;
                    int SubCounter = 0; 

                    for (int iIndex=0; iIndex < EmployeeTrackingUUIDs.Count; iIndex++)
                    {
                        List<string> SubEmployeeTrackingMajor = EmployeeTrackingMajorIDs[iIndex].Split(Convert.ToChar(",")).ToList();
                        List<string> SubEmployeeTrackingSerialNumber = EmployeeTrackingSerialNumber[iIndex].Split(Convert.ToChar(",")).ToList();
                        if (SubEmployeeTrackingMajor !=null && SubEmployeeTrackingSerialNumber!=null && SubEmployeeTrackingMajor.Count >0 && SubEmployeeTrackingSerialNumber.Count >0)
                        {
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmpTrackingBeacon" + (iIndex + 1 + ContinueCounter).ToString() + "UUID", EmployeeTrackingUUIDs[iIndex]);

                            for (int jIndex=0;jIndex < SubEmployeeTrackingMajor.Count;jIndex++)
                            {
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmpTrackingBeacon" + (iIndex + 1 + ContinueCounter).ToString() + "Major" + (jIndex + 1).ToString(), SubEmployeeTrackingMajor[jIndex]);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmpTrackingBeacon" + (iIndex + 1 + ContinueCounter).ToString() + "SerialNumber" + (jIndex + 1).ToString(), SubEmployeeTrackingSerialNumber[jIndex]);
                                SubCounter++;
                            }
                        }
                        // Example with offset 0, UUID "U1" and majors "1,2": this writes
                        // EmpTrackingBeacon1UUID "U1", EmpTrackingBeacon1Major1 "1" and
                        // EmpTrackingBeacon1Major2 "2" with matching serial keys, then
                        // TotalEmpTrackingBeaconCounter1 "2" and TotalEmpTrackingBeaconCounter
                        // "1".
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("TotalEmpTrackingBeaconCounter" + (iIndex + ContinueCounter + 1).ToString(), SubCounter.ToString());
                        SubCounter = 0;
                        iCounter++;
                    }
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("TotalEmpTrackingBeaconCounter" , (iCounter + ContinueCounter).ToString());

                }
            }
        }

        /// <summary>
        /// Requires Context.Profile.Employee, whose sequence selects the schedules. On success each
        /// schedule becomes a ScheduleN key holding its start and end time joined by '~', in the
        /// order DataList returns them, followed by ScheduleCounter and the four margins. On an
        /// error code or a null list nothing is written, so any earlier schedule keys remain.
        /// </summary>
        private async Task GetEmployeeSchedule(DateTime startDate, DateTime endDate, string BeforeScheduleStart, string AfterScheduleStart, string BeforeScheduleEnd, string AfterScheduleEnd)
        {
            var result = await Context.GetSchedulesByEmployee<Schedule>(startDate, endDate, Context.Profile.Employee.iSeq, true, true, true, null, 1);
            if (result._errorCode == Data.Enumerations.ErrorCodes.Sucess)
            {
                var lisSchedule = result.DataList;
                if (lisSchedule != null)
                {
                    var SortedScheduleList = lisSchedule.OrderBy(y => y.dWorkDate).ToList();
                    int iCounter = 0;
                    foreach (Schedule aSchedule in lisSchedule)
                    {
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("Schedule" + (iCounter + 1).ToString(), aSchedule.tStartTime.ToString() + "~" + aSchedule.tEndTime.ToString());
                        iCounter++;
                    }
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("ScheduleCounter", iCounter.ToString());
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeforeScheduleStart", BeforeScheduleStart);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AfterScheduleStart", AfterScheduleStart);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeforeScheduleEnd", BeforeScheduleEnd);
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("AfterScheduleEnd", AfterScheduleEnd);
                }
            }
        }

        /// <summary>
        /// Prepares group data after login. It picks a default group-by number, loads the employee
        /// list, and stores group values locally for every group number named by the function keys
        /// and the GPS group setting. A non-empty Context.Groups is used as is; otherwise the
        /// groups are fetched, and a failed fetch leaves an empty list.
        /// </summary>
        private async Task InitializeApp()
        {
            ObservableCollection<Group> groupList = new ObservableCollection<Group>();
            if (Context.Groups != null && Context.Groups.Count > 0)
            {
                groupList = Context.Groups;
            }
            else
            {
                var result = await Context.GetGroups<Group>();
                if (result._errorCode == Data.Enumerations.ErrorCodes.Sucess)
                {
                    groupList = result.DataList;
                }
            }

            ObservableCollection<TimesheetField> timesheetFields = new ObservableCollection<TimesheetField>();
            // A failed timesheet field lookup is treated the same as having no fields.
            var timesheetFieldResults = Context.GetTimesheetFields(ProfileType.Administrator);
            if (timesheetFieldResults._errorCode == Data.Enumerations.ErrorCodes.Sucess)
            {
                timesheetFields = timesheetFieldResults.DataList;
            }
            else
            {
                timesheetFields = new ObservableCollection<TimesheetField>();
            }

            var theGroupValues = Tool.GetTimesheetGroupValues(timesheetFields);
            // The group-by default and employee loading run only for a profile that has a user.
            if (Context.Profile != null && Context.Profile.User != null)
            {
                // Only a zero setting is replaced, first by the first timesheet group value,
                // otherwise by the first group. If both lists are empty it stays 0.
                if (Context.Settings.nGroupNumberToGroupBy == 0 && theGroupValues.Count > 0)
                {
                    Context.Settings.nGroupNumberToGroupBy = theGroupValues[0].iGroupNumber;
                }
                else if (Context.Settings.nGroupNumberToGroupBy == 0 && groupList.Count > 0)
                {
                    Context.Settings.nGroupNumberToGroupBy = groupList[0].iGroupNumber;
                }

                await Context.GetEmployeesSync();

                // When the employee list task finishes, a DashboardView on top of the stack whose
                // view model has not finished loading is asked to LoadData.
                Context.GetEmployeeListTask.ContinueWith(x => {
                    if (MainPage.Navigation.NavigationStack.Count > 0 && MainPage.Navigation.NavigationStack[MainPage.Navigation.NavigationStack.Count - 1].GetType() == typeof(DashboardView))
                    {
                        DashboardViewModel VM = (MainPage.Navigation.NavigationStack[MainPage.Navigation.NavigationStack.Count - 1]).BindingContext as DashboardViewModel;
                        if (VM.EmployeeListLoadTaskCompleted == false)
                        {
                            VM.LoadData();
                        }
                    }
                });
            }

            // Example: employee keys holding "1,2" and "2", a user key holding "3" and GPS group 5
            // build "1,2,2,3,5", which is reduced to 1, 2, 3 and 5. Without employee keys the
            // string starts with ','; that empty piece, like any non-numeric piece, is dropped by
            // TryParse.
            string GroupNumbers = "";
            if (Context.FunctionKeyList.Employee != null)
            {
                var functionKeyList = Context.FunctionKeyList.Employee.Select(a => a.cGroupNumbers).ToList();
                string functionKeyGroup = string.Join(",", functionKeyList);
                GroupNumbers += functionKeyGroup;
            }

            if (Context.FunctionKeyList.User != null)
            {
                var functionKeyList = Context.FunctionKeyList.User.Select(a => a.cGroupNumbers).ToList();
                string functionKeyGroup = string.Join(",", functionKeyList);
                GroupNumbers += "," + functionKeyGroup;
            }

            if (Context.SystemSettings != null)
            {
                if (Context.SystemSettings.nGPSGroupNumber > 0)
                {
                    // The system settings are saved only when a GPS group number is set.
                    Context.SaveMobileSystemSettings(Context.SystemSettings);
                    GroupNumbers = GroupNumbers + "," + Context.SystemSettings.nGPSGroupNumber.ToString();
                }
            }

            List<string> NotDupList = GroupNumbers.Split(Convert.ToChar(",")).ToList().Distinct().ToList();
            List<int> IntGroupNumbers = new List<int>();
            foreach(string aString in NotDupList)
            {
                int iOut;
                if(int.TryParse(aString, out iOut))
                {
                    IntGroupNumbers.Add(iOut);
                }
            }
            await Context.InsertGroupValuesInLocal(IntGroupNumbers);
        }

        /// <summary>
        /// Sets both the application page and _MainPage, unlike the register, login, passcode and
        /// logout setters below, which leave _MainPage as it was.
        /// </summary>
        public void SetMasterDetailPage(NavigationPage pPage)
        {
            MainPage = pPage;
            _MainPage = pPage;
        }

        /// <summary>
        /// Shows the registration view as the root of a new navigation page with the Android bar
        /// colors.
        /// </summary>
        public void SetRegisterPage(ILoginManager ILM, string ClientId, int PageNumber)
        {
            NavigationPage thePage = new NavigationPage(new RegisterView(ILM, ClientId, PageNumber));
            thePage.BarBackgroundColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.White,
                                    Xamarin.Forms.Color.Default);

            thePage.BarTextColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.FromHex("#017BFF"),
                                    Xamarin.Forms.Color.Default);
            MainPage = thePage;
        }
    

        /// <summary>
        /// Shows the login view, passing the password-changed, register and client id arguments
        /// through, with the same bar colors.
        /// </summary>
        public void SetNewLoginPage(ILoginManager ILM, bool pShowPasswordChangedMessage , bool IsRegister , string ClientId)
        {
            NavigationPage thePage = new NavigationPage(new LoginView(ILM, pShowPasswordChangedMessage, false, IsRegister,ClientId));
            thePage.BarBackgroundColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.White,
                                    Xamarin.Forms.Color.Default);

            thePage.BarTextColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.FromHex("#017BFF"),
                                    Xamarin.Forms.Color.Default);
            MainPage = thePage;
        }

        /// <summary>
        /// Shows the default passcode view as a new root with the same bar colors.
        /// </summary>
        public void SetPasscodePage(ILoginManager ILM)
        {
            NavigationPage thePage = new NavigationPage(new PasscodeView(ILM));
            thePage.BarBackgroundColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.White,
                                    Xamarin.Forms.Color.Default);

            thePage.BarTextColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.FromHex("#017BFF"),
                                    Xamarin.Forms.Color.Default);
            MainPage = thePage;
        }

        /// <summary>
        /// Chooses the screen shown after logout. Passcode login without SSO gets the passcode
        /// check, told whether the logout came from the idle timeout. Otherwise a login view is
        /// shown, whose constructor form depends on lTimeOutLogout.
        /// </summary>
        public void SetLogoutPage(ILoginManager ILM)
        {
            NavigationPage thePage;
            if (Context.Settings.nLoginMethod == (int)LoginMethod.Passcode && Context.Registration.IsSSOEnable == false)
            {
                thePage = new NavigationPage(new PasscodeView(ILM, ViewModels.PasscodeViewModel.PageType.CheckPasscode_Login, true, Context.Settings.lTimeOutLogout));
            }
            else if(Context.Settings.lTimeOutLogout ==true)
            {
                thePage = new NavigationPage(new LoginView(ILM));
            }
            else
            {
                thePage = new NavigationPage(new LoginView(ILM,false,true));
            }
            thePage.BarBackgroundColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.White,
                                    Xamarin.Forms.Color.Default);

            thePage.BarTextColor =
                Device.OnPlatform(
                                    Xamarin.Forms.Color.Default,
                                    Xamarin.Forms.Color.FromHex("#017BFF"),
                                    Xamarin.Forms.Color.Default);
            MainPage = thePage;
        }




        /// <summary>
        /// Resets the period session both here and in CommonUI, replaces the session with a new
        /// one, then hands over to the login manager. loginManager must be set, so the App must
        /// have been created with one.
        /// </summary>
        public static void Logout()
        {
            nPeriodSession = -1;
            CommonUI.App.nPeriodSession = -1;
            Context.Session = new Session();
            loginManager.Logout();
        }

        /// <summary>
        /// Returns the value held in CommonUI.App, not this class's own BackTitleText field;
        /// GetFunctionNameTitleText below does the same for its title.
        /// </summary>
        public string GetBackTitleText()
        {
            return CommonUI.App.BackTitleText;
        }

        public void SetScreenScale(float screenScale)
        {
            _screenScale = screenScale;
        }

        public string GetFunctionNameTitleText()
        {
            return CommonUI.App.FunctionNameTitleText;
        }


        /// <summary>
        /// When the menu is not at home, pops one page from _MainPage with ShowTitle turned off
        /// during the pop; otherwise it toggles the menu panel. Needs MenuMDViewPage set, and
        /// _MainPage as well for the pop.
        /// </summary>
        public async Task Actionbarclick()
        {
            if (MenuMDViewPage.MenuMDViewHome == false)
            {
                ShowTitle = false;

                await _MainPage.Navigation.PopAsync();

                ShowTitle = true;
            }
            else
            {
                MenuMDViewPage.MenuMDView_IsPresentedChanged_ByActionBar();
            }
        }

        /// <summary>
        /// Marks that a notification page was requested by setting NotificationPage to 1.
        /// </summary>
        public void SetNotificationPage()
        {
            NotificationPage = 1;
        }

        /// <summary>
        /// Returns to the root of the menu page and opens the messages page. On Android this
        /// requires a non-empty modal stack, elsewhere a non-empty navigation stack; otherwise
        /// nothing happens. Neither navigation call is awaited, so the push is issued without
        /// waiting for the pop to finish.
        /// </summary>
        public void GotoMessagesPage()
        {
            try
            {
                if (Device.OnPlatform(false, true, false))
                {
                    if (MenuMDViewPage != null && MenuMDViewPage.Navigation != null && MenuMDViewPage.Navigation.ModalStack != null && MenuMDViewPage.Navigation.ModalStack.Count > 0)
                    {
                        MenuMDViewPage.Navigation.PopToRootAsync();
                        MenuMDViewPage.Navigation.PushAsync(new CommonUI.Views.MessagesView());
                    }
                }
                else
                {
                    if (MenuMDViewPage != null && MenuMDViewPage.Navigation != null && MenuMDViewPage.Navigation.NavigationStack != null && MenuMDViewPage.Navigation.NavigationStack.Count > 0)
                    {
                        MenuMDViewPage.Navigation.PopToRootAsync();
                        MenuMDViewPage.Navigation.PushAsync(new CommonUI.Views.MessagesView());
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Returns false only when the menu page exists and has a title other than the Logout
        /// resource text. With no menu page, no title, a Logout title or an exception, it returns
        /// true.
        /// </summary>
        public bool IsLogOutPage()
        {
            try
            {                
                if (MenuMDViewPage != null)
                {
                    if (MenuMDViewPage.Title != null && MenuMDViewPage.Title.CompareTo(PortableResources.Resources.AppResources.Logout) != 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return true;
        }

    }
}
