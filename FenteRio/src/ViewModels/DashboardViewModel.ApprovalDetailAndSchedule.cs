/*
 * Builds the approval-status picker entries for a multi-level time-off request and loads the
 * dashboard's weekly schedule. MultiLevelScheduleApprovalDetailCheck appends at most two entries
 * to the shared PTODetailStatusPickerList per call, using PaycodeLevelCounter to tell the first,
 * middle and last levels apart. LoadDashBoardSchedule moves StartSchDate by whole weeks and fills
 * the seven day headers. For profile 1 it fetches the employee's schedules, attaches group
 * captions and fills ScheduleItemLists. It then keeps only one day's items, reports a list height
 * by message and totals the week's hours. Any other profile hands the chosen day to
 * LoadSupervisorDailySchedule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommonUI.Controls.RensaLio;
using CommonUI.ViewModels;
using Microsoft.AppCenter.Analytics;
using FenteRio.DataAccess.Helpers;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using Xamarin.Forms;
using System.Security.Principal;
using FenteRio.Data.Enumerations;
using FenteRio.Data;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.EmployeeModel;
using Plugin.DeviceInfo;
using PortableResources.Resources;
using Microsoft.AppCenter.Crashes;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// Adds the picker entries for one approval level (ApprovalLevelValue) of the request;
        /// PaycodeLevelCounter is that level's position, and it indexes PTOApprovalLevelCaption, so
        /// the caption list must hold at least PaycodeLevelCounter + 1 entries.
        /// </summary>
        public async Task MultiLevelScheduleApprovalDetailCheck(TimeOffRequest item, int PayCodeRequestApprovalType, int PaycodeLevelCounter, bool IsUserApprovalLevelInPayCodeList, bool IsCheckApprovalTypePass, bool IsApprovalLevelInPayCodeList, bool IsSystemApprovalLevelItemInPayCodeList,
                                                           int PayCodeRequestApprovalLevel, int ApprovalLevelValue)

        {
            // Because && binds tighter than ||, this is true whenever item.iApprovalLevel equals
            // ApprovalLevelValue, whatever the flags; for example item level 2 and
            // ApprovalLevelValue 2 enters even with IsCheckApprovalTypePass false.
            if (IsCheckApprovalTypePass == true && IsApprovalLevelInPayCodeList == true && IsSystemApprovalLevelItemInPayCodeList == true && PayCodeRequestApprovalLevel >= item.iApprovalLevel && PayCodeRequestApprovalLevel >= ApprovalLevelValue || item.iApprovalLevel == ApprovalLevelValue)
            {
                // The two branches differ in what they compare against: this one uses the
                // employee's approval level (iEmpApprovalLevel) and reports declined states, the
                // else branch uses the request's current level and never shows Declined.
                if (IsEnablePayCodeReqStatusChangeBack == true)
                {
                    if (ApprovalLevelValue >= item.iEmpApprovalLevel || item.iApprovalLevel == ApprovalLevelValue)
                    {
                        // Counter 0 is the first level, whose entries carry plain captions with no
                        // level suffix.
                        if (PaycodeLevelCounter == 0)
                        {
                            if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending });
                                // An approved request still at approval level 0 also gets an
                                // Approved entry, whose ID is the fixed value 1 rather than the
                                // level value.
                                if (item.iStatus == (int)ScheduleRequestStatus.Approved && item.iApprovalLevel == 0 && item.iApprovalLevel == 0)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = 1, Description = AppResources.Approved });
                                }
                            }
                        }
                        else if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                        {
                            // At later levels an approved request skips every level above the one
                            // it reached; for example approved at level 2, a call for level 3 adds
                            // nothing.
                            bool isItemAdd = true;
                            if (item.iStatus == (int)ScheduleRequestStatus.Approved && ApprovalLevelValue > item.iApprovalLevel)
                            {
                                isItemAdd = false;
                            }
                            if (isItemAdd == true)
                            {
                                // The last level is the one where counter + 1 equals the number of
                                // entries in PTOApprovalDeclineLevelValue; with three levels that
                                // is counter 2.
                                if (PaycodeLevelCounter + 1 == PTOApprovalDeclineLevelValue.Count)
                                {
                                    // At the last level, approved and pending requests both show
                                    // Approved with the level caption, declined ones show
                                    // Declined, and any other status adds no entry.
                                    if (item.iStatus == (int)ScheduleRequestStatus.Approved || item.iStatus == (int)ScheduleRequestStatus.Pending)
                                    {
                                        PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                    }
                                    else if (item.iStatus == (int)ScheduleRequestStatus.Declined)
                                    {
                                        PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Declined + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                    }
                                }
                                else if (item.iStatus == (int)ScheduleRequestStatus.Approved && item.iApprovalLevel == ApprovalLevelValue)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                }
                                else if (item.iStatus == (int)ScheduleRequestStatus.Declined && item.iApprovalLevel == ApprovalLevelValue)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Declined + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                }
                                else
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                                }

                            }

                        }
                    }


                }
                else
                {

                    // Only levels at or above the request's current approval level get entries in
                    // this branch.
                    if (ApprovalLevelValue >= item.iApprovalLevel)
                    {
                        if (PaycodeLevelCounter == 0)
                        {
                            if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                            {
                                // At the first level a pending request keeps its level as the ID;
                                // any other status becomes Approved with ID 1.
                                if (item.iStatus == (int)ScheduleRequestStatus.Pending)
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending });
                                }
                                else
                                {
                                    PTODetailStatusPickerList.Add(new PickerItem { ID = 1, Description = AppResources.Approved });
                                }
                            }
                        }
                        else if (IsUserApprovalLevelInPayCodeList == true || item.iApprovalLevel == ApprovalLevelValue)
                        {
                            // The last level here is always labelled Approved with its caption,
                            // whatever the request's status.
                            if (PaycodeLevelCounter + 1 == PTOApprovalDeclineLevelValue.Count)
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                            }
                            else if (item.iStatus == (int)ScheduleRequestStatus.Approved && item.iApprovalLevel == ApprovalLevelValue)
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Approved + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                            }
                            else
                            {
                                PTODetailStatusPickerList.Add(new PickerItem { ID = ApprovalLevelValue, Description = AppResources.Pending + "-" + PTOApprovalLevelCaption[PaycodeLevelCounter] });
                            }
                        }

                    }

                }
            }
        }

        /// <summary>
        /// ProfileSelected chooses the employee view (1) or the supervisor view (any other value).
        /// ChangeDateInfo moves the week: "" keeps it, text containing "+" moves 7 days forward,
        /// otherwise text containing "-" moves 7 days back.
        /// </summary>
        private async Task LoadDashBoardSchedule(int ProfileSelected, string ChangeDateInfo)
        { 
            try
            {
                // On the first load StartSchDate is still DateTime.MinValue, so it becomes the
                // Sunday of the current week and ChangeDateInfo is ignored for that call.
                if (StartSchDate == DateTime.MinValue)
                {
                    StartSchDate = StartOfWeek(DateTime.Today, DayOfWeek.Sunday); //get sunday
                    ScheduleDateSelect(DateTime.Today.DayOfWeek);
                }
                else if(ChangeDateInfo != "")
                {
                    // A null ChangeDateInfo passes the != "" test and throws here; the catch at
                    // the end then shows the generic error.
                    if (ChangeDateInfo.Contains("+"))
                    {
                        StartSchDate = StartSchDate.AddDays(7);
                    }
                    else if (ChangeDateInfo.Contains("-"))
                    {
                        StartSchDate = StartSchDate.AddDays(-7);
                    }
                }
                // Replaced by the response's list on a successful fetch; it stays empty otherwise.
                ObservableCollection<Schedule> schList = new ObservableCollection<Schedule>();

                // Holds only the items for the single selected day, not the whole week.
                ObservableCollection<ScheduleItem> ScheduleItemListsFiltered = new ObservableCollection<ScheduleItem>();


                // When IsClock is true nothing below runs, so the headers and lists keep their
                // previous values.
                if (IsClock == false)
                {
                    HasRecords = true;

                    // "dd" gives the two-digit day of the month, so a week starting on the 30th of
                    // a 31-day month reads 30, 31, 01, 02, 03, 04, 05.
                    StartofWeekDate1 = StartSchDate.ToString("dd");
                    StartofWeekDate2 = StartSchDate.AddDays(1).ToString("dd");
                    StartofWeekDate3 = StartSchDate.AddDays(2).ToString("dd");
                    StartofWeekDate4 = StartSchDate.AddDays(3).ToString("dd");
                    StartofWeekDate5 = StartSchDate.AddDays(4).ToString("dd");
                    StartofWeekDate6 = StartSchDate.AddDays(5).ToString("dd");
                    StartofWeekDate7 = StartSchDate.AddDays(6).ToString("dd");

                    // "ddd" gives the abbreviated day name in the current culture.
                    StartofDateWeek1 = StartSchDate.ToString("ddd");
                    StartofDateWeek2 = StartSchDate.AddDays(1).ToString("ddd");
                    StartofDateWeek3 = StartSchDate.AddDays(2).ToString("ddd");
                    StartofDateWeek4 = StartSchDate.AddDays(3).ToString("ddd");
                    StartofDateWeek5 = StartSchDate.AddDays(4).ToString("ddd");
                    StartofDateWeek6 = StartSchDate.AddDays(5).ToString("ddd");
                    StartofDateWeek7 = StartSchDate.AddDays(6).ToString("ddd");

                    // Each of these holds the full date of one of the seven days, Sunday through
                    // Saturday when the week was set from StartOfWeek.
                    DateWeekCommand1 = StartSchDate;
                    DateWeekCommand2 = StartSchDate.AddDays(1);
                    DateWeekCommand3 = StartSchDate.AddDays(2);
                    DateWeekCommand4 = StartSchDate.AddDays(3);
                    DateWeekCommand5 = StartSchDate.AddDays(4);
                    DateWeekCommand6 = StartSchDate.AddDays(5);
                    DateWeekCommand7 = StartSchDate.AddDays(6);

                    // The period text runs from StartSchDate to the sixth day after it, the same
                    // range the schedule request uses.
                    DashBoardSchedulePeriod = StartSchDate.ToString("MMM dd, yyyy") + " - " + StartSchDate.AddDays(6).ToString("MMM dd, yyyy");



                    if (ProfileSelected == 1)
                    {
                        DashBoardPageDotBackgroundColor = "#E5F2FF";
                        IsBusy = true;
                        // With no employee on the profile the request is made with sequence 0.
                        int iEmpSeq = App.Context.Profile.Employee != null ? App.Context.Profile.Employee.iSeq : 0;

                        // The range covers exactly seven days, StartSchDate through StartSchDate +
                        // 6.
                        DataResponseList<Schedule> scheduleResponse = await App.Context.GetSchedulesByEmployee<Schedule>(StartSchDate, StartSchDate.AddDays(6), iEmpSeq, true, true, false, null, 1);

                        if (scheduleResponse._errorCode == ErrorCodes.None)
                        {
                            schList = scheduleResponse.DataList;
                            // The list is cleared only on success; when the request fails, the
                            // filtering below works on the items left from the previous load.
                            ScheduleItemLists.Clear();

                            //to get the group description first.
                            ObservableCollection<Group> groupList = new ObservableCollection<Group>();
                            //get the header defined. 
                            bool isGetGroupDefined = true;
                            // Groups cached on App.Context are reused; only an empty or null cache
                            // triggers a fetch.
                            if (App.Context.Groups != null && App.Context.Groups.Count > 0)
                            {
                                groupList = App.Context.Groups;
                                isGetGroupDefined = false;
                            }
                            if (isGetGroupDefined == true)
                            {
                                // A failed group fetch shows its error but does not stop the load;
                                // groupList stays empty, so no captions are attached.
                                DataResponseList<Group> groupListResponse = await App.Context.GetGroups<Group>();

                                if (groupListResponse._errorCode == ErrorCodes.None)
                                {
                                    groupList = groupListResponse.DataList;
                                }
                                else
                                {
                                    DisplayError(groupListResponse._errorCode);
                                }
                            }

                            foreach (Schedule item in schList)
                            {
                                // Copies the schedule's fields into a display item; both group
                                // rows start hidden and are switched on below only when group
                                // values exist.
                                var ScheduleItemListSingle = new ScheduleItem
                                {
                                    cEmployeeFirstName = item.cEmployeeFirstName,
                                    cEmployeeFullName = item.cEmployeeFullName,
                                    cEmployeeID = item.cEmployeeID,
                                    cEmployeeLastName = item.cEmployeeLastName,
                                    cExpCode = item.cExpCode,
                                    cPaycode = item.cPaycode,
                                    cRowColor = item.cRowColor,
                                    dWorkDate = item.dWorkDate,
                                    GroupValueList = item.GroupValueList,
                                    iEmployeeSeq = item.iEmployeeSeq,
                                    iScheduleSeq = item.iScheduleSeq,
                                    isSelected = item.isSelected,
                                    lShowLineSeparator = item.lShowLineSeparator,
                                    nMealMinutes = item.nMealMinutes,
                                    nPayCode = item.nPayCode,
                                    ShowEndDate = item.ShowEndDate,
                                    tEndTime = item.tEndTime,
                                    tInPunchTime = item.tInPunchTime,
                                    tMealEndTime = item.tMealEndTime,
                                    tMealStartTime = item.tMealStartTime,
                                    tStartTime = item.tStartTime,
                                    IsShowGroup1 = false,
                                    IsShowGroup2 = false,

                                };

                                if (groupList != null && groupList.Count > 0)
                                {
                                    foreach (var groupValueItem in ScheduleItemListSingle.GroupValueList)
                                    {
                                        // Only the first group matching the group number supplies
                                        // the caption; values with no matching group, and null
                                        // values, keep their description unchanged.
                                        List<Group> groupItemList = groupList.Where(x => x.iGroupNumber == groupValueItem?.iGroupNumber).ToList();
                                        if (groupItemList.Count > 0)
                                        {
                                            groupValueItem.cGroupNumberDescription = groupItemList[0].cGroupCaption;
                                        }
                                    }

                                }

                                // Collects the indexes of non-null group values as comma-separated
                                // text; for [null, A, B, C] it builds "1,2,3".
                                string GroupListCount = "";
                                for (int i = 0; i < ScheduleItemListSingle.GroupValueList.Count; i++)
                                {
                                    if (ScheduleItemListSingle.GroupValueList[i] != null)
                                    {
                                        GroupListCount += ((GroupListCount == "") ? "" : ",") + i.ToString();
                                    }

                                }


                                // Only the first two collected indexes are shown; in the example
                                // above cGroupValue1 comes from index 1, cGroupValue2 from index
                                // 2, and index 3 is not displayed.
                                if (GroupListCount != "")
                                {
                                    string[] SplitGroupListCount = GroupListCount.Split(',');
                                    if (SplitGroupListCount.Length >= 1)
                                    {
                                        // The caption, value and description all come from the
                                        // collected index.
                                        ScheduleItemListSingle.cGroupValue1 = ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[0])].cGroupNumberDescription + ": [" + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[0])].cGroupValue + "] " + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[0])].cGroupValueDescription;
                                        ScheduleItemListSingle.IsShowGroup1 = true;
                                    }
                                    if (SplitGroupListCount.Length > 1)
                                    {
                                        // Same "caption: [value] description" format as the first
                                        // row, taken from the second non-null group value.
                                        ScheduleItemListSingle.cGroupValue2 = ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[1])].cGroupNumberDescription + ": [" + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[1])].cGroupValue + "] " + ScheduleItemListSingle.GroupValueList[Convert.ToInt32(SplitGroupListCount[1])].cGroupValueDescription;
                                        ScheduleItemListSingle.IsShowGroup2 = true;
                                    }

                                }


                                // Every fetched schedule is added, whatever its date; day
                                // filtering happens after the loop.
                                ScheduleItemLists.Add(ScheduleItemListSingle);
                            }

                        }
                        else
                        {
                            IsBusy = false;
                            DisplayError(scheduleResponse._errorCode);
                        }

                        // IsBusy is reset on both the success and the error path before the day
                        // filter runs.
                        IsBusy = false;
                        DateTime dToday = DateTime.Now;
                        DateTime filterDate = dToday.Date;

                        // The shown day is today when the week contains today; otherwise it is the
                        // week's first day, for example the Sunday of a week browsed to ahead.
                        if (StartSchDate > DateTime.Now.Date || (StartSchDate.AddDays(6) < DateTime.Now.Date))
                        {
                            filterDate = StartSchDate;
                        }
                        ScheduleDateSelect(filterDate.DayOfWeek);


                        // The match is exact DateTime equality against midnight of filterDate, so
                        // only items whose dWorkDate has no time part are kept.
                        List<ScheduleItem> allScheduleLists = ScheduleItemLists.Where(x => x.dWorkDate == filterDate).ToList();

                        ScheduleItemListsFiltered.Clear();

                        foreach (ScheduleItem itemSelected in allScheduleLists)
                        {
                            ScheduleItemListsFiltered.Add(itemSelected);
                        }

                        // All kept items share one date, so this yields at most one group, keyed
                        // by the day-of-year number as text (for example "45").
                        var grouped = from s in ScheduleItemListsFiltered
                                      group s by s.dWorkDate.DayOfYear into g1
                                      select new Grouping<string, ScheduleItem>(string.Concat(g1.Min(s => s.dWorkDate.DayOfYear).ToString()), g1);




                        SchedulesByEmp = new ObservableCollection<Grouping<string, ScheduleItem>>(grouped);

                        // Each item counts as 110 units high, or 135 on a tablet; four items on a
                        // phone give 440.
                        int ItemHeight = 110;
                        if (Device.Idiom == TargetIdiom.Tablet)
                        {
                            ItemHeight = 135;
                        }

                        int ItemCount = 0;
                        foreach (var x in SchedulesByEmp)
                        {
                            foreach (var y in x.GroupItems)
                            {
                                ItemCount += 1;
                            }
                        }
                        // Sends the total height of all items in the grouped list under the
                        // "UpdateDashBoardListView3" message.
                        MessagingCenter.Send<DashboardViewModel, int>(this, "UpdateDashBoardListView3", (ItemCount * ItemHeight));

                        // HasRecords follows this count, so it reflects only the selected day, not
                        // the whole week.
                        ScheduleCount = ScheduleItemListsFiltered.Count;

                        if (ScheduleCount > 0)
                        {
                            HasRecords = true;
                        }
                        else
                        {
                            HasRecords = false;
                        }

                        // The weekly total counts only entries with nPayCode 0 whose work date
                        // falls inside the seven-day range.
                        List<ScheduleItem> TotalSchedule = ScheduleItemLists.Where(x => x.nPayCode == 0).Where(x => (x.dWorkDate >= StartSchDate && x.dWorkDate <= StartSchDate.AddDays(6))).ToList();
                        double TotalHrs = 0;
                        foreach (ScheduleItem item in TotalSchedule)
                        {

                            // Each entry adds its end minus start in hours, less meal minutes
                            // divided by 60; 09:00 to 17:00 with no meal minutes adds 8. A null
                            // start or end time throws here and ends in the catch below.
                            TotalHrs = TotalHrs + ((item.tEndTime.Value - item.tStartTime.Value).TotalHours - (item.nMealMinutes / 60));
                        }
                        // "N2" formats with two decimals, so 8 hours shows as "8.00".
                        SchWeeklyTotalHrs = TotalHrs.ToString("N2");
                        // Sends the stored employee image under the "LoadEmpImage3" message after
                        // each employee-view load.
                        MessagingCenter.Send<DashboardViewModel, ImageSource>(this, "LoadEmpImage3", this.EmpImageTemp);

                    }
                    else
                    {
                        // The supervisor view uses the same rule for the shown day, then loads
                        // that day's schedules through LoadSupervisorDailySchedule.
                        DashBoardPageDotBackgroundColor = "#FFFFFF";
                        DateTime filterDate = DateTime.Now.Date;

                        if (StartSchDate > DateTime.Now.Date || StartSchDate.AddDays(6) < DateTime.Now.Date)
                        {
                            filterDate = StartSchDate;
                        }
                        ScheduleDateSelect(filterDate.DayOfWeek);
                        await LoadSupervisorDailySchedule(filterDate.Date);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure clears the busy state, shows the generic message and passes the
                // exception to PostError.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

    }
}
