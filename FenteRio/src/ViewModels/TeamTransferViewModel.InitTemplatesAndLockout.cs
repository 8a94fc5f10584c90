/*
 * Prepares a team transfer screen and handles its template actions. InitData reads the profile's
 * group-linkage mode and, on its first run, loads linkage definitions and groups through
 * App.Context. On every run it loads cascade linkages, rebuilds the template picker from stored
 * templates plus a blank entry, and sets up the quantity and reason-code fields. LoadTemplate
 * fills _selectedGroupValueList from the chosen template or from the function key's group numbers,
 * then calls CheckLockout, which reads that same list, to set AllowPunch. TransferClicked posts a
 * punch and saves the template, and DeleteTemplateClicked removes the selected template and
 * rebuilds the picker.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PortableResources;
using System.Linq;
using Xamarin.Forms;
using System.ComponentModel;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using FenteRio.Data.Models.GroupModel;
using CommonUI.Models;
using CommonUI.Controls.RensaLio;
using Plugin.DeviceInfo.Abstractions;
using ZXing;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.ReasonModel;
using Resources = PortableResources.Resources;
using PortableResources.Resources;

namespace FenteRio.ViewModels
{
    public partial class TeamTransferViewModel : BaseViewModel
    {
        #region private method

        public async Task InitData()
        {

            try
            {
                // Xamarin.Forms picks one of three values by platform, in the order iOS, Android,
                // Windows Phone.
                isIOS = Device.OnPlatform<bool>(true, false, true);
                if (!CheckNetworkConnection())
                {
                    // With no connection, the stored auth token is cleared before any of the
                    // App.Context calls below run.
                    App.Context.Auth.uAuthToken = null;
                }

                if (App.Context.CurrentProfileType == ProfileType.Employee)
                {
                    // Both flags are assigned only when the linkage type has a value; otherwise
                    // they keep their earlier values. Flat sets the first flag and Advanced the
                    // second, so at most one of them becomes true.
                    if (App.Context.Profile.Employee.nEnabledGroupLinkageType.HasValue)
                        isEnabledGroupLinkage = App.Context.Profile.Employee.nEnabledGroupLinkageType == (int)GroupLinkageType.Flat ? true : false;
                    if (App.Context.Profile.Employee.nEnabledGroupLinkageType.HasValue)
                        isEnabledAdvanceGroupLinkage = App.Context.Profile.Employee.nEnabledGroupLinkageType == (int)GroupLinkageType.Advanced ? true : false;
                }
                else if (App.Context.CurrentProfileType == ProfileType.User)
                {
                    if (App.Context.Profile.User.nEnabledGroupLinkageType.HasValue)
                        isEnabledGroupLinkage = App.Context.Profile.User.nEnabledGroupLinkageType == (int)GroupLinkageType.Flat ? true : false;
                    if (App.Context.Profile.User.nEnabledGroupLinkageType.HasValue)
                        isEnabledAdvanceGroupLinkage = App.Context.Profile.User.nEnabledGroupLinkageType == (int)GroupLinkageType.Advanced ? true : false;
                }

                // This block runs only while _groupLinkageDefinition is null. A failed fetch
                // stores an empty collection, so later calls skip the block and do not retry it.
                if (_groupLinkageDefinition == null)
                {
                    var groupLinkageDefinition = await App.Context.GetGroupLinkages<GroupLinkage>();
                    if (groupLinkageDefinition._errorCode == ErrorCodes._Successful)
                    {
                        _groupLinkageDefinition = groupLinkageDefinition.DataList;
                    }
                    else
                    {
                        _groupLinkageDefinition = new ObservableCollection<GroupLinkage>();
                        DisplayError(groupLinkageDefinition._errorCode);
                    }
                    // A template type of 0 yields true; any other value yields false. The view
                    // model also gets today's date formatted as month/day/year.
                    bool anyEmpGroup = _functionKeyObj.nTemplateType == 0 ? true : false;
                    _grpViewModel = new GroupSearchViewModel(this._navigation, anyEmpGroup, DateTime.Now.ToString("MM/dd/yyyy"));
                    _grpViewModel.SelectedGroupClicked += _grpViewModel_SelectedGroupClicked;
                    // Cached App.Context.Groups is reused only when it holds at least one group;
                    // otherwise the groups are fetched below.
                    if (_groupList == null && App.Context.Groups != null && App.Context.Groups.Count > 0)
                    {
                        _groupList = App.Context.Groups;
                    }
                    if (_groupList == null)
                    {
                        var groupList = await App.Context.GetGroups<Group>();
                        if (groupList._errorCode == ErrorCodes._Successful)
                        {
                            _groupList = groupList.DataList;
                        }
                        else
                        {
                            _groupList = new ObservableCollection<Group>();
                            DisplayError(groupList._errorCode);
                        }
                    }
                }

                IsBusy = true;
                // Unlike the block above, cascade linkages are fetched on every call. A failed
                // fetch leaves the field null rather than empty, so readers of it must handle
                // null.
                var cascadeGroupLinkages = await App.Context.GetCascadeGroupLinkages<GroupLinkage>();
                IsBusy = false;
                if (cascadeGroupLinkages._errorCode == ErrorCodes._Successful)
                {
                    _cascadeGroupLinkageDefinition = cascadeGroupLinkages.DataList;
                }
                else
                {
                    _cascadeGroupLinkageDefinition = null;
                }

                var templateList = await App.Context.GetTransferTemplatesFromLocal(_team.iTeamSeq);
                // The blank entry has ID 0 and is appended last. Selecting index 0 therefore picks
                // the first stored template, or the blank entry when the team has none.
                templateList.Add(new TransferTemplate { iTransferTemplateSeq = 0, cTemplateName = "[" + AppResources.BlankNew + "]" });
                var templatePickList = templateList.Select(t => new PickerItem { ID = t.iTransferTemplateSeq, Description = t.cTemplateName }).ToList();
                TemplatePickerItemList = new ObservableCollection<PickerItem>(templatePickList);
                SelectedTemplatePickerItem = TemplatePickerItemList[0];
                // InitQtyandReasonCode is async void and is not awaited. InitData can return
                // before the reason codes arrive, and exceptions thrown after its first await do
                // not reach this catch.
                InitQtyandReasonCode();
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Async void, so callers cannot await it. GetCurrentAddress runs only after InitData has
        /// finished.
        /// </summary>
        public async void LoadData()
        {
            IsBusy = true;
            await this.InitData();
            GetCurrentAddress();
            IsBusy = false;
        }

        private async void LoadTemplate()
        {
            try
            {
                List<GroupValue> templateGroupValues = new List<GroupValue>();
                // A positive ID is a stored template: its group values are loaded and its name is
                // prefilled for saving. ID 0, the blank entry, turns saving off and clears the
                // name.
                if(_selectedTemplatePickerItem.ID > 0)
                {
                    templateGroupValues = (await App.Context.GetTemplatesGroupValuesFromLocal(_selectedTemplatePickerItem.ID)).ToList();
                    SaveTemplate = true;
                    TemplateName = _selectedTemplatePickerItem.Description;
                }
                else
                {
                    SaveTemplate = false;
                    TemplateName = "";
                }
                var grpStrings = "";
                // For the blank entry, the group numbers come from the function key. For a stored
                // template with groups 3 and 7, grpStrings becomes "3,7". A negative ID takes the
                // else branch with an empty list and yields "".
                if(_selectedTemplatePickerItem.ID == 0)
                {
                    if (_functionKeyObj != null)
                    {
                        grpStrings = _functionKeyObj.cGroupNumbers;
                    }
                }
                else
                {
                    var grpnumbers = templateGroupValues.Select(t => t.iGroupNumber.ToString()).ToList();
                    grpStrings = string.Join(",", grpnumbers);                    
                }

                InitGroupValueList(grpStrings); 

                // This loop walks _selectedGroupValueList as it stands after InitGroupValueList.
                foreach (var grp in _selectedGroupValueList)
                {
                    // SingleOrDefault throws if the template holds two values for the same group
                    // number; the catch below then shows the generic error.
                    var templateGrp = templateGroupValues.SingleOrDefault(g => g.iGroupNumber == grp.iGroupNumber);
                    if (templateGrp != null)
                    {
                        grp.iGroupValueSeq = templateGrp.iGroupValueSeq;
                        grp.cGroupValue = templateGrp.cGroupValue;
                        grp.cGroupValueDescription = templateGrp.cGroupValueDescription;
                        grp.cGroupDisplayText = Tools.GetGroupDisplayString(templateGrp.cGroupValue, templateGrp.cGroupValueDescription, App.Context.Settings.nGroupDisplayEnum);
                    }
                    else if(grp.iGroupValueSeq < 1)
                    {
                        // A group missing from the template is cleared only when it has no real
                        // value (sequence below 1). Groups with sequence 1 or above keep their
                        // current value.
                        grp.iGroupValueSeq = 0;
                        grp.cGroupValue = "";
                        grp.cGroupValueDescription = "";
                        grp.cGroupDisplayText = "";
                    }
                }
                LoadGroupValues(_selectedGroupValueList);
                // The lockout check must follow the value loading because it reads the sequences
                // just set. Item1 true makes AllowPunch false.
                var locked = await CheckLockout();
                AllowPunch = !locked.Item1;

            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private async void InitQtyandReasonCode()
        {
            // All three flags are reset first, so they stay hidden when no function key matches.
            DisplayQtyGoodMsg = false;
            DisplayQtyScrapMsg = false;
            DisplayReasonCodeMsg = false;
            if (App.Context.FunctionKeyList.User != null)
            {
                // A key matches when its code is TEAM_PUNCH and its description compares equal to
                // the current key's. Only the first match is used.
                var func = App.Context.FunctionKeyList.User.Where(x => x.nCode == (int)FunctionKeyCode.TEAM_PUNCH && x.cDescription.CompareTo(_functionKeyObj.cDescription) == 0).ToList();
                if (func != null && func.Count > 0)
                {
                    DisplayQtyGoodMsg = func[0].lQtyGood;
                    QtyGoodMsgCaption = func[0].cQtyGoodMsg;
                    QtyGoodMsgText = "";
                    DisplayQtyScrapMsg = func[0].lQtyScrap;
                    QtyScrapMsgCaption = func[0].cQtyScrapMsg;
                    QtyScrapMsgText = "";
                    DisplayReasonCodeMsg = func[0].lReasonCode;
                    ReasonCodeMsgCaption = func[0].cReasonCodeMsg;

                    // Reason codes are fetched only when the key asks for them. On failure an
                    // empty list is stored, the error is shown, and the return leaves the picker
                    // list unchanged.
                    if (DisplayReasonCodeMsg)
                    {
                        var reasonCodeMsgList = await App.Context.GetReasonCodes();
                        if (reasonCodeMsgList._errorCode == ErrorCodes._Successful)
                        {
                            _reasonCodeMsgList = reasonCodeMsgList.DataList;
                        }
                        else
                        {
                            _reasonCodeMsgList = new ObservableCollection<Reason>();
                            DisplayError(reasonCodeMsgList._errorCode);
                            return;
                        }
                        var reasonCodePickList = _reasonCodeMsgList.Select(r => new PickerItem() { ID = r.iReasonSeq, Description = r.cDescription }).ToList();
                        // An entry with ID -1 and an empty description is inserted at index 0 and
                        // selected, so no reason is chosen at first.
                        reasonCodePickList.Insert(0, new PickerItem() { ID = -1, Description = "" });
                        ReasonCodePickerItemList = new ObservableCollection<PickerItem>(reasonCodePickList);
                        SelectedReasonCodePickerItem = ReasonCodePickerItemList[0];
                    }
                }
            }
        }

        private async void TransferClicked()
        {
            try
            {
                // PostPunchFunction is called without await, so the template save can start before
                // the punch completes.
                PostPunchFunction();
                await SaveTemplateFunction();
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        private async void DeleteTemplateClicked()
        {
            try
            {
                // The selected picker ID is deleted. Any positive return counts as success, and
                // then the picker is rebuilt exactly as in InitData and reset to its first item.
                var ret = await App.Context.DeleteTransferTemplateInLocal(_selectedTemplatePickerItem.ID);
                if (ret > 0)
                {
                    var templateList = await App.Context.GetTransferTemplatesFromLocal(_team.iTeamSeq);
                    templateList.Add(new TransferTemplate { iTransferTemplateSeq = 0, cTemplateName = "[" + AppResources.BlankNew + "]" });
                    var templatePickList = templateList.Select(t => new PickerItem { ID = t.iTransferTemplateSeq, Description = t.cTemplateName }).ToList();
                    TemplatePickerItemList = new ObservableCollection<PickerItem>(templatePickList);
                    SelectedTemplatePickerItem = TemplatePickerItemList[0];
                    // Subscribers learn the outcome only through these two messages, which carry
                    // this view model as sender.
                    MessagingCenter.Send<TeamTransferViewModel>(this, "TeamTemplateDeleteSuccess");
                }
                else
                {
                    MessagingCenter.Send<TeamTransferViewModel>(this, "TeamTemplateDeleteError");
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        public async Task<Tuple<bool, GroupValue>> CheckLockout()
        {
            try
            {
                var grpValuesStr = "";
                foreach (var grp in _selectedGroupValueList)
                {
                    // Builds a comma list of value sequences without a leading comma; sequences
                    // 12, 0 and 45 give "12,0,45". An empty list gives "".
                    grpValuesStr += grpValuesStr == "" ? grp.iGroupValueSeq.ToString() : ("," + grp.iGroupValueSeq.ToString());
                }
                // The year comes from the local clock, while the timestamp comes from
                // Tools.GetCurrentTimeZoneDate formatted as yyyy-MM-dd HH:mm:ss.
                var resp = await App.Context.CheckLockout(DateTime.Now.Year.ToString(), Tools.GetCurrentTimeZoneDate().ToString("yyyy-MM-dd HH:mm:ss"), grpValuesStr);
                if (resp._errorCode == ErrorCodes._Successful)
                {
                    var groups = _selectedGroupValueList.ToList();
                    // The returned cGroupValue is matched against each sequence as a string. No
                    // match gives (true, null), and duplicate matches throw into the catch, which
                    // returns (false, null).
                    var grp = groups.SingleOrDefault(g => g.iGroupValueSeq.ToString() == resp.value.cGroupValue);
                    return new Tuple<bool, GroupValue>(true, grp);
                }
                else if (resp._errorCode == ErrorCodes.TimeSheetDuplicated
                        || resp._errorCode == ErrorCodes.InvalidPunch
                        || resp._errorCode == ErrorCodes.SequenceError
                        || resp._errorCode == ErrorCodes.PunchBlocked
                        || resp._errorCode == ErrorCodes.PayPeriodLock
                        || resp._errorCode == ErrorCodes.TimeSheetNotFound
                        || resp._errorCode == ErrorCodes.StoredProcedureError)
                {
                    // These listed codes are shown to the user and return true with no group, the
                    // same flag as a successful response.
                    DisplayError(resp._errorCode);
                    return new Tuple<bool, GroupValue>(true, null);
                }
                else
                {
                    // Any other code, like an exception below, shows the generic message and
                    // returns false with no group.
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    return new Tuple<bool, GroupValue>(false, null);
                }
            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                return new Tuple<bool, GroupValue>(false, null);
            }
        }
        #endregion
    }
}
