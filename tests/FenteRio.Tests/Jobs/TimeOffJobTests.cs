/*
 * Drives the time-off screens end to end against the test server that LoginJobFixture starts. Each
 * test signs a phone in through TimePhone, then either submits a request or seeds time-off records
 * straight into the server state. It works the pages on the UI thread through OnUi and polls with
 * Until or RowsWhen until the record or view model changes. Employee tests submit and list
 * requests, and reload a list that failed with the network off. Supervisor tests approve, decline
 * and undo from the manage list and from the dashboard's team calendar. Two of them run in Spanish
 * through a shared helper that restores the thread's cultures afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Controls;
using CommonUI.Controls.RensaLio;
using CommonUI.ViewModels;
using CommonUI.Views;
using FenteRio.Data.Enumerations;
using FenteRio.Server;
using FenteRio.ViewModels;
using FenteRio.Views;
using Xamarin.Forms;
using Xunit;
using AppResources = PortableResources.Resources.AppResources;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// An employee requests time off and sees it
    /// in the list; a supervisor approves one request at its level and declines another, and
    /// takes the decline back.
    /// </summary>
    [Collection("Android host")]
    public class TimeOffJobTests
    {
        /// <summary>
        /// Depth-first search in preorder over the logical tree. The root itself counts, so an
        /// element that is already a T is returned as is. With two matching controls, the first in
        /// tree order wins. It returns null when nothing matches. LogicalChildren is reached
        /// through the IElementController cast.
        /// </summary>
        internal static T Find<T>(Element pElement) where T : Element
        {
            if (pElement is T t)
                return t;
            foreach (Element c in ((IElementController)pElement).LogicalChildren)
            {
                T x = Find<T>(c);
                if (x != null)
                    return x;
            }
            return null;
        }

        [Fact]
        public async Task AnEmployeeRequestsTimeOffAndSeesTheRequest()
        {
            // The await using disposes the phone when the test ends, whether it passes or throws.
            // That removes its alert and action-sheet subscriptions and disposes the fixture.
            await using TimePhone p = await TimePhone.SignInAsync("phoneTimeOff", "jdoe", "Punch2026!");
            RequestTimeOffView page = p.Open(() => new RequestTimeOffView());
            // The pay codes load asynchronously. The test waits until ItemsSource is set, because
            // the pay code can only be chosen from that list.
            var payCodes = Find<global::CommonUI.Controls.RensaLio.RensaLio>(page);
            await TimePhone.Until(() => p.F.OnUi(() => payCodes.ItemsSource != null));

            // Date and hours are filled but no pay code is chosen. The app refuses the submit with
            // its field-count message, and the server state stays empty, as the next assertions
            // check.
            p.F.OnUi(() => { Find<DatePicker>(page).Date = DateTime.Today.AddDays(7); Find<Entry>(page).Text = "8"; });
            p.Click(page, AppResources.Submit);
            Assert.Equal("At least 3 fields must be filled in.", await p.NextAlert());
            Assert.Empty(p.F.Server.State.TimeOffRequests);

            // Single throws if the loaded pay codes hold no item described as Vacation, or more
            // than one.
            p.F.OnUi(() => payCodes.SelectedItem = payCodes.ItemsSource.Cast<PickerItem>().Single(c => c.Description == "Vacation"));
            p.Click(page, AppResources.Submit);
            Assert.Equal(AppResources.SuccessSubmit, await p.NextAlert());
            TimeOffRecord r = Assert.Single(p.F.Server.State.TimeOffRequests);
            // The tuple compares four fields at once: employee 101, pay code 10 (the Vacation
            // item), 8 hours, and the date picked a week ahead.
            Assert.Equal((101, 10, 8m, DateTime.Today.AddDays(7)), (r.EmployeeSeq, r.PayCode, r.Hours, r.StartDate));

            ViewTimeOffRequestView list = p.Open(() => new ViewTimeOffRequestView());
            var vm = (ViewTimeOffRequestViewModel)list.BindingContext;
            // Until returns without error after about 10 seconds, so the assertion below is what
            // fails if the list never fills.
            await TimePhone.Until(() => p.F.OnUi(() => vm.SchedulesGrouped != null && vm.SchedulesGrouped.Count > 0));
            // SelectMany flattens the groups. Single proves the list shows exactly one request,
            // and Seq ties it to the record just submitted.
            Assert.Equal(r.Seq, p.F.OnUi(() => vm.SchedulesGrouped.SelectMany(g => g).Single().iScheduleSeq));
        }

        [Fact]
        public async Task ARequestListThatFailedToLoadLoadsWhenShownAgain()
        {
            // The phone's network switch is in place before the app's first request.
            FenteRio.Device.Network.Install();
            await using TimePhone p = await TimePhone.SignInAsync("phoneTimeOffRetry", "jdoe", "Punch2026!");
            // Seeded directly into the server state, so the list has exactly one request to find
            // once a load succeeds.
            TimeOffRecord r = p.F.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = DateTime.Today.AddDays(3), EndDate = DateTime.Today.AddDays(3), PayCode = 10, Hours = 8, Requested = DateTime.Now });
            // The finally turns the network back on even when an assertion fails, because the
            // switch outlives this test.
            try
            {
                FenteRio.Device.Network.Set("off");
                ViewTimeOffRequestView list = p.Open(() => new ViewTimeOffRequestView());
                var vm = (ViewTimeOffRequestViewModel)list.BindingContext;
                // With the network off, the load still ends with SchedulesGrouped set, but empty.
                // The test waits for that state and then asserts it.
                await TimePhone.Until(() => p.F.OnUi(() => vm.SchedulesGrouped != null));
                Assert.Empty(p.F.OnUi(() => vm.SchedulesGrouped));

                FenteRio.Device.Network.Set("on");
                // Disappearing followed by Appearing imitates the page being left and shown again.
                // The list must reload here with the network back on.
                p.F.OnUi(() => { list.SendDisappearing(); list.SendAppearing(); });
                await TimePhone.Until(() => p.F.OnUi(() => vm.SchedulesGrouped.Count > 0));
                Assert.Equal(r.Seq, p.F.OnUi(() => vm.SchedulesGrouped.SelectMany(g => g).Single().iScheduleSeq));
            }
            finally
            {
                FenteRio.Device.Network.Set("on");
            }
        }

        [Fact]
        public async Task ASupervisorVerifiesAVacationAtTheFirstLevelDeclinesASickDayAndTakesTheDeclineBack()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneTimeOffApprove", "msmith", "Super2026!");
            // The two seeded requests differ in hours, 8 against 4. The rows are later picked by
            // "8.00" and "4.00" in their Detail text.
            TimeOffRecord vacation = p.F.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = DateTime.Today.AddDays(3), EndDate = DateTime.Today.AddDays(3), PayCode = 10, Hours = 8, Requested = DateTime.Now });
            TimeOffRecord sick = p.F.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = DateTime.Today.AddDays(4), EndDate = DateTime.Today.AddDays(4), PayCode = 11, Hours = 4, Requested = DateTime.Now });

            ManageTimeOffRequestsDualView list = p.Open(() => new ManageTimeOffRequestsDualView(AppResources.requests));
            // RowsWhen returns whatever rows exist after about 10 seconds. If both never load, the
            // Single calls below fail.
            var rows = await p.RowsWhen(list, r => r.Count >= 2);

            // msmith holds level 100 of "100,101": the vacation (two levels) is verified and waits for 101.
            await p.Tap(rows.Single(r => r.Detail.Contains("8.00")));
            // Tapping a row pushes its details page, so the top of the navigation stack is that
            // page. Its rows are awaited before Approve, so the click acts on a loaded request.
            Page details = p.F.OnUi(() => list.Navigation.NavigationStack.Last());
            p.F.Draw(details);
            await p.RowsWhen(details, r => r.Count > 0);
            p.Click(details, AppResources.Approve);
            // The approval ends when the app closes its details page (after the server's answer):
            // a row tapped before that opens a page the closing takes away.
            await TimePhone.Until(() => vacation.ApprovalLevel == 100 && p.F.OnUi(() => list.Navigation.NavigationStack.Last()) == list);
            // Level 100 with PENDING status means the request was verified at the first level, not
            // approved outright.
            Assert.Equal((100, (int)ScheduleRequestStatus.PENDING), (vacation.ApprovalLevel, vacation.Status));

            await p.Tap(rows.Single(r => r.Detail.Contains("4.00")));
            details = p.F.OnUi(() => list.Navigation.NavigationStack.Last());
            p.F.Draw(details);
            await p.RowsWhen(details, r => r.Count > 0);
            // Declining stamps the supervisor's level, 100, into DeclinedLevel.
            p.Click(details, AppResources.Decline);
            await TimePhone.Until(() => sick.Status == (int)ScheduleRequestStatus.DECLINED);
            Assert.Equal(100, sick.DeclinedLevel);

            // Undo is clicked on the same details page, which stays open after a decline. The
            // server sets the status back to PENDING and DeclinedLevel back to 0.
            p.Click(details, AppResources.Undo);
            await TimePhone.Until(() => sick.Status == (int)ScheduleRequestStatus.PENDING);
            Assert.Equal(0, sick.DeclinedLevel);
        }

        [Fact]
        public async Task OnTheDashboardsTeamCalendarASupervisorFindsARequestOnItsDayAndApprovesIt()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneDashboardTeamPTO", "msmith", "Super2026!");
            LoginJobFixture f = p.F;
            // Three days ahead, so the calendar helper can find the request's day.
            DateTime dDay = DateTime.Today.AddDays(3);
            TimeOffRecord vacation = f.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = dDay, EndDate = dDay, PayCode = 10, Hours = 8, Requested = DateTime.Now });
            (DashboardView oDashboard, DashboardViewModel vm, ListView oList) = await OpenTheTeamCalendarDayAsync(p, dDay, null);

            // Approve, tick the row's box, Approve (confirmed): msmith approves at his level 100 of the vacation's two.
            f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Single(b => b.Text == AppResources.Approve && HomeJobTests.Shown(b)).SendClicked());
            // Ticks the only CheckBox in the first cell of group 0, the single vacation row.
            // Single fails if that cell holds none or several.
            f.OnUi(() => TimePhone.All(((ITemplatedItemsView<Cell>)oList).TemplatedItems.GetGroup(0)[0]).OfType<CheckBox>().Single().IsChecked = true);
            // The confirmation alert this raises is answered true by TimePhone's alert
            // subscription, so the approval goes through.
            f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Single(b => b.Text == AppResources.Approve && HomeJobTests.Shown(b)).SendClicked());
            // Level 100 with PENDING again shows a first-level verification, as in the list-based
            // test.
            await TimePhone.Until(() => vacation.ApprovalLevel == 100);
            Assert.Equal((100, (int)ScheduleRequestStatus.PENDING), (vacation.ApprovalLevel, vacation.Status));
        }

        /// <summary>
        /// msmith opens the dashboard's team calendar and taps the day of a vacation request of John
        /// Doe; its row is listed. With a language (set as Settings → Language sets it: the head's
        /// Localize sets the UI thread's culture) the caller restores the language.
        /// </summary>
        private static async Task<(DashboardView, DashboardViewModel, ListView)> OpenTheTeamCalendarDayAsync(TimePhone p, DateTime pDay, string pLanguage)
        {
            LoginJobFixture f = p.F;
            // With a null language the thread's culture is left as it is, and the caller has
            // nothing to restore.
            if (pLanguage != null)
            {
                // The Android Localize is registered before it is resolved, so Get returns an
                // implementation that can set the culture.
                DependencyService.Register<global::CommonUI.Interface.ILocalize, FenteRio.Droid.Interface.Localize>();
                f.OnUi(() => { App.Language = pLanguage; DependencyService.Get<global::CommonUI.Interface.ILocalize>().SetCurrentCultureInfo(); });
            }
            await HomeJobTests.TurnOnTheDashboardTabsAsync(f);
            // Set before ShowMainPage, so the root page shown is the home page.
            App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
            Page oHome = HomeJobTests.ShowMainPage(f).RootPage;
            f.Draw(oHome);
            // The employee list task must finish before the dashboard opens.
            await HomeJobTests.Until(() => App.Context.GetEmployeeListTask?.IsCompleted == true, "the employee list is kept");
            DashboardView oDashboard = await HomeJobTests.OpenDashboardAsync(f, oHome);
            DashboardViewModel vm = (DashboardViewModel)oDashboard.BindingContext;
            // Tab index 2 is only tapped once the second tab reads PTO and the view model is no
            // longer busy.
            await HomeJobTests.Until(() => f.OnUi(() => vm.DashBoardTapText2 == AppResources.PTO && !vm.IsBusy), "the tabs are shown");
            HomeJobTests.TapTab(f, oDashboard, 2);
            // The status filter is set when the page's data is loaded; Approve and Decline read it.
            await HomeJobTests.Until(() => f.OnUi(() => vm.DashBoardView2 && !vm.IsBusy && vm.SelectedStatus != null), "the time-off tab is shown");
            // Switches the calendar to the team's requests.
            f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Single(b => b.Text == AppResources.MyTeam && HomeJobTests.Shown(b)).SendClicked());

            NOVAGrid oCell = null;
            // oCell is assigned inside the lambda, so the found cell survives the polling. A cell
            // whose second label reads "1" counts one request. SingleOrDefault throws if two days
            // show that count.
            await HomeJobTests.Until(() => (oCell = f.OnUi(() => TimePhone.All(oDashboard).OfType<NOVAGrid>().SingleOrDefault(g => ((Label)g.Children[1]).Text == "1"))) != null, "the day counts the request");
            // The cell's first label holds the day of the month. For a request on the 12th, it
            // reads "12".
            Assert.Equal(pDay.Day.ToString(), f.OnUi(() => ((Label)oCell.Children[0]).Text));
            // Fires the cell's first tap recognizer, which fills the PTOScheduleList with that
            // day's requests.
            f.OnUi(() => ((TapGestureRecognizer)oCell.GestureRecognizers[0]).SendTapped(oCell));
            ListView oList = oDashboard.FindByName<ListView>("PTOScheduleList");
            // Exactly one row is expected: the one seeded request.
            string cRow = Assert.Single(HomeJobTests.Cells(f, new List<ListView> { oList }));
            Assert.Contains("John Doe", cRow);
            Assert.Contains("Vacation, 8 Hours", cRow);
            return (oDashboard, vm, oList);
        }

        /// <summary>
        /// In Spanish, msmith opens the team calendar's day of John Doe's vacation request and acts
        /// on its row; the language is restored after.
        /// </summary>
        private static async Task InSpanishOnTheTeamCalendarDayAsync(string pPhone, Func<TimePhone, TimeOffRecord, DashboardView, DashboardViewModel, ListView, Task> pAct)
        {
            await using TimePhone p = await TimePhone.SignInAsync(pPhone, "msmith", "Super2026!");
            LoginJobFixture f = p.F;
            DateTime dDay = DateTime.Today.AddDays(3);
            TimeOffRecord vacation = f.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = dDay, EndDate = dDay, PayCode = 10, Hours = 8, Requested = DateTime.Now });
            // Both cultures are read on the UI thread, because the language change applies there.
            // The finally hands them to RestoreLanguage even if the action fails.
            System.Globalization.CultureInfo[] aThread = f.OnUi(() => new[] { System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.CurrentUICulture });
            try
            {
                (DashboardView oDashboard, DashboardViewModel vm, ListView oList) = await OpenTheTeamCalendarDayAsync(p, dDay, "es");
                // The action runs against the day already opened in Spanish.
                await pAct(p, vacation, oDashboard, vm, oList);
            }
            finally
            {
                SettingsJobTests.RestoreLanguage(f, aThread);
            }
        }

        [Fact]
        public Task InSpanishASupervisorDeclinesARequestOnTheDashboardsTeamCalendarAndItsDayIsCleared()
        {
            return InSpanishOnTheTeamCalendarDayAsync("phoneDashboardTeamPTOSpanish", async (p, vacation, oDashboard, vm, oList) =>
            {
                LoginJobFixture f = p.F;
                // Decline, tick the row's box, Decline: the day's list is read again.
                f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Single(b => b.Text == AppResources.Decline && HomeJobTests.Shown(b)).SendClicked());
                // Ticks the checkbox of the single row before the second Decline click, which
                // confirms it.
                f.OnUi(() => TimePhone.All(((ITemplatedItemsView<Cell>)oList).TemplatedItems.GetGroup(0)[0]).OfType<CheckBox>().Single().IsChecked = true);
                f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Single(b => b.Text == AppResources.Decline && HomeJobTests.Shown(b)).SendClicked());
                await TimePhone.Until(() => vacation.Status == (int)ScheduleRequestStatus.DECLINED);
                // The view model re-reads the day's list. The declined request must be gone from
                // the groups and from the cells.
                await HomeJobTests.Until(() => f.OnUi(() => !vm.IsBusy && vm.SelectedScheduleGrouped.Count == 0), "the declined request leaves the day's list");
                Assert.Empty(HomeJobTests.Cells(f, new List<ListView> { oList }));
            });
        }

        [Fact]
        public Task InSpanishTheStatusOfARowOnTheDashboardsTeamCalendarIsChangedAndTheDayIsReadAgain()
        {
            return InSpanishOnTheTeamCalendarDayAsync("phoneDashboardRowStatusSpanish", async (p, vacation, oDashboard, vm, oList) =>
            {
                LoginJobFixture f = p.F;
                // A tap on the row's status, Declined in the sheet, Yes: the day's list is read again.
                p.SheetChoice = AppResources.Declined;
                // The status label is found as the only Label in the row that carries a gesture
                // recognizer.
                Label oStatus = f.OnUi(() => TimePhone.All(((ITemplatedItemsView<Cell>)oList).TemplatedItems.GetGroup(0)[0]).OfType<Label>().Single(l => l.GestureRecognizers.Count > 0));
                f.OnUi(() => ((TapGestureRecognizer)oStatus.GestureRecognizers[0]).SendTapped(oStatus));
                await TimePhone.Until(() => vacation.Status == (int)ScheduleRequestStatus.DECLINED);
                await HomeJobTests.Until(() => f.OnUi(() => !vm.IsBusy && vm.SelectedScheduleGrouped.Count == 0), "the declined request leaves the day's list");
            });
        }

        [Fact]
        public async Task ARefusedDecisionOnATimeOffRequestTellsTheServersReason()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneTimeOffRefused", "msmith", "Super2026!");
            // Verified at msmith's level 100 already: the vacation waits for level 101.
            TimeOffRecord vacation = p.F.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = DateTime.Today.AddDays(3), EndDate = DateTime.Today.AddDays(3), PayCode = 10, Hours = 8, Requested = DateTime.Now, ApprovalLevel = 100 });

            ManageTimeOffRequestsDualView list = p.Open(() => new ManageTimeOffRequestsDualView(AppResources.requests));
            await p.Tap(Assert.Single(await p.RowsWhen(list, r => r.Count > 0)));
            Page details = p.F.OnUi(() => list.Navigation.NavigationStack.Last());
            p.F.Draw(details);
            await p.RowsWhen(details, r => r.Count > 0);
            p.Click(details, AppResources.Approve);
            // The alert joins the app's error prefix with the server's reason text, here the level
            // the request waits for.
            Assert.Equal(AppResources.TimeOffRequestUpdateErrorMessage + "The request waits for approval level 101.", await p.NextAlert());
        }
    }
}
