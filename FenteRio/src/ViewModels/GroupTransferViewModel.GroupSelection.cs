/*
 * Applies a group value picked in a child group view model to the matching entry in
 * _selectedGroupValueList, then mirrors it into the numbered slot properties. The entry is edited
 * in place, a snapshot of its old state is taken first, and both are handed to
 * SetSecondaryGroupValues. Any exception clears IsBusy and is shown and posted rather than
 * escaping the async void handler.
 */
using System;
using System.Linq;
using CommonUI.ViewModels;
using FenteRio.Data.Models;
using PortableResources.Resources;
using GroupModel = FenteRio.Data.Models.GroupModel;

namespace FenteRio.ViewModels
{
    public partial class GroupTransferViewModel : BaseViewModel
    {
        private async void _grpViewModel_SelectedGroupClicked(object sender, EventArgs e)
        {
            try
            {
                // previousValue holds a copy of the stored value as it was before this edit.
                GroupModel.GroupValue previousValue = null;
                // A sender that is not a GroupValue leaves item null, so the lookup below throws
                // and control goes to the catch block.
                GroupModel.GroupValue item = sender as GroupModel.GroupValue;

                // SingleOrDefault throws if two list entries share a group number, which also ends
                // in the catch block.
                GroupModel.GroupValue existingValue = _selectedGroupValueList
                    .SingleOrDefault(s => s.iGroupNumber == item.iGroupNumber);

                // A group number not already in the list is ignored: nothing is changed or loaded.
                if (existingValue != null)
                {
                    // The copy must be taken before the next two assignments, since they overwrite
                    // the list entry in place.
                    previousValue = new GroupModel.GroupValue
                    {
                        iGroupNumber = existingValue.iGroupNumber,
                        iGroupValueSeq = existingValue.iGroupValueSeq,
                        cGroupValue = existingValue.cGroupValue
                    };
                    existingValue.iGroupValueSeq = item.iGroupValueSeq;
                    existingValue.cGroupValue = item.cGroupValue;

                    // Group numbers are 1-based and the index properties are 0-based, so group 3
                    // gives index 2.
                    int groupIndex = item.iGroupNumber - 1;

                    // The entry's position in the list picks the slot, so position 0 sets slot 1;
                    // positions past 19 update only the list entry.
                    switch (_selectedGroupValueList.IndexOf(existingValue))
                    {
                        case 0: SelectedGroupItem1 = item; Group1Index = groupIndex; break;
                        case 1: SelectedGroupItem2 = item; Group2Index = groupIndex; break;
                        case 2: SelectedGroupItem3 = item; Group3Index = groupIndex; break;
                        case 3: SelectedGroupItem4 = item; Group4Index = groupIndex; break;
                        case 4: SelectedGroupItem5 = item; Group5Index = groupIndex; break;
                        case 5: SelectedGroupItem6 = item; Group6Index = groupIndex; break;
                        case 6: SelectedGroupItem7 = item; Group7Index = groupIndex; break;
                        case 7: SelectedGroupItem8 = item; Group8Index = groupIndex; break;
                        case 8: SelectedGroupItem9 = item; Group9Index = groupIndex; break;
                        case 9: SelectedGroupItem10 = item; Group10Index = groupIndex; break;
                        case 10: SelectedGroupItem11 = item; Group11Index = groupIndex; break;
                        case 11: SelectedGroupItem12 = item; Group12Index = groupIndex; break;
                        case 12: SelectedGroupItem13 = item; Group13Index = groupIndex; break;
                        case 13: SelectedGroupItem14 = item; Group14Index = groupIndex; break;
                        case 14: SelectedGroupItem15 = item; Group15Index = groupIndex; break;
                        case 15: SelectedGroupItem16 = item; Group16Index = groupIndex; break;
                        case 16: SelectedGroupItem17 = item; Group17Index = groupIndex; break;
                        case 17: SelectedGroupItem18 = item; Group18Index = groupIndex; break;
                        case 18: SelectedGroupItem19 = item; Group19Index = groupIndex; break;
                        case 19: SelectedGroupItem20 = item; Group20Index = groupIndex; break;
                    }

                    EntryNr = item.iGroupNumber;
                    // Receives both the new value and the snapshot so dependent values can be
                    // reloaded for the change.
                    await SetSecondaryGroupValues(item, previousValue);
                }
            }
            catch (Exception ex)
            {
                // Cleared here so a failure part way through does not leave the view stuck in its
                // busy state.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
    }
}
