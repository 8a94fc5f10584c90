/*
 * Checks a punch request from the group transfer screen, turns the selected group values into a
 * comma-separated code string, gets a GPS location as the employee's access settings require, and
 * then calls RealPunch. Punch runs in a fixed order: a lockout check when offline, checks on
 * required fields, optional geofencing, building the group codes, then handling the location.
 * Errors and prompts reach the page through MessagingCenter messages such as "QtyGoodMsgError",
 * "PunchWithoutLocation" and "Confirm", not through return values. The PunchAlreadyClicked flag
 * blocks a second run while one is in progress. It is cleared when a field check fails, when the
 * punch finishes and when an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Microsoft.AppCenter.Crashes;
using FenteRio.Data.Enumerations;
using Xamarin.Forms;
using FenteRio.Data.Models.WebApiModel;
using CommonUI.ViewModels;
using CommonUI.Controls.RensaLio;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.DataAccess;
using PortableResources.Resources;
using CommonUI.Interface;
using Plugin.DeviceInfo;
using Microsoft.AppCenter.Analytics;

namespace FenteRio.ViewModels
{
    public partial class GroupTransferViewModel : BaseViewModel
    {
        /// <summary>
        /// The method is async void, so the caller cannot await it and learns the outcome only
        /// through the messages and the bound properties IsPunch, IsBusy and PunchAlreadyClicked.
        /// </summary>
        public async void Punch()
        {
            // An exception that escaped an async void method would not reach any caller, so this
            // try wraps every awaited call in the body.
            try
            {
                // Once the page is being torn down, the punch is dropped without sending any
                // message.
                if (_terminatePage)
                    return;

                // Lockout state is cleared on each attempt, so a lockout from an earlier attempt
                // does not block this one; IsLockout is read again after geofencing.
                LockoutMsg = "";
                IsLockout = false;

                // Offline, the lockout is checked locally against the employee's pay policies. A
                // result of 2 stops the punch and any other result lets it continue; online, this
                // check is skipped.
                if (!CheckNetworkConnection()) //offline
                {
                    int validationLockout = await Tools.ValidateLockOut(App.Context, App.Context.Profile.Employee.iSeq, App.Context.Access.Employee.cPayPolicies);
                    if (validationLockout == 2) {
                        MessagingCenter.Send(this, "Lockout", AppResources.ScheduleLockout);
                        return;
                    }
                }

                // The quantity and reason checks apply only when the page shows those inputs. Each
                // failure sets IsPunch back to true and clears PunchAlreadyClicked, so the user
                // can correct the field and punch again.
                if (DisplayQtyGoodMsg)
                {
                    // QtyGoodMsgText must be non-null here, and an empty string counts as missing;
                    // the scrap check below follows the same rule.
                    if (QtyGoodMsgText.Length <= 0)
                    {
                        MessagingCenter.Send(this, "QtyGoodMsgError");
                        IsPunch = true;
                        PunchAlreadyClicked = false;
                        return;
                    }
                }

                if (DisplayQtyScrapMsg)
                {
                    if (QtyScrapMsgText.Length <= 0)
                    {
                        MessagingCenter.Send(this, "QtyScrapMsgError");
                        IsPunch = true;
                        PunchAlreadyClicked = false;
                        return;
                    }
                }

                if (DisplayReasonCodeMsg)
                {
                    // IsValid ends up true when the reason code is missing: either selection is
                    // null, or the picker holds the entry with ID -1, which is rejected like no
                    // choice.
                    bool IsValid = false;
                    if (SelectedReasonCode == null || SelectedReasonCodePickerItem == null)
                    {
                        IsValid = true;
                    }
                    if (SelectedReasonCodePickerItem != null)
                    {
                        if (SelectedReasonCodePickerItem.ID == -1)
                        {
                            IsValid = true;
                        }
                    }

                    if (IsValid)
                    {
                        MessagingCenter.Send(this, "ReasonCodeError");
                        IsPunch = true;
                        PunchAlreadyClicked = false;
                        return;
                    }
                }
                // InitGeoFencing is awaited, so its work finishes before IsLockout is read below.
                if (GeoFencing)
                {
                    await InitGeoFencing();
                }
                // IsLockout was cleared at the start of this call, so this returns only if it was
                // set again during the steps above.
                if (IsLockout)
                {                    
                    return;
                }
                // Stops a second tap from starting another punch while this one awaits; the flag
                // is set before any of the awaits below and is reset at the end or in the catch.
                if (!PunchAlreadyClicked)
                {
                    PunchAlreadyClicked = true;

                    // Copies the value chosen in each of the 20 group pickers into cGroups at that
                    // group's slot, and an index of -1 leaves its slot unchanged. For example,
                    // Group1Index 3 puts SelectedGroupItem1's value into cGroups[3]. Each
                    // SelectedGroupItem must be non-null whenever its index is not -1.
                    for (int i = 0; i < 20; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                if (Group1Index > -1)
                                {
                                    cGroups[Group1Index] = SelectedGroupItem1.cGroupValue;
                                }
                                break;
                            case 1:
                                if (Group2Index > -1)
                                {
                                    cGroups[Group2Index] = SelectedGroupItem2.cGroupValue;
                                }
                                break;
                            case 2:
                                if (Group3Index > -1)
                                {
                                    cGroups[Group3Index] = SelectedGroupItem3.cGroupValue;
                                }
                                break;
                            case 3:
                                if (Group4Index > -1)
                                {
                                    cGroups[Group4Index] = SelectedGroupItem4.cGroupValue;
                                }
                                break;
                            case 4:
                                if (Group5Index > -1)
                                {
                                    cGroups[Group5Index] = SelectedGroupItem5.cGroupValue;
                                }
                                break;
                            case 5:
                                if (Group6Index > -1)
                                {
                                    cGroups[Group6Index] = SelectedGroupItem6.cGroupValue;
                                }
                                break;
                            case 6:
                                if (Group7Index > -1)
                                {
                                    cGroups[Group7Index] = SelectedGroupItem7.cGroupValue;
                                }
                                break;
                            case 7:
                                if (Group8Index > -1)
                                {
                                    cGroups[Group8Index] = SelectedGroupItem8.cGroupValue;
                                }
                                break;
                            case 8:
                                if (Group9Index > -1)
                                {
                                    cGroups[Group9Index] = SelectedGroupItem9.cGroupValue;
                                }
                                break;
                            case 9:
                                if (Group10Index > -1)
                                {
                                    cGroups[Group10Index] = SelectedGroupItem10.cGroupValue;
                                }
                                break;
                            case 10:
                                if (Group11Index > -1)
                                {
                                    cGroups[Group11Index] = SelectedGroupItem11.cGroupValue;
                                }
                                break;
                            case 11:
                                if (Group12Index > -1)
                                {
                                    cGroups[Group12Index] = SelectedGroupItem12.cGroupValue;
                                }
                                break;
                            case 12:
                                if (Group13Index > -1)
                                {
                                    cGroups[Group13Index] = SelectedGroupItem13.cGroupValue;
                                }
                                break;
                            case 13:
                                if (Group14Index > -1)
                                {
                                    cGroups[Group14Index] = SelectedGroupItem14.cGroupValue;
                                }
                                break;
                            case 14:
                                if (Group15Index > -1)
                                {
                                    cGroups[Group15Index] = SelectedGroupItem15.cGroupValue;
                                }
                                break;
                            case 15:
                                if (Group16Index > -1)
                                {
                                    cGroups[Group16Index] = SelectedGroupItem16.cGroupValue;
                                }
                                break;
                            case 16:
                                if (Group17Index > -1)
                                {
                                    cGroups[Group17Index] = SelectedGroupItem17.cGroupValue;
                                }
                                break;
                            case 17:
                                if (Group18Index > -1)
                                {
                                    cGroups[Group18Index] = SelectedGroupItem18.cGroupValue;
                                }
                                break;
                            case 18:
                                if (Group19Index > -1)
                                {
                                    cGroups[Group19Index] = SelectedGroupItem19.cGroupValue;
                                }
                                break;
                            case 19:
                                if (Group20Index > -1)
                                {
                                    cGroups[Group20Index] = SelectedGroupItem20.cGroupValue;
                                }
                                break;
                        }
                    }

                    // Builds 20 slots with a comma after each one, and an empty group gives just
                    // the comma. For example, cGroups[0] "A" and cGroups[2] "C" with the rest
                    // empty give "A,,C," followed by 17 more commas. This value stands unless one
                    // of the linkage branches below replaces it.
                    cGroupCodes = "";
                    for (int j = 0; j < 20; j++)
                    {
                        if (string.IsNullOrEmpty(cGroups[j]))
                            cGroupCodes = cGroupCodes + ",";
                        else
                            cGroupCodes = cGroupCodes + cGroups[j] + ",";
                    }

                    // With group linkage on, cGroupCodes is rebuilt from
                    // _selectedAllGroupValueList after the unset linked groups are filled from
                    // their primary group's selection.
                    if (isEnabledGroupLinkage && cGroupCodes != "")
                    {
                        // Rebuilds all 20 slots of _selectedAllGroupValueList, which must already
                        // hold at least 20 entries. A group with no selection gets a placeholder
                        // whose iGroupValueSeq of 0 marks it as unset for the linkage pass.
                        for (int i = 1; i <= 20; i++)
                        {
                            GroupValue gv = _selectedGroupValueList.Where(x => x.iGroupNumber == i).FirstOrDefault();
                            if (gv != null)
                                _selectedAllGroupValueList[i - 1] = gv;
                            else
                                _selectedAllGroupValueList[i - 1] = new GroupValue() { iGroupNumber = i, iGroupValueSeq = 0 };
                        }

                        if (_groupLinkageDefinition != null)
                        {
                            // For each group, follows its chain of linkages: the group to its
                            // secondary, then that secondary's secondary, and so on. The number of
                            // hops is capped at the number of linkage definitions, so a circular
                            // definition still ends.
                            for (int GroupNum = 1; GroupNum <= 20; GroupNum++)
                            {
                                // tempGroupNum moves on at the end of each hop to the group number
                                // of the values just fetched. For example, with 1 linked to 3 and
                                // 3 linked to 5, starting at group 1 fills unset group 3 and then
                                // unset group 5, when the fetched values carry those numbers.
                                int tempGroupNum = GroupNum;

                                for (int GroupRepeat = 0; GroupRepeat < _groupLinkageDefinition.Count; GroupRepeat++)
                                {
                                    // Only the first definition found for a primary group is
                                    // followed. No definition, or a secondary group number of 0,
                                    // ends the chain.
                                    List<GroupLinkage> SecGroupNum = _groupLinkageDefinition.Where(x => x.iPrimaryGroupNumber == tempGroupNum).ToList();
                                    if (SecGroupNum == null || SecGroupNum.Count <= 0 || SecGroupNum[0].iSecondaryGroupNumber == 0)
                                        break;
                                    ObservableCollection<GroupValue> GroupValueList = null;

                                    // The chain stops at a primary group with no selection
                                    // (sequence 0), since there is then no primary value to pass
                                    // to the lookup.
                                    int PrimaryGroupValueSeq = _selectedAllGroupValueList.Where(a => a.iGroupNumber == tempGroupNum).FirstOrDefault().iGroupValueSeq;
                                    if (PrimaryGroupValueSeq == 0)
                                        break;
                                    //Get the GroupValues of the primary Programmed Item
                                    DataResponseList<GroupValue> respGroupValue = await App.Context.GetCurrentGroupValues<GroupValue>(SecGroupNum[0].iSecondaryGroupNumber, (App.Context.CurrentProfileType != ProfileType.Badge && CheckNetworkConnection()?true:false), tempGroupNum, PrimaryGroupValueSeq, false, false, (App.Context.CurrentProfileType == ProfileType.Programs ? App.Context.Profile.Employee.iSeq : 0));
                                    // The lookup above asks for live data only when the profile is
                                    // not Badge and the network is up, and passes the employee
                                    // sequence only for the Programs profile. A failed lookup ends
                                    // this chain without affecting the other groups.
                                    if (respGroupValue._errorCode != ErrorCodes.OK)
                                        break;

                                    GroupValueList = respGroupValue.DataList;
                                    // The loop below reads this separate collection rather than
                                    // the response's own list.
                                    GroupValueList = new ObservableCollection<GroupValue>(GroupValueList);

                                    if (GroupValueList == null || GroupValueList.Count <= 0)
                                        break;

                                    // Fills only the secondary group's entries whose sequence is
                                    // still 0, so a value the user picked is not overwritten.
                                    foreach (GroupValue gv in _selectedAllGroupValueList.Where(s => s.iGroupNumber == SecGroupNum[0].iSecondaryGroupNumber && s.iGroupValueSeq == 0))
                                    {
                                        // Defaults to the first fetched value. When the list is
                                        // not already linkage-filtered, the employee's home group
                                        // value for the secondary group is used instead if it
                                        // appears in the list; for example, a home value at
                                        // position 2 gives index 2. EmpHomeGrp is indexed by group
                                        // number minus one.
                                        int iGroupValueIndex = 0;
                                        if (!GroupValueList[0].isGroupLinkageFiltered)
                                        {
                                            GroupValue GVL = GroupValueList.Where(x => x.iGroupValueSeq == EmpHomeGrp[SecGroupNum[0].iSecondaryGroupNumber - 1].iGroupValueSeq).FirstOrDefault();
                                            if (GVL != null)
                                            {
                                                iGroupValueIndex = GroupValueList.IndexOf(GVL) > -1 ? GroupValueList.IndexOf(GVL) : 0;
                                            }
                                        }
                                        // Every field is copied across instead of replacing the
                                        // entry, so the object already held in
                                        // _selectedAllGroupValueList is updated in place.
                                        gv.cGroupDisplayText = GroupValueList[iGroupValueIndex].cGroupDisplayText;
                                        gv.cGroupNumberDescription = GroupValueList[iGroupValueIndex].cGroupNumberDescription;
                                        gv.cGroupValue = GroupValueList[iGroupValueIndex].cGroupValue;
                                        gv.cGroupValueDescription = GroupValueList[iGroupValueIndex].cGroupValueDescription;
                                        gv.iGroupNumber = GroupValueList[iGroupValueIndex].iGroupNumber;
                                        gv.iGroupUserType = GroupValueList[iGroupValueIndex].iGroupUserType;
                                        gv.iGroupValueSeq = GroupValueList[iGroupValueIndex].iGroupValueSeq;
                                        gv.isGroupLinkageFiltered = GroupValueList[iGroupValueIndex].isGroupLinkageFiltered;
                                        gv.iUpdate = GroupValueList[iGroupValueIndex].iUpdate;
                                        gv.nGPSLatitude = GroupValueList[iGroupValueIndex].nGPSLatitude;
                                        gv.nGPSLongitude = GroupValueList[iGroupValueIndex].nGPSLongitude;
                                        gv.TheDistance = GroupValueList[iGroupValueIndex].TheDistance;
                                    }

                                    // The list is non-empty here, because an empty result ended
                                    // the chain above.
                                    tempGroupNum = GroupValueList[0].iGroupNumber;
                                }
                            }

                        }

                        // Joins the 20 trimmed values with a comma between slots and none after
                        // the last, so this form has 19 commas. For example, "A", null and "C"
                        // with the rest null give "A,,C" followed by 17 more commas.
                        StringBuilder sbGrpVal = new StringBuilder();
                        for (int j = 0; j < 20; j++)
                        {
                            if (j is 0)
                            {
                                sbGrpVal.Append(_selectedAllGroupValueList[j].cGroupValue != null ? _selectedAllGroupValueList[j].cGroupValue.Trim() : "");
                            }
                            else
                            {
                                sbGrpVal.Append(",").Append(_selectedAllGroupValueList[j].cGroupValue != null ? _selectedAllGroupValueList[j].cGroupValue.Trim() : "");
                            }
                        }

                        cGroupCodes = Convert.ToString(sbGrpVal);
                    }
                    else if (isEnabledAdvanceGroupLinkage)
                    {
                        // Encodes each group's selection as "group:sequence" pairs. For example,
                        // group 2 set to sequence 57 and nothing else gives
                        // "1:0,2:57,3:0,...,20:0". The string stays empty if
                        // _selectedGroupValueList is null.
                        string iGroupvaluesequence = "";
                        if (_selectedGroupValueList != null)
                        {
                            for (int i = 1; i <= 20; i++)
                            {
                                GroupValue gv = _selectedGroupValueList.Where(x => x.iGroupNumber == i).FirstOrDefault();
                                if (gv != null)
                                    iGroupvaluesequence += (iGroupvaluesequence != "" ? "," : "") + i + ":" + gv.iGroupValueSeq;
                                else
                                    iGroupvaluesequence += (iGroupvaluesequence != "" ? "," : "") + i + ":0";
                            }
                        }

                        // IsBusy covers the server call below, and the catch resets it if the call
                        // throws.
                        IsBusy = true;

                        // The request starts from the first selected group with a positive
                        // sequence, or from group 1 when none has one.
                        int iCurrentGroupNumber = 1;
                        GroupValue gvs = _selectedGroupValueList.Where(x => x.iGroupValueSeq > 0).FirstOrDefault();
                        if (gvs != null)
                            iCurrentGroupNumber = gvs.iGroupNumber;
                        DataResponseList<GroupValue> returnGroupValue = await App.Context.GetAllGroupSecondaryValues(iCurrentGroupNumber, 0, iGroupvaluesequence, 0, 0, 0, 0, 0, false);
                        // On an error code or an empty result, cGroupCodes keeps the string built
                        // before the linkage branches.
                        if (returnGroupValue._errorCode == ErrorCodes.OK)
                        {
                            List<GroupValue> GroupValueList = returnGroupValue.DataList.ToList();
                            if (GroupValueList.Count > 0)
                            {
                                StringBuilder sb = new StringBuilder();

                                // Uses the same 20-slot layout as the linkage branch: one entry
                                // for each group number from 1 to 20, missing groups left empty,
                                // and a comma between slots but not after the last.
                                for (int i = 0; i < 20; i++)
                                {
                                    var grp = GroupValueList.Where(x => x.iGroupNumber == i + 1).FirstOrDefault();
                                    if (grp != null)
                                    {
                                        if (i is 0)
                                        {
                                            sb.Append(grp.cGroupValue != null ? grp.cGroupValue.Trim() : "");
                                        }
                                        else
                                        {
                                            sb.Append(",").Append(grp.cGroupValue != null ? grp.cGroupValue.Trim() : "");
                                        }
                                    }
                                    else
                                    {
                                        if (i is 0)
                                        {
                                            sb.Append("");
                                        }
                                        else
                                        {
                                            sb.Append(",");
                                        }
                                    }
                                }
                                cGroupCodes = Convert.ToString(sb);
                            }
                        }

                        IsBusy = false;
                    }

                    // gpsString stays empty unless GPS is on in the settings and GetLocationMode
                    // returns true, and an empty value drives the checks further down.
                    string gpsString = "";
                    if (App.Context.Settings.lUseGPS)
                    {
                        if (DependencyService.Get<ITools>().GetLocationMode())
                        {
                            // GPSLastUpdated is moved five minutes and three seconds into the past
                            // before SetGPSLocationInContext runs, so that call sees an aged
                            // timestamp. The location is read from the session after that call.
                            if (App.Context.Access.Employee.lEnableGPSLockout || App.Context.Access.Employee.lEnablePunchLocation)
                            {
                                App.Context.Session.GPSLastUpdated = DateTime.Now.AddMinutes(-5).AddSeconds(-3);
                                IsBusy = true;
                                await App.Context.SetGPSLocationInContext(0);
                                IsBusy = false;
                            }

                            gpsString = App.Context.Session.GPSLastLocation;
                        }
                    }
                    else
                    {
                        // With GPS off in the settings, the cached session location is cleared, so
                        // no earlier position stays in the session.
                        App.Context.Session.GPSLastLocation = "";
                    }

                    // This refresh runs after gpsString was read, so it updates the session but
                    // not the location sent with this punch.
                    if (App.Context.Access.Employee.lEnablePunchLocation || App.Context.Access.Employee.lEnableGPSLockout)
                    {
                        await App.Context.RefreshGPSLocationInContext(0);
                    }

                    // When punch location or GPS lockout is required and no location was obtained,
                    // no punch is sent. The page is told, and IsPunch is set back so the user can
                    // try again.
                    if (string.IsNullOrWhiteSpace(gpsString) && (App.Context.Access.Employee.lEnablePunchLocation || App.Context.Access.Employee.lEnableGPSLockout))
                    {
                        MessagingCenter.Send(this, "PunchWithoutLocation");
                        IsPunch = true;
                    }
                    else
                    {
                        // With only tracking on, a missing location does not block the punch
                        // outright: an alert is set up and "Confirm" is sent to the page, but
                        // RealPunch is not called on this path.
                        if (string.IsNullOrWhiteSpace(gpsString) && App.Context.Access.Employee.lGPSLocationTracking)
                        {
                            cMessage1 = AppResources.msgNoGPS1;
                            cMessage2 = AppResources.msgNoGPS2;
                            ShowAlertMessage = true;
                            MessagingCenter.Send(this, "Confirm");
                        }
                        else
                        {
                            // RealPunch receives the location string, which may be empty when no
                            // setting requires a location; ScheduleLockout is cleared after it
                            // returns.
                            await RealPunch(gpsString);

                            if (ScheduleLockout)
                            {
                                ScheduleLockout = false;
                            }
                        }
                    }
                    // Reached after each of the three outcomes above, which allows the next punch.
                    PunchAlreadyClicked = false;
                }
            }
            catch (Exception ex)
            {
                // Resets the busy indicator, which an exception during a server or GPS call could
                // leave on. PunchAlreadyClicked is reset so punching stays available.
                IsBusy = false;
                PunchAlreadyClicked = false;
                // The user sees only the generic message, and the exception itself goes to
                // PostError.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
    }
}
