/*
 * Loads time-off data for the dashboard in one of two modes. With ProfileSelected 0 it fetches
 * requests for a calendar span, filters them by the selected status or runs the multi-level
 * approval check, and sends calendar and list refresh messages. With any other value it fetches
 * the employee's own requests, groups them by day with upcoming days ahead of past days, shades
 * alternating rows, then loads the accrual summary. MultiLevelScheduleApprovalCheck reads
 * SelectedStatus and the logged-in profile and sets IsShowSelect on each request in place. Results
 * go into shared view-model properties, and views resize or refresh through MessagingCenter
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommonUI;
using CommonUI.Converters;
using CommonUI.ViewModels;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Models.HomeModel;
using FenteRio.Views;
using Plugin.DeviceInfo;
using PortableResources;
using PortableResources.Resources;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        #region private mehtods
        /// <summary>
        /// Gives milliseconds since the Unix epoch after converting the input to UTC. Adding 0.5
        /// before the cast rounds to the nearest millisecond, so 1.4 ms past the epoch gives 1 and
        /// 1.6 ms gives 2.
        /// </summary>
        private long GetTime(DateTime inputDateTime)
        {
            var epochDate = new DateTime(1970, 1, 1);
            return (long)((inputDateTime.ToUniversalTime() - epochDate).TotalMilliseconds + 0.5);
        }

        /// <summary>
        /// Does the reverse of GetTime but does not convert back to local time, so the result is a
        /// UTC wall-clock value with Kind Unspecified; 86,400,000 gives exactly one day after the
        /// epoch.
        /// </summary>
        private DateTime GetTimeFromMSec(long inputMSec)
        {
            var epochDate = new DateTime(1970, 1, 1);
            return epochDate.AddMilliseconds(inputMSec);
        }

        /// <summary>
        /// Returns the elapsed time from punchin to punchout, or to now when punchout is null, as
        /// decimal hours. For 1 h 30 min 45 s (5,445,000 ms) the parts are 1, 30 and 45, giving 1 +
        /// 30/60 + 45/3600 = 1.5125. The hour part is taken modulo 24, so 25 hours gives 1.
        /// </summary>
        private decimal getApproachMealTime(DateTime? punchin, DateTime? punchout)
        {
            var currentTime = DateTime.Now;
            decimal elapsedMilliseconds = 0;
            decimal minutes = 0;
            decimal seconds = 0;
            decimal hours = 0;
            try
            {
                if (punchout.HasValue)
                    elapsedMilliseconds = (decimal)(punchout.Value - punchin.Value).TotalMilliseconds;
                else
                    elapsedMilliseconds = (decimal)(currentTime - punchin.Value).TotalMilliseconds;

                // A negative span gives negative remainders, and each part is clamped to zero, so
                // a punchout before punchin yields 0 instead of a negative figure.
                seconds = Math.Floor(elapsedMilliseconds / 1000 % 60) < 0 ? 0 : Math.Floor(elapsedMilliseconds / 1000 % 60);
                minutes = Math.Floor(elapsedMilliseconds / 1000 / 60 % 60) < 0 ? 0 : Math.Floor(elapsedMilliseconds / 1000 / 60 % 60);
                hours = (Math.Floor(elapsedMilliseconds / 3600000 % 24) < 0 ? 0 : Math.Floor(elapsedMilliseconds / 3600000 % 24)) + minutes / 60 + seconds / 3600;
            }
            catch (System.Exception ex)
            {
                // A null punchin makes .Value throw and lands here. hours has not been assigned
                // yet, so the method returns 0 after reporting the error.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            return hours;
        }

        /// <summary>
        /// ProfileSelected 0 runs the approver view, which filters requests and refreshes the
        /// calendar. Any other value runs the employee's own request list and accrual summary.
        /// </summary>
        protected virtual async Task LoadDashBoardPTO(int ProfileSelected)
        {
            try
            {
                var iEmpSeq = 0;
                var iEmpAccessSeq = 0;
                DashBoardPageDotBackgroundColor = "#FFFFFF";
                if (ProfileSelected == 0)
                {
                    IsBusy = true;
                    // The PTO function key is enabled only when MenuItems3 holds the
                    // approve-time-off function code.
                    if (MenuItems3.Where(x => x.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.APPROVE_REQUEST_TIMEOFF).FirstOrDefault() != null)
                        IsPTOFunckeyEnabled = true;
                    else
                        IsPTOFunckeyEnabled = false;

                    // When a calendar start date is set, the fetch covers the full month grid that
                    // contains it. Otherwise the fetch uses the ViewPTO date range.
                    if (startDateCal != DateTime.MinValue)
                    {
                        var sunday = DayOfWeek.Sunday;
                        DateTime firstbundaydate = startDateCal;
                        bool isfirstday = (firstbundaydate.Day == 1);
                        // Steps back to the 1st of startDateCal's month, then further back to the
                        // Sunday on or before it. For example, if the 1st is a Wednesday, the loop
                        // goes three more days back.
                        while (!(isfirstday && (firstbundaydate.DayOfWeek == sunday)))
                        {
                            firstbundaydate = firstbundaydate.AddDays(-1);
                            isfirstday |= firstbundaydate.Day == 1;
                        }

                        IsBusy = true;
                        // Adding 41 days gives a 42-day span, six full weeks, which covers every
                        // day a month grid can show.
                        var res1 = await App.Context.GetTimeOffRequests<TimeOffRequest>(firstbundaydate, firstbundaydate.AddDays(41), null, true, App.Context.Profile.User.iSeq);
                        if (res1._errorCode == ErrorCodes.Success)
                            _reqList = res1.DataList;
                        else
                        {
                            IsBusy = false;
                            _reqList = new ObservableCollection<TimeOffRequest>();
                            DisplayError(res1._errorCode);
                        }
                    }
                    else
                    {
                        var res2 = await App.Context.GetTimeOffRequests<TimeOffRequest>(ViewPTOStartDate, ViewPTOEndDate, null, true, App.Context.Profile.User.iSeq);
                        if (res2._errorCode == ErrorCodes.Success)
                            _reqList = res2.DataList;
                        else
                        {
                            IsBusy = false;
                            _reqList = new ObservableCollection<TimeOffRequest>();
                            DisplayError(res2._errorCode);
                        }
                    }


                    IsBusy = false;

                    // ToList copies only the references, so IsShowSelect set below also shows on
                    // the items held in _reqList.
                    var reqList = _reqList.ToList();
                    foreach (var item in reqList)
                    {
                        // Every request starts as selectable, and the multi-level check may clear
                        // the flag afterwards.
                        item.IsShowSelect = true;
                    }

                    if (SelectedStatus != null)
                    {
                        // The multi-level branch does not filter by status; it returns the whole
                        // list and only marks which items can be selected. The plain branch keeps
                        // only requests whose iStatus equals the chosen ID, unless the status is
                        // All.
                        if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
                            reqList = await MultiLevelScheduleApprovalCheck(false, reqList);
                        else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
                            reqList = reqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                    }
                    else if (IsEnableMultiLevelScheduleApproval)
                        reqList = await MultiLevelScheduleApprovalCheck(false, reqList);
                    else
                        reqList = reqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
                    // Clears any previous day selection so the new list starts with nothing
                    // selected.
                    SelectedDateString = "0 Day Selected";
                    SelectedScheduleList = new List<SingleDateSchedule>();
                    SelectedScheduleGrouped = new ObservableCollection<DataAccess.Helpers.Grouping<string, SingleDateSchedule>>();

                    MessagingCenter.Send(this, "RefreshScheduleList");
                    FilteredReqList = reqList;
                    fstartDate = DateTime.Today.AddMonths(-1);
                    fendDate = DateTime.Today.AddMonths(1);
                    SelectedDateDict = new Dictionary<string, bool>();
                    // The calendar gets the unfiltered _reqList, while FilteredReqList holds the
                    // status-filtered subset.
                    MessagingCenter.Send(this, "RefreshCalendar", _reqList);
                    IsBusy = false;
                }
                else
                {
                    // In the employee view the key depends on the request-time-off code in
                    // MenuItems2.
                    if (MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.REQUEST_TIMEOFF).FirstOrDefault() != null)
                        IsPTOFunckeyEnabled = true;
                    else
                        IsPTOFunckeyEnabled = false;

                    // These are kept for the accrual request, which runs only when both values are
                    // positive.
                    iEmpSeq = App.Context.Profile.Employee.iSeq;
                    iEmpAccessSeq = App.Context.Profile.Employee.iAccessSeq;

                    var todayDate = DateTime.Today;
                    // The fetch runs from the 1st of this month one year back to January 1st three
                    // years ahead. In month 5 of year Y, that is month 5, day 1 of Y-1 through
                    // January 1st of Y+3.
                    var cdate = new DateTime(todayDate.Year - 1, todayDate.Month, 1);
                    DateTime? threeYearEndDate = new DateTime(todayDate.Year + 3, 1, 1);
                    IsBusy = true;
                    var res = await App.Context.GetTimeOffRequests<TimeOffRequest>(cdate, threeYearEndDate, App.Context.Profile.Employee.iSeq, true, 0);
                    IsBusy = false;
                    if (res._errorCode == ErrorCodes.Success)
                    {
                        _EmpViewSchReqList = res.DataList;
                    }
                    else
                    {
                        _EmpViewSchReqList = new ObservableCollection<TimeOffRequest>();
                        DisplayError(res._errorCode);
                    }

                    // Ordering by work date then requested date sets the item order inside each
                    // day group later.
                    var _sortedEmpViewSchReqList = _EmpViewSchReqList.ToList().OrderBy(r => r.dWorkDate).ThenBy(r => r.dRequestedDate).ToList();
                    // upcomingFirstDate is the earliest work date today or later, and
                    // previousFirstDate is the latest one before today. Each stays MinValue when
                    // none exist.
                    DateTime upcomingFirstDate = DateTime.MinValue; DateTime previousFirstDate = DateTime.MinValue;
                    var upcomingList = _sortedEmpViewSchReqList.Where(x => x.dWorkDate >= DateTime.Today).OrderBy(x => x.dWorkDate).ToList();
                    if (upcomingList.Count > 0)
                    {
                        upcomingFirstDate = upcomingList[0].dWorkDate;
                    }
                    var previousList = _sortedEmpViewSchReqList.Where(x => x.dWorkDate < DateTime.Today).OrderByDescending(x => x.dWorkDate).ToList();
                    if (previousList.Count > 0)
                    {
                        previousFirstDate = previousList[0].dWorkDate;
                    }

                    // Groups by the date part of tStartTime, so a request with no start time
                    // throws and is caught below. The header is the weekday, then the date as
                    // MM/dd/yyyy. "||1" is added when the key equals upcomingFirstDate and "||0"
                    // when it equals previousFirstDate, which requires that work date to fall
                    // exactly at midnight.
                    var groupedSchReqList = (from s in _sortedEmpViewSchReqList
                                             orderby s.dWorkDate, s.dRequestedDate
                                             group s by s.tStartTime.Value.Date into grp
                                             select new DataAccess.Helpers.Grouping<string, TimeOffRequest>(grp.Key.DayOfWeek.ToString() + ", " + grp.Key.ToString("MM/dd/yyyy") + (grp.Key == upcomingFirstDate ? "||1" : "") + (grp.Key == previousFirstDate ? "||0" : ""), grp));

                    EmpViewSchReqGrouped = new ObservableCollection<DataAccess.Helpers.Grouping<string, TimeOffRequest>>(groupedSchReqList);
                    EmpViewSchReqGroupedTemp = new ObservableCollection<DataAccess.Helpers.Grouping<string, TimeOffRequest>> { };

                    // Groups with any work date today or later are added first, in ascending date
                    // order.
                    foreach (var item in EmpViewSchReqGrouped.Where(o => {
                        return o.Any(p => p.dWorkDate >= DateTime.Today);
                    }))
                    {
                        foreach (var item1 in item)
                        {
                            // Today flags are cleared on every item in the groups that are kept.
                            item1.IsToday = false;
                            item1.IsTodayLastRecord = false;
                        }

                        EmpViewSchReqGroupedTemp.Add(item);
                    }

                    var oldGroupedReqList = EmpViewSchReqGrouped.Where(o => {
                        return o.Any(p => p.dWorkDate < DateTime.Today);
                    }).ToList();

                    // Past groups are added walking backwards, so the most recent past day comes
                    // right after the upcoming days.
                    for (int i = oldGroupedReqList.Count - 1; i >= 0; i--)
                    {
                        foreach (var item in oldGroupedReqList[i])
                        {
                            item.IsToday = false;
                            item.IsTodayLastRecord = false;
                        }
                        EmpViewSchReqGroupedTemp.Add(oldGroupedReqList[i]);
                    }

                    EmpViewSchReqGrouped = new ObservableCollection<DataAccess.Helpers.Grouping<string, TimeOffRequest>> { };
                    EmpViewSchReqGrouped = EmpViewSchReqGroupedTemp;

                    // Shading restarts in each group: the 1st, 3rd and so on rows get
                    // RegularRowColor, and the even rows get AlternateRowColor.
                    foreach (var grp in EmpViewSchReqGrouped)
                    {
                        var counter = 0;
                        foreach (var trans in grp.GroupItems)
                        {
                            counter += 1;
                            if (counter % 2 == 1)
                                trans.cRowColor = ((Color)App.MergedDictionary["RegularRowColor"]).ToHex();
                            else
                                trans.cRowColor = ((Color)App.MergedDictionary["AlternateRowColor"]).ToHex();
                        }
                    }
                    var count = 0;
                    count = EmpViewSchReqGrouped.Count;
                    // The list height sent to the view is group count × row height, 65 on phones
                    // and 90 on tablets; 4 groups on a tablet gives 360.
                    var rowHeight = 65;
                    if (Device.Idiom == TargetIdiom.Tablet)
                        rowHeight = 90;
                    MessagingCenter.Send(this, "UpdateDashBoardListView2", count * rowHeight);

                    ObservableCollection<FenteRio.Data.Models.AccrualModel.Accrual> accList = new ObservableCollection<FenteRio.Data.Models.AccrualModel.Accrual>();
                    // The accrual summary is fetched only for a profile with both a positive
                    // employee sequence and a positive access sequence.
                    if (iEmpSeq > 0 && iEmpAccessSeq > 0)
                    {
                        IsBusy = true;
                        var response = await App.Context.GetAccrualSummary<FenteRio.Data.Models.AccrualModel.Accrual>(iEmpSeq, iEmpAccessSeq, false, -1);
                        if (response._errorCode == ErrorCodes.Success)
                        {
                            accList = response.DataList;
                        }
                        else
                        {
                            // On failure accList stays the empty collection created above, so
                            // AccrualList is cleared and HasRecords becomes false.
                            IsBusy = false;
                            DisplayError(response._errorCode);
                        }
                        IsBusy = false;

                        // Here shading uses the zero-based index, so index 0 is regular and index
                        // 1 is alternate, which matches the per-group shading above.
                        for (int i = 0; i < accList.Count; i++)
                        {
                            if (i % 2 == 1)
                                accList[i].cRowColor = ((Color)App.MergedDictionary["AlternateRowColor"]).ToHex();
                            else
                                accList[i].cRowColor = ((Color)App.MergedDictionary["RegularRowColor"]).ToHex();
                        }

                        AccrualList = accList;

                        var count1 = 0;
                        count1 = AccrualList.Count;
                        // Both accrual views are sized at 50 units per accrual row.
                        MessagingCenter.Send(this, "UpdateDashBoardListView1", count1 * 50);
                        MessagingCenter.Send(this, "UpdateDashBoardListView5", count1 * 50);

                        if (AccrualList.Count > 0)
                            HasRecords = true;
                        else
                            HasRecords = false;
                    }
                    else if (ProfileSelected == 0 && EmployeeListLoadTaskCompleted)
                    {
                        AccrualList = new ObservableCollection<Data.Models.AccrualModel.Accrual>();
                        MessagingCenter.Send(this, "noEmployeeLoad");
                    }

                    MessagingCenter.Send(this, "LoadEmpImage2", EmpImageTemp);
                }
            }
            catch (System.Exception ex)
            {
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Marks which requests the user may select, changing each item's IsShowSelect in place,
        /// and always returns the same list it was given. When a status is chosen and it is
        /// Approved or Declined, and IsSelectedRecord is false, nothing is changed.
        /// </summary>
        private async Task<List<TimeOffRequest>> MultiLevelScheduleApprovalCheck(bool IsSelectedRecord, List<TimeOffRequest> reqList)
        {
            if((SelectedStatus == null || (SelectedStatus.ID != (int)ScheduleRequestStatus.Approved && SelectedStatus.ID != (int)ScheduleRequestStatus.Declined)) || IsSelectedRecord)
            {
                //All requests
                IsBusy = true;
                // Fetches the status level ranges for the logged-in user. An error is shown, but
                // the method carries on with whatever DataList came back.
                var statusResponse = await App.Context.GetTimeOffRequestStatuses<Data.Models.TimeOffRequestModel.TimeOffRequestStatus>(new TimeOffRequestStatusFilterType() { iEmpSeq = App.Context.Profile.User.iSeq });
                IsBusy = false;
                if (statusResponse._errorCode != ErrorCodes.Success)
                    DisplayError(statusResponse._errorCode);

                var stsList = statusResponse.DataList;
                List<TimeOffRequest> supRecList = null;

                // supRecList holds ManagerApproved requests whose approver record is not the user.
                // It is built only for selected records or when ManagerApproved is the chosen
                // status, and otherwise stays null.
                if (IsSelectedRecord || (SelectedStatus != null && SelectedStatus.ID == (int)TimeOffRequestStatusCode.ManagerApproved))
                {
                    //Only supervisor requests
                    supRecList = reqList.Where(r => r.iStatus == (int)TimeOffRequestStatusCode.ManagerApproved && r.iApprRecSeq != App.Context.Profile.User.iSeq).ToList();
                }

                foreach (var tor in reqList)
                {
                    //If non selected records, only supevisors(approver) record can be approved (if it matched with login user)
                    if(!IsSelectedRecord)
                    {
                        if (supRecList != null && supRecList.FirstOrDefault(x => x.iSeq == tor.iSeq) != null && App.Context.Profile.Employee.iEmpID == tor.cApproverEmpId && App.Context.Profile.Employee.cEmpDesc == tor.cApproverEmpName)
                        {
                            tor.IsShowSelect = true;
                            continue;
                        }
                        else
                        {
                            tor.IsShowSelect = false;
                            continue;
                        }
                    }

                    //If selected records, only employee listed with in manager reporting can be approved
                    if (tor.iEmpSeq == App.Context.Profile.User.iSeq && !reqList.Any(x => x.iEmpSeq == tor.iEmpSeq && x.iApprRecSeq != App.Context.Profile.User.iSeq && x.cRecType.ToUpper() != "I"))
                    {
                        tor.IsShowSelect = true;
                    }
                    else
                    {
                        //Prevent Approving/rejecting/reopening already approved/rejected/reopened schedules from Superior records
                        if (supRecList != null && supRecList.FirstOrDefault(x => x.iSeq == tor.iSeq) != null)
                        {
                            var minCriteria = statusResponse.DataList.First(x => x.iMinLevel <= tor.iStatus && x.iMaxLevel >= tor.iStatus);
                            // A superior-approved record can be selected only when both the
                            // approver ID and the approver name match the logged-in employee.
                            if ((App.Context.Profile.Employee.iEmpID == tor.cApproverEmpId && App.Context.Profile.Employee.cEmpDesc == tor.cApproverEmpName))
                            {
                                tor.IsShowSelect = true;
                            }
                            else
                            {
                                tor.IsShowSelect = false;
                            }
                        }
                        else
                        {
                            tor.IsShowSelect = false;
                        }
                    }
                }
            }
            return reqList;
        }
        #endregion
    }
}
