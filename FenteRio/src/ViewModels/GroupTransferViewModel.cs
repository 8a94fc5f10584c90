/*
 * Sets up the group-transfer punch screen in one async pass. It loads groups, group linkages and
 * cascade linkages, reusing cached lists where it can, and reads the linkage mode from the active
 * profile. It builds the employee label and current time, then fills the selected group values
 * from the function key's group numbers. It wires a Punch command and twenty focus commands, and
 * enables punching only if every step finishes. Failed fetches of groups or linkages show an error
 * and stop early; any exception shows a generic message and is reported.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.ViewModels;
using Newtonsoft.Json;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.WebApiModel;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public partial class GroupTransferViewModel : BaseViewModel
    {
        public async Task InitData(FenteRio.Data.Models.FunctionKeyModel.FunctionKey pFunctionKeyObj)
        {
            // When the page is being torn down, nothing is loaded and IsBusy is left as it was.
            if (_terminatePage)
            {
                return;
            }
            try
            {
                //if there is no connection, just make the uAuthToken = null for offline purpose.
                if (!CheckNetworkConnection())
                {
                    App.Context.Auth.uAuthToken = null;
                }

                IsBusy = true;
                // Read once here and used later to fetch this employee's own groups.
                int iEmployeeSeq = App.Context.Profile.Employee.iSeq;

                // Load the list of groups
                if (_groupList == null && App.Context.Groups != null && App.Context.Groups.Count > 0)
                {
                    // A cached list is reused only when it has entries, so an empty cached list
                    // still leads to a fetch below.
                    _groupList = App.Context.Groups;
                }
                // _groupList keeps its value across calls, so a second InitData on the same view
                // model skips this fetch.
                if (_groupList == null)
                {
                    IsBusy = true;
                    var groups = await App.Context.GetGroups<Group>();
                    IsBusy = false;
                    if (groups._errorCode == Data.Enumerations.ErrorCodes.Success)
                    {
                        _groupList = groups.DataList;
                    }
                    else
                    {
                        // An empty list is stored before returning, so the next call skips the
                        // fetch. That call then reaches the no-groups branch below and shows the
                        // red message instead of retrying.
                        _groupList = new System.Collections.ObjectModel.ObservableCollection<Group>();
                        DisplayError(groups._errorCode);
                        return;
                    }
                }

                // Both flags come from the same nullable value, so at most one can become true:
                // Flat sets isEnabledGroupLinkage and Advanced sets isEnabledAdvanceGroupLinkage.
                // A null value, or any other profile type, leaves both flags as they were.
                if (App.Context.CurrentProfileType == Data.Enumerations.ProfileType.Employee)
                {
                    if (App.Context.Profile.Employee.nEnabledGroupLinkageType != null)
                    {
                        isEnabledGroupLinkage = App.Context.Profile.Employee.nEnabledGroupLinkageType == (int)GroupLinkageType.Flat;
                    }
                    if (App.Context.Profile.Employee.nEnabledGroupLinkageType != null)
                    {
                        isEnabledAdvanceGroupLinkage = App.Context.Profile.Employee.nEnabledGroupLinkageType == (int)GroupLinkageType.Advanced;
                    }
                }
                else if (App.Context.CurrentProfileType == Data.Enumerations.ProfileType.User)
                {
                    if (App.Context.Profile.User.nEnabledGroupLinkageType != null)
                    {
                        isEnabledGroupLinkage = App.Context.Profile.User.nEnabledGroupLinkageType == (int)GroupLinkageType.Flat;
                    }
                    if (App.Context.Profile.User.nEnabledGroupLinkageType != null)
                    {
                        isEnabledAdvanceGroupLinkage = App.Context.Profile.User.nEnabledGroupLinkageType == (int)GroupLinkageType.Advanced;
                    }
                }

                //Load the list of timesheetFields
                _fieldDefinition = App.Context.TimesheetFields;

                cEmployeeId = App.Context.Profile.Employee.iSeq.ToString();
                cEmployeeFullName = App.Context.Profile.Employee.cName;
                
                // With setting 0 the login comes first: login "u7" and name "N" give "[u7] N". Any
                // other value gives "N [u7]".
                if (App.Context.Settings.nEmployeeDisplayEnum == 0) {
                    cEmployeeDetail = "[" + App.Context.Profile.Employee.cLogin + "] " + cEmployeeFullName;
                }
                else {
                    cEmployeeDetail = cEmployeeFullName + " [" + App.Context.Profile.Employee.cLogin + "]";

                }
                dDate = DateTime.Now;
                // 12-hour clock with a designator, so 14:05 becomes "02:05 PM" under an English
                // culture.
                cTime = DateTime.Now.ToString("hh:mm tt");
                // The Punch command is created only when there is at least one group. With none,
                // no command is assigned and the page shows the warning in red.
                if (_groupList.Count > 0)
                {
                    PunchAction = new Command(
                                            () =>
                                            {
                                                // IsPunch is cleared before Punch runs, so anything
                                                // bound to it sees punching as off while the punch
                                                // is under way.
                                                IsPunch = false;
                                                Punch();
                                            });
                }
                else
                {
                    IsPunch = false;
                    cMessage = PortableResources.Resources.AppResources.msgGroupTransfer1;
                    bgColor = Color.FromHex("#FC0000");
                }

                // Linkage definitions and the group search view model are built only while
                // _groupLinkageDefinition is null, so both are created at most once per view
                // model.
                if (_groupLinkageDefinition == null)
                {
                    // Linkages are fetched only when one of the linkage modes is on. Otherwise an
                    // empty collection marks this step as done.
                    if (isEnabledGroupLinkage || isEnabledAdvanceGroupLinkage)
                    {
                        IsBusy = true;
                        var response1 = await App.Context.GetGroupLinkages<GroupLinkage>();
                        IsBusy = false;
                        if (response1._errorCode == Data.Enumerations.ErrorCodes.Success)
                        {
                            _groupLinkageDefinition = response1.DataList;
                        }
                        else
                        {
                            // After a failure the collection is non-null, so a later call skips
                            // this whole block, including the search view model setup below.
                            _groupLinkageDefinition = new ObservableCollection<GroupLinkage>();
                            DisplayError(response1._errorCode);
                            return;
                        }
                    }
                    else
                    {
                        _groupLinkageDefinition = new ObservableCollection<GroupLinkage>();
                    }
                    // A template type of 0 asks the search view to show the group defaults modal.
                    bool showGroupDefaultsModal = _functionKeyObj.nTemplateType == 0;
                    //modal view with groups.
                    _grpViewModel = new GroupSearchViewModel(_navigation, showGroupDefaultsModal, DateTime.Now.ToString("MM/dd/yyyy"));
                    // Because this block runs at most once, the handler is attached only once.
                    _grpViewModel.SelectedGroupClicked += _grpViewModel_SelectedGroupClicked;
                }
                
                // This fetch is not wrapped in IsBusy. On failure EmpHomeGrp keeps whatever value
                // it had before.
                var response = await App.Context.GetEmployeeGroups<EmployeeGroup>(iEmployeeSeq);
                if (response._errorCode == Data.Enumerations.ErrorCodes.Success)
                {
                    EmpHomeGrp = response.DataList.ToList();
                }

                // Stays empty when there is no function key, so InitGroupValueList gets "" rather
                // than null.
                var punchGroupString = "";
                if (_functionKeyObj != null)
                {
                    punchGroupString = ((FenteRio.Data.Models.FunctionKeyModel.FunctionKey)_functionKeyObj).cGroupNumbers;
                }

                InitGroupValueList(punchGroupString);

                InitQtyandReasonCode();
                // Counted after both init calls, so ActiveGroup reflects the selected group values
                // they produced.
                ActiveGroup = _selectedGroupValueList.Count();

                IsBusy = true;
                // Cascade linkages are fetched on every call, unlike the plain linkages above.
                var response3 = await App.Context.GetCascadeGroupLinkages<GroupLinkage>();
                IsBusy = false;
                if (response3._errorCode == Data.Enumerations.ErrorCodes.Success)
                {
                    _cascadeGroupLinkageDefinition = response3.DataList;
                }
                else
                {
                    // A failure here stores null instead of an empty list and does not stop the
                    // rest of the setup.
                    _cascadeGroupLinkageDefinition = null;
                }

                // Each of the twenty commands focuses the group at its own position in
                // _selectedGroupValueList, and the count check makes it do nothing when the list
                // is shorter. With three selected groups, GroupFocus4Action through
                // GroupFocus20Action do nothing. The delegates read the field when they run, so
                // later changes to the list are seen.
                GroupFocus1Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 0)
                        {
                            GroupFocus(_selectedGroupValueList[0].iGroupNumber);
                        }
                    }
                );
                // Same pattern, second position (index 1).
                GroupFocus2Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 1)
                        {
                            GroupFocus(_selectedGroupValueList[1].iGroupNumber);
                        }
                    }
                );
                // Same pattern, third position (index 2).
                GroupFocus3Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 2)
                        {
                            GroupFocus(_selectedGroupValueList[2].iGroupNumber);
                        }
                    }
                );
                // Same pattern, fourth position (index 3).
                GroupFocus4Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 3)
                        {
                            GroupFocus(_selectedGroupValueList[3].iGroupNumber);
                        }
                    }
                );
                // Same pattern, fifth position (index 4).
                GroupFocus5Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 4)
                        {
                            GroupFocus(_selectedGroupValueList[4].iGroupNumber);
                        }
                    }
                );
                // Same pattern, sixth position (index 5).
                GroupFocus6Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 5)
                        {
                            GroupFocus(_selectedGroupValueList[5].iGroupNumber);
                        }
                    }
                );
                // Same pattern, seventh position (index 6).
                GroupFocus7Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 6)
                        {
                            GroupFocus(_selectedGroupValueList[6].iGroupNumber);
                        }
                    }
                );
                // Same pattern, eighth position (index 7).
                GroupFocus8Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 7)
                        {
                            GroupFocus(_selectedGroupValueList[7].iGroupNumber);
                        }
                    }
                );
                // Same pattern, ninth position (index 8).
                GroupFocus9Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 8)
                        {
                            GroupFocus(_selectedGroupValueList[8].iGroupNumber);
                        }
                    }
                );
                // Same pattern, tenth position (index 9).
                GroupFocus10Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 9)
                        {
                            GroupFocus(_selectedGroupValueList[9].iGroupNumber);
                        }
                    }
                );
                // Same pattern, eleventh position (index 10).
                GroupFocus11Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 10)
                        {
                            GroupFocus(_selectedGroupValueList[10].iGroupNumber);
                        }
                    }
                );
                // Same pattern, twelfth position (index 11).
                GroupFocus12Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 11)
                        {
                            GroupFocus(_selectedGroupValueList[11].iGroupNumber);
                        }
                    }
                );
                // Same pattern, thirteenth position (index 12).
                GroupFocus13Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 12)
                        {
                            GroupFocus(_selectedGroupValueList[12].iGroupNumber);
                        }
                    }
                );
                // Same pattern, fourteenth position (index 13).
                GroupFocus14Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 13)
                        {
                            GroupFocus(_selectedGroupValueList[13].iGroupNumber);
                        }
                    }
                );
                // Same pattern, fifteenth position (index 14).
                GroupFocus15Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 14)
                        {
                            GroupFocus(_selectedGroupValueList[14].iGroupNumber);
                        }
                    }
                );
                // Same pattern, sixteenth position (index 15).
                GroupFocus16Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 15)
                        {
                            GroupFocus(_selectedGroupValueList[15].iGroupNumber);
                        }
                    }
                );
                // Same pattern, seventeenth position (index 16).
                GroupFocus17Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 16)
                        {
                            GroupFocus(_selectedGroupValueList[16].iGroupNumber);
                        }
                    }
                );
                // Same pattern, eighteenth position (index 17).
                GroupFocus18Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 17)
                        {
                            GroupFocus(_selectedGroupValueList[17].iGroupNumber);
                        }
                    }
                );
                // Same pattern, nineteenth position (index 18).
                GroupFocus19Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 18)
                        {
                            GroupFocus(_selectedGroupValueList[18].iGroupNumber);
                        }
                    }
                );
                // Same pattern, twentieth and last position (index 19); any groups past twenty
                // have no focus command.
                GroupFocus20Action = new Command(
                    delegate ()
                    {
                        if (_selectedGroupValueList.Count > 19)
                        {
                            GroupFocus(_selectedGroupValueList[19].iGroupNumber);
                        }
                    }
                );

                // Reached only when no step returned early or threw, so punching is enabled only
                // after a complete setup.
                IsPunch = true;
            }
            catch (Exception ex)
            {
                // The user sees a generic message, and the exception itself is passed to
                // PostError.
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            // Runs after normal completion or a caught exception. The early returns inside the try
            // skip it, but each of them comes right after IsBusy was already set to false.
            IsBusy = false;
        }
    }
}
