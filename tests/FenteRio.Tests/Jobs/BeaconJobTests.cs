using System.Linq;
using System.Threading.Tasks;
using FenteRio.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The beacon jobs through the app's view models and a head (its ITools, its GeofenceService
    /// and the beacon SDK binding), with the beacons in range given by the host stand-in and
    /// reported by the SDK's Java side to the head's listeners.
    /// </summary>
    [Collection("Android host")]
    public class BeaconJobTests
    {
        const string Uuid = "f7826da6-4fa2-4e98-8024-bc5b71e0893e";
        /// <summary>The head office beacon of the seed (major 101, serial BKN101) and a beacon of no company.</summary>
        const string InRange = Uuid + ":101:48129:-60:BKN101;" + Uuid + ":777:48129:-80:OTHER7";

        [Fact]
        public async Task TheNearbyListShowsTheBeaconsInRange()
        {
            BeaconHead h = BeaconHead.Of("FenteRio");
            await using LoginJobFixture f = await h.SignedInAsync("phoneBeaconNear", InRange);
            BeaconNearViewModel vm = f.OnUi(() => new BeaconNearViewModel(null));
            try
            {
                // As the page's Appearing does: the list refreshes while the page is shown.
                f.OnUi(() => { vm.IsGetBeaconNearBy = true; vm.LoadData(); });
                await BeaconHead.Until(() => vm.BeaconList != null && vm.BeaconList.Count == 2, "both beacons in range are listed", 40, () => "listed " + vm.BeaconList?.Count + ", seen " + h.Get<System.Collections.IList>("AllBeaconsNearBy").Count + ", scanning " + h.ProximityManager?.IsScanning + ", platform " + Xamarin.Forms.Device.RuntimePlatform);
                Assert.Equal(new[] { "BKN101", "OTHER7" }, vm.BeaconList.Select(b => b.SerialNUmber).ToArray());
                Assert.Equal("101", vm.BeaconList[0].Major);
                Assert.Equal(-60, vm.BeaconList[0].RSSI);
                Assert.True(vm.HasRecords);
            }
            finally
            {
                // As the page's Disappearing does.
                vm.IsGetBeaconNearBy = false;
                h.Stop();
            }
        }

        [Theory]
        [InlineData("FenteRio")]
        [InlineData("NorbeRo")]
        public async Task PunchWithBeaconsPostsAPunchAtTheBeaconsLocation(string pHead)
        {
            BeaconHead h = BeaconHead.Of(pHead);
            Android.StandIn.Host.Gps = new[] { 40.712900, -74.006100 };
            await using LoginJobFixture f = await h.SignedInAsync("phoneBeaconPunch" + pHead, InRange);
            try
            {
                await BeaconHead.Until(() => h.LastKnownLocation != null, "the service has the phone's position");
                PunchwithBeaconsViewModel vm = f.OnUi(() => new PunchwithBeaconsViewModel(null));
                f.OnUi(() => vm.StartScanning());
                await BeaconHead.Until(() => vm.PunchStatus != null && vm.PunchStatus.Length > 0, "the punch status is shown", 40);
                Assert.StartsWith(PortableResources.Resources.AppResources.PunchSuccessful, vm.PunchStatus);
                var oPunch = f.Server.State.Punches.Single(p => p.EmployeeSeq == 101);
                Assert.Equal("1", oPunch.GroupValueSeqs);
                Assert.Equal(40.7129m, oPunch.Latitude);
            }
            finally
            {
                h.Stop();
            }
        }

        [Fact]
        public async Task WithNoBeaconInRangePunchWithBeaconsSaysNoBeaconWasFound()
        {
            BeaconHead h = BeaconHead.Of("FenteRio");
            await using LoginJobFixture f = await h.SignedInAsync("phoneBeaconNone", "");
            try
            {
                PunchwithBeaconsViewModel vm = f.OnUi(() => new PunchwithBeaconsViewModel(null));
                f.OnUi(() => vm.StartScanning());
                await BeaconHead.Until(() => vm.PunchStatus != null && vm.PunchStatus.Length > 0, "the punch status is shown", 40);
                Assert.Equal(PortableResources.Resources.AppResources.NoBeaconFound, vm.PunchStatus);
                Assert.Empty(f.Server.State.Punches);
            }
            finally
            {
                h.Stop();
            }
        }

        /// <summary>
        /// A beacon picked in the nearby list is saved on its settings page (the view model, as the
        /// page's confirmation answers): the head's Tools and SecureConfigApplier write it through
        /// the SDK's cloud and device connection, and the head's status reports it saved.
        /// </summary>
        [Theory]
        [InlineData("FenteRio")]
        [InlineData("NorbeRo")]
        public async Task ABeaconsSettingsAreSavedThroughTheHead(string pHead)
        {
            BeaconHead h = BeaconHead.Of(pHead);
            await using LoginJobFixture f = await h.SignedInAsync("phoneBeaconSetting" + pHead, InRange);
            object oListener = new object();
            string cSaved = null;
            MessagingCenter.Subscribe<BeaconSettingViewModel, string>(oListener, "BeaconSaveSuccessfully", (s, sn) => cSaved = sn);
            MessagingCenter.Subscribe<BeaconSettingViewModel, string>(oListener, "BeaconSaveFailed", (s, sn) => cSaved = "failed");
            try
            {
                var lSeen = h.Get<System.Collections.IList>("AllBeaconsNearBy");
                await BeaconHead.Until(() => f.OnUi(() => lSeen.Count) > 0, "the beacons in range are seen");
                var oBeacon = f.OnUi(() => lSeen.Cast<FenteRio.Data.Models.BeaconModel.BeaconNearBy>().Single(b => b.SerialNUmber == "BKN101"));
                BeaconSettingViewModel vm = f.OnUi(() => new BeaconSettingViewModel(null) { SelectedRecord = oBeacon });
                await f.OnUi(() => vm.InitData());
                f.OnUi(() => vm.SaveConfirmed());
                await BeaconHead.Until(() => cSaved != null, "the save is reported");
                Assert.Equal("BKN101", cSaved);
            }
            finally
            {
                MessagingCenter.Unsubscribe<BeaconSettingViewModel, string>(oListener, "BeaconSaveSuccessfully");
                MessagingCenter.Unsubscribe<BeaconSettingViewModel, string>(oListener, "BeaconSaveFailed");
                h.Stop();
            }
        }
    }
}
