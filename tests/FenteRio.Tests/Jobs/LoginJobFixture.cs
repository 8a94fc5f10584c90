using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.DataAccess;
using FenteRio.Tests.Server;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Environment = System.Environment;
using ILoginManager = FenteRio.Interface.ILoginManager;
using Registration = FenteRio.Data.Models.RegistrationModel.Registration;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The app started on the Android stand-in against the server stand-in (FENTERIO_SERVER_URI),
    /// as the heads start it: Forms.Init, then LoadApplication(new App(loginManager)). The test's
    /// login manager records the pages the app asks the head for; the app's error messages
    /// ("ErrorMessage" on the MessagingCenter) are recorded too.
    /// </summary>
    public sealed class LoginJobFixture : IAsyncDisposable
    {
        /// <summary>The head's side of ILoginManager: each page the app asks for, in order.</summary>
        public class LoginManager : ILoginManager
        {
            public readonly BlockingCollection<string> Pages = new BlockingCollection<string>();

            public void ShowRegisterPage(string ClientId = "", int PageNumber = 1) => Pages.Add("register");
            public void ShowLoginPage(bool pShowPasswordChangedMessage = false, bool IsRegister = false, string ClientId = "") => Pages.Add("login");
            public void ShowPasscodePage() => Pages.Add("passcode");
            public void ShowMainPage() => Pages.Add("main");
            /// <summary>As the heads do: the app sets its logout page; the page it chose is recorded.</summary>
            public void Logout()
            {
                FenteRio.App oApp = (FenteRio.App)Xamarin.Forms.Application.Current;
                oApp.SetLogoutPage(this);
                Pages.Add("logout to " + ((NavigationPage)oApp.MainPage).RootPage.GetType().Name);
            }
            public Task NavigateToFenteRioPage(FunctionKey pFunctionKeyObj, string pPageName) => Task.CompletedTask;
            public void SetFenteRioMasterDetailPage(string pPage) { }
            public void SetMasterDetailPage(NavigationPage pPage) { }
        }

        class AppActivity : FormsApplicationActivity
        {
            public static LoginManager Manager;
            public FenteRio.App App;

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                Forms.Init(this, savedInstanceState);
                App = new FenteRio.App(Manager);
                LoadApplication(App);
            }
        }

        /// <summary>
        /// The head's ITouchID: a fingerprint reader when Present is set; a recognised finger sets
        /// CommonUI.App.TouchIDStatus to 2, as the head's fingerprint callback does.
        /// </summary>
        public class TouchID : FenteRio.Interface.ITouchID
        {
            public static bool Present;
            public bool HasTouchDevice() => Present;
            public Task<bool> AuthenticateUser()
            {
                global::CommonUI.App.TouchIDStatus = 2;
                return Task.FromResult(true);
            }
            public Task ShowDialog() => Task.CompletedTask;
            public BiometricsType BiometricsType() => FenteRio.Data.Enumerations.BiometricsType.TouchID;
            public void TouchIDSetListen(bool IsListen) { }
        }

        /// <summary>
        /// The head's ITools with every member left at its default. It counts the beacon set-ups
        /// (App.InitializeBeacon) of an employee still running: each writes "EmployeeKeyType"
        /// at once and ends with SetBeaconScan, 3 s and some server calls later.
        /// </summary>
        public class DefaultTools : DispatchProxy
        {
            public static int BeaconSetUps;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == "SetAutoPostPunchInformation" && (string)args[0] == "EmployeeKeyType" && FenteRio.App.Context?.Access?.Employee != null)
                    System.Threading.Interlocked.Increment(ref BeaconSetUps);
                if (targetMethod.Name == "SetBeaconScan")
                    System.Threading.Interlocked.Decrement(ref BeaconSetUps);
                Type cType = targetMethod.ReturnType;
                if (cType == typeof(Task))
                    return Task.CompletedTask;
                if (cType == typeof(Task<bool>))
                    return Task.FromResult(false);
                return cType.IsValueType && cType != typeof(void) ? Activator.CreateInstance(cType) : null;
            }
        }

        public ServerFixture Server { get; private set; }
        public LoginManager Manager { get; private set; }
        public readonly BlockingCollection<string> Errors = new BlockingCollection<string>();
        private Activity _activity;
        private string _cUriBefore;
        private string _cDbFile;
        private readonly object _subscriber = new object();

        public static async Task<LoginJobFixture> StartAsync()
        {
            LoginJobFixture f = new LoginJobFixture();
            f.Server = await ServerFixture.StartAsync();
            f._cUriBefore = Environment.GetEnvironmentVariable(DataContext.ServerUriSetting);
            Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, f.Server.BaseUri + "/");
            f._cDbFile = Path.Combine(Path.GetTempPath(), "login-job-" + Guid.NewGuid().ToString("N") + ".db3");
            PhoneDatabase.File = f._cDbFile;
            DependencyService.Register<ISQLite, PhoneDatabase>();
            DependencyService.Register<IAppType, Brand>();
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.RegisterSingleton<INetworkConnection>(new Network());
            DependencyService.RegisterSingleton<ITools>(DispatchProxy.Create<ITools, DefaultTools>());
            DependencyService.Register<FenteRio.Interface.ITouchID, TouchID>();
            TouchID.Present = false;
            DefaultTools.BeaconSetUps = 0;
            f.Manager = AppActivity.Manager = new LoginManager();
            f._activity = Android.StandIn.Host.Launch<AppActivity>();
            MessagingCenter.Subscribe<BaseViewModel, string>(f._subscriber, "ErrorMessage", (s, m) => f.Errors.Add(m));
            Assert.Equal("register", f.NextPage());
            return f;
        }

        /// <summary>The app is closed and started again on the same phone (same database).</summary>
        public void Restart()
        {
            Android.StandIn.Host.Destroy(_activity);
            _activity = Android.StandIn.Host.Launch<AppActivity>();
        }

        /// <summary>The next page the app asks the head for (20 s at most).</summary>
        public string NextPage()
        {
            Assert.True(Manager.Pages.TryTake(out string cPage, TimeSpan.FromSeconds(20)), "no page was asked for");
            return cPage;
        }

        /// <summary>The next error message the app shows (20 s at most).</summary>
        public string NextError()
        {
            Assert.True(Errors.TryTake(out string cMessage, TimeSpan.FromSeconds(20)), "no message was shown");
            return cMessage;
        }

        /// <summary>Runs an action of a view model on the UI thread, as a tap does.</summary>
        public void OnUi(Action pAction)
        {
            Android.StandIn.Host.Invoke(pAction);
        }

        public T OnUi<T>(Func<T> pFunc)
        {
            return Android.StandIn.Host.Invoke(pFunc);
        }

        /// <summary>VisualElement.IsPlatformEnabled, which the platform sets when it draws a page.</summary>
        internal static readonly PropertyInfo IsPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        /// <summary>The page comes on the screen, as the host draws it: platform-enabled, then Appearing.</summary>
        public void Draw(Page pPage)
        {
            OnUi(() => { IsPlatformEnabled.SetValue(pPage, true); pPage.SendAppearing(); });
        }

        /// <summary>The page on top of the app's main navigation.</summary>
        public Page Top()
        {
            return OnUi(() => FenteRio.App._MainPage.Navigation.NavigationStack.Last());
        }

        /// <summary>
        /// Registers this phone for jdoe (or another login) of DEMO01 through the app's context, as
        /// the register pages do (lookup, validate, register, confirm), and keeps the registration.
        /// </summary>
        public async Task RegisterAsync(string pDeviceID, string pLogin = "jdoe", string pPassword = "Punch2026!", bool pIsUser = false, string pClientId = "DEMO01")
        {
            DataContext oContext = FenteRio.App.Context;
            var oRegistration = new Registration { cDeviceID = pDeviceID, cClientID = pClientId, cRegisterUserID = pLogin, isProduction = true, nAppType = 0, lIsUser = pIsUser, cAppVersion = FenteRio.App.AppVersion };
            oContext.Registration = oRegistration;
            Assert.Equal(ErrorCodes.Success, (await oContext.DeviceLookup(oRegistration))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationValidate(oRegistration, pPassword, "0"))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegisterDevice(oRegistration, SendTokenTo.EMAIL, pPassword, "0"))._errorCode);
            string cCode = Server.State.Devices[pDeviceID].SecurityCode;
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationConfirm(oRegistration, cCode, pPassword, DeviceOSType.Android))._errorCode);
        }

        public async ValueTask DisposeAsync()
        {
            MessagingCenter.Unsubscribe<BaseViewModel, string>(_subscriber, "ErrorMessage");
            // A main page shown starts the beacon set-up (App.InitializeBeacon), which works on
            // App.Context and the registered ITools: let it end before the next app replaces them.
            for (int i = 0; i < 300 && DefaultTools.BeaconSetUps > 0; i++)
                await Task.Delay(50);
            FenteRio.App._MainPage = null;
            try { Android.StandIn.Host.Destroy(_activity); } catch { }
            Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, _cUriBefore);
            await Server.DisposeAsync();
            SQLiteAsyncConnection.ResetPool();
            try { File.Delete(_cDbFile); } catch { }
        }
    }
}
