/*
 * Implements the shared tools interface on Android by bridging UI requests to platform services:
 * the main activity's action bar, the calendar provider, location and telephony managers, system
 * settings and external storage. The beacon and punch methods do no scanning themselves. They
 * write flags into default shared preferences or into static fields of
 * PluginsHelp.GeofenceService, whose service instance (self) and proximity manager they pass
 * along, so the service must exist before these calls. Results come back the same way:
 * GetBeaconResult and AccessBeaconsStatus read fields the service holds. Many methods catch every
 * exception, report it through Tool.PostError and return a default value instead of throwing.
 */
namespace FenteRio.Droid
{
    using Android.Content;
    using Android.Database;
    using Android.Net;
    using Android.Provider;
    using Android.Support.V4.Content;
    using CommonUI.Interface;
    using System;
    using Xamarin.Forms;
    using System.IO;
    using Android.Locations;
    using Android.OS;
    using Android.Telephony;
    using System.Threading.Tasks;
    using FenteRio.Data.Models.GroupModel;
    using System.Collections.ObjectModel;
    using static Android.Provider.CalendarContract;

    /// <summary>
    /// Has no instance fields: every call reads or writes state held by MainActivity, App,
    /// CommonUI.App, shared preferences or the geofence service.
    /// </summary>
    public class Tools : ITools
    {
        /// <summary>
        ///  ChangeActionBarTitle : For Android bar title
        /// </summary>
        public void ChangeActionBarTitle(bool MainMenu)
        {
            // While a passcode is being set up the action bar texts are left as they are.
            if (App.SetupPasscode)
                return;

            if (MainMenu)
            {
                // Both branches copy the same two texts from CommonUI.App; only the width step
                // below differs.
                MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
            }
            else
            {
                // Outside the main menu the title first gets the width reserved for when the back
                // button is visible; the main-menu branch keeps the current width.
                MainActivity.FunctionNameTitleParameters.Width = (int)MainActivity.BackVisibleWidth;
                MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
                MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
            }
        }

        /// <summary>
        /// 輸出到行事曆
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Description"></param>
        /// <param name="HasAlarm"></param>
        /// <param name="ReminderTime"></param>
        /// <param name="StartYear"></param>
        /// <param name="StartMonth"></param>
        /// <param name="StartDay"></param>
        /// <param name="StartHour"></param>
        /// <param name="StartMin"></param>
        /// <param name="EndYear"></param>
        /// <param name="EndMonth"></param>
        /// <param name="EndDay"></param>
        /// <param name="EndHour"></param>
        /// <param name="EndMin"></param>
        public void ExportSchedule(string Title, string Description, string HasAlarm, int ReminderTime, int StartYear, int StartMonth, int StartDay, int StartHour, int StartMin, int EndYear, int EndMonth, int EndDay, int EndHour, int EndMin)
        {
            // Works in two modes chosen by the end date. If the end year, month and day are all
            // zero, it removes this app's events that start on the given start date. If all three
            // are positive, it inserts a new event. A mix of zero and positive values does
            // neither.
            try
            {
                // Calendars are queried for id, display name and account name, but only the id is
                // read below.
                Android.Net.Uri calUri = Calendars.ContentUri;
                String[] calendarIdProjection = new String[] { Calendars.InterfaceConsts.Id, Calendars.InterfaceConsts.CalendarDisplayName, Calendars.InterfaceConsts.AccountName };
                // 初始化 event 資訊欄位
                String[] eventProjection = new String[] { Events.InterfaceConsts.Id, 
                                                        Events.InterfaceConsts.Title, 
                                                        Events.InterfaceConsts.Description, 
                                                        Events.InterfaceConsts.Dtstart, 
                                                        Events.InterfaceConsts.Dtend };

                //取得所有行事曆
                ICursor mCursor = MainActivity.activity.ManagedQuery(calUri, calendarIdProjection, null, null, null);

                if (calendarIdProjection.Length > 0)
                {
                    // The first calendar row the provider returns becomes the target of every
                    // insert.
                    mCursor.MoveToPosition(0);
                    int calID = mCursor.GetInt(mCursor.GetColumnIndex(calendarIdProjection[0]));
                    if ((EndYear == 0) && (EndMonth == 0) && (EndDay == 0))
                    {
                        //如未輸入結束時間、則刪除已存在行事曆相同日期時間
                        Android.Net.Uri eventUri = Events.ContentUri;
                        // This description marks events as made by this app: inserts write it and
                        // removal selects by it, so both places must change together or older
                        // events stop matching.
                        String[] eventDescription = { "NOVAmobile " + PortableResources.Resources.AppResources.Schedule };
                        string Selection = "description=?";

                        // Matches come sorted by start time; eventProjection's order matters
                        // because indexes 0, 3 and 4 are read below.
                        mCursor = MainActivity.activity.ManagedQuery(eventUri, eventProjection, Selection, eventDescription, "dtstart ASC");
                        if (mCursor.MoveToFirst())
                        {

                            do
                            {

                                //讀出每個事件的開始時間
                                var StartTimeInMiliseconds = mCursor.GetLong(mCursor.GetColumnIndex(eventProjection[3]));
                                //讀出每個事件的結束時間
                                var EndTimeInMiliseconds = mCursor.GetLong(mCursor.GetColumnIndex(eventProjection[4]));

                                // Rows whose start or end time is zero or missing are skipped.
                                if ((StartTimeInMiliseconds > 0) && (EndTimeInMiliseconds > 0))
                                {
                                    // Provider times are milliseconds since the Unix epoch in UTC;
                                    // adding them to the epoch and converting gives local
                                    // wall-clock time, e.g. 3600000 ms is one hour past the epoch
                                    // before conversion.
                                    DateTime StartTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                                    StartTime = StartTime.AddMilliseconds(StartTimeInMiliseconds);
                                    DateTime StartLocalTime = StartTime.ToLocalTime();

                                    DateTime EndTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                                    EndTime = EndTime.AddMilliseconds(EndTimeInMiliseconds);
                                    DateTime EndLocalTime = EndTime.ToLocalTime();

                                    // Built with no time-zone conversion, so its formatted date is
                                    // exactly StartYear, StartMonth and StartDay; out-of-range
                                    // values throw and end in the catch below.
                                    DateTime TimeTime = new DateTime(StartYear, StartMonth, StartDay, StartHour, StartMin, 0, DateTimeKind.Utc);
                                    // Comparing MM/dd/yy strings tests only the calendar date, so
                                    // events at 09:00 and at 18:00 on the requested day both
                                    // match, whatever StartHour and StartMin are.
                                    if (StartLocalTime.ToString("MM/dd/yy").CompareTo(TimeTime.ToString("MM/dd/yy")) == 0)
                                    {
                                        // The event's row id, as text, is the selection argument
                                        // that deletes exactly that row.
                                        String[] eventRows = new string[] { Java.Lang.Long.ToString(mCursor.GetInt(mCursor.GetColumnIndex(eventProjection[0]))) };
                                        MainActivity.activity.BaseContext.ContentResolver.Delete(Events.ContentUri, "_id =? ", eventRows);
                                    }
                                }
                            } while (mCursor.MoveToNext());
                        }
                    }
                    // Runs only when the end year, month and day are all positive.
                    if ((EndYear > 0) && (EndMonth > 0) && (EndDay > 0))
                    {
                        //輸入行事曆
                        var mEvent = new ContentValues();
                        // Every inserted event goes into the first calendar picked above.
                        mEvent.Put("calendar_id", calID);
                        mEvent.Put(Events.InterfaceConsts.Title, Title);
                        mEvent.Put(Events.InterfaceConsts.Description, "NOVAmobile " + PortableResources.Resources.AppResources.Schedule);
                        // Months drop by one because GetDateTimeMS feeds java.util.Calendar, whose
                        // months start at 0: StartMonth 3 (March) becomes 2.
                        mEvent.Put(Events.InterfaceConsts.Dtstart, this.GetDateTimeMS(StartYear, StartMonth-1, StartDay, StartHour, StartMin));
                        mEvent.Put(Events.InterfaceConsts.Dtend, this.GetDateTimeMS(EndYear, EndMonth-1, EndDay, EndHour, EndMin));
                        mEvent.Put(Events.InterfaceConsts.AllDay, "0");   // 0 for false, 1 for true
                        mEvent.Put(Events.InterfaceConsts.HasAlarm, HasAlarm);   // 0 for false, 1 for true
                        // Both the start and end zone columns get the string form of the .NET
                        // current time zone.
                        mEvent.Put(Events.InterfaceConsts.EventTimezone, TimeZone.CurrentTimeZone.ToString());
                        mEvent.Put(Events.InterfaceConsts.EventEndTimezone, TimeZone.CurrentTimeZone.ToString());
                        // The returned URI ends with the new event's numeric id, used for the
                        // reminder below.
                        Android.Net.Uri newEventUri = MainActivity.activity.BaseContext.ContentResolver.Insert(Events.ContentUri, mEvent);
                        //設定通知時間
                        if (HasAlarm.CompareTo("1") == 0)
                        {
                            // A reminder is added only when HasAlarm is exactly "1"; its event id
                            // is parsed from the last path segment of the inserted URI.
                            long eventID = long.Parse(newEventUri.LastPathSegment);

                            ContentValues mReminder = new ContentValues();
                            // The reminder fires ReminderTime minutes before the start; method 1
                            // is the alert method of the calendar contract.
                            mReminder.Put(Reminders.Minutes, ReminderTime);
                            mReminder.Put(Reminders.EventId, eventID);
                            mReminder.Put(Reminders.InterfaceConsts.Method, 1);
                            Android.Net.Uri reminderUri = MainActivity.activity.BaseContext.ContentResolver.Insert(Reminders.ContentUri, mReminder);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an empty calendar list or invalid date values, is reported
                // and the method returns without rethrowing.
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Turns local date and time fields into epoch milliseconds in the device's default time
        /// zone; month must be zero-based and seconds are set to 0.
        /// </summary>
        private long GetDateTimeMS(int yr, int month, int day, int hr, int min)
        {
            // GetInstance starts at the current moment, so each Set overwrites one field of that
            // moment.
            Java.Util.Calendar C = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);
            C.Set(Java.Util.CalendarField.Year, yr);
            C.Set(Java.Util.CalendarField.Month, month);
            C.Set(Java.Util.CalendarField.Date, day);
            C.Set(Java.Util.CalendarField.HourOfDay, hr);
            C.Set(Java.Util.CalendarField.Minute, min);
            C.Set(Java.Util.CalendarField.Second, 0);

            return (C.TimeInMillis);
        }

        /// <summary>
        /// Groups integer view id constants; the static constructor calls the runtime resource id
        /// update and the private constructor blocks instances.
        /// </summary>
        public class Id
        {
            // aapt resource value: 0x7f050002
            public const int addSampleEvent = 2131034114;

            // aapt resource value: 0x7f050001
            public const int calAccountName = 2131034113;

            // aapt resource value: 0x7f050000
            public const int calDisplayName = 2131034112;

            // aapt resource value: 0x7f050004
            public const int eventStartDate = 2131034116;

            // aapt resource value: 0x7f050003
            public const int eventTitle = 2131034115;

            /// <summary>
            /// Runs once when the type is initialized, calling the runtime's resource id update.
            /// </summary>
            static Id()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            /// <summary>
            /// Private, so only the constants can be used.
            /// </summary>
            private Id()
            {
            }
        }

        /// <summary>
        /// Same pattern as Id, for layout resource constants.
        /// </summary>
        public class Layout
        {
            // aapt resource value: 0x7f030000
            public const int CalendarList = 2130903040;

            // aapt resource value: 0x7f030001
            public const int CalListItem = 2130903041;

            // aapt resource value: 0x7f030002
            public const int EventList = 2130903042;

            // aapt resource value: 0x7f030003
            public const int EventListItem = 2130903043;

            static Layout()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
            }
        }

        /// <summary>
        /// 取得定位模式
        /// </summary>
        public bool GetLocationMode()
        {
            // True only when fine or coarse location permission is granted and the GPS provider is
            // enabled; a network-only setup counts as off.
            if ((ContextCompat.CheckSelfPermission(Forms.Context,
                            Android.Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted ||
                     ContextCompat.CheckSelfPermission(Forms.Context,
                            Android.Manifest.Permission.AccessCoarseLocation) == Android.Content.PM.Permission.Granted)
                     && ((LocationManager)Forms.Context.GetSystemService(Context.LocationService)).IsProviderEnabled(LocationManager.GpsProvider))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Androind建議使用網路上傳來的日期
        /// </summary>
        public string GetAutoTimeMode()
        {
            // Reads the global automatic-time setting: any value above 0 reports "On", otherwise
            // "Off".
            if (Android.Provider.Settings.Global.GetInt(
                MainActivity.activity.BaseContext.ContentResolver,
                Android.Provider.Settings.Global.AutoTime) > 0)
                return "On";
            else
                return "Off";
        }

        /// <summary>
        /// 取得已設定的時區
        /// </summary>
        /// <returns>時區</returns>
        public Tuple<string, string> GetLocalTimeZone()
        {
            // These defaults reach the result if anything below throws: an empty name and offset
            // 0.
            string timeZoneName = "";
            double timeZoneGmtOffset = 0;

            try
            {
                var tzone = Java.Util.TimeZone.Default;
                timeZoneName = tzone.DisplayName;
                // RawOffset is the standard offset in milliseconds, without daylight saving.
                timeZoneGmtOffset = tzone.RawOffset;
                // While daylight saving is in effect now, its savings are added and a "Standard"
                // in the display name becomes "Daylight".
                if (tzone.UseDaylightTime() && tzone.InDaylightTime(new Java.Util.Date()))
                {
                    timeZoneGmtOffset = tzone.RawOffset + tzone.DSTSavings;
                    if (timeZoneName.Length > 0 && timeZoneName.IndexOf("Standard") >= 0)
                    {
                        timeZoneName = timeZoneName.Replace("Standard", "Daylight");
                    }
                }

                // Milliseconds become hours, then split into whole hours and minutes: 19800000 ms
                // is 5.5 h, so iHour is 5 and dMinutes is 30.
                double dMsofHour = 1000 * 60 * 60;
                timeZoneGmtOffset = timeZoneGmtOffset / dMsofHour;
                int iHour = (int)timeZoneGmtOffset;
                double dMinutes = (timeZoneGmtOffset - iHour) * 60;
                // The returned number packs minutes as hundredths, so 5 h 30 min becomes 5.3 and a
                // whole 8 h stays 8.
                timeZoneGmtOffset = iHour + (dMinutes / 100);

                // Non-negative offsets get an explicit plus; negative hours already format with a
                // minus, e.g. -18000000 ms gives "(GMT-05:00)".
                if (timeZoneGmtOffset >= 0)
                {
                    timeZoneName = "(GMT+" + String.Format("{0:00}", iHour) + ":" + String.Format("{0:00}", dMinutes) + ") " + timeZoneName;
                }
                else
                {
                    timeZoneName = "(GMT" + String.Format("{0:00}", iHour) + ":" + String.Format("{0:00}", dMinutes) + ") " + timeZoneName;
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }

            // Item1 is the packed offset as text, Item2 the labelled name such as "(GMT+05:30) "
            // followed by the zone's display name.
            return new Tuple<string, string>(timeZoneGmtOffset.ToString(), timeZoneName);
        }

        /// <summary>
        /// 讀取GifView
        /// </summary>
        /// <returns>Base URL and HTML of the view.</returns>
        public string[] GetGifView(int Page)
        {
            // Index 0 is the base URL and index 1 the HTML; any page other than 1 leaves both
            // entries null.
            string[] GifString = new string[2];
            try
            {
                if (Page == 1)
                {
                    // The asset base URL lets the relative image name in the HTML load from the
                    // app's assets.
                    GifString[0] = "file:///android_asset/";
                    // The image is sized to the screen width and height held by CommonUI.App, with
                    // the body margin removed.
                    GifString[1] = "<html><head>" +
                        "<meta name='dashboard' content='width=device-width, minimum-scale=0.1'>" +
                        "<title></title>" +
                        "</head><body style='margin: 0px;'>" +
                        "<img width=" + CommonUI.App.ScreenWidth.ToString() + " height=" + CommonUI.App.ScreenHeight.ToString() + " style='-webkit-user-select: none' src='DashBoard.gif'>" +
                        "</body></html>";
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }

            return GifString;
        }

        /// <summary>
        /// 更改螢幕方向
        /// </summary>
        public void SetOrientation(int Type)
        {
        }

        /// <summary>
        /// 取得 CellTower Data
        /// </summary>
        /// <returns></returns>
        public string[] GetCellTowerData()
        {
            // Slots are MCC, MNC, LAC and CID; whatever cannot be read keeps its default, "1" for
            // MCC and empty for the rest.
            string[] CellTower = new string[4] { "1", "", "", "" };

            try
            {
                TelephonyManager tel = (TelephonyManager)MainActivity.activity.GetSystemService(Context.TelephonyService);
                //取得電信業者代碼
                string networkOperator = tel.NetworkOperator;
                //取得基地台訊息eg. 24008,40166469,14,9  =后面第一个和第二个数字分别代表LAC和CID 
                string location = tel.CellLocation.ToString();
                // The operator code and the cell location are parsed independently, so a short
                // operator code still lets LAC and CID be filled.
                if ((networkOperator != null) && (location != null))
                {
                    // MCC is always 3 digits, and the MNC that follows has 2 or 3 digits.
                    if (networkOperator.Length > 4)
                    {
                        // MCC（行動國碼，屬於E.212標準，各國家都有唯一的MCC碼，台灣為466）
                        CellTower[0] = networkOperator.Substring(0, 3);

                        // MNC（使用此技術的行動通訊公司碼）
                        CellTower[1] = networkOperator.Substring(3);
                    }
                    // LAC and CID are the first two comma-separated fields, e.g. "100,200,3" gives
                    // "100" and "200"; no comma, or a comma at index 0, leaves them empty.
                    if ((networkOperator.Length > 0) && (location.IndexOf(",") > 0))
                    {
                        //LAC( 1到 65535 之間的定位區域碼)
                        CellTower[2] = location.Split(',')[0];

                        //CID(代表細胞Id。用來辨別不同的GSM發射站或者一個GSM發射站的某一個細胞。在中國這個數位是不確定的，也就是說它在第二代和第三代網中是不同的)
                        CellTower[3] = location.Split(',')[1];
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
            return CellTower;
        }

        /// <summary>
        /// Hides the action bar back.
        /// </summary>
        public void HideActionBarBack()
        {
            // The three calls hide the up indicator, hide the home icon and disable the home
            // button on the main activity's action bar.
            MainActivity.activity.ActionBar.SetDisplayHomeAsUpEnabled(false);
            MainActivity.activity.ActionBar.SetDisplayShowHomeEnabled(false);
            MainActivity.activity.ActionBar.SetHomeButtonEnabled(false);
        }
        /// <summary>
        /// Beacons the near by status.
        /// </summary>
        public void BeaconNearByStatus()
        {
            try
            {
                // The shared list is cleared and refilled in place, so anything holding the same
                // collection sees the new contents.
                if (App.BeaconNearBy != null)
                {
                    App.BeaconNearBy.Clear();
                }
                // Copies every beacon from the service's full nearby list, not from the narrower
                // BeaconsNearBy used when unregistering.
                foreach (FenteRio.Data.Models.BeaconModel.BeaconNearBy beacon in PluginsHelp.GeofenceService.AllBeaconsNearBy)
                {
                    App.BeaconNearBy.Add(beacon);
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Changes the beacon regions.
        /// </summary>
        /// <param name="IsEmpty">If set to <c>true</c> is empty.</param>
        public void ChangeBeaconRegions(bool IsEmpty)
        {
            try
            {
                // With IsEmpty the manager is reconnected with beaconRegionsEmpty; otherwise it is
                // reconnected with beaconRegions, and only when that list has at least one entry.
                if (IsEmpty)
                {
                    if (PluginsHelp.GeofenceService.proximityManager != null)
                    {
                        // Regions are swapped while disconnected: disconnect if connected, set the
                        // iBeacon regions, then connect again passing the service instance.
                        if (PluginsHelp.GeofenceService.proximityManager.IsConnected)
                        {
                            PluginsHelp.GeofenceService.proximityManager.Disconnect();
                        }

                        PluginsHelp.GeofenceService.proximityManager.Spaces().InvokeIBeaconRegions(PluginsHelp.GeofenceService.beaconRegionsEmpty);
                        PluginsHelp.GeofenceService.proximityManager.Connect(PluginsHelp.GeofenceService.self);
                    }
                }
                else if (PluginsHelp.GeofenceService.proximityManager != null && PluginsHelp.GeofenceService.beaconRegions != null && PluginsHelp.GeofenceService.beaconRegions.Count > 0)
                {
                    // Same disconnect, set and connect order as the branch above, with the
                    // configured regions.
                    if (PluginsHelp.GeofenceService.proximityManager.IsConnected)
                    {
                        PluginsHelp.GeofenceService.proximityManager.Disconnect();
                    }

                    PluginsHelp.GeofenceService.proximityManager.Spaces().InvokeIBeaconRegions(PluginsHelp.GeofenceService.beaconRegions);
                    PluginsHelp.GeofenceService.proximityManager.Connect(PluginsHelp.GeofenceService.self);
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Refreshes the beacon near by status.
        /// </summary>
        /// <param name="IsStop">If set to <c>true</c> is stop.</param>
        public void RefreshBeaconNearByStatus(bool IsStop)
        {

        }

        /// <summary>
        /// Sets the beacon scan.
        /// </summary>
        /// <param name="IsAutoPunchEnable">If set to <c>true</c> is autopunch enable.</param>
        /// <param name="IsBeaconEmpTracking">If set to <c>true</c> is beacon emp tracking.</param>
        public void SetBeaconScan(bool IsAutoPunchEnable, bool IsBeaconEmpTracking, bool IsGPSEmpTracking)
        {
            try
            {
                // Flags go into the default shared preferences reached through the service
                // instance; "SB" holds the auto-punch switch as "1" or "0".
                var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self).Edit();
                if (IsAutoPunchEnable)
                {
                    editor.PutString("SB", "1");
                }
                else
                {
                    editor.PutString("SB", "0");
                }
                // Apply writes in the background; the editor is reused, so the second Apply
                // carries both values.
                editor.Apply();

                if (IsBeaconEmpTracking)
                {
                    editor.PutString("BeaconEmpTrackingEnable", "1");
                }
                else
                {
                    editor.PutString("BeaconEmpTrackingEnable", "0");
                }
                editor.Apply();
                // The service's own SetBeaconScan runs only after both flags are applied, then GPS
                // tracking is set through SetGPSEmpTracking.
                PluginsHelp.GeofenceService.SetBeaconScan(false);
                this.SetGPSEmpTracking(IsGPSEmpTracking);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }
        /// <summary>
        /// Resets the beacon scan.
        /// </summary>
        public void ResetBeaconScan()
        {

        }

        /// <summary>
        /// Sets the GPS emp tracking.
        /// </summary>
        /// <param name="IsGPSEmpTracking">If set to <c>true</c> is GPS emp tracking.</param>
        public void SetGPSEmpTracking(bool IsGPSEmpTracking)
        {
            try
            {
                // Stores "GPSEmpTrackingEnable" as "1" or "0" before asking the service to
                // initialise GPS tracking, so that call sees the new value in preferences.
                var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self).Edit();
                if (IsGPSEmpTracking)
                {
                    editor.PutString("GPSEmpTrackingEnable", "1");
                    editor.Apply();
                }
                else
                {
                    editor.PutString("GPSEmpTrackingEnable", "0");
                    editor.Apply();
                }
                PluginsHelp.GeofenceService.self.InitialGPSEmpTracking();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Starts the ranging beacons.
        /// </summary>
        public void StartRangingBeacons()
        {

        }

        /// <summary>
        /// Posts the offline punches.
        /// </summary>
        public async System.Threading.Tasks.Task<int> PostOfflinePunches()
        {
            int UploadPunchCounter = 0;
            try
            {
                // Returns the count from the service's upload, or 0 when it throws.
                UploadPunchCounter = await PluginsHelp.GeofenceService.PostOfflinePunches(true);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }

            return UploadPunchCounter;
        }

        /// <summary>
        /// Gets the offline punch counter.
        /// </summary>
        /// <returns>The offline punch counter.</returns>
        public int GetOfflinePunchCounter()
        {
            int UploadPunchCounter = 0;
            var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
            var edit = prefs.Edit();
            // A single space marks a missing key: the default " " leaves the counter at 0; any
            // other stored text must parse as an integer.
            string UploadPunch = prefs.GetString("UploadPunchCounter", " ");
            if ((UploadPunch != null) && (UploadPunch.CompareTo(" ") != 0))
            {
                UploadPunchCounter = Convert.ToInt32(UploadPunch);
            }

            // WritePunchToLog is async void and not awaited, so the log lines may be written after
            // this method returns.
            WritePunchToLog(UploadPunchCounter);

            return UploadPunchCounter;
        }

        /// <summary>
        /// Writes the punch to log.
        /// </summary>
        /// <param name="UploadPunchCounter">Upload punch counter.</param>
        public async void WritePunchToLog(int UploadPunchCounter)
        {
            // Zero or negative counters log nothing.
            if (UploadPunchCounter > 0)
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
                var edit = prefs.Edit();
                // Stored punches use 1-based keys: for a counter of 2 it reads UploadPunch1,
                // UploadPunch1UUID and UploadPunch1Major, then the same for UploadPunch2.
                for (int i = 0; i < UploadPunchCounter; i++)
                {
                    string punchStr = prefs.GetString("UploadPunch" + (i + 1).ToString(), "");
                    string UUID = prefs.GetString("UploadPunch" + (i + 1).ToString() + "UUID", "");
                    string Major = prefs.GetString("UploadPunch" + (i + 1).ToString() + "Major", "");
                    // Each line is awaited before the next, keeping log lines in punch order.
                    await PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunchCounter " + (i + 1).ToString() + " PunchTime " + punchStr + " UUID " + UUID + " Major " + Major);
                }
            }
        }

        /// <summary>
        /// Sets the auto post punch information.
        /// </summary>
        /// <param name="Field">Field.</param>
        /// <param name="value">Value.</param>
        public void SetAutoPostPunchInformation(string Field, string value)
        {
            try
            {
                var editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self).Edit();
                // "UnregisterConfirm" is a command rather than a key: it resets beacon and punch
                // state and ignores value.
                if (Field.CompareTo("UnregisterConfirm") == 0)
                {
                    // The proximity manager is disconnected before its related settings are
                    // cleared.
                    if (PluginsHelp.GeofenceService.proximityManager != null)
                    {
                        PluginsHelp.GeofenceService.proximityManager.Disconnect();
                    }
                    // Turns auto-punch off, empties both last punch times and resets the
                    // notification flag, cCID and every counter; each key is applied as it is
                    // written.
                    editor.PutString("SB", "0");
                    editor.Apply();
                    editor.PutString("LastPunchTime", "");
                    editor.Apply();
                    editor.PutString("MealLastPunchTime", "");
                    editor.Apply();
                    editor.PutInt("BeaconNeverNotification", 0);
                    editor.Apply();
                    editor.PutString("cCID", "");
                    editor.Apply();
                    editor.PutString("UploadPunchCounter", "0");
                    editor.Apply();
                    editor.PutString("BeaconEmpTrackingEnable", "0");
                    editor.Apply();
                    editor.PutString("TotalMultiAutoPunchBeaconCounter", "0");
                    editor.Apply();
                    editor.PutString("TotalEmpTrackingBeaconCounter", "0");
                    editor.Apply();
                    editor.PutString("GeofenceRegionCounter", "0");
                    editor.Apply();
                    // GPS tracking is switched off through its own method, which also
                    // re-initialises tracking in the service.
                    this.SetGPSEmpTracking(false);
                    PluginsHelp.GeofenceService.IsUnregister = true;
                    // Each nearby beacon is marked "Exit" under its major id; these writes are
                    // applied by the Apply after the branch.
                    foreach (FenteRio.Data.Models.BeaconModel.BeaconNearBy beacon in PluginsHelp.GeofenceService.BeaconsNearBy)
                    {
                        editor.PutString(beacon.Major, "Exit");
                    }
                    // Deleting the Firebase instance id is a blocking call, so it runs on a
                    // thread-pool task that is not awaited.
                    var firebaseTask = Task.Run(() =>
                         {
                             Firebase.Iid.FirebaseInstanceId.Instance.DeleteInstanceId();
                         });
                }
                else
                {
                    // Any other field is stored as a string preference under its own name.
                    editor.PutString(Field, value);
                }
                editor.Apply();
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Sets the geofence.
        /// </summary>
        /// <param name="GroupList">Group list.</param>
        /// <param name="radius">Radius.</param>
        public void SetGeofence(ObservableCollection<GroupValue> GroupList, double radius)
        {
        }

        /// <summary>
        /// Updates the beacons setting.
        /// </summary>
        /// <param name="IsBeaconShuffled">If set to <c>true</c> is beacon shuffled.</param>
        /// <param name="SN">Serial Number.</param>
        /// <param name="UUID">UUID.</param>
        /// <param name="MajorID">Major ID.</param>
        /// <param name="IsAutoPunchBeacon">If set to <c>true</c> is auto punch beacon.</param>
        /// <param name="TransmissionPower">Transmission power.</param>
        public void UpdateBeaconsSetting(bool IsBeaconShuffled, string SN, string UUID, string MajorID, bool IsAutoPunchBeacon, string TransmissionPower = "5", bool IsTransmissionPowerDifferent = false)
        {
            // Only records the request in static service fields and raises IsUpdateBeaconSetting;
            // no beacon is contacted here, and AccessBeaconsStatus later reads UpdateBeaconStatus.
            PluginsHelp.GeofenceService.IsUpdateBeaconSetting = true;
            PluginsHelp.GeofenceService.BeaconNewUUID = UUID;
            PluginsHelp.GeofenceService.BeaconNewMajorID = MajorID;
            PluginsHelp.GeofenceService.BeaconNewTransmissionPower = TransmissionPower;
            PluginsHelp.GeofenceService.UpdateBeaconSerialNumber = SN;
            PluginsHelp.GeofenceService.IsBeaconShuffled = IsBeaconShuffled;
            PluginsHelp.GeofenceService.IsAutoPunchBeacon = IsAutoPunchBeacon;
        }

        /// <summary>
        /// Accesses the beacons status.
        /// </summary>
        /// <returns>The update beacon status.</returns>
        /// <param name="IsSetDefault">If set to <c>true</c> is set default.</param>
        public int AccessBeaconsStatus(bool IsSetDefault)
        {
            // With IsSetDefault the pending-update flag is cleared and the status reset before it
            // is read, so the call returns 0.
            if (IsSetDefault)
            {
                PluginsHelp.GeofenceService.IsUpdateBeaconSetting = false;
                PluginsHelp.GeofenceService.UpdateBeaconStatus = 0;
            }
            return PluginsHelp.GeofenceService.UpdateBeaconStatus;
        }

        /// <summary>
        /// Checks the mocked location.
        /// </summary>
        /// <returns><c>true</c>, if mocked location was checked, <c>false</c> otherwise.</returns>
        public bool CheckMockedLocation()
        {
            var locationManager = (LocationManager)Forms.Context.GetSystemService(Context.LocationService);

            try
            {
                if (locationManager != null)
                {
                    var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
                    // A "WebApiUriHeader" preference of exactly "sta" skips the check and reports
                    // no mock.
                    string MockedLocationTest = prefs.GetString("WebApiUriHeader", " ");

                    if (MockedLocationTest.CompareTo("sta") == 0)
                    {
                        //測試使用據
                        return false;
                    }

                    // The last GPS fix is checked first, then the network fix; either coming from
                    // a mock provider gives true, and a missing fix counts as not mocked.
                    if ((locationManager.GetLastKnownLocation(LocationManager.GpsProvider) != null) && (locationManager.GetLastKnownLocation(LocationManager.GpsProvider).IsFromMockProvider))
                    {
                        //1.GPS定位: true-模擬器，false非模擬器
                        return true;
                    }
                    else if ((locationManager.GetLastKnownLocation(LocationManager.NetworkProvider) != null) && (locationManager.GetLastKnownLocation(LocationManager.NetworkProvider).IsFromMockProvider))
                    {
                        //2.網路定位: true-模擬器，false-非模擬器
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
            // Reached when no fix is mocked, the location manager is missing, or an error was
            // reported.
            return false;
        }

        /// <summary>
        /// Regions the state exit.
        /// </summary>
        public void RegionStateExit()
        {
            try
            {
                // The log write is started without awaiting.
                PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "RegionStateExit");
                LocationManager locMgr = (LocationManager)Forms.Context.GetSystemService(Context.LocationService);
                if ((locMgr != null) && (PluginsHelp.GeofenceService.self != null))
                {
                    // Updates for the service listener are removed first, so only the request
                    // below stays active.
                    locMgr.RemoveUpdates(PluginsHelp.GeofenceService.self);

                    bool isGpsProviderContained = (locMgr.AllProviders).Contains(LocationManager.GpsProvider);
                    bool gpsIsEnabled = false;
                    if (isGpsProviderContained)
                    {
                        gpsIsEnabled = locMgr.IsProviderEnabled(LocationManager.GpsProvider);
                    }

                    bool isNetworkProviderContained = (locMgr.AllProviders).Contains(LocationManager.NetworkProvider);
                    bool isNetworkEnabled = false;
                    if (isNetworkProviderContained)
                    {
                        isNetworkEnabled = locMgr.IsProviderEnabled(LocationManager.NetworkProvider);
                    }

                    // The network provider is preferred, asking for updates every 1 ms and 1 m of
                    // movement; GPS is used only without it, every 5000 ms with no distance limit.
                    // With neither enabled, no updates are requested.
                    if (isNetworkEnabled)
                    {
                        locMgr.RequestLocationUpdates(LocationManager.NetworkProvider, 1, 1.0f, PluginsHelp.GeofenceService.self);
                    }
                    else if (gpsIsEnabled)
                    {
                        locMgr.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 0.0f, PluginsHelp.GeofenceService.self);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// 取得掃瞄資訊
        /// </summary>
        /// <returns>The scan info.</returns>
        public string GetBeaconResult(int Type)
        {
            string beaconResult = "";

            try
            {
                // Type chooses the action: 1 resets and restarts a scan, any value up to 2 returns
                // the scan result, 3 the punch result, 4 resets the scan status, 5 the stored last
                // punch time, 6 the punch-with-beacon result; others return "".
                if (Type <= 2)
                {
                    if (Type == 1)
                    {
                        // Status 1 and cleared results mark a new scan; the scan is restarted only
                        // when the proximity manager is currently connected.
                        PluginsHelp.GeofenceService.ScanBeaconStatus = 1;
                        PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult ScanBeaconStatus=" + PluginsHelp.GeofenceService.ScanBeaconStatus.ToString());
                        PluginsHelp.GeofenceService.BeaconPunchResult = "";
                        PluginsHelp.GeofenceService.ScanBeaconResult = "";
                        PluginsHelp.GeofenceService.TodaySchedule = null;
                        if (PluginsHelp.GeofenceService.proximityManager != null && PluginsHelp.GeofenceService.proximityManager.IsConnected)
                        {
                            PluginsHelp.GeofenceService.proximityManager.Disconnect();
                            // Called right after Disconnect, so the connected manager is
                            // re-initialised for a fresh scan.
                            PluginsHelp.GeofenceService.InitialBeaconScan(true);
                            PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult InitialBeaconScan");
                        }
                    }

                    // For Type 1 this reads the field that was set to empty just above.
                    beaconResult = PluginsHelp.GeofenceService.ScanBeaconResult;
                }
                else if (Type == 3)
                {
                    beaconResult = PluginsHelp.GeofenceService.BeaconPunchResult;
                }
                else if (Type == 4)
                {
                    // Only resets the scan status; the result stays empty.
                    PluginsHelp.GeofenceService.ScanBeaconStatus = 0;
                }
                else if (Type == 5)
                {
                    var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(PluginsHelp.GeofenceService.self);
                    string punchStr = prefs.GetString("LastPunchTime", "");
                    // A missing or empty stored time leaves the result empty.
                    if ((punchStr != null) && (punchStr.Length > 0))
                    {
                        beaconResult = punchStr;
                    }
                }
                else if (Type == 6)
                {
                    beaconResult = PluginsHelp.GeofenceService.PunchwithBeaconResult;
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }

            return beaconResult;
        }

        /// <summary>
        /// Gets the cache information.
        /// </summary>
        /// <returns>The cache information.</returns>
        /// <param name="Field">Field.</param>
        public string GetCacheInformation(string Field)
        {
            string resultValue = "";
            try
            {
                // The default preferences file is the same whichever context opens it, so this
                // reads keys written through the service instance; a missing key gives "".
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(MainActivity.activity);
                var edit = prefs.Edit();
                resultValue = prefs.GetString(Field, "");
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
            return resultValue;
        }

        /// <summary>
        /// Files the exists.
        /// </summary>
        /// <returns><c>true</c>, if exists was filed, <c>false</c> otherwise.</returns>
        /// <param name="filename">Filename.</param>
        public bool FileExists(string filename)
        {
            // Looks only in the log-file folder at the external storage root; filename is relative
            // to that folder.
            return File.Exists(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/NOVAmobileLogFile/", filename));
        }

        /// <summary>
        /// Clears the SSO cookie.
        /// </summary>
        /// <returns>The SSO cookie.</returns>
        public async Task ClearSSOCookie()
        {

        }
    }
}
