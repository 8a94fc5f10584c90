/*
 * TimePhone signs one login in against a fresh LoginJobFixture. It sets the server clock to 20:00
 * yesterday, then registers, validates and confirms the device through the app context before
 * logging in. Alerts and action sheets reach it through MessagingCenter: alerts are queued and
 * answered true, and sheets are answered with SheetChoice or cancel. Tests open pages with Open,
 * read ListRow items from list views, tap rows and click buttons on the UI thread. They wait with
 * RowsWhen, NextAlert or Until, each polling 100 times, 100 ms apart. TimesheetJobTests uses it to
 * check hours computed from seeded punches, submission, pay periods, offline loading, and
 * supervisor approvals with undo.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Views;
using FenteRio.Data.Enumerations;
using FenteRio.Server;
using FenteRio.ViewModels;
using FenteRio.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The phone of one signed-in login for the time jobs: its pages' rows, the alerts and action
    /// sheets they show (answered as the test says), and the server's clock set to yesterday
    /// evening so that yesterday lies in the current pay period.
    /// </summary>
    public sealed class TimePhone : IAsyncDisposable
    {
        /// <summary>
        /// Assigned once in SignInAsync. Every server and UI access of the phone goes through it.
        /// </summary>
        public LoginJobFixture F { get; private set; }
        /// <summary>
        /// The alert handler enqueues while the test dequeues, so a concurrent queue is used.
        /// Messages come out in the order the app showed them.
        /// </summary>
        public readonly ConcurrentQueue<string> Alerts = new ConcurrentQueue<string>();
        /// <summary>The button an action sheet is answered with (null: its cancel button).</summary>
        public string SheetChoice;
        /// <summary>
        /// Private key object for the subscriptions, so DisposeAsync removes exactly this phone's
        /// handlers.
        /// </summary>
        private readonly object _subscriber = new object();
        /// <summary>
        /// Fixed when the type is first used. Every test computes its punch times from it.
        /// </summary>
        public static readonly DateTime Yesterday = DateTime.Today.AddDays(-1);

        public static async Task<TimePhone> SignInAsync(string pDevice, string pLogin, string pPassword)
        {
            TimePhone p = new TimePhone();
            p.F = await LoginJobFixture.StartAsync();
            // If today is the 10th, the server's now is the 9th at 20:00. A punch from 08:00 to
            // 16:30 on the 9th then lies before the server's now.
            p.F.Server.State.Now = () => Yesterday.AddHours(20);
            // Server log lines are discarded.
            p.F.Server.State.Log = s => { };
            // Every alert is answered true, so confirmation dialogs always proceed. The message is
            // kept for NextAlert.
            MessagingCenter.Subscribe<Page, AlertArguments>(p._subscriber, Page.AlertSignalName, (s, a) => { p.Alerts.Enqueue(a.Message); a.SetResult(true); });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(p._subscriber, Page.ActionSheetSignalName, (s, a) => a.SetResult(p.SheetChoice ?? a.Cancel));
            var oContext = FenteRio.App.Context;
            var r = new FenteRio.Data.Models.RegistrationModel.Registration { cDeviceID = pDevice, cClientID = "DEMO01", cRegisterUserID = pLogin, isProduction = true, nAppType = 0, lIsUser = false, cAppVersion = FenteRio.App.AppVersion };
            oContext.Registration = r;
            // These registration steps run in order, and each must return Success. The confirm
            // step reads the security code the server stored under this device id.
            Assert.Equal(ErrorCodes.Success, (await oContext.DeviceLookup(r))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationValidate(r, pPassword, "0"))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegisterDevice(r, SendTokenTo.EMAIL, pPassword, "0"))._errorCode);
            Assert.Equal(ErrorCodes.Success, (await oContext.RegistrationConfirm(r, p.F.Server.State.Devices[pDevice].SecurityCode, pPassword, DeviceOSType.Android))._errorCode);
            // The view model is built on the UI thread with the client id used for registration.
            // The login must navigate to the page named "main".
            LoginViewModel vm = p.F.OnUi(() => new LoginViewModel(null, p.F.Manager, false, false, "DEMO01"));
            p.F.OnUi(() => { vm.cPassword = pPassword; vm.LoginAction.Execute(null); });
            Assert.Equal("main", p.F.NextPage());
            return p;
        }

        /// <summary>
        /// The first seeded company, whose client id the tests copy into records.
        /// </summary>
        public SeedCompany Company => F.Server.State.Seed.companies[0];

        /// <summary>A worked span of the employee, as the punch job stores it.</summary>
        public void Punch(int pEmployeeSeq, DateTime pIn, DateTime? pOut)
        {
            // A null pOut stores only the punch in, leaving an open day like the missing-punch
            // test needs.
            F.Server.State.AddPunch(Company, pEmployeeSeq, pIn, (int)FunctionKeyCode.PUNCH_IN, "1", null, null, "", "");
            if (pOut != null)
                F.Server.State.AddPunch(Company, pEmployeeSeq, pOut.Value, (int)FunctionKeyCode.PUNCH_OUT, "1", null, null, "", "");
        }

        /// <summary>Opens the page in a navigation page (as the menu pushes it) and makes it appear.</summary>
        public T Open<T>(Func<T> pMake) where T : Page
        {
            // The page is wrapped in a new NavigationPage that replaces MainPage, so pushes from
            // it have a stack. SendAppearing starts its loading.
            return F.OnUi(() =>
            {
                T oPage = pMake();
                var oNav = new NavigationPage(oPage);
                Application.Current.MainPage = oNav;
                LoginJobFixture.IsPlatformEnabled.SetValue(oPage, true);
                oPage.SendAppearing();
                return oPage;
            });
        }

        /// <summary>
        /// Lazy preorder walk: the root first, then each child's subtree in logical-child order.
        /// </summary>
        public static IEnumerable<Element> All(Element pElement)
        {
            yield return pElement;
            foreach (Element c in ((IElementController)pElement).LogicalChildren)
                foreach (Element x in All(c))
                    yield return x;
        }

        /// <summary>The rows of a list page, once it has loaded them.</summary>
        public List<ListRow> Rows(Page pPage)
        {
            // Collects every ListRow from every ListView's ItemsSource in tree order. Sources that
            // are not IEnumerable, and items that are not ListRow, are skipped.
            return F.OnUi(() => All(pPage).OfType<ListView>().Select(l => l.ItemsSource).OfType<IEnumerable>().SelectMany(s => s.OfType<ListRow>()).ToList());
        }

        public async Task<List<ListRow>> RowsWhen(Page pPage, Func<List<ListRow>, bool> pDone)
        {
            // Up to 100 reads, 100 ms apart, so about 10 seconds.
            for (int i = 0; i < 100; i++)
            {
                var lRows = Rows(pPage);
                if (pDone(lRows))
                    return lRows;
                await Task.Delay(100);
            }
            // After the last try the current rows are returned even though pDone never held. The
            // caller's assertions report the failure.
            return Rows(pPage);
        }

        public async Task Tap(ListRow pRow)
        {
            // The row's Tapped task is started on the UI thread and awaited, so the tap's own work
            // finishes before this returns.
            await F.OnUi(() => pRow.Tapped());
        }

        public void Click(Page pPage, string pText)
        {
            // First throws when no button carries the text. With several, the first in tree order
            // is clicked.
            F.OnUi(() => All(pPage).OfType<Button>().First(b => b.Text == pText).SendClicked());
        }

        public void ClickToolbar(Page pPage, string pText)
        {
            F.OnUi(() => ((IMenuItemController)pPage.ToolbarItems.First(t => t.Text == pText)).Activate());
        }

        /// <summary>The next alert's message (10 s at most).</summary>
        public async Task<string> NextAlert()
        {
            // Polls the queue about 10 seconds. Null is returned when no alert came, which fails
            // any Assert.Equal on an expected message.
            for (int i = 0; i < 100; i++)
            {
                if (Alerts.TryDequeue(out string cMessage))
                    return cMessage;
                await Task.Delay(100);
            }
            return null;
        }

        public static async Task Until(Func<bool> pDone)
        {
            // Stops as soon as pDone holds. On timeout it returns silently, so callers assert
            // afterwards.
            for (int i = 0; i < 100 && !pDone(); i++)
                await Task.Delay(100);
        }

        public async ValueTask DisposeAsync()
        {
            // Unsubscribed before the fixture is disposed, so later tests' alerts do not reach
            // this phone's queue.
            MessagingCenter.Unsubscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(_subscriber, Page.ActionSheetSignalName);
            await F.DisposeAsync();
        }
    }

    /// <summary>
    /// The employee's timesheet with the hours the server computes from the punches and
    /// its submission (with the app's missing-punch check); the supervisor's timesheet approval
    /// and daily approval with undo.
    /// </summary>
    [Collection("Android host")]
    public class TimesheetJobTests
    {
        /// <summary>
        /// The Submit button's text, also used to build the confirmation message "Submit?" style
        /// text.
        /// </summary>
        static readonly string Submit = PortableResources.Resources.AppResources.Submit_Timesheet;

        [Fact]
        public async Task AnEmployeeSeesThePunchedHoursAndSubmitsTheTimesheet()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneSheet", "jdoe", "Punch2026!");
            // 08:00 to 16:30 yesterday gives 8.5 hours, shown as "8.50".
            p.Punch(101, TimePhone.Yesterday.AddHours(8), TimePhone.Yesterday.AddHours(16.5));

            TimesheetView page = p.Open(() => new TimesheetView(null));
            var rows = await p.RowsWhen(page, r => r.Count > 0);
            // Row text is the date in MM/dd/yyyy format, two spaces, then the in and out times.
            Assert.Equal(TimePhone.Yesterday.ToString("MM/dd/yyyy") + "  08:00 AM - 04:30 PM", Assert.Single(rows).Text);
            Assert.Contains("8.50", rows[0].Detail);

            p.Click(page, Submit);
            Assert.Equal("The timesheet has been submitted.", await p.NextAlert());
            Assert.True(p.F.Server.State.Timesheets.Single(t => t.EmployeeSeq == 101).Submitted);
        }

        [Fact]
        public async Task ASubmitCommentWithAnAmpersandReachesTheServerWhole()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneSheetComment", "jdoe", "Punch2026!");
            p.Punch(101, TimePhone.Yesterday.AddHours(8), TimePhone.Yesterday.AddHours(16.5));
            TimesheetView page = p.Open(() => new TimesheetView(null));
            await p.RowsWhen(page, r => r.Count > 0);
            TimesheetRecord sheet = p.F.Server.State.Timesheets.Single(t => t.EmployeeSeq == 101);

            // Calls the app context directly with a comment holding "&", "+" and "=". The server
            // must store it character for character.
            var response = await FenteRio.App.Context.SubmitTimesheet(sheet.Seq.ToString(), true, "Checked & signed + 1 day = 8.50");
            Assert.Equal(ErrorCodes.Success, response._errorCode);
            Assert.Equal("Checked & signed + 1 day = 8.50", sheet.SubmitComment);
        }

        [Fact]
        public async Task TheDashboardsTimesheetTabOpensTheTimesheetAndSubmitsIt()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneDashSheet", "jdoe", "Punch2026!");
            p.Punch(101, TimePhone.Yesterday.AddHours(8), TimePhone.Yesterday.AddHours(16.5));

            DashboardView dashboard = p.Open(() => new DashboardView(false));
            DashboardViewModel vm = p.F.OnUi(() => (DashboardViewModel)dashboard.BindingContext);
            // Waits until the timesheet key is enabled and the menu holds the SUBMIT_TIMESHEET
            // function key.
            await TimePhone.Until(() => p.F.OnUi(() => vm.IsTimesheetFunckeyEnabled && vm.MenuItems2 != null && vm.MenuItems2.Any(m => m.FunctionKeyObject.nCode == (int)FunctionKeyCode.SUBMIT_TIMESHEET)));

            // Go to Timesheet: the employee's timesheet key of the menu opens the timesheet.
            p.F.OnUi(() => vm.TSDetailAction.Execute(null));
            Page sheet = null;
            // sheet is assigned inside the lambda, so the page found on top of the stack is kept.
            await TimePhone.Until(() => (sheet = p.F.OnUi(() => dashboard.Navigation.NavigationStack.Last())) is TimesheetView);
            p.F.OnUi(() => dashboard.SendDisappearing());
            p.F.Draw(sheet);
            Assert.Contains("8.50", Assert.Single(await p.RowsWhen(sheet, r => r.Count > 0)).Detail);

            // Back on the tab: the hours the timesheet brought, and Submit after the confirmation.
            p.F.OnUi(() => dashboard.Navigation.PopAsync());
            p.F.Draw(dashboard);
            // Back on the dashboard, the fourth action button must be enabled and the view model
            // idle before its totals are read.
            await TimePhone.Until(() => p.F.OnUi(() => vm.lTSBtnAction4 && !vm.IsBusy));
            Assert.Equal("8.50", p.F.OnUi(() => vm.DashBoardTSTotalRegHr));
            p.F.OnUi(() => vm.SelectedTSBtnAction.Execute("Btn4"));
            // Two alerts arrive in order: the confirmation, answered true, then the submitted
            // message.
            Assert.Equal(Submit + "?", await p.NextAlert());
            Assert.Equal(PortableResources.Resources.AppResources.TimesheetSubmittedMsg, await p.NextAlert());
            Assert.True(p.F.Server.State.Timesheets.Single(t => t.EmployeeSeq == 101).Submitted);
        }

        [Fact]
        public async Task AChosenPayPeriodShowsItsOwnHours()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneSheetPeriod", "jdoe", "Punch2026!");
            // The day before the start of yesterday's pay period. If that period starts on the
            // 8th, previous is the 7th, the last day of the prior period.
            DateTime previous = p.Company.payPeriod.PeriodOf(TimePhone.Yesterday).start.AddDays(-1);
            // 09:00 to 13:00 gives 4 hours, shown as "4.00".
            p.Punch(101, previous.AddHours(9), previous.AddHours(13));
            p.Punch(101, TimePhone.Yesterday.AddHours(8), TimePhone.Yesterday.AddHours(16.5));

            TimesheetView page = p.Open(() => new TimesheetView(null));
            Assert.Contains("8.50", Assert.Single(await p.RowsWhen(page, r => r.Count > 0)).Detail);
            Picker periods = p.F.OnUi(() => TimePhone.All(page).OfType<Picker>().Single());
            // The picker offers three periods. Index 0 is the one holding previous, as the row
            // checks below prove.
            Assert.Equal(3, p.F.OnUi(() => periods.Items.Count));
            p.F.OnUi(() => periods.SelectedIndex = 0);
            ListRow row = Assert.Single(await p.RowsWhen(page, r => r.Count == 1 && r[0].Detail.Contains("4.00")));
            Assert.StartsWith(previous.ToString("MM/dd/yyyy"), row.Text);
        }

        [Fact]
        public async Task WithTheNetworkOffTheTimesheetSaysWhyItIsEmpty()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneSheetOffline", "jdoe", "Punch2026!");
            try
            {
                FenteRio.Device.Network.Set("off");
                // A connection reporting IsConnected false is registered, so the app sees the
                // network as down before the page loads.
                DependencyService.RegisterSingleton<FenteRio.DataAccess.INetworkConnection>(new Network { IsConnected = false });
                TimesheetView page = p.Open(() => new TimesheetView(null));
                Assert.Equal(PortableResources.Resources.AppResources.NetworkError, await p.NextAlert());
                Assert.Empty(p.Rows(page));
            }
            finally
            {
                FenteRio.Device.Network.Set("on");
            }
        }

        [Fact]
        public async Task ADayWithAMissingPunchOutStopsTheSubmission()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneSheetMissing", "jdoe", "Punch2026!");
            // No punch out gives 0.00 hours and one missing punch, which blocks the submission.
            p.Punch(101, TimePhone.Yesterday.AddHours(8), null);

            TimesheetView page = p.Open(() => new TimesheetView(null));
            Assert.Contains("0.00", Assert.Single(await p.RowsWhen(page, r => r.Count > 0)).Detail);
            p.Click(page, Submit);
            Assert.Equal("The timesheet has 1 missing punches.", await p.NextAlert());
            Assert.DoesNotContain(p.F.Server.State.Timesheets, t => t.EmployeeSeq == 101 && t.Submitted);
        }

        [Fact]
        public async Task ASupervisorApprovesATimesheetThenTakesADayBackAndApprovesTheDay()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneApprove", "msmith", "Super2026!");
            p.Punch(101, TimePhone.Yesterday.AddHours(8), TimePhone.Yesterday.AddHours(16.5));

            ManageTimeSheetView manage = p.Open(() => new ManageTimeSheetView(null));
            // At least two rows are awaited. John's row is picked by its exact text, and its
            // Detail starts with his 8.50 hours.
            var rows = await p.RowsWhen(manage, r => r.Count >= 2);
            ListRow john = rows.Single(r => r.Text == "Doe, John [E101]");
            Assert.StartsWith("8.50", john.Detail);
            // The action sheet that tapping the row opens is answered with Approve.
            p.SheetChoice = PortableResources.Resources.AppResources.Approve;
            await p.Tap(john);
            await TimePhone.Until(() => p.F.Server.State.Timesheets.Any(t => t.EmployeeSeq == 101 && t.Approved));
            Assert.True(p.F.Server.State.Timesheets.Single(t => t.EmployeeSeq == 101).Approved);

            TimesheetDailyApprovalView daily = p.Open(() => new TimesheetDailyApprovalView(null));
            await p.Tap((await p.RowsWhen(daily, r => r.Count >= 2)).Single(r => r.Text == "Doe, John [E101]"));
            Page days = null;
            await TimePhone.Until(() => (days = p.F.OnUi(() => daily.Navigation.NavigationStack.Last())) != daily);
            p.F.Draw(days);
            ListRow day = Assert.Single(await p.RowsWhen(days, r => r.Count > 0));
            // The day row ends with the Approved text, because approving the timesheet approved
            // its day.
            Assert.EndsWith(PortableResources.Resources.AppResources.Approved, day.Text);

            // Tapping an approved day takes it back, and the server then clears the timesheet's
            // approval.
            await p.Tap(day);
            await TimePhone.Until(() => !p.F.Server.State.Timesheets.Single(t => t.EmployeeSeq == 101).Approved);
            Assert.False(p.F.Server.State.Timesheets.Single(t => t.EmployeeSeq == 101).Approved);
            // Waits until the single day row no longer ends with Approved, before it is tapped
            // again.
            day = Assert.Single(await p.RowsWhen(days, r => r.Count == 1 && !r[0].Text.EndsWith(PortableResources.Resources.AppResources.Approved)));

            await p.Tap(day);
            // The second tap approves the day alone, marking the employee's punches DayApproved.
            await TimePhone.Until(() => p.F.Server.State.Punches.Any(x => x.EmployeeSeq == 101 && x.DayApproved));
            Assert.True(p.F.Server.State.Punches.First(x => x.EmployeeSeq == 101).DayApproved);
        }
    }
}
