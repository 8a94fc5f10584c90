/*
 * Loads the dashboard's time-off data, plus the helpers it uses. LoadDashBoardPTO takes one of two
 * paths. With ProfileSelected 0 (the lead or approver view) it fetches requests for a calendar
 * window, filters them by status or by the multi-level approval check, and resets the calendar
 * selection. Otherwise it fetches the employee's own requests, groups them by day with upcoming
 * days before past ones, and also loads the accrual summary. Both paths push their results to the
 * views through MessagingCenter. MultiLevelScheduleApprovalCheck narrows a request list by the
 * approval flag of its extension records, chosen by SelectedStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUI.ViewModels;
using FenteRio.Data.Models.AccrualModel;
using FenteRio.Models.HomeModel;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;
using CommonUI.Controls.RensaLio;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using FenteRio.DataAccess.Helpers;
using System.Runtime.CompilerServices;
using Grouping = FenteRio.DataAccess.Helpers.Grouping<string, FenteRio.Data.Models.TimeOffRequestModel.TimeOffRequest>;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        #region functions
        /// <summary>
        /// Converts to UTC and counts milliseconds since 1970-01-01. The +0.5 before the cast
        /// rounds to the nearest millisecond for positive spans, so 1.6 ms becomes 2.
        /// </summary>
        long GetTime(DateTime inputDateTime)
        {
            var startTime = new DateTime(1970, 01, 01);
            return (long)((inputDateTime.ToUniversalTime() - startTime).TotalMilliseconds + 0.5);
        }
        /// <summary>
        /// Adds the milliseconds to an epoch whose Kind is Unspecified, so the result is not
        /// converted back to local time.
        /// </summary>
        DateTime GetTimeFromMSec(long inputMSec)
        {
            var startTime = new DateTime(1970, 01, 01);
            return startTime.AddMilliseconds(inputMSec);
        }
        /// <summary>
        /// Returns the elapsed time from punchin to punchout (or to now if there is no punchout) as
        /// decimal hours, built from whole hours, minutes and seconds.
        /// </summary>
        decimal getApproachMealTime(DateTime? punchin, DateTime? punchout)
        {
            DateTime now = DateTime.Now;
            decimal time = 0;
            decimal minutes = 0;
            decimal seconds = 0;
            decimal hours = 0;

            try
            {
                if (punchout != null)
                {
                    // punchin is required. A null punchin throws on .Value, which lands in the
                    // catch, shows the error and returns 0 because no component was assigned yet.
                    time = (decimal)(punchout.Value - punchin.Value).TotalMilliseconds;
                }
                else
                {
                    time = (decimal)(now - punchin.Value).TotalMilliseconds;
                }

                // Each component is floored after the modulo and clamped at 0, so a punchout
                // before punchin gives 0 rather than a negative value. Hours wrap at 24, so a
                // 25-hour span counts as 1 hour.
                seconds = Math.Floor((time / 1000) % 60) < 0 ? 0 : Math.Floor((time / 1000) % 60);
                minutes = Math.Floor((time / 1000 / 60) % 60) < 0 ? 0 : Math.Floor((time / 1000 / 60) % 60);
                hours = Math.Floor((time / (1000 * 60 * 60)) % 24) < 0 ? 0 : Math.Floor((time / (1000 * 60 * 60)) % 24);
                // Example: 5,445,000 ms gives 45 s, 30 min and 1 h, which yields 1 + 0.5 + 0.0125
                // = 1.5125.
                return hours + minutes / 60 + seconds / 3600;
            }
            catch (Exception ex)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            return hours + minutes / 60 + seconds / 3600;
        }

        protected override async Task LoadDashBoardPTO(int ProfileSelected)
        {
            #region PTO Data Fetch
            try
            {
                int IEMPSEQ = 0, EmpAccessSeq = 0;
                DashBoardPageDotBackgroundColor = "#FFFFFF";

                // Profile 0 is the lead view, which shows requests across employees for the
                // signed-in user. Every other value takes the employee branch below.
                if (ProfileSelected == 0)//PTO lead user.
                {
                    IsBusy = true;
                    // The function key enables the PTO action only when the approve-time-off key
                    // is present in MenuItems3.
                    if (MenuItems3.Where(x => x.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.APPROVE_REQUEST_TIMEOFF).FirstOrDefault() != null)
                    {
                        IsPTOFunckeyEnabled = true;
                    }
                    else
                    {
                        IsPTOFunckeyEnabled = false;
                    }
                    if (startDateCal != DateTime.MinValue)
                    {
                        var startOfWeek = DayOfWeek.Sunday;
                        var startDate = startDateCal;
                        var passedFirstDay = startDate.Day == 1;
                        // Steps back until day 1 of the month has been passed and the date is a
                        // Sunday. If the 1st is a Wednesday, the loop stops three days before it.
                        // Together with AddDays(41), this requests a 42-day, six-week calendar
                        // grid.
                        while (!passedFirstDay || startDate.DayOfWeek != startOfWeek)
                        {
                            startDate = startDate.AddDays(-1);
                            passedFirstDay |= startDate.Day == 1;
                        }
                        IsBusy = true;
                        // The employee filter is left null and the user's iSeq is passed, so
                        // requests are fetched by approver rather than by employee.
                        var tempResponse = await App.Context.GetTimeOffRequests<Data.Models.TimeOffRequestModel.TimeOffRequest>(startDate, startDate.AddDays(41), default(int?), true, App.Context.Profile.User.iSeq);
                        if (tempResponse._errorCode == Data.Enumerations.ErrorCodes.NOERROR)
                        {
                            _reqList = tempResponse.DataList;
                        }
                        else
                        {
                            IsBusy = false;
                            // On error the list is replaced with an empty one, so the ToList below
                            // still works and the calendar is cleared.
                            _reqList = new ObservableCollection<Data.Models.TimeOffRequestModel.TimeOffRequest>();
                            DisplayError(tempResponse._errorCode);
                        }
                    }
                    else
                    {
                        // With no calendar date chosen, the view's own start and end dates bound
                        // the request.
                        var tempResponse = await App.Context.GetTimeOffRequests<Data.Models.TimeOffRequestModel.TimeOffRequest>(ViewPTOStartDate, ViewPTOEndDate, default(int?), true, App.Context.Profile.User.iSeq);
                        if (tempResponse._errorCode == Data.Enumerations.ErrorCodes.NOERROR)
                        {
                            _reqList = tempResponse.DataList;
                        }
                        else
                        {
                            IsBusy = false;
                            _reqList = new ObservableCollection<Data.Models.TimeOffRequestModel.TimeOffRequest>();
                            DisplayError(tempResponse._errorCode);
                        }
                    }
                    IsBusy = false;
                    // The filters below work on this copy, leaving _reqList whole for the calendar
                    // message. The items themselves are shared, so IsShowSelect is set on the
                    // calendar's objects too.
                    var reqList = _reqList.ToList();
                    foreach (var item in reqList)
                    {
                        item.IsShowSelect = true;
                    }
                    if (SelectedStatus != null)
                    {
                        // Canceled, CancelPending and ModifyPending bypass the multi-level check
                        // and fall to the plain status filter. Any other status goes through the
                        // check when multi-level approval is on.
                        if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)Data.Enumerations.ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)Data.Enumerations.ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)Data.Enumerations.ScheduleRequestStatus.ModifyPending)
                        {
                            // IsSelectedRecord false makes the check include today's requests and
                            // filter by extension records rather than by iStatus.
                            reqList = await MultiLevelScheduleApprovalCheck(false, reqList);
                        }
                        else
                        {
                            if (SelectedStatus.ID != (int)Data.Enumerations.ScheduleRequestStatus.All)//"All" option
                                reqList = reqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                        }
                    }
                    else if (IsEnableMultiLevelScheduleApproval)
                    {
                        // With no status chosen, the check reaches its final branch and keeps only
                        // requests that have an extension record.
                        reqList = await MultiLevelScheduleApprovalCheck(false, reqList);
                    }
                    else
                    {
                        // With no status and no multi-level approval, only Pending requests are
                        // shown.
                        reqList = reqList.Where(r => r.iStatus == (int)Data.Enumerations.ScheduleRequestStatus.Pending).ToList();//Approval Needed
                    }
                    // Clears any previous day selection before the filtered list is published, so
                    // a stale selection does not survive the reload.
                    SelectedDateString = "0 Day Selected";
                    SelectedScheduleList = new List<SingleDateSchedule>();
                    SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>();
                    MessagingCenter.Send(this, "RefreshScheduleList");
                    FilteredReqList = reqList;
                    fstartDate = DateTime.Today.AddMonths(-1);
                    fendDate = DateTime.Today.AddMonths(1);
                    SelectedDateDict = new Dictionary<string, bool>();
                    // The calendar receives the unfiltered _reqList, while the list view gets
                    // FilteredReqList.
                    MessagingCenter.Send(this, "RefreshCalendar", _reqList);
                    IsBusy = false;
                }
                else
                {
                    #region populate data into Employee PTO details View
                    if (MenuItems2.Where(x => x.FunctionKeyObject.nCode == (int)Data.Enumerations.FunctionKeyCode.REQUEST_TIMEOFF).FirstOrDefault() != null)
                    {
                        IsPTOFunckeyEnabled = true;
                    }
                    else
                    {
                        IsPTOFunckeyEnabled = false;
                    }
                    // These sequences also gate the accrual load further down. If either is 0 or
                    // less, the accrual section is skipped.
                    IEMPSEQ = App.Context.Profile.Employee.iSeq;
                    EmpAccessSeq = App.Context.Profile.Employee.iAccessSeq;
                    var todayDateTime = DateTime.Today;
                    var startDate1 = new DateTime(todayDateTime.Year - 1, todayDateTime.Month, 1);//To make sure last 5 records slip in the range.
                    var endDate1 = new DateTime(todayDateTime.Year + 3, 1, 1);//To makesure upcoming records slips into the range.

                    IsBusy = true;
                    // Here the employee iSeq is passed and the user argument is 0, the reverse of
                    // the lead query.
                    var tempResponse = await App.Context.GetTimeOffRequests<Data.Models.TimeOffRequestModel.TimeOffRequest>(startDate1, endDate1, App.Context.Profile.Employee.iSeq, true, 0);
                    IsBusy = false;
                    if (tempResponse._errorCode == Data.Enumerations.ErrorCodes.NOERROR)
                    {
                        _EmpViewSchReqList = tempResponse.DataList;
                    }
                    else
                    {
                        _EmpViewSchReqList = new ObservableCollection<Data.Models.TimeOffRequestModel.TimeOffRequest>();
                        DisplayError(tempResponse._errorCode);
                    }
                    var reqList = _EmpViewSchReqList.ToList().OrderBy(r => r.dWorkDate).ThenBy(r => r.dRequestedDate).ToList();
                    DateTime upcomingFirstDate = DateTime.MinValue;
                    DateTime previousFirstDate = DateTime.MinValue;
                    // upcomingFirstDate is the earliest work date on or after today, and
                    // previousFirstDate is the latest one before today. Each stays MinValue when
                    // it has no match.
                    var upcoming = reqList.Where(x => x.dWorkDate >= DateTime.Today).OrderBy(x => x.dWorkDate).ToList();
                    if (upcoming.Count > 0)
                        upcomingFirstDate = upcoming[0].dWorkDate;
                    var previous = reqList.Where(x => x.dWorkDate < DateTime.Today).OrderByDescending(x => x.dWorkDate).ToList();
                    if (previous.Count > 0)
                        previousFirstDate = previous[0].dWorkDate;
                    // Groups by the date of tStartTime, which throws if it is null; the outer
                    // catch then handles it. A header reads like "Monday, 03/04/2024". It gains
                    // "||1" or "||0" only when the group date equals the first upcoming or first
                    // previous work date exactly.
                    var grouped = reqList.OrderBy(s => s.dWorkDate).ThenBy(s => s.dRequestedDate).GroupBy(s => s.tStartTime.Value.Date, grp => new { Req = grp, grp.dRequestedDate }).Select(grp =>
                                new Grouping(grp.Key.DayOfWeek + ", " + grp.Key.ToString("MM/dd/yyyy") + (grp.Key == upcomingFirstDate ? "||1" : "") + (grp.Key == previousFirstDate ? "||0" : ""), grp.Select(x => x.Req)));//so the property name is weird, but I am using tStartTime to group the RequestDate by..
                    EmpViewSchReqGrouped = new ObservableCollection<Grouping>(grouped);
                    EmpViewSchReqGroupedTemp = new ObservableCollection<Grouping>();
                    // Groups with any upcoming work date are added first, in ascending date order.
                    foreach (var temp in EmpViewSchReqGrouped.Where(o => o.Any(p => p.dWorkDate >= DateTime.Today)))
                    {
                        foreach (var item in temp)
                        {
                            item.IsToday = false;
                            item.IsTodayLastRecord = false;
                        }
                        EmpViewSchReqGroupedTemp.Add(temp);
                    }
                    var grouped1 = EmpViewSchReqGrouped.Where(o => o.Any(p => p.dWorkDate < DateTime.Today)).ToList();
                    // Groups with any past work date are then added in reverse, so the most recent
                    // past day comes first. A group holding both past and upcoming items is added
                    // in both passes.
                    for (int i = grouped1.Count - 1; i >= 0; --i)
                    {

                        foreach (var item in grouped1[i])
                        {
                            item.IsToday = false;
                            item.IsTodayLastRecord = false;
                        }
                        EmpViewSchReqGroupedTemp.Add(grouped1[i]);
                    }
                    EmpViewSchReqGrouped = new ObservableCollection<Grouping>();
                    EmpViewSchReqGrouped = EmpViewSchReqGroupedTemp;

                    // The count restarts for each group, so every group's first row is white and
                    // its rows then alternate.
                    foreach (var groupItem in EmpViewSchReqGrouped)
                    {
                        var count = 0;
                        foreach (var add in groupItem.GroupItems)
                        {
                            count++;
                            if (count % 2 == 1)
                            {
                                add.cRowColor = "#FFFFFF";
                            }
                            else
                            {
                                add.cRowColor = "#E1E1FE";
                            }
                        }
                    }
                    var PTODetails = 0;
                    PTODetails = EmpViewSchReqGrouped.Count;
                    // The height sent to the view is the number of groups times the row height,
                    // for example 4 groups × 65 = 260 on a phone.
                    var listHeight = 65;//65 for phone, 90 for tablet;
                    if (Device.Idiom == TargetIdiom.Tablet)
                    {
                        listHeight = 90;
                    }
                    MessagingCenter.Send(this, "UpdateDashBoardListView2", PTODetails * listHeight);
                    #endregion
                    #region populate data into Accrual details View
                    ObservableCollection<Accrual> accList = new ObservableCollection<Accrual>();
                    // When this guard fails, AccrualList and HasRecords keep their previous
                    // values.
                    if (IEMPSEQ > 0 && EmpAccessSeq > 0)
                    {
                        IsBusy = true;
                        var tempResponse2 = await App.Context.GetAccrualSummary<Accrual>(IEMPSEQ, EmpAccessSeq, false, -1);
                        if (tempResponse2._errorCode == Data.Enumerations.ErrorCodes.NOERROR)
                        {
                            accList = tempResponse2.DataList;
                        }
                        else
                        {
                            IsBusy = false;
                            DisplayError(tempResponse2._errorCode);
                        }

                        IsBusy = false;
                        // Here indexing starts at 0, so even rows use RegularRowColor and odd rows
                        // use AlternateRowColor, both read from the merged resource dictionary.
                        for (int i = 0; i < accList.Count; ++i)
                        {
                            if (i % 2 == 1)
                            {
                                accList[i].cRowColor = ((Color)CommonUI.App.MergedDictionary["AlternateRowColor"]).ToHex();
                            }
                            else
                            {
                                accList[i].cRowColor = ((Color)CommonUI.App.MergedDictionary["RegularRowColor"]).ToHex();
                            }
                        }
                        AccrualList = accList;

                        var AccrualDetails = 0;
                        AccrualDetails = AccrualList.Count;
                        // The same height of 50 per accrual row is sent to two views.
                        MessagingCenter.Send(this, "UpdateDashBoardListView1", AccrualDetails * 50);//Kind of hard coded the EmpPTOTitle & the height as 50
                        MessagingCenter.Send(this, "UpdateDashBoardListView5", AccrualDetails * 50);

                        if (AccrualList.Count > 0)
                        {
                            HasRecords = true;
                        }
                        else
                        {
                            HasRecords = false;
                        }
                    }
                    #endregion
                    MessagingCenter.Send(this, "LoadEmpImage2", EmpImageTemp);
                }
            }
            catch (Exception ex)
            {
                // Clears the busy flag, since an exception may skip every other reset above.
                IsBusy = false;
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
            #endregion
        }
        /// <summary>
        /// With IsSelectedRecord true it needs SelectedStatus to be non-null. From the manager load it is called with
        /// IsSelectedRecord false, so today's requests are included in the extension lookup.
        /// </summary>
        async Task<List<Data.Models.TimeOffRequestModel.TimeOffRequest>> MultiLevelScheduleApprovalCheck(bool IsSelectedRecord, List<Data.Models.TimeOffRequestModel.TimeOffRequest> reqList)
        {
            // The flag is inverted, so today's requests are included only when IsSelectedRecord is
            // false. The result is materialized once, and the three queries below filter that list
            // lazily.
            var dtSchReq = (await Helpers.ScheduleRequestApprovalUtil.GetScheduleRequestExt(reqList, todayRequests: IsSelectedRecord ? false : true)).ToList();
            // Flag 0 feeds Canceled, 1 feeds CancelPending and -1 feeds ModifyPending.
            var dtSchReq1 = dtSchReq.Where(i => i._SchRequestApprovalFlag == 0);
            var dtSchReq2 = dtSchReq.Where(i => i._SchRequestApprovalFlag == 1);
            var dtSchReq3 = dtSchReq.Where(i => i._SchRequestApprovalFlag == -1);

            if (SelectedStatus?.ID == (int)Data.Enumerations.ScheduleRequestStatus.Canceled)
            {
                reqList = dtSchReq1.ToList();
            }
            else if (SelectedStatus?.ID == (int)Data.Enumerations.ScheduleRequestStatus.CancelPending)
            {
                // For CancelPending, a selected record is filtered by its own iStatus, while the
                // list view uses the flag-1 extension records.
                if (IsSelectedRecord)
                    reqList = reqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                else
                    reqList = dtSchReq2.ToList();
            }
            else if (SelectedStatus?.ID == (int)Data.Enumerations.ScheduleRequestStatus.ModifyPending)
            {
                reqList = dtSchReq3.ToList();
            }
            else
            {
                if (IsSelectedRecord)
                {
                    reqList = reqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                }
                else if (SelectedStatus?.ID == (int)Data.Enumerations.ScheduleRequestStatus.All)//"All" option
                {
                    // "All" returns the extension records themselves rather than the input
                    // objects.
                    reqList = dtSchReq.ToList();
                }
                else
                {
                    // Keeps the input requests whose iSeq matches any extension record, preserving
                    // the input objects and their order.
                    reqList = reqList.Where(r => dtSchReq.Any(s => s.iSeq == r.iSeq)).ToList();
                }
            }
            return reqList;
        }
        #endregion
    }
}
