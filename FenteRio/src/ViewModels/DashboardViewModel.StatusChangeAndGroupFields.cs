/*
 * Saves a status change on a time-off request and then reloads the dashboard's request data. It
 * also holds the bindable state for eight group fields and the dashboard header fields.
 * SaveClickedConfirm turns the chosen status picker item into a status and an approval level and
 * posts them through App.Context.SaveTimeOffRequest. On success it refetches a six-week calendar
 * window and, when a per-date selection is shown, the date range of that selection; both lists go
 * through the same status filter, and the selection is rebuilt into SelectedScheduleGrouped, whose
 * keys ParseScheduleGroupKeyDate reads back. Views learn the outcome through MessagingCenter
 * messages, and the remaining properties store a value and raise OnPropertyChanged so bound
 * controls refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using FenteRio.Data.Models;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.AccrualModel;
using FenteRio.DataAccess;
using FenteRio.Data.Enumerations;
using FenteRio.DataAccess.Helpers;
using System.Windows.Input;
using CommonUI.ViewModels;
using System.Linq.Expressions;
using System.Globalization;
using CommonUI.Controls.RensaLio;
using Acr.UserDialogs;
using PortableResources;
using Resources = PortableResources.Resources;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {       
        /// <summary>
        /// Is async void, so callers cannot await it or catch its exceptions; failures are caught
        /// below and reported through DisplayError and MessagingCenter. schSeq identifies the
        /// request to save, and RequestObj supplies the supervisor comment and the current approval
        /// level. The outcome is signalled by UpdateSuccess, UpdateReturnError or UpdateError, or
        /// only by DisplayError for DefaultContactNotSet.
        /// </summary>
        public async void SaveClickedConfirm(int schSeq, PickerItem SelectedStatusPickerItem, TimeOffRequest RequestObj)
        {
            try
            {
                // status ends as one of three values: the count of successful save responses, 0
                // for a failed or empty save, or -1 for DefaultContactNotSet. The value -1 matches
                // neither result branch at the end, so only the DisplayError call reports that
                // case.
                int status = 0;
                int iStatus = 0;
                int iApprovalLevel = 0;
                string ErrorMsg = string.Empty;

                // The picker ID is the default status; a hyphenated description overrides it below
                // and then treats the ID as a signed approval level.
                iStatus = SelectedStatusPickerItem.ID;
                if (SelectedStatusPickerItem != null)
                {
                    // A description with a hyphen splits into a status word and the rest. With at
                    // least two parts the approval level is the absolute ID, so ID -2 gives level
                    // 2. The status becomes 1 if the first part contains the localized Approved
                    // text, or 0 if it contains Pending; otherwise it stays the raw ID.
                    if (SelectedStatusPickerItem.Description.IndexOf("-") >= 0)
                    {
                        List<string> timeoff = SelectedStatusPickerItem.Description.Split('-').ToList();
                        if ((timeoff != null) && (timeoff.Count > 1))
                        {
                            iApprovalLevel = Math.Abs(SelectedStatusPickerItem.ID);

                            // Approved is tested before Pending, so a first part containing both
                            // texts maps to 1.
                            if (timeoff[0].IndexOf(Resources.AppResources.Approved) >= 0)
                            {
                                iStatus = 1;
                            }
                            else if (timeoff[0].IndexOf(Resources.AppResources.Pending) >= 0)
                            {
                                iStatus = 0;
                            }
                        }
                    }
                    else if ((SelectedStatusPickerItem.ID == 1) || (SelectedStatusPickerItem.ID == -1))
                    {
                        // Without a hyphen, IDs 1 and -1 keep the request's own approval level
                        // when it is zero or more and fall back to 0 otherwise; any other ID
                        // leaves the level at 0.
                        iApprovalLevel = (RequestObj != null) && (RequestObj.iApprovalLevel >= 0) ? RequestObj.iApprovalLevel : 0;
                    }
                }

                // IsBusy is cleared again after each awaited call and in the catch block, so a
                // bound busy indicator does not stay on after a failure.
                IsBusy = true;
                DataResponseList<PostResponseObject> result = await App.Context.SaveTimeOffRequest(schSeq.ToString(), CheckNetworkConnection(), iStatus, RequestObj.cSupervisorComment, iApprovalLevel, false);

                if (result._errorCode == ErrorCodes.OK)
                {
                    // Counts the entries flagged Success, so an OK response with a null DataList
                    // or only failed entries yields 0 and is reported as an error at the end.
                    status = result.DataList != null ? result.DataList.Where(x => x.Success).ToList().Count() : 0;
                }
                else
                {
                    // DefaultContactNotSet is shown at once and marked -1; for other error codes
                    // only the server description is kept, and it is turned into a message at the
                    // end.
                    if (result._errorCode == ErrorCodes.DefaultContactNotSet)
                    {
                        DisplayError(result._errorCode);
                        status = -1;
                    }
                    else
                        ErrorMsg = result._errorDescription;
                }
                IsBusy = false;

                if (status > 0)
                {
                    // startDateCal is shared view-model state; when it was never set, it defaults
                    // to the first day of the previous month.
                    if (startDateCal == DateTime.MinValue)
                        startDateCal = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);

                    // The loop steps backward until it has reached a 1st of a month and the day is
                    // a Sunday, which gives the Sunday on or before the 1st of startDateCal's
                    // month. For example, starting on the 15th of a month whose 1st is a
                    // Wednesday, it passes the 1st and stops three days earlier. If startDateCal
                    // is itself a Sunday that falls on the 1st, the loop does not run.
                    DayOfWeek targetDayOfWeek = DayOfWeek.Sunday;
                    var tStartDate = startDateCal;
                    bool dateFind = (tStartDate.Day == 1);
                    while (!dateFind || tStartDate.DayOfWeek != targetDayOfWeek)
                    {
                        tStartDate = tStartDate.AddDays(-1);
                        dateFind |= (tStartDate.Day == 1);
                    }

                    IsBusy = true;

                    // tStartDate through tStartDate plus 41 days spans 42 days, which is six full
                    // Sunday-to-Saturday weeks; this list is what RefreshCalendar sends below.
                    DataResponseList<TimeOffRequest> reqTOList = await App.Context.GetTimeOffRequests<TimeOffRequest>(tStartDate, tStartDate.AddDays(41), null, true, App.Context.Profile.User.iSeq);

                    if (reqTOList._errorCode == ErrorCodes.OK)
                    {
                        _reqList = reqTOList.DataList;

                    }
                    else
                    {
                        // On failure the list becomes an empty collection, so the filtering and
                        // the RefreshCalendar message below still run, just with no requests.
                        IsBusy = false;
                        _reqList = new ObservableCollection<TimeOffRequest>();
                        DisplayError(reqTOList._errorCode);
                    }
                    IsBusy = false;

                    // Status filter: with a selected status other than Cancelled, Cancel_Pending
                    // or Pending_Approval and multi-level approval on,
                    // MultiLevelScheduleApprovalCheck decides. Otherwise All keeps everything, and
                    // any other status keeps only exact iStatus matches. With no selected status,
                    // multi-level approval uses the same check, and without it only Pending
                    // requests remain. The selected-dates list below repeats these rules, so a
                    // change here must be made there too.
                    var filteredreqList = _reqList.ToList();
                    if (SelectedStatus != null)
                    {
                        if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)TimeOffStatus.Cancelled && SelectedStatus.ID != (int)TimeOffStatus.Cancel_Pending && SelectedStatus.ID != (int)TimeOffStatus.Pending_Approval)
                            filteredreqList = await MultiLevelScheduleApprovalCheck(false,filteredreqList);
                        else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
                            filteredreqList = filteredreqList.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                    }
                    else
                    {
                        if (IsEnableMultiLevelScheduleApproval)
                            filteredreqList = await MultiLevelScheduleApprovalCheck(false, filteredreqList);
                        else
                            filteredreqList = filteredreqList.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
                    }
                    // FilteredReqList receives the filtered list, while _reqList keeps the full
                    // list that RefreshCalendar sends.
                    FilteredReqList = filteredreqList;

                    // Keys are "DayOfWeek, MM/dd/yy" strings built at the end of this block,
                    // ordered by date. The first and last keys therefore give the date range to
                    // refetch. The date after the comma is read back with the same "MM/dd/yy"
                    // format used to build these keys.
                    if (SelectedScheduleGrouped.Count > 0)
                    {
                        // Only the first and last groups are read, so the refetch spans the whole
                        // displayed selection, including any unselected dates between them.
                        string startDateTxt = SelectedScheduleGrouped[0].Key;
                        string endDateTxt = SelectedScheduleGrouped[SelectedScheduleGrouped.Count - 1].Key;

                        IsBusy = true;
                        ObservableCollection<TimeOffRequest> scheduleData = new ObservableCollection<TimeOffRequest>();
                        var result1 = await App.Context.GetTimeOffRequests<TimeOffRequest>(ParseScheduleGroupKeyDate(startDateTxt), ParseScheduleGroupKeyDate(endDateTxt), null, true, App.Context.Profile.User.iSeq);

                        if (result1._errorCode == ErrorCodes.OK)
                        {
                            scheduleData = result1.DataList;
                        }
                        else
                        {
                            // IsBusy is cleared before the error is shown. Processing then goes on
                            // with no data, which leaves every selected date without matches, so
                            // all of them are unselected below.
                            IsBusy = false;
                            scheduleData = new ObservableCollection<TimeOffRequest>();
                            DisplayError(result1._errorCode);
                        }

                        var scheduleReq = scheduleData.ToList();
                        // Marks each fetched request selectable; each SingleDateSchedule built
                        // below copies this IsShowSelect value.
                        foreach (var sched in scheduleData)
                        {
                            sched.IsShowSelect = true;
                        }

                        // Same filter rules as for filteredreqList above, applied to the refetched
                        // range.
                        if (SelectedStatus != null)
                        {
                            if (IsEnableMultiLevelScheduleApproval && SelectedStatus.ID != (int)TimeOffStatus.Cancelled && SelectedStatus.ID != (int)TimeOffStatus.Cancel_Pending && SelectedStatus.ID != (int)TimeOffStatus.Pending_Approval)
                                scheduleReq = await MultiLevelScheduleApprovalCheck(false, scheduleReq);
                            else if (SelectedStatus.ID != (int)ScheduleRequestStatus.All)
                                scheduleReq = scheduleReq.Where(r => r.iStatus == SelectedStatus.ID).ToList();
                        }
                        else
                        {
                            if (IsEnableMultiLevelScheduleApproval)
                                scheduleReq = await MultiLevelScheduleApprovalCheck(false, scheduleReq);
                            else
                                scheduleReq = scheduleReq.Where(r => r.iStatus == (int)ScheduleRequestStatus.Pending).ToList();
                        }
                        IsBusy = false;

                        // The grouped and flat selection collections are replaced with new
                        // instances rather than cleared, and SelectedScheduleGrouped is assigned
                        // once more after the groups are built.
                        SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>();

                        var selectedDteSchList = new List<SingleDateSchedule>();

                        SelectedScheduleList = new List<SingleDateSchedule>();

                        var selectDate = new List<string>();

                        // Only dates marked true in SelectedDateDict are rebuilt. Keys are
                        // compared with dWorkDate formatted as MM/dd/yy in the current culture, so
                        // a request appears only when its date text equals a key exactly.
                        foreach (var SelectedDateDictItem in SelectedDateDict)
                        {
                            if (SelectedDateDictItem.Value)
                            {
                                List<TimeOffRequest> selectSch = scheduleReq.Where(x => x.dWorkDate.ToString("MM/dd/yy") == SelectedDateDictItem.Key).ToList();

                                if (selectSch.Count > 0)
                                {
                                    foreach (TimeOffRequest item in selectSch)
                                    {
                                        // Each matching request becomes a fresh white row that is
                                        // neither selected nor highlighted. ScheduleDetail reads
                                        // like "X, 8 Hours" for paycode X and 8 requested hours,
                                        // and gets ", From 09:00 AM - 05:00 PM" only when both the
                                        // start and end times have values. NoteIcon uses the
                                        // colored icon when either comment has non-blank text and
                                        // the _bw icon otherwise, with a path prefix chosen by
                                        // Device.OnPlatform in iOS, Android, Windows Phone order.
                                        SingleDateSchedule newSch = new SingleDateSchedule
                                        {
                                            iScheduleSeq = item.iScheduleSeq,
                                            IsShowSelect = item.IsShowSelect,
                                            IsSelected = false,
                                            iStatus = item.iStatus,
                                            cLevelCaption = item.cLevelCaption,
                                            cEmployeeFullName = item.cEmployeeFullName,
                                            ScheduleDetail = item.cPaycode + ", " + item.nHoursRequested + " Hours" + (item.tStartTime.HasValue && item.tEndTime.HasValue ?
                                                        ", From " + item.tStartTime.Value.ToString("hh:mm tt") + " - " + item.tEndTime.Value.ToString("hh:mm tt") : ""),
                                            dWorkDate = item.dWorkDate,

                                            cRowColor = "#FFFFFF",
                                            IsHighLight = false,
                                            NoteIcon = (!string.IsNullOrWhiteSpace(item.cEmployeeComment) || !string.IsNullOrWhiteSpace(item.cSupervisorComment)) ? Device.OnPlatform("", "Drawable/", "Assets/") + "noteIcon.png" : Device.OnPlatform("", "Drawable/", "Assets/") + "noteIcon_bw.png",
                                            cEmployeeComment = item.cEmployeeComment,
                                            cSupervisorComment = item.cSupervisorComment
                                        };

                                        // The same row object goes into the list that is grouped
                                        // below and into the flat SelectedScheduleList.
                                        selectedDteSchList.Add(newSch);
                                        SelectedScheduleList.Add(newSch);
                                    }
                                }
                                else
                                {
                                    // Selected dates with no remaining requests are collected here
                                    // and unselected in a separate pass, so SelectedDateDict is
                                    // not modified while the foreach above is enumerating it.
                                    selectDate.Add(SelectedDateDictItem.Key);
                                }
                            }
                        }

                        // ContainsKey always holds here because every collected key came from the
                        // dictionary; each such date is switched to false rather than removed.
                        foreach (string item in selectDate)
                        {
                            if (SelectedDateDict.ContainsKey(item))
                            {
                                SelectedDateDict[item] = false;
                            }
                        }

                        // Sorting by dWorkDate before grouping keeps the groups in date order,
                        // which the first/last key lookup at the top of this block relies on. Keys
                        // take the form "Tuesday, MM/dd/yy" using the English DayOfWeek enum name,
                        // and ParseScheduleGroupKeyDate reads back only the text after ", ".
                        var selectedGroup = from s in selectedDteSchList
                                            orderby s.dWorkDate
                                            group s by s.dWorkDate into DateGrp
                                            select new Grouping<string, SingleDateSchedule>(DateGrp.Key.DayOfWeek.ToString() + ", " + DateGrp.Key.ToString("MM/dd/yy"), DateGrp);
                        SelectedScheduleGrouped = new ObservableCollection<Grouping<string, SingleDateSchedule>>(selectedGroup);

                    }

                    // RefreshCalendar carries the full, unfiltered six-week list.
                    // RefreshScheduleList and UpdateSuccess carry no payload besides this view
                    // model.
                    MessagingCenter.Send<DashboardViewModel, ObservableCollection<TimeOffRequest>>(this, "RefreshCalendar", _reqList);
                    MessagingCenter.Send<DashboardViewModel>(this, "RefreshScheduleList");

                    MessagingCenter.Send<DashboardViewModel>(this, "UpdateSuccess");

                }
                else if (status == 0)
                {
                    // Reached for a failed save with a server description, or for an OK save with
                    // no successful entry, in which case ErrorMsg is empty. When CheckErrorMsg
                    // maps the description to non-empty text, that text goes into ReturnErrorStr
                    // before UpdateReturnError is sent. Otherwise UpdateError carries the picked
                    // status description.
                    if ((ErrorMsg != "") && (CheckErrorMsg(ErrorMsg) != ""))
                    {
                        ReturnErrorStr = CheckErrorMsg(ErrorMsg);
                        MessagingCenter.Send<DashboardViewModel>(this, "UpdateReturnError");
                    }
                    else
                        MessagingCenter.Send<DashboardViewModel, String>(this, "UpdateError", SelectedStatusPickerItem.Description);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the awaited calls or from reading the arguments ends here:
                // IsBusy is reset, a generic message is shown and the exception is handed to
                // PostError.
                IsBusy = false;
                this.DisplayError(Resources.AppResources.UnexpectedErrorMsg);
                this.PostError(ex);
            }
        }

        /// <summary>
        /// Returns the date after the first ", " in a group key, parsed exactly as MM/dd/yy.
        /// Parsing uses the current culture, the same culture ToString used to build the keys, so
        /// the culture's date separator matches on both sides. Text that does not fit the pattern
        /// makes ParseExact throw FormatException, which SaveClickedConfirm's catch block reports.
        /// </summary>
        protected static DateTime ParseScheduleGroupKeyDate(string key)
        {
            return DateTime.ParseExact(key.Substring(key.IndexOf(", ") + 2), "MM/dd/yy", CultureInfo.CurrentCulture);
        }

#region Group
        /// <summary>
        /// There are eight DisplayGroupFieldN flags, one per group slot. Each setter raises
        /// OnPropertyChanged under its own literal name on every set, even when the value is
        /// unchanged, so the string must be renamed together with the property for bindings to keep
        /// refreshing.
        /// </summary>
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
        /// One command per group slot, assignable only within this class and its subclasses. These
        /// auto-properties raise no change notification, so a command assigned after a binding has
        /// read the property does not reach the view.
        /// </summary>
        public ICommand GroupFocus1Action { get; protected set; }

        public ICommand GroupFocus2Action { get; protected set; }

        public ICommand GroupFocus3Action { get; protected set; }

        public ICommand GroupFocus4Action { get; protected set; }

        public ICommand GroupFocus5Action { get; protected set; }

        public ICommand GroupFocus6Action { get; protected set; }

        public ICommand GroupFocus7Action { get; protected set; }

        public ICommand GroupFocus8Action { get; protected set; }

        /// <summary>
        /// The getter creates an empty GroupValue when the field is null, so readers never get
        /// null, even right after null is assigned through the setter. Slots 2 to 8 follow the same
        /// pattern.
        /// </summary>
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
        /// Caption text for group slot 1; the caption properties of all eight slots store and
        /// notify the same way.
        /// </summary>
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

        /// <summary>
        /// Dashboard background color; it is a plain stored value that raises notification on every
        /// set.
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

        /// <summary>
        /// Setting AccrualList swaps the whole collection and needs this notification, while
        /// changes to items inside the ObservableCollection are reported by the collection itself.
        /// </summary>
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

        public Boolean HasRecords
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

        /// <summary>
        /// The lockout, punch, message, address and location values are stored independently with
        /// no checks between them; for example, setting DashBoardIsLockout does not change
        /// DashBoardLockoutMsg.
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

        public Boolean DashBoardIsPunch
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

        public Boolean DashBoardIsLockout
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

        public Boolean DashBoardShowAddress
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

        public Boolean DashBoardShowLocation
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
        /// Loading flag for the dashboard address lines; it is kept separate from IsBusy and is not
        /// changed by SaveClickedConfirm.
        /// </summary>
        public Boolean DashBoardIsLoadingAddress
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
