using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.GroupModel;
using FenteRio.ViewModels;
using FenteRio.Views;
using PortableResources.Resources;
using Xamarin.Forms;
using Xunit;
using static FenteRio.Tests.Jobs.PunchJobTests;

namespace FenteRio.Tests.Jobs
{
    /// <summary>
    /// The group transfer job (function key 54 of the employee profile): the dashboard opens the
    /// transfer page, the group values are picked on the group search page following the group
    /// linkages the server gives, the quantities and reason code entered, and the transfer is
    /// punched against the server stand-in; then the rules it rests on.
    /// </summary>
    [Collection("Android host")]
    public class GroupTransferJobTests
    {
        const string HeadOffice = "40.7128,-74.006";
        const string Warehouse = "40.73061,-73.935242";

        /// <summary>jdoe signed in at the GPS fix; the dashboard's Transfer key opens the transfer page, which is loaded.</summary>
        static async Task<(GroupTransferView view, GroupTransferViewModel vm)> OpenTransfer(LoginJobFixture f, string pDevice)
        {
            SetServerTime(f, 10, 0);
            await SignInAsync(f, pDevice);
            Page oHome = f.OnUi(() => App._MainPage.RootPage);
            f.Draw(oHome);
            DashboardView oDashboard = await HomeJobTests.OpenDashboardAsync(f, oHome);
            DashboardViewModel dashboard = (DashboardViewModel)oDashboard.BindingContext;
            await Until(() => f.OnUi(() => dashboard.MenuItems2 != null && dashboard.MenuItems2.Count > 0), "the function keys are listed");
            int nIndex = f.OnUi(() => dashboard.MenuItems2.Select(m => m.FunctionKeyObject.nCode).ToList()).IndexOf((int)FunctionKeyCode.GROUP_TRANSFER);
            f.OnUi(() => oDashboard.FindByName<ListView>("Menu2List").NotifyRowTapped(nIndex, null));
            await Until(() => f.Top() is GroupTransferView, "the transfer page is opened");
            GroupTransferView view = (GroupTransferView)f.Top();
            f.Draw(view);
            await Until(() => f.OnUi(() => view.BindingContext != null && !view.viewModel.IsBusy && view.viewModel.ReasonCodePickerItemList != null), "the transfer page is loaded");
            return (view, view.viewModel);
        }

        /// <summary>The group slot's button opens the search page, which lists the values it may pick.</summary>
        static async Task<GroupSearchViewModel> OpenSearch(LoginJobFixture f, System.Windows.Input.ICommand pSlot)
        {
            f.OnUi(() => pSlot.Execute(null));
            await Until(() => f.Top() is GroupSearchView, "the search page is opened");
            Page oSearch = f.Top();
            f.Draw(oSearch);
            GroupSearchViewModel search = (GroupSearchViewModel)oSearch.BindingContext;
            await Until(() => f.OnUi(() => !search.IsBusy && search.GroupValueList != null && search.GroupValueList.Count > 0), "the values are listed");
            return search;
        }

        static async Task Pick(LoginJobFixture f, GroupSearchViewModel pSearch, string pValue)
        {
            f.OnUi(() => pSearch.GroupValueSelected(pSearch.GroupValueList.First(g => g.cGroupValue == pValue)));
            await Until(() => f.Top() is GroupTransferView, "the search page closes");
        }

        static string[] Values(LoginJobFixture f, GroupSearchViewModel pSearch) => f.OnUi(() => pSearch.GroupValueList.Select(g => g.cGroupValue).ToArray());

        [Fact]
        public async Task TheEmployeeTransfersToTheValuesPickedThroughTheLinkagesWithQuantitiesAndAReason()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            using Gps gps = new Gps(Warehouse);
            using Alerts alerts = new Alerts();
            var (view, vm) = await OpenTransfer(f, "phoneGroupTransfer");
            Assert.Equal(new[] { "Location", "Department" }, f.OnUi(() => new[] { vm.GroupText1, vm.GroupText2 }));

            // The location is picked among the company's locations, then the department among
            // those the warehouse's linkage allows.
            await Pick(f, await OpenSearch(f, vm.GroupFocus1Action), "WH");
            GroupSearchViewModel departments = await OpenSearch(f, vm.GroupFocus2Action);
            Assert.Equal(new[] { "PROD" }, Values(f, departments));
            await Pick(f, departments, "PROD");

            lock (alerts.Shown) alerts.Shown.Clear();
            f.OnUi(() =>
            {
                vm.QtyGoodMsgText = "12";
                vm.QtyScrapMsgText = "2";
                vm.SelectedReasonCodePickerItem = vm.ReasonCodePickerItemList.First(r => r.Description == "Training");
                vm.PunchAction.Execute(null);
            });

            await alerts.Expect(AppResources.Success + ": ");
            // The geofence's location list is read at the punch without an error.
            lock (alerts.Shown) Assert.DoesNotContain(alerts.Shown, a => a.StartsWith(AppResources.Error));
            var oPunch = Assert.Single(f.Server.State.Punches);
            Assert.Equal((int)FunctionKeyCode.GROUP_TRANSFER, oPunch.FunctionKeyCode);
            Assert.Equal("2,11", oPunch.GroupValueSeqs);
            Assert.Contains("12", oPunch.Raw);
            Assert.Contains("TRAIN", oPunch.Raw);
            // The transfer key asks the punch questions: the submit rule page follows.
            await Until(() => f.Top() is SubmitRuleView, "the submit rule page follows");
        }

        [Fact]
        public async Task GroupValuesAreCheckedAgainstTheGroupAndTheLinkageAndTheQuantityIsAsked()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            using Gps gps = new Gps(HeadOffice);
            using Alerts alerts = new Alerts();
            var (view, vm) = await OpenTransfer(f, "phoneGroupTransferRules");

            // At the head office every department is allowed.
            await Pick(f, await OpenSearch(f, vm.GroupFocus1Action), "HQ");
            GroupSearchViewModel departments = await OpenSearch(f, vm.GroupFocus2Action);
            Assert.Equal(new[] { "PROD", "SUP" }, Values(f, departments));
            await Pick(f, departments, "SUP");

            // Another location empties the department it no longer allows.
            await Pick(f, await OpenSearch(f, vm.GroupFocus1Action), "WH");
            Assert.Equal("", f.OnUi(() => vm.SelectedGroupItem2.cGroupValue));

            // Typed values (the scan tab): one the group doesn't have, and one the linkage of the
            // location refuses, are shown as invalid; a valid one is taken as the group has it.
            f.OnUi(() => view.FindByName<Button>("btnScan").SendClicked());
            Entry oLocation = view.FindByName<Entry>("Entry1");
            Entry oDepartment = view.FindByName<Entry>("Entry2");
            Scan(f, oLocation, "XYZ");
            await alerts.Expect(AppResources.Error + ": " + AppResources.GroupValueInValidation);
            Scan(f, oLocation, "wh");
            await Until(() => f.OnUi(() => oLocation.Text) == "WH", "the location is taken");
            lock (alerts.Shown) alerts.Shown.Clear();
            Scan(f, oDepartment, "SUP");
            await alerts.Expect(AppResources.Error + ": " + AppResources.GroupValueInValidation);

            // Without the good quantity the transfer is not punched.
            f.OnUi(() => vm.PunchAction.Execute(null));
            await alerts.Expect(AppResources.Error + ": " + AppResources.PleaseEnterField);
            Assert.Empty(f.Server.State.Punches);
        }

        [Fact]
        public async Task TheScanTabPutsTheFocusOnTheFirstGroupField()
        {
            await using LoginJobFixture f = await LoginJobFixture.StartAsync();
            using Gps gps = new Gps(HeadOffice);
            var (view, vm) = await OpenTransfer(f, "phoneGroupTransferScanFocus");

            // The page asks the phone to focus a field; the first shown one takes the scanner's input.
            Entry oLocation = view.FindByName<Entry>("Entry1");
            Entry oDepartment = view.FindByName<Entry>("Entry2");
            var lAsked = new System.Collections.Generic.List<Entry>();
            oLocation.FocusChangeRequested += (sender, e) => { if (e.Focus) lAsked.Add(oLocation); };
            oDepartment.FocusChangeRequested += (sender, e) => { if (e.Focus) lAsked.Add(oDepartment); };
            f.OnUi(() => view.FindByName<Button>("btnScan").SendClicked());
            Assert.Equal(new[] { oLocation }, lAsked);
        }
    }
}
