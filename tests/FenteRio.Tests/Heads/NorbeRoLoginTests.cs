using System;
using System.IO;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess;
using FenteRio.Tests.Server;
using FenteRio.ViewModels;
using FenteRio.Views;
using SQLite;
using Xamarin.Forms;
using Xunit;
using Environment = System.Environment;
using Registration = FenteRio.Data.Models.RegistrationModel.Registration;

namespace FenteRio.Tests.Heads
{
    /// <summary>The NorbeRo head registers the phone and logs in against the server stand-in, as FenteRio.Droid does.</summary>
    [Collection("Android host")]
    public class NorbeRoLoginTests
    {
        static async Task<Page> PageShown<T>() where T : Page
        {
            Page cShown = HeadStartTests.ShownPage();
            for (int i = 0; i < 200 && !(cShown is T); i++)
            {
                await Task.Delay(100);
                cShown = HeadStartTests.ShownPage();
            }
            return cShown;
        }

        [Fact]
        public async Task NorbeRoRegistersThePhoneLogsInAndAfterARestartOffersTheLogin()
        {
            string cHome = Environment.GetEnvironmentVariable("HOME");
            string cUriBefore = Environment.GetEnvironmentVariable(DataContext.ServerUriSetting);
            string cFresh = Path.Combine(Path.GetTempPath(), "head-norbero-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(cFresh, "Documents"));
            await using ServerFixture server = await ServerFixture.StartAsync();
            Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, server.BaseUri + "/");
            Environment.SetEnvironmentVariable("HOME", cFresh);
            var head = typeof(NorbeRo.Droid.MainActivity).Assembly;
            // A fresh install: no preferences, and no beacon scan of the head's service left over.
            Android.StandIn.Host.ClearPreferences();
            Jobs.BeaconHead.EndServices();
            NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager = null;
            HeadStartTests.RegisterHeadServices(head);
            var activity = Android.StandIn.Host.LaunchMain(head);
            try
            {
                Assert.IsType<RegisterView>(await PageShown<RegisterView>());

                // The register pages' calls: lookup, validate, register, the code sent, confirm.
                DataContext oContext = FenteRio.App.Context;
                var oRegistration = new Registration { cDeviceID = "phoneNorbeRo", cClientID = "DEMO01", cRegisterUserID = "jdoe", isProduction = true, nAppType = 0, lIsUser = false, cAppVersion = FenteRio.App.AppVersion };
                oContext.Registration = oRegistration;
                Assert.Equal(ErrorCodes.Success, (await oContext.DeviceLookup(oRegistration))._errorCode);
                Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationValidate(oRegistration, "Punch2026!", "0"))._errorCode);
                Assert.Equal(ErrorCodes.Success, (await oContext.RegisterDevice(oRegistration, SendTokenTo.EMAIL, "Punch2026!", "0"))._errorCode);
                Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationConfirm(oRegistration, server.State.Devices["phoneNorbeRo"].SecurityCode, "Punch2026!", DeviceOSType.Android))._errorCode);

                // The login page with the head as its login manager: the head shows the home page.
                var login = Android.StandIn.Host.Invoke(() => new LoginViewModel(null, (FenteRio.Interface.ILoginManager)activity, false, false, "DEMO01"));
                Android.StandIn.Host.Invoke(() => { login.cPassword = "Punch2026!"; login.LoginAction.Execute(null); });
                Page cHome0 = HeadStartTests.ShownPage();
                for (int i = 0; i < 200 && HeadStartTests.ShownPage() == cHome0; i++)
                    await Task.Delay(100);
                // The company's provisioning has the time product (dorneniaEnabled): the head opens the
                // WFM home page the settings choose (none yet: Messages).
                Assert.Equal(PortableResources.Resources.AppResources.Messages, HeadStartTests.ShownPage().Title);
                // The home page starts the beacon set-up (App.InitializeBeacon), which works on
                // App.Context and ends some 6 s later with the head's service scanning: let it end
                // before the restart replaces the context.
                for (int i = 0; i < 300 && NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager?.IsScanning != true; i++)
                    await Task.Delay(100);
                Assert.True(NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager?.IsScanning, "the head scans for beacons");

                // Started again on the same phone: registered, it asks jdoe to log in.
                Android.StandIn.Host.Destroy(activity);
                activity = Android.StandIn.Host.LaunchMain(head);
                LoginView again = Assert.IsType<LoginView>(await PageShown<LoginView>());
                Assert.Equal("jdoe", ((LoginViewModel)again.BindingContext).cLoginId);
            }
            finally
            {
                Android.StandIn.Host.Destroy(activity);
                // The service ends with the beacon scan the sign-in started; the settings kept
                // would start it again: they are wiped.
                Jobs.BeaconHead.EndServices();
                Android.StandIn.Host.ClearPreferences();
                Environment.SetEnvironmentVariable("HOME", cHome);
                Environment.SetEnvironmentVariable(DataContext.ServerUriSetting, cUriBefore);
                DataContext.Logger = null;
                SQLiteAsyncConnection.ResetPool();
                try { Directory.Delete(cFresh, true); } catch { }
            }
        }
    }
}
