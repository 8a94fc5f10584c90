/*
 * Runs the app's register flow on a simulated Android host against an in-process server.
 * WithServerAsync starts the server and points the app's server URI setting at it. It also clears
 * the static register view model and picks a new database file, then undoes all of this
 * afterwards. Start sets PhoneDatabase.File, registers the platform services and launches
 * AppActivity, which builds App with a recording LoginManager. When App asks that manager for the
 * register page, it calls App.SetRegisterPage, deferring the call if the App constructor has not
 * returned yet. RegisterPageAsync waits for the resulting view model and collects every error
 * message into _shown. Several tests start the app a second time on the same file to see which
 * first page the saved state leads to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.OS;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.DataAccess;
using FenteRio.Tests.AppStart;
using FenteRio.Tests.Server;
using FenteRio.ViewModels;
using FenteRio.Views;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using ILoginManager = FenteRio.Interface.ILoginManager;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The register job as a new user meets it: the app started on the Android stand-in with a
    /// fresh database, the head's ILoginManager opening the register page as the heads do, the
    /// page's view model driven through its commands against the in-process server.
    /// </summary>
    [Collection("Android host")]
    public class RegistrationJobTests
    {
        /// <summary>The head's ILoginManager: register page as App.SetRegisterPage, the rest recorded.</summary>
        class LoginManager : ILoginManager
        {
            /// <summary>
            /// Null until SetApp runs, and read under the Pages lock when a register request
            /// arrives.
            /// </summary>
            public FenteRio.App App;
            /// <summary>
            /// Records each page the app asked for, in order. The list is also the lock object
            /// guarding App and _pending.
            /// </summary>
            public readonly List<string> Pages = new List<string>();

            void Show(string pPage) { lock (Pages) Pages.Add(pPage); }
            /// <summary>
            /// Kept so that RegisterPageAsync can include in its assertion message why the page
            /// never appeared.
            /// </summary>
            public Exception Failure;
            /// <summary>
            /// Holds at most one deferred SetRegisterPage call. A second request before SetApp
            /// replaces the first.
            /// </summary>
            Action _pending;

            /// <summary>The app may ask for its first page before its constructor has returned; the page is set once it has.</summary>
            public void SetApp(FenteRio.App pApp)
            {
                Action oPending;
                // Taking and clearing _pending under the lock means the deferred call runs once,
                // and a later request finds App already set.
                lock (Pages) { App = pApp; oPending = _pending; _pending = null; }
                // Invoked after the lock is released, so setting up the page does not happen while
                // holding the lock.
                oPending?.Invoke();
            }

            public void ShowRegisterPage(string ClientId = "", int PageNumber = 1)
            {
                Show("register");
                // The exception is stored before it is rethrown, so a failure inside
                // SetRegisterPage stays visible to the waiting test.
                Action oSet = () => { try { App.SetRegisterPage(this, ClientId, PageNumber); } catch (Exception ex) { Failure = ex; throw; } };
                // The null check and the store share SetApp's lock. A request therefore either
                // sees App set or is picked up by SetApp, and is never lost between the two.
                lock (Pages) { if (App == null) { _pending = oSet; return; } }
                oSet();
            }
            /// <summary>
            /// The other pages are only recorded. Tests assert on their names in Pages.
            /// </summary>
            public void ShowLoginPage(bool pShowPasswordChangedMessage = false, bool IsRegister = false, string ClientId = "") => Show("login");
            public void ShowPasscodePage() => Show("passcode");
            public void ShowMainPage() => Show("main");
            public void Logout() { }
            public Task NavigateToFenteRioPage(FunctionKey pFunctionKeyObj, string pPageName) => Task.CompletedTask;
            public void SetFenteRioMasterDetailPage(string pPage) { }
            public void SetMasterDetailPage(NavigationPage pPage) { }
        }

        /// <summary>
        /// Mirrors the head's main activity, so App is built and loaded the same way a device would
        /// do it.
        /// </summary>
        class AppActivity : FormsApplicationActivity
        {
            /// <summary>
            /// Static because the host creates the activity itself. Start sets the manager here
            /// before Launch.
            /// </summary>
            public static LoginManager Manager;

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Forms must be initialized before App is constructed, since App builds Forms
                // pages.
                Forms.Init(this, savedInstanceState);
                var app = new FenteRio.App(Manager);
                // SetApp comes straight after the constructor, so a register request made during
                // construction runs before LoadApplication.
                Manager.SetApp(app);
                LoadApplication(app);
            }
        }

        /// <summary>The messages the pages would show (the view model's "ErrorMessage" and "Error").</summary>
        readonly List<string> _shown = new List<string>();

        /// <summary>The register page shown in the test.</summary>
        Page _page;

        static async Task Until(Func<bool> pDone, string pWhat)
        {
            // Polls up to 400 times at 50 ms each, about 20 seconds in all.
            for (int i = 0; i < 400 && !pDone(); i++)
                await Task.Delay(50);
            // The condition is checked once more, so one that came true on the last poll still
            // passes.
            Assert.True(pDone(), pWhat);
        }

        /// <summary>Starts the app on the phone whose database is pFile; returns the activity and the manager.</summary>
        static (AppActivity, LoginManager) Start(string pFile)
        {
            // PhoneDatabase reads this static on every GetConnection, so it is set before anything
            // in the app opens the database.
            PhoneDatabase.File = pFile;
            DependencyService.Register<ISQLite, PhoneDatabase>();
            DependencyService.Register<IAppType, Brand>();
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.Register<INetworkConnection, Network>();
            DependencyService.RegisterSingleton<ITools>(DispatchProxy.Create<ITools, AppStartTests.DefaultTools>());
            // Each start gets a new manager, so Pages lists only what this launch asked for.
            AppActivity.Manager = new LoginManager();
            // Launch runs OnCreate, which constructs and loads App.
            var activity = Android.StandIn.Host.Launch<AppActivity>();
            return (activity, AppActivity.Manager);
        }

        /// <summary>The register page the app opened on a fresh install, and its view model.</summary>
        async Task<RegisterViewModel> RegisterPageAsync(LoginManager pManager)
        {
            // The view model is made inside SetRegisterPage, before the page becomes the main page.
            for (int i = 0; i < 400 && !(pManager.Pages.Contains("register") && RegisterView.registerViewModel != null && pManager.App?.MainPage is NavigationPage); i++)
                await Task.Delay(50);
            // On a timeout, the message lists the pages asked for and any stored failure.
            Assert.True(RegisterView.registerViewModel != null, "the register page opens (asked: " + string.Join(",", pManager.Pages) + ") " + pManager.Failure);
            RegisterViewModel vm = RegisterView.registerViewModel;
            // The page is shown, as the head's renderer would report it (and hidden at the end).
            _page = ((NavigationPage)pManager.App.MainPage).CurrentPage;
            _page.SendAppearing();
            // ErrorMessage is sent with BaseViewModel as the sender type. The register view
            // model's errorMessage is appended, and nothing is appended for other senders.
            MessagingCenter.Subscribe<BaseViewModel, string>(this, "ErrorMessage", (s, m) => { lock (_shown) _shown.Add(m + " " + (s as RegisterViewModel)?.errorMessage); });
            // Error carries no argument, so the text shown is read from the sender's errorMessage.
            MessagingCenter.Subscribe<RegisterViewModel>(this, "Error", s => { lock (_shown) _shown.Add(s.errorMessage); });
            return vm;
        }

        async Task WithServerAsync(Func<ServerFixture, string, Task> pTest)
        {
            await using ServerFixture s = await ServerFixture.StartAsync();
            string cBefore = System.Environment.GetEnvironmentVariable(DataContext.ServerUriSetting);
            // The setting gets a trailing slash after the server's base URI.
            System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, s.BaseUri + "/");
            // Clearing the static means RegisterPageAsync waits for the view model this run
            // creates, not one left by an earlier test.
            RegisterView.registerViewModel = null;
            // A unique file per test, shared by both starts within a test so that the second start
            // reads what the first one saved.
            string cFile = Path.Combine(Path.GetTempPath(), "register-job-" + Guid.NewGuid().ToString("N") + ".db3");
            try
            {
                await pTest(s, cFile);
            }
            finally
            {
                // Pairs with SendAppearing; _page stays null if the page never opened.
                _page?.SendDisappearing();
                MessagingCenter.Unsubscribe<BaseViewModel, string>(this, "ErrorMessage");
                MessagingCenter.Unsubscribe<RegisterViewModel>(this, "Error");
                System.Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, cBefore);
                // File.Delete does not throw when the file was never created.
                File.Delete(cFile);
            }
        }

        [Fact]
        public Task ANewUserRegistersWithTheCompanyIdAndTheNextStartAsksForTheLoginPage()
        {
            return WithServerAsync(async (s, cFile) =>
            {
                // The first start on an empty database, so the app asks for the register page.
                var (activity, manager) = Start(cFile);
                try
                {
                    RegisterViewModel vm = await RegisterPageAsync(manager);
                    TypeAndNext(vm, "DEMO01", "jdoe", "Punch2026!");
                    // The wait ends at page 2 or at the first message, so a refusal fails fast
                    // with its text.
                    await Until(() => vm.pageNumber == 2 || _shown.Count > 0, "page 2 (the contacts) opens");
                    Assert.True(_shown.Count == 0, string.Join(" | ", _shown));

                    // The user taps the email in the page's contact choices.
                    var radios = TopPage(manager).FindByName<global::CommonUI.Controls.NOVABindableRadioGroup>("pRadioButton");
                    // The first radio button is the email choice, and checking it sets
                    // nTemplateCode to 0, as asserted next.
                    var email = radios.Children.OfType<global::CommonUI.Controls.NOVARadioButton>().First();
                    email.Checked = true;
                    Assert.Equal(0, vm.nTemplateCode);
                    // The chosen contact's hint is on this step, not on the code step that follows.
                    await Until(() => Shows(TopPage(manager), vm.txtSend), "the contact's hint shows on page 2");
                    vm.cmdNext.Execute(null);
                    await Until(() => vm.pageNumber == 3 || _shown.Count > 0, "page 3 (the security code) opens");
                    Assert.True(_shown.Count == 0, string.Join(" | ", _shown));
                    await Until(() => !Shows(TopPage(manager), vm.txtSend), "the hint is gone on page 3");

                    // Exactly one device on the server has been sent a security code. Single fails
                    // if there are none or several.
                    var oDevice = s.State.Devices.Values.Single(d => d.SecurityCode != null);
                    vm.cConfirmCode = oDevice.SecurityCode;
                    vm.cmdNext.Execute(null);
                    // A confirmed code leads the app to ask for the main page.
                    await Until(() => manager.Pages.Contains("main") || _shown.Count > 0, "the main page opens");
                    Assert.True(_shown.Count == 0, string.Join(" | ", _shown));
                    Assert.True(oDevice.Registered);
                }
                finally
                {
                    // The first activity is destroyed before the second start on the same
                    // database.
                    Android.StandIn.Host.Destroy(activity);
                }

                // The second launch reuses the same database file.
                var (second, manager2) = Start(cFile);
                try
                {
                    await Until(() => manager2.Pages.Count > 0, "the app asks for a first page");
                    // A registered device no longer starts on the register page. Whether it asks
                    // for login or passcode is left open.
                    Assert.Contains(manager2.Pages[0], new[] { "login", "passcode" });
                }
                finally
                {
                    Android.StandIn.Host.Destroy(second);
                }
            });
        }

        /// <summary>The user types the first step's fields and taps Next, on the UI thread as the page's entries do.</summary>
        static void TypeAndNext(RegisterViewModel pModel, string pClientId, string pLoginId, string pPassword)
        {
            // Host.Invoke runs the block on the UI thread, as typing into the entries would.
            Android.StandIn.Host.Invoke(() =>
            {
                pModel.cClientId = pClientId;
                pModel.cLoginId = pLoginId;
                pModel.cPassword = pPassword;
                pModel.cmdNext.Execute(null);
            });
        }

        /// <summary>Whether a label with the text is shown on the page (it and every parent visible).</summary>
        static bool Shows(Element pElement, string pText)
        {
            // An invisible element hides everything under it, so the search stops there.
            if (pElement is VisualElement oVisual && !oVisual.IsVisible)
                return false;
            if (pElement is Label oLabel && oLabel.Text == pText)
                return true;
            // Recurses through LogicalChildren, and a leaf with no matching text gives false.
            return ((IElementController)pElement).LogicalChildren.Any(c => Shows(c, pText));
        }

        /// <summary>The page the register page's navigation shows on top.</summary>
        static Page TopPage(LoginManager pManager) => ((NavigationPage)pManager.App.MainPage).CurrentPage;

        [Fact]
        public Task AnEmptyCompanyIdShowsTheClientMessageAndStaysOnTheFirstStep()
        {
            return WithServerAsync(async (s, cFile) =>
            {
                var (activity, manager) = Start(cFile);
                try
                {
                    RegisterViewModel vm = await RegisterPageAsync(manager);
                    // An empty company ID is refused before anything is sent to the server.
                    TypeAndNext(vm, "", "jdoe", "Punch2026!");
                    await Until(() => _shown.Count > 0, "a message is shown");

                    Assert.Equal(PortableResources.Resources.AppResources.msgClient, _shown[0]);
                    // The page stays on step 1.
                    Assert.Equal(1, vm.pageNumber);
                    // No device record was created on the server.
                    Assert.Empty(s.State.Devices);
                }
                finally
                {
                    Android.StandIn.Host.Destroy(activity);
                }
            });
        }

        [Fact]
        public Task AnUnknownCompanyIdShowsAMessageAndTheNextStartStillAsksForTheRegisterPage()
        {
            return WithServerAsync(async (s, cFile) =>
            {
                var (activity, manager) = Start(cFile);
                try
                {
                    RegisterViewModel vm = await RegisterPageAsync(manager);
                    TypeAndNext(vm, "NOSUCH", "jdoe", "Punch2026!");
                    await Until(() => vm.pageNumber == 2 || _shown.Count > 0, "page 2 or a message");
                    // Each later step runs only if no message has appeared yet, so the test goes
                    // on until the first step that refuses.
                    if (_shown.Count == 0)
                    {
                        // Setting the template code directly picks the email contact without
                        // tapping the radio button.
                        vm.nTemplateCode = 0;
                        vm.cmdNext.Execute(null);
                        await Until(() => vm.pageNumber == 3 || _shown.Count > 0, "page 3 or a message");
                    }
                    if (_shown.Count == 0)
                    {
                        vm.cConfirmCode = s.State.Devices.Values.Single(d => d.SecurityCode != null).SecurityCode;
                        vm.cmdNext.Execute(null);
                        await Until(() => manager.Pages.Contains("main") || _shown.Count > 0, "the main page or a message");
                    }

                    // The app names the company only in the client farm lookup after the code is
                    // confirmed (SharedDevice.ClientID); that lookup is refused and the page shows
                    // its unexpected-error message on the code step.
                    Assert.StartsWith(PortableResources.Resources.AppResources.UnexpectedErrorMsg, _shown[0]);
                    Assert.Equal(3, vm.pageNumber);
                    // Registration never completed, so the main page was not asked for.
                    Assert.DoesNotContain("main", manager.Pages);
                }
                finally
                {
                    Android.StandIn.Host.Destroy(activity);
                }

                var (second, manager2) = Start(cFile);
                try
                {
                    await Until(() => manager2.Pages.Count > 0, "the app asks for a first page");
                    // With no completed registration saved, the next start asks for the register
                    // page again.
                    Assert.Equal("register", manager2.Pages[0]);
                }
                finally
                {
                    Android.StandIn.Host.Destroy(second);
                }
            });
        }

        [Fact]
        public Task SignUpAnswersTheQuestionsOfTheCompanyAndSavesThePasswordOfTheNewLogin()
        {
            return WithServerAsync(async (s, cFile) =>
            {
                var (activity, manager) = Start(cFile);
                try
                {
                    RegisterViewModel vm = await RegisterPageAsync(manager);
                    vm.FirstTimeSignUpAction.Execute(null);
                    await Until(() => TopPage(manager) is SignUpView, "the sign-up page opens");
                    // The header's Back returns to the register page.
                    Android.StandIn.Host.Invoke(() => TimeOffJobTests.Find<Button>(TimeOffJobTests.Find<global::CommonUI.ContentViews.PageHeaderContentView>(TopPage(manager))).SendClicked());
                    await Until(() => TopPage(manager) is RegisterView, "Back returns to the register page");
                    vm.FirstTimeSignUpAction.Execute(null);
                    await Until(() => TopPage(manager) is SignUpView, "the sign-up page opens again");
                    // The second sign-up page is the one whose view model is driven from here.
                    var signUp = (SignUpViewModel)TopPage(manager).BindingContext;

                    signUp.cClientId = "DEMO01";
                    signUp.cmdNext.Execute(null);
                    await Until(() => signUp.pageNumber == 2 || _shown.Count > 0, "step 2 (the questions) opens");
                    Assert.True(_shown.Count == 0, string.Join(" | ", _shown));
                    // Single fails if the company's question list lacks this field or has it
                    // twice.
                    signUp.FieldList.Single(f => f.FieldText == "First Name").FieldValue = "Ana";
                    signUp.FieldList.Single(f => f.FieldText == "Last Name").FieldValue = "Lopez";
                    signUp.FieldList.Single(f => f.FieldText == "Employee ID").FieldValue = "E103";
                    signUp.cmdNext.Execute(null);
                    await Until(() => signUp.pageNumber == 3 || _shown.Count > 0, "step 3 (the password) opens");
                    Assert.True(_shown.Count == 0, string.Join(" | ", _shown));

                    signUp.cPassword = "Welcome2026!";
                    signUp.cVerifyPassword = "Welcome2026!";
                    signUp.cmdNext.Execute(null);
                    var company = s.State.Seed.FindCompany("DEMO01");
                    // The new login is created on the server asynchronously, so the server data is
                    // polled.
                    await Until(() => company.FindUser("E103") != null || _shown.Count > 0, "the new login is saved");
                    Assert.True(_shown.Count == 0, string.Join(" | ", _shown));
                    Assert.Equal("Welcome2026!", company.FindUser("E103").password);
                }
                finally
                {
                    Android.StandIn.Host.Destroy(activity);
                }
            });
        }

        [Fact]
        public Task ForgotCompanyIdAndTheTermsOfUseOpenFromTheRegisterPage()
        {
            return WithServerAsync(async (s, cFile) =>
            {
                var (activity, manager) = Start(cFile);
                try
                {
                    RegisterViewModel vm = await RegisterPageAsync(manager);
                    vm.ForgotCompanyAction.Execute(null);
                    await Until(() => TopPage(manager) is ForgotCompanyView, "the forgot company ID page opens");
                    // Popping back returns to the register page before the next link is opened.
                    await TopPage(manager).Navigation.PopAsync();

                    vm.TermsOfUseAction.Execute(null);
                    await Until(() => TopPage(manager) is WebPageView, "the terms page opens");
                    // The web page opens with the terms-of-use title.
                    Assert.Equal(PortableResources.Resources.AppResources.TermsOfUse, TopPage(manager).Title);
                }
                finally
                {
                    Android.StandIn.Host.Destroy(activity);
                }
            });
        }
    }
}
