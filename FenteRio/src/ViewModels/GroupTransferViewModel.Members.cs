// Members the GroupTransferViewModel pieces and its view use and no piece declares: backing fields, commands,
// lists and the few methods, written from their uses.
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.AccrualModel;
using FenteRio.DataAccess.Helpers;
using PortableResources.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.WebApiModel;

namespace FenteRio.ViewModels
{
    public partial class GroupTransferViewModel : BaseViewModel
    {
        #region Backing fields

        #endregion

        #region Group slots
        // The 20 group slots of the screen. Slot N shows the group at position N-1 of
        // _selectedGroupValueList; its entry object is the slot's SelectedGroupItemN.
        public GroupValue SelectedGroupItem1 { get { return _selectedGroupItem1; } set { _selectedGroupItem1 = value; OnPropertyChanged("SelectedGroupItem1"); } }
        /// <summary>
        /// Each slot setter stores the entry and always raises PropertyChanged under its own name,
        /// with no equality check. SetGroupSlot relies on this: the slot's GroupValue is the same
        /// object held in _selectedGroupValueList, so assigning that instance again after its
        /// fields change is what makes the bound slot refresh.
        /// </summary>
        public GroupValue SelectedGroupItem2 { get { return _selectedGroupItem2; } set { _selectedGroupItem2 = value; OnPropertyChanged("SelectedGroupItem2"); } }
        public GroupValue SelectedGroupItem3 { get { return _selectedGroupItem3; } set { _selectedGroupItem3 = value; OnPropertyChanged("SelectedGroupItem3"); } }
        public GroupValue SelectedGroupItem4 { get { return _selectedGroupItem4; } set { _selectedGroupItem4 = value; OnPropertyChanged("SelectedGroupItem4"); } }
        public GroupValue SelectedGroupItem5 { get { return _selectedGroupItem5; } set { _selectedGroupItem5 = value; OnPropertyChanged("SelectedGroupItem5"); } }
        public GroupValue SelectedGroupItem6 { get { return _selectedGroupItem6; } set { _selectedGroupItem6 = value; OnPropertyChanged("SelectedGroupItem6"); } }
        public GroupValue SelectedGroupItem7 { get { return _selectedGroupItem7; } set { _selectedGroupItem7 = value; OnPropertyChanged("SelectedGroupItem7"); } }
        public GroupValue SelectedGroupItem8 { get { return _selectedGroupItem8; } set { _selectedGroupItem8 = value; OnPropertyChanged("SelectedGroupItem8"); } }
        public GroupValue SelectedGroupItem9 { get { return _selectedGroupItem9; } set { _selectedGroupItem9 = value; OnPropertyChanged("SelectedGroupItem9"); } }
        public GroupValue SelectedGroupItem10 { get { return _selectedGroupItem10; } set { _selectedGroupItem10 = value; OnPropertyChanged("SelectedGroupItem10"); } }
        public GroupValue SelectedGroupItem11 { get { return _selectedGroupItem11; } set { _selectedGroupItem11 = value; OnPropertyChanged("SelectedGroupItem11"); } }
        public GroupValue SelectedGroupItem12 { get { return _selectedGroupItem12; } set { _selectedGroupItem12 = value; OnPropertyChanged("SelectedGroupItem12"); } }
        public GroupValue SelectedGroupItem13 { get { return _selectedGroupItem13; } set { _selectedGroupItem13 = value; OnPropertyChanged("SelectedGroupItem13"); } }
        public GroupValue SelectedGroupItem14 { get { return _selectedGroupItem14; } set { _selectedGroupItem14 = value; OnPropertyChanged("SelectedGroupItem14"); } }
        public GroupValue SelectedGroupItem15 { get { return _selectedGroupItem15; } set { _selectedGroupItem15 = value; OnPropertyChanged("SelectedGroupItem15"); } }
        public GroupValue SelectedGroupItem16 { get { return _selectedGroupItem16; } set { _selectedGroupItem16 = value; OnPropertyChanged("SelectedGroupItem16"); } }
        public GroupValue SelectedGroupItem17 { get { return _selectedGroupItem17; } set { _selectedGroupItem17 = value; OnPropertyChanged("SelectedGroupItem17"); } }
        public GroupValue SelectedGroupItem18 { get { return _selectedGroupItem18; } set { _selectedGroupItem18 = value; OnPropertyChanged("SelectedGroupItem18"); } }
        public GroupValue SelectedGroupItem19 { get { return _selectedGroupItem19; } set { _selectedGroupItem19 = value; OnPropertyChanged("SelectedGroupItem19"); } }
        public GroupValue SelectedGroupItem20 { get { return _selectedGroupItem20; } set { _selectedGroupItem20 = value; OnPropertyChanged("SelectedGroupItem20"); } }
        /// <summary>
        /// One command per slot, matched to SelectedGroupItemN by its number. Each has a public
        /// setter and no initial value.
        /// </summary>
        public ICommand GroupFocus1Action { get; set; }
        public ICommand GroupFocus2Action { get; set; }
        public ICommand GroupFocus3Action { get; set; }
        public ICommand GroupFocus4Action { get; set; }
        public ICommand GroupFocus5Action { get; set; }
        public ICommand GroupFocus6Action { get; set; }
        public ICommand GroupFocus7Action { get; set; }
        public ICommand GroupFocus8Action { get; set; }
        public ICommand GroupFocus9Action { get; set; }
        public ICommand GroupFocus10Action { get; set; }
        public ICommand GroupFocus11Action { get; set; }
        public ICommand GroupFocus12Action { get; set; }
        public ICommand GroupFocus13Action { get; set; }
        public ICommand GroupFocus14Action { get; set; }
        public ICommand GroupFocus15Action { get; set; }
        public ICommand GroupFocus16Action { get; set; }
        public ICommand GroupFocus17Action { get; set; }
        public ICommand GroupFocus18Action { get; set; }
        public ICommand GroupFocus19Action { get; set; }
        public ICommand GroupFocus20Action { get; set; }
        /// <summary>
        /// Indexed by slot position (0 to 19), not by group number. The setter notifies only when
        /// the whole list is assigned, so changing an item in place does not update the view;
        /// InitGroupValueList builds a new list and assigns it.
        /// </summary>
        public List<bool> lDisplayGroup { get { return _lDisplayGroup; } set { _lDisplayGroup = value; OnPropertyChanged("lDisplayGroup"); } }
        /// <summary>
        /// Indexed by group number - 1, not by slot. For example, with "5,2" group 5 sits in slot 0
        /// but takes its caption from GroupCaption[4]. Like lDisplayGroup, only assigning a whole
        /// list notifies.
        /// </summary>
        public List<string> GroupCaption { get { return _GroupCaption; } set { _GroupCaption = value; OnPropertyChanged("GroupCaption"); } }
        /// <summary>
        /// These three flags and their captions are filled from the profile's function key in
        /// InitQtyandReasonCode. All three are false when the page has no function key.
        /// </summary>
        public bool DisplayQtyGoodMsg { get { return _displayQtyGoodMsg; } set { _displayQtyGoodMsg = value; OnPropertyChanged("DisplayQtyGoodMsg"); } }
        public bool DisplayQtyScrapMsg { get { return _displayQtyScrapMsg; } set { _displayQtyScrapMsg = value; OnPropertyChanged("DisplayQtyScrapMsg"); } }
        public bool DisplayReasonCodeMsg { get { return _displayReasonCodeMsg; } set { _displayReasonCodeMsg = value; OnPropertyChanged("DisplayReasonCodeMsg"); } }
        public string QtyGoodMsgCaption { get { return _qtyGoodMsgCaption; } set { _qtyGoodMsgCaption = value; OnPropertyChanged("QtyGoodMsgCaption"); } }
        public string QtyScrapMsgCaption { get { return _qtyScrapMsgCaption; } set { _qtyScrapMsgCaption = value; OnPropertyChanged("QtyScrapMsgCaption"); } }
        public string ReasonCodeMsgCaption { get { return _reasonCodeMsgCaption; } set { _reasonCodeMsgCaption = value; OnPropertyChanged("ReasonCodeMsgCaption"); } }
        public string cEmployeeDetail { get { return _cEmployeeDetail; } set { _cEmployeeDetail = value; OnPropertyChanged("cEmployeeDetail"); } }
        /// <summary>
        /// Built in InitQtyandReasonCode: a blank entry with ID -1 comes first, followed by one
        /// entry per reason, each with ID equal to the reason's iReasonSeq.
        /// </summary>
        public ObservableCollection<PickerItem> ReasonCodePickerItemList { get { return _reasonCodePickerItemList; } set { _reasonCodePickerItemList = value; OnPropertyChanged("ReasonCodePickerItemList"); } }
        public PickerItem SelectedReasonCodePickerItem
        {
            get { return _selectedReasonCodePickerItem; }
            set
            {
                _selectedReasonCodePickerItem = value;
                // The reason of the picked entry is the one the transfer sends.
                SelectedReasonCode = (value != null && _reasonCodeMsgList != null) ? _reasonCodeMsgList.FirstOrDefault(r => r.iReasonSeq == value.ID) : null;
                // Raised after SelectedReasonCode has already been updated, so a listener for this
                // property sees the matching reason at once.
                OnPropertyChanged("SelectedReasonCodePickerItem");
            }
        }
        public Reason SelectedReasonCode { get { return _selectedReasonCode; } set { _selectedReasonCode = value; OnPropertyChanged("SelectedReasonCode"); } }
        public ICommand OnTapCommand { get; set; }
        #endregion

        /// <summary>
        /// Starts loading the screen's data for the function key the page was opened with.
        /// </summary>
        private async void InitializationData()
        {
            // The method is async void, so the catch must stay. An exception from InitData that is
            // not caught here would be rethrown on the synchronization context instead of being
            // shown and posted.
            try
            {
                await InitData(_functionKeyObj);
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// The signed-in profile's function key of the same code and description as the one the
        /// page was opened with (the dashboard hands on a copy without its prompts: group
        /// captions, quantities, reason code); the key itself when none is found.
        /// </summary>
        private FunctionKey ProfileFunctionKey()
        {
            // No function key list gives null keys, and so the key passed in is returned.
            // Otherwise the list is chosen by profile type: Employee profiles use the Employee
            // keys, and every other profile type uses the User keys.
            var keys = App.Context.FunctionKeyList == null ? null
                : (App.Context.CurrentProfileType == ProfileType.Employee ? App.Context.FunctionKeyList.Employee : App.Context.FunctionKeyList.User);
            // A key must match on both nCode and cDescription. If several keys match, the first
            // one in the list is used.
            var key = keys?.FirstOrDefault(k => k.nCode == _functionKeyObj.nCode && k.cDescription == _functionKeyObj.cDescription);
            if (key == null)
                return _functionKeyObj;
            // The result is a new FunctionKey filled by ConvertedFromBase from the matched key, so
            // the caller never gets the list entry itself back.
            FunctionKey profileKey = new FunctionKey();
            profileKey.ConvertedFromBase(key);
            return profileKey;
        }

        /// <summary>
        /// Builds the group slots from a comma-separated list of group numbers ("1,3,5"): one empty
        /// GroupValue per number in _selectedGroupValueList, shown in the slot of its position with
        /// the function key's caption for that group. Slots past the list are hidden.
        /// </summary>
        public void InitGroupValueList(string pGroupNumbers)
        {
            // Every call starts both lists again, so values chosen in earlier calls are dropped.
            _selectedGroupValueList = new List<GroupValue>();
            // One entry per group number (1 to 20), which the linkage punch fills in.
            _selectedAllGroupValueList = Enumerable.Range(1, 20).Select(n => new GroupValue() { iGroupNumber = n, iGroupValueSeq = 0 }).ToList();
            // Without a function key, no captions are set and every slot caption stays "".
            FunctionKey functionKey = _functionKeyObj != null ? ProfileFunctionKey() : null;
            List<bool> displayGroup = new List<bool>();
            List<string> groupCaption = new List<string>();
            // Each of the 20 entries is filled up front, so lookups by slot (0 to 19) and by group
            // number - 1 always stay in range.
            for (int i = 0; i < 20; i++)
            {
                displayGroup.Add(false);
                groupCaption.Add("");
            }
            // The loop reads captions back through this property at group number - 1, so the
            // 20-entry list must be set before the loop runs.
            GroupCaption = groupCaption;

            if (!string.IsNullOrEmpty(pGroupNumbers))
            {
                // Example "1, 3,x,25,3": "1" goes to slot 0 and " 3" is trimmed into slot 1. "x"
                // fails to parse and "25" is out of range, so both are skipped without taking a
                // slot. The second "3" is not rejected as a duplicate and takes slot 2.
                foreach (string cGroupNumber in pGroupNumbers.Split(','))
                {
                    int nGroupNumber;
                    // The Count check caps the slots at 20. Parts that do not parse, or are zero,
                    // negative or above 20, are dropped.
                    if (int.TryParse(cGroupNumber.Trim(), out nGroupNumber) && nGroupNumber > 0 && nGroupNumber <= 20 && _selectedGroupValueList.Count < 20)
                    {
                        GroupValue groupValue = new GroupValue() { iGroupNumber = nGroupNumber, cGroupValue = "", iGroupValueSeq = 0 };
                        _selectedGroupValueList.Add(groupValue);
                        // Slots are filled in list order with no gaps, so the slot index is always
                        // the position of the entry just added.
                        int nSlot = _selectedGroupValueList.Count - 1;
                        // displayGroup is a local list, so nothing is shown until it is assigned
                        // to lDisplayGroup after the loop.
                        displayGroup[nSlot] = true;
                        if (functionKey != null)
                            UpdateGroupCaption(nGroupNumber, functionKey);
                        // The caption is looked up by group number, so UpdateGroupCaption must run
                        // first for it to be current.
                        SetGroupSlot(nSlot, groupValue, GroupCaption[nGroupNumber - 1]);
                    }
                }
            }
            // Assigned last, so slots become visible only after their values and captions are in
            // place.
            lDisplayGroup = displayGroup;
        }

        /// <summary>
        /// Shows a group value and its caption in the slot at the given position (0 to 19), whose
        /// value the transfer then sends for the value's group.
        /// </summary>
        private void SetGroupSlot(int pSlot, GroupValue pGroupValue, string pCaption)
        {
            // The slot's value goes in the transfer's group codes at its group number - 1.
            int nGroupIndex = pGroupValue.iGroupNumber - 1;
            // Positions outside 0 to 19 match no case, and nothing is set.
            switch (pSlot)
            {
                // GroupNIndex receives the group number - 1 of the value in slot N, not the slot
                // position. For group 5 in slot 0, Group1Index becomes 4.
                case 0: SelectedGroupItem1 = pGroupValue; GroupText1 = pCaption; Group1Index = nGroupIndex; break;
                case 1: SelectedGroupItem2 = pGroupValue; GroupText2 = pCaption; Group2Index = nGroupIndex; break;
                case 2: SelectedGroupItem3 = pGroupValue; GroupText3 = pCaption; Group3Index = nGroupIndex; break;
                case 3: SelectedGroupItem4 = pGroupValue; GroupText4 = pCaption; Group4Index = nGroupIndex; break;
                case 4: SelectedGroupItem5 = pGroupValue; GroupText5 = pCaption; Group5Index = nGroupIndex; break;
                case 5: SelectedGroupItem6 = pGroupValue; GroupText6 = pCaption; Group6Index = nGroupIndex; break;
                case 6: SelectedGroupItem7 = pGroupValue; GroupText7 = pCaption; Group7Index = nGroupIndex; break;
                case 7: SelectedGroupItem8 = pGroupValue; GroupText8 = pCaption; Group8Index = nGroupIndex; break;
                case 8: SelectedGroupItem9 = pGroupValue; GroupText9 = pCaption; Group9Index = nGroupIndex; break;
                case 9: SelectedGroupItem10 = pGroupValue; GroupText10 = pCaption; Group10Index = nGroupIndex; break;
                case 10: SelectedGroupItem11 = pGroupValue; GroupText11 = pCaption; Group11Index = nGroupIndex; break;
                case 11: SelectedGroupItem12 = pGroupValue; GroupText12 = pCaption; Group12Index = nGroupIndex; break;
                case 12: SelectedGroupItem13 = pGroupValue; GroupText13 = pCaption; Group13Index = nGroupIndex; break;
                case 13: SelectedGroupItem14 = pGroupValue; GroupText14 = pCaption; Group14Index = nGroupIndex; break;
                case 14: SelectedGroupItem15 = pGroupValue; GroupText15 = pCaption; Group15Index = nGroupIndex; break;
                case 15: SelectedGroupItem16 = pGroupValue; GroupText16 = pCaption; Group16Index = nGroupIndex; break;
                case 16: SelectedGroupItem17 = pGroupValue; GroupText17 = pCaption; Group17Index = nGroupIndex; break;
                case 17: SelectedGroupItem18 = pGroupValue; GroupText18 = pCaption; Group18Index = nGroupIndex; break;
                case 18: SelectedGroupItem19 = pGroupValue; GroupText19 = pCaption; Group19Index = nGroupIndex; break;
                case 19: SelectedGroupItem20 = pGroupValue; GroupText20 = pCaption; Group20Index = nGroupIndex; break;
            }
        }

        /// <summary>
        /// After a primary group value changes, empties the slots of the groups linked to it as
        /// secondary, so that no value from the old primary stays selected.
        /// </summary>
        private async Task SetSecondaryGroupValues(GroupValue pItem, GroupValue pPreviousValue)
        {
            // Without a linkage definition, no slot is cleared.
            if (_groupLinkageDefinition == null)
                return;
            // Every linkage naming this group as primary is followed, so one primary can clear
            // several secondaries.
            foreach (GroupLinkage linkage in _groupLinkageDefinition.Where(g => g.iPrimaryGroupNumber == pItem.iGroupNumber))
            {
                GroupValue secondary = _selectedGroupValueList.SingleOrDefault(s => s.iGroupNumber == linkage.iSecondaryGroupNumber);
                // A secondary group that has no slot on screen is skipped. Its own secondaries are
                // not visited either, because the recursion happens only inside this branch.
                if (secondary != null)
                {
                    // The entry is changed in place, so _selectedGroupValueList and the slot keep
                    // sharing one object. SetGroupSlot then reassigns it to refresh the view.
                    secondary.iGroupValueSeq = 0;
                    secondary.cGroupValue = "";
                    int nSlot = _selectedGroupValueList.IndexOf(secondary);
                    SetGroupSlot(nSlot, secondary, GroupCaption[secondary.iGroupNumber - 1]);
                    // Recursion clears whole chains. With linkages 1→2 and 2→3, changing group 1
                    // clears group 2 and then group 3.
                    await SetSecondaryGroupValues(secondary, secondary);
                }
            }
        }

        /// <summary>
        /// Checks a group value typed into the slot of pGroupNum (1-based position) against the
        /// values the group offers, following the linkage to its primary as GroupFocus does.
        /// Returns the value as stored when it matches, and null when it does not.
        /// </summary>
        public async Task<string> GroupValidation(int pGroupNum, string pGroupValue)
        {
            try
            {
                // pGroupNum is a 1-based slot position. A value outside the filled slots throws
                // here, is caught below, and gives null.
                GroupValue slotValue = _selectedGroupValueList[pGroupNum - 1];
                int iPrimaryGroupNum = 0;
                int iPrimaryGroupValueSeq = 0;
                // If more than one linkage names this group as secondary, SingleOrDefault throws
                // and the method returns null. The primary is used only when its group also has a
                // slot; otherwise 0 and 0 are sent.
                GroupLinkage c = _groupLinkageDefinition?.SingleOrDefault(s => s.iSecondaryGroupNumber == slotValue.iGroupNumber);
                if (c != null)
                {
                    GroupValue m = _selectedGroupValueList.SingleOrDefault(s => s.iGroupNumber == c.iPrimaryGroupNumber);
                    if (m != null)
                    {
                        iPrimaryGroupNum = c.iPrimaryGroupNumber;
                        // This is 0 while no value has been picked for the primary group.
                        iPrimaryGroupValueSeq = m.iGroupValueSeq;
                    }
                }

                // IsBusy is set around the lookup only. The catch clears it again if the call
                // throws.
                IsBusy = true;
                // Badge profiles always ask for the values as offline, whatever the network state.
                // The employee sequence is sent only for Programs profiles and is 0 for all
                // others.
                DataResponseList<GroupValue> respGroupValue = await App.Context.GetCurrentGroupValues<GroupValue>(slotValue.iGroupNumber, (App.Context.CurrentProfileType != ProfileType.Badge && CheckNetworkConnection() ? true : false), iPrimaryGroupNum, iPrimaryGroupValueSeq, false, false, (App.Context.CurrentProfileType == ProfileType.Programs ? App.Context.Profile.Employee.iSeq : 0));
                IsBusy = false;
                // A failed lookup gives null, the same result as a typed value that matches
                // nothing.
                if (respGroupValue._errorCode != ErrorCodes.OK || respGroupValue.DataList == null)
                    return null;

                // The comparison ignores case and surrounding spaces. For example, " ab " matches
                // a stored "AB". A null pGroupValue throws here and gives null through the catch.
                GroupValue found = respGroupValue.DataList.FirstOrDefault(g => g.cGroupValue != null && g.cGroupValue.Trim().Equals(pGroupValue.Trim(), StringComparison.OrdinalIgnoreCase));
                if (found == null)
                    return null;

                // A snapshot is taken before slotValue is overwritten, because slotValue is the
                // shared entry and would otherwise already hold the new value.
                GroupValue previousValue = new GroupValue() { iGroupNumber = slotValue.iGroupNumber, iGroupValueSeq = slotValue.iGroupValueSeq, cGroupValue = slotValue.cGroupValue };
                slotValue.iGroupValueSeq = found.iGroupValueSeq;
                slotValue.cGroupValue = found.cGroupValue;
                // Reassigning the same entry object is what makes the slot show the new value.
                SetGroupSlot(pGroupNum - 1, slotValue, GroupCaption[slotValue.iGroupNumber - 1]);
                // Secondary slots are cleared only when the value's sequence actually changes.
                // Re-entering the current value keeps them.
                if (previousValue.iGroupValueSeq != found.iGroupValueSeq)
                    await SetSecondaryGroupValues(slotValue, previousValue);
                // The stored spelling is returned, not the typed one. Typing "ab" returns "AB".
                return found.cGroupValue;
            }
            catch (Exception ex)
            {
                // Reset here because the exception may come after IsBusy was set to true and
                // before it was cleared.
                IsBusy = false;
                PostError(ex);
                return null;
            }
        }


        /// <summary>
        /// Shows the quantity and reason code fields the function key asks for, and loads the
        /// reason codes into their picker (its first entry is blank).
        /// </summary>
        private async void InitQtyandReasonCode()
        {
            // All three fields are hidden first, so a page without a function key shows none of
            // them.
            DisplayQtyGoodMsg = false;
            DisplayQtyScrapMsg = false;
            DisplayReasonCodeMsg = false;
            if (_functionKeyObj != null)
            {
                FunctionKey functionKey = ProfileFunctionKey();
                DisplayQtyGoodMsg = functionKey.lQtyGood;
                QtyGoodMsgCaption = functionKey.cQtyGoodMsg;
                // Any quantities typed earlier are cleared each time this runs.
                QtyGoodMsgText = "";
                DisplayQtyScrapMsg = functionKey.lQtyScrap;
                QtyScrapMsgCaption = functionKey.cQtyScrapMsg;
                QtyScrapMsgText = "";
                DisplayReasonCodeMsg = functionKey.lReasonCode;
                ReasonCodeMsgCaption = functionKey.cReasonCodeMsg;

                // Reason codes are fetched only when the function key asks for a reason code.
                if (DisplayReasonCodeMsg)
                {
                    var reasonCodeMsgList = await App.Context.GetReasonCodes();
                    if (reasonCodeMsgList._errorCode == ErrorCodes._Successful)
                    {
                        _reasonCodeMsgList = reasonCodeMsgList.DataList;
                    }
                    else
                    {
                        // On failure the list is left empty and the method returns early.
                        // ReasonCodePickerItemList and the selection keep whatever they held
                        // before.
                        _reasonCodeMsgList = new ObservableCollection<Reason>();
                        DisplayError(reasonCodeMsgList._errorCode);
                        return;
                    }
                    // Each entry's ID is the reason's iReasonSeq. The SelectedReasonCodePickerItem
                    // setter uses this ID to find the reason again.
                    var reasonCodePickList = _reasonCodeMsgList.Select(r => new PickerItem() { ID = r.iReasonSeq, Description = r.cDescription }).ToList();
                    // The blank entry at index 0 lets the user leave the reason unpicked.
                    reasonCodePickList.Insert(0, new PickerItem() { ID = -1, Description = "" });
                    ReasonCodePickerItemList = new ObservableCollection<PickerItem>(reasonCodePickList);
                    // Selecting through the property runs its setter, so SelectedReasonCode is
                    // looked up again for ID -1 and does not keep a reason picked earlier.
                    SelectedReasonCodePickerItem = ReasonCodePickerItemList[0];
                }
            }
        }

    }
}
