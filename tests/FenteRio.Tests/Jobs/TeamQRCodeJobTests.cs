using System;
using System.Linq;
using System.Threading.Tasks;
using Environment = System.Environment;
using FenteRio.ViewModels;
using FenteRio.Views;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;
using static FenteRio.Tests.Jobs.PunchJobTests;
using static FenteRio.Tests.Jobs.TeamJobTests;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// A member's badge QR code scanned on the team page (the ZXing stand-in reads the phone
    /// camera's text): the code is decrypted with the head's ICryptography, the employee is found
    /// in the supervisor's kept list and punched; then codes that are expired or not the app's.
    /// </summary>
    [Collection("Android host")]
    public class TeamQRCodeJobTests
    {
        /// <summary>The camera sees the code; the team page's scan reads it.</summary>
        static async Task ScanAsync(LoginJobFixture f, TeamListViewModel pVm, string pText)
        {
            string cBefore = Environment.GetEnvironmentVariable(ZXing.Mobile.MobileBarcodeScanner.ScanTextSetting);
            Environment.SetEnvironmentVariable(ZXing.Mobile.MobileBarcodeScanner.ScanTextSetting, pText);
            // The heads' scanner set-up takes the application of their main activity, which the
            // activity keeps when it is created.
            FenteRio.Droid.MainActivity.activity = NorbeRo.Droid.MainActivity.activity = Android.StandIn.Host.TopActivity;
            try
            {
                f.OnUi(() => pVm.ScanQRCodeAction.Execute(null));
                await Task.Delay(500);
            }
            finally
            {
                Environment.SetEnvironmentVariable(ZXing.Mobile.MobileBarcodeScanner.ScanTextSetting, cBefore);
            }
        }

        /// <summary>A badge QR code as the dashboard's "my badge" makes it (valid for the times given).</summary>
        static string Badge(string pEmployeeID, DateTime pFrom, DateTime pTo)
        {
            return "Q" + App.Cryptography.DESEncrypt(pFrom.ToString("MM/dd/yyyy HH:mm:ss") + "," + pTo.ToString("MM/dd/yyyy HH:mm:ss") + "," + pEmployeeID);
        }

        /// <summary>Also in Spanish (Settings → Language), whose dates read day first: the code's times keep their own form.</summary>
        [Theory]
        [InlineData("")]
        [InlineData("es")]
        public async Task AScannedBadgeQRCodeOpensThatMemberToPunch(string pLanguage)
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 9, 0);
            await SignInAsync(f, "phoneTeamQR" + pLanguage, "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            var (nav, list) = await OpenTeamsAsync(f, screen);

            DependencyService.Register<global::CommonUI.Interface.ILocalize, FenteRio.Droid.Interface.Localize>();
            System.Globalization.CultureInfo[] aThread = f.OnUi(() => new[] { System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.CurrentUICulture });
            try
            {
                if (pLanguage != "")
                    f.OnUi(() => { App.Language = pLanguage; DependencyService.Get<global::CommonUI.Interface.ILocalize>().SetCurrentCultureInfo(); });
                await ScanAsync(f, (TeamListViewModel)list.BindingContext, Badge("E101", DateTime.Now, DateTime.Now.AddSeconds(30)));
            }
            finally
            {
                SettingsJobTests.RestoreLanguage(f, aThread);
            }

            TeamDetailsView details = await Opened<TeamDetailsView>(f, nav, list);
            TeamDetailsViewModel vm = (TeamDetailsViewModel)details.BindingContext;
            Assert.Equal(new[] { 101 }, f.OnUi(() => vm.EmployeeList.Select(e => e.iSeq).ToArray()));
            f.OnUi(() => vm.PunchInAction.Execute(null));
            await alerts.Expect(AppResources.Messages + ": 1 " + AppResources.PunchSuccessful);
            Assert.Equal(101, f.Server.State.Punches.Single().EmployeeSeq);
        }

        [Fact]
        public async Task ACodeExpiredNotTheAppsOrOfNoTeamMemberIsRefused()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignInAsync(f, "phoneTeamQRBad", "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            var (nav, list) = await OpenTeamsAsync(f, screen);
            TeamListViewModel vm = (TeamListViewModel)list.BindingContext;

            await ScanAsync(f, vm, Badge("E101", DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(-1)));
            await alerts.Expect(AppResources.Error + ": " + AppResources.QRCodeExpired);
            await ScanAsync(f, vm, "E101");
            await alerts.Expect(AppResources.Error + ": " + AppResources.QRCodeInvalid);
            await ScanAsync(f, vm, Badge("E104", DateTime.Now, DateTime.Now.AddSeconds(30)));    // the plant manager: not msmith's
            await alerts.Expect(AppResources.Error + ": " + AppResources.msgInvalidemployeeID);
            Assert.Same(list, f.OnUi(() => nav.CurrentPage));
        }
    }
}
