using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Views;
using FenteRio.Data.Enumerations;
using FenteRio.Server;
using FenteRio.ViewModels;
using FenteRio.Views;
using OneSignalSDK.Xamarin;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The home job: after login the app's main page shows the user's data, its menu opens the
    /// dashboard, whose function keys open their pages (NavigateTo); an opened notification routes
    /// the main page to its page.
    /// </summary>
    [Collection("Android host")]
    public class HomeJobTests
    {
        /// <summary>Registers the phone, signs jdoe in on the login page and lets the head show the main page.</summary>
        private static async Task SignIn(LoginJobFixture f, string pDevice)
        {
            await f.RegisterAsync(pDevice);
            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { vm.cPassword = "Punch2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("main", f.NextPage());
        }

        /// <summary>What the head's ShowMainPage does: the app sets its main page.</summary>
        internal static NavigationPage ShowMainPage(LoginJobFixture f)
        {
            return f.OnUi(() =>
            {
                ((App)Application.Current).SetMainPage();
                return App._MainPage;
            });
        }

        internal static async Task Until(Func<bool> pCondition, string pWhat)
        {
            for (int i = 0; i < 200 && !pCondition(); i++)
                await Task.Delay(100);
            Assert.True(pCondition(), pWhat);
        }

        /// <summary>The rows of a list page as "text | detail".</summary>
        private static List<string> Rows(LoginJobFixture f, Page pPage)
        {
            return f.OnUi(() =>
            {
                ListView oList = ((Layout<View>)((ContentPage)pPage).Content).Children.OfType<ListView>().First();
                return ((IEnumerable)oList.ItemsSource ?? new object[0]).Cast<ListRow>().Select(r => r.Text + " | " + r.Detail).ToList();
            });
        }

        /// <summary>The home menu's Dashboard item opens the app's dashboard through the registered ILoginManager; it is drawn.</summary>
        internal static async Task<DashboardView> OpenDashboardAsync(LoginJobFixture f, Page pHome)
        {
            ToolbarItem oDashboardItem = f.OnUi(() => pHome.ToolbarItems.First(t => t.Text == AppResources.DashBoard));
            f.OnUi(() => ((IMenuItemController)oDashboardItem).Activate());
            await Until(() => f.Top() is DashboardView, "the dashboard is opened");
            DashboardView oDashboard = (DashboardView)f.Top();
            f.Draw(oDashboard);
            return oDashboard;
        }

        /// <summary>The settings page's switches turn the dashboard's time-off and schedule tabs on.</summary>
        internal static async Task TurnOnTheDashboardTabsAsync(LoginJobFixture f)
        {
            await App.Context.InitSettingsContext();
            SettingsMDView oSettings = f.OnUi(() => new SettingsMDView());
            SettingsMDViewModel svm = f.OnUi(() => (SettingsMDViewModel)oSettings.BindingContext);
            PayJobTests.Appear(f, oSettings);
            await Until(() => f.OnUi(() => svm.DashBoardTap1Checked && !svm.GetGroupWait && !svm.IsBusy), "the settings are read");
            f.OnUi(() => { svm.DashBoardTap2Checked = true; svm.DashBoardTap3Checked = true; });
        }

        /// <summary>Taps the header of the dashboard's tab (1 to 3), as a user does.</summary>
        internal static void TapTab(LoginJobFixture f, DashboardView pDashboard, int pTab)
        {
            f.OnUi(() => ((TapGestureRecognizer)pDashboard.FindByName<Label>("Tap1HeaderWidth" + pTab).GestureRecognizers[0]).SendTapped(null));
        }

        /// <summary>Whether the element is on the screen: it and all its parents are visible.</summary>
        internal static bool Shown(Element pElement)
        {
            return pElement == null || (!(pElement is VisualElement v) || v.IsVisible) && Shown(pElement.Parent);
        }

        /// <summary>The lists the dashboard shows in the tab of the named image.</summary>
        private static List<ListView> ShownLists(LoginJobFixture f, DashboardView pDashboard, string pTabImage)
        {
            return f.OnUi(() => TimePhone.All(pDashboard.FindByName<Image>(pTabImage).Parent).OfType<ListView>().Where(Shown).ToList());
        }

        /// <summary>The rows of the lists as their templates draw them: "text - detail", or the labels of a view cell.</summary>
        internal static List<string> Cells(LoginJobFixture f, List<ListView> pLists)
        {
            return f.OnUi(() => pLists.SelectMany(l => ((IEnumerable)l.ItemsSource ?? new object[0]).Cast<object>()
                .SelectMany(i => l.IsGroupingEnabled ? ((IEnumerable)i).Cast<object>() : new[] { i })
                .Select(i =>
                {
                    Cell oCell = (Cell)l.ItemTemplate.CreateContent();
                    oCell.BindingContext = i;
                    return oCell is TextCell t ? t.Text + " - " + t.Detail : string.Join(" ", TimePhone.All(((ViewCell)oCell).View).OfType<Label>().Select(x => x.Text));
                })).ToList());
        }

        [Fact]
        public async Task AfterLoginTheHomeShowsTheFeedAndAFunctionKeyOfTheDashboardOpensItsPage()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneHome");

            // The home page the settings choose (Home, as a new registration sets it).
            App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
            NavigationPage oMain = ShowMainPage(f);
            Page oHome = f.OnUi(() => oMain.RootPage);
            Assert.IsType<FeedsView>(oHome);
            f.Draw(oHome);
            await Until(() => Rows(f, oHome).Count > 0, "the feed is shown");
            Assert.Contains(Rows(f, oHome), r => r.StartsWith("Holiday party"));

            // The home menu opens the app's dashboard through the registered ILoginManager.
            DashboardView oDashboard = await OpenDashboardAsync(f, oHome);
            DashboardViewModel vm = (DashboardViewModel)oDashboard.BindingContext;
            await Until(() => f.OnUi(() => vm.MenuItems2 != null && vm.MenuItems2.Count > 0), "the function keys are listed");
            List<int> lCodes = f.OnUi(() => vm.MenuItems2.Select(m => m.FunctionKeyObject.nCode).ToList());
            // The keys the seed grants jdoe that the dashboard has a page for.
            Assert.Equal(new[] { 52, 77, 78, 74, 53, 54, 70, 58, 65, 63, 64, 68 }, lCodes);

            // A tap on the Schedule key opens the schedules page.
            int nIndex = lCodes.IndexOf((int)FunctionKeyCode.VIEW_SCHEDULE);
            f.OnUi(() => oDashboard.FindByName<ListView>("Menu2List").NotifyRowTapped(nIndex, null));
            await Until(() => f.Top() is ViewSchedulesView, "the schedules page is opened");
            Assert.Equal("Schedule", f.Top().Title);
        }

        [Fact]
        public async Task AfterTheSignInTheAddressHasTheCidTheTimesheetFieldsAreReadAndTheDashboardReloadsTheEmployee()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneHomeReload");

            // The client API address ends with the company's CID, taken from the sign-in.
            Assert.EndsWith("/api/7001", App.Context.Registration.cClientAppWebApiUri);
            // The access rows list the timesheet columns: the group columns are read by number.
            var oFields = App.Context.GetTimesheetFields(ProfileType.Employee);
            Assert.Equal(ErrorCodes.OK, oFields._errorCode);
            Assert.Equal(new[] { 1, 2 }, Tool.GetTimesheetGroupValues(oFields.DataList).Select(g => g.iGroupNumber));

            // The dashboard opens on its first tab for the employee (Self), with the current week.
            App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
            Page oHome = ShowMainPage(f).RootPage;
            f.Draw(oHome);
            DashboardView oDashboard = await OpenDashboardAsync(f, oHome);
            DashboardViewModel vm = (DashboardViewModel)oDashboard.BindingContext;
            await Until(() => f.OnUi(() => !string.IsNullOrEmpty(vm.DashBoardTSPayperiodDate) && !vm.IsBusy), "the week is shown");
            Assert.True(vm.IsDashBoardSelfSelected);
            Assert.True(App.Context.Settings.lDashBoardTap1);

            // Coming back to it reloads the employee's dashboard, not the user's (which would
            // switch the profile type to User).
            f.OnUi(() => { oDashboard.SendDisappearing(); oDashboard.SendAppearing(); });
            await Task.Delay(2000);
            await Until(() => f.OnUi(() => !vm.IsBusy), "the dashboard is reloaded");
            Assert.True(vm.IsDashBoardSelfSelected);
            Assert.Equal(ProfileType.Employee, App.Context.CurrentProfileType);
        }

        [Fact]
        public async Task TheSettingsTurnOnADashboardTabAndTheSupervisorSwitchesToTheTeamsAccrualsAndPoints()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneDashboardTeam", "msmith", "Super2026!");
            LoginJobFixture f = p.F;
            await TurnOnTheDashboardTabsAsync(f);

            App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
            Page oHome = ShowMainPage(f).RootPage;
            f.Draw(oHome);
            // The supervisor's employee list is kept first (when it comes, the dashboard on top loads again).
            await Until(() => App.Context.GetEmployeeListTask?.IsCompleted == true, "the employee list is kept");
            DashboardView oDashboard = await OpenDashboardAsync(f, oHome);
            DashboardViewModel vm = (DashboardViewModel)oDashboard.BindingContext;
            await Until(() => f.OnUi(() => vm.DashBoardTapText2 == AppResources.PTO && !string.IsNullOrEmpty(vm.DashBoardTSPayperiodDate) && !vm.IsBusy), "the tabs and the first are shown");
            TapTab(f, oDashboard, 2);
            await Until(() => f.OnUi(() => vm.DashBoardView2 && !vm.DashBoardView1 && vm.AccrualList != null && !vm.IsBusy), "the time-off tab is shown");
            // Myself: his own requests and balances; My Team: the requests to approve.
            Assert.Equal(new object[] { vm.EmpViewSchReqGrouped, vm.AccrualList }, ShownLists(f, oDashboard, "DashboardViewEmpImg2").Select(l => l.ItemsSource));
            Assert.Contains(Cells(f, ShownLists(f, oDashboard, "DashboardViewEmpImg2")), r => r.StartsWith("VAC - "));

            // My Team: the accrual and point keys open the employee searches.
            Button oTeam = f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Single(b => b.Text == AppResources.MyTeam && b.IsVisible && ((View)b.Parent).IsVisible));
            f.OnUi(() => oTeam.SendClicked());
            await Until(() => f.OnUi(() => !vm.IsDashBoardSelfSelected && !vm.IsBusy), "the team side is shown");
            Assert.Equal(new[] { oDashboard.FindByName<ListView>("PTOScheduleList") }, ShownLists(f, oDashboard, "DashboardViewEmpImg2"));
            foreach (var (nCode, oPage) in new[] { (FunctionKeyCode.VIEW_ACCRUAL, typeof(ViewAccrualEmployeeSearchView)), (FunctionKeyCode.VIEW_POINT, typeof(ViewPointEmployeeSearchView)) })
            {
                int nIndex = f.OnUi(() => vm.MenuItems2.ToList().FindIndex(m => m.FunctionKeyObject.nCode == (int)nCode));
                f.OnUi(() => oDashboard.FindByName<ListView>("Menu2List").NotifyRowTapped(nIndex, null));
                await Until(() => f.Top().GetType() == oPage, oPage.Name + " is opened");
                await f.OnUi(() => oDashboard.Navigation.PopAsync());
            }

            // The Schedule tab: the team's shifts of the day, and his own after Myself.
            TapTab(f, oDashboard, 3);
            await Until(() => f.OnUi(() => vm.DashBoardView3 && vm.SchedulesByDate != null && !vm.IsBusy), "the team's schedule is shown");
            Assert.Equal(new object[] { vm.SchedulesByDate }, ShownLists(f, oDashboard, "DashboardViewEmpImg3").Select(l => l.ItemsSource));
            f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Single(b => b.Text == AppResources.Myself && Shown(b)).SendClicked());
            await Until(() => f.OnUi(() => vm.IsDashBoardSelfSelected && vm.SchedulesByEmp != null && !vm.IsBusy), "his schedule is shown");
            Assert.Equal(new object[] { vm.SchedulesByEmp }, ShownLists(f, oDashboard, "DashboardViewEmpImg3").Select(l => l.ItemsSource));
        }

        [Fact]
        public async Task WithTheTabsOnTheEmployeeSeesHisRequestHisBalancesAndHisShiftsOnTheDashboard()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneDashboardSelf", "jdoe", "Punch2026!");
            LoginJobFixture f = p.F;
            f.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = DateTime.Today.AddDays(7), EndDate = DateTime.Today.AddDays(7), PayCode = 10, Hours = 8, Requested = DateTime.Now });
            // The tab shows the day's shifts: jdoe works today too (the seed has him Monday to Friday).
            List<int> lDays = p.Company.schedules.First(s => s.employeeSeq == 101).weekDays;
            if (!lDays.Contains((int)DateTime.Today.DayOfWeek))
                lDays.Add((int)DateTime.Today.DayOfWeek);
            await TurnOnTheDashboardTabsAsync(f);

            App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
            Page oHome = ShowMainPage(f).RootPage;
            f.Draw(oHome);
            DashboardView oDashboard = await OpenDashboardAsync(f, oHome);
            DashboardViewModel vm = (DashboardViewModel)oDashboard.BindingContext;
            await Until(() => f.OnUi(() => vm.DashBoardTapText3 == AppResources.Schedule && !string.IsNullOrEmpty(vm.DashBoardTSPayperiodDate) && !vm.IsBusy), "the tabs and the first are shown");

            // PTO: his pending request and his balances, without the approver's buttons.
            TapTab(f, oDashboard, 2);
            await Until(() => f.OnUi(() => vm.DashBoardView2 && vm.AccrualList != null && !vm.IsBusy), "the time-off tab is shown");
            List<string> lRows = Cells(f, ShownLists(f, oDashboard, "DashboardViewEmpImg2"));
            Assert.Equal("Vacation 8.00 " + AppResources.Pending, lRows[0]);
            Assert.Equal(new[] { "VAC", "SICK" }, lRows.Skip(1).Select(r => r.Split(" - ")[0]));
            Assert.DoesNotContain(f.OnUi(() => TimePhone.All(oDashboard).OfType<Button>().Where(Shown).Select(b => b.Text).ToList()), t => t == AppResources.Approve);

            // Schedule: his shift of the day.
            TapTab(f, oDashboard, 3);
            await Until(() => f.OnUi(() => vm.DashBoardView3 && vm.SchedulesByEmp != null && !vm.IsBusy), "the schedule tab is shown");
            Assert.Equal(new[] { "08:00 AM - 04:30 PM Location: [HQ] Head office" }, Cells(f, ShownLists(f, oDashboard, "DashboardViewEmpImg3")));
        }

        /// <summary>
        /// Opens a push notification with the data while the home page is shown: the app asks the
        /// head for its main page again, and the head's ShowMainPage sets it.
        /// </summary>
        private static NavigationPage OpenNotification(LoginJobFixture f, Dictionary<string, object> pData)
        {
            f.OnUi(() => OneSignal.Default.OpenNotification(pData));
            Assert.Equal("main", f.NextPage());
            // Each app started in this process subscribed once; later requests repeat the first.
            while (f.Manager.Pages.TryTake(out string cPage, TimeSpan.FromMilliseconds(200)))
                Assert.Equal("main", cPage);
            return ShowMainPage(f);
        }

        /// <summary>The buttons above a list page's rows.</summary>
        private static IEnumerable<Button> HeaderButtons(Page pPage)
        {
            return ((StackLayout)((StackLayout)((ContentPage)pPage).Content).Children[0]).Children.OfType<Button>();
        }

        private static List<Type> Stack(LoginJobFixture f, NavigationPage pPage)
        {
            return f.OnUi(() => pPage.Navigation.NavigationStack.Select(p => p.GetType()).ToList());
        }

        [Fact]
        public async Task ANotificationOpensItsPageOverTheFeedAndOnlyWhenItsFunctionIsThere()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneNotify");
            App.Context.Settings.nHomePageEnum = (int)PageIndex.MESSAGES;
            ShowMainPage(f);

            // An open shift offered: its details, with the pick-up button, over the feed.
            NavigationPage oMain = OpenNotification(f, new Dictionary<string, object> { ["NotifyType"] = "OpenSchedules", ["OpenScheduleID"] = "5" });
            Assert.Equal(new[] { typeof(FeedsView), typeof(ViewScheduleDetailsView) }, Stack(f, oMain));
            Assert.Contains(f.OnUi(() => HeaderButtons(oMain.CurrentPage).Select(b => b.Text).ToList()), t => t == AppResources.Submit);

            // A schedule to confirm: its details, without the pick-up; an ID that is no number leaves the feed.
            oMain = OpenNotification(f, new Dictionary<string, object> { ["NotifyType"] = "ScheduleConfirmation", ["ScheduleID"] = 7 });
            Assert.Equal(new[] { typeof(FeedsView), typeof(ViewScheduleDetailsView) }, Stack(f, oMain));
            Assert.Empty(f.OnUi(() => HeaderButtons(oMain.CurrentPage).ToList()));
            oMain = OpenNotification(f, new Dictionary<string, object> { ["NotifyType"] = "ScheduleConfirmation", ["ScheduleID"] = "x" });
            Assert.Equal(new[] { typeof(FeedsView) }, Stack(f, oMain));

            // Without the schedule function key the schedule links open the home page the settings choose.
            var oKeys = App.Context.FunctionKeyList.Employee;
            App.Context.FunctionKeyList.Employee = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.Base.FunctionKeyModel.FunctionKey>(oKeys.Where(k => k.nCode != (int)FunctionKeyCode.VIEW_SCHEDULE));
            oMain = OpenNotification(f, new Dictionary<string, object> { ["NotifyType"] = "OpenSchedules", ["OpenScheduleID"] = "5" });
            Assert.Equal(new[] { typeof(MessagesView) }, Stack(f, oMain));
            App.Context.FunctionKeyList.Employee = oKeys;

            // A paycheck: the paychecks over the feed when paychecks are on, else the home page.
            App.Context.PayrollConfig.payCheckEnabled = true;
            oMain = OpenNotification(f, new Dictionary<string, object> { ["NotifyType"] = "PaycheckReceived" });
            Assert.Equal(new[] { typeof(FeedsView), typeof(PaycheckListView) }, Stack(f, oMain));
            App.Context.PayrollConfig.payCheckEnabled = false;
            oMain = OpenNotification(f, new Dictionary<string, object> { ["NotifyType"] = "PaycheckReceived" });
            Assert.Equal(new[] { typeof(MessagesView) }, Stack(f, oMain));

            // Another kind opens the home page, and the route is followed once only.
            oMain = OpenNotification(f, new Dictionary<string, object> { ["NotifyType"] = "Other" });
            Assert.Equal(new[] { typeof(MessagesView) }, Stack(f, oMain));
            f.OnUi(() => OneSignal.Default.OpenNotification(new Dictionary<string, object> { ["NotifyType"] = "PaycheckReceived" }));
            f.OnUi(() => OneSignal.Default.OpenNotification(new Dictionary<string, object>()));
            while (f.Manager.Pages.TryTake(out string cPage, TimeSpan.FromMilliseconds(500))) { }
            Assert.Equal(new[] { typeof(MessagesView) }, Stack(f, ShowMainPage(f)));
        }

        [Fact]
        public async Task TheHomePageIsTheOneTheSettingsChooseWhenTheUserHasIt()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneHomeChoice");
            (int nHome, Type oPage)[] aChoices =
            {
                ((int)PageIndex.MESSAGES, typeof(MessagesView)),
                ((int)PageIndex.TIME, typeof(TimeDashboardView)),
                ((int)PageIndex.DASHBOARD, typeof(FeedsView)),
                // jdoe manages nobody: the feed; the company has HR and jdoe benefits.
                ((int)PageIndex.MYTEAM, typeof(FeedsView)),
                ((int)PageIndex.BENEFITS, typeof(BenefitsSummaryView)),
                ((int)PageIndex.HOME, typeof(FeedsView))
            };
            foreach (var c in aChoices)
            {
                App.Context.Settings.nHomePageEnum = c.nHome;
                Assert.Equal(c.oPage, ShowMainPage(f).RootPage.GetType());
            }

            // The messages home page lists the user's messages, newest first, with the home menu.
            App.Context.Settings.nHomePageEnum = (int)PageIndex.MESSAGES;
            Page oHome = ShowMainPage(f).RootPage;
            f.Draw(oHome);
            await Until(() => Rows(f, oHome).Count > 0, "the messages are shown");
            Assert.Equal(new[] { "* Safety shoes", "* Holiday hours", "* Welcome" }, Rows(f, oHome).Select(r => r.Split(" | ")[0]));
            Assert.Contains(oHome.ToolbarItems, t => t.Text == AppResources.DashBoard);
            Assert.Empty(f.OnUi(() => new MessagesView()).ToolbarItems);

            // A message read (tapped, its alert answered) is marked read: the list read again shows it so.
            using PunchJobTests.Alerts alerts = new PunchJobTests.Alerts();
            f.OnUi(() => ((Layout<View>)((ContentPage)oHome).Content).Children.OfType<ListView>().First().NotifyRowTapped(1, null));
            await Until(() => Rows(f, oHome)[1].StartsWith("Holiday hours"), "the message stays read");
        }

        [Fact]
        public async Task WithThePhonesNetworkOffTheMessagesCannotBeReadUntilItIsBackOn()
        {
            // The phone holds the app from its start, as the phone stand-in's program does.
            using FenteRio.Device.Phone phone = new FenteRio.Device.Phone(System.IO.TextWriter.Null);
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneNetworkOff");
            using PunchJobTests.Alerts alerts = new PunchJobTests.Alerts();
            App.Context.Settings.nHomePageEnum = (int)PageIndex.MESSAGES;
            try
            {
                FenteRio.Device.Network.Set("off");
                Page oHome = ShowMainPage(f).RootPage;
                f.Draw(oHome);
                await alerts.Expect(AppResources.Error + ": ");
                Assert.Empty(Rows(f, oHome));

                FenteRio.Device.Network.Set("on");
                f.OnUi(() => { oHome.SendDisappearing(); oHome.SendAppearing(); });
                await Until(() => Rows(f, oHome).Count > 0, "the messages are shown with the network back");
            }
            finally
            {
                FenteRio.Device.Network.Set("on");
            }
        }

        [Fact]
        public async Task ThePayBenefitsAndMyCompanyHomePagesHaveTheHomeMenu()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneHomeMenu");
            Page oHome = null;
            foreach (var c in new[] { ((int)PageIndex.PAY, typeof(PaycheckDetailsView)), ((int)PageIndex.BENEFITS, typeof(BenefitsSummaryView)), ((int)PageIndex.MYCOMPANY, typeof(EmployeeDirectoryView)) })
            {
                App.Context.Settings.nHomePageEnum = c.Item1;
                oHome = ShowMainPage(f).RootPage;
                Assert.IsType(c.Item2, oHome);
                Assert.Equal(new[] { AppResources.DashBoard, AppResources.MainMeu, AppResources.Messages, AppResources.Settings, AppResources.Logout, AppResources.HRSettings },
                    oHome.ToolbarItems.Select(t => t.Text));
            }
            f.Draw(oHome);
            await OpenDashboardAsync(f, oHome);
        }

        [Fact]
        public async Task TheTimeHomePageShowsTheSummaryAfterAFreshLogin()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneHomeTime");
            App.Context.Settings.nHomePageEnum = (int)PageIndex.TIME;
            Page oHome = ShowMainPage(f).RootPage;
            f.Draw(oHome);
            await Until(() => Rows(f, oHome).Count == 2, "the summary is shown");
            Assert.Equal(new[] { "Current: 0.00 hours", "Previous: 0.00 hours" }, Rows(f, oHome).Select(r => r.Split(" | ")[0]));
        }

        [Fact]
        public async Task TheSideMenuBecomesTheMainPageAndTheHeadsMessagesRouteOpensTheMessagesOverIt()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignIn(f, "phoneSideMenu");
            App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
            Page oHome = ShowMainPage(f).RootPage;

            // Main Menu hands the side menu to the head in a navigation page; the head sets it as
            // the main page (the heads' SetMasterDetailPage).
            ToolbarItem oItem = oHome.ToolbarItems.First(t => t.Text == AppResources.MainMeu);
            f.OnUi(() => ((IMenuItemController)oItem).Activate());
            Assert.NotNull(App.MenuMDViewPage);
            NavigationPage oMain = f.OnUi(() => (NavigationPage)App.MenuMDViewPage.Parent);
            f.OnUi(() => ((App)Application.Current).SetMasterDetailPage(oMain));
            Assert.Same(oMain, App._MainPage);

            // On Android the messages open from a notification only over a modal page.
            f.OnUi(() => ((App)Application.Current).GotoMessagesPage());
            Assert.Equal(new[] { typeof(MenuMDView) }, Stack(f, oMain));
            await f.OnUi(() => oMain.Navigation.PushModalAsync(new ContentPage()));
            f.OnUi(() => ((App)Application.Current).GotoMessagesPage());
            await Until(() => Stack(f, oMain).Count == 2, "the messages are opened");
            Assert.Equal(new[] { typeof(MenuMDView), typeof(MessagesView) }, Stack(f, oMain));
        }
    }
}
