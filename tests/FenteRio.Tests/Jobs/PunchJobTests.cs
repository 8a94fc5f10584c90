/*
 * Drives the app's punch pages and view models on the UI thread against the in-process server,
 * then checks the punches the server keeps and the alerts the pages show. Each test starts a
 * fixture, fixes the server clock with SetServerTime before signing in, signs in through
 * SignInAsync, and opens Alerts, Screen and Gps with using declarations. These are disposed in
 * reverse order, Gps first and the fixture last, so pages still receive Disappearing while the
 * fixture runs. The helpers change shared state: App.Context, DependencyService registrations,
 * MessagingCenter subscriptions and process environment variables. Tests restore it in Dispose or
 * finally because the "Android host" collection runs them one at a time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Server;
using FenteRio.ViewModels;
using PortableResources.Resources;
using FenteRio.Views;
using Xamarin.Forms;
using Xunit;
using Environment = System.Environment;
using ITools = global::CommonUI.Interface.ITools;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The punch jobs (a supervisor scans a badge, enrols an unknown one and punches it; an
    /// employee punches with Swipe'n'Go) through their pages and view models, as the app joins
    /// them, against the server stand-in; then the location and schedule lockout rules.
    /// </summary>
    [Collection("Android host")]
    public class PunchJobTests
    {
        /// <summary>
        /// Registers this phone for the login of DEMO01 through the app's context, as the register
        /// pages do, and signs in with the password on the login page.
        /// </summary>
        internal static async Task SignInAsync(LoginJobFixture f, string pDevice, string pLogin = "jdoe", string pPassword = "Punch2026!")
        {
            // App.Context is the app's static context, so the registration written here is the one
            // every page shown later reads.
            FenteRio.DataAccess.DataContext oContext = App.Context;
            // lIsUser is true for any login other than jdoe, so msmith registers a user profile
            // and its tests take keys with Key(code, true), while jdoe registers as the employee.
            var oRegistration = new FenteRio.Data.Models.RegistrationModel.Registration { cDeviceID = pDevice, cClientID = "DEMO01", cRegisterUserID = pLogin, isProduction = true, nAppType = 0, lIsUser = pLogin != "jdoe", cAppVersion = App.AppVersion };
            oContext.Registration = oRegistration;
            // The four calls run in the app's own order: lookup, validate, register, confirm. Each
            // asserts success, so a failing step stops the test at that step.
            Assert.Equal(ErrorCodes.Success, (await oContext.DeviceLookup(oRegistration))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationValidate(oRegistration, pPassword, "0"))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegisterDevice(oRegistration, SendTokenTo.EMAIL, pPassword, "0"))._errorCode);
            // The security code comes from the server's device record for this phone, which exists
            // only after RegisterDevice, and stands in for the token the email would carry.
            string cCode = f.Server.State.Devices[pDevice].SecurityCode;
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationConfirm(oRegistration, cCode, pPassword, DeviceOSType.Android))._errorCode);
            await oContext.InitSettingsContext();    // as the register page does after the confirmation
            // The view model is created and driven inside f.OnUi, so its Xamarin objects live on
            // the UI thread.
            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { vm.cPassword = pPassword; vm.LoginAction.Execute(null); });
            // NextPage is the page the app asked for after login; "main" means the password
            // sign-in succeeded.
            Assert.Equal("main", f.NextPage());
            // What the head does when the app asks for its main page.
            f.OnUi(() => ((App)Application.Current).SetMainPage());
            // A null task counts as done because the list may never be requested. Badge tests wait
            // again and require the task to exist and be completed.
            await Until(() => App.Context.GetEmployeeListTask == null || App.Context.GetEmployeeListTask.IsCompleted, "the employee list is kept");
        }

        /// <summary>
        /// The alerts the app shows ("title: message"), each answered with the accept button
        /// unless Answer says otherwise.
        /// </summary>
        internal sealed class Alerts : IDisposable
        {
            /// <summary>
            /// Shown is locked on both sides because the subscription callback runs on the thread
            /// that raised the alert while Expect polls from the test's thread.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();
            /// <summary>
            /// Tests replace Answer to decline an alert. The bool goes to SetResult, where true is
            /// the accept button.
            /// </summary>
            public Func<string, bool> Answer = a => true;
            public Alerts()
            {
                // DisplayAlert sends AlertSignalName. Answering through SetResult completes the
                // page's awaited alert, so the page carries on as if a user had tapped.
                MessagingCenter.Subscribe<Page, Xamarin.Forms.Internals.AlertArguments>(this, Page.AlertSignalName, (p, a) =>
                {
                    // Alerts are kept as "Title: Message", for example AppResources.Error + ": " +
                    // AppResources.ScheduleLockout, and Expect matches that text by prefix.
                    string cText = a.Title + ": " + a.Message;
                    lock (Shown)
                        Shown.Add(cText);
                    a.SetResult(Answer(cText));
                });
            }
            /// <summary>Waits until an alert starting with the text is shown (20 s at most).</summary>
            public async Task Expect(string pStart)
            {
                // The failure text is built when Expect is called, so it lists only the alerts
                // shown before the wait began.
                await Until(() => { lock (Shown) return Shown.Any(a => a.StartsWith(pStart)); }, "alert \"" + pStart + "\" among: " + string.Join(" | ", Shown));
            }
            /// <summary>
            /// Unsubscribing stops this instance from answering the next test's alerts.
            /// </summary>
            public void Dispose() => MessagingCenter.Unsubscribe<Page, Xamarin.Forms.Internals.AlertArguments>(this, Page.AlertSignalName);
        }

        /// <summary>The pages the test shows; they leave the screen (Disappearing) at the end, as the phone's do.</summary>
        internal sealed class Screen : IDisposable
        {
            readonly LoginJobFixture _f;
            /// <summary>
            /// Pages are kept in the order shown. Dispose sends Disappearing to each page in that
            /// order in a single UI-thread call.
            /// </summary>
            readonly System.Collections.Generic.List<Page> _pages = new System.Collections.Generic.List<Page>();
            public Screen(LoginJobFixture f) { _f = f; }
            public T Show<T>(Func<T> pCreate) where T : Page
            {
                // The page is brought on screen first and recorded only afterwards, so a page
                // whose creation throws is never sent Disappearing.
                T oPage = PunchJobTests.Show(_f, pCreate);
                _pages.Add(oPage);
                return oPage;
            }
            public void Dispose() => _f.OnUi(() => { foreach (Page p in _pages) p.SendDisappearing(); });
        }

        /// <summary>The page comes on the screen, as the host draws it: platform-enabled, then Appearing.</summary>
        internal static T Show<T>(LoginJobFixture f, Func<T> pCreate) where T : Page
        {
            // Creation, enabling and Appearing all happen in one UI-thread call, so a page's
            // Appearing handlers start only after it is platform-enabled.
            return f.OnUi(() =>
            {
                T oPage = pCreate();
                LoginJobFixture.IsPlatformEnabled.SetValue(oPage, true);
                // For a NavigationPage, its current page (the root page passed in) is enabled too,
                // since that page is the one drawn.
                if (oPage is NavigationPage oNavigation)
                    LoginJobFixture.IsPlatformEnabled.SetValue(oNavigation.CurrentPage, true);
                oPage.SendAppearing();
                return oPage;
            });
        }

        /// <summary>The head's ITools with location services on (GetLocationMode); the rest at their defaults.</summary>
        public class LocationOnTools : LoginJobFixture.DefaultTools
        {
            /// <summary>
            /// DispatchProxy sends every ITools call here. GetLocationMode returns true,
            /// GetAutoTimeMode returns "On", and every other method goes to DefaultTools.
            /// </summary>
            protected override object Invoke(System.Reflection.MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == "GetLocationMode")
                    return true;
                return targetMethod.Name == "GetAutoTimeMode" ? "On" : base.Invoke(targetMethod, args);
            }
        }

        /// <summary>The phone's GPS fix (the Geolocator stand-in's setting) for the test, "" for none.</summary>
        internal sealed class Gps : IDisposable
        {
            const string Setting = "FENTERIO_GPS";
            /// <summary>
            /// The field initializer runs before the constructor body, so the value saved is the
            /// one in place before this test's fix is set.
            /// </summary>
            readonly string _cBefore = Environment.GetEnvironmentVariable(Setting);
            public Gps(string pFix)
            {
                // An empty fix clears the variable (null) rather than storing "", and this unset
                // state stands for a phone without a fix.
                Environment.SetEnvironmentVariable(Setting, pFix == "" ? null : pFix);
                // The location-on ITools is registered for every Gps, including one without a fix,
                // and Dispose leaves this registration in place.
                DependencyService.RegisterSingleton<ITools>(System.Reflection.DispatchProxy.Create<ITools, LocationOnTools>());
            }
            /// <summary>
            /// Only the environment variable is put back, to the value it had at construction.
            /// </summary>
            public void Dispose() => Environment.SetEnvironmentVariable(Setting, _cBefore);
        }

        /// <summary>Waits until the condition holds (20 s at most).</summary>
        internal static async Task Until(Func<bool> pCondition, string pWhat)
        {
            // At most 200 tries 100 ms apart (about 20 s). The condition runs on the calling
            // thread, so callers wrap any UI read in f.OnUi themselves.
            for (int i = 0; i < 200 && !pCondition(); i++)
                await Task.Delay(100);
            // The condition is checked once more after the loop, so a condition that first holds
            // on the last delay still passes.
            Assert.True(pCondition(), pWhat);
        }

        /// <summary>The signed-in profile's function key of the code, as the dashboard hands it to the page.</summary>
        internal static FunctionKey Key(FunctionKeyCode pCode, bool pUser = false)
        {
            // pUser picks the User keys of the signed-in Auth instead of the Employee keys. First
            // throws when the profile has no key with the code.
            var oKeys = pUser ? App.Context.Auth.MobileFunctionKey.User : App.Context.Auth.MobileFunctionKey.Employee;
            FunctionKey oKey = new FunctionKey();
            // The page takes a FunctionKey, so one is built from the profile's entry for the code.
            oKey.ConvertedFromBase(oKeys.First(k => k.nCode == (int)pCode));
            return oKey;
        }

        /// <summary>
        /// IsFocused has no public setter, so the bindable key is fetched by reflection once for
        /// every Scan. Both public and non-public static fields are searched.
        /// </summary>
        static readonly BindablePropertyKey IsFocusedKey = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);

        /// <summary>A badge scanned into the page's scan field: the field takes the text and loses the focus.</summary>
        internal static void Scan(LoginJobFixture f, Entry pEntry, string pBadge)
        {
            f.OnUi(() =>
            {
                // Focus goes on, then the text is set, then focus goes off. The page sees the
                // field lose focus with the badge already in it, as after a scanner's input.
                pEntry.SetValue(IsFocusedKey, true);
                pEntry.Text = pBadge;
                pEntry.SetValue(IsFocusedKey, false);
            });
        }

        /// <summary>Monday 14 December 2026 at the time given: jdoe's shift starts at 08:00.</summary>
        internal static void SetServerTime(LoginJobFixture f, int pHour, int pMinute)
        {
            // The date is a Monday; for example, SetServerTime(f, 7, 55) gives 07:55, five minutes
            // before jdoe's 08:00 shift.
            DateTime dNow = new DateTime(2026, 12, 14, pHour, pMinute, 0);
            // The closure returns the same dNow on every call, so the server clock stays fixed for
            // the whole test.
            f.Server.State.Now = () => dNow;
        }

        [Fact]
        public async Task AnUnknownBadgeOffersToEnrolTheEmployee()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 7, 55);
            // msmith signs in with a user profile, so the PUNCH key is taken from the User keys.
            await SignInAsync(f, "phonePunchUnknown", "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH, true);
            PunchScanView view = null;
            // view is assigned inside the lambda that Show runs on the UI thread, so it is set
            // once Show returns.
            NavigationPage nav = screen.Show(() => new NavigationPage(view = new PunchScanView(oKey) { Title = oKey.cDescription }));
            PunchScanViewModel vm = (PunchScanViewModel)view.BindingContext;
            // IsBusy going false marks the end of the page's initial load. Scanning earlier could
            // race that load.
            await Until(() => !f.OnUi(() => vm.IsBusy), "the page is loaded");

            // Badge 9999 belongs to no employee. The enrol alert is accepted by the default
            // Answer, which pushes AddEmployeeView.
            Scan(f, view.FindByName<Entry>("EmployeeScanEntry"), "9999");

            await alerts.Expect(AppResources.Create_New + ": " + AppResources.EnrollEmployeeMsg);
            await Until(() => f.OnUi(() => nav.CurrentPage) is AddEmployeeView, "the enrol page is opened");
            // No punch is sent for an unknown badge before the employee is enrolled.
            Assert.Empty(f.Server.State.Punches);
            AddEmployeeViewModel add = f.OnUi(() => (AddEmployeeViewModel)nav.CurrentPage.BindingContext);
            // The enrol page is filled in with the scanned badge as the employee ID.
            Assert.Equal("9999", add.EmployeeID);
            f.OnUi(() => { add.FirstName = "Paul"; add.LastName = "New"; add.SaveAction.Execute(null); });
            // Saving the new employee pops the enrol page back to the scan page.
            await Until(() => f.OnUi(() => nav.CurrentPage) == view, "the enrol page closes");

            // The same badge is scanned again after enrolment, and this time the server records a
            // punch that keeps 9999 as UnknownBadge.
            Scan(f, view.FindByName<Entry>("EmployeeScanEntry"), "9999");

            await Until(() => f.Server.State.Punches.Count == 1, "the badge is punched");
            Assert.Equal("9999", f.Server.State.Punches[0].UnknownBadge);
        }

        [Fact]
        public async Task ABadgePunchTheServerRefusesIsShownAsNotRecorded()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 7, 55);
            await SignInAsync(f, "phonePunchTwice", "msmith", "Super2026!");
            // This wait is stricter than the one in SignInAsync: the employee list task must exist
            // and be completed before badge 1001 is scanned.
            await Until(() => App.Context.GetEmployeeListTask?.IsCompleted == true, "the employee list is kept");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH, true);
            PunchScanView view = null;
            screen.Show(() => new NavigationPage(view = new PunchScanView(oKey) { Title = oKey.cDescription }));
            PunchScanViewModel vm = (PunchScanViewModel)view.BindingContext;
            await Until(() => !f.OnUi(() => vm.IsBusy), "the page is loaded");
            Scan(f, view.FindByName<Entry>("EmployeeScanEntry"), "1001");
            // The first scan must be recorded before the second, so the second falls inside the
            // server's minimum time between punches.
            await Until(() => f.Server.State.Punches.Count == 1, "the badge is punched");

            Scan(f, view.FindByName<Entry>("EmployeeScanEntry"), "1001");    // within the minimum minutes between punches

            // A refusal shows as an Error alert with msgSwipeNgo2. The same text is on the newest
            // history row, and the server still holds one punch.
            await alerts.Expect(AppResources.Error + ": " + AppResources.msgSwipeNgo2);
            Assert.Equal(AppResources.msgSwipeNgo2, f.OnUi(() => vm.PunchHistoryList[0].ReturnMessage));
            Assert.Single(f.Server.State.Punches);
        }

        [Fact]
        public async Task ABadgePunchThatCannotReachTheServerIsShownAsNotRecorded()
        {
            // The default proxy and FENTERIO_NETWORK are saved before Network.Install changes the
            // process's networking. The finally block restores both even when an assertion fails.
            System.Net.IWebProxy oProxyBefore = System.Net.Http.HttpClient.DefaultProxy;
            string cNetworkBefore = Environment.GetEnvironmentVariable("FENTERIO_NETWORK");
            FenteRio.Device.Network.Install();    // as the phone does before the app's first request
            try
            {
                await using LoginJobFixture f = await LoginJobFixture.StartAsync();
                SetServerTime(f, 7, 55);
                await SignInAsync(f, "phonePunchNoNetwork", "msmith", "Super2026!");
                await Until(() => App.Context.GetEmployeeListTask?.IsCompleted == true, "the employee list is kept");
                using Alerts alerts = new Alerts();
                using Screen screen = new Screen(f);
                using Gps gps = new Gps("40.7128,-74.006");
                FunctionKey oKey = Key(FunctionKeyCode.PUNCH, true);
                PunchScanView view = null;
                screen.Show(() => new NavigationPage(view = new PunchScanView(oKey) { Title = oKey.cDescription }));
                PunchScanViewModel vm = (PunchScanViewModel)view.BindingContext;
                await Until(() => !f.OnUi(() => vm.IsBusy), "the page is loaded");
                // The network goes off only after the page has loaded, so the employee list and
                // page data came over the network first.
                Assert.True(FenteRio.Device.Network.Set("off"));

                Scan(f, view.FindByName<Entry>("EmployeeScanEntry"), "1001");

                // Any Error alert is accepted here. The assertion that matters is that the history
                // row shows the same msgSwipeNgo2 text a server refusal shows.
                await alerts.Expect(AppResources.Error + ": ");
                await Until(() => f.OnUi(() => vm.PunchHistoryList.Count) == 1, "the punch is listed");
                Assert.Equal(AppResources.msgSwipeNgo2, f.OnUi(() => vm.PunchHistoryList[0].ReturnMessage));
                Assert.Empty(f.Server.State.Punches);
            }
            finally
            {
                // The network is switched back on before the proxy and variable are restored, so
                // later tests in the collection reach the server.
                FenteRio.Device.Network.Set("on");
                System.Net.Http.HttpClient.DefaultProxy = oProxyBefore;
                Environment.SetEnvironmentVariable("FENTERIO_NETWORK", cNetworkBefore);
            }
        }

        [Fact]
        public async Task SwipenGoPunchesTheSignedInEmployeeAtTheGpsFix()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 7, 55);
            await SignInAsync(f, "phoneSwipe");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            App.Context.CurrentProfileType = ProfileType.Employee;    // the dashboard's employee side
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH_IN);
            SwipenGoView view = screen.Show(() => new SwipenGoView(oKey) { Title = oKey.cDescription });

            // PunchAction runs on the UI thread. The punch is checked for jdoe's sequence 101, the
            // PUNCH_IN code and the Gps fix's latitude, compared as a decimal.
            f.OnUi(() => view.viewModel.PunchAction.Execute(null));

            await alerts.Expect(AppResources.Success + ": ");
            PunchRecord oPunch = f.Server.State.Punches.Single();
            Assert.Equal(101, oPunch.EmployeeSeq);
            Assert.Equal((int)FunctionKeyCode.PUNCH_IN, oPunch.FunctionKeyCode);
            Assert.Equal(40.7128m, oPunch.Latitude);
        }

        [Fact]
        public async Task AfterThePhoneMovesThePunchPageShowsTheNearestLocationAndPunchesAtTheNewFix()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 7, 55);
            await SignInAsync(f, "phoneSwipeMoved");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            // The phone moves after the Gps fix is set: the page must show the warehouse, and the
            // punch must carry 40.730610, not the Gps value 40.7128.
            Android.StandIn.Host.SetGps(new[] { 40.730610, -73.935242 });    // the phone's gps command: at the warehouse
            App.Context.CurrentProfileType = ProfileType.Employee;    // the dashboard's employee side
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH_IN);
            SwipenGoView view = screen.Show(() => new SwipenGoView(oKey) { Title = oKey.cDescription });
            // The `?? ""` keeps Contains from failing while the page has not yet set an address.
            await Until(() => (f.OnUi(() => view.viewModel.AddressLine1) ?? "").Contains("Warehouse"), "the page shows the warehouse");

            f.OnUi(() => view.viewModel.PunchAction.Execute(null));

            await alerts.Expect(AppResources.Success + ": ");
            Assert.Equal(40.730610m, f.Server.State.Punches.Single().Latitude);
        }

        [Fact]
        public async Task InFrenchThePunchPageNamesTheLocationOfTheGpsFix()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignInAsync(f, "phoneSwipeFrench");
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            App.Context.CurrentProfileType = ProfileType.Employee;    // the dashboard's employee side
            // Settings → Language → Français Canadien: the head's Localize sets the UI thread's culture (a decimal comma).
            DependencyService.Register<global::CommonUI.Interface.ILocalize, FenteRio.Droid.Interface.Localize>();
            // The UI thread's culture and UI culture are saved before switching to French, and
            // RestoreLanguage in finally puts them back even if the wait times out.
            System.Globalization.CultureInfo[] aThread = f.OnUi(() => new[] { System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.CurrentUICulture });
            try
            {
                // The language and culture are set on the UI thread because
                // CultureInfo.CurrentCulture is per thread.
                f.OnUi(() => { App.Language = "fr"; DependencyService.Get<global::CommonUI.Interface.ILocalize>().SetCurrentCultureInfo(); });
                FunctionKey oKey = Key(FunctionKeyCode.PUNCH_IN);
                SwipenGoView view = screen.Show(() => new SwipenGoView(oKey) { Title = oKey.cDescription });
                // The wait passes once the address names the head office of the fix
                // 40.7128,-74.006 while the UI thread uses the French culture with its decimal
                // comma.
                await Until(() => (f.OnUi(() => view.viewModel.AddressLine1) ?? "").Contains("Head office"), "the page shows the head office");
            }
            finally
            {
                SettingsJobTests.RestoreLanguage(f, aThread);
            }
        }

        [Fact]
        public async Task AfterSignInTheAppFollowsThePhonesMovesOncePerMinimumTime()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            using Gps gps = new Gps("40.7128,-74.006");
            // Location mode is turned on before sign-in, so the listener started at sign-in
            // reports the first fix.
            App.Context.LocationMode = true;    // location on, as the start reads it from the head
            await SignInAsync(f, "phoneGpsMoves");
            await Until(() => App.Context.Session.GPSLastLocation == "40.7128,-74.006", "the sign-in's listener keeps the fix");
            // The app's listener with a 3-second minimum time, so the test need not wait its 50 seconds.
            await Plugin.Geolocator.CrossGeolocator.Current.StartListeningAsync(TimeSpan.FromSeconds(3), 0, true);
            // Timeline: the listener reports the current fix within the first 500 ms. The phone
            // moves at about 0.5 s. At about 1.5 s, under the 3 s minimum, the old fix is still
            // kept, and the new fix must arrive within Until's 20 s.
            await Task.Delay(500);    // its first report, of the fix where it is
            Android.StandIn.Host.SetGps(new[] { 40.7306, -73.9352 });    // the phone's gps command: at the warehouse
            await Task.Delay(1000);
            Assert.Equal("40.7128,-74.006", App.Context.Session.GPSLastLocation);    // not within the minimum time
            await Until(() => App.Context.Session.GPSLastLocation == "40.7306,-73.9352", "the move reaches the app");
        }

        [Fact]
        public async Task WithoutAGpsFixThePunchIsRefusedOnThePhone()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignInAsync(f, "phoneSwipeNoFix");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("");
            App.Context.CurrentProfileType = ProfileType.Employee;    // the dashboard's employee side
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH_IN);
            SwipenGoView view = screen.Show(() => new SwipenGoView(oKey) { Title = oKey.cDescription });

            f.OnUi(() => view.viewModel.PunchAction.Execute(null));

            await alerts.Expect(AppResources.Error + ": " + AppResources.PunchWithoutLocation);
            Assert.Empty(f.Server.State.Punches);
        }

        [Fact]
        public async Task WithoutNetworkThePunchInIsCheckedAgainstTheLockoutKeptOnThePhone()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignInAsync(f, "phoneSwipeOffline");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            App.Context.CurrentProfileType = ProfileType.Employee;    // the dashboard's employee side
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH_IN);
            SwipenGoView view = screen.Show(() => new SwipenGoView(oKey) { Title = oKey.cDescription });
            // The offline network is registered after the page is shown, so the page loaded online
            // and only the punch runs offline.
            DependencyService.RegisterSingleton<FenteRio.DataAccess.INetworkConnection>(new Network { IsConnected = false });

            f.OnUi(() => view.viewModel.PunchAction.Execute(null));

            // No lockout settings were kept on the phone: the offline check locks the punch out.
            await alerts.Expect(AppResources.Error + ": " + AppResources.ScheduleLockout);
            Assert.Empty(f.Server.State.Punches);
        }

        [Fact]
        public async Task APunchInTooEarlyBeforeTheShiftIsLockedOut()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            // At 07:00, an hour before the 08:00 shift, the server answers the punch with
            // ScheduleLockout and records nothing.
            SetServerTime(f, 7, 0);
            await SignInAsync(f, "phoneSwipeEarly");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            App.Context.CurrentProfileType = ProfileType.Employee;    // the dashboard's employee side
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH_IN);
            SwipenGoView view = screen.Show(() => new SwipenGoView(oKey) { Title = oKey.cDescription });

            f.OnUi(() => view.viewModel.PunchAction.Execute(null));

            await alerts.Expect(AppResources.Error + ": " + AppResources.ScheduleLockout);
            Assert.Empty(f.Server.State.Punches);
        }

        [Fact]
        public async Task APunchTheServerRefusesTellsItsReason()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 7, 55);
            await SignInAsync(f, "phoneSwipeRefused");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            // A punch this minute: the server refuses another so soon.
            f.Server.State.AddPunch(f.Server.State.Seed.companies[0], 101, new DateTime(2026, 12, 14, 7, 55, 0), (int)FunctionKeyCode.PUNCH_IN, "1", null, null, "", "");
            // The AddPunch above records jdoe (101) at the server's fixed 07:55, so the new punch
            // at the same minute is refused.
            App.Context.CurrentProfileType = ProfileType.Employee;    // the dashboard's employee side
            FunctionKey oKey = Key(FunctionKeyCode.PUNCH_IN);
            SwipenGoView view = screen.Show(() => new SwipenGoView(oKey) { Title = oKey.cDescription });

            f.OnUi(() => view.viewModel.PunchAction.Execute(null));

            // The alert must carry the server's reason word for word, including the 07:55 time of
            // the earlier punch.
            await alerts.Expect(AppResources.Error + ": A punch was already recorded 07:55.");
        }
    }
}
