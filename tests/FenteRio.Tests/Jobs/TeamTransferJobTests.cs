/*
 * Tests of the team transfer, which moves a saved team's members to the group values picked and
 * punches them. TeamDetailsAsync writes a two-member team straight into the phone's store and
 * opens its details page. PickAsync drives one group field through the group search page and back.
 * The first test transfers the team, saves the picks as a template, then reopens the page to see
 * the template offered, filled in and deleted. The second test shows how the server time set
 * decides whether a picked location allows the punch.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.TeamModel;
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
    /// The team transfer: a team's members are moved to the group values picked on the transfer
    /// page, which keeps them as a template of the team on the phone; then the lockout check of
    /// the values picked.
    /// </summary>
    [Collection("Android host")]
    public class TeamTransferJobTests
    {
        /// <summary>A team of John Doe (E101) and Mary Smith (E102) kept on the phone, shown on its details page.</summary>
        static async Task<(NavigationPage, TeamDetailsView)> TeamDetailsAsync(LoginJobFixture f, Screen pScreen)
        {
            // The members are drawn from the employee list kept at sign-in, so that download must
            // finish first.
            await Until(() => App.Context.GetEmployeeListTask?.IsCompleted == true, "the employee list is kept");
            Team oTeam = new Team { cTeamName = "Line 1" };
            // The team is inserted before its members are written, and the members are filed under
            // oTeam.iTeamSeq as it stands after the insert.
            await App.Context.InsertTeamInLocal(oTeam);
            // Every kept employee but 103 becomes a member, giving the two-member team that the
            // details page's count of 2 waits for.
            var lMembers = (await App.Context.GetEmployeeListFromLocal(EmployeeKeyType.CardNumber)).Where(e => e.iSeq != 103)
                .Select(e => new TeamEmployee { iSeq = e.iSeq, cID = e.cID }).ToList();
            await App.Context.UpdateTeamMembersInLocal(oTeam.iTeamSeq, lMembers);
            FunctionKey oKey = Key(FunctionKeyCode.TEAM_PUNCH, true);
            TeamDetailsView details = null;
            // details is assigned inside the lambda so the caller receives the page that the
            // NavigationPage wraps.
            NavigationPage nav = pScreen.Show(() => new NavigationPage(details = new TeamDetailsView(oTeam, oKey, null, "") { Title = oTeam.cTeamName }));
            await Until(() => f.OnUi(() => ((TeamDetailsViewModel)details.BindingContext).EmployeeCount) == 2, "the members are listed");
            return (nav, details);
        }

        /// <summary>Picks the value on the group search page that the transfer page's field N opens.</summary>
        static async Task PickAsync(LoginJobFixture f, NavigationPage pNav, TeamTransferView pTransfer, Func<TeamTransferViewModel, System.Windows.Input.ICommand> pField, string pValue)
        {
            TeamTransferViewModel vm = (TeamTransferViewModel)pTransfer.BindingContext;
            // pField selects which of the transfer page's group field commands to run; each one
            // opens the group search page.
            f.OnUi(() => pField(vm).Execute(null));
            GroupSearchView search = await Opened<GroupSearchView>(f, pNav, pTransfer);
            GroupSearchViewModel searchVm = (GroupSearchViewModel)search.BindingContext;
            // Waits until the value appears among the offered group values; the list may still be
            // null while it loads.
            await Until(() => f.OnUi(() => searchVm.GroupValueList?.Any(g => g.cGroupValue == pValue)) == true, pValue + " is offered");
            // Calls GroupValueSelected directly with the matching entry, as a tap in the list
            // would; the search page then closes itself back onto the transfer page.
            f.OnUi(() => searchVm.GroupValueSelected(searchVm.GroupValueList.First(g => g.cGroupValue == pValue)));
            await Closed(f, pNav, search, pTransfer);
        }

        [Fact]
        public async Task TheTeamIsTransferredAndTheValuesAreKeptAsATemplate()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 9, 0);
            await SignInAsync(f, "phoneTeamTransfer", "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            using Gps gps = new Gps("40.7128,-74.006");
            var (nav, details) = await TeamDetailsAsync(f, screen);

            f.OnUi(() => ((TeamDetailsViewModel)details.BindingContext).TransferAction.Execute(null));
            TeamTransferView transfer = await Opened<TeamTransferView>(f, nav, details);
            TeamTransferViewModel vm = (TeamTransferViewModel)transfer.BindingContext;
            // A single item in the template picker means only the blank entry is there before any
            // template is saved; DisplayGroupField2 shows that the key's second group field is in
            // use.
            await Until(() => f.OnUi(() => vm.TemplatePickerItemList?.Count) == 1 && f.OnUi(() => vm.DisplayGroupField2), "the blank template and the key's groups are shown");
            await PickAsync(f, nav, transfer, v => v.GroupFocus1Action, "HQ");
            await PickAsync(f, nav, transfer, v => v.GroupFocus2Action, "PROD");
            // AllowPunch turns true once the lockout check of HQ at the 09:00 server time passes.
            await Until(() => f.OnUi(() => vm.AllowPunch), "HQ is not locked out at 09:00");
            // SaveTemplate and TemplateName are set before the transfer runs, so the picks are
            // kept under that name.
            f.OnUi(() => { vm.SaveTemplate = true; vm.TemplateName = "HQ production"; vm.TransferAction.Execute(null); });

            await alerts.Expect(AppResources.Messages + ": 2 " + AppResources.PunchSuccessful);
            Assert.Equal(new[] { 101, 102 }, f.Server.State.Punches.Select(p => p.EmployeeSeq).OrderBy(n => n).ToArray());
            // Each punch carries the same GroupValueSeqs string, the one built from the HQ and
            // PROD picks.
            Assert.All(f.Server.State.Punches, p => Assert.Equal("1,11", p.GroupValueSeqs));
            int nTeam = (await App.Context.GetTeamsFromLocal(0)).Single(t => t.cTeamName == "Line 1").iTeamSeq;
            // The template may not be stored yet when the alert shows, so the store is polled up
            // to 200 × 100 ms, about 20 s.
            for (int i = 0; i < 200 && !(await App.Context.GetTransferTemplatesFromLocal(nTeam)).Any(t => t.cTemplateName == "HQ production"); i++)
                await Task.Delay(100);
            // Checked again after the loop, so a template that never appears fails here rather
            // than passing silently.
            Assert.Contains(await App.Context.GetTransferTemplatesFromLocal(nTeam), t => t.cTemplateName == "HQ production");

            // The template is offered the next time; taken, it fills the values; deleted, it is gone.
            f.OnUi(() => ((TeamDetailsViewModel)details.BindingContext).TransferAction.Execute(null));
            // The check against the earlier instance waits for a new transfer page, not the one
            // already closed.
            await Until(() => f.OnUi(() => nav.CurrentPage) != transfer && f.OnUi(() => nav.CurrentPage) is TeamTransferView, "the transfer page opens again");
            TeamTransferViewModel again = f.OnUi(() => (TeamTransferViewModel)nav.CurrentPage.BindingContext);
            await Until(() => f.OnUi(() => again.SelectedTemplatePickerItem?.Description) == "HQ production", "the template is offered first");
            await Until(() => f.OnUi(() => again.SelectedGroupItem2?.cGroupValue) == "PROD", "the template's values are filled in");
            f.OnUi(() => again.DeleteTemplateAction.Execute(null));
            // A count back to 1 leaves only the blank entry in the picker.
            await Until(() => f.OnUi(() => again.TemplatePickerItemList.Count) == 1, "the template is deleted");
            Assert.Empty(await App.Context.GetTransferTemplatesFromLocal(nTeam));
        }
    
        [Fact]
        public async Task ALocationBeforeItsShiftsBeginIsLockedOut()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            SetServerTime(f, 6, 0);    // HQ's first shift starts at 07:30; punches from 07:00
            await SignInAsync(f, "phoneTeamLockout", "msmith", "Super2026!");
            using Alerts alerts = new Alerts();
            using Screen screen = new Screen(f);
            var (nav, details) = await TeamDetailsAsync(f, screen);
            f.OnUi(() => ((TeamDetailsViewModel)details.BindingContext).TransferAction.Execute(null));
            TeamTransferView transfer = await Opened<TeamTransferView>(f, nav, details);
            TeamTransferViewModel vm = (TeamTransferViewModel)transfer.BindingContext;
            // DisplayGroupField1 means the key's first group field is shown and can be picked.
            await Until(() => f.OnUi(() => vm.DisplayGroupField1), "the key's groups are shown");

            await PickAsync(f, nav, transfer, v => v.GroupFocus1Action, "HQ");

            // AllowPunch is expected to stay false, so a fixed wait gives the lockout check time
            // to finish instead of polling for a change.
            await Task.Delay(1000);    // the lockout check of the value picked
            Assert.False(f.OnUi(() => vm.AllowPunch), "the transfer is not allowed");
            // Moves the server clock to 07:00, which is within the punch window.
            SetServerTime(f, 7, 0);
            // Picking HQ again reruns the lockout check at the new server time.
            await PickAsync(f, nav, transfer, v => v.GroupFocus1Action, "HQ");
            await Until(() => f.OnUi(() => vm.AllowPunch), "from 30 minutes before the shift the transfer is allowed");
        }
    }
}
