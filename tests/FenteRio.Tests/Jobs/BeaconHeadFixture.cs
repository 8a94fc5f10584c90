using System;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using Android.StandIn;
using CommonUI.Interface;
using FenteRio.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// A head (FenteRio.Droid or NorbeRo.Droid) with its beacon and background parts: its ITools, its
    /// GeofenceService (whose state is static, as in the heads) and its LocalNotificationManager.
    /// </summary>
    public sealed class BeaconHead
    {
        public readonly Type Service;
        public readonly Type Tools;
        public readonly Type Notifications;

        BeaconHead(Type pService, Type pTools, Type pNotifications)
        {
            Service = pService;
            Tools = pTools;
            Notifications = pNotifications;
        }

        public static BeaconHead Of(string pName) => pName == "NorbeRo"
            ? new BeaconHead(typeof(NorbeRo.Droid.PluginsHelp.GeofenceService), typeof(NorbeRo.Droid.Interface.Tools), typeof(NorbeRo.Droid.LocalNotificationManager))
            : new BeaconHead(typeof(FenteRio.Droid.PluginsHelp.GeofenceService), typeof(FenteRio.Droid.Interface.Tools), typeof(FenteRio.Droid.LocalNotificationManager));

        /// <summary>A static field of the head's GeofenceService.</summary>
        public T Get<T>(string pField) => (T)Service.GetField(pField, BindingFlags.Public | BindingFlags.Static).GetValue(null);
        public void Set(string pField, object pValue) => Service.GetField(pField, BindingFlags.Public | BindingFlags.Static).SetValue(null, pValue);

        public Com.Syveza.Sdk.Android.Ble.Manager.IProximityManager ProximityManager => Get<Com.Syveza.Sdk.Android.Ble.Manager.IProximityManager>("proximityManager");
        public Android.App.Service Self => Get<Android.App.Service>("self");
        public Android.Locations.Location LastKnownLocation => Get<Android.Locations.Location>("LastKnownLocation");

        internal static async Task Until(Func<bool> pDone, string pWhat, int pSeconds = 30, Func<string> pState = null)
        {
            for (int i = 0; i < pSeconds * 10 && !pDone(); i++)
                await Task.Delay(100);
            Assert.True(pDone(), pWhat + (pState == null ? "" : " (" + pState() + ")"));
        }

        string _storage;

        /// <summary>
        /// jdoe registered and signed in on a phone whose head runs its GeofenceService (started as
        /// MainActivity starts it); the main page set as MainActivity.ShowMainPage sets it, which
        /// hands the beacon settings to the head (App.InitializeBeacon) and starts the scan. The
        /// head's activity is in the foreground (MainActivity.OnResume).
        /// </summary>
        public async Task<LoginJobFixture> SignedInAsync(string pDevice, string pBeacons)
        {
            // A fresh install: no preferences, and the head's service state of an earlier run gone.
            Android.StandIn.Host.ClearPreferences();
            EndServices();
            Beacons.InRange = Beacons.Parse(pBeacons);
            Set("proximityManager", null);
            Get<System.Collections.IList>("AllBeaconsNearBy").Clear();
            Set("LastKnownLocation", null);
            Set("ScanBeaconStatus", 0);
            Set("IsShowMessageAlertBusy", false);
            Set("IsUpdateBeaconSetting", false);
            Notifications.GetField("IsBusy", BindingFlags.Public | BindingFlags.Static).SetValue(null, false);
            _storage = Android.StandIn.Host.StorageRoot;
            Android.StandIn.Host.StorageRoot = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "beacon-job-" + Guid.NewGuid().ToString("N"));
            LoginJobFixture f = await LoginJobFixture.StartAsync();
            // The server's clock within jdoe's shift (its lockout refuses a punch outside it), so
            // the punches do not depend on the hour the tests run at.
            PunchJobTests.SetServerTime(f, 9, 0);
            await f.RegisterAsync(pDevice);
            DependencyService.RegisterSingleton<ITools>((ITools)Activator.CreateInstance(Tools));
            f.OnUi(() => Android.StandIn.Host.TopActivity.StartService(new Intent(Android.StandIn.Host.TopActivity, Service)));
            await Until(() => Self != null && Android.StandIn.Host.RunningServices.Contains(Self), "the service is created");

            // The sign-in of the registration keeps the company's CID, so the login's sign-in address
            // holds it and the data access takes the punch address's services and farm from it.
            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { vm.cPassword = "Punch2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("main", f.NextPage());
            f.OnUi(() =>
            {
                ((FenteRio.App)Xamarin.Forms.Application.Current).SetMainPage();
                Set("IsBackGround", false);
                Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Self).Edit()
                    .PutString("uAuthToken", FenteRio.App.Context.Auth.uAuthToken.ToString()).Apply();
            });
            await Until(() => ProximityManager != null && ProximityManager.IsScanning, "the head scans for beacons");
            return f;
        }

        /// <summary>
        /// The heads' services stop, with what their OnDestroy leaves running until the app's
        /// process ends: their location updates and their beacon scans.
        /// </summary>
        public static void EndServices()
        {
            foreach (Android.App.Service cService in Android.StandIn.Host.RunningServices)
            {
                if (cService is Android.Locations.ILocationListener cListener)
                    ((Android.Locations.LocationManager)cService.GetSystemService(Context.LocationService)).RemoveUpdates(cListener);
                cService.StopSelf();
            }
            Of("FenteRio").ProximityManager?.Disconnect();
            Of("NorbeRo").ProximityManager?.Disconnect();
        }

        /// <summary>The service and its scan stop; the phone's storage of the test is removed.</summary>
        public void Stop()
        {
            EndServices();
            Beacons.InRange = null;
            Android.StandIn.Host.Gps = null;
            if (_storage != null)
            {
                string cUsed = Android.StandIn.Host.StorageRoot;
                Android.StandIn.Host.StorageRoot = _storage;
                _storage = null;
                try { System.IO.Directory.Delete(cUsed, true); } catch { }
            }
        }
    }
}
