using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.ViewModels;
using CommonUI.Views;
using FenteRio.ViewModels;
using FenteRio.Views;
using Microcharts;
using Microcharts.Forms;
using Xamarin.Forms;
using Xunit;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// Paychecks, benefits, the employee directory and HR settings through the pages and view
    /// models the app opens, signed in as jdoe against the server stand-in.
    /// </summary>
    [Collection("Android host")]
    public class PayJobTests
    {
        /// <summary>Registers the phone and signs jdoe in with the password, as a new user does.</summary>
        internal static async Task<LoginJobFixture> SignedInAsync(string pDeviceID)
        {
            LoginJobFixture f = await LoginJobFixture.StartAsync();
            await f.RegisterAsync(pDeviceID);
            await FenteRio.App.Context.InitSettingsContext();
            LoginViewModel vm = f.OnUi(() => new LoginViewModel(null, f.Manager, false, false, "DEMO01"));
            f.OnUi(() => { vm.cPassword = "Punch2026!"; vm.LoginAction.Execute(null); });
            Assert.Equal("main", f.NextPage());
            return f;
        }

        /// <summary>The page comes on the screen (Appearing), as the host does when it draws it.</summary>
        internal static void Appear(LoginJobFixture f, Page pPage)
        {
            f.OnUi(() => pPage.SendAppearing());
        }

        /// <summary>Waits until pCondition holds (read on the UI thread), 20 s at most.</summary>
        internal static async Task Until(LoginJobFixture f, Func<bool> pCondition)
        {
            for (int i = 0; i < 200 && !f.OnUi(pCondition); i++)
                await Task.Delay(100);
            Assert.True(f.OnUi(pCondition), "the page did not load");
        }

        private static ListView ListOf(Page pPage)
        {
            return ((StackLayout)((ContentPage)pPage).Content).Children.OfType<ListView>().Single();
        }

        private static List<ListRow> Rows(LoginJobFixture f, Page pPage)
        {
            return f.OnUi(() => (ListOf(pPage).ItemsSource as IEnumerable<ListRow>)?.ToList() ?? new List<ListRow>());
        }

        [Fact]
        public async Task ThePaycheckListOpensADetailWithItsChart()
        {
            await using LoginJobFixture f = await SignedInAsync("phonePaychecks");
            PaycheckListView list = f.OnUi(() => new PaycheckListView(false));
            Appear(f, list);
            await Until(f, () => Rows(f, list).Count > 0);
            List<ListRow> rows = Rows(f, list);
            Assert.Equal(2, rows.Count);
            Assert.StartsWith("12/11/2026", rows[0].Text);
            Assert.Contains("1,267.92", rows[0].Text);

            // A tap on the newest check opens its details; their categories come from the server's pay stub.
            NavigationPage nav = f.OnUi(() => new NavigationPage(list));
            await f.OnUi(() => rows[0].Tapped());
            PaycheckDetailsView details = f.OnUi(() => (PaycheckDetailsView)nav.Navigation.NavigationStack.Last());
            Appear(f, details);
            ChartView chart = f.OnUi(() => details.FindByName<ChartView>("chartView"));
            await Until(f, () => chart.Chart != null);
            PaycheckDetailsViewModel vm = f.OnUi(() => (PaycheckDetailsViewModel)details.BindingContext);
            Assert.Equal(new[] { "Net Pay 1267.92 78%", "Taxes 321.08 20%", "Pre-Tax Deductions 0 0%", "After-Tax Deductions 45 3%" },
                vm.PayCategoriesList.Select(c => c.Name + " " + c.Value + " " + c.PercentageValue));
            // The chart leaves out the category of zero.
            Assert.Equal(new[] { "Net Pay", "Taxes", "After-Tax Deductions" }, chart.Chart.Entries.Select(e => e.Label));
        }

        [Fact]
        public async Task ADetailOfNoCheckTakesTheLatestAndAnotherEmployeesCheckIsRefused()
        {
            await using LoginJobFixture f = await SignedInAsync("phonePayLatest");
            // The home page's "Pay" opens PaycheckDetailsView(0): the latest check.
            var latest = await FenteRio.App.Context.GetPaycheckDetails(0);
            Assert.Equal(FenteRio.Data.Enumerations.ErrorCodes.Success, latest._errorCode);
            Assert.Equal(5002, latest.Data.checkId);
            // 5003 is Ana Lopez's: not jdoe's, so the default (failed) answer comes back.
            var other = await FenteRio.App.Context.GetPaycheckDetails(5003);
            Assert.NotEqual(FenteRio.Data.Enumerations.ErrorCodes.Success, other._errorCode);
            Assert.Null(other.Data);
        }

        [Fact]
        public async Task TheBenefitsSummaryListsEachPlanUnderItsType()
        {
            await using LoginJobFixture f = await SignedInAsync("phoneBenefits");
            BenefitsSummaryView page = f.OnUi(() => new BenefitsSummaryView());
            Appear(f, page);
            await Until(f, () => Rows(f, page).Count > 0);
            Assert.Equal(new[] { "Medical", "PPO Standard", "Dental", "Dental Basic" }, Rows(f, page).Select(r => r.Text));
            Assert.Equal("Health Mutual  Employee " + 45m.ToString("C") + "  Company " + 180m.ToString("C"), Rows(f, page)[1].Detail);
        }

        [Fact]
        public async Task TheDirectoryIsSearchedByName()
        {
            await using LoginJobFixture f = await SignedInAsync("phoneDirectory");
            EmployeeDirectoryView page = f.OnUi(() => new EmployeeDirectoryView());
            Appear(f, page);
            await Until(f, () => Rows(f, page).Count > 0);
            Assert.Equal(new[] { "John Doe", "Ana Lopez", "Mary Smith", "Paul White" }, Rows(f, page).Select(r => r.Text));

            SearchBar search = f.OnUi(() => ((StackLayout)((StackLayout)page.Content).Children[0]).Children.OfType<SearchBar>().Single());
            f.OnUi(() => { search.Text = "sm"; search.OnSearchButtonPressed(); });
            await Until(f, () => Rows(f, page).Count == 1);
            Assert.Equal("Mary Smith", Rows(f, page)[0].Text);
        }

        [Fact]
        public async Task HRSettingsListTheSectionsTheUsersOptionsOpenAndATapSelectsOne()
        {
            await using LoginJobFixture f = await SignedInAsync("phoneHRSettings");
            // The app's sign-in reads the provisioning (HR on) and keeps the HCM address of the
            // company's HR tenant; the HR menu and settings are then offered.
            Assert.True(FenteRio.App.Context.Provisioning.hrEnabled);
            Assert.EndsWith("/hr/demo01", FenteRio.App.Context.Registration.cHCMAppWebApiUri);
            Assert.True(FenteRio.App.isHREnabled);
            HRSettingsView page = f.OnUi(() => new HRSettingsView() { Title = PortableResources.Resources.AppResources.HRSettings });
            HRSettingsViewModel vm = f.OnUi(() => (HRSettingsViewModel)page.BindingContext);
            // The page loads its list once for each of its Appearing handlers; a tap between two
            // loads would be lost: the loads started (busy) and ended (the list set) are counted.
            int nStarted = 0, nLoaded = 0;
            vm.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "IsBusy" && vm.IsBusy) nStarted++;
                if (e.PropertyName == "HRFieldList") nLoaded++;
            };
            Appear(f, page);
            await Until(f, () => nStarted > 0 && nLoaded == nStarted && vm.HRFieldList.Count > 0);
            Assert.Equal(new[] { "My Company", "Account Information", "PTO", "Benefits" }, vm.HRFieldList.Select(i => i.cCaption));

            var benefits = vm.HRFieldList[3];
            f.OnUi(() => page.OnItemSelected(null, new ItemTappedEventArgs(null, benefits, 3)));
            Assert.Equal(new[] { "Benefits", "My Company", "Account Information", "PTO" }, vm.HRFieldList.Select(i => i.cCaption));
            Assert.True(benefits.bIsSelected);
        }
    }
}
