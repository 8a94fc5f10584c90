/*
 * Loads a supervisor's schedule list for one date, then edits and saves the app's settings. The
 * schedule load fetches the date's schedules from the portal. It then makes two more calls for
 * each schedule: one for its group values and one for the employee photo. The items are grouped by
 * start time, alternate rows are colored, and the list height is sent to the view through
 * MessagingCenter. OpenView4 waits while GetGroupWait is set, then lines up the GPS flags with the
 * device's location mode before showing the settings view. SaveSettings copies the bound picker
 * and toggle values into a Setting, which it persists, and into App.Context.Settings, which it
 * updates in memory.
 */
using CommonUI;
using CommonUI.Controls.RensaLio;
using CommonUI.Interface;
using CommonUI.ViewModels;
using Newtonsoft.Json;
using FenteRio.DataAccess;
using FenteRio.DataAccess.Helpers;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using System.Threading.Tasks;
using FenteRio.Data.Models.EmployeeModel;
using PortableResources.Resources;
using static CommonUI.ViewModels.BaseViewModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.SettingModel;
using System.Linq.Expressions;
using Tools = FenteRio.DataAccess.Tools;

namespace FenteRio.ViewModels
{
    public partial class DashboardViewModel : BaseViewModel
    {
        /// <summary>
        /// OpenView4 sets View4 to true and View6 to false.
        /// </summary>
        public bool View6 { get; set; }
        public bool isAndroid { get; set; }
        public PickerItem SelectedPayPeriod { get; set; }
        public PickerItem SelectedGroup { get; set; }
        public PickerItem SelectedLanguage { get; set; }
        public PickerItem SelectedReminder { get; set; }
        public string EnableAutoBeaconPunchAlert { get; set; }
        /// <summary>
        /// lUseGPS is the setting that gets saved; lUseGPSInDevice records the device location mode
        /// last seen by OpenView4.
        /// </summary>
        public bool lUseGPS { get; set; }
        public bool lUseGPSInDevice { get; set; }
        public bool lEnableNotification { get; set; }
        public bool lEnableOCR { get; set; }
        public bool lEnableDefaultTeam { get; set; }
        public bool lEnableAutoBeaconPunchAlert { get; set; }
        public bool HasUserProfile { get; set; }
        public bool View4 { get; set; }


        /// <summary>
        /// Holds only the latest photo response; each schedule in LoadSupervisorDailySchedule
        /// overwrites it.
        /// </summary>
        private ObservableCollection<EmployeeImage> _EmployeeImage;
        /// <summary>
        /// OpenView4 polls this once a second and opens the settings view once it reads false.
        /// </summary>
        public bool GetGroupWait = false;

        /// <summary>
        /// Builds SchedulesByDate for the given date; ScheduleCount and HasRecords are set from the
        /// number of schedules the portal returned.
        /// </summary>
        private async Task LoadSupervisorDailySchedule(DateTime CurrentDate)
        {
            try
            {
                IsBusy = true;

                //get the schedules from the Portal
                ObservableCollection<Schedule> schList = new ObservableCollection<Schedule>();

                // On a non-success code the method clears IsBusy, shows the error and returns,
                // leaving SchedulesByDate as it was.
                DataResponseList<Schedule> result = await App.Context.GetSchedulesByDate<Schedule>(CurrentDate, null);
                if (result._errorCode == Data.Enumerations.ErrorCodes.Successful)
                {
                    schList = result.DataList;
                }
                else
                {
                    IsBusy = false;
                    DisplayError(result._errorCode);
                    return;
                }

                ObservableCollection<ScheduleItem> ScheduleItemLists = new ObservableCollection<ScheduleItem>();
                foreach (Schedule item in schList)
                {
                    ScheduleItem ScheduleItemList = new ScheduleItem();
                    ScheduleItemList.cEmployeeFirstName = item.cEmployeeFirstName;
                    ScheduleItemList.cEmployeeFullName = item.cEmployeeFullName;
                    // The language-aware name from Tools replaces the full name copied on the line
                    // above, so the displayed name follows App.Context.Settings.cLanguage.
                    ScheduleItemList.cEmployeeFullName = Tools.GetEmployeeNameDisplayString(item.cEmployeeFirstName, item.cEmployeeLastName, App.Context.Settings.cLanguage);
                    ScheduleItemList.cEmployeeID = item.cEmployeeID;
                    ScheduleItemList.cEmployeeLastName = item.cEmployeeLastName;
                    ScheduleItemList.cExpCode = item.cExpCode;
                    ScheduleItemList.cPaycode = item.cPaycode;
                    ScheduleItemList.cRowColor = item.cRowColor;
                    ScheduleItemList.dWorkDate = item.dWorkDate;
                    ScheduleItemList.iEmployeeSeq = item.iEmployeeSeq;
                    ScheduleItemList.iScheduleSeq = item.iScheduleSeq;
                    ScheduleItemList.isSelected = item.isSelected;
                    ScheduleItemList.lShowLineSeparator = item.lShowLineSeparator;
                    ScheduleItemList.nMealMinutes = item.nMealMinutes;
                    ScheduleItemList.nPayCode = item.nPayCode;
                    ScheduleItemList.ShowEndDate = item.ShowEndDate;
                    ScheduleItemList.tEndTime = item.tEndTime;
                    ScheduleItemList.tInPunchTime = item.tInPunchTime;
                    ScheduleItemList.tMealEndTime = item.tMealEndTime;
                    ScheduleItemList.tMealStartTime = item.tMealStartTime;
                    ScheduleItemList.tStartTime = item.tStartTime;
                    ScheduleItemList.IsShowGroup1 = false;
                    ScheduleItemList.IsShowGroup2 = false;
                    // A schedule with no in-punch time is flagged absent.
                    ScheduleItemList.IsAbsentInSchedule = item.tInPunchTime == null ? true : false;

                    ObservableCollection<Schedule> schGVList = new ObservableCollection<Schedule>();
                    // One request per schedule. A failure here ends the whole load, and items
                    // already built are never shown.
                    DataResponseList<Schedule> resultGV = await App.Context.GetSchedulesById<Schedule>(item.iScheduleSeq);
                    if (resultGV._errorCode == Data.Enumerations.ErrorCodes.Successful)
                    {
                        // Only the first schedule in the response supplies the group values.
                        ScheduleItemList.GroupValueList = resultGV.DataList[0].GroupValueList;
                        // Collects the positions of non-null group values as a comma-separated
                        // string. For example, [null, A, null, B] gives "1,3", so A fills
                        // cGroupValue1 and B fills cGroupValue2; a third non-null value would not
                        // be shown.
                        string sIndexIndex = "";
                        for (int i = 0; i < ScheduleItemList.GroupValueList.Count; i++)
                        {
                            if (ScheduleItemList.GroupValueList[i] != null)
                            {
                                sIndexIndex = sIndexIndex + (sIndexIndex == "" ? "" : ",") + i.ToString();
                            }
                        }

                        if (sIndexIndex != "")
                        {
                            string[] arrIndexIndex = sIndexIndex.Split(',');
                            if (arrIndexIndex.Length >= 1)
                            {
                                // Shown as "[value] description".
                                ScheduleItemList.cGroupValue1 = "[" + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[0])].cGroupValue + "] " + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[0])].cGroupValueDescription;
                                ScheduleItemList.IsShowGroup1 = true;
                            }

                            if (arrIndexIndex.Length > 1)
                            {
                                ScheduleItemList.cGroupValue2 = "[" + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[1])].cGroupValue + "] " + ScheduleItemList.GroupValueList[Convert.ToInt32(arrIndexIndex[1])].cGroupValueDescription;
                                ScheduleItemList.IsShowGroup2 = true;
                            }
                        }
                    }
                    else
                    {
                        IsBusy = false;
                        DisplayError(resultGV._errorCode);
                        return;
                    }

                    // Unlike the group call, a failed photo lookup does not stop the load; the
                    // item just hides its image.
                    DataResponseList<EmployeeImage> results = await App.Context.GetSingleEmployeeImage(item.iEmployeeSeq);
                    if (results._errorCode == Data.Enumerations.ErrorCodes.Successful)
                    {
                        _EmployeeImage = results.DataList;
                        if (_EmployeeImage.Count > 0)
                        {
                            byte[] byteArray = _EmployeeImage[0].ImageData;

                            if (byteArray != null)
                            {
                                // The bytes are turned into an ImageSource by the platform's
                                // IImageProcess service.
                                ImageSource img = DependencyService.Get<IImageProcess>().ConvertByteToImage(byteArray);
                                ScheduleItemList.DisplayItemImage = img;
                                ScheduleItemList.IsShowImage = true;
                            }
                            else
                            {
                                ScheduleItemList.IsShowImage = false;
                            }
                        }
                        else
                        {
                            ScheduleItemList.IsShowImage = false;
                        }
                    }
                    else
                    {
                        ScheduleItemList.IsShowImage = false;
                    }
                    ScheduleItemLists.Add(ScheduleItemList);
                }

                // IsBusy is cleared before the grouping and row styling, which run in memory only.
                IsBusy = false;

                // Sorts by start time and groups equal start times under a key such as "02:30PM"
                // for 14:30. tStartTime is read through .Value, so each item needs a start time.
                // This is a deferred query: the loop below and the assignment to SchedulesByDate
                // each enumerate it. Both see the same ScheduleItem objects, so the changes the
                // loop makes carry over.
                var gbp = ScheduleItemLists.OrderBy(s => s.tStartTime).GroupBy(s => s.tStartTime.Value).Select(grp => new Grouping<string, ScheduleItem>(grp.Key.ToString("hh:mmtt"), grp));
                ScheduleItem scheduleItemPrevious = null;

                bool lAddLineSeparator = false;
                int nLoopCount = 0;
                foreach (var s in gbp)
                {
                    foreach (ScheduleItem item in s.GroupItems)
                    {
                        // nLoopCount runs across all groups, not per group. Items 1, 3, 5… get the
                        // alternate color; the others keep the cRowColor copied from the portal.
                        nLoopCount++;
                        if (nLoopCount % 2 == 1)
                        {
                            item.cRowColor = ((Color)App.MergedDictionary["AlternateRowColor"]).ToHex();
                        }

                        // The first item today that starts at or after now, with a start time
                        // different from the item before it, places a separator under that earlier
                        // item, splitting past starts from upcoming ones. For example, with starts
                        // at 08:00, 09:00 and 13:00 and the clock at 10:30, the 09:00 item gets
                        // the separator. lAddLineSeparator limits this to one separator.
                        if (scheduleItemPrevious != null && item.dWorkDate == DateTime.Today && item.tStartTime >= DateTime.Now)
                        {
                            if (scheduleItemPrevious.tStartTime != item.tStartTime && !lAddLineSeparator)
                            {
                                scheduleItemPrevious.lShowLineSeparator = true;
                                lAddLineSeparator = true;
                            }

                        }
                        scheduleItemPrevious = item;

                    }
                }

                SchedulesByDate = new ObservableCollection<Grouping<string, ScheduleItem>>(gbp);

                // The count comes from the portal list, which has the same length as
                // ScheduleItemLists because every schedule is added.
                this.ScheduleCount = schList.Count;
                if (this.ScheduleCount > 0)
                {
                    this.HasRecords = true;
                }
                else
                {
                    this.HasRecords = false;
                }

                // The list height is rows times row height. For example, 4 schedules give 540 on a
                // phone and 640 on a tablet.
                int nRowHeight = 135;
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    nRowHeight = 160;
                }

                MessagingCenter.Send<DashboardViewModel, int>(this, "UpdateDashBoardListView7", this.ScheduleCount * nRowHeight);
            }
            catch (Exception ex)
            {
                // Any exception ends the load with a generic message, and the exception is posted
                // through PostError.
                IsBusy = false;
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Highlights one of seven day slots, with Sunday as Day1 through Saturday as Day7. The
        /// chosen slot gets the first color and every other slot gets the second.
        /// </summary>
        public void ScheduleDateSelect(DayOfWeek WeekNum)
        {
            switch (WeekNum)
            {
                case DayOfWeek.Sunday:
                    SelectedColorDay1 = "#0080FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Monday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#0080FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Tuesday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#0080FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Wednesday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#0080FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Thursday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#0080FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Friday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#0080FF";
                    SelectedColorDay7 = "#E5F2FF";
                    break;
                case DayOfWeek.Saturday:
                    SelectedColorDay1 = "#E5F2FF";
                    SelectedColorDay2 = "#E5F2FF";
                    SelectedColorDay3 = "#E5F2FF";
                    SelectedColorDay4 = "#E5F2FF";
                    SelectedColorDay5 = "#E5F2FF";
                    SelectedColorDay6 = "#E5F2FF";
                    SelectedColorDay7 = "#0080FF";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns midnight of the most recent startOfWeek day on or before dt. For example, a
        /// Wednesday with startOfWeek Monday gives 3 - 1 = 2, so two days back. A Sunday with
        /// startOfWeek Monday gives 0 - 1 = -1, wrapped to 6, so six days back.
        /// </summary>
        public DateTime StartOfWeek(DateTime dt, DayOfWeek startOfWeek)
        {
            int diff = dt.DayOfWeek - startOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }
            return dt.AddDays(-1 * diff).Date;
        }

        /// <summary>
        /// This is async void, so callers cannot await it. It polls for up to
        /// App.Context.HttpClientTimeout one-second steps and stops early once GetGroupWait is
        /// false.
        /// </summary>
        private async void OpenView4()
        {
            IsBusy = true;
            for (int nCount = 0; nCount < App.Context.HttpClientTimeout; nCount++)
            {
                if (!GetGroupWait)
                    break;

                await Task.Delay(1000);
            }

            IsBusy = false;

            // If device location is off, GPS is turned off. If it is on and differs from the mode
            // last recorded, the new mode is recorded and GPS is turned on. Otherwise the user's
            // lUseGPS choice stays as it is.
            bool lLocationMode = DependencyService.Get<ITools>().GetLocationMode();
            if (!lLocationMode)
            {
                lUseGPS = false;
            }
            else
            {
                if (lUseGPSInDevice != lLocationMode)
                {
                    lUseGPSInDevice = lLocationMode;
                    lUseGPS = true;
                }
            }

            //show the label on the action bar
            if (isAndroid)
            {
                // On Android the titles are set before ChangeActionBarTitle is called, so the
                // action bar shows the Settings title.
                App.BackTitleText = " ";
                App.FunctionNameTitleText = AppResources.Settings;
                DependencyService.Get<ITools>().ChangeActionBarTitle(true);
            }

            // View6 is hidden in the same step so only the settings view is visible.
            View4 = true;
            View6 = false;
        }

        #region Fields

        /// <summary>
        /// SaveSettings reads _selectedPage, _selectedEmployeeDisplay and _selectedGroupDisplay
        /// without null checks, so they must be set before it runs. _selectedPayPeriod must also be
        /// set when HasUserProfile is true.
        /// </summary>
        private PickerItem _selectedPage;
        private PickerItem _selectedPayPeriod;
        private PickerItem _selectedPayCycle;
        private PickerItem _selectedEmployeeDisplay;
        private PickerItem _selectedGroupDisplay;
        private bool _isOffline;
        private int _offlinePunchCount;
        private bool _showUploadPunchSection;
        private string _uploadPunchString;

        #endregion

        /// <summary>
        /// The wrapped properties here raise change notifications by string name, so a renamed
        /// property needs its string changed to match.
        /// </summary>
        public bool IsOffline
        {
            get => _isOffline;
            set
            {
                _isOffline = value;
                OnPropertyChanged("IsOffline");
            }
        }
        public int OfflinePunchCount
        {
            get => _offlinePunchCount;
            set
            {
                _offlinePunchCount = value;
                OnPropertyChanged("OfflinePunchCount");
            }
        }

        public bool ShowUploadPunchSection
        {
            get => _showUploadPunchSection;
            set
            {
                _showUploadPunchSection = value;
                OnPropertyChanged("ShowUploadPunchSection");
            }
        }


        public string UploadPunchString
        {
            get => _uploadPunchString;
            set
            {
                _uploadPunchString = value;
                OnPropertyChanged("UploadPunchString");
            }
        }

        /// <summary>
        /// Fills a Setting from the bound values, mirrors it into App.Context.Settings, updates the
        /// notification token, then persists it with SaveMobileSettings.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                IsBusy = true;

                Setting s = new Setting();
                s.nHomePageEnum = _selectedPage.ID;
                s.lUseGPS = lUseGPS;
                // Turning GPS off also clears the cached last location and resets its timestamp to
                // DateTime.MinValue.
                if (!lUseGPS)
                {
                    App.Context.Session.GPSLastLocation = "";
                    App.Context.Session.GPSLastUpdated = DateTime.MinValue;
                }
                s.lEnableNotification = lEnableNotification;

                // Without a user profile, the pay cycle and group-by values are left unset and the
                // pay period is fixed to CURRENT.
                if (HasUserProfile)
                {
                    s.nPayPeriodEnum = _selectedPayPeriod.ID;
                    if (_selectedPayCycle != null)
                        s.cPayCycleDescription = _selectedPayCycle.Description;
                    else
                        s.cPayCycleDescription = "";
                    if (SelectedGroup != null)
                        s.nGroupNumberToGroupBy = SelectedGroup.ID;
                }
                else
                {
                    s.nPayPeriodEnum = (int)Data.Enumerations.PayPeriod.CURRENT;
                }
                s.nEmployeeDisplayEnum = _selectedEmployeeDisplay.ID;
                s.nGroupDisplayEnum = _selectedGroupDisplay.ID;
                s.cLanguage = SelectedLanguage.Code;
                s.nLoginMethod = App.Context.Settings.nLoginMethod;
                s.lUseTouchID = App.Context.Settings.lUseTouchID;
                if (SelectedReminder != null)
                {
                    // The saved reminder value is the picker ID plus one. The in-memory setting is
                    // reset to the plain ID afterwards, so for ID 0 the saved value is 1 while
                    // App.Context.Settings holds 0.
                    s.nExportScheduleReminder = SelectedReminder.ID + 1;
                }
                // These three flags go into App.Context.Settings first and are then copied from
                // there into s.
                App.Context.Settings.lEnableOCR = lEnableOCR;
                App.Context.Settings.lEnableDefaultTeam = lEnableDefaultTeam;
                App.Context.Settings.lEnableAutoBeaconPunchAlert = lEnableAutoBeaconPunchAlert;
                // The beacon alert flag is also passed to the platform tools as "1" or "0" under
                // the "EnableAutoBeaconPunchAlert" key.
                if (lEnableAutoBeaconPunchAlert)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EnableAutoBeaconPunchAlert", "1");
                }
                else
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EnableAutoBeaconPunchAlert", "0");
                }

                s.lEnableOCR = App.Context.Settings.lEnableOCR;
                s.lEnableDefaultTeam = App.Context.Settings.lEnableDefaultTeam;
                s.lEnableAutoBeaconPunchAlert = App.Context.Settings.lEnableAutoBeaconPunchAlert;
                s.lDashBoardTap1 = DashBoardTap1Checked;
                s.lDashBoardTap2 = DashBoardTap2Checked;
                s.lDashBoardTap3 = DashBoardTap3Checked;

                // An exception while mirroring is reported, but the token update and the save
                // below still run.
                try
                {
                    App.Context.Settings.lDashBoardTap1 = s.lDashBoardTap1;
                    App.Context.Settings.lDashBoardTap2 = s.lDashBoardTap2;
                    App.Context.Settings.lDashBoardTap3 = s.lDashBoardTap3;

                    App.Context.Settings.nHomePageEnum = s.nHomePageEnum;
                    App.Context.Settings.lEnableNotification = s.lEnableNotification;
                    App.Context.Settings.nPayPeriodEnum = s.nPayPeriodEnum;
                    App.Context.Settings.cPayCycleDescription = s.cPayCycleDescription;
                    App.Context.Settings.nGroupNumberToGroupBy = s.nGroupNumberToGroupBy;
                    App.Context.Settings.nEmployeeDisplayEnum = s.nEmployeeDisplayEnum;
                    App.Context.Settings.nGroupDisplayEnum = s.nGroupDisplayEnum;
                    App.Context.Settings.cLanguage = s.cLanguage;
                    App.Context.Settings.nExportScheduleReminder = s.nExportScheduleReminder;
                }
                catch (Exception ex)
                {
                    DisplayError(AppResources.UnexpectedErrorMsg);
                    PostError(ex);
                }
                // The second argument is the inverse of lEnableNotification, so it is true when
                // notifications are turned off.
                App.Context.UpdateNotificationToken(GetNotificationToken(), !lEnableNotification, App.AppType);
                App.Context.SaveMobileSettings(s);
                // This runs after the save and replaces the ID-plus-one value written at the
                // mirroring step with the plain picker ID.
                if (SelectedReminder != null)
                {
                    App.Context.Settings.nExportScheduleReminder = SelectedReminder.ID;
                }
                // The session period is taken from the SelectedPayPeriod property, not from the
                // _selectedPayPeriod field used earlier in this method.
                if (SelectedPayPeriod != null)
                {
                    App.nPeriodSession = SelectedPayPeriod.ID;
                }

                IsBusy = false;
            }
            catch (Exception ex)
            {
                // The outer catch shows the generic message and posts the exception; IsBusy keeps
                // whatever value it had.
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }
    }
}
