/*
 * Saves a supervisor's status change on a time-off request and, once the save succeeds, reloads
 * the requests and filters them again. It then rebuilds the grouped schedule rows for the selected
 * dates and notifies the pages through MessagingCenter. The rest of the file holds bindable state
 * for the view model: eight group-field slots (visibility flag, focus command, selected value and
 * caption), the accrual list, and dashboard status values. Each of these setters raises
 * OnPropertyChanged with the property's own name. The save method shares _reqList,
 * FilteredReqList, SelectedScheduleGrouped, SelectedScheduleList, SelectedDateDict and
 * startDateCal with the rest of the class. It touches them only after the server reports at least
 * one successful post.
 */
using System;
using PortableResources.Resources;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using Xamarin.Forms.Maps;
using System.Linq;
using FenteRio.DataAccess.Helpers;
using System.Text.RegularExpressions;
using ZXing;
using CommonUI.ViewModels;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using CommonUI.Controls;
using System.Windows.Input;
using Plugin.DeviceInfo;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.AccrualModel;

namespace FenteRio.ViewModels
{
	public partial class MenuMDViewModel : DashboardViewModel
	{
        #region "Change Status"
        /// <summary>
        /// Works out a request status and an approval level from the picked item, then posts them
        /// with the request's supervisor comment. If any returned entry succeeded, it refreshes the
        /// calendar window and the grouped detail list, then sends RefreshCalendar,
        /// RefreshScheduleList and UpdateSuccess. If nothing succeeded, it sends UpdateReturnError
        /// or UpdateError. It is async void, so callers cannot await it; every exception is caught
        /// below, reported through DisplayError and PostError.
        /// </summary>
        public async void SaveClickedConfirm(int schSeq, CommonUI.Controls.RensaLio.PickerItem SelectedStatusPickerItem, TimeOffRequest RequestObj)
        {
            try
            {
                // Status ends as the count of successful post entries, 0 when nothing succeeded or
                // the server returned another error, or -1 on a network error.
                int Status = 0;
                int RequestStatus = 0;
                int Level = 0;

                // The picker ID is the default request status; the hyphenated-caption branch below
                // may replace it with 1 or 0.
                RequestStatus = SelectedStatusPickerItem.ID;
                if (SelectedStatusPickerItem != null)
                {
                    // A description containing a hyphen is split into parts, and the first part is
                    // matched against the localized Approved and Pending texts. For example, an
                    // item with ID -2 whose first part contains the Approved text gives Level 2
                    // and RequestStatus 1.
                    if (SelectedStatusPickerItem.Description.IndexOf("-") >= 0)
                    {
                        var newStr = SelectedStatusPickerItem.Description.Split('-').ToList();
                        if (newStr != null && newStr.Count > 1)
                        {
                            // Math.Abs turns a negative picker ID into a positive level number, so
                            // IDs of -2 and 2 both give level 2.
                            Level = Math.Abs(SelectedStatusPickerItem.ID);
                            if (newStr[0].IndexOf(AppResources.Approved) >= 0)
                            {
                                RequestStatus = 1;
                            }
                            else if (newStr[0].IndexOf(AppResources.Pending) >= 0)
                            {
                                RequestStatus = 0;
                            }
                        }
                    }
                    else
                    {
                        // Without a hyphen, only IDs 1 and -1 take the level from the request's
                        // iApprovalLevel, and a negative level is clamped to 0. Every other ID
                        // keeps Level 0.
                        if (SelectedStatusPickerItem.ID == 1 || SelectedStatusPickerItem.ID == -1)
                        {
                            if (RequestObj != null)
                            {
                                if (RequestObj.iApprovalLevel >= 0)
                                {
                                    Level = RequestObj.iApprovalLevel;
                                }
                                else
                                {
                                    Level = 0;
                                }
                            }
                            else
                            {
                                Level = 0;
                            }
                        }
                    }
                }

                string ErrorMsg = "";
                IsBusy = true;
                // The schedule sequence is sent as a string, along with the current network state,
                // the chosen status and level, and the supervisor comment from RequestObj.
                DataResponseList<PostResponseObject> result = await App.Context.SaveTimeOffRequest(schSeq.ToString(), CheckNetworkConnection(), RequestStatus, RequestObj.cSupervisorComment, Level, false);
                if (result._errorCode == ErrorCodes.Success)
                {
                    if (result.DataList != null)
                    {
                        // Only entries flagged Success are counted, so a response that lists three
                        // entries with two successes gives Status 2.
                        var postObj = result.DataList.Where(x => x.Success).ToList();
                        if (postObj != null)
                        {
                            Status = postObj.Count;
                        }
                        else
                        {
                            Status = 0;
                        }
                    }
                    else
                    {
                        Status = 0;
                    }
                }
                else if (result._errorCode == ErrorCodes.NetworkError)
                {
                    DisplayError(result._errorCode);
                    // A Status of -1 skips both the refresh and the failure messages below,
                    // because DisplayError has already reported the problem.
                    Status = -1;
                }
                else
                {
                    // For other error codes Status stays 0, and the server description is kept so
                    // it can be mapped to a user message further down.
                    ErrorMsg = result._errorDescription;
                }

                IsBusy = false;

                // The reload runs only when at least one post succeeded.
                if (Status > 0)
                {
                    // update list

                    if (startDateCal == DateTime.MinValue)
                    {
                        // When no calendar start has been set yet, the first day of the previous
                        // month is used; for example, any date in March gives 1 February.
                        startDateCal = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
                    }

                    var endOfWeek = DayOfWeek.Sunday;
                    DateTime startOfWeek = startDateCal;
                    bool passedFirstDay = startOfWeek.Day == 1;
                    // Steps back one day at a time until the walk has reached day 1 of a month and
                    // also stands on a Sunday. Starting from Thursday 1 February 2024, the first
                    // condition already holds and the loop stops at Sunday 28 January. A start
                    // that is already a Sunday on day 1 does not move.
                    while (!passedFirstDay || startOfWeek.DayOfWeek != endOfWeek)
                    {
                        startOfWeek = startOfWeek.AddDays(-1);
                        passedFirstDay |= startOfWeek.Day == 1;
                    }

                    IsBusy = true;
                    // The range runs from startOfWeek through startOfWeek plus 41 days, which is
                    // 42 days or six full Sunday-to-Saturday weeks, and is fetched for the current
                    // user's sequence.
                    var req = await App.Context.GetTimeOffRequests<TimeOffRequest>(startOfWeek, startOfWeek.AddDays(41), null, true, App.Context.Profile.User.iSeq);
                    if (req._errorCode == ErrorCodes.Success)
                    {
                        _reqList = req.DataList;
                    }
                    else
                    {
                        IsBusy = false;

                        // On failure an empty collection replaces the old list, so the filters and
                        // messages below still run and the calendar is cleared.
                        _reqList = new ObservableCollection<TimeOffRequest>();
                        DisplayError(req._errorCode);
                    }
                    IsBusy = false;

                    var resultFilteredReqList = _reqList.ToList();
                    if (SelectedStatus != null)
                    {
                        // When multi-level approval is on and the selected status is not Canceled,
                        // CancelPending or ModifyPending, filtering is handed to
                        // MultiLevelScheduleApprovalCheck. Otherwise requests are kept whose
                        // iStatus equals the selected ID, and All keeps every request.
                        if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
                        {
                            resultFilteredReqList = await MultiLevelScheduleApprovalCheck(false, resultFilteredReqList);
                        }
                        else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
                        {
                            resultFilteredReqList = resultFilteredReqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                        }
                    }
                    else
                    {
                        // With no status selected, multi-level approval still delegates to the
                        // check; otherwise only Pending requests are kept.
                        if (IsEnableMultiLevelScheduleApproval)
                        {
                            resultFilteredReqList = await MultiLevelScheduleApprovalCheck(false, resultFilteredReqList);
                        }
                        else
                        {

                            resultFilteredReqList = resultFilteredReqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
                        }
                    }

                    FilteredReqList = resultFilteredReqList;

                    // The detail list is rebuilt only while it already shows groups. Its first and
                    // last group keys give the date range to reload, and the groups are ordered by
                    // date when built.
                    if (SelectedScheduleGrouped.Count > 0)
                    {
                        var StartDate = SelectedScheduleGrouped[0].Key;
                        var EndDate = SelectedScheduleGrouped[SelectedScheduleGrouped.Count - 1].Key;

                        IsBusy = true;
                        var resultUpdate = new ObservableCollection<TimeOffRequest>();
                        // Group keys have the form "DayOfWeek, MM/dd/yy" built further down, and
                        // ParseScheduleGroupKeyDate turns them back into the start and end dates.
                        var reqUpdate = await App.Context.GetTimeOffRequests<TimeOffRequest>(ParseScheduleGroupKeyDate(StartDate), ParseScheduleGroupKeyDate(EndDate), null, true, App.Context.Profile.User.iSeq);
                        if (reqUpdate._errorCode == ErrorCodes.Success)
                        {
                            resultUpdate = reqUpdate.DataList;
                        }
                        else
                        {
                            IsBusy = false;
                            resultUpdate = new ObservableCollection<TimeOffRequest>();
                            DisplayError(reqUpdate._errorCode);
                        }

                        // ToList copies references to the same request objects, so setting
                        // IsShowSelect in the loop that follows also shows through this list.
                        var SelectedScheduleResult = resultUpdate.ToList();

                        foreach (var item in resultUpdate)
                        {
                            item.IsShowSelect = true;
                        }

                        // Same status filtering rules as for the calendar list above, applied to
                        // the reloaded detail range.
                        if (SelectedStatus != null)
                        {
                            if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)ScheduleRequestStatus.Canceled && SelectedStatus.ID != (int)ScheduleRequestStatus.CancelPending && SelectedStatus.ID != (int)ScheduleRequestStatus.ModifyPending)
                            {
                                SelectedScheduleResult = await MultiLevelScheduleApprovalCheck(false, SelectedScheduleResult);
                            }
                            else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
                            {
                                SelectedScheduleResult = SelectedScheduleResult.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                            }
                        }
                        else
                        {
                            if (IsEnableMultiLevelScheduleApproval)
                            {
                                SelectedScheduleResult = await MultiLevelScheduleApprovalCheck(false, SelectedScheduleResult);
                            }
                            else
                            {
                                SelectedScheduleResult = SelectedScheduleResult.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
                            }
                        }
                        IsBusy = false;

                        // The grouped collection and SelectedScheduleList are replaced with new
                        // instances rather than cleared in place, so bindings receive new objects.
                        SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>();

                        var scheduleListForSelectedDate = new List<SingleDateSchedule>();
                        SelectedScheduleList = new List<SingleDateSchedule>();
                        List<string> removeList = new List<string>();
                        // SelectedDateDict maps "MM/dd/yy" date strings to whether that date is
                        // selected. Only dates marked true are matched against each request's
                        // dWorkDate, formatted the same way.
                        foreach (var SelectedDateDictItem in SelectedDateDict)
                        {
                            if (SelectedDateDictItem.Value)
                            {
                                var selectedDateScheduleList = SelectedScheduleResult.Where(x => x.dWorkDate.ToString("MM/dd/yy") == SelectedDateDictItem.Key).ToList();
                                if (selectedDateScheduleList.Count > 0)
                                {
                                    foreach (var selectedDateScheduleListValue in selectedDateScheduleList)
                                    {
                                        // Builds one display row per request. ScheduleDetail reads
                                        // like "PTO, 8 Hours", and gains ", From 09:00 AM - 05:00
                                        // PM" only when both the start and end times have values.
                                        // The colored note icon is used when either comment is
                                        // non-blank and the grey one otherwise, with a path prefix
                                        // chosen per platform.
                                        var sds1 = new SingleDateSchedule()
                                        {
                                            iScheduleSeq = selectedDateScheduleListValue.iScheduleSeq,
                                            IsShowSelect = selectedDateScheduleListValue.IsShowSelect,
                                            IsSelected = false,
                                            iStatus = selectedDateScheduleListValue.iStatus,
                                            cLevelCaption = selectedDateScheduleListValue.cLevelCaption,
                                            cEmployeeFullName = selectedDateScheduleListValue.cEmployeeFullName,
                                            ScheduleDetail = selectedDateScheduleListValue.cPaycode + ", " + selectedDateScheduleListValue.nHoursRequested.ToString() + " Hours" + ((selectedDateScheduleListValue.tStartTime.HasValue && selectedDateScheduleListValue.tEndTime.HasValue) ? ", From " + selectedDateScheduleListValue.tStartTime.Value.ToString("hh:mm tt") + " - " + (selectedDateScheduleListValue.tEndTime.Value.ToString("hh:mm tt")) : ""),
                                            dWorkDate = selectedDateScheduleListValue.dWorkDate,
                                            cRowColor = "#FFFFFF",
                                            IsHighLight = false,
                                            NoteIcon = ((!string.IsNullOrWhiteSpace(selectedDateScheduleListValue.cEmployeeComment) || !string.IsNullOrWhiteSpace(selectedDateScheduleListValue.cSupervisorComment)) ? Device.OnPlatform("", "Drawable/", "Assets/") + "noteIcon.png" : Device.OnPlatform("", "Drawable/", "Assets/") + "noteIcon_bw.png"),
                                            cEmployeeComment = selectedDateScheduleListValue.cEmployeeComment,
                                            cSupervisorComment = selectedDateScheduleListValue.cSupervisorComment
                                        };
                                        // Each row goes both into the local list used for grouping
                                        // and into SelectedScheduleList.
                                        scheduleListForSelectedDate.Add(sds1);
                                        SelectedScheduleList.Add(sds1);
                                    }
                                }
                                else
                                {
                                    // A selected date that no longer has any request after
                                    // filtering is recorded here and deselected once the loop over
                                    // the dictionary has ended.
                                    removeList.Add(SelectedDateDictItem.Key);
                                }
                            }
                        }

                        foreach (var item in removeList)
                        {
                            // The ContainsKey check guards the write, so only dates that are still
                            // keys get set to false.
                            if (SelectedDateDict.ContainsKey(item))
                            {
                                SelectedDateDict[item] = false;
                            }
                        }

                        // Rows are ordered by work date and grouped per day, with keys such as
                        // "Monday, 03/04/24" that ParseScheduleGroupKeyDate reads back on the next
                        // refresh.
                        var sortedSchedule = from s in scheduleListForSelectedDate
                                             orderby s.dWorkDate
                                             group s by s.dWorkDate into DateGrp
                                             select new Grouping<string, SingleDateSchedule>(DateGrp.Key.DayOfWeek.ToString() + ", " + DateGrp.Key.ToString("MM/dd/yy"), DateGrp);
                        SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>(sortedSchedule);
                    }

                    // The calendar message carries the reloaded six-week list, and it is sent
                    // whether or not the detail list was rebuilt.
                    MessagingCenter.Send(this, "RefreshCalendar", _reqList);
                    MessagingCenter.Send(this, "RefreshScheduleList");
                    MessagingCenter.Send(this, "UpdateSuccess");
                }
                else if (Status == 0)
                {
                    // A server description is used only when CheckErrorMsg maps it to non-empty
                    // text, which is stored in ReturnErrorStr for the page to show. Otherwise
                    // UpdateError carries the picked status description.
                    if (ErrorMsg != "" && CheckErrorMsg(ErrorMsg) != "")
                    {
                        ReturnErrorStr = CheckErrorMsg(ErrorMsg);
                        MessagingCenter.Send(this, "UpdateReturnError");
                    }
                    else
                    {
                        MessagingCenter.Send(this, "UpdateError", SelectedStatusPickerItem.Description);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the save or the refresh shows the generic error text and is
                // also passed to PostError.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
        #endregion
        #region "Group Field"

        /// <summary>
        /// Eight DisplayGroupField flags control whether each group-field slot is shown, and every
        /// change is announced to bindings.
        /// </summary>
        private bool _displayGroupField1;
        public bool DisplayGroupField1
        {
            get
            {
                return _displayGroupField1;
            }
            set
            {
                _displayGroupField1 = value;
                OnPropertyChanged("DisplayGroupField1");
            }
        }

        private bool _displayGroupField2;
        public bool DisplayGroupField2
        {
            get
            {
                return _displayGroupField2;
            }
            set
            {
                _displayGroupField2 = value;
                OnPropertyChanged("DisplayGroupField2");
            }
        }

        private bool _displayGroupField3;
        public bool DisplayGroupField3
        {
            get
            {
                return _displayGroupField3;
            }
            set
            {
                _displayGroupField3 = value;
                OnPropertyChanged("DisplayGroupField3");
            }
        }

        private bool _displayGroupField4;
        public bool DisplayGroupField4
        {
            get
            {
                return _displayGroupField4;
            }
            set
            {
                _displayGroupField4 = value;
                OnPropertyChanged("DisplayGroupField4");
            }
        }

        private bool _displayGroupField5;
        public bool DisplayGroupField5
        {
            get
            {
                return _displayGroupField5;
            }
            set
            {
                _displayGroupField5 = value;
                OnPropertyChanged("DisplayGroupField5");
            }
        }

        private bool _displayGroupField6;
        public bool DisplayGroupField6
        {
            get
            {
                return _displayGroupField6;
            }
            set
            {
                _displayGroupField6 = value;
                OnPropertyChanged("DisplayGroupField6");
            }
        }

        private bool _displayGroupField7;

        public bool DisplayGroupField7
        {
            get
            {
                return _displayGroupField7;
            }
            set
            {
                _displayGroupField7 = value;
                OnPropertyChanged("DisplayGroupField7");
            }
        }

        private bool _displayGroupField8;

        public bool DisplayGroupField8
        {
            get
            {
                return _displayGroupField8;
            }
            set
            {
                _displayGroupField8 = value;
                OnPropertyChanged("DisplayGroupField8");
            }
        }

        /// <summary>
        /// The focus commands for the eight group slots have protected setters, so only this class
        /// hierarchy can assign them.
        /// </summary>
        public ICommand GroupFocus1Action
        {
            get;
            protected set;
        }


        public ICommand GroupFocus2Action
        {
            get;
            protected set;
        }


        public ICommand GroupFocus3Action
        {
            get;
            protected set;
        }


        public ICommand GroupFocus4Action
        {
            get;
            protected set;
        }

        public ICommand GroupFocus5Action
        {
            get;
            protected set;
        }


        public ICommand GroupFocus6Action
        {
            get;
            protected set;
        }

        public ICommand GroupFocus7Action
        {
            get;
            protected set;
        }


        public ICommand GroupFocus8Action
        {
            get;
            protected set;
        }
        /// <summary>
        /// This field is static, so its value is shared by every instance of the view model.
        /// </summary>
        public static string _groupFieldSelectParam = "";

        /// <summary>
        /// Each SelectedGroupItem getter creates an empty GroupValue on first read, so bindings
        /// never receive null. A null assigned through the setter is replaced on the next read.
        /// </summary>
        private GroupValue _selectedGroupItem1;
        public GroupValue SelectedGroupItem1
        {
            get
            {
                if (_selectedGroupItem1 == null)
                {
                    _selectedGroupItem1 = new GroupValue();
                }
                return _selectedGroupItem1;
            }
            set
            {
                _selectedGroupItem1 = value;
                OnPropertyChanged("SelectedGroupItem1");
            }
        }

        /// <summary>
        /// Each slot's caption text is stored separately from its selected value and raises its own
        /// change notification.
        /// </summary>
        private string _groupItem1Caption;
        public string GroupItem1Caption
        {
            get
            {
                return _groupItem1Caption;
            }
            set
            {
                _groupItem1Caption = value;
                OnPropertyChanged("GroupItem1Caption");
            }
        }

        private GroupValue _selectedGroupItem2;
        public GroupValue SelectedGroupItem2
        {
            get
            {
                if (_selectedGroupItem2 == null)
                {
                    _selectedGroupItem2 = new GroupValue();
                }
                return _selectedGroupItem2;
            }
            set
            {
                _selectedGroupItem2 = value;
                OnPropertyChanged("SelectedGroupItem2");
            }
        }

        private string _groupItem2Caption;
        public string GroupItem2Caption
        {
            get
            {
                return _groupItem2Caption;
            }
            set
            {
                _groupItem2Caption = value;
                OnPropertyChanged("GroupItem2Caption");
            }
        }

        private GroupValue _selectedGroupItem3;
        public GroupValue SelectedGroupItem3
        {
            get
            {
                if (_selectedGroupItem3 == null)
                {
                    _selectedGroupItem3 = new GroupValue();
                }
                return _selectedGroupItem3;
            }
            set
            {
                _selectedGroupItem3 = value;
                OnPropertyChanged("SelectedGroupItem3");
            }
        }

        private string _groupItem3Caption;
        public string GroupItem3Caption
        {
            get
            {
                return _groupItem3Caption;
            }
            set
            {
                _groupItem3Caption = value;
                OnPropertyChanged("GroupItem3Caption");
            }
        }

        private GroupValue _selectedGroupItem4;
        public GroupValue SelectedGroupItem4
        {
            get
            {
                if (_selectedGroupItem4 == null)
                {
                    _selectedGroupItem4 = new GroupValue();
                }
                return _selectedGroupItem4;
            }
            set
            {
                _selectedGroupItem4 = value;
                OnPropertyChanged("SelectedGroupItem4");
            }
        }

        private string _groupItem4Caption;
        public string GroupItem4Caption
        {
            get
            {
                return _groupItem4Caption;
            }
            set
            {
                _groupItem4Caption = value;
                OnPropertyChanged("GroupItem4Caption");
            }
        }

        private GroupValue _selectedGroupItem5;
        public GroupValue SelectedGroupItem5
        {
            get
            {
                if (_selectedGroupItem5 == null)
                {
                    _selectedGroupItem5 = new GroupValue();
                }
                return _selectedGroupItem5;
            }
            set
            {
                _selectedGroupItem5 = value;
                OnPropertyChanged("SelectedGroupItem5");
            }
        }

        private string _groupItem5Caption;
        public string GroupItem5Caption
        {
            get
            {
                return _groupItem5Caption;
            }
            set
            {
                _groupItem5Caption = value;
                OnPropertyChanged("GroupItem5Caption");
            }
        }

        private GroupValue _selectedGroupItem6;
        public GroupValue SelectedGroupItem6
        {
            get
            {
                if (_selectedGroupItem6 == null)
                {
                    _selectedGroupItem6 = new GroupValue();
                }
                return _selectedGroupItem6;
            }
            set
            {
                _selectedGroupItem6 = value;
                OnPropertyChanged("SelectedGroupItem6");
            }
        }

        private string _groupItem6Caption;
        public string GroupItem6Caption
        {
            get
            {
                return _groupItem6Caption;
            }
            set
            {
                _groupItem6Caption = value;
                OnPropertyChanged("GroupItem6Caption");
            }
        }

        private GroupValue _selectedGroupItem7;
        public GroupValue SelectedGroupItem7
        {
            get
            {
                if (_selectedGroupItem7 == null)
                {
                    _selectedGroupItem7 = new GroupValue();
                }
                return _selectedGroupItem7;
            }
            set
            {
                _selectedGroupItem7 = value;
                OnPropertyChanged("SelectedGroupItem7");
            }
        }
        private string _groupItem7Caption;
        public string GroupItem7Caption
        {
            get
            {
                return _groupItem7Caption;
            }
            set
            {
                _groupItem7Caption = value;
                OnPropertyChanged("GroupItem7Caption");
            }
        }

        private GroupValue _selectedGroupItem8;
        public GroupValue SelectedGroupItem8
        {
            get
            {
                if (_selectedGroupItem8 == null)
                {
                    _selectedGroupItem8 = new GroupValue();
                }
                return _selectedGroupItem8;
            }
            set
            {
                _selectedGroupItem8 = value;
                OnPropertyChanged("SelectedGroupItem8");
            }
        }

        private string _groupItem8Caption;
        public string GroupItem8Caption
        {
            get
            {
                return _groupItem8Caption;
            }
            set
            {
                _groupItem8Caption = value;
                OnPropertyChanged("GroupItem8Caption");
            }
        }
        #endregion

        #region "Accrual"
        /// <summary>
        /// Holds the accrual rows shown to the user. Replacing the whole collection raises
        /// AccrualList, while changes inside the collection are reported by the
        /// ObservableCollection itself.
        /// </summary>
        private ObservableCollection<Accrual> _accrualList;

        public ObservableCollection<Accrual> AccrualList
        {
            get
            {
                return _accrualList;
            }

            set
            {
                _accrualList = value;
                OnPropertyChanged("AccrualList");
            }
        }

        /// <summary>
        /// HasRecords is set on its own and is not derived from AccrualList, so whoever fills the
        /// list must also update this flag.
        /// </summary>
        private bool _hasRecords;
        public bool HasRecords
        {
            get
            {
                return _hasRecords;
            }
            set
            {
                _hasRecords = value;
                OnPropertyChanged("HasRecords");
            }
        }
        #endregion
        #region "Dashboard"
        /// <summary>
        /// Each dashboard property wraps a backing field and raises OnPropertyChanged with the
        /// property's exact name, so bound views refresh.
        /// </summary>
        public string DashBoardLockoutMsg
        {
            get
            {
                return _DashBoardLockoutMsg;
            }
            set
            {
                _DashBoardLockoutMsg = value;
                OnPropertyChanged("DashBoardLockoutMsg");
            }
        }

        public bool DashBoardIsPunch
        {
            get
            {
                return _DashBoardIsPunch;
            }
            set
            {
                _DashBoardIsPunch = value;
                OnPropertyChanged("DashBoardIsPunch");
            }
        }

        public string DashBoardcMessage
        {
            get
            {
                return _DashBoardcMessage;
            }
            set
            {
                _DashBoardcMessage = value;
                OnPropertyChanged("DashBoardcMessage");
            }
        }

        /// <summary>
        /// The background color is a Xamarin.Forms Color, so a view can bind it directly without a
        /// converter.
        /// </summary>
        public Color DashBoardbgColor
        {
            get
            {
                return _DashBoardbgColor;
            }
            set
            {
                _DashBoardbgColor = value;
                OnPropertyChanged("DashBoardbgColor");
            }
        }

        public bool DashBoardIsLockout
        {
            get
            {
                return _DashBoardIsLockout;
            }
            set
            {
                _DashBoardIsLockout = value;
                OnPropertyChanged("DashBoardIsLockout");
            }
        }

        public bool DashBoardShowAddress
        {
            get
            {
                return _DashBoardShowAddress;
            }
            set
            {
                _DashBoardShowAddress = value;
                OnPropertyChanged("DashBoardShowAddress");
            }
        }

        public bool DashBoardShowLocation
        {
            get
            {
                return _DashBoardShowLocation;
            }
            set
            {
                _DashBoardShowLocation = value;
                OnPropertyChanged("DashBoardShowLocation");
            }
        }

        public string DashBoardAddressLine1
        {
            get
            {
                return _DashBoardAddressLine1;
            }
            set
            {
                _DashBoardAddressLine1 = value;
                OnPropertyChanged("DashBoardAddressLine1");
            }
        }

        public string DashBoardAddressLine2
        {
            get
            {
                return _DashBoardAddressLine2;
            }
            set
            {
                _DashBoardAddressLine2 = value;
                OnPropertyChanged("DashBoardAddressLine2");
            }
        }

        /// <summary>
        /// Changing this flag alone does not alter the address lines; those are set through their
        /// own properties.
        /// </summary>
        public bool DashBoardIsLoadingAddress
        {
            get
            {
                return _DashBoardIsLoadingAddress;
            }
            set
            {
                _DashBoardIsLoadingAddress = value;
                OnPropertyChanged("DashBoardIsLoadingAddress");
            }
        }
        #endregion
    }
}
