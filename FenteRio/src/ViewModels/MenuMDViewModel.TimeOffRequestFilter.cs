/*
 * Filters a list of time-off requests for the selected status view and prepares each remaining
 * request for the approval screen. DataFilter first reads the signed-in user's pay-code approval
 * type and level. It then builds index-aligned lists of configured approval levels and captions
 * from the profile, each with a leading 0/Pending entry, and finds the level just before the
 * user's. Next it narrows the list by status and fetches pay codes once per call. For each request
 * it normalizes the approval level, sets its caption, calls MultiLevelScheduleApprovalDetailCheck
 * for every configured level, and decides whether the request can be selected or undone. Mode
 * flags on the view model are reset on each run, and any exception is posted and yields an empty
 * list.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Xamarin.Forms;

using CommonUI.Controls.RensaLio;
using CommonUI.ViewModels;
using CommonUI.Models;

using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;

using PortableResources.Resources;

using System.Threading.Tasks;
using TimeOffRequestModel = FenteRio.Data.Models.TimeOffRequestModel;
using PayCodeModel = FenteRio.Data.Models.PayCodeModel;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        #region "protected method"
        /// <summary>
        /// Request objects are changed directly. When no Where filter replaced reqList (the All
        /// view, or a pending view with IsSelectedRecord true), the caller's own list is cleared
        /// and refilled in place. IsSelectedRecord only skips the pending-view prefilter; approved
        /// and declined views still filter by status.
        /// </summary>
        protected async Task<List<TimeOffRequestModel.TimeOffRequest>> DataFilter(List<TimeOffRequestModel.TimeOffRequest> reqList, bool IsSelectedRecord)
        {
            try
            {
                // Starting from -1 means a missing user record leaves both values negative, which
                // later sends the five main status views to the branch that empties the list.
                PayCodeRequestApprovalType = -1;
                PayCodeRequestApprovalLevel = -1;
                progressivePayCodeRequestApprovalLevel = -1;

                if (App.Context.Access.User != null)
                {
                    PayCodeRequestApprovalType = App.Context.Access.User.nPayCodeRequestApprovalType;
                    if (PayCodeRequestApprovalType < 0)
                    {
                        // A negative type on the user record falls back to Progressive.
                        PayCodeRequestApprovalType = Convert.ToInt32(WebApiGlobals.PayCodeApprovalSetting.Progressive);
                    };
                    PayCodeRequestApprovalLevel = App.Context.Access.User.nPayCodeRequestApprovalLevel;
                    // A level of zero or below becomes 101, which must then appear in the
                    // profile's level list for the lookup below to succeed.
                    if (PayCodeRequestApprovalLevel <= 0)
                    {
                        PayCodeRequestApprovalLevel = 101;
                    }
                }

                if (App.Context.Profile.User != null)
                {
                    // The levels string is prefixed with "0" so that index 0 stands for the
                    // not-yet-approved state; for example "100,101,102" becomes [0,100,101,102].
                    // Values stay strings and are matched as text below.
                    PTOApprovalDeclineLevelValue = ("0" + "," + App.Context.Profile.User.cPTOApprovalDeclineLevelValue).Split(',').ToList();

                    // Both caption lists get a leading Pending entry so their indices line up with
                    // the level values. Each caption list needs at least as many entries as the
                    // level list, or the indexing further down throws and the catch empties the
                    // result.
                    PTOApprovalLevelCaption = (AppResources.Pending + "," + App.Context.Profile.User.cPTOApproveLevelCaption).Split(',').ToList();

                    PTODeclineLevelCaption = (AppResources.Pending + "," + App.Context.Profile.User.cPTODeclineLevelCaption).Split(',').ToList();

                    if ((PTOApprovalDeclineLevelValue != null) && (PTOApprovalDeclineLevelValue.Count > 0))
                    {
                        // i tracks the index of memberList. The match is a text comparison with
                        // the approver level, so an entry with spaces or leading zeros does not
                        // match.
                        Int32 i = -1;
                        foreach (var memberList in PTOApprovalDeclineLevelValue)
                        {
                            i = i + 1;
                            if (memberList.CompareTo(PayCodeRequestApprovalLevel.ToString()) == 0)
                            {
                                if (i == 0)
                                {
                                    progressivePayCodeRequestApprovalLevel = 0;
                                    break;
                                }
                                else
                                {
                                    // The previous level is the entry just before the match: with
                                    // [0,100,101,102], approver 101 gives 100 and approver 100
                                    // gives 0. Convert.ToInt32 throws on a non-numeric entry,
                                    // which the catch turns into an empty list.
                                    progressivePayCodeRequestApprovalLevel = Convert.ToInt32(PTOApprovalDeclineLevelValue[i - 1]);
                                    break;
                                }
                            }
                        }
                        // No match means the approver's level is not configured. Resetting both
                        // values makes the later check clear the list for the main status views
                        // instead of showing requests.
                        if (progressivePayCodeRequestApprovalLevel < 0)
                        {
                            PayCodeRequestApprovalType = -1;
                            PayCodeRequestApprovalLevel = -1;
                        }
                    }
                }

                // Every run returns the screen to regular mode; undo mode can only be turned on
                // just below.
                IsSelectMode = false;
                IsRegularMode = true;
                IsApproveMode = false;
                IsDeclineMode = false;
                IsUndoSelectedMode = false;
                // Undo is offered only when status change-back is enabled and the approval type is
                // Progressive, including the fallback type set above.
                if (IsEnablePayCodeReqStatusChangeBack && (PayCodeRequestApprovalType == Convert.ToInt32(WebApiGlobals.PayCodeApprovalSetting.Progressive)))
                {
                    IsUndoMode = true;
                    UndoButtonGridRow = "2";
                }
                else
                {
                    IsUndoMode = false;
                };
                if (SelectedStatus.ID == (int)ScheduleRequestStatus.PendingApprovalFromCurrentEmployee || SelectedStatus.ID == (int)ScheduleRequestStatus.Pending)
                {
                    // With IsSelectedRecord true the pending views skip this prefilter and keep
                    // the list as passed in.
                    if (!IsSelectedRecord)
                    {
                        if (SelectedStatus.ID == (int)ScheduleRequestStatus.PendingApprovalFromCurrentEmployee)
                        {
                            // Keeps pending requests below the approver: approver 101 keeps a
                            // request at 100 but drops one at 101. A request still at -1 passes
                            // for any non-negative approver level.
                            reqList = reqList.Where(r => ((r.iStatus == (int)ScheduleRequestStatus.Pending) && (PayCodeRequestApprovalLevel > r.iApprovalLevel))).ToList();
                        }
                        else
                        {
                            reqList = reqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
                        }
                    }
                }
                else if (SelectedStatus.ID == (int)ScheduleRequestStatus.Approved || SelectedStatus.ID == (int)ScheduleRequestStatus.Declined)
                {
                    if (SelectedStatus.ID == (int)ScheduleRequestStatus.Approved)
                    {
                        // Approved and Declined views keep only exact status matches; the All view
                        // falls through unfiltered.
                        reqList = reqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Approved).ToList();
                    }
                    else if (SelectedStatus.ID == (int)ScheduleRequestStatus.Declined)
                    {
                        reqList = reqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Declined).ToList();
                    }
                }
                // These five views go through the per-request approval pass; any other status ID
                // takes the plain filter in the else branch.
                if ((SelectedStatus.ID == (int)ScheduleRequestStatus.All) || (SelectedStatus.ID == (int)ScheduleRequestStatus.Pending) || (SelectedStatus.ID == (int)ScheduleRequestStatus.PendingApprovalFromCurrentEmployee) || (SelectedStatus.ID == (int)ScheduleRequestStatus.Approved) || (SelectedStatus.ID == (int)ScheduleRequestStatus.Declined))
                {
                    // Both values are negative when there is no user record or the approver level
                    // was not found in the profile list, and then the whole list is emptied.
                    if ((PayCodeRequestApprovalType >= 0) && (PayCodeRequestApprovalLevel >= 0))
                    {
                        List<TimeOffRequestModel.TimeOffRequest> newList = new List<TimeOffRequestModel.TimeOffRequest>();
                        Boolean PayCodeApprovalLevelLoaded = false;
                        if (newList != null)
                        {
                            newList.Clear();
                        };
                        foreach (var reqItem in reqList)
                        {
                            Boolean CanApprove = false;
                            Boolean iLevel = false;
                            Boolean jLevel = false;
                            Boolean isPayrollProcessedOption = false;
                            List<String> payCodeApprovalLevel = null;

                            // A -1 level is normalized: pending becomes 0 (no approvals yet) and
                            // approved becomes the approver's level. Other statuses keep -1.
                            if (reqItem.iApprovalLevel == -1)
                            {
                                if (reqItem.iStatus == (int)ScheduleRequestStatus.Pending)
                                {
                                    reqItem.iApprovalLevel = 0;
                                }
                                else if (reqItem.iStatus == (int)ScheduleRequestStatus.Approved)
                                {
                                    reqItem.iApprovalLevel = PayCodeRequestApprovalLevel;
                                }
                            }
                            // An approved request recorded at level 0 is likewise treated as
                            // approved at the approver's level, e.g. 101.
                            if ((reqItem.iStatus == (int)ScheduleRequestStatus.Approved) && (reqItem.iApprovalLevel == 0))
                            {
                                reqItem.iApprovalLevel = PayCodeRequestApprovalLevel;
                            };

                            // PTODetailStatusPickerList is a shared field reset for each request.
                            // In this method nothing adds to it between here and the Count check
                            // below except the awaited MultiLevelScheduleApprovalDetailCheck
                            // calls.
                            if ((PTODetailStatusPickerList != null))
                            {
                                PTODetailStatusPickerList.Clear();
                            }
                            else
                            {
                                PTODetailStatusPickerList = new List<PickerItem>();
                            };

                            // Progressive: the approver acts only on requests at the level just
                            // before theirs. When that previous level is 0, requests at 0 or -1
                            // qualify.
                            if (PayCodeRequestApprovalType == Convert.ToInt32(WebApiGlobals.PayCodeApprovalSetting.Progressive))
                            {
                                if (progressivePayCodeRequestApprovalLevel == 0)
                                {
                                    if (reqItem.iApprovalLevel <= progressivePayCodeRequestApprovalLevel)
                                    {
                                        CanApprove = true;
                                    }
                                }
                                else
                                {
                                    if (reqItem.iApprovalLevel == progressivePayCodeRequestApprovalLevel)
                                    {
                                        CanApprove = true;
                                    }
                                }
                            }
                            else if ((PayCodeRequestApprovalType == Convert.ToInt32(WebApiGlobals.PayCodeApprovalSetting.UserLevelSpecify))
                                && (PayCodeRequestApprovalLevel >= reqItem.iApprovalLevel))
                            {
                                // UserLevelSpecify: the approver may act on any request at or
                                // below their own level, e.g. approver 101 on a request at 100 or
                                // 101.
                                CanApprove = true;
                            };

                            // After a successful fetch the flag stops further fetches for this
                            // call. A failed fetch leaves it false, so the next request tries
                            // again.
                            if (!PayCodeApprovalLevelLoaded)
                            {
                                var scheduleTemplateTask = App.Context.GetPayCodes<PayCodeModel.PayCode>(WebApiReadOptions.Member.PayCode.PayCodeListANDMaster);
                                var scheduleTemplate = await scheduleTemplateTask;
                                if (scheduleTemplate._errorCode == ErrorCodes.Success)
                                {
                                    PayCodeApprovalLevelLoaded = true;
                                    if (scheduleTemplate.DataList != null && scheduleTemplate.DataList.Count() > 0)
                                    {
                                        // A null or empty result leaves _scheduleTemplate
                                        // unchanged, so a list kept from an earlier call stays in
                                        // use.
                                        _scheduleTemplate = scheduleTemplate.DataList;
                                    };
                                };
                            };
                            if (_scheduleTemplate != null && _scheduleTemplate.Count > 0)
                            {
                                // Only the first pay code whose ID matches the request's
                                // iPayCodeFID is used, and its comma-separated
                                // cPayCodeApprovalLevel gives the levels for that pay code.
                                // Without a match payCodeApprovalLevel stays null, and none of
                                // iLevel, jLevel or the payroll option can become true.
                                List<PayCodeModel.PayCode> scheduleGroupFid = _scheduleTemplate.Where(payCode => payCode.ID.CompareTo(reqItem.iPayCodeFID) == 0).ToList();
                                if (scheduleGroupFid != null && scheduleGroupFid.Count > 0)
                                {
                                    payCodeApprovalLevel = scheduleGroupFid[0].cPayCodeApprovalLevel.Split(',').ToList();
                                }
                            }
                            // The index walks the level list in step with the two caption lists.
                            Int32 PTOApprovalDeclineLevelValueIndex = 0;
                            foreach (string Member in PTOApprovalDeclineLevelValue)
                            {
                                Int32 intMember = Convert.ToInt32(Member);
                                // iLevel and jLevel are reset for every level, so after the loop
                                // they hold only the result for the last entry in the list.
                                iLevel = false;
                                jLevel = false;
                                // The caption comes from the same index as the matching level.
                                // With [0,100,101], a declined request at 100 gets the first
                                // configured decline caption at index 1; at level 0 the existing
                                // caption is kept.
                                if ((intMember == reqItem.iApprovalLevel) && (reqItem.iApprovalLevel > 0))
                                {
                                    if (reqItem.iStatus == (int)ScheduleRequestStatus.Declined)
                                    {
                                        reqItem.cLevelCaption = PTODeclineLevelCaption[PTOApprovalDeclineLevelValueIndex];
                                    }
                                    else
                                    {
                                        reqItem.cLevelCaption = PTOApprovalLevelCaption[PTOApprovalDeclineLevelValueIndex];
                                    }
                                }
                                if ((payCodeApprovalLevel != null) && (payCodeApprovalLevel.Count > 0))
                                {
                                    for (Int32 i = 0; i < payCodeApprovalLevel.Count; i += 1)
                                    {
                                        // Empty keys, such as those produced by a trailing comma,
                                        // are skipped.
                                        String key = payCodeApprovalLevel[i];
                                        if ((key != null) && (key.Length > 0))
                                        {
                                            // iLevel: the pay code lists the request's current
                                            // level, or the request has no approvals yet.
                                            if (((Convert.ToInt32(key) == reqItem.iApprovalLevel)) || (reqItem.iApprovalLevel <= 0))
                                            {
                                                iLevel = true;
                                            };
                                            // jLevel: the pay code lists the level being visited,
                                            // or that level is the leading 0.
                                            if (Convert.ToInt32(key) == intMember || intMember == 0)
                                            {
                                                jLevel = true;
                                            };
                                            // Set when the pay code lists the approver's own
                                            // level. Unlike iLevel and jLevel it is not reset per
                                            // level, so once set it stays set for this request.
                                            if ((Convert.ToInt32(key) == PayCodeRequestApprovalLevel))
                                            {
                                                isPayrollProcessedOption = true;
                                            };
                                        };
                                    };
                                };

                                // Called once per configured level and awaited in order, with the
                                // index into the caption lists and the flags computed for that
                                // level.
                                var callMultiLevelScheduleApprovalDetailCheck = MultiLevelScheduleApprovalDetailCheck(reqItem, PayCodeRequestApprovalType, PTOApprovalDeclineLevelValueIndex, isPayrollProcessedOption,
                                    CanApprove, iLevel, jLevel, PayCodeRequestApprovalLevel, intMember);
                                await callMultiLevelScheduleApprovalDetailCheck;

                                PTOApprovalDeclineLevelValueIndex += 1;
                            }
                            // Selection needs the pay code to include the approver's level, the
                            // request to be at or below that level, and more than one picker
                            // entry.
                            if (isPayrollProcessedOption)
                            {
                                if (PayCodeRequestApprovalLevel >= reqItem.iApprovalLevel)
                                {
                                    if ((PTODetailStatusPickerList != null))
                                    {
                                        if ((PTODetailStatusPickerList.Count() > 1))
                                        {
                                            reqItem.IsShowSelect = true;
                                            Int32 i = 0;
                                            Int32 j = 0;
                                            // For a closed timesheet the picker is rebuilt to show
                                            // the request's current state. IDs are the level for
                                            // approve or pending and its negative for decline, so
                                            // a request declined at 100 gets ID -100.
                                            if (reqItem.IsTimeSheetClosed)
                                            {
                                                PTODetailStatusPickerList.Clear();
                                                foreach (string Member in PTOApprovalDeclineLevelValue)
                                                {
                                                    j = Convert.ToInt32(Member);
                                                    if (j == reqItem.iApprovalLevel)
                                                    {
                                                        // At the last configured level only Declined or
                                                        // Approved is shown; any status other than Declined
                                                        // is labelled Approved.
                                                        if ((i + 1) == PTOApprovalDeclineLevelValue.Count)
                                                        {
                                                            if (reqItem.iStatus == (int)ScheduleRequestStatus.Declined)
                                                            {
                                                                PTODetailStatusPickerList.Add(new PickerItem { ID = -reqItem.iApprovalLevel, Description = AppResources.Declined + "-" + PTODeclineLevelCaption[i] });
                                                            }
                                                            else
                                                            {
                                                                PTODetailStatusPickerList.Add(new PickerItem { ID = reqItem.iApprovalLevel, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[i] });
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (reqItem.iStatus == (int)ScheduleRequestStatus.Approved)
                                                            {
                                                                if (reqItem.iApprovalLevel > 0)
                                                                {
                                                                    PTODetailStatusPickerList.Add(new PickerItem { ID = reqItem.iApprovalLevel, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[i] });
                                                                }
                                                                else
                                                                {
                                                                    // A level of 0 or below gets an uncaptioned Approved
                                                                    // entry with ID 1.
                                                                    PTODetailStatusPickerList.Add(new PickerItem { ID = 1, Description = AppResources.Approved });
                                                                }
                                                            }
                                                            else if (reqItem.iStatus == (int)ScheduleRequestStatus.Declined)
                                                            {
                                                                if (reqItem.iApprovalLevel > 0)
                                                                {
                                                                    PTODetailStatusPickerList.Add(new PickerItem { ID = -reqItem.iApprovalLevel, Description = AppResources.Declined + "-" + PTODeclineLevelCaption[i] });
                                                                }
                                                                else
                                                                {
                                                                    PTODetailStatusPickerList.Add(new PickerItem { ID = -1, Description = AppResources.Declined });
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A pending request shows the caption of the level
                                                                // it has reached.
                                                                if (reqItem.iApprovalLevel > 0)
                                                                {
                                                                    PTODetailStatusPickerList.Add(new PickerItem { ID = reqItem.iApprovalLevel, Description = AppResources.Pending + "-" + PTOApprovalLevelCaption[i] });
                                                                }
                                                                else
                                                                {
                                                                    PTODetailStatusPickerList.Add(new PickerItem { ID = reqItem.iApprovalLevel, Description = AppResources.Pending });
                                                                }
                                                            }
                                                        }
                                                    }
                                                    i = i + 1;
                                                }
                                            }
                                            else
                                            {
                                                // For an open timesheet one entry is appended and
                                                // the loop stops. A non-declined request gets a
                                                // plain Declined entry with ID -1. A declined one
                                                // gets a plain entry at level 0, or a captioned
                                                // entry once the loop reaches its level.
                                                foreach (string Member in PTOApprovalDeclineLevelValue)
                                                {
                                                    j = Convert.ToInt32(Member);
                                                    if (reqItem.iStatus == (int)ScheduleRequestStatus.Declined)
                                                    {
                                                        if (reqItem.iApprovalLevel == 0)
                                                        {
                                                            PTODetailStatusPickerList.Add(new PickerItem { ID = -1, Description = AppResources.Declined });
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            if (j == reqItem.iApprovalLevel)
                                                            {
                                                                PTODetailStatusPickerList.Add(new PickerItem { ID = -reqItem.iApprovalLevel, Description = AppResources.Declined + "-" + PTODeclineLevelCaption[i] });
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        PTODetailStatusPickerList.Add(new PickerItem { ID = -1, Description = AppResources.Declined });
                                                        break;
                                                    }
                                                    i = i + 1;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // One entry or none leaves nothing to choose between.
                                            reqItem.IsShowSelect = false;
                                        }

                                        // Undo applies only outside the two pending views and uses
                                        // the last level's iLevel and jLevel. This only ever sets
                                        // the flag to true; otherwise the existing value is left.
                                        if ((SelectedStatus.ID != (int)ScheduleRequestStatus.PendingApprovalFromCurrentEmployee) && (SelectedStatus.ID != (int)ScheduleRequestStatus.Pending) && (IsEnablePayCodeReqStatusChangeBack) && iLevel && jLevel && (PayCodeRequestApprovalLevel >= reqItem.iApprovalLevel))
                                        {
                                            reqItem.IsUndoShowSelect = true;
                                        };
                                    }
                                }
                                else
                                {
                                    // The request is above the approver's level.
                                    reqItem.IsShowSelect = false;
                                }
                            }
                            else
                            {
                                // The pay code does not list the approver's level.
                                reqItem.IsShowSelect = false;
                            };
                            // The 1001 view keeps only selectable requests at the configured level
                            // just before the approver's, for example a request at 100 for approver
                            // 101. All others are dropped. A closed timesheet keeps the request
                            // listed but not selectable.
                            if (SelectedStatus.ID == (int)ScheduleRequestStatus.PendingApprovalFromCurrentEmployee)
                            {
                                if (reqItem.IsShowSelect && (reqItem.iApprovalLevel == progressivePayCodeRequestApprovalLevel))
                                {
                                    reqItem.IsShowSelect = !reqItem.IsTimeSheetClosed;
                                    newList.Add(reqItem);
                                }
                            }
                            else
                            {
                                // Outside the current-employee view every request stays listed;
                                // only whether it can be selected is adjusted.
                                if (reqItem.IsShowSelect)
                                {
                                    // Selectable only when the approver is strictly above the
                                    // request's level: approver 101 can select a request at 100
                                    // but not one already at 101.
                                    if (PayCodeRequestApprovalLevel > reqItem.iApprovalLevel)
                                    {
                                        reqItem.IsShowSelect = !reqItem.IsTimeSheetClosed;
                                    }
                                    else
                                    {
                                        reqItem.IsShowSelect = false;
                                    }
                                }
                                newList.Add(reqItem);
                            }
                        }
                        // Results are copied back into reqList rather than returning newList, so
                        // the caller's list is updated in place when reqList still refers to it.
                        if (reqList != null)
                        {
                            reqList.Clear();
                        }
                        foreach (var req in newList)
                        {
                            reqList.Add(req);
                        }
                        newList = null;
                    }
                    else
                    {
                        // There is no usable approver configuration, so nothing is shown.
                        if (reqList != null)
                        {
                            reqList.Clear();
                        }
                    }
                }
                else
                {
                    // Any other status ID is matched exactly against iStatus. Level handling is
                    // skipped and every mode except regular is turned off.
                    reqList = reqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                    IsSelectMode = false;
                    IsApproveMode = false;
                    IsDeclineMode = false;
                    IsRegularMode = true;
                    IsUndoMode = false;
                    IsUndoSelectedMode = false;
                }
            }
            catch (Exception exc)
            {
                // Errors here include a non-numeric level string or a caption list shorter than
                // the level list; each is posted and the list is returned empty.
                PostError(exc);
                if (reqList != null)
                {
                    reqList.Clear();
                }
            };
            // The returned list is either the caller's list or a new list built by one of the
            // Where filters.
            return reqList;
        }
        #endregion
    }
}
