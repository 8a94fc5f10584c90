// Members the TeamTransferViewModel pieces and its view use and no piece declares: backing fields, commands,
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
using FenteRio.Views;

namespace FenteRio.ViewModels
{
    public partial class TeamTransferViewModel : BaseViewModel
    {
        #region Backing fields

        #endregion

        #region Group slots
        // The 20 group slots of the screen. Slot N shows the group at position N-1 of
        // _selectedGroupValueList; its entry object is the slot's SelectedGroupItemN.
        public GroupValue SelectedGroupItem1 { get { return _selectedGroupItem1; } set { _selectedGroupItem1 = value; OnPropertyChanged("SelectedGroupItem1"); } }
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
        /// A slot's caption is the group's cGroupCaption from _groupList, or empty when the group
        /// is not found; SetGroupSlot sets it.
        /// </summary>
        public string GroupItem1Caption { get { return _groupItem1Caption; } set { _groupItem1Caption = value; OnPropertyChanged("GroupItem1Caption"); } }
        public string GroupItem2Caption { get { return _groupItem2Caption; } set { _groupItem2Caption = value; OnPropertyChanged("GroupItem2Caption"); } }
        public string GroupItem3Caption { get { return _groupItem3Caption; } set { _groupItem3Caption = value; OnPropertyChanged("GroupItem3Caption"); } }
        public string GroupItem4Caption { get { return _groupItem4Caption; } set { _groupItem4Caption = value; OnPropertyChanged("GroupItem4Caption"); } }
        public string GroupItem5Caption { get { return _groupItem5Caption; } set { _groupItem5Caption = value; OnPropertyChanged("GroupItem5Caption"); } }
        public string GroupItem6Caption { get { return _groupItem6Caption; } set { _groupItem6Caption = value; OnPropertyChanged("GroupItem6Caption"); } }
        public string GroupItem7Caption { get { return _groupItem7Caption; } set { _groupItem7Caption = value; OnPropertyChanged("GroupItem7Caption"); } }
        public string GroupItem8Caption { get { return _groupItem8Caption; } set { _groupItem8Caption = value; OnPropertyChanged("GroupItem8Caption"); } }
        public string GroupItem9Caption { get { return _groupItem9Caption; } set { _groupItem9Caption = value; OnPropertyChanged("GroupItem9Caption"); } }
        public string GroupItem10Caption { get { return _groupItem10Caption; } set { _groupItem10Caption = value; OnPropertyChanged("GroupItem10Caption"); } }
        public string GroupItem11Caption { get { return _groupItem11Caption; } set { _groupItem11Caption = value; OnPropertyChanged("GroupItem11Caption"); } }
        public string GroupItem12Caption { get { return _groupItem12Caption; } set { _groupItem12Caption = value; OnPropertyChanged("GroupItem12Caption"); } }
        public string GroupItem13Caption { get { return _groupItem13Caption; } set { _groupItem13Caption = value; OnPropertyChanged("GroupItem13Caption"); } }
        public string GroupItem14Caption { get { return _groupItem14Caption; } set { _groupItem14Caption = value; OnPropertyChanged("GroupItem14Caption"); } }
        public string GroupItem15Caption { get { return _groupItem15Caption; } set { _groupItem15Caption = value; OnPropertyChanged("GroupItem15Caption"); } }
        public string GroupItem16Caption { get { return _groupItem16Caption; } set { _groupItem16Caption = value; OnPropertyChanged("GroupItem16Caption"); } }
        public string GroupItem17Caption { get { return _groupItem17Caption; } set { _groupItem17Caption = value; OnPropertyChanged("GroupItem17Caption"); } }
        public string GroupItem18Caption { get { return _groupItem18Caption; } set { _groupItem18Caption = value; OnPropertyChanged("GroupItem18Caption"); } }
        public string GroupItem19Caption { get { return _groupItem19Caption; } set { _groupItem19Caption = value; OnPropertyChanged("GroupItem19Caption"); } }
        public string GroupItem20Caption { get { return _groupItem20Caption; } set { _groupItem20Caption = value; OnPropertyChanged("GroupItem20Caption"); } }
        /// <summary>
        /// A slot is visible only while a group value sits at its position; SetGroupSlot sets this
        /// from pGroupValue != null.
        /// </summary>
        public bool DisplayGroupField1 { get { return _displayGroupField1; } set { _displayGroupField1 = value; OnPropertyChanged("DisplayGroupField1"); } }
        public bool DisplayGroupField2 { get { return _displayGroupField2; } set { _displayGroupField2 = value; OnPropertyChanged("DisplayGroupField2"); } }
        public bool DisplayGroupField3 { get { return _displayGroupField3; } set { _displayGroupField3 = value; OnPropertyChanged("DisplayGroupField3"); } }
        public bool DisplayGroupField4 { get { return _displayGroupField4; } set { _displayGroupField4 = value; OnPropertyChanged("DisplayGroupField4"); } }
        public bool DisplayGroupField5 { get { return _displayGroupField5; } set { _displayGroupField5 = value; OnPropertyChanged("DisplayGroupField5"); } }
        public bool DisplayGroupField6 { get { return _displayGroupField6; } set { _displayGroupField6 = value; OnPropertyChanged("DisplayGroupField6"); } }
        public bool DisplayGroupField7 { get { return _displayGroupField7; } set { _displayGroupField7 = value; OnPropertyChanged("DisplayGroupField7"); } }
        public bool DisplayGroupField8 { get { return _displayGroupField8; } set { _displayGroupField8 = value; OnPropertyChanged("DisplayGroupField8"); } }
        public bool DisplayGroupField9 { get { return _displayGroupField9; } set { _displayGroupField9 = value; OnPropertyChanged("DisplayGroupField9"); } }
        public bool DisplayGroupField10 { get { return _displayGroupField10; } set { _displayGroupField10 = value; OnPropertyChanged("DisplayGroupField10"); } }
        public bool DisplayGroupField11 { get { return _displayGroupField11; } set { _displayGroupField11 = value; OnPropertyChanged("DisplayGroupField11"); } }
        public bool DisplayGroupField12 { get { return _displayGroupField12; } set { _displayGroupField12 = value; OnPropertyChanged("DisplayGroupField12"); } }
        public bool DisplayGroupField13 { get { return _displayGroupField13; } set { _displayGroupField13 = value; OnPropertyChanged("DisplayGroupField13"); } }
        public bool DisplayGroupField14 { get { return _displayGroupField14; } set { _displayGroupField14 = value; OnPropertyChanged("DisplayGroupField14"); } }
        public bool DisplayGroupField15 { get { return _displayGroupField15; } set { _displayGroupField15 = value; OnPropertyChanged("DisplayGroupField15"); } }
        public bool DisplayGroupField16 { get { return _displayGroupField16; } set { _displayGroupField16 = value; OnPropertyChanged("DisplayGroupField16"); } }
        public bool DisplayGroupField17 { get { return _displayGroupField17; } set { _displayGroupField17 = value; OnPropertyChanged("DisplayGroupField17"); } }
        public bool DisplayGroupField18 { get { return _displayGroupField18; } set { _displayGroupField18 = value; OnPropertyChanged("DisplayGroupField18"); } }
        public bool DisplayGroupField19 { get { return _displayGroupField19; } set { _displayGroupField19 = value; OnPropertyChanged("DisplayGroupField19"); } }
        public bool DisplayGroupField20 { get { return _displayGroupField20; } set { _displayGroupField20 = value; OnPropertyChanged("DisplayGroupField20"); } }
        /// <summary>
        /// One focus command per slot, settable like the other commands.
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
        #endregion

        /// <summary>
        /// The three flags and captions control the quantity and reason fields of the screen.
        /// </summary>
        public bool DisplayQtyGoodMsg { get { return _displayQtyGoodMsg; } set { _displayQtyGoodMsg = value; OnPropertyChanged("DisplayQtyGoodMsg"); } }
        public bool DisplayQtyScrapMsg { get { return _displayQtyScrapMsg; } set { _displayQtyScrapMsg = value; OnPropertyChanged("DisplayQtyScrapMsg"); } }
        public bool DisplayReasonCodeMsg { get { return _displayReasonCodeMsg; } set { _displayReasonCodeMsg = value; OnPropertyChanged("DisplayReasonCodeMsg"); } }
        public string QtyGoodMsgCaption { get { return _qtyGoodMsgCaption; } set { _qtyGoodMsgCaption = value; OnPropertyChanged("QtyGoodMsgCaption"); } }
        public string QtyScrapMsgCaption { get { return _qtyScrapMsgCaption; } set { _qtyScrapMsgCaption = value; OnPropertyChanged("QtyScrapMsgCaption"); } }
        public string ReasonCodeMsgCaption { get { return _reasonCodeMsgCaption; } set { _reasonCodeMsgCaption = value; OnPropertyChanged("ReasonCodeMsgCaption"); } }
        /// <summary>
        /// The two quantity texts are posted unchanged as text by ConfirmRealPunch.
        /// </summary>
        public string QtyGoodMsgText { get { return _QtyGoodMsgText; } set { _QtyGoodMsgText = value; OnPropertyChanged("QtyGoodMsgText"); } }
        public string QtyScrapMsgText { get { return _QtyScrapMsgText; } set { _QtyScrapMsgText = value; OnPropertyChanged("QtyScrapMsgText"); } }
        /// <summary>
        /// The picker items' IDs are reason sequences, looked up in _reasonCodeMsgList by
        /// SelectedReasonCodePickerItem.
        /// </summary>
        public ObservableCollection<PickerItem> ReasonCodePickerItemList { get { return _reasonCodePickerItemList; } set { _reasonCodePickerItemList = value; OnPropertyChanged("ReasonCodePickerItemList"); } }
        public PickerItem SelectedReasonCodePickerItem
        {
            get { return _selectedReasonCodePickerItem; }
            set
            {
                _selectedReasonCodePickerItem = value;
                // The reason picked in the list is the one posted with the punch.
                SelectedReasonCode = (value != null && _reasonCodeMsgList != null) ? _reasonCodeMsgList.FirstOrDefault(r => r.iReasonSeq == value.ID) : null;
                OnPropertyChanged("SelectedReasonCodePickerItem");
            }
        }
        /// <summary>
        /// Read by ConfirmRealPunch, which posts its cReasonCode or an empty string when it is
        /// null.
        /// </summary>
        public Reason SelectedReasonCode { get { return _selectedReasonCode; } set { _selectedReasonCode = value; OnPropertyChanged("SelectedReasonCode"); } }
        /// <summary>
        /// Posted as the note, the last argument of PostPunches.
        /// </summary>
        public string CommentNote { get { return _CommentNote; } set { _CommentNote = value; OnPropertyChanged("CommentNote"); } }
        public bool IsShowNote { get { return _IsShowNote; } set { _IsShowNote = value; OnPropertyChanged("IsShowNote"); } }
        public bool IsLoadingAddress { get { return _IsLoadingAddress; } set { _IsLoadingAddress = value; OnPropertyChanged("IsLoadingAddress"); } }
        public string AddressLine1 { get { return _addressLine1; } set { _addressLine1 = value; OnPropertyChanged("AddressLine1"); } }
        public string AddressLine2 { get { return _addressLine2; } set { _addressLine2 = value; OnPropertyChanged("AddressLine2"); } }
        /// <summary>
        /// Set to the opposite of the lockout check each time a group value is picked.
        /// </summary>
        public bool AllowPunch { get { return _allowPunch; } set { _allowPunch = value; OnPropertyChanged("AllowPunch"); } }
        public bool DisplayPunchSection { get { return _displayPunchSection; } set { _displayPunchSection = value; OnPropertyChanged("DisplayPunchSection"); } }
        /// <summary>
        /// SaveTemplate and TemplateName together gate SaveTemplateFunction: a template is saved
        /// only when the box is ticked and the name is not blank.
        /// </summary>
        public bool SaveTemplate { get { return _saveTemplate; } set { _saveTemplate = value; OnPropertyChanged("SaveTemplate"); } }
        public string TemplateName { get { return _templateName; } set { _templateName = value; OnPropertyChanged("TemplateName"); } }
        public bool AllowDeleteTemplate { get { return _allowDeleteTemplate; } set { _allowDeleteTemplate = value; OnPropertyChanged("AllowDeleteTemplate"); } }
        public ObservableCollection<PickerItem> TemplatePickerItemList { get { return _templatePickerItemList; } set { _templatePickerItemList = value; OnPropertyChanged("TemplatePickerItemList"); } }
        public PickerItem SelectedTemplatePickerItem
        {
            get { return _selectedTemplatePickerItem; }
            set
            {
                // Setting the same item again does nothing, so LoadTemplate does not run twice for
                // one choice.
                if (_selectedTemplatePickerItem != value)
                {
                    _selectedTemplatePickerItem = value;
                    OnPropertyChanged("SelectedTemplatePickerItem");
                    // Clearing the selection raises the change but loads nothing and leaves
                    // AllowDeleteTemplate as it was.
                    if (value != null)
                    {
                        // Only a saved template (ID above 0) can be deleted; picking one loads
                        // its group values.
                        AllowDeleteTemplate = value.ID > 0;
                        LoadTemplate();
                    }
                }
            }
        }

        public ICommand TransferAction { get; set; }
        public ICommand CancelAction { get; set; }
        public ICommand DeleteTemplateAction { get; set; }
        public ICommand NextAction { get; set; }
        public ICommand OnTapCommand { get; set; }

        /// <summary>
        /// Reads the "groupNumber:groupValueSeq" pairs, comma separated, that the caller passes as
        /// configured group values (for example "1:25,3:40") into ConfiguredGrpValueList.
        /// </summary>
        private void ProcessConfiguredGrpValues(string pConfiguredGroupValues)
        {
            // The list is rebuilt on every call, and a blank input leaves it empty rather than
            // null.
            ConfiguredGrpValueList = new List<GroupValue>();
            if (string.IsNullOrWhiteSpace(pConfiguredGroupValues))
                return;
            foreach (string pair in pConfiguredGroupValues.Split(','))
            {
                // A pair without a colon or with non-numeric parts is skipped, and anything after
                // a second colon is ignored. For example, "1:25,x,3:40:9" gives (1,25) and (3,40).
                string[] parts = pair.Split(':');
                int nGroupNumber, nGroupValueSeq;
                if (parts.Length > 1 && int.TryParse(parts[0], out nGroupNumber) && int.TryParse(parts[1], out nGroupValueSeq))
                    ConfiguredGrpValueList.Add(new GroupValue() { iGroupNumber = nGroupNumber, iGroupValueSeq = nGroupValueSeq });
            }
        }

        /// <summary>
        /// Builds the group slots from a comma-separated list of group numbers ("1,3,5"): one empty
        /// GroupValue per number in _selectedGroupValueList (holding a configured value when the
        /// caller passed one), shown in the slot of its position with the group's caption.
        /// </summary>
        public void InitGroupValueList(string pGroupNumbers)
        {
            _selectedGroupValueList = new List<GroupValue>();
            if (!string.IsNullOrEmpty(pGroupNumbers))
            {
                foreach (string cGroupNumber in pGroupNumbers.Split(','))
                {
                    int nGroupNumber;
                    // Each entry is trimmed; entries that are not numbers, or are 0 or less, are
                    // skipped, and entries are taken only until 20 exist. A repeated number gets a
                    // slot each time.
                    if (int.TryParse(cGroupNumber.Trim(), out nGroupNumber) && nGroupNumber > 0 && _selectedGroupValueList.Count < 20)
                    {
                        // Each slot starts empty so that its display text binds as empty rather
                        // than null.
                        GroupValue groupValue = new GroupValue() { iGroupNumber = nGroupNumber, iGroupValueSeq = 0, cGroupValue = "", cGroupValueDescription = "", cGroupDisplayText = "" };
                        // Only the configured sequence is copied; the value text stays empty. For
                        // example, "1,3,5" with configured "1:25,3:40" gives (1,25), (3,40), (5,0)
                        // in slots 1 to 3, with slots 4 to 20 hidden.
                        GroupValue configured = ConfiguredGrpValueList?.FirstOrDefault(c => c.iGroupNumber == nGroupNumber);
                        if (configured != null)
                            groupValue.iGroupValueSeq = configured.iGroupValueSeq;
                        _selectedGroupValueList.Add(groupValue);
                    }
                }
            }
            // Runs even for empty input, which hides all 20 slots.
            LoadGroupValues(_selectedGroupValueList);
        }

        /// <summary>
        /// Shows each group value of the list in the slot of its position, with the group's caption,
        /// and hides the slots past the list.
        /// </summary>
        private void LoadGroupValues(List<GroupValue> pGroupValueList)
        {
            // Walks all 20 slots so that slots past the list are cleared and hidden, not left with
            // old values.
            for (int nSlot = 0; nSlot < 20; nSlot++)
            {
                GroupValue groupValue = nSlot < pGroupValueList.Count ? pGroupValueList[nSlot] : null;
                string cCaption = "";
                // Without _groupList every caption stays empty, but the values are still shown.
                if (groupValue != null && _groupList != null)
                {
                    var grp = _groupList.SingleOrDefault(s => s.iGroupNumber == groupValue.iGroupNumber);
                    if (grp != null)
                        cCaption = grp.cGroupCaption;
                }
                SetGroupSlot(nSlot, groupValue, cCaption);
            }
        }

        /// <summary>
        /// Slot numbers run 0 to 19, mapping to properties 1 to 20; any other number changes
        /// nothing.
        /// </summary>
        private void SetGroupSlot(int pSlot, GroupValue pGroupValue, string pCaption)
        {
            // A null value hides the slot and clears its entry.
            bool lDisplay = pGroupValue != null;
            switch (pSlot)
            {
                case 0: SelectedGroupItem1 = pGroupValue; GroupItem1Caption = pCaption; DisplayGroupField1 = lDisplay; break;
                case 1: SelectedGroupItem2 = pGroupValue; GroupItem2Caption = pCaption; DisplayGroupField2 = lDisplay; break;
                case 2: SelectedGroupItem3 = pGroupValue; GroupItem3Caption = pCaption; DisplayGroupField3 = lDisplay; break;
                case 3: SelectedGroupItem4 = pGroupValue; GroupItem4Caption = pCaption; DisplayGroupField4 = lDisplay; break;
                case 4: SelectedGroupItem5 = pGroupValue; GroupItem5Caption = pCaption; DisplayGroupField5 = lDisplay; break;
                case 5: SelectedGroupItem6 = pGroupValue; GroupItem6Caption = pCaption; DisplayGroupField6 = lDisplay; break;
                case 6: SelectedGroupItem7 = pGroupValue; GroupItem7Caption = pCaption; DisplayGroupField7 = lDisplay; break;
                case 7: SelectedGroupItem8 = pGroupValue; GroupItem8Caption = pCaption; DisplayGroupField8 = lDisplay; break;
                case 8: SelectedGroupItem9 = pGroupValue; GroupItem9Caption = pCaption; DisplayGroupField9 = lDisplay; break;
                case 9: SelectedGroupItem10 = pGroupValue; GroupItem10Caption = pCaption; DisplayGroupField10 = lDisplay; break;
                case 10: SelectedGroupItem11 = pGroupValue; GroupItem11Caption = pCaption; DisplayGroupField11 = lDisplay; break;
                case 11: SelectedGroupItem12 = pGroupValue; GroupItem12Caption = pCaption; DisplayGroupField12 = lDisplay; break;
                case 12: SelectedGroupItem13 = pGroupValue; GroupItem13Caption = pCaption; DisplayGroupField13 = lDisplay; break;
                case 13: SelectedGroupItem14 = pGroupValue; GroupItem14Caption = pCaption; DisplayGroupField14 = lDisplay; break;
                case 14: SelectedGroupItem15 = pGroupValue; GroupItem15Caption = pCaption; DisplayGroupField15 = lDisplay; break;
                case 15: SelectedGroupItem16 = pGroupValue; GroupItem16Caption = pCaption; DisplayGroupField16 = lDisplay; break;
                case 16: SelectedGroupItem17 = pGroupValue; GroupItem17Caption = pCaption; DisplayGroupField17 = lDisplay; break;
                case 17: SelectedGroupItem18 = pGroupValue; GroupItem18Caption = pCaption; DisplayGroupField18 = lDisplay; break;
                case 18: SelectedGroupItem19 = pGroupValue; GroupItem19Caption = pCaption; DisplayGroupField19 = lDisplay; break;
                case 19: SelectedGroupItem20 = pGroupValue; GroupItem20Caption = pCaption; DisplayGroupField20 = lDisplay; break;
            }
        }

        /// <summary>
        /// Opens the group search page for a group. When the group is the secondary of a linkage,
        /// the value selected for its primary is passed so the search follows the link.
        /// </summary>
        public async void GroupFocus(int pGroupNum)
        {
            // Both stay 0 when the group has no linkage or its primary has no chosen value.
            int iPrimaryGroupNum = 0;
            int iGroupValueSeqNum = 0;
            try
            {
                // Looks for a linkage in which this group is the secondary.
                GroupLinkage c = _groupLinkageDefinition?.SingleOrDefault(s => s.iSecondaryGroupNumber == pGroupNum);
                if (c != null)
                {
                    iPrimaryGroupNum = c.iPrimaryGroupNumber;
                    // For example, group 4 linked to primary 2, whose slot holds sequence 40,
                    // opens the search with 4, 2 and 40.
                    GroupValue m = _selectedGroupValueList.SingleOrDefault(s => s.iGroupNumber == iPrimaryGroupNum);
                    if (m != null)
                        iGroupValueSeqNum = m.iGroupValueSeq;
                }
                // The search page receives _grpViewModel and the current list of chosen values.
                await _navigation.PushAsync(new GroupSearchView(_grpViewModel, pGroupNum, iPrimaryGroupNum, iGroupValueSeqNum, null, 0, _selectedGroupValueList));
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Takes the value picked on the group search page into its slot, then checks the lockout
        /// for the new set of values.
        /// </summary>
        private async void _grpViewModel_SelectedGroupClicked(object sender, EventArgs e)
        {
            try
            {
                GroupValue item = sender as GroupValue;
                // A picked value lands only if its group already has a slot; otherwise nothing
                // changes.
                GroupValue existingValue = _selectedGroupValueList.SingleOrDefault(s => s.iGroupNumber == item.iGroupNumber);
                if (existingValue != null)
                {
                    // The value is updated in place, so the object the slot already holds carries
                    // the new value.
                    existingValue.iGroupValueSeq = item.iGroupValueSeq;
                    existingValue.cGroupValue = item.cGroupValue;
                    existingValue.cGroupValueDescription = item.cGroupValueDescription;
                    // The display text is built from the value and its description in the form
                    // that nGroupDisplayEnum selects.
                    existingValue.cGroupDisplayText = FenteRio.DataAccess.Tools.GetGroupDisplayString(item.cGroupValue, item.cGroupValueDescription, App.Context.Settings.nGroupDisplayEnum);
                    // Reassigning the slots raises their change notices so the view shows the new
                    // text.
                    LoadGroupValues(_selectedGroupValueList);
                    var locked = await CheckLockout();
                    // Item1 of the lockout result is true when the new values are locked, which
                    // disables the punch.
                    AllowPunch = !locked.Item1;
                }
            }
            catch (Exception ex)
            {
                // Clears IsBusy in case the lockout check had set it before failing.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Goes on to the employee scan with the group values chosen here, as the transfer groups.
        /// </summary>
        private async void GoToEmployeeScan()
        {
            try
            {
                // The next page receives the function key and the chosen group values as its
                // transfer groups.
                await _navigation.PushAsync(new PunchScanView(_functionKeyObj, _selectedGroupValueList));
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Transfers the team (or the scanned employees) to the chosen group values. Without a
        /// location, a punch that needs one is refused, and one that only tracks it asks first
        /// (the "Confirm" message carries "employeeSeqs;employeeIds;groups;gps").
        /// </summary>
        private async void PostPunchFunction()
        {
            try
            {
                IsBusy = true;
                // Employees scanned on this page take precedence over the team's members.
                var employees = (_scanEmployeeList != null && _scanEmployeeList.Count > 0) ? _scanEmployeeList : _EmployeeList;
                if (employees == null || employees.Count == 0)
                {
                    IsBusy = false;
                    DisplayError(AppResources.NoEmployeeAssigned);
                    return;
                }
                // The members are split as in the team punch: sequences in one list, card numbers
                // or IDs of members without a sequence in the other.
                string employeeSeqs = string.Join(",", employees.Where(x => x.iSeq != 0).Select(x => x.iSeq.ToString()));
                string employeeIds = string.Join(",", employees.Where(x => x.iSeq == 0).Select(x => _keyType == EmployeeKeyType.CardNumber ? x.nCardNumber.ToString() : x.cID));
                // The punch takes the groups as 20 slots, slot N the value of group number N.
                string[] cGroups = new string[20];
                // Group numbers outside 1 to 20 are ignored, and when two values share a number
                // the later one wins.
                foreach (GroupValue g in _selectedGroupValueList.Where(g => g.iGroupNumber >= 1 && g.iGroupNumber <= 20))
                    cGroups[g.iGroupNumber - 1] = g.cGroupValue;
                // Always 20 fields joined with 19 commas. For example, group 1 "A10" and group 3
                // "B2" give "A10,,B2" followed by 17 empty fields.
                string transferGrpString = string.Join(",", cGroups.Select(c => c ?? ""));

                string gpsString = "";
                // Here a fix is fetched when GPS is used and either the employee or the user is
                // tracked; the device's location mode is not checked.
                if (App.Context.Settings.lUseGPS && (App.Context.Access.Employee.lGPSLocationTracking || App.Context.Access.User.lGPSLocationTracking))
                {
                    await App.Context.SetGPSLocationInContext(0);
                    gpsString = App.Context.Session.GPSLastLocation;
                }

                // No location, with punch location or GPS lockout enabled, refuses the transfer.
                if (string.IsNullOrWhiteSpace(gpsString) && (App.Context.Access.Employee.lEnablePunchLocation || App.Context.Access.Employee.lEnableGPSLockout))
                {
                    MessagingCenter.Send(this, "PunchWithoutLocation");
                }
                else if (string.IsNullOrWhiteSpace(gpsString) && App.Context.Access.User.lGPSLocationTracking)
                {
                    cMessage1 = AppResources.msgNoGPS1;
                    cMessage2 = AppResources.msgNoGPS2;
                    // The groups field itself contains commas, so the view must split this payload
                    // on ";" only.
                    MessagingCenter.Send(this, "Confirm", employeeSeqs + ";" + employeeIds + ";" + transferGrpString + ";" + gpsString);
                }
                else
                {
                    // With a location, or with none required, the transfer posts at once.
                    await ConfirmRealPunch(employeeSeqs, employeeIds, transferGrpString, gpsString);
                }
                // Also cleared when the view was asked to confirm, since ConfirmRealPunch has not
                // run yet.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Posts the group transfer punch for the given employees with the quantities, reason code
        /// and note entered on the screen.
        /// </summary>
        public async Task ConfirmRealPunch(string pEmployeeSeqs, string pEmployeeIds, string pTransferGrpString, string pGpsString)
        {
            try
            {
                // Kept set through the post and cleared as soon as the result arrives.
                IsBusy = true;
                if (!CheckNetworkConnection())
                {
                    // With no network connection, the stored auth token is cleared before posting.
                    App.Context.Auth.uAuthToken = null;
                }
                string localTime = "";
                // The device's local time is sent only when the employee may override access time.
                if (App.Context.Access.Employee != null && App.Context.Access.Employee.lOverrideAccessTime)
                {
                    // Formatted with the invariant culture so the separators do not depend on the
                    // device's locale.
                    localTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    var timezone = DependencyService.Get<ITools>().GetLocalTimeZone();
                    // When the platform returns no time zone, the stored offset is left as it was.
                    if (timezone != null)
                        App.Context.TimeZoneOffset = timezone.Item1;
                }
                App.Context.AutotimeStatus = DependencyService.Get<ITools>().GetAutoTimeMode();
                string[] cellTowerData = DependencyService.Get<ITools>().GetCellTowerData();
                App.Context.LocationMode = DependencyService.Get<ITools>().GetLocationMode();

                // Posts a "GT" punch with the groups, local time, location, quantities, reason
                // code or an empty string, the function key's pay code as a short, and the note.
                var postResult = await App.Context.PostPunches(pEmployeeSeqs, pEmployeeIds, true, "GT", pTransferGrpString, localTime, pGpsString, "", (int)_keyType, cellTowerData, "", QtyGoodMsgText, QtyScrapMsgText, SelectedReasonCode != null ? SelectedReasonCode.cReasonCode : "", false, (short)_functionKeyObj.nPayCode, "", CommentNote);
                IsBusy = false;
                // The page tells how it went (TeamTransferSuccess / TeamTransferError); a member
                // the server refused makes the whole transfer an error.
                if (postResult._errorCode == ErrorCodes.OK && postResult.DataList.Where(x => x.Success == false).Count() == 0)
                {
                    // The count is of every entry in DataList, all of which succeeded here. The
                    // screen then closes.
                    MessagingCenter.Send(this, "TeamTransferSuccess", postResult.DataList.Count().ToString() + " " + AppResources.PunchSuccessful);
                    CloseScreen();
                }
                else if (postResult._errorCode != ErrorCodes.OK)
                {
                    // A request-level failure passes on the server's description.
                    MessagingCenter.Send(this, "TeamTransferError", postResult._errorDescription);
                }
                else
                {
                    // When the request succeeded but some member was refused, the error is sent
                    // without reasons.
                    MessagingCenter.Send(this, "TeamTransferError");
                }
            }
            catch (Exception ex)
            {
                // IsBusy is cleared because the exception may come after it was set.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Saves the chosen group values as a transfer template of the team when "save template"
        /// is ticked and a name is given.
        /// </summary>
        private async Task SaveTemplateFunction()
        {
            try
            {
                // Nothing is saved unless the box is ticked and the name is not blank.
                if (SaveTemplate && !string.IsNullOrWhiteSpace(TemplateName))
                {
                    // Needs a team, because the template is stored under _team.iTeamSeq with the
                    // current list of chosen values.
                    await App.Context.InsertTransferTemplateInLocal(_team.iTeamSeq, TemplateName, _selectedGroupValueList);
                }
            }
            catch (Exception ex)
            {
                // A failed save is shown and logged, and is not passed on to the caller.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }


    }
}
