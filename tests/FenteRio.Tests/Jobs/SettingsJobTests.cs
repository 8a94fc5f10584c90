/*
 * Signs a supervisor in on a phone registered through the app's own DataContext, then drives the
 * settings page and its view model. Choices are checked in the phone database and on the server.
 * Registration runs lookup, validate, register and confirm in that order, and the confirm step
 * uses the security code the server recorded for the device. The page saves without awaiting, so
 * tests poll by resetting Settings and calling InitSettingsContext until the stored value appears.
 * Changing the language changes process-wide culture and AppResources, so every test that does so
 * restores them in finally through RestoreLanguage.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Controls.RensaLio;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess;
using FenteRio.ViewModels;
using FenteRio.Views;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;
using Registration = FenteRio.Data.Models.RegistrationModel.Registration;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The settings page (SettingsMDView / SettingsMDViewModel) as the app opens it, signed in
    /// against the server stand-in.
    /// </summary>
    [Collection("Android host")]
    public class SettingsJobTests
    {
        /// <summary>
        /// Registers the phone for msmith (a supervisor) through the app's context, as the
        /// register pages do, makes the phone's settings and signs in with the password.
        /// </summary>
        private static async Task<LoginJobFixture> SupervisorSignedInAsync(string pDeviceID)
        {
            LoginJobFixture f = await LoginJobFixture.StartAsync();
            DataContext oContext = FenteRio.App.Context;
            // One Registration object is set on the context and passed to each of the four
            // registration calls that follow.
            var oRegistration = new Registration { cDeviceID = pDeviceID, cClientID = "DEMO01", cRegisterUserID = "msmith", isProduction = true, nAppType = 0, lIsUser = true, cAppVersion = FenteRio.App.AppVersion };
            oContext.Registration = oRegistration;
            // Each step must return ErrorCodes.Success before the next runs, so a failed setup
            // stops here instead of showing up later as a login failure.
            Assert.Equal(ErrorCodes.Success, (await oContext.DeviceLookup(oRegistration))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationValidate(oRegistration, "Super2026!", "0"))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegisterDevice(oRegistration, SendTokenTo.EMAIL, "Super2026!", "0"))._errorCode);
            // Confirmation needs the security code the server issued for this device, read from
            // the server state's device record by device ID.
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationConfirm(oRegistration, f.Server.State.Devices[pDeviceID].SecurityCode, "Super2026!", DeviceOSType.Android))._errorCode);
            // Loads the phone's settings from its database so the page opened later starts from
            // stored values.
            await oContext.InitSettingsContext();
            SignIn(f);
            return f;
        }

        private static void SignIn(LoginJobFixture f)
        {
            // The view model is built on the UI thread with the fixture's manager and the company
            // ID. A successful login navigates to the page named main, which NextPage must report.
            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { vm.cLoginId = "msmith"; vm.cPassword = "Super2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("main", f.NextPage());
        }

        /// <summary>The settings page comes on the screen and has loaded its choices.</summary>
        private static async Task<SettingsMDViewModel> Open(LoginJobFixture f, SettingsMDView pPage)
        {
            // The page's BindingContext is its view model. Appear raises the page's appearing so
            // that it starts loading its lists.
            SettingsMDViewModel vm = f.OnUi(() => (SettingsMDViewModel)pPage.BindingContext);
            PayJobTests.Appear(f, pPage);
            // The page counts as loaded once an auto-logout time is selected and neither the group
            // fetch nor the busy flag is still on.
            await PayJobTests.Until(f, () => vm.SelectedAutoLogOutTime != null && !vm.GetGroupWait && !vm.IsBusy);
            return vm;
        }

        [Fact]
        public async Task ChoicesAreKeptOnThePhoneAndTheServerAndTheHomePageOpensAfterTheNextLogin()
        {
            await using LoginJobFixture f = await SupervisorSignedInAsync("phoneSettings");
            // The head's ILocalize: the culture of the language the app sets.
            DependencyService.Register<global::CommonUI.Interface.ILocalize, FenteRio.Droid.Interface.Localize>();
            // The UI thread's cultures are saved before any language change so that finally can
            // put them back.
            CultureInfo[] aThread = f.OnUi(() => new[] { CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture });
            try
            {
            SettingsMDView page = f.OnUi(() => new SettingsMDView());
            SettingsMDViewModel vm = await Open(f, page);
            // The company's provisioning (time, HR) adds Time, My Company and Messages; msmith has no pay or benefits.
            Assert.Equal(new[] { AppResources.Home, AppResources.Time, AppResources.MyCompany, AppResources.MyTeam, AppResources.Messages }, vm.PageList.Select(p => p.Description));
            Assert.Equal(new[] { "en", "es", "fr" }, vm.LanguageList.Select(p => p.Code));
            Assert.Equal("en", vm.SelectedLanguage.Code);
            Assert.Equal(new[] { "Biweekly" }, vm.PayCycleList.Select(p => p.Description));

            // All four choices are made in one UI-thread call: the home page becomes My Team, the
            // language Spanish, the second employee display option, and the default team off.
            f.OnUi(() =>
            {
                vm.SelectedPage = vm.PageList.Single(p => p.Description == AppResources.MyTeam);
                vm.SelectedLanguage = vm.LanguageList.Single(p => p.Code == "es");
                vm.SelectedEmployeeDisplay = vm.EmployeeDisplayList[1];
                vm.lEnableDefaultTeam = false;
            });
            await Task.Delay(500);
            f.OnUi(() => vm.lEnableNotification = false);
            // The language is the app's culture: the Spanish strings answer.
            Assert.Equal("es", AppResources.Culture.Name);
            Assert.Equal("Inicio", AppResources.Home);
            // Notifications off: the server forgets the phone's notification token.
            await PayJobTests.Until(f, () => f.Server.State.Devices["phoneSettings"].NotificationToken == null);

            // Kept on the phone: the settings read back from its database.
            var kept = FenteRio.App.Context.Settings;
            // Polls up to 50 times at 100 ms, about five seconds, until the stored language reads
            // es. If it never does, the assertion below fails.
            for (int i = 0; i < 50 && kept.cLanguage != "es"; i++)
            {
                // The saves are not awaited by the page: read again until the last one is in.
                await Task.Delay(100);
                // A fresh Setting is assigned before reloading so that the check reads the
                // database, not the object the page changed in memory.
                FenteRio.App.Context.Settings = new FenteRio.Data.Models.SettingModel.Setting();
                await FenteRio.App.Context.InitSettingsContext();
                kept = FenteRio.App.Context.Settings;
            }
            // The My Team choice is stored as MobileKeyType.Manager, the display choice as index
            // 1, and both switches as false.
            Assert.Equal(new object[] { (int)MobileKeyType.Manager, "es", 1, false, false },
                new object[] { kept.nHomePageEnum, kept.cLanguage, kept.nEmployeeDisplayEnum, kept.lEnableNotification, kept.lEnableDefaultTeam });

            // The page shown again keeps the choices.
            PayJobTests.Appear(f, page);
            // On the second appearance only the group fetch and the busy flag are awaited, because
            // an auto-logout time is already selected.
            await PayJobTests.Until(f, () => !vm.GetGroupWait && !vm.IsBusy);
            Assert.Equal(new object[] { (int)MobileKeyType.Manager, "es" }, new object[] { vm.SelectedPage.ID, vm.SelectedLanguage.Code });

            // The next login opens the chosen home page.
            SignIn(f);
            // SetMainPage builds the root from the stored home page, and with My Team chosen that
            // root must be a SubNavigationView.
            f.OnUi(() => ((FenteRio.App)Application.Current).SetMainPage());
            Assert.IsType<global::CommonUI.Views.SubNavigationView>(f.OnUi(() => ((NavigationPage)FenteRio.App._MainPage).RootPage));
            }
            finally
            {
                // Runs even when an assertion fails, so later tests in the shared collection do
                // not start in Spanish.
                RestoreLanguage(f, aThread);
            }
        }

        /// <summary>The app's language back to none, and the UI thread's cultures as they were.</summary>
        internal static void RestoreLanguage(LoginJobFixture f, CultureInfo[] pThread)
        {
            // Clearing Language and AppResources.Culture sends resource lookups back to the
            // default strings. The cultures are reset on the UI thread, which is where they were
            // saved and changed.
            FenteRio.App.Language = "";
            AppResources.Culture = null;
            f.OnUi(() => { CultureInfo.CurrentCulture = pThread[0]; CultureInfo.CurrentUICulture = pThread[1]; });
        }

        [Fact]
        public async Task AChosenLanguageShowsThePagesInItAndEnglishAgainWhenChosenBack()
        {
            await using LoginJobFixture f = await SupervisorSignedInAsync("phoneLanguage");
            DependencyService.Register<global::CommonUI.Interface.ILocalize, FenteRio.Droid.Interface.Localize>();
            CultureInfo[] aThread = f.OnUi(() => new[] { CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture });
            try
            {
                SettingsMDViewModel vm = await Open(f, f.OnUi(() => new SettingsMDView()));
                // The page opened after the choice (its title and labels) and the dates the UI thread formats.
                async Task<string[]> Shown(string pCode)
                {
                    // Choosing the language and building a new page happen in one UI-thread call.
                    // The title, the first label and the month name for December are therefore
                    // read in the culture just set.
                    string[] aShown = f.OnUi(() =>
                    {
                        vm.SelectedLanguage = vm.LanguageList.Single(l => l.Code == pCode);
                        var page = new SettingsMDView();
                        // The first label is the first child of the StackLayout inside the page's
                        // ScrollView content. A different layout would break this chain of casts.
                        return new[] { page.Title, ((Label)((StackLayout)((ScrollView)page.Content).Content).Children[0]).Text, new DateTime(2026, 12, 14).ToString("MMMM") };
                    });
                    // The page does not await its save: it is read back before the next choice.
                    string cKept = null;
                    // Up to fifty reads 100 ms apart, stopping once the stored code matches. If it
                    // never matches, the loop simply ends and the shown strings are still
                    // returned.
                    for (int i = 0; i < 50 && cKept != pCode; i++)
                    {
                        await Task.Delay(100);
                        FenteRio.App.Context.Settings = new FenteRio.Data.Models.SettingModel.Setting();
                        await FenteRio.App.Context.InitSettingsContext();
                        cKept = FenteRio.App.Context.Settings.cLanguage;
                    }
                    return aShown;
                }
                Assert.Equal(new[] { "Configuración", "Página de inicio", "diciembre" }, await Shown("es"));
                Assert.Equal(new[] { "Paramètres", "Page d'accueil", "décembre" }, await Shown("fr"));
                // Ending on English leaves the app in its default language even before finally
                // runs.
                Assert.Equal(new[] { "Settings", "Home Page", "December" }, await Shown("en"));
            }
            finally
            {
                RestoreLanguage(f, aThread);
            }
        }

        [Fact]
        public async Task ThreeTapsWithinTwoSecondsUnlockTheBeaconAdmin()
        {
            await using LoginJobFixture f = await SupervisorSignedInAsync("phoneBeaconAdmin");
            // A view model without a page (null) is enough here, because only its command and the
            // message it sends are used.
            SettingsMDViewModel vm = f.OnUi(() => new SettingsMDViewModel(null));
            int nUnlocked = 0;
            object oSubscriber = new object();
            // Counts each BeaconAdminEnable message the view model sends. The subscriber object is
            // the key used to unsubscribe.
            MessagingCenter.Subscribe<SettingsMDViewModel>(oSubscriber, "BeaconAdminEnable", s => nUnlocked++);
            try
            {
                // Two taps, then a pause past the two seconds: the count starts again.
                f.OnUi(() => { vm.EnableBeaconAdminAction.Execute(null); vm.EnableBeaconAdminAction.Execute(null); });
                // 2.5 seconds is past the two-second window, so the next tap starts a new count.
                await Task.Delay(2500);
                f.OnUi(() => vm.EnableBeaconAdminAction.Execute(null));
                // After the pause this tap makes a count of one, so nothing is unlocked yet.
                Assert.Equal(0, f.OnUi(() => nUnlocked));
                f.OnUi(() => { vm.EnableBeaconAdminAction.Execute(null); vm.EnableBeaconAdminAction.Execute(null); });
                // Two more taps make three within the window, which unlocks exactly once.
                Assert.Equal(1, f.OnUi(() => nUnlocked));
            }
            finally
            {
                // Unsubscribing in finally stops the counter from reacting in later tests.
                MessagingCenter.Unsubscribe<SettingsMDViewModel>(oSubscriber, "BeaconAdminEnable");
            }
        }

        [Fact]
        public async Task TheDataCheckRefreshesTheDatabaseAndTheLogGoesToTheMailApp()
        {
            await using LoginJobFixture f = await SupervisorSignedInAsync("phoneSettingsLog");
            // A unique temp folder per run keeps other runs' log files out of the attachment list.
            string cLogs = Path.Combine(Path.GetTempPath(), "settings-log-" + Guid.NewGuid().ToString("N"));
            // The static logger is swapped for the test and put back in finally, because other
            // tests share it.
            INLog oLoggerBefore = DataContext.Logger;
            try
            {
                // The head's logger, as NorbeRo's InitializeNLog makes it, on a log folder of its own.
                Directory.CreateDirectory(Path.Combine(cLogs, "2026-12-13"));
                // One dated folder holds app.log, and the mail below must attach exactly that
                // file.
                File.WriteAllText(Path.Combine(cLogs, "2026-12-13", "app.log"), "log");
                DataContext.Logger = new NTLog { Context = FenteRio.App.Context };
                // Initialize points the logger at the test's folder, with the given assembly and
                // name for the head.
                DataContext.Logger.Initialize(typeof(NorbeRo.Droid.MainActivity).Assembly, "NorbeRo.Droid", cLogs);

                SettingsMDViewModel vm = f.OnUi(() => new SettingsMDViewModel(null));
                // RunContinuationsAsynchronously keeps the awaiting test from running inline on
                // the thread that sends the message.
                var shown = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                object oSubscriber = new object();
                MessagingCenter.Subscribe<SettingsMDViewModel, string>(oSubscriber, "RefreshDBMessage", (s, m) => shown.TrySetResult(m));
                f.OnUi(() => vm.RefreshDBAction.Execute(null));
                // Either the message arrives or the 20-second delay wins, and Assert.Same fails in
                // the second case.
                Assert.Same(shown.Task, await Task.WhenAny(shown.Task, Task.Delay(TimeSpan.FromSeconds(20))));
                // Unsubscribed as soon as the message is in, before the asserts that follow.
                MessagingCenter.Unsubscribe<SettingsMDViewModel, string>(oSubscriber, "RefreshDBMessage");
                Assert.Equal(AppResources.MsgDataIntegrityCheck, shown.Task.Result);

                // Counting the composed mails before the action tells this test's mail apart from
                // any composed earlier.
                int nBefore = Xamarin.Essentials.Email.Composed.Count;
                f.OnUi(() => vm.SendLogAction.Execute(null));
                await PayJobTests.Until(f, () => Xamarin.Essentials.Email.Composed.Count > nBefore);
                Xamarin.Essentials.EmailMessage oMail = Xamarin.Essentials.Email.Composed.Last();
                // The subject carries the company ID.
                Assert.Equal("Mobile Log file: DEMO01", oMail.Subject);
                Assert.Equal(new[] { "support@vendor.example" }, oMail.To);
                // The only attachment is the log file written above.
                Assert.Equal(new[] { "app.log" }, oMail.Attachments.Select(a => Path.GetFileName(a.FullPath)));
            }
            finally
            {
                DataContext.Logger = oLoggerBefore;
                try { Directory.Delete(cLogs, true); } catch { }
            }
        }

        [Fact]
        public async Task WithLoggingOnTheAppWritesALogThatSendLogMails()
        {
            await using LoginJobFixture f = await SupervisorSignedInAsync("phoneLoggingOn");
            string cLogs = Path.Combine(Path.GetTempPath(), "settings-log-" + Guid.NewGuid().ToString("N"));
            INLog oLoggerBefore = DataContext.Logger;
            try
            {
                // The head's logger, as FenteRio's InitializeNLog makes it, on a log folder of its own.
                DataContext.Logger = new NTLog { Context = FenteRio.App.Context };
                // The logger is initialized with the other head's assembly and name, still on its
                // own folder.
                DataContext.Logger.Initialize(typeof(FenteRio.Droid.MainActivity).Assembly, "FenteRio.Droid", cLogs);
                SettingsMDView page = f.OnUi(() => new SettingsMDView());
                SettingsMDViewModel vm = await Open(f, page);
                // Logging is switched on before the sign-in so that the sign-in is written to the
                // log.
                f.OnUi(() => vm.lEnableLogging = true);
                // The next sign-in is logged.
                SignIn(f);

                int nBefore = Xamarin.Essentials.Email.Composed.Count;
                f.OnUi(() => vm.SendLogAction.Execute(null));
                await PayJobTests.Until(f, () => Xamarin.Essentials.Email.Composed.Count > nBefore);
                // The single attachment must contain the login-attempt line for the supervisor,
                // which shows the log was written during this run.
                Assert.Contains("Login attempt: msmith", File.ReadAllText(Xamarin.Essentials.Email.Composed.Last().Attachments.Single().FullPath));
            }
            finally
            {
                // Puts the shared logger back and removes the test's log folder, ignoring a failed
                // delete.
                DataContext.Logger = oLoggerBefore;
                try { Directory.Delete(cLogs, true); } catch { }
            }
        }
    }
}
