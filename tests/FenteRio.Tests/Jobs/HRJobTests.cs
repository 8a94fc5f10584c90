/*
 * Opens two pages the way the app does. HR settings is opened from the home page's toolbar by page
 * name, and its field list is loaded. The supervisor's time-off requests are opened from the
 * dashboard's manager key, after one request has been seeded on the server.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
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
    /// The pages reached by name or by function key, as the app opens them:
    /// HR settings from the home menu (the app's NavigateToNOVAmobilePage, "HRSettingsView"), and
    /// the supervisor's time-off requests from the dashboard's Approve Time Off key (code 76).
    /// </summary>
    [Collection("Android host")]
    public class HRJobTests
    {
        [Fact]
        public async Task TheHomeMenuOpensHRSettingsByTheAppsPageName()
        {
            await using LoginJobFixture f = await PayJobTests.SignedInAsync("phoneHRMenu");
            // The home page setting is set before SetMainPage so that the root page built is
            // FeedsView.
            App.Context.Settings.nHomePageEnum = (int)PageIndex.HOME;
            Page home = f.OnUi(() => { ((App)Application.Current).SetMainPage(); return App._MainPage.RootPage; });
            Assert.IsType<FeedsView>(home);

            // The toolbar item is found by its caption and activated through IMenuItemController,
            // as a tap would.
            f.OnUi(() => ((IMenuItemController)home.ToolbarItems.First(t => t.Text == AppResources.HRSettings)).Activate());
            await PayJobTests.Until(f, () => App._MainPage.Navigation.NavigationStack.Last() is HRSettingsView);
            HRSettingsView page = (HRSettingsView)f.Top();
            Assert.Equal(AppResources.HRSettings, page.Title);
            // Sending Appearing starts the load that fills HRFieldList.
            PayJobTests.Appear(f, page);
            HRSettingsViewModel vm = f.OnUi(() => (HRSettingsViewModel)page.BindingContext);
            await PayJobTests.Until(f, () => vm.HRFieldList != null && vm.HRFieldList.Count > 0);
            Assert.Contains(vm.HRFieldList, i => i.cCaption == AppResources.MyCompany);
        }

        [Fact]
        public async Task TheSupervisorsApproveTimeOffKeyOpensTheRequestsToManage()
        {
            await using TimePhone p = await TimePhone.SignInAsync("phoneTimeOffKey", "msmith", "Super2026!");
            // Seeds one request for employee 101, three days ahead for 8 hours, so the list opened
            // below has exactly one row.
            p.F.Server.State.AddTimeOff(new TimeOffRecord { ClientID = p.Company.clientId, EmployeeSeq = 101, StartDate = DateTime.Today.AddDays(3), EndDate = DateTime.Today.AddDays(3), PayCode = 10, Hours = 8, Requested = DateTime.Now });

            DashboardView dashboard = p.Open(() => new DashboardView(false));
            DashboardViewModel vm = p.F.OnUi(() => (DashboardViewModel)dashboard.BindingContext);
            int nIndex = -1;
            // nIndex is set inside the polled condition; the ?? -1 keeps polling while MenuItems3
            // is still null.
            await TimePhone.Until(() => (nIndex = p.F.OnUi(() => vm.MenuItems3?.ToList().FindIndex(m => m.FunctionKeyObject.nCode == (int)FunctionKeyCode.APPROVE_REQUEST_TIMEOFF) ?? -1)) >= 0);
            // Gives a readable failure if the key never appeared in the manager menu.
            Assert.True(nIndex >= 0, "the manager menu lists Approve Time Off");

            p.F.OnUi(() => dashboard.FindByName<ListView>("Menu3List").NotifyRowTapped(nIndex, null));
            Page list = null;
            await TimePhone.Until(() => (list = p.F.OnUi(() => dashboard.Navigation.NavigationStack.Last())) is ManageTimeOffRequestsDualView);
            Assert.IsType<ManageTimeOffRequestsDualView>(list);
            Assert.Equal("Approve Time Off", list.Title);
            p.F.Draw(list);
            var rows = await p.RowsWhen(list, r => r.Count > 0);
            // The single row's detail carries the 8 hours of the seeded record, formatted as 8.00.
            Assert.Contains("8.00", Assert.Single(rows).Detail);
        }
    }
}
