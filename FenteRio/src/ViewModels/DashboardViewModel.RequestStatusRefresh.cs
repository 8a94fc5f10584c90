/*
 * Reloads the supervisor's queued time-off requests after the status filter changes, filters them
 * by the selected status, and rebuilds the grouped list for the calendar dates the user has
 * picked. The method fetches one window for the calendar grid and a second, narrower window
 * spanning the picked dates, and filters both the same way. It finishes by posting two
 * MessagingCenter messages so the calendar and schedule list views redraw. SetItemsSelected then
 * works on the groups this method builds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using CommonUI;
using CommonUI.Controls.RensaLio;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess.Helpers;
using Xamarin.Forms;

namespace FenteRio.ViewModels
{
	public partial class DashboardViewModel : CommonUI.ViewModels.BaseViewModel
	{
        /// <summary>
        /// Being async void, callers cannot await it; the two messages sent at the end are the only
        /// sign that the refresh has finished.
        /// </summary>
        protected virtual async void refreshAfterStatus() 
        {
            DataResponseList<TimeOffRequest> qReqListResp;

            if (this.startDateCal == DateTime.MinValue)
            {
                // When no range has been set yet, the calendar stays on the month it shows (this
                // month, as RefreshCalendar draws it).
                this.startDateCal = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            }

            // Determine what day is the start of the calendar
            var startDayOfWeek = DayOfWeek.Sunday;
            var startCalendar = startDateCal;
            // Walks back to the Sunday on or before the first of startDateCal's month. For
            // example, if the 1st falls on a Wednesday, firstDay is already true and the loop
            // steps back three days. If startDateCal is the 15th, it steps back past the 1st and
            // keeps going until it reaches a Sunday. If the 1st is a Sunday, the loop does not
            // run.
            var firstDay = startCalendar.Day == 1;
            while (!firstDay || startCalendar.DayOfWeek != startDayOfWeek)
            {
                startCalendar = startCalendar.AddDays(-1);
                firstDay = firstDay || startCalendar.Day == 1;
            }

            IsBusy = true;
            // From startCalendar to startCalendar plus 41 days is 42 days, six rows of seven,
            // which is the span of the calendar grid.
            qReqListResp = await App.Context.GetTimeOffRequests<TimeOffRequest>(
                                                                                    pStartDate: startCalendar,
                                                                                    pEndDate: startCalendar.AddDays(41),
                                                                                    pQueue: true,
                                                                                    pSupervisorISeq: App.Context.Profile.User.iSeq
                                                                               );

            // On failure the list becomes empty rather than null, so the ToList and the calendar
            // message below still run. IsBusy is cleared on both paths.
            if (qReqListResp._errorCode == ErrorCodes.Success)
            {
                _reqList = qReqListResp.DataList;
            }
            else
            {
                IsBusy = false;
                _reqList = new ObservableCollection<TimeOffRequest>();
                DisplayError(qReqListResp._errorCode);
            }
            IsBusy = false;

            // Filtering works on a copy of the list, so _reqList stays unfiltered for the calendar
            // message at the end. The items are shared, though, so setting IsShowSelect also marks
            // the items held in _reqList.
            var temReqList = _reqList.ToList<TimeOffRequest>();

            foreach (var item in temReqList)
            {
                item.IsShowSelect = true;
            }

            // With a selected status and multi-level approval on, every status except Canceled,
            // CancelPending and ModifyPending goes through MultiLevelScheduleApprovalCheck.
            // Otherwise, All keeps every request and any other status keeps only exact iStatus
            // matches. With no status selected, the list goes through the multi-level check if it
            // is enabled, or else keeps only Pending requests.
            if (SelectedStatus != null)
            {
                if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
                {
                    temReqList = await MultiLevelScheduleApprovalCheck(false, temReqList);
                }
                else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
                {
                    temReqList = temReqList.Where(r => r.iStatus == SelectedStatus.ID).ToList<TimeOffRequest>();
                }
            }
            else if (IsEnableMultiLevelScheduleApproval)
            {
                temReqList = await MultiLevelScheduleApprovalCheck(false, temReqList);
            }
            else
            {
                temReqList = temReqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList<TimeOffRequest>();
            }

            FilteredReqList = temReqList;

            // Get list of all schedules for dates where calendar indicated it displayed schedule
            if (SelectedScheduleGrouped.Count > 0)
            {
                // The groups are built in ascending date order at the end of this method, so the
                // first and last keys give the earliest and latest picked dates.
                string startDate = SelectedScheduleGrouped[0].Key;
                string endDate = SelectedScheduleGrouped[SelectedScheduleGrouped.Count - 1].Key;

                IsBusy = true;
                ObservableCollection<TimeOffRequest> qSchedListResp = new ObservableCollection<TimeOffRequest>();
                var qSchedListRespData = await App.Context.GetTimeOffRequests<TimeOffRequest>(
                                                                                                pStartDate: ParseScheduleGroupKeyDate(startDate),
                                                                                                pEndDate: ParseScheduleGroupKeyDate(endDate),
                                                                                                pQueue: true,
                                                                                                pSupervisorISeq: App.Context.Profile.User.iSeq
                                                                                             );

                if (qSchedListRespData._errorCode == ErrorCodes.Success)
                {
                    qSchedListResp = qSchedListRespData.DataList;
                }
                else
                {
                    IsBusy = false;
                    qSchedListResp = new ObservableCollection<TimeOffRequest>();
                    DisplayError(qSchedListRespData._errorCode);
                }
                // The same status filtering as for the calendar list, applied to this second
                // fetch.
                var temSchedList = qSchedListResp.ToList<TimeOffRequest>();

                foreach (var item in temSchedList)
                {
                    item.IsShowSelect = true;
                }

                if (SelectedStatus != null)
                {
                    if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
                    {
                        temSchedList = await MultiLevelScheduleApprovalCheck(false, temSchedList);
                    }
                    else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
                    {
                        temSchedList = temSchedList.Where(r => r.iStatus == SelectedStatus.ID).ToList<TimeOffRequest>();
                    }
                }
                else if (IsEnableMultiLevelScheduleApproval)
                {
                    temSchedList = await MultiLevelScheduleApprovalCheck(false, temSchedList);
                }
                else
                {
                    temSchedList = temSchedList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList<TimeOffRequest>();
                }

                #region "Schedule List"
                IsBusy = false;
                // The collections are replaced before rebuilding, so nothing from the previous
                // refresh carries over.
                SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>();
                List<SingleDateSchedule> notFilteredDateList = new List<SingleDateSchedule>();
                SelectedScheduleList = new List<SingleDateSchedule>();
                List<string> dateKeyList = new List<string>();
                foreach (var SelectedDateDictItem in SelectedDateDict)
                {
                    if (SelectedDateDictItem.Value)
                    {
                        // SelectedDateDict keys use the MM/dd/yy form, so work dates are formatted
                        // the same way to match. A true value marks a picked date.
                        var listOfDateListItems = temSchedList.Where(x => x.dWorkDate.ToString("MM/dd/yy") == SelectedDateDictItem.Key).ToList();
                        if (listOfDateListItems.Count > 0)
                        {
                            foreach (var singleScheduleItem in listOfDateListItems)
                            {
                                SingleDateSchedule singleSchedule = new SingleDateSchedule();
                                singleSchedule.iScheduleSeq = singleScheduleItem.iScheduleSeq;
                                singleSchedule.IsShowSelect = singleScheduleItem.IsShowSelect;
                                singleSchedule.IsSelected = false;
                                singleSchedule.iStatus = singleScheduleItem.iStatus;
                                singleSchedule.cLevelCaption = singleScheduleItem.cLevelCaption;
                                singleSchedule.cEmployeeFullName = singleScheduleItem.cEmployeeFullName;
                                // Joins the pay code and hours, for example a pay code, then ", 8
                                // Hours". The From–To time range is added only when both times are
                                // present.
                                singleSchedule.ScheduleDetail = singleScheduleItem.cPaycode + ", " + singleScheduleItem.nHoursRequested + " Hours" +
                                    ((singleScheduleItem.tStartTime != null && singleScheduleItem.tEndTime != null) ? (", From " + ((DateTime)singleScheduleItem.tStartTime).ToString("hh:mm tt") + " - " + ((DateTime)singleScheduleItem.tEndTime).ToString("hh:mm tt")) : "");
                                singleSchedule.dWorkDate = singleScheduleItem.dWorkDate;
                                singleSchedule.cRowColor = "#FFFFFF";
                                singleSchedule.IsHighLight = false;
                                // The colored note icon shows when either comment has non-blank
                                // text. A null comment counts as having no text.
                                // The image path prefix differs per platform.
                                singleSchedule.NoteIcon = !string.IsNullOrWhiteSpace(singleScheduleItem.cEmployeeComment) || !string.IsNullOrWhiteSpace(singleScheduleItem.cSupervisorComment) ? Device.OnPlatform("", "Drawable/", "Assets/") + "noteIcon.png" : Device.OnPlatform("", "Drawable/", "Assets/") + "noteIcon_bw.png";
                                singleSchedule.cEmployeeComment = singleScheduleItem.cEmployeeComment;
                                singleSchedule.cSupervisorComment = singleScheduleItem.cSupervisorComment;
                                notFilteredDateList.Add(singleSchedule);
                                SelectedScheduleList.Add(singleSchedule);
                            }
                        }
                        else
                        {
                            // Picked dates with no remaining requests are collected here. They are
                            // unpicked after the loop, so the dictionary is not changed while it
                            // is being enumerated.
                            dateKeyList.Add(SelectedDateDictItem.Key);
                        }
                    }
                }

                foreach (var itemKey in dateKeyList)
                {
                    if (SelectedDateDict.ContainsKey(itemKey))
                    {
                        SelectedDateDict[itemKey] = false;
                    }
                }
                // Groups requests by work date in ascending order. Each key is the weekday name, a
                // comma and space, then the MM/dd/yy date. This is the key form read back at the
                // start of this block on the next refresh.
                var filteredGrouped = notFilteredDateList.OrderBy(s => s.dWorkDate).GroupBy(s => s.dWorkDate).Select(DateGrp => new Grouping<string, SingleDateSchedule>(DateGrp.Key.DayOfWeek.ToString() + ", " + DateGrp.Key.ToString("MM/dd/yy"), DateGrp));
                SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>(filteredGrouped);
                #endregion
            }
            // The calendar gets the unfiltered _reqList. Both messages are sent even when no dates
            // were picked and the schedule block was skipped.
            MessagingCenter.Send<DashboardViewModel, ObservableCollection<TimeOffRequest>>(this, "RefreshCalendar", _reqList);
            MessagingCenter.Send<DashboardViewModel>(this, "RefreshScheduleList");
        }

        /// <summary>
        /// Sets IsSelected to pSelected on every item in every group of SelectedScheduleGrouped.
        /// Any exception shows the generic unexpected-error message and is passed to PostError
        /// instead of propagating.
        /// </summary>
        private void SetItemsSelected(bool pSelected)
        {
            try
            {
                foreach (var schedGrp in SelectedScheduleGrouped)
                {
                    foreach (var schedItem in schedGrp.GroupItems)
                    {
                        schedItem.IsSelected = pSelected;
                    }
                }
            }
            catch (Exception lpError)
            {
                DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                PostError(lpError);
            }
        }
    }
}
