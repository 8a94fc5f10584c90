using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The heads' background work as the host runs it: the GeofenceService started by the head, a
    /// beacon auto-punch while the app is in the background (its notification, an action chosen on
    /// it, the punch posted with the phone's GPS position), the retry of a failed punch, and the
    /// service started again after the phone restarts.
    /// </summary>
    [Collection("Android host")]
    public class ServiceJobTests
    {
        const string Uuid = "f7826da6-4fa2-4e98-8024-bc5b71e0893e";
        /// <summary>The warehouse dock beacon of the seed: an auto transfer to the warehouse (WH).</summary>
        const string WarehouseDock = Uuid + ":102:48129:-55:BKN102";
        static readonly double[] AtTheWarehouse = { 40.730700, -73.935300 };
        static readonly double[] AtHeadOffice = { 40.712800, -74.006000 };
        /// <summary>The heads' punch notification (LocalNotificationManager's notification ID).</summary>
        const int PunchNotification = 412;

        /// <summary>How many notifications the phone had shown before the test.</summary>
        static int _shownBefore;

        /// <summary>The last notification shown during the test ("" when none).</summary>
        static string LastNotification()
        {
            lock (Android.StandIn.Host.Notifications)
                return Android.StandIn.Host.Notifications.Skip(_shownBefore).LastOrDefault() ?? "";
        }

        static async Task<LoginJobFixture> InTheBackgroundAsync(BeaconHead h, string pDevice, double[] pGps, string pAsk)
        {
            lock (Android.StandIn.Host.Notifications)
                _shownBefore = Android.StandIn.Host.Notifications.Count;
            Android.StandIn.Host.Gps = pGps;
            LoginJobFixture f = await h.SignedInAsync(pDevice, "");
            await BeaconHead.Until(() => h.LastKnownLocation != null, "the service has the phone's position");
            // The user leaves the app (MainActivity.OnPause), then walks up to the beacon.
            h.Set("IsBackGround", true);
            Android.StandIn.Beacons.InRange = Android.StandIn.Beacons.Parse(WarehouseDock);
            await BeaconHead.Until(() => LastNotification().Contains("[notification " + PunchNotification + "]") && LastNotification().Contains(pAsk), "the service asks to punch: " + LastNotification());
            Assert.Contains("[" + PortableResources.Resources.AppResources.Yes + " | " + PortableResources.Resources.AppResources.No, LastNotification());
            return f;
        }

        /// <summary>What each head's notification asks for the warehouse dock's auto transfer.</summary>
        static string Ask(string pHead) => PortableResources.Resources.AppResources.TransferAutoPunch + "1-WH";

        [Theory]
        [InlineData("FenteRio")]
        [InlineData("NorbeRo")]
        public async Task ABeaconInRangeInTheBackgroundAsksToPunchAndYesPostsThePunchAtItsLocation(string pHead)
        {
            BeaconHead h = BeaconHead.Of(pHead);
            await using LoginJobFixture f = await InTheBackgroundAsync(h, "phoneServiceYes" + pHead, AtTheWarehouse, Ask(pHead));
            try
            {
                f.OnUi(() => Android.StandIn.Host.TapNotification(PunchNotification, 0));
                await BeaconHead.Until(() => f.Server.State.Punches.Any(), "the punch is posted");
                var oPunch = f.Server.State.Punches.Single();
                Assert.Equal(101, oPunch.EmployeeSeq);
                Assert.Equal((int)FenteRio.Data.Enumerations.FunctionKeyCode.GROUP_TRANSFER, oPunch.FunctionKeyCode);
                Assert.Equal("2", oPunch.GroupValueSeqs);
            }
            finally
            {
                h.Stop();
            }
        }

        [Fact]
        public async Task APunchRefusedOutsideTheGeofenceIsPostedAgainByRetryOnceInside()
        {
            BeaconHead h = BeaconHead.Of("FenteRio");
            await using LoginJobFixture f = await InTheBackgroundAsync(h, "phoneServiceRetry", AtHeadOffice, Ask("FenteRio"));
            try
            {
                f.OnUi(() => Android.StandIn.Host.TapNotification(PunchNotification, 0));
                string cFailed = PortableResources.Resources.AppResources.BeaconUploadPunchFailed;
                await BeaconHead.Until(() => LastNotification().Contains(cFailed), "the failed punch is told: " + LastNotification());
                Assert.Contains(PortableResources.Resources.AppResources.Retry + "]", LastNotification());
                Assert.Empty(f.Server.State.Punches);

                Android.StandIn.Host.SetGps(AtTheWarehouse);
                await BeaconHead.Until(() => Math.Abs(h.LastKnownLocation.Latitude - AtTheWarehouse[0]) < 1e-9, "the service has the new position");
                f.OnUi(() => Android.StandIn.Host.TapNotification(PunchNotification, 1));
                await BeaconHead.Until(() => f.Server.State.Punches.Any(), "the retry posts the punch");
                Assert.Equal("2", f.Server.State.Punches.Single().GroupValueSeqs);
            }
            finally
            {
                h.Stop();
            }
        }

        /// <summary>Starts a head's GeofenceService as its MainActivity does, restarts the phone, and returns the service running after the boot.</summary>
        static async Task<Android.App.Service> ServiceAfterBoot(Type pService)
        {
            string cStorage = Android.StandIn.Host.StorageRoot;
            Android.StandIn.Host.StorageRoot = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "service-boot-" + Guid.NewGuid().ToString("N"));
            try
            {
                Android.App.Application.Context.StartService(new Intent(Android.App.Application.Context, pService));
                await BeaconHead.Until(() => Android.StandIn.Host.RunningServices.Any(s => s.GetType() == pService), "the service runs");
                Android.App.Service cFirst = Android.StandIn.Host.RunningServices.Single(s => s.GetType() == pService);

                Android.StandIn.Host.Boot(pService.Assembly);
                await BeaconHead.Until(() => Android.StandIn.Host.RunningServices.Any(s => s.GetType() == pService && s != cFirst), "the service runs again after the boot");
                Android.App.Service cAgain = Android.StandIn.Host.RunningServices.Single(s => s.GetType() == pService);
                Assert.Same(cAgain, pService.GetField("self", BindingFlags.Public | BindingFlags.Static).GetValue(null));
                return cAgain;
            }
            finally
            {
                BeaconHead.Of("FenteRio").Stop();
                await Task.Delay(6000);
                try { System.IO.Directory.Delete(Android.StandIn.Host.StorageRoot, true); } catch { }
                Android.StandIn.Host.StorageRoot = cStorage;
            }
        }

        [Fact]
        public async Task AfterTheBootBroadcastNorbeRosServiceRunsAgain()
        {
            Assert.NotNull(await ServiceAfterBoot(typeof(NorbeRo.Droid.PluginsHelp.GeofenceService)));
        }

        /// <summary>FenteRio's boot receiver starts the service itself only below API 26.</summary>
        [Fact]
        public async Task AfterTheBootBroadcastFenteRiosServiceRunsAgainBelowApi26()
        {
            int cSdk = Android.StandIn.Host.SdkInt;
            Android.StandIn.Host.SdkInt = 25;
            try
            {
                Assert.NotNull(await ServiceAfterBoot(typeof(FenteRio.Droid.PluginsHelp.GeofenceService)));
            }
            finally
            {
                Android.StandIn.Host.SdkInt = cSdk;
            }
        }

        /// <summary>
        /// Each head's boot receiver starts its watchdog, TimerService, beside its GeofenceService
        /// (FenteRio's below API 26). Its first check, 10 seconds on, finds the hour not yet
        /// stamped: it stamps it and restarts the GeofenceService, which the next checks leave
        /// running. Once the services end, the watchdog's timer ends with it.
        /// </summary>
        [Theory]
        [InlineData(typeof(NorbeRo.Droid.PluginsHelp.TimerService), typeof(NorbeRo.Droid.PluginsHelp.GeofenceService), 29)]
        [InlineData(typeof(FenteRio.Droid.PluginsHelp.TimerService), typeof(FenteRio.Droid.PluginsHelp.GeofenceService), 25)]
        public async Task AfterTheBootBroadcastEachHeadsTimerServiceWatchesItsGeofenceService(Type pTimer, Type pGeofence, int pSdk)
        {
            int cSdk = Android.StandIn.Host.SdkInt;
            string cStorage = Android.StandIn.Host.StorageRoot;
            Android.StandIn.Host.SdkInt = pSdk;
            Android.StandIn.Host.StorageRoot = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "service-timer-" + Guid.NewGuid().ToString("N"));
            Android.StandIn.Host.ClearPreferences();
            try
            {
                Android.StandIn.Host.Boot(pTimer.Assembly);
                await BeaconHead.Until(() => Android.StandIn.Host.RunningServices.Any(s => s.GetType() == pTimer), "the watchdog runs after the boot");
                Android.App.Service cBooted = Android.StandIn.Host.RunningServices.Single(s => s.GetType() == pGeofence);
                await BeaconHead.Until(() => Android.StandIn.Host.RunningServices.Any(s => s.GetType() == pGeofence && s != cBooted), "the first check restarts the service", 15);
                Android.App.Service cRestarted = Android.StandIn.Host.RunningServices.Single(s => s.GetType() == pGeofence);
                await Task.Delay(14000);
                Assert.Same(cRestarted, Android.StandIn.Host.RunningServices.SingleOrDefault(s => s.GetType() == pGeofence));

                BeaconHead.EndServices();
                await Task.Delay(12000);
                Assert.DoesNotContain(Android.StandIn.Host.RunningServices, s => s.GetType() == pGeofence);
            }
            finally
            {
                BeaconHead.Of("FenteRio").Stop();
                try { System.IO.Directory.Delete(Android.StandIn.Host.StorageRoot, true); } catch { }
                Android.StandIn.Host.StorageRoot = cStorage;
                Android.StandIn.Host.SdkInt = cSdk;
            }
        }
    }
}
