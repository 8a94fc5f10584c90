/*
 * Tests of the supervisor's team pages, run from sign-in through the real views and view models up
 * to the punches the server records. Each test signs in, waits for the employee list that sign-in
 * downloads, and opens the team list. From there it drives one path: adding a team, searching,
 * scanning members or punching a saved team. The helpers Opened and Closed follow each page push
 * and pop by polling the NavigationPage on the UI thread, and the tests that follow reuse them.
 * The checks are made on the alert text shown and on the punches in f.Server.State.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.ViewModels;
using FenteRio.Views;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;
using static FenteRio.Tests.Jobs.PunchJobTests;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The supervisor's teams (function key 71): a team is made of members picked from the
    /// employee list the sign-in kept, saved on the phone and punched in, through the team pages
    /// and their view models as the app joins them, against the server stand-in.
    /// </summary>
    [Collection("Android host")]
    public class TeamJobTests
    {
        /// <summary>
        /// The page the app pushed comes on the screen and the page under it leaves it, as the
        /// phone's pages do.
        /// </summary>
        internal static async Task<T> Opened<T>(LoginJobFixture f, NavigationPage pNav, Page pFrom) where T : Page
        {
            // Polls on the UI thread until the top page is of the awaited type; the type name goes
            // into the wait's message so a timeout says which page never came.
            await Until(() => f.OnUi(() => pNav.CurrentPage) is T, typeof(T).Name + " is opened");
            // Disappearing is sent to the page underneath only after the push is seen, so the page
            // leaves the screen after its successor is on top.
            f.OnUi(() => pFrom.SendDisappearing());
            // The cast relies on the wait above, which ended only once CurrentPage was a T.
            return (T)Show(f, () => pNav.CurrentPage);
        }

        /// <summary>The page closed itself: the page under it comes back on the screen.</summary>
        internal static async Task Closed(LoginJobFixture f, NavigationPage pNav, Page pClosed, Page pBack)
        {
            // Compares by reference, so it waits for that exact page instance to be on top again,
            // not just any page of the same type.
            await Until(() => f.OnUi(() => pNav.CurrentPage) == pBack, pClosed.GetType().Name + " closes");
            f.OnUi(() => pClosed.SendDisappearing());
            Show(f, () => pBack);
        }

        /// <summary>The team page of the signed-in supervisor, once the employee list is kept.</summary>
        internal static async Task<(NavigationPage, TeamListView)> OpenTeamsAsync(LoginJobFixture f, PunchJobTests.Screen pScreen)
        {
            // The team pages pick members from the list that sign-in downloads, so nothing opens
            // until that task has finished.
            await Until(() => App.Context.GetEmployeeListTask?.IsCompleted == true, "the employee list is kept");
            FunctionKey oKey = Key(FunctionKeyCode.TEAM_PUNCH, true);
            TeamListView view = null;
            // view is assigned inside the lambda so the caller gets the very TeamListView that
            // pScreen.Show wraps in the NavigationPage.
            NavigationPage nav = pScreen.Show(() => new NavigationPage(view = new TeamListView(oKey) { Title = oKey.cDescription }));
            // A non-null TeamList marks the view model's first load as done; it is read on the UI
            // thread like every other bound value here.
            await Until(() => f.OnUi(() => ((TeamListViewModel)view.BindingContext).TeamList) != null, "the teams are listed");
            return (nav, view);
        }

        /// <summary>
        /// Of the three kept employees, only E101 and E102 are picked, so the saved team and the
        /// punch must hold exactly those two.
        /// </summary>
        [Fact]
        public async Task ANewTeamIsSavedWithTheMembersPickedAndPunchedIn()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 9, 0);
            await SignInAsync(f, "phoneTeam", "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            var (nav, list) = await OpenTeamsAsync(f, screen);
            TeamListViewModel vm = (TeamListViewModel)list.BindingContext;

            f.OnUi(() => vm.AddTeamAction.Execute(null));
            TeamEditView edit = await Opened<TeamEditView>(f, nav, list);
            TeamEditViewModel editVm = (TeamEditViewModel)edit.BindingContext;
            // Three is the size of the kept list, 101, 102 and 103, so the pick list is complete
            // before any selection is made.
            await Until(() => f.OnUi(() => editVm.EmployeeList?.Count) == 3, "the employees to pick from are listed");
            f.OnUi(() =>
            {
                editVm.TeamRecord.cTeamName = "Line 1";
                // Each assignment to SelectedEmployee picks one employee; E103 is skipped, which
                // leaves two picks.
                foreach (var e in editVm.EmployeeList.Where(e => e.cID != "E103").ToList())
                    editVm.SelectedEmployee = e;
                editVm.SaveAction.Execute(null);
            });
            // The alert is matched as the title and message joined by ": ", the form the Alerts
            // helper expects.
            await alerts.Expect(AppResources.Success + ": " + AppResources.TeamSavedMsg);
            await Closed(f, nav, edit, list);
            await Until(() => f.OnUi(() => vm.TeamList.Any(t => t.cTeamName == "[1]Line 1" && t.iEmpCount == 2)), "the team is listed");

            // Setting SelectedRecord is what opens the team's details page.
            f.OnUi(() => vm.SelectedRecord = vm.TeamList.Single(t => t.cTeamName == "[1]Line 1"));
            TeamDetailsView details = await Opened<TeamDetailsView>(f, nav, list);
            TeamDetailsViewModel detailsVm = (TeamDetailsViewModel)details.BindingContext;
            await Until(() => f.OnUi(() => detailsVm.EmployeeCount) == 2, "the members are listed");
            f.OnUi(() => detailsVm.PunchInAction.Execute(null));

            // The "2" in the message is the number of members punched.
            await alerts.Expect(AppResources.Messages + ": 2 " + AppResources.PunchSuccessful);
            // The server recorded punches only for 101 and 102; E103, left out of the team, has
            // none.
            Assert.Equal(new[] { 101, 102 }, f.Server.State.Punches.Select(p => p.EmployeeSeq).OrderBy(n => n).ToArray());
            Assert.All(f.Server.State.Punches, p => Assert.Equal((int)FunctionKeyCode.PUNCH_IN, p.FunctionKeyCode));
        }

        /// <summary>
        /// A search pressed on an empty box must not filter the list down: all three employees stay
        /// offered.
        /// </summary>
        [Fact]
        public async Task ASearchWithNothingTypedListsEveryoneToPickFrom()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            await SignInAsync(f, "phoneTeamSearch", "msmith", "Super2026!");
            using Screen screen = new Screen(f);
            var (nav, list) = await OpenTeamsAsync(f, screen);
            f.OnUi(() => ((TeamListViewModel)list.BindingContext).AddTeamAction.Execute(null));
            TeamEditView edit = await Opened<TeamEditView>(f, nav, list);
            TeamEditViewModel editVm = (TeamEditViewModel)edit.BindingContext;
            await Until(() => f.OnUi(() => editVm.EmployeeList?.Count) == 3, "the employees to pick from are listed");

            // The cast to ISearchBarController invokes the search button as a tap would, on the
            // SearchBar found inside the edit page.
            f.OnUi(() => ((ISearchBarController)TimeOffJobTests.Find<SearchBar>(edit)).OnSearchButtonPressed());

            Assert.Equal(3, f.OnUi(() => editVm.EmployeeList.Count));
        }

        [Fact]
        public async Task ScannedMembersAndOneEnrolledOnThePhoneArePunchedTogether()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 9, 0);
            await SignInAsync(f, "phoneTeamScan", "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            // Eve Stone, enrolled by her badge on the badge punch page: she has no ID.
            await App.Context.InsertAdditionalEmployeeInLocal(new AdditionalEmployee { cFirstName = "Eve", cLastName = "Stone", nCardNumber = 5555 });
            // The scan path needs no saved team: ScanPuncAction opens the details page with no
            // members yet.
            var (nav, list) = await OpenTeamsAsync(f, screen);
            f.OnUi(() => ((TeamListViewModel)list.BindingContext).ScanPuncAction.Execute(null));
            TeamDetailsView details = await Opened<TeamDetailsView>(f, nav, list);
            TeamDetailsViewModel vm = (TeamDetailsViewModel)details.BindingContext;
            // Scans are made only once IsBusy has cleared, after the details page has loaded its
            // employees.
            await Until(() => !f.OnUi(() => vm.IsBusy), "the employees are loaded");
            Scan(f, details.FindByName<Entry>("EmployeeScanEntry"), "E101");
            Scan(f, details.FindByName<Entry>("EmployeeScanEntry"), "E102");

            // 5555 is Eve's card number, not an ID in the kept list, so the scan leads to the
            // enroll prompt instead of adding a member.
            Scan(f, details.FindByName<Entry>("EmployeeScanEntry"), "5555");
            await alerts.Expect(AppResources.Create_New + ": " + AppResources.EnrollEmployeeMsg);
            // The enroll page is pushed over the details page and, once saved, closes back onto
            // it.
            AddEmployeeView add = await Opened<AddEmployeeView>(f, nav, details);
            AddEmployeeViewModel addVm = (AddEmployeeViewModel)add.BindingContext;
            f.OnUi(() => { addVm.FirstName = "Eve"; addVm.LastName = "Stone"; addVm.SaveAction.Execute(null); });
            await Closed(f, nav, add, details);
            f.OnUi(() => vm.PunchInAction.Execute(null));

            await alerts.Expect(AppResources.Messages + ": 3 " + AppResources.PunchSuccessful);
            // Eve is punched with EmployeeSeq 0 next to 101 and 102, hence the count of 3 in the
            // message above.
            Assert.Equal(new[] { 0, 101, 102 }, f.Server.State.Punches.Select(p => p.EmployeeSeq).OrderBy(n => n).ToArray());
            // The server keeps the scanned card number of the seq-0 punch as UnknownBadge.
            Assert.Equal("5555", f.Server.State.Punches.Single(p => p.EmployeeSeq == 0).UnknownBadge);
        }

        [Fact]
        public async Task AMemberTheServerRefusesMakesTheTeamPunchAnError()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 9, 0);
            await SignInAsync(f, "phoneTeamRefused", "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");    // at the head office; Ana Lopez (E103) works at the warehouse
            var (nav, list) = await OpenTeamsAsync(f, screen);
            TeamListViewModel vm = (TeamListViewModel)list.BindingContext;
            // The team holding all three employees is the default team; it is chosen by its count
            // of 3 since no team is created here.
            await Until(() => f.OnUi(() => vm.TeamList.Any(t => t.iEmpCount == 3)), "the default team holds the three employees");

            f.OnUi(() => vm.SelectedRecord = vm.TeamList.Single(t => t.iEmpCount == 3));
            TeamDetailsView details = await Opened<TeamDetailsView>(f, nav, list);
            TeamDetailsViewModel detailsVm = (TeamDetailsViewModel)details.BindingContext;
            await Until(() => f.OnUi(() => detailsVm.EmployeeCount) == 3, "the members are listed");
            f.OnUi(() => detailsVm.PunchInAction.Execute(null));

            // The server's reason for the punch it refused.
            await alerts.Expect(AppResources.Error + ": Outside the Warehouse geofence");
            // The refused punch does not stop the others: 101 and 102 are still recorded.
            Assert.Equal(new[] { 101, 102 }, f.Server.State.Punches.Select(p => p.EmployeeSeq).OrderBy(n => n).ToArray());
        }
    }
}
