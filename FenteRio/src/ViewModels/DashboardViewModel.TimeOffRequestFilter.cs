/*
 * Filters a dashboard time-off request list by the selected status and marks which requests the
 * signed-in user may select, approve, decline or undo. GetTimeOffRequestList first works out the
 * user's approval type, the user's approval level and the configured level just before it from
 * App.Context. It then resets the view-wide mode flags and narrows the list by status. For the
 * statuses that allow selection, it fetches pay codes once and walks every configured level for
 * each request, setting captions and calling MultiLevelScheduleApprovalDetailCheck. It fills
 * PTODetailStatusPickerList, writes the result back into the same list object it returns, and on
 * any exception posts the error and returns the list emptied.
 */
namespace FenteRio.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using CommonUI;
    using CommonUI.Controls.RensaLio;
    using CommonUI.Interface;
    using CommonUI.ViewModels;

    using Microsoft.AppCenter.Analytics;

    using Newtonsoft.Json;

    using FenteRio.Data.Enumerations;
    using FenteRio.Data.Models;
    using FenteRio.Data.Models.WebApiModel;
    using FenteRio.DataAccess.Helpers;

    using Plugin.DeviceInfo;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Dashboard vw model.
    /// </summary>
    public partial class DashboardViewModel : CommonUI.ViewModels.BaseViewModel
    {
        /// <summary>
        /// Get time off request list.
        /// </summary>
        /// <returns>The time off request list.</returns>
        private async Task<List<FenteRio.Data.Models.TimeOffRequestModel.TimeOffRequest>> GetTimeOffRequestList(bool IsSelectedRecord, List<Data.Models.TimeOffRequestModel.TimeOffRequest> reqList)
        {
            // Any exception below is caught at the end, including a FormatException from
            // Convert.ToInt32 on a non-numeric level entry; the list is then returned empty.
            try
            {
                /* Set defaults for pay code request approval */
                this.PayCodeRequestApprovalType = -1;
                // -1 in these three fields means no approval rights. They stay -1 when
                // App.Context.Access.User is null, which for the selectable statuses empties the
                // list further down.
                this.PayCodeRequestApprovalLevel = -1;

                // This is the configured level one position before the user's own level. Under the
                // multi-level single approver type, and under the Pending filter, a request must
                // be at this level to count as current.
                this.progressivePayCodeRequestApprovalLevel = -1;

                if (App.Context.Access.User != null)
                {
                    this.PayCodeRequestApprovalType = App.Context.Access.User.nPayCodeRequestApprovalType;

                    // A negative type on the user record falls back to the multi-level single
                    // approver type, so a user record always yields a usable type.
                    if (this.PayCodeRequestApprovalType < 0)
                        this.PayCodeRequestApprovalType = (int)Data.Models.Helpers.ApprovalType.ApprovalMultiLevelSingleApprover;

                    this.PayCodeRequestApprovalLevel = App.Context.Access.User.nPayCodeRequestApprovalLevel;

                    // A level of zero or less becomes 101, so the lookup below then searches the
                    // configured levels for the text "101".
                    if (this.PayCodeRequestApprovalLevel <= 0)
                        this.PayCodeRequestApprovalLevel = 101;
                }

                // Without a profile user, the three level lists keep whatever they held before and
                // the progressive level stays -1.
                if (App.Context.Profile.User != null)
                {
                    // Prepends "0" so that index 0 stands for the not-yet-approved level; a
                    // configured value "100,101" becomes ["0","100","101"]. The caption lists get
                    // Pending at index 0, keeping all three lists aligned by index, which later
                    // lookups through levelCount and pos rely on.
                    this.PTOApprovalDeclineLevelValue = (0 + "," + App.Context.Profile.User.cPTOApprovalDeclineLevelValue).Split(',').ToList();

                    this.PTOApprovalLevelCaption = (PortableResources.Resources.AppResources.Pending + "," + App.Context.Profile.User.cPTOApproveLevelCaption).Split(',').ToList();

                    this.PTODeclineLevelCaption = (PortableResources.Resources.AppResources.Pending + "," + App.Context.Profile.User.cPTODeclineLevelCaption).Split(',').ToList();

                    if (this.PTOApprovalDeclineLevelValue != null && this.PTOApprovalDeclineLevelValue.Count > 0)
                    {
                        // Finds the user's level in the list and takes the value one position
                        // earlier. With ["0","100","101"] and level 101, the match is at index 2
                        // and the progressive level becomes 100; a match at index 0 gives 0.
                        int dtnCounter = -1;

                        foreach (string dt in this.PTOApprovalDeclineLevelValue)
                        {
                            dtnCounter++;

                            // Levels are compared as text here, not as numbers.
                            if (dt.CompareTo(this.PayCodeRequestApprovalLevel.ToString()) == 0)
                            {
                                if (dtnCounter == 0)
                                {
                                    this.progressivePayCodeRequestApprovalLevel = 0;

                                    break;
                                }

                                // dtnCounter is at least 1 on this path, so the previous index is
                                // always inside the list.
                                int dtnVal = Convert.ToInt32(this.PTOApprovalDeclineLevelValue[dtnCounter - 1]);

                                this.progressivePayCodeRequestApprovalLevel = dtnVal;

                                break;
                            }
                        }

                        // If the user's level is not among the configured levels, the type and
                        // level are reset to -1. That turns off selection and empties the list for
                        // the selectable statuses.
                        if (this.progressivePayCodeRequestApprovalLevel < 0)
                        {
                            this.PayCodeRequestApprovalType = -1;
                            this.PayCodeRequestApprovalLevel = -1;
                        }
                    }
                }

                // Every call starts from regular, non-selection mode; the rest of this method sets
                // only per-request flags, never these view-wide modes to true.
                this.IsSelectMode = false;
                this.IsRegularMode = true;

                this.IsApproveMode = false;
                this.IsDeclineMode = false;
                this.IsUndoSelectedMode = false;

                // Undo is offered only when status change-back is enabled and the type is
                // multi-level single approver. This method sets UndoButtonGridRow only on this
                // path, so otherwise it keeps its previous value.
                if (this.IsEnablePayCodeReqStatusChangeBack && this.PayCodeRequestApprovalType == (int)Data.Models.Helpers.ApprovalType.ApprovalMultiLevelSingleApprover)
                {
                    this.IsUndoMode = true;
                    this.UndoButtonGridRow = "2";
                }
                else
                    this.IsUndoMode = false;

                // Both Pending IDs filter on the schedule request Pending status.
                // TimeOffRequestStatus.Pending also keeps only requests below the user's level:
                // for a user at 101, a request at 100 stays and one at 101 goes. When
                // IsSelectedRecord is true, the Pending list passes through unfiltered.
                if (this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Pending || this.SelectedStatus.ID == (int)Data.Enumerations.ScheduleRequestStatus.Pending)
                {
                    if (IsSelectedRecord == false)
                    {
                        if (this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Pending)
                            reqList = reqList.Where(r => r.iStatus == (int)Data.Enumerations.ScheduleRequestStatus.Pending && this.PayCodeRequestApprovalLevel > r.iApprovalLevel).ToList();
                        else
                            reqList = reqList.Where(r => r.iStatus == (int)Data.Enumerations.ScheduleRequestStatus.Pending).ToList();
                    }
                }
                else if (this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Approved || this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined)
                {
                    // Approved and Declined keep only requests whose iStatus has the same value.
                    if (this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Approved)
                        reqList = reqList.Where(r => r.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Approved).ToList();
                    else if (this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined)
                        reqList = reqList.Where(r => r.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined).ToList();
                }

                /* Enabling select mode only for the user who has pay code request approval(with Approval role)
                 * and having pay code request approval type and pay code request approval level
                 * for the statuses Progressive pending(100), Pending(1001), All(0), Approved(1) and Declined(-1)
                 */
                if (this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.ProgressivePending || this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.AllStatus || this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Pending || this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Approved || this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined)
                {
                    // Negative values here come from a missing Access.User or a failed level
                    // lookup; in that case the else branch empties the list.
                    if (this.PayCodeRequestApprovalType >= 0 && this.PayCodeRequestApprovalLevel >= 0)
                    {
                        // Requests that survive are collected in this separate list and copied
                        // back afterwards, so reqList is never changed while it is being
                        // enumerated.
                        List<Data.Models.TimeOffRequestModel.TimeOffRequest> reqListT = new List<Data.Models.TimeOffRequestModel.TimeOffRequest>();

                        // Makes the pay code fetch happen once per call after a successful
                        // response; a failed fetch is tried again on the next request.
                        bool IsScheduleTemplateAquired = false;

                        if (reqListT != null)
                            reqListT.Clear();

                        foreach (Data.Models.TimeOffRequestModel.TimeOffRequest item in reqList)
                        {
                            // The two previous-level flags are reset on every level pass, so
                            // afterwards they hold the values from the last level walked.
                            // isCurrentLevelPresent is never reset within a request, so once set
                            // it stays true for that request.
                            bool isCurrentLevel = false;
                            bool isPreviousLevelDecline = false;
                            bool isPreviousLevelApproval = false;
                            bool isCurrentLevelPresent = false;
                            
                            // These are the approval levels configured on the request's pay code,
                            // parsed from comma-separated text; the list stays null when no pay
                            // code matches.
                            List<string> cPscheduleApprovalLevel = null;

                            // A level of -1 is normalised: a pending request counts as level 0 and
                            // an approved one as the user's level, while other statuses keep -1.
                            if (item.iApprovalLevel == -1)
                            {
                                if (item.iStatus == (int)Data.Enumerations.ScheduleRequestStatus.Pending)
                                    item.iApprovalLevel = 0;
                                else if (item.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Approved)
                                    item.iApprovalLevel = this.PayCodeRequestApprovalLevel;
                            }

                            // An approved request recorded at level 0 is also treated as approved
                            // at the user's level, so for a user at 101 it becomes 101.
                            if (item.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Approved && item.iApprovalLevel == 0)
                                item.iApprovalLevel = this.PayCodeRequestApprovalLevel;

                            // The picker is one view-model field that is reset for each request,
                            // so after the loop it holds only the entries built for the last
                            // request.
                            if (this.PTODetailStatusPickerList != null)
                                this.PTODetailStatusPickerList.Clear();
                            else
                                this.PTODetailStatusPickerList = new List<PickerItem>();

                            // Under multi-level single approver, a request must sit exactly at the
                            // progressive level, or at 0 or below when that level is 0. Under
                            // one-level approval, any request at or below the user's level
                            // qualifies. With a user at 101 and a progressive level of 100, a
                            // request at 100 is current and one at 0 is not.
                            if (this.PayCodeRequestApprovalType == (int)Data.Models.Helpers.ApprovalType.ApprovalMultiLevelSingleApprover)
                            {
                                if (this.progressivePayCodeRequestApprovalLevel == 0)
                                {
                                    if (item.iApprovalLevel <= this.progressivePayCodeRequestApprovalLevel)
                                        isCurrentLevel = true;
                                }
                                else
                                {
                                    if (item.iApprovalLevel == this.progressivePayCodeRequestApprovalLevel)
                                        isCurrentLevel = true;
                                }
                            }
                            else if (this.PayCodeRequestApprovalType == (int)Data.Models.Helpers.ApprovalType.ApprovalOneLevel)
                            {
                                if (this.PayCodeRequestApprovalLevel >= item.iApprovalLevel)
                                    isCurrentLevel = true;
                            }

                            if (IsScheduleTemplateAquired == false)
                            {
                                // Pay codes are requested in RequestFilter mode. A successful but
                                // empty response leaves _scheduleTemplate as it was from an
                                // earlier call.
                                DataResponseList<Data.Models.PayCodeModel.PayCode> _pyCodeWebApiResp = await App.Context.GetPayCodes<Data.Models.PayCodeModel.PayCode>((int)PayCodeMode.RequestFilter);

                                if (_pyCodeWebApiResp._errorCode == ErrorCodes.NOERROR)
                                {
                                    IsScheduleTemplateAquired = true;

                                    if (_pyCodeWebApiResp.DataList != null && _pyCodeWebApiResp.DataList.Count() > 0)
                                        this._scheduleTemplate = _pyCodeWebApiResp.DataList;
                                }
                            }


                            // The first pay code whose ID equals the request's nPayCodeID is used.
                            // With no match, cPscheduleApprovalLevel stays null, all three level
                            // flags stay false, and the request ends up not selectable.
                            if (this._scheduleTemplate != null && this._scheduleTemplate.Count > 0)
                            {
                                var _scheduleDeatils = this._scheduleTemplate.Where(sched => sched.ID == item.nPayCodeID).ToList();

                                if (_scheduleDeatils != null && _scheduleDeatils.Count > 0)
                                    cPscheduleApprovalLevel = _scheduleDeatils[0].cPayCodeApprovalLevel.Split(',').ToList();
                            }

                            // levelCount indexes the aligned level and caption lists, starting at
                            // the leading Pending entry.
                            int levelCount = 0;
                            
                            foreach (string pto in this.PTOApprovalDeclineLevelValue)
                            {
                                int nptoVal = Convert.ToInt32(pto);

                                isPreviousLevelDecline = false;
                                isPreviousLevelApproval = false;

                                // Sets the caption from the entry that matches the request's
                                // level, using the decline caption for declined requests. Requests
                                // at level 0 or below keep their existing caption.
                                if (nptoVal == item.iApprovalLevel && item.iApprovalLevel > 0)
                                {
                                    if (item.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined)
                                        item.cLevelCaption = this.PTODeclineLevelCaption[levelCount];
                                    else
                                        item.cLevelCaption = this.PTOApprovalLevelCaption[levelCount];
                                }

                                if (cPscheduleApprovalLevel != null && cPscheduleApprovalLevel.Count > 0)
                                {
                                    foreach (string plevel in cPscheduleApprovalLevel)
                                    {
                                        // Empty pieces from the split, such as one left by a
                                        // trailing comma, are skipped before conversion.
                                        if (plevel != null && plevel.Length > 0)
                                        {
                                            // isPreviousLevelApproval is set when the pay code
                                            // lists the request's level or the request has no
                                            // positive level. isPreviousLevelDecline is set when
                                            // it lists the level being walked or that level is the
                                            // leading 0. isCurrentLevelPresent is set when it
                                            // lists the user's level.
                                            if (Convert.ToInt32(plevel) == item.iApprovalLevel || item.iApprovalLevel <= 0)
                                                isPreviousLevelApproval = true;

                                            if (Convert.ToInt32(plevel) == nptoVal || nptoVal == 0)
                                                isPreviousLevelDecline = true;

                                            if (Convert.ToInt32(plevel) == this.PayCodeRequestApprovalLevel)
                                                isCurrentLevelPresent = true;
                                        }
                                    }
                                }

                                // Called once per configured level with that level's flags and
                                // index, each call awaited in order. The picker count tested below
                                // is read only after all of these calls.
                                await this.MultiLevelScheduleApprovalDetailCheck(item, this.PayCodeRequestApprovalType, levelCount, isCurrentLevelPresent, isCurrentLevel, isPreviousLevelApproval, isPreviousLevelDecline, this.PayCodeRequestApprovalLevel, nptoVal);

                                levelCount++;
                            }

                            // A request becomes selectable only when its pay code lists the user's
                            // level, its level does not exceed the user's, and the picker holds
                            // more than one entry.
                            if (isCurrentLevelPresent == true)
                            {
                                if (this.PayCodeRequestApprovalLevel >= item.iApprovalLevel)
                                {
                                    if (this.PTODetailStatusPickerList != null)
                                    {
                                        if (this.PTODetailStatusPickerList.Count > 1)
                                        {
                                            item.IsShowSelect = true;

                                            int pos = 0;
                                            int ptoVal = 0;

                                            // A closed timesheet replaces the picker with a single
                                            // entry describing the request's state at its own
                                            // level.
                                            if (item.IsTimeSheetClosed == true)
                                            {
                                                this.PTODetailStatusPickerList.Clear();

                                                foreach (string pto in this.PTOApprovalDeclineLevelValue)
                                                {
                                                    ptoVal = Convert.ToInt32(pto);

                                                    if (ptoVal == item.iApprovalLevel)
                                                    {
                                                        // At the last configured level the entry is Declined
                                                        // or Approved with that level's caption. Declined
                                                        // entries use the negated level as ID, for example
                                                        // -101.
                                                        if ((pos + 1) == this.PTOApprovalDeclineLevelValue.Count)
                                                        {
                                                            if (item.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined)
                                                                this.PTODetailStatusPickerList.Add(new PickerItem { ID = -item.iApprovalLevel, Description = PortableResources.Resources.AppResources.Declined + "-" + this.PTODeclineLevelCaption[pos] });
                                                            else
                                                                this.PTODetailStatusPickerList.Add(new PickerItem { ID = item.iApprovalLevel, Description = PortableResources.Resources.AppResources.Approved + "-" + this.PTOApprovalLevelCaption[pos] });
                                                        }
                                                        else
                                                        {
                                                            // Before the last level, the entry follows the
                                                            // request's status and uses the bare status text
                                                            // when the level is not positive.
                                                            if (item.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Approved)
                                                            {
                                                                if (item.iApprovalLevel > 0)
                                                                    this.PTODetailStatusPickerList.Add(new PickerItem { ID = item.iApprovalLevel, Description = PortableResources.Resources.AppResources.Approved + "-" + this.PTOApprovalLevelCaption[pos] });
                                                                else
                                                                    this.PTODetailStatusPickerList.Add(new PickerItem { ID = (int)Data.Models.Helpers.TimeOffRequestStatus.Approved, Description = PortableResources.Resources.AppResources.Approved });
                                                            }
                                                            else if (item.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined)
                                                            {
                                                                if (item.iApprovalLevel > 0)
                                                                    this.PTODetailStatusPickerList.Add(new PickerItem { ID = -item.iApprovalLevel, Description = PortableResources.Resources.AppResources.Declined + "-" + this.PTODeclineLevelCaption[pos] });
                                                                else
                                                                    this.PTODetailStatusPickerList.Add(new PickerItem { ID = (int)Data.Models.Helpers.TimeOffRequestStatus.Declined, Description = PortableResources.Resources.AppResources.Declined });
                                                            }
                                                            else
                                                            {
                                                                // Any other status shows as Pending; at level 0 the
                                                                // bare Pending text is used with ID 0, since the
                                                                // leading "0" entry is what matched.
                                                                if (item.iApprovalLevel > 0)
                                                                    this.PTODetailStatusPickerList.Add(new PickerItem { ID = item.iApprovalLevel, Description = PortableResources.Resources.AppResources.Pending + "-" + this.PTOApprovalLevelCaption[pos] });
                                                                else
                                                                    this.PTODetailStatusPickerList.Add(new PickerItem { ID = item.iApprovalLevel, Description = PortableResources.Resources.AppResources.Pending });
                                                            }
                                                        }
                                                    }

                                                    // pos advances on every entry, matched or not, so it
                                                    // stays aligned with the caption lists.
                                                    pos++;
                                                }
                                            }
                                            else
                                            {
                                                // An open timesheet appends to the picker without
                                                // clearing it. A declined request adds one Declined
                                                // entry, either the bare one at level 0 or the one
                                                // for its matching level. Any other request adds a
                                                // generic Declined entry with ID -1 on the first
                                                // pass.
                                                foreach (string pto in this.PTOApprovalDeclineLevelValue)
                                                {
                                                    ptoVal = Convert.ToInt32(pto);

                                                    if (item.iStatus == (int)Data.Models.Helpers.TimeOffRequestStatus.Declined)
                                                    {
                                                        if (item.iApprovalLevel == 0)
                                                        {
                                                            this.PTODetailStatusPickerList.Add(new PickerItem { ID = (int)Data.Models.Helpers.TimeOffRequestStatus.Declined, Description = PortableResources.Resources.AppResources.Declined });

                                                            break;
                                                        }
                                                        else
                                                        {
                                                            if (ptoVal == item.iApprovalLevel)
                                                            {
                                                                this.PTODetailStatusPickerList.Add(new PickerItem { ID = -item.iApprovalLevel, Description = PortableResources.Resources.AppResources.Declined + "-" + this.PTODeclineLevelCaption[pos] });

                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        this.PTODetailStatusPickerList.Add(new PickerItem { ID = -1, Description = PortableResources.Resources.AppResources.Declined });

                                                        break;
                                                    }

                                                    pos++;
                                                }
                                            }
                                        }
                                        else
                                            item.IsShowSelect = false;

                                        // Undo is offered only outside Pending and All, when
                                        // change-back is enabled and both previous-level flags are
                                        // set. Those flags carry the values from the last
                                        // configured level.
                                        if (this.SelectedStatus.ID != (int)Data.Models.Helpers.TimeOffRequestStatus.Pending && this.SelectedStatus.ID != (int)Data.Models.Helpers.TimeOffRequestStatus.AllStatus && this.IsEnablePayCodeReqStatusChangeBack == true)
                                        {
                                            if (isPreviousLevelApproval == true && isPreviousLevelDecline == true && this.PayCodeRequestApprovalLevel >= item.iApprovalLevel)
                                                item.IsUndoShowSelect = true;
                                        }
                                    }
                                }
                                else
                                    item.IsShowSelect = false;
                            }
                            else
                                item.IsShowSelect = false;

                            // Under Pending, only requests at the configured level just before the
                            // user's are kept, for example level 100 for a user at 101; the rest are dropped.
                            // A closed timesheet keeps them listed but not selectable.
                            if (this.SelectedStatus.ID == (int)Data.Models.Helpers.TimeOffRequestStatus.Pending)
                            {
                                if (item.IsShowSelect == true && item.iApprovalLevel == this.progressivePayCodeRequestApprovalLevel)
                                {
                                    item.IsShowSelect = !item.IsTimeSheetClosed;

                                    reqListT.Add(item);
                                }
                            }
                            else
                            {
                                // Under every other status each request is kept. It stays
                                // selectable only when it is strictly below the user's level and
                                // its timesheet is open, so a request at 101 for a user at 101 is
                                // listed but not selectable.
                                if (item.IsShowSelect == true)
                                {
                                    if (this.PayCodeRequestApprovalLevel > item.iApprovalLevel)
                                        item.IsShowSelect = !item.IsTimeSheetClosed;
                                    else
                                        item.IsShowSelect = false;
                                }

                                reqListT.Add(item);
                            }

                            cPscheduleApprovalLevel = null;
                        }

                        // Clearing and re-adding keeps the same list object. That object is the
                        // caller's own list when no Where step above replaced it, as under All.
                        if (reqList != null)
                            reqList.Clear();

                        foreach(var item in reqListT)
                        {
                            reqList.Add(item);
                        }

                        reqListT = null;
                    }
                    else
                    {
                        // Without a usable approval type and level, nothing is shown for the
                        // selectable statuses.
                        if (reqList != null)
                            reqList.Clear();
                    }
                }
                else
                {
                    // Any other status ID is filtered by an exact status match and forces regular
                    // mode with undo turned off.
                    reqList = reqList.Where(r => r.iStatus == this.SelectedStatus.ID).ToList();

                    this.IsSelectMode = false;
                    this.IsApproveMode = false;
                    this.IsDeclineMode = false;
                    this.IsRegularMode = true;
                    this.IsUndoMode = false;
                    this.IsUndoSelectedMode = false;
                }
            }
            catch (Exception ex)
            {
                // Errors go to PostError and the list is emptied, so the caller never gets a
                // partly processed list; a null list comes back as null.
                this.PostError(ex);

                if (reqList != null)
                    reqList.Clear();
            }

            return reqList;
        }
    }
}
