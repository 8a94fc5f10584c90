/*
 * Loads the signed-in user's time-off requests for a six-week calendar window, filters them by the
 * chosen status, and rebuilds the per-date schedule groups for the dates the user has selected.
 * refreshAfterStatus fetches and filters the calendar data first. When groups are already shown,
 * it fetches the span those groups cover, builds SingleDateSchedule rows for each selected date,
 * and turns off dates that have no requests. It ends by sending "RefreshCalendar" and
 * "RefreshScheduleList" through MessagingCenter. SetItemsSelected sets the selection flag on every
 * row in the current groups.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Input;
using System.Collections.ObjectModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Acr.UserDialogs;
using CommonUI.Controls.RensaLio;
using CommonUI.ViewModels;

using FenteRio.Data.Models;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess.Helpers;

using TimeOffRequestModel = FenteRio.Data.Models.TimeOffRequestModel;

using Newtonsoft.Json;

namespace FenteRio.ViewModels
{
	public partial class MenuMDViewModel : DashboardViewModel
	{
		protected override async void refreshAfterStatus()
		{
			// With no start date set, the window starts on the first of the previous month, so
			// from the 15th of a month it starts on the 1st of the month before.
			if (startDateCal == DateTime.MinValue) { startDateCal = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1); }
			DayOfWeek firstDay = DayOfWeek.Sunday;
			DateTime mCalMinDate = startDateCal;
			bool passedFirstDay = mCalMinDate.Day == 1;
			// Steps back until a 1st has been passed and the day is a Sunday. From a 10th, it goes
			// back past the 1st to the Sunday on or before it. If startDateCal is a 1st that falls
			// on a Sunday, the loop does not run.
			while (!passedFirstDay || mCalMinDate.DayOfWeek != firstDay)
			{
				mCalMinDate = mCalMinDate.AddDays(-1);
				passedFirstDay |= mCalMinDate.Day == 1;
			}
			IsBusy = true;
			
			// Adding 41 days gives 42 days counting both ends, which covers six full weeks of the
			// calendar grid.
			var tempReqList = await App.Context.GetTimeOffRequests<TimeOffRequestModel.TimeOffRequest>(mCalMinDate, mCalMinDate.AddDays(41), null, true, App.Context.Profile.User.iSeq);
			if (tempReqList._errorCode == ErrorCodes.OK)
			{
				_reqList = tempReqList.DataList;
			}
			else
			{
				// On failure the list is replaced with an empty one, so the filtering and messages
				// below still run and the calendar is cleared.
				IsBusy = false;
				_reqList = new ObservableCollection<TimeOffRequestModel.TimeOffRequest>();
				DisplayError(tempReqList._errorCode);
			}
			IsBusy = false;
			var tmpList = _reqList.ToList<TimeOffRequestModel.TimeOffRequest>();
			foreach (TimeOffRequestModel.TimeOffRequest item in tmpList)
			{
				// Every request is marked selectable before filtering, so rows built from it later
				// show a selection box.
				item.IsShowSelect = true;
			}
			if (SelectedStatus != null)
			{
				// The multi-level approval check is skipped for the canceled, cancel-pending and
				// modify-pending statuses, which use a plain status match instead. "All" keeps
				// every request.
				if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
					tmpList = await MultiLevelScheduleApprovalCheck(false, tmpList);
				else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
					tmpList = tmpList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
			}
			else
			{
				// With no status chosen, only pending requests are kept, unless multi-level
				// approval is on.
				if (IsEnableMultiLevelScheduleApproval)
					tmpList = await MultiLevelScheduleApprovalCheck(false, tmpList);
				else
					tmpList = tmpList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
			}
			FilteredReqList = tmpList;
			if (SelectedScheduleGrouped.Count > 0)
			{
				// Keys have the form built below, "DayOfWeek, MM/dd/yy", and groups are in date
				// order. The first and last keys therefore bound the date range to fetch.
				string StartDate = SelectedScheduleGrouped[0].Key;
				string EndDate = SelectedScheduleGrouped[SelectedScheduleGrouped.Count - 1].Key;
				IsBusy = true;
				ObservableCollection<TimeOffRequestModel.TimeOffRequest> filterReqList = new ObservableCollection<TimeOffRequestModel.TimeOffRequest>();
				// Group keys end with the date in "MM/dd/yy" form; only that part is parsed.
				var tempFilterReqList = await App.Context.GetTimeOffRequests<TimeOffRequestModel.TimeOffRequest>(ParseScheduleGroupKeyDate(StartDate), ParseScheduleGroupKeyDate(EndDate), null, true, App.Context.Profile.User.iSeq);
				if (tempFilterReqList._errorCode == ErrorCodes.OK)
				{
					filterReqList = tempFilterReqList.DataList;
				}
				else
				{
					IsBusy = false;
					filterReqList = new ObservableCollection<TimeOffRequestModel.TimeOffRequest>();
					DisplayError(tempFilterReqList._errorCode);
				}
				List<TimeOffRequestModel.TimeOffRequest> tmpfilterReqList = filterReqList.ToList<TimeOffRequestModel.TimeOffRequest>();
				foreach (TimeOffRequestModel.TimeOffRequest item in tmpfilterReqList)
				{
					item.IsShowSelect = true;
				}
				if (SelectedStatus != null)
				{
					if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
						tmpfilterReqList = await MultiLevelScheduleApprovalCheck(false, tmpfilterReqList);
					else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
						tmpfilterReqList = tmpfilterReqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
				}
				else
				{
					if (IsEnableMultiLevelScheduleApproval)
						tmpfilterReqList = await MultiLevelScheduleApprovalCheck(false, tmpfilterReqList);
					else
						tmpfilterReqList = tmpfilterReqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
				}
				IsBusy = false;

				// The groups and the flat row list are rebuilt from scratch, so rows from the
				// previous refresh are dropped.
				SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>();
				List<SingleDateSchedule> DateGroupList = new List<SingleDateSchedule>();
				SelectedScheduleList = new List<SingleDateSchedule>();
				List<string> UnschDateList = new List<string>();
				foreach (var SelectedDateDictItem in SelectedDateDict)
				{
					if (SelectedDateDictItem.Value == true)
					{
						// Matching is done on the work date formatted as "MM/dd/yy", the same
						// format as the SelectedDateDict keys.
						var SchDateFilter = tmpfilterReqList.Where(x => x.dWorkDate.ToString("MM/dd/yy") == SelectedDateDictItem.Key).ToList();
						if (SchDateFilter.Count > 0)
						{
							foreach (var Item in SchDateFilter)
							{
								SingleDateSchedule SchItem = new SingleDateSchedule
								{
									iScheduleSeq = Item.iScheduleSeq,
									IsShowSelect = Item.IsShowSelect,
									IsSelected = false,
									iStatus = Item.iStatus,
									cLevelCaption = Item.cLevelCaption,
									cEmployeeFullName = Item.cEmployeeFullName,
									ScheduleDetail = Item.cPaycode + ", " + Item.nHoursRequested.ToString() + " Hours" +
										(Item.tStartTime.HasValue && Item.tEndTime.HasValue ? ", From " + Item.tStartTime.Value.ToString("hh:mm tt") + " - " + Item.tEndTime.Value.ToString("hh:mm tt") : ""),
									dWorkDate = Item.dWorkDate,
									cRowColor = "#FFFFFF",
									IsHighLight = false,
									NoteIcon = (!string.IsNullOrWhiteSpace(Item.cEmployeeComment) || !string.IsNullOrWhiteSpace(Item.cSupervisorComment)) ? Device.OnPlatform<string>("", "Drawable/", "Assets/") + "noteIcon.png"
																											: Device.OnPlatform<string>("", "Drawable/", "Assets/") + "noteIcon_bw.png",
									cEmployeeComment = Item.cEmployeeComment,
									cSupervisorComment = Item.cSupervisorComment
								};
								DateGroupList.Add(SchItem);
								SelectedScheduleList.Add(SchItem);
							}
						}
						else
						{
							// Empty dates are only collected here. They are turned off after the
							// loop, because changing SelectedDateDict while enumerating it would
							// throw.
							UnschDateList.Add(SelectedDateDictItem.Key);
						}
					}
				}

				foreach (string DateStr in UnschDateList)
				{
					if (SelectedDateDict.ContainsKey(DateStr)) { SelectedDateDict[DateStr] = false; }
				}

				// Rows are ordered and grouped by work date. Each key is the weekday name plus the
				// date, for example "Monday, 03/04/24".
				var SelectedScheduleGroupedList = DateGroupList.OrderBy(s => s.dWorkDate).GroupBy(s => s.dWorkDate).Select(DateGrp => new Grouping<string, SingleDateSchedule>(DateGrp.Key.DayOfWeek.ToString() + ", " + DateGrp.Key.ToString("MM/dd/yy"), DateGrp));
				SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>(SelectedScheduleGroupedList);
			}
			// The calendar receives the whole window's list before status filtering, not
			// FilteredReqList.
			MessagingCenter.Send<MenuMDViewModel, ObservableCollection<TimeOffRequestModel.TimeOffRequest>>(this, "RefreshCalendar", _reqList);
			MessagingCenter.Send<MenuMDViewModel>(this, "RefreshScheduleList");
		}
		/// <summary>
		/// Sets IsSelected on every row in every group. Any exception is reported to the user and
		/// passed to PostError rather than thrown.
		/// </summary>
		private void SetItemsSelected(bool pSelected)
		{
			try
			{
				foreach (var Grp in SelectedScheduleGrouped)
				{
					foreach (var Item in Grp.GroupItems)
					{
						Item.IsSelected = pSelected;
					}
				}
			}
			catch (Exception e)
			{
				DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
				PostError(e);
			}
		}
	}
}
