using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CommonUI.Interface;
using FenteRio.ViewModels;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The offline punch job: with the phone's network off, a punch with beacons can't reach the
    /// server and the head keeps it (the offline counter); with the network back, the upload posts
    /// it. The head's beacon punch is the one punch the app keeps offline: the employee's punch
    /// pages post to the server only.
    /// </summary>
    [Collection("Android host")]
    public class PunchOfflineJobTests
    {
        const string InRange = "f7826da6-4fa2-4e98-8024-bc5b71e0893e:101:48129:-60:BKN101";

        [Fact]
        public async Task APunchWithBeaconsWithoutNetworkIsKeptAndUploadedWhenTheNetworkIsBack()
        {
            BeaconHead h = BeaconHead.Of("FenteRio");
            Android.StandIn.Host.Gps = new[] { 40.712900, -74.006100 };
            IWebProxy oProxyBefore = HttpClient.DefaultProxy;
            string cNetworkBefore = System.Environment.GetEnvironmentVariable("FENTERIO_NETWORK");
            await using LoginJobFixture f = await h.SignedInAsync("phoneBeaconOffline", InRange);
            // The kept punch carries the phone's own time: no shift lockout, whatever hour the test runs.
            f.Server.State.Seed.FindCompany("DEMO01").lockout.scheduleEarlyMinutes = 0;
            try
            {
                await BeaconHead.Until(() => h.LastKnownLocation != null, "the service has the phone's position");
                PunchwithBeaconsViewModel vm = f.OnUi(() => new PunchwithBeaconsViewModel(null));
                ITools oTools = DependencyService.Get<ITools>();
                Assert.Equal(0, oTools.GetOfflinePunchCounter());

                Assert.True(FenteRio.Device.Network.Set("off"));
                f.OnUi(() => vm.StartScanning());
                await BeaconHead.Until(() => vm.PunchStatus != null && vm.PunchStatus.Length > 0, "the punch status is shown", 40);
                Assert.Equal(AppResources.BeaconUploadPunchFailed, vm.PunchStatus);
                await BeaconHead.Until(() => vm.ShowUploadPunchSection, "the upload is offered");
                Assert.Equal(1, oTools.GetOfflinePunchCounter());
                Assert.DoesNotContain(f.Server.State.Punches, p => p.EmployeeSeq == 101);

                Assert.True(FenteRio.Device.Network.Set("on"));
                f.OnUi(() => vm.PostOfflinePunchesCommand.Execute(null));
                await BeaconHead.Until(() => !vm.ShowUploadPunchSection && !vm.IsBusy, "the upload is done", 40);
                Assert.Equal(0, oTools.GetOfflinePunchCounter());
                var oPunch = f.Server.State.Punches.Single(p => p.EmployeeSeq == 101);
                Assert.Equal("1", oPunch.GroupValueSeqs);
            }
            finally
            {
                FenteRio.Device.Network.Set("on");
                HttpClient.DefaultProxy = oProxyBefore;
                System.Environment.SetEnvironmentVariable("FENTERIO_NETWORK", cNetworkBefore);
                h.Stop();
            }
        }
    }
}
