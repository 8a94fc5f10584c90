/*
 * Checks the side menu after login: a device is registered, DEMO01 signs in, and MenuMDView is
 * opened by the name CommonUI asks the app for. OpenSideMenu is the shared setup each test runs on
 * its own fixture, and Until polls a condition on the test thread. The tests read the menu's lists
 * of function keys and pages, tap rows and watch the navigation stack. They also subscribe to
 * MessagingCenter under both view model types to see which sender type each message goes out
 * under. Subscriptions are removed in a finally block because MessagingCenter is static and would
 * otherwise keep them for later tests.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Views;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess.Helpers;
using FenteRio.ViewModels;
using FenteRio.Views;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The side menu (MenuMDView) after login: its MenuMDViewModel runs DashboardViewModel's code
    /// as its own (it derives from it), so it lists the dashboard's function keys, opens their
    /// pages, and what that code sends reaches MenuMDView.
    /// </summary>
    [Collection("Android host")]
    public class DedupSideMenuTests
    {
        /// <summary>
        /// Builds the side menu as the app shows it after a login and returns the page, so tests
        /// can reach its named lists and its BindingContext.
        /// </summary>
        private static async Task<MenuMDView> OpenSideMenu(LoginJobFixture f, string pDevice)
        {
            await f.RegisterAsync(pDevice);
            LoginViewModel oLogin = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { oLogin.cPassword = "Punch2026!"; oLogin.LoginAction.Execute(null); });
            // The login must have moved on to the main page before the menu is built on top of it.
            Assert.Equal("main", f.NextPage());
            return f.OnUi(() =>
            {
                ((App)Application.Current).SetMainPage();
                // The page CommonUI asks the app for by name.
                MenuMDView oPage = (MenuMDView)new CommonUIDependency().GetNOVAmobilePage("MenuMDView");
                // The menu is pushed onto App._MainPage, so the pages its rows open land on that
                // stack, which the tests read through NavigationStack.Last().
                App._MainPage.PushAsync(oPage);
                // Marking the page platform-enabled makes it act as a rendered page; SendAppearing
                // then starts the loading the view model does when the page is shown.
                LoginJobFixture.IsPlatformEnabled.SetValue(oPage, true);
                oPage.SendAppearing();
                return oPage;
            });
        }

        /// <summary>
        /// Checks up to 200 times, 100 ms apart (about 20 seconds), then asserts once more, so a
        /// timeout fails with pWhat as its message.
        /// </summary>
        private static async Task Until(Func<bool> pCondition, string pWhat)
        {
            // For example, a condition that becomes true on the third check ends the loop after
            // two delays.
            for (int i = 0; i < 200 && !pCondition(); i++)
                await Task.Delay(100);
            Assert.True(pCondition(), pWhat);
        }

        [Fact]
        public async Task AfterLoginTheSideMenuListsTheFunctionKeysAndOneOpensItsPage()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            MenuMDView oPage = await OpenSideMenu(f, "phoneSideMenu");
            // The page's binding context is the menu's own view model, which derives from
            // DashboardViewModel.
            MenuMDViewModel vm = (MenuMDViewModel)oPage.BindingContext;

            // The function keys arrive some time after Appearing, so the test waits for them
            // before reading them.
            await Until(() => f.OnUi(() => vm.MenuItems2 != null && vm.MenuItems2.Count > 0), "the function keys are listed");
            List<int> lCodes = f.OnUi(() => vm.MenuItems2.Select(m => m.FunctionKeyObject.nCode).ToList());
            // The exact order is asserted, and lCodes is reused below both as the expected rows
            // and to find the row to tap.
            Assert.Equal(new[] { 52, 77, 78, 74, 53, 54, 70, 58, 65, 63, 64, 68 }, lCodes);

            // The side menu's lists show what the view model built once the page has appeared.
            ListView oEmployeeList = oPage.FindByName<ListView>("listView2");
            // Matching the codes with SequenceEqual ties each row index to its position in lCodes,
            // which the tap below relies on.
            await Until(() => f.OnUi(() => oEmployeeList.ItemsSource is IEnumerable<FenteRio.Models.HomeModel.MenuItem> rows
                && rows.Select(m => m.FunctionKeyObject.nCode).SequenceEqual(lCodes)), "the function keys are rows of the menu's list");
            Assert.Contains(f.OnUi(() => ((IEnumerable<FenteRio.Models.HomeModel.MenuItem>)oPage.FindByName<ListView>("listView1").ItemsSource).Select(m => m.PageLabel).ToList()),
                l => l == PortableResources.Resources.AppResources.Messages);

            // The hamburger (the dashboard's command) presents the menu: MenuMDView hears it.
            f.OnUi(() => vm.OnTapCommand.Execute(null));
            // IsPresented turning true shows that MenuMDView received what the command sent.
            Assert.True(f.OnUi(() => oPage.IsPresented));

            // A tapped row opens its function's page.
            int nSchedule = lCodes.IndexOf((int)FunctionKeyCode.VIEW_SCHEDULE);
            // The row index comes from lCodes, which matches the list's rows as checked above;
            // IndexOf would give -1 if the key were missing.
            f.OnUi(() => ((IListViewController)oEmployeeList).NotifyRowTapped(nSchedule, null));
            // Navigation happens asynchronously, so the top of the stack is polled.
            await Until(() => f.OnUi(() => App._MainPage.Navigation.NavigationStack.Last()) is ViewSchedulesView, "the schedules page is opened");
        }

        [Fact]
        public async Task AMainMenuRowOpensThePageItNames()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            MenuMDView oPage = await OpenSideMenu(f, "phoneSideMenuRows");
            ListView oMainList = oPage.FindByName<ListView>("listView1");
            // Finds the main list's row whose PageView is the Settings page; FindIndex gives -1 if
            // there is none.
            int nSettings = f.OnUi(() => ((IEnumerable<FenteRio.Models.HomeModel.MenuItem>)oMainList.ItemsSource).ToList().FindIndex(m => m.PageView == (int)PageEnum.Settings));
            f.OnUi(() => ((IListViewController)oMainList).NotifyRowTapped(nSettings, null));
            await Until(() => f.OnUi(() => App._MainPage.Navigation.NavigationStack.Last()) is SettingsMDView, "the settings page is opened");
        }

        [Fact]
        public async Task MessagesGoOutUnderTheSendersOwnTypeAndApprovalConfirmsThroughTheMenusOwnPiece()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            MenuMDView oPage = await OpenSideMenu(f, "phoneSideMenuRules");
            MenuMDViewModel vm = (MenuMDViewModel)oPage.BindingContext;
            // A plain DashboardViewModel on the same navigation, so the same command can be
            // compared across the two sender types.
            DashboardViewModel oDashboard = f.OnUi(() => new DashboardViewModel(oPage.Navigation));

            // One listener object holds all five subscriptions, and the finally block removes them
            // by that key.
            object oListener = new object();
            List<string> lHeard = new List<string>();
            // MessagingCenter delivers only to subscriptions whose sender type matches the type
            // the message is sent with. "dashboard" can therefore only come from oDashboard, and
            // "menu" only from the derived view model.
            MessagingCenter.Subscribe<DashboardViewModel>(oListener, "Hamburger", s => lHeard.Add("dashboard"));
            MessagingCenter.Subscribe<MenuMDViewModel>(oListener, "Hamburger", s => lHeard.Add("menu"));
            MessagingCenter.Subscribe<DashboardViewModel, int>(oListener, "ConfirmApprove", (s, n) => lHeard.Add("dashboard approves " + n));
            MessagingCenter.Subscribe<MenuMDViewModel, int>(oListener, "ConfirmApprove", (s, n) => lHeard.Add("menu approves " + n));
            MessagingCenter.Subscribe<MenuMDViewModel, int>(oListener, "ConfirmDecline", (s, n) => lHeard.Add("menu declines " + n));
            try
            {
                f.OnUi(() => oDashboard.OnTapCommand.Execute(null));
                f.OnUi(() => vm.OnTapCommand.Execute(null));
                // The order follows the order in which the two commands were executed.
                Assert.Equal(new[] { "dashboard", "menu" }, lHeard);
                // Cleared so that the approval check below sees only the approve and decline
                // messages.
                lHeard.Clear();

                // One request selected in each. The dashboard confirms an approval; the menu's
                // piece (SelectApproveActionc) confirms pending or noted ones and declines.
                foreach (DashboardViewModel oModel in new[] { oDashboard, vm })
                {
                    f.OnUi(() =>
                    {
                        // The request has only its schedule seq and selection set; the int heard
                        // below is 1, not 7.
                        var oRequest = new DashboardViewModel.SingleDateSchedule { iScheduleSeq = 7, IsSelected = true };
                        oModel.SelectedScheduleGrouped = new ObservableCollection<Grouping<string, DashboardViewModel.SingleDateSchedule>>
                        {
                            new Grouping<string, DashboardViewModel.SingleDateSchedule>("Monday", new[] { oRequest })
                        };
                    });
                }
                // Each action runs on the UI thread, in the order its message is expected.
                f.OnUi(() => oDashboard.ApproveSelectedAction.Execute(null));
                f.OnUi(() => vm.ApproveSelectedAction.Execute(null));
                f.OnUi(() => vm.DeclineSelectedAction.Execute(null));
                // No "menu approves" entry is expected: the menu's approve confirms nothing for
                // this request, while its decline does.
                Assert.Equal(new[] { "dashboard approves 1", "menu declines 1" }, lHeard);
            }
            finally
            {
                // Removed even when an assertion fails, because the static MessagingCenter would
                // keep these handlers alive into later tests.
                MessagingCenter.Unsubscribe<DashboardViewModel>(oListener, "Hamburger");
                MessagingCenter.Unsubscribe<MenuMDViewModel>(oListener, "Hamburger");
                MessagingCenter.Unsubscribe<DashboardViewModel, int>(oListener, "ConfirmApprove");
                MessagingCenter.Unsubscribe<MenuMDViewModel, int>(oListener, "ConfirmApprove");
                MessagingCenter.Unsubscribe<MenuMDViewModel, int>(oListener, "ConfirmDecline");
            }
        }
    }
}
