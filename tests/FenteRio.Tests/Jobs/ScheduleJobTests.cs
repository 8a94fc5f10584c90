/*
 * Signs an employee or a supervisor into a TimePhone against the server and checks what the
 * schedule, accrual, points and leave-case pages show. Expected text is computed from the same
 * server state or seed that the pages read, not hard-coded. The tests share the "Android host"
 * collection, so they run one at a time on the one host. The calendar export is caught by
 * registering a recording IExportSchedule with DependencyService before the page exports. Its
 * static Items is reset first so that a list left by an earlier run cannot satisfy the check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Interface;
using CommonUI.Models;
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
    /// The employee's schedules (list, details, export to the calendar), accrual
    /// balances, attendance points and leave cases, as the server computes them.
    /// </summary>
    [Collection("Android host")]
    public class ScheduleJobTests
    {
        /// <summary>The head's calendar export: what the page hands it.</summary>
        class Calendar : IExportSchedule
        {
            /// <summary>
            /// This is static because DependencyService creates the instance, so the test reads
            /// back the last list the page handed over.
            /// </summary>
            public static List<ScheduleExportItem> Items;
            public Task ExportSchedules(List<ScheduleExportItem> scheduleList, bool HasAlarm, int ReminderTime)
            {
                Items = scheduleList;
                return Task.CompletedTask;
            }
        }

        [Fact]
        public async Task AnEmployeeSeesTheWeekdayShiftsOpensOneAndExportsThemToTheCalendar()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneSchedule", "jdoe", "Punch2026!");
            DependencyService.Register<IExportSchedule, Calendar>();
            Calendar.Items = null;

            ViewSchedulesView page = p.Open(() => new ViewSchedulesView());
            var rows = await p.RowsWhen(page, r => r.Count > 0);
            // The expected rows are the weekdays among today and the next fourteen days. For
            // example, starting on a Saturday, offsets 2–6 and 9–13 give ten rows.
            var days = Enumerable.Range(0, 15).Select(d => DateTime.Today.AddDays(d)).Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).ToList();
            // Each row reads the date as MM/dd/yyyy, two spaces, then the shift's start and end,
            // in date order.
            Assert.Equal(days.Select(d => d.ToString("MM/dd/yyyy") + "  08:00 AM - 04:30 PM"), rows.Select(r => r.Text));

            await p.Tap(rows[0]);
            // Tapping a row pushes a details page. The top of the navigation stack is read on the
            // UI thread and drawn so that its rows exist.
            Page details = p.F.OnUi(() => page.Navigation.NavigationStack.Last());
            p.F.Draw(details);
            // The details list has exactly one row, and it starts with the first listed day's date
            // and start time.
            Assert.StartsWith(days[0].ToString("MM/dd/yyyy") + "  08:00 AM", Assert.Single(await p.RowsWhen(details, r => r.Count > 0)).Text);

            p.ClickToolbar(page, "Export to calendar");
            Assert.Equal(AppResources.SuccessSubmit, await p.NextAlert());
            // Every exported start is that day at 08:00, in row order, which shows the whole list
            // was exported and not only the tapped shift.
            Assert.Equal(days.Select(d => d.AddHours(8)), Calendar.Items.Select(i => i.StartTime.Value));
        }

        [Fact]
        public async Task ARefusedOpenShiftPickupShowsTheServersReason()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phonePickup", "jdoe", "Punch2026!");
            // Open shift 9002 (Tuesday 12:00-20:00) overlaps jdoe's weekday shift.
            ViewScheduleDetailsView page = p.Open(() => new ViewScheduleDetailsView(9002, true));
            // Waiting for rows makes sure the details are loaded before Submit is clicked.
            await p.RowsWhen(page, r => r.Count > 0);
            p.Click(page, AppResources.Submit);
            // The alert shows the server's refusal text word for word.
            Assert.Equal("The shift overlaps one you already work.", await p.NextAlert());
        }

        [Fact]
        public async Task AccrualBalancesCountTheApprovedTimeOffOfTheYear()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneAccrual", "jdoe", "Punch2026!");
            SeedAccrual vacation = p.Company.accruals.Single(a => a.code == "VAC");
            // The starting balance comes from the server's own computation at the server's clock,
            // so no seed amount is hard-coded.
            decimal before = p.F.Server.State.AccrualBalance(p.Company, vacation, 101, p.F.Server.State.Now()).available;
            // Adds an approved eight-hour day off yesterday for employee 101, so the page must
            // show the earlier available balance less 8 (for example, 40.00 becomes 32.00).
            p.F.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = TimePhone.Yesterday, EndDate = TimePhone.Yesterday, PayCode = 10, Hours = 8, Status = (int)ScheduleRequestStatus.APPROVED });

            ViewAccrualView page = p.Open(() => new ViewAccrualView());
            var rows = await p.RowsWhen(page, r => r.Count > 0);
            // The row format is the code, two spaces, the amount with two decimals, a space and
            // the localized word for hours.
            Assert.Equal("VAC  " + (before - 8).ToString("0.00") + " " + AppResources.hours, rows.Single(r => r.Text.StartsWith("VAC")).Text);
        }

        [Fact]
        public async Task PointsAddUpWithinTheExpiryAndTheLeaveCaseIsListed()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phonePoints", "jdoe", "Punch2026!");
            ViewPointView points = p.Open(() => new ViewPointView());
            var rows = await p.RowsWhen(points, r => r.Count > 0);
            DateTime now = p.F.Server.State.Now();
            // Only points dated after now minus the company's expiry days count. For example, with
            // a 365-day expiry, a point 400 days old is left out.
            var expected = p.Company.points.Where(x => x.employeeSeq == 101 && x.date > now.AddDays(-p.Company.pointExpiryDays)).ToList();
            // Compares the distinct rule names with the first word of each row's Detail, both
            // sorted. Page order does not matter, but each rule must appear in exactly one row.
            Assert.Equal(expected.Select(x => x.rule).Distinct().OrderBy(x => x), rows.Select(r => r.Detail.Split(' ')[0]).OrderBy(x => x));
            Assert.DoesNotContain(rows, r => r.Detail.Contains("2025"));

            // A null function key opens the signed-in employee's own cases, and the single row is
            // the case number and the reason.
            FmlaView fmla = p.Open(() => new FmlaView(null));
            Assert.Equal("FMLA-2026-01  Family care", Assert.Single(await p.RowsWhen(fmla, r => r.Count > 0)).Text);
        }

        [Fact]
        public async Task TheSupervisorsFmlaKeyListsTheTeamsCaseAndATappedOneItsDetails()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneFmlaTeam", "msmith", "Super2026!");
            // A key with the FMLA_SUMMARY code switches the view to the team's cases, listed by
            // employee name and reason.
            FmlaView fmla = p.Open(() => new FmlaView(new FenteRio.Data.Models.FunctionKeyModel.FunctionKey { nCode = (int)FunctionKeyCode.FMLA_SUMMARY }));
            ListRow row = Assert.Single(await p.RowsWhen(fmla, r => r.Count > 0));
            Assert.Equal("John Doe  Family care", row.Text);

            await p.Tap(row);
            // Tapping a case shows its details in an alert whose text ends with the hours used out
            // of the entitlement.
            Assert.EndsWith("Entitlement used: 0 of 480 hours", await p.NextAlert());
        }

        [Fact]
        public async Task TheDashboardsScheduleTabShowsTheWeekATappedDaysShiftAndTheNextWeek()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneWeekStrip", "jdoe", "Punch2026!");
            // Turns the dashboard tabs on before the page opens, then waits until the third tab
            // reads Schedule and the view model is idle before tapping it.
            await HomeJobTests.TurnOnTheDashboardTabsAsync(p.F);
            DashboardView dashboard = p.Open(() => new DashboardView(false));
            DashboardViewModel vm = p.F.OnUi(() => (DashboardViewModel)dashboard.BindingContext);
            await TimePhone.Until(() => p.F.OnUi(() => vm.DashBoardTapText3 == AppResources.Schedule && !vm.IsBusy));
            HomeJobTests.TapTab(p.F, dashboard, 3);
            // The schedule view is up once DashBoardView3 is set and SchedulesByEmp has loaded.
            await TimePhone.Until(() => p.F.OnUi(() => vm.DashBoardView3 && vm.SchedulesByEmp != null && !vm.IsBusy));

            // The strip: the seven days of this week from Sunday, each a tap.
            DateTime sunday = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
            // Day cells are the StackLayouts whose tap recognizer is bound to SelectedDayAction.
            // Each cell's labels joined by a space read like "Sun 07".
            List<StackLayout> days = p.F.OnUi(() => TimePhone.All(dashboard).OfType<StackLayout>().Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.Command == vm.SelectedDayAction)).ToList());
            Assert.Equal(Enumerable.Range(0, 7).Select(d => sunday.AddDays(d).ToString("ddd dd")), p.F.OnUi(() => days.Select(s => string.Join(" ", s.Children.OfType<Label>().Select(l => l.Text)))));

            // Another weekday: jdoe's shift of that day.
            int other = DateTime.Today.DayOfWeek == DayOfWeek.Wednesday ? 4 : 3;
            // Index 3 from Sunday is Wednesday. When today is Wednesday, Thursday (4) is used
            // instead, so the tap always picks a day other than today.
            p.F.OnUi(() => ((TapGestureRecognizer)days[other].GestureRecognizers[0]).SendTapped(days[other]));
            // The selected day has a single shift, and it starts at 08:00 that day.
            Assert.Equal(sunday.AddDays(other).AddHours(8), p.F.OnUi(() => vm.SchedulesByEmp.Single().Single().tStartTime));

            // ">" moves the period a week on.
            Button next = p.F.OnUi(() => TimePhone.All(dashboard).OfType<Button>().Single(b => "+".Equals(b.CommandParameter)));
            // The next-week button is found by its "+" CommandParameter, and the period label is
            // its only Label sibling in the same StackLayout.
            Label period = p.F.OnUi(() => ((StackLayout)next.Parent).Children.OfType<Label>().Single());
            p.F.OnUi(() => next.SendClicked());
            // Expected period: next Sunday through the Saturday after it. For example, for a week
            // starting Sunday the 7th, it runs from the 14th to the 20th, each written as MMM dd,
            // yyyy.
            string week = sunday.AddDays(7).ToString("MMM dd, yyyy") + " - " + sunday.AddDays(13).ToString("MMM dd, yyyy");
            // The label changes only after the reload, so it is polled before the final equality
            // check.
            await TimePhone.Until(() => p.F.OnUi(() => period.Text == week));
            Assert.Equal(week, p.F.OnUi(() => period.Text));
        }
    }
}
