/*
 * Starts the app the way a head's launcher activity does and reports which page it first asks the
 * login manager for. FirstPageAsked registers the services the heads would give (database file,
 * brand, localization and an ITools that answers defaults), then launches AppActivity on the
 * Android host. LoginManager records the first Show* call in a TaskCompletionSource, which the
 * test awaits for up to 20 seconds. The activity is always destroyed and the database file deleted
 * afterwards. An empty database leads to the register page, and a database holding a registration
 * row for the current app version leads to the login page.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using CommonUI.Interface;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.DataAccess;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using ILoginManager = FenteRio.Interface.ILoginManager;

namespace FenteRio.Tests.AppStart
{
    /// <summary>
    /// The app started on the Android stand-in: the launcher activity does what the heads'
    /// MainActivity does (Forms.Init, then LoadApplication(new App(this))), with the services the
    /// heads register for it given by the test.
    /// </summary>
    [Collection("Android host")]
    public class AppStartTests
    {
        /// <summary>The head's side of ILoginManager: which page the app asked for first.</summary>
        class LoginManager : ILoginManager
        {
            /// <summary>
            /// RunContinuationsAsynchronously keeps the awaiting test code from running inline on
            /// whatever thread the app calls Show* from.
            /// </summary>
            public readonly TaskCompletionSource<string> FirstPage = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

            /// <summary>
            /// TrySetResult keeps only the first page asked for; later navigations return false
            /// instead of throwing or overwriting it.
            /// </summary>
            public void ShowRegisterPage(string ClientId = "", int PageNumber = 1) => FirstPage.TrySetResult("register");
            public void ShowLoginPage(bool pShowPasswordChangedMessage = false, bool IsRegister = false, string ClientId = "") => FirstPage.TrySetResult("login");
            public void ShowPasscodePage() => FirstPage.TrySetResult("passcode");
            public void ShowMainPage() => FirstPage.TrySetResult("main");
            public void Logout() { }
            public Task NavigateToFenteRioPage(FunctionKey pFunctionKeyObj, string pPageName) => Task.CompletedTask;
            public void SetFenteRioMasterDetailPage(string pPage) { }
            public void SetMasterDetailPage(NavigationPage pPage) { }
        }

        /// <summary>
        /// The host builds the activity itself from the type, with no constructor arguments, so the
        /// login manager reaches it through the static Manager field, which has to be set before
        /// Launch.
        /// </summary>
        class AppActivity : FormsApplicationActivity
        {
            public static LoginManager Manager;
            public FenteRio.App App;

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Forms.Init must come before new App, since the app builds Forms pages, and
                // LoadApplication is what makes it Application.Current.
                Forms.Init(this, savedInstanceState);
                App = new FenteRio.App(Manager);
                LoadApplication(App);
            }
        }

        /// <summary>The head's ITools with every member left at its default (location mode off).</summary>
        public class DefaultTools : DispatchProxy
        {
            /// <summary>
            /// Every ITools call lands here. A plain Task gets a completed task, a value type gets
            /// its default (a bool member returns false, an int 0), and void or any reference type
            /// gets null.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                Type cType = targetMethod.ReturnType;
                if (cType == typeof(Task))
                    return Task.CompletedTask;
                return cType.IsValueType && cType != typeof(void) ? Activator.CreateInstance(cType) : null;
            }
        }

        /// <summary>
        /// Starts the app on a phone whose database is the given file and returns the page it
        /// asks the head for first.
        /// </summary>
        static async Task<string> FirstPageAsked(string pDatabaseFile)
        {
            // DependencyService creates PhoneDatabase itself through its parameterless
            // constructor, so the file path is handed over through the static field before
            // registration.
            PhoneDatabase.File = pDatabaseFile;
            DependencyService.Register<ISQLite, PhoneDatabase>();
            DependencyService.Register<IAppType, Brand>();
            DependencyService.Register<ILocalize, Localize>();
            // The proxy instance cannot be built by DependencyService, so it is registered as a
            // ready-made singleton.
            DependencyService.RegisterSingleton<ITools>(DispatchProxy.Create<ITools, DefaultTools>());
            AppActivity.Manager = new LoginManager();

            var activity = Android.StandIn.Host.Launch<AppActivity>();
            try
            {
                // Before any page request, the launched app must be the current application and
                // show the login modal page.
                Assert.Same(activity.App, Xamarin.Forms.Application.Current);
                Assert.IsType<LoginModalPage>(activity.App.MainPage);
                // If the app never asks for a page, the 20-second delay wins the race, and the
                // next assertion fails instead of the test hanging.
                var first = await Task.WhenAny(AppActivity.Manager.FirstPage.Task, Task.Delay(TimeSpan.FromSeconds(20)));
                Assert.Same(AppActivity.Manager.FirstPage.Task, first);
                return await AppActivity.Manager.FirstPage.Task;
            }
            finally
            {
                // Runs even when an assertion fails, so the next test in the collection gets a new
                // activity and a new database file.
                Android.StandIn.Host.Destroy(activity);
                File.Delete(pDatabaseFile);
            }
        }

        /// <summary>
        /// The "N" Guid format gives 32 hex digits with no dashes, for example app-start-&lt;32
        /// hex&gt;.db3, so no two calls share a database.
        /// </summary>
        static string NewDatabaseFile() => Path.Combine(Path.GetTempPath(), "app-start-" + Guid.NewGuid().ToString("N") + ".db3");

        [Fact]
        public async Task OnAFreshInstallTheAppAsksForTheRegisterPage()
        {
            Assert.Equal("register", await FirstPageAsked(NewDatabaseFile()));
        }

        [Fact]
        public async Task ARegisteredPhoneThatSignsInWithItsPasswordAsksForTheLoginPage()
        {
            string cFile = NewDatabaseFile();
            // The connection is disposed before FirstPageAsked opens the same file. The one row
            // carries the app's current AppVersion and lIsUser false, the case that leads to the
            // login page.
            using (var db = new SQLiteConnection(cFile))
            {
                db.CreateTable<FenteRio.Data.Models.Base.RegistrationModel.Registration>();
                db.Insert(new FenteRio.Data.Models.Base.RegistrationModel.Registration { cAppVersion = FenteRio.App.AppVersion, cClientID = "ACME", cRegisterUserID = "jdoe", cDeviceID = "phone-1", lIsUser = false });
            }
            Assert.Equal("login", await FirstPageAsked(cFile));
        }
    }
}
