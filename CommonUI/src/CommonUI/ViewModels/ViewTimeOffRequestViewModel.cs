/*
 * Loads the signed-in employee's time-off requests and shapes them for a calendar tab and a
 * grouped detail list, with counts per status and a filter page. LoadData drives the flow:
 * InitData settles the date range, fetches only when that range differs from the last successful
 * fetch, then filters, sorts, groups and colours the requests. LoadStatusCounts then counts the
 * unfiltered requests in a six-week calendar window, and "RefreshCalendar" is sent over
 * MessagingCenter. The FilterViewModel is shared with the pushed FilterView; its FilterClicked
 * event re-runs LoadData, and FilterClick tells InitData to take its dates from the filter instead
 * of resetting them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using PortableResources.Resources;

using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.Base.ScheduleModel;
using CommonUI.Controls.RensaLio;

using FenteRio.Data.Enumerations;
using Xamarin.Essentials;
using FenteRio.DataAccess.Helpers;
using CommonUI.Views;


namespace CommonUI.ViewModels
{
    /// <summary>
    /// View model for the time-off request screen; views bind to its properties, and each setter
    /// raises OnPropertyChanged with the property's own name so bindings refresh.
    /// </summary>
    public class ViewTimeOffRequestViewModel : BaseViewModel
    {
        public ICommand CalendarClickAction { get; protected set; }
        public ICommand DetailClickAction { get; protected set; }

        /// <summary>
        /// Created once in the constructor and reused for every FilterView push, so the filter
        /// selections stay between visits and InitData reads them on each load.
        /// </summary>
        private FilterViewModel _filterViewModel;

        /// <summary>
        /// Page1 shows the calendar tab and Page2 the detail tab; SetTabSelected sets both, so
        /// exactly one is true after any call to it.
        /// </summary>
        private bool _Page1 = true;
        public bool Page1 { get { return _Page1; } set { _Page1 = value; OnPropertyChanged("Page1"); } }
        private bool _Page2 = false;
        public bool Page2 { get { return _Page2; } set { _Page2 = value; OnPropertyChanged("Page2"); } }

        /// <summary>
        /// The tab colours are read from App.MergedDictionary when the view model is built, not
        /// when a tab is chosen.
        /// </summary>
        public Color _selectedColor = (Color)App.MergedDictionary["TabSelected"];
        public Color _unSelectedColor = Color.FromHex("#C3C3C3");

        private Color _selectedTabTextColor = (Color)App.MergedDictionary["Link"];
        private Color _unSelectedTabTextColor = (Color)App.MergedDictionary["DefaultText"];

        private Color _selectedTabBackgroundColor = (Color)App.MergedDictionary["TabSelectedBackground"];
        private Color _unSelectedTabBackgroundColor = (Color)App.MergedDictionary["TabBackground"];

        /// <summary>
        /// The six tab colour properties are set only by SetTabSelected, always as one selected set
        /// and one unselected set.
        /// </summary>
        private Color _calendarLineColor;
        public Color CalendarLineColor
        {
            get { return _calendarLineColor; }
            set { _calendarLineColor = value; OnPropertyChanged("CalendarLineColor"); }
        }
        
        private Color _calendarTextColor;
        public Color CalendarTextColor
        {
            get { return _calendarTextColor; }
            set { _calendarTextColor = value; OnPropertyChanged("CalendarTextColor"); }
        }

        private Color _calendarBackgroundColor;
        public Color CalendarBackgroundColor
        {
            get { return _calendarBackgroundColor; }
            set { _calendarBackgroundColor = value; OnPropertyChanged("CalendarBackgroundColor"); }
        }

        private Color _detailLineColor;
        public Color DetailLineColor
        {
            get { return _detailLineColor; }
            set { _detailLineColor = value; OnPropertyChanged("DetailLineColor"); }
        }

        private Color _detailTextColor;
        public Color DetailTextColor
        {
            get { return _detailTextColor; }
            set { _detailTextColor = value; OnPropertyChanged("DetailTextColor"); }
        }

        private Color _detailBackgroundColor;
        public Color DetailBackgroundColor
        {
            get { return _detailBackgroundColor; }
            set { _detailBackgroundColor = value; OnPropertyChanged("DetailBackgroundColor"); }
        }

        /// <summary>
        /// Holds the login and full name; InitData orders them by
        /// App.Context.Settings.nEmployeeDisplayEnum.
        /// </summary>
        private string _cEmployeeDetail;
        public string cEmployeeDetail
        {
            get { return _cEmployeeDetail; }
            set { _cEmployeeDetail = value; OnPropertyChanged("cEmployeeDetail"); }
        }

        private int _nTotal;
        public int nTotal
        {
            get { return _nTotal; }
            set { _nTotal = value; OnPropertyChanged("nTotal"); }
        }

        private bool _IsDone;
        public bool IsDone
        {
            get { return _IsDone; }
            set { _IsDone = value; OnPropertyChanged("IsDone"); }
        }

        private List<DateTime> _DateArray = new List<DateTime>();
        public List<DateTime> DateArray
        {
            get { return _DateArray; }
            set { _DateArray = value; OnPropertyChanged("DateArray"); }
        }

        #region Select Page
        private bool _isRegularMode;
        public bool IsRegularMode
        {
            get { return _isRegularMode; }
            set { _isRegularMode = value; OnPropertyChanged("IsRegularMode"); }
        }

        private bool _isSelectMode;
        public bool IsSelectMode
        {
            get { return _isSelectMode; }
            set { _isSelectMode = value; OnPropertyChanged("IsSelectMode"); }
        }

        private bool _isApproveMode;
        public bool IsApproveMode
        {
            get { return _isApproveMode; }
            set { _isApproveMode = value; OnPropertyChanged("IsApproveMode"); }
        }

        private bool _isDeclineMode;
        public bool IsDeclineMode
        {
            get { return _isDeclineMode; }
            set { _isDeclineMode = value; OnPropertyChanged("IsDeclineMode"); }
        }

        public ICommand SelectApproveAction { get; protected set; }
        public ICommand SelectDeclineAction { get; protected set; }
        public ICommand ApproveSelectedAction { get; protected set; }
        public ICommand DeclineSelectedAction { get; protected set; }
        public ICommand CancelAction { get; protected set; }

        public ICommand FilterAction { get; protected set; }

        public ICommand SelectAllAction { get; protected set; }
        public ICommand DeselectAllAction { get; protected set; }
        #endregion

        /// <summary>
        /// Every request from the last fetch, unfiltered; the filters work on copies, and
        /// LoadStatusCounts counts from this list directly.
        /// </summary>
        private ObservableCollection<TimeOffRequest> _reqList = new ObservableCollection<TimeOffRequest>();
        public List<DateTime> reqList;

        /// <summary>
        /// The filtered and sorted requests from the last InitData, before grouping.
        /// </summary>
        public List<TimeOffRequest> FilteredReqList;

        /// <summary>
        /// Bound list of day groups; InitData builds SchedulesGroupedTemp fully and then assigns it
        /// here, so the view gets the whole list through one property change.
        /// </summary>
        private ObservableCollection<Grouping<string, TimeOffRequest>> _schedulesGrouped;
        public ObservableCollection<Grouping<string, TimeOffRequest>> SchedulesGrouped
        {
            get { return _schedulesGrouped; }
            set { _schedulesGrouped = value; OnPropertyChanged("SchedulesGrouped"); }
        }

        private ObservableCollection<Grouping<string, TimeOffRequest>> _schedulesGroupedTemp;
        public ObservableCollection<Grouping<string, TimeOffRequest>> SchedulesGroupedTemp
        {
            get { return _schedulesGroupedTemp; }
            set { _schedulesGroupedTemp = value; OnPropertyChanged("SchedulesGroupedTemp"); }
        }

        /// <summary>
        /// The range of the last successful fetch; InitData compares against it to skip a fetch,
        /// and LoadData(true) clears it so the next load must fetch.
        /// </summary>
        private DateTime? _startDate;
        private DateTime? _endDate;

        /// <summary>
        /// FilterAction opens the filter page only while this is false.
        /// </summary>
        public bool AlreadyClicked;

        public ViewTimeOffRequestViewModel(INavigation navigation)
        {
            // Runs before any command exists, so the network check comes first in construction.
            CheckNetworkStatus();

            // The two tab commands only change colours and Page1/Page2; neither loads data.
            CalendarClickAction = new Command(() =>
            {
                SetTabSelected("Calendar");
            });

            DetailClickAction = new Command(() =>
            {
                SetTabSelected("Detail");
            });

            _navigation = navigation;

            _filterViewModel = new FilterViewModel(_navigation);
            // Status ID 100 stands for "All", which InitData treats as no status filter, so the
            // list is unfiltered before the picker list is built.
            _filterViewModel.SelectedStatusPickerItem = new PickerItem() { ID = 100, Description = AppResources.All };
            // Applying the filter reloads through LoadData(false), so the cached range is kept
            // unless the filter dates changed it.
            _filterViewModel.FilterClicked += _filterViewModel_FilterClicked;

            IsRegularMode = true;
            IsSelectMode = false;
            IsApproveMode = false;
            IsDeclineMode = false;
            // Device.OnPlatform returns its first argument on iOS, its second on Android and its
            // third on Windows Phone, so this is true on iOS and Windows Phone.
            isIOS =  Device.OnPlatform(true, false, true);
            OnTapCommand = new Command(() =>
            {
                MessagingCenter.Send(this, "Hamburger");
            });
            // Fills the filter pickers on first use, pushes the shared FilterView and then sets
            // FilterClick so the next InitData takes its range from the filter dates.
            FilterAction = new Command(async () =>
            {
                if (!AlreadyClicked)
                {
                    // Paycode pickers come from FilterViewModel.InitData, loaded only while the
                    // list is still null.
                    if (_filterViewModel.PaycodePickerItemList == null)
                    {
                        await _filterViewModel.InitData();
                    }

                    // The status list is built once, with "All" (ID 100) first, followed by the
                    // Pending, Approved and Declined statuses.
                    if (_filterViewModel.StatusPickerItemList == null)
                    {
                        var statusList = new List<PickerItem>();
                        statusList.Add(new PickerItem() { ID = 100, Description = AppResources.All });
                        statusList.Add(new PickerItem() { ID = (int)RequestStatus.Pending, Description = AppResources.Pending });
                        statusList.Add(new PickerItem() { ID = (int)RequestStatus.Approved, Description = AppResources.Approved });
                        statusList.Add(new PickerItem() { ID = (int)RequestStatus.Declined, Description = AppResources.Declined });
                        _filterViewModel.StatusPickerItemList = new ObservableCollection<PickerItem>(statusList);
                        // Selecting the first item puts the status filter back on "All" when the
                        // list is first built.
                        _filterViewModel.SelectedStatusPickerItem = _filterViewModel.StatusPickerItemList[0];
                    }

                    // PushAsync finishes once the page is shown, so FilterClick is set while the
                    // filter page is still open and before its FilterClicked can fire.
                    await _navigation.PushAsync(new FilterView(_filterViewModel, "Back") { Title = AppResources.Filter_Requests });
                    FilterClick = true;
                    AlreadyClicked = false;
                }
            });

            SelectAllAction = new Command(() =>
            {
            });

            DeselectAllAction = new Command(() =>
            {
            });
        }

        private void _filterViewModel_FilterClicked(object sender, EventArgs e)
        {
            LoadData(false);
        }

        public bool FilterStatus = false;
        public bool FilterClick = false;

        /// <summary>
        /// Sets the colours and Page flags for "Calendar" or "Detail"; any other string leaves
        /// everything as it was.
        /// </summary>
        private void SetTabSelected(string selectedTab)
        {
            if (selectedTab == "Calendar")
            {
                CalendarLineColor = _selectedColor;
                CalendarBackgroundColor = _selectedTabBackgroundColor;
                CalendarTextColor = _selectedTabTextColor;

                DetailLineColor = _unSelectedColor;
                DetailBackgroundColor = _unSelectedTabBackgroundColor;
                DetailTextColor = _unSelectedTabTextColor;

                Page1 = true;
                Page2 = false;
            }
            else if (selectedTab == "Detail")
            {
                CalendarLineColor = _unSelectedColor;
                CalendarBackgroundColor = _unSelectedTabBackgroundColor;
                CalendarTextColor = _unSelectedTabTextColor;

                DetailLineColor = _selectedColor;
                DetailBackgroundColor = _selectedTabBackgroundColor;
                DetailTextColor = _selectedTabTextColor;

                Page1 = false;
                Page2 = true;
            }
        }

        /// <summary>
        /// Full reload: InitData, status counts for the current month, filter dates copied to
        /// fstartDate/fendDate, then the calendar refresh message. Being async void, callers cannot
        /// await it, and errors go to PostError.
        /// </summary>
        public async void LoadData(bool pForceRefresh = false)
        {
            try
            {
                IsBusy = true;
                // Clearing the cached range makes the range check in InitData fail, so the
                // requests are fetched again even when the dates are unchanged.
                if (pForceRefresh)
                {
                    _startDate = null;
                    _endDate = null;
                }
                await InitData();
                // Counts always start from the first day of today's month, whatever range was
                // loaded.
                LoadStatusCounts(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                IsBusy = false;

                if (_filterViewModel.FromDate != null)
                {
                    fstartDate = _filterViewModel.FromDate.Value;
                }
                if (_filterViewModel.ToDate != null)
                {
                    fendDate = _filterViewModel.ToDate.Value;
                }

                // Sent last, after the counts and fstartDate/fendDate are set, so a receiver can
                // read them.
                MessagingCenter.Send(this, "RefreshCalendar");
            }
            catch (Exception e)
            {
                PostError(e);
            }
        }

        /// <summary>
        /// Copies of the filter's From and To dates, set by LoadData only when those dates are not
        /// null; otherwise they keep their previous values.
        /// </summary>
        public DateTime fstartDate;
        public DateTime fendDate;
        
        /// <summary>
        /// Works out the date range, fetches requests when the range changed, applies the status,
        /// name and paycode filters, and rebuilds the day groups with alternating row colours.
        /// Errors, including failures in the grouping, are passed to PostError.
        /// </summary>
        public async Task InitData()
        {
            try
            {
                var today = DateTime.Today;
                // Default range: from the first day of this month one year back up to the first of
                // January three years ahead. For a day in month 5 of year Y, that is day 1 of
                // month 5 in year Y-1 up to January 1 of year Y+3.
                var startDate = new DateTime(today.Year - 1, today.Month, 1);
                var endDate = (DateTime?)new DateTime(today.Year + 3, 1, 1);
                var name = await App.Context.GetProfileEmployeeFullName();

                // A value of 0 puts the login in brackets before the name; any other value puts it
                // after the name.
                if (App.Context.Settings.nEmployeeDisplayEnum == 0) //EmployeeID + EmployeeFullName
                {
                    cEmployeeDetail = "[" + App.Context.Profile.Employee.cLogin + "] " + name;
                }
                else
                {
                    cEmployeeDetail = name + " [" + App.Context.Profile.Employee.cLogin + "]";
                }

                IsCalendarDriven = App.Context.Profile.Employee.lCalendarDriven;

                // Reapplies the current tab so the colours are set on the first load too, when
                // they still hold their defaults.
                if (Page1)
                {
                    SetTabSelected("Calendar");
                }
                else
                {
                    SetTabSelected("Detail");
                }

                // After a filter visit, non-null filter dates replace the defaults and the flag is
                // cleared. On any other load the filter dates are reset to the defaults, so they
                // show the range being loaded.
                if (FilterClick == true)
                {
                    if (_filterViewModel.FromDate != null)
                        startDate = _filterViewModel.FromDate.Value;
                    if (_filterViewModel.ToDate != null)
                        endDate = _filterViewModel.ToDate.Value;
                    FilterClick = false;
                }
                else
                {
                    _filterViewModel.FromDate = startDate;
                    _filterViewModel.ToDate = endDate;
                }

                // Fetches only when the range differs from the last successful fetch; applying a
                // filter with unchanged dates reuses _reqList and only filters again.
                if (!(startDate == _startDate && endDate == _endDate))
                {

                    IsBusy = true;
                    // Passes the employee's iSeq together with the range; IsBusy is true only
                    // while the call runs.
                    var response = await App.Context.GetTimeOffRequests<TimeOffRequest>(startDate, 
                                                                                        endDate, 
                                                                                        App.Context.Profile.Employee.iSeq, 
                                                                                        true);
                    IsBusy = false;

                    if (response._errorCode == ErrorCodes.Success)
                    {
                        _reqList = response.DataList;
                        // The range is recorded only when the fetch succeeded, so a failed range
                        // is fetched again on the next load.
                        _startDate = startDate;
                        _endDate = endDate;
                    }
                    else
                    {
                        // On failure the list is emptied before the error is shown, so the counts
                        // and groups below are built from no requests.
                        _reqList = new ObservableCollection<TimeOffRequest>();
                        DisplayError(response._errorCode);
                    }

                }

                // Filtering works on a copy, so _reqList keeps every fetched request for later
                // loads and for LoadStatusCounts.
                var filteredReqList = _reqList.ToList();

                // Status ID 100 ("All") or no selection skips this filter; any other ID keeps only
                // requests with that iStatus.
                if (_filterViewModel.SelectedStatusPickerItem != null && _filterViewModel.SelectedStatusPickerItem.ID != 100)
                {
                    filteredReqList = filteredReqList.Where(r => r.iStatus == _filterViewModel.SelectedStatusPickerItem.ID).ToList();
                }

                // A blank or whitespace-only name skips the filter; otherwise the untrimmed text
                // is matched with string.Contains, which is ordinal and case-sensitive.
                if (_filterViewModel.Name != null && _filterViewModel.Name.Trim() != "")
                {
                    filteredReqList = filteredReqList.Where(r => r.cEmployeeFullName.Contains(_filterViewModel.Name)).ToList();
                }

                // A negative paycode ID, or no selection, skips the paycode filter.
                if (_filterViewModel.SelectedPaycodePickerItem != null && _filterViewModel.SelectedPaycodePickerItem.ID >= 0)
                {
                    filteredReqList = filteredReqList.Where(r => r.nPayCode == _filterViewModel.SelectedPaycodePickerItem.ID).ToList();
                }

                filteredReqList = filteredReqList.OrderBy(r => r.dWorkDate).ThenBy(r => r.dRequestedDate).ToList();

                FilteredReqList = filteredReqList;

                // DateTime.MinValue stays as the marker when no request falls on that side of
                // today.
                DateTime upcomingFirstDate = DateTime.MinValue;
                DateTime previousFirstDate = DateTime.MinValue;

                // upcomingFirstDate is the earliest work date from today on, and previousFirstDate
                // is the latest work date before today.
                var upcoming = filteredReqList.Where(x => x.dWorkDate >= DateTime.Today).OrderBy(x => x.dWorkDate).ToList();
                if (upcoming.Count > 0)
                    upcomingFirstDate = upcoming[0].dWorkDate;

                var previous = filteredReqList.Where(x => x.dWorkDate < DateTime.Today).OrderByDescending(x => x.dWorkDate).ToList();
                if (previous.Count > 0)
                    previousFirstDate = previous[0].dWorkDate;

                // Groups by the date part of tStartTime, so a request without tStartTime makes
                // .Value throw, which ends InitData in the catch below. The key reads as day of
                // week plus MM/dd/yyyy, with "||1" added when the date equals upcomingFirstDate
                // and "||0" when it equals previousFirstDate.
                var scheduleList = filteredReqList
                    .OrderBy(s => s.dWorkDate)
                    .ThenBy(s => s.dRequestedDate)
                    .GroupBy(s => s.tStartTime.Value.Date).Select(grp => new Grouping<string, TimeOffRequest>(grp.Key.DayOfWeek + ", " + grp.Key.ToString("MM/dd/yyyy") + (grp.Key == upcomingFirstDate ? "||1" : "") + (grp.Key == previousFirstDate ? "||0" : ""), grp))
                    .ToList();

                SchedulesGroupedTemp = new ObservableCollection<Grouping<string, TimeOffRequest>>();
                // Groups with a work date from today on go first, in ascending date order.
                foreach (Grouping<string, TimeOffRequest> recordList in scheduleList.Where(o => o.Any(p => p.dWorkDate >= DateTime.Today)))
                {
                    foreach (TimeOffRequest record in recordList)
                    {
                        // IsToday and IsTodayLastRecord are cleared on every record that is shown.
                        record.IsToday = false;
                        record.IsTodayLastRecord = false;
                    }
                    SchedulesGroupedTemp.Add(recordList);
                }

                // Groups with a work date before today come next, walked backwards so the most
                // recent past day comes first.
                var scheduleList1 = scheduleList.Where(o => o.Any(p => p.dWorkDate < DateTime.Today)).ToList();
                for (int x = scheduleList1.Count - 1; x >= 0; x--)
                {
                    foreach (TimeOffRequest record in scheduleList1[x])
                    {
                        record.IsToday = false;
                        record.IsTodayLastRecord = false;
                    }
                    SchedulesGroupedTemp.Add(scheduleList1[x]);
                }
                SchedulesGrouped = new ObservableCollection<Grouping<string, TimeOffRequest>>();
                SchedulesGrouped = SchedulesGroupedTemp;

                // Row colours restart in each group: the 1st, 3rd and 5th records get
                // RegularRowColor and the 2nd and 4th get AlternateRowColor, stored as hex
                // strings.
                foreach (Grouping<string, TimeOffRequest> group in SchedulesGrouped)
                {
                    int i = 0;
                    foreach (TimeOffRequest record in group.GroupItems)
                    {
                        i++;
                        if (i % 2 == 1)
                            record.cRowColor = ((Color)App.MergedDictionary["RegularRowColor"]).ToHex();
                        else
                            record.cRowColor = ((Color)App.MergedDictionary["AlternateRowColor"]).ToHex();
                    }
                }
            }
            catch (Exception e)
            {
                PostError(e);
            }
        }

        private bool _isIOS;
        public bool isIOS
        {
            get { return _isIOS; }
            set { _isIOS = value; OnPropertyChanged("isIOS"); }
        }

        private string _MenuTitle;
        public string MenuTitle
        {
            get { return _MenuTitle; }
            set { _MenuTitle = value; OnPropertyChanged("MenuTitle"); }
        }

        public event EventHandler SelectedGroupClicked;


        #region Properties

        public ICommand OnTapCommand { protected set; get; }

        /// <summary>
        /// The setter acts only on a non-null value that differs from the current one, and it
        /// raises no property change.
        /// </summary>
        TimeOffRequest _selectedRecord = null;
        public TimeOffRequest SelectedRecord
        {
            set
            {
                if (_selectedRecord != value)
                {
                    if (value != null)
                    {
                        _selectedRecord = value;
                        NavigateToDetail(_selectedRecord);
                    }
                }
            }
            get { return _selectedRecord; }
        }

        /// <summary>
        /// Opens the detail page, then clears _selectedRecord so that choosing the same record
        /// again still opens the page.
        /// </summary>
        private async void NavigateToDetail(TimeOffRequest pSelectedRecord)
        {
            // A record whose iStatus is -999 is passed to the detail view whole; any other record
            // is passed by its iScheduleSeq.
            if (pSelectedRecord.iStatus == -999)
            {
                await _navigation.PushAsync(new ManageTimeOffRequestDetailsView(pSelectedRecord, null));
            }
            else
            {
                await _navigation.PushAsync(new ManageTimeOffRequestDetailsView(pSelectedRecord.iScheduleSeq, null));
            }

            _selectedRecord = null;
        }

        public bool IsCalendarDriven
        {
            get { return _IsCalendarDriven; }
            set { _IsCalendarDriven = value; OnPropertyChanged("IsCalendarDriven"); }
        }

        private bool _IsCalendarDriven;

        #endregion

        /// <summary>
        /// Sets the status count labels for the calendar page that contains currentMonth, counting
        /// from the unfiltered _reqList so the name, status and paycode filters do not change the
        /// numbers.
        /// </summary>
        public void LoadStatusCounts(DateTime currentMonth)
        {
            DateTime startDate = new DateTime(currentMonth.Year, currentMonth.Month, 1);
            // Steps back to the Sunday that starts the first calendar row: DayOfWeek is 0 for
            // Sunday, so if the 1st falls on a Wednesday (3) the window starts three days earlier.
            startDate = startDate.AddDays(-(int)startDate.DayOfWeek);
            // Six rows of seven days give 42 days; endDate is excluded, so a work date equal to it
            // is not counted.
            DateTime endDate = startDate.AddDays(6 * 7);

            var requests = _reqList
                .Where(x => x.dWorkDate >= startDate && x.dWorkDate < endDate)
                .ToList();

            // The pending count includes both PendingLocal and Pending requests; each label is the
            // resource text followed by the count in brackets.
            var stauts = requests.Count(x => x.iStatus == (int)RequestStatus.PendingLocal || x.iStatus == (int)RequestStatus.Pending);
            PendingDescription = $"{AppResources.Pending} ({stauts})";

            // Each of the other statuses is counted only against its own RequestStatus value.
            stauts = requests.Count(x => x.iStatus == (int)RequestStatus.Approved);
            ApprovedDescription = $"{AppResources.Approved} ({stauts})";

            stauts = requests.Count(x => x.iStatus == (int)RequestStatus.Declined);
            DeclinedDescription = $"{AppResources.Declined} ({stauts})";

            stauts = requests.Count(x => x.iStatus == (int)RequestStatus.Mixed);
            MixedDescription = $"{AppResources.Mixed} ({stauts})";

            stauts = requests.Count(x => x.iStatus == (int)RequestStatus.CancelPending);
            CancelPendingDescription = $"{AppResources.CancelPending} ({stauts})";

            stauts = requests.Count(x => x.iStatus == (int)RequestStatus.Canceled);
            CanceledDescription = $"{AppResources.Canceled} ({stauts})";

            stauts = requests.Count(x => x.iStatus == (int)RequestStatus.ModifyPending);
            ModifyPendingDescription = $"{AppResources.ModifyPending} ({stauts})";
        }

        #region Description
        /// <summary>
        /// Display strings for the status counts, set only by LoadStatusCounts.
        /// </summary>
        private string _pendingDescription;
        public string PendingDescription
        {
            get { return _pendingDescription; }
            set { _pendingDescription = value; OnPropertyChanged("PendingDescription"); }
        }

        private string _approvedDescription;
        public string ApprovedDescription
        {
            get { return _approvedDescription; }
            private set { _approvedDescription = value; OnPropertyChanged("ApprovedDescription"); }
        }

        private string _declinedDescription;
        public string DeclinedDescription
        {
            get { return _declinedDescription; }
            set { _declinedDescription = value; OnPropertyChanged("DeclinedDescription"); }
        }

        private string _mixedDescription;
        public string MixedDescription
        {
            get { return _mixedDescription; }
            set { _mixedDescription = value; OnPropertyChanged("MixedDescription"); }
        }

        private string _cancelPendingDescription;
        public string CancelPendingDescription
        {
            get { return _cancelPendingDescription; }
            set { _cancelPendingDescription = value; OnPropertyChanged("CancelPendingDescription"); }
        }

        private string _canceledDescription;
        public string CanceledDescription
        {
            get { return _canceledDescription; }
            set { _canceledDescription = value; OnPropertyChanged("CanceledDescription"); }
        }

        private string _modifyPendingDescription;
        public string ModifyPendingDescription
        {
            get { return _modifyPendingDescription; }
            set { _modifyPendingDescription = value; OnPropertyChanged("ModifyPendingDescription"); }
        }
        #endregion
    }
}
