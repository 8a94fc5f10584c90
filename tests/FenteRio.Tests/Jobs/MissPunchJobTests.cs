using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Server;
using FenteRio.Views;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;
using static FenteRio.Tests.Jobs.PunchJobTests;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The missed punch job: the dashboard of the first sign-in asks to open the missed punches
    /// when a punch of the employee misses its out punch, MissPunchView lists them and adds the
    /// missing punch of a row tapped; then the rule of what counts as missed.
    /// </summary>
    [Collection("Android host")]
    public class MissPunchJobTests
    {
        /// <summary>An in punch of jdoe (E101) kept by the server at the time given.</summary>
        static void PunchIn(LoginJobFixture f, DateTime pTime)
        {
            SeedCompany oCompany = f.Server.State.Seed.companies.First(c => c.clientId == "DEMO01");
            f.Server.State.AddPunch(oCompany, 101, pTime, (int)FunctionKeyCode.PUNCH_IN, "", null, null, "test", "");
        }

        [Fact]
        public async Task TheDashboardOpensTheMissedPunchOfYesterdayAndItsOutPunchIsAdded()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 9, 0);
            await SignInAsync(f, "phoneMissPunch");
            PunchIn(f, new DateTime(2026, 12, 13, 8, 0, 0));    // Sunday, never punched out
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            App.Context.CurrentProfileType = ProfileType.Employee;
            NavigationPage nav = screen.Show(() => new NavigationPage(new DashboardView(true)));

            await alerts.Expect("Message: " + AppResources.MissedPunchOpen);
            await Until(() => f.OnUi(() => nav.CurrentPage) is MissPunchView, "the missed punch page is opened");
            // The pushed page comes on the screen, as the host draws it.
            Page oMissedPage = Show(f, () => nav.CurrentPage);
            ListView list = f.OnUi(() => oMissedPage.FindByName<ListView>("MissedPunchList"));
            await Until(() => f.OnUi(() => list.ItemsSource) != null, "the missed punches are listed");
            TimesheetDetail oRow = f.OnUi(() => ((IEnumerable<TimesheetDetail>)list.ItemsSource).Single());
            Assert.Equal(new DateTime(2026, 12, 13, 8, 0, 0), oRow.dIn);
            Assert.True(oRow.lMissingOutPunch);

            // The row tapped asks the time of its missing punch; the server keeps it unconfirmed.
            MessagingCenter.Subscribe<Page, Xamarin.Forms.Internals.PromptArguments>(this, Page.PromptSignalName, (p, a) => a.SetResult("16:00"));
            try
            {
                f.OnUi(() => list.NotifyRowTapped(0, null));
                await alerts.Expect(AppResources.Success + ": ");
            }
            finally
            {
                MessagingCenter.Unsubscribe<Page, Xamarin.Forms.Internals.PromptArguments>(this, Page.PromptSignalName);
            }
            PunchRecord oAdded = f.Server.State.Punches.Single(p => p.EmployeeSeq == 101 && p.Unconfirmed);
            Assert.Equal(new DateTime(2026, 12, 13, 16, 0, 0), oAdded.PunchTime);
            Assert.Equal((int)FunctionKeyCode.PUNCH_OUT, oAdded.FunctionKeyCode);
            await Until(() => f.OnUi(() => !((IEnumerable<TimesheetDetail>)list.ItemsSource).Any()), "the punch is no longer missed");
        }

        /// <summary>A punch closed by its out punch is complete; only the one without it is missed.</summary>
        [Fact]
        public async Task OnlyAPunchWithoutItsOutPunchIsMissed()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 17, 0);
            await SignInAsync(f, "phoneMissPunchNone");
            SeedCompany oCompany = f.Server.State.Seed.companies.First(c => c.clientId == "DEMO01");
            PunchIn(f, new DateTime(2026, 12, 13, 8, 0, 0));
            f.Server.State.AddPunch(oCompany, 101, new DateTime(2026, 12, 13, 16, 0, 0), (int)FunctionKeyCode.PUNCH_OUT, "", null, null, "test", "");
            PunchIn(f, new DateTime(2026, 12, 14, 8, 0, 0));

            var oDetail = await App.Context.GetTimesheetDetailWithoutGroup<TimesheetDetail>(101, PayPeriod.DailyTS);

            Assert.Equal(ErrorCodes.Success, oDetail._errorCode);
            Assert.Equal(2, oDetail.DataList.Count(x => x.iTimeSeq > 0));
            TimesheetDetail oMissed = Assert.Single(oDetail.DataList, x => x.lMissingInPunch || x.lMissingOutPunch);
            Assert.Equal(new DateTime(2026, 12, 14, 8, 0, 0), oMissed.dIn);
        }

        /// <summary>A punch out that no punch in opened misses its punch in.</summary>
        [Fact]
        public async Task APunchOutWithoutAPunchInMissesItsPunchIn()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 17, 0);
            await SignInAsync(f, "phoneMissPunchIn");
            SeedCompany oCompany = f.Server.State.Seed.companies.First(c => c.clientId == "DEMO01");
            f.Server.State.AddPunch(oCompany, 101, new DateTime(2026, 12, 14, 12, 0, 0), (int)FunctionKeyCode.PUNCH_OUT, "", null, null, "test", "");

            var oDetail = await App.Context.GetTimesheetDetailWithoutGroup<TimesheetDetail>(101, PayPeriod.DailyTS);

            TimesheetDetail oMissed = Assert.Single(oDetail.DataList, x => x.iTimeSeq > 0);
            Assert.Null(oMissed.dIn);
            Assert.Equal(new DateTime(2026, 12, 14, 12, 0, 0), oMissed.dOut);
            Assert.True(oMissed.lMissingInPunch);
        }
    }
}
