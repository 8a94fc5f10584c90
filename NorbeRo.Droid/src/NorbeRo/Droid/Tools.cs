/*
 * Implements the ITools operations on Android: action bar titles, calendar export, location and
 * time-zone queries, cell tower data, and beacon and GPS tracking control. Most beacon work is
 * delegated to static members of GeofenceService. Settings pass through the app's default shared
 * preferences under string keys such as "SB", "UploadPunchCounter" and "LastPunchTime". UI and
 * system calls go through the static MainActivity.activity, GeofenceService.self or the
 * Xamarin.Forms context, so these must exist before the methods run. Many methods catch every
 * exception and hand it to FenteRio.DataAccess.Tools.PostError, so failures leave defaults or
 * partial work instead of reaching the caller.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Telephony;
using Android.Views;
using CommonUI.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using NorbeRo.Droid.PluginsHelp;
using FenteRio.DataAccess;
using Android.Locations;
using Java.IO;
using System.IO;
using Android.Preferences;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Application = Android.App.Application;
using AndroidX.Core.Content;
using Permission = Android.Content.PM.Permission;
using PortableResources.Resources;

namespace NorbeRo.Droid
{
    public partial class Tools : ITools
    {
        /// <summary>
        /// Copies the title and back texts from CommonUI.App into the native title bar, and does
        /// nothing while FenteRio.App.SetupPasscode is true.
        /// </summary>
        public void ChangeActionBarTitle(bool MainMenu)
        {
            if (!FenteRio.App.SetupPasscode)
            {
                // In the main menu only the texts change; elsewhere the title's layout width is
                // first set to BackVisibleWidth, truncated to int, before the texts are set.
                if (MainMenu == true)
                {
                    // centered text logic
                    MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                    MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
                }
                else
                {
                    // centered text logic
                    MainActivity.FunctionNameTitleParameters.Width = (int)MainActivity.BackVisibleWidth;
                    MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
                    MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                }
            }
        }

        /// <summary>
        /// Exporting due appointment to mobile client calendar
        /// </summary>
        /// <param name="Description"></param>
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
            // The end date chooses the mode. All end fields zero deletes matching events on the
            // start date; all end fields positive inserts a new event. A mix of zero and positive
            // end fields does neither.
            try
            {
                Android.Net.Uri calendars = CalendarContract.Calendars.ContentUri;

                // Only the Id column of this projection is read, from the first calendar row.
                string[] calendarProjection = new string[] {
                    CalendarContract.Calendars.InterfaceConsts.Id,
                    CalendarContract.Calendars.InterfaceConsts.CalendarDisplayName,
                    CalendarContract.Calendars.InterfaceConsts.AccountName};
                // Columns 0, 3 and 4 (Id, Dtstart, Dtend) are read by position below, so the order
                // of this array matters.
                string[] evtProjection = new string[] {
                    CalendarContract.Events.InterfaceConsts.Id,
                    CalendarContract.EventsColumns.Title,
                    CalendarContract.EventsColumns.Description,
                    CalendarContract.Events.InterfaceConsts.Dtstart,
                    CalendarContract.Events.InterfaceConsts.Dtend};

                Android.Database.ICursor managedCursor = MainActivity.activity.ManagedQuery(calendars, calendarProjection, null, null, null);

                //Find the first calendar
                if (calendarProjection.Length > 0)
                {
                    // The event goes into whichever calendar the provider returns first; no
                    // account or name filter is applied.
                    managedCursor.MoveToPosition(0);
                    var calId = managedCursor.GetInt(managedCursor.GetColumnIndex(calendarProjection[0]));

                    if (EndYear == 0 && EndMonth == 0 && EndDay == 0)
                    {
                        //Remove old calendar event by comparing the end date (previous event's end date use to store punch progress, for new event, both start date and end are the same)
                        Android.Net.Uri events = CalendarContract.Events.ContentUri;
                        // Events are recognised only by this exact description, the same tag the
                        // insert path writes, so events created by other apps are not matched.
                        var selArgs = new String[] { "NOVAmobile " + AppResources.Schedule };
                        var selection = "description=?";
                        managedCursor = MainActivity.activity.ManagedQuery(events, evtProjection, selection, selArgs, "dtstart ASC");

                        if (managedCursor.MoveToFirst())
                        {
                            do
                            {
                                long startVal = managedCursor.GetLong(managedCursor.GetColumnIndex(
                                    evtProjection[3]));
                                long endVal = managedCursor.GetLong(managedCursor.GetColumnIndex(
                                    evtProjection[4]));

                                // Rows with a zero or negative start or end time are skipped.
                                if (startVal > 0L && endVal > 0L)
                                {
                                    // Dtstart is milliseconds since the Unix epoch in UTC;
                                    // converting to local time gives the day the user sees in the
                                    // calendar.
                                    DateTime converted_s = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                                    converted_s = converted_s.AddMilliseconds(startVal);
                                    DateTime converted_ss1 = converted_s.ToLocalTime();

                                    // The caller's start fields are only formatted below, never
                                    // converted, so the Utc kind does not change the date
                                    // compared.
                                    DateTime converted_s2 = new DateTime(StartYear, StartMonth, StartDay, StartHour, StartMin, 0, DateTimeKind.Utc);

                                    // Matching is by day alone. A stored event at 09:00 local on
                                    // the 5th and a call with StartDay 5 of the same month and
                                    // year compare equal, whatever StartHour is.
                                    if (converted_ss1.ToString("MM/dd/yy").CompareTo(converted_s2.ToString("MM/dd/yy")) == 0)
                                    {
                                        String[] SelectionArgs =
                                        {
                                            Java.Lang.Long.ToString(managedCursor.GetInt(managedCursor.GetColumnIndex(evtProjection[0])))
                                        };
                                        // Each matching row is deleted by its _id, so several
                                        // events on that day are all removed.
                                        MainActivity.activity.ContentResolver.Delete(CalendarContract.Events.ContentUri, "_id =? ", SelectionArgs);
                                    }
                                }
                            }
                            while (managedCursor.MoveToNext());

                        }

                    }

                    // In insert mode, the description written here is the tag the delete mode
                    // searches for later.
                    if (EndYear > 0 && EndMonth > 0 && EndDay > 0)
                    {
                        //Insert new calendar event
                        ContentValues eventValues = new ContentValues();
                        eventValues.Put(CalendarContract.Events.InterfaceConsts.CalendarId, calId);
                        eventValues.Put(CalendarContract.EventsColumns.Title, Title);
                        eventValues.Put(CalendarContract.EventsColumns.Description, "NOVAmobile " + AppResources.Schedule);
                        // Java Calendar months are zero-based, hence the minus one; GetDateTimeMS
                        // interprets the fields in the device's default time zone.
                        eventValues.Put(CalendarContract.Events.InterfaceConsts.Dtstart, GetDateTimeMS(StartYear, StartMonth - 1, StartDay, StartHour, StartMin));
                        eventValues.Put(CalendarContract.Events.InterfaceConsts.Dtend, GetDateTimeMS(EndYear, EndMonth - 1, EndDay, EndHour, EndMin));
                        eventValues.Put("allDay", "0");
                        eventValues.Put("hasAlarm", HasAlarm);//Reminder
                        eventValues.Put("eventTimezone", TimeZone.CurrentTimeZone.ToString());
                        eventValues.Put("eventEndTimezone", TimeZone.CurrentTimeZone.ToString());

                        Android.Net.Uri uri = MainActivity.activity.ContentResolver.Insert(CalendarContract.Events.ContentUri, eventValues);
                        // A reminder row is added only when HasAlarm is exactly "1". Its event_id
                        // is the new event's row id, parsed from the last path segment of the Uri
                        // the insert returned.
                        if (HasAlarm.CompareTo("1") == 0)
                        {
                            long eventID = long.Parse(uri.LastPathSegment);
                            ContentValues values = new ContentValues();
                            values.Put("minutes", ReminderTime);
                            values.Put("event_id", eventID);
                            values.Put("method", 1);
                            MainActivity.activity.ContentResolver.Insert(CalendarContract.Reminders.ContentUri, values);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are posted, not rethrown, so deletes already done stay done if a later
                // step fails.
                FenteRio.DataAccess.Tools.PostError(ex, "");
            }
        }
        /// <summary>
        /// Builds epoch milliseconds from local date parts in the device time zone; month must be
        /// zero-based, and seconds are set to 0.
        /// </summary>
        private long GetDateTimeMS(int yr, int month, int day, int hr, int min)
        {
            Java.Util.Calendar c = Java.Util.Calendar.GetInstance(Java.Util.TimeZone.Default);

            c.Set(Java.Util.CalendarField.Year, yr);
            c.Set(Java.Util.CalendarField.Month, month);
            c.Set(Java.Util.CalendarField.Date, day);
            c.Set(Java.Util.CalendarField.HourOfDay, hr);
            c.Set(Java.Util.CalendarField.Minute, min);
            c.Set(Java.Util.CalendarField.Second, 0);
            return c.TimeInMillis;
        }
        /// <summary>
        /// Check if GPS is enable. 
        /// </summary>
        /// <returns>Permission and GPS enable in boolean</returns> 
        public bool GetLocationMode()
        {
            // True only when fine or coarse location permission is granted and the GPS provider is
            // enabled; network-only location counts as off.
            return ((ContextCompat.CheckSelfPermission(Xamarin.Forms.Forms.Context, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted
                || ContextCompat.CheckSelfPermission(Xamarin.Forms.Forms.Context, Android.Manifest.Permission.AccessCoarseLocation) == Permission.Granted)
                && ((LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.LocationService)).IsProviderEnabled(LocationManager.GpsProvider));
        }
        /// <summary>
        /// Check if mobile time is auto.
        /// </summary>
        /// <returns>On or Off</returns> 
        public string GetAutoTimeMode()
        {
            // Any positive value of the global auto-time setting reports "On"; zero reports "Off".
            if (Android.Provider.Settings.Global.GetInt(MainActivity.activity.ContentResolver, Android.Provider.Settings.Global.AutoTime) > 0)
            {
                return "On";
            }

            return "Off";
        }
        /// <summary>
        /// Get the local timezone name and GMT offset.
        /// </summary>
        /// <returns>Item1: GMT offset; Item2: Local TimeZone Name (GMT +04:00) Arabian Standard Time</returns> 
        public Tuple<String, String> GetLocalTimeZone()
        {
            string code = "";
            double diff = 0;

            try
            {
                Java.Util.TimeZone tz = Java.Util.TimeZone.Default;

                code = tz.DisplayName;
                // RawOffset is the standard offset in milliseconds; DSTSavings is added only while
                // daylight time is in effect right now.
                diff = tz.RawOffset;

                if (tz.UseDaylightTime() && tz.InDaylightTime(new Java.Util.Date()))
                {
                    diff = tz.RawOffset + tz.DSTSavings;

                    // The display name is relabelled by swapping "Standard" for "Daylight", so the
                    // name matches the adjusted offset.
                    if (code.Length > 0 && code.IndexOf("Standard") >= 0)
                    {
                        code = code.Replace("Standard", "Daylight");
                    }
                        
                }

                // Converts milliseconds to hours, then packs the minutes into the fraction as
                // hours + minutes/100. RawOffset 19800000 gives 5.5 hours, h 5, m1 30, and diff
                // 5.3, labelled "(GMT+05:30)".
                double Sec = 1000 * 60 * 60;
                diff = diff / Sec;
                int h = (int)diff;
                double m1 = ((diff - h) * 60);
                diff = h + (m1 / 100);

                // A negative offset such as -12600000 gives h -3 and m1 -30. "{0:00}" keeps the
                // sign of h, so the label reads "(GMT-03:30) ..." while Item1 is "-3.3".
                if (diff >= 0)
                {
                    code = "(GMT+" + string.Format("{0:00}", h) + ":" + string.Format("{0:00}", m1) + ") " + code;
                }
                else
                {
                    code = "(GMT" + string.Format("{0:00}", h) + ":" + string.Format("{0:00}", Math.Abs(m1)) + ") " + code;
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            // On failure, Item1 is the diff reached so far (0 if nothing ran) and Item2 may still
            // be the bare display name.
            return new Tuple<string, string>(diff.ToString(), code);
        }
        /// <summary>
        /// Display Gif animation
        /// </summary>
        public string[] GetGifView(Int32 Page)
        {
            // Always two entries: the base URL for asset loading and the HTML body. Any page other
            // than 1 leaves both null.
            string[] FileLocation = new string[2];
            try
            {
                if (Page == 1)
                {
                    FileLocation[0] = "file:///android_asset/";
                    // The image is sized from CommonUI.App screen width and height and loads
                    // DashBoard.gif relative to the asset base URL in entry 0.
                    FileLocation[1] = "<html><head><meta name='dashboard' content='width=device-width, minimum-scale=0.1'><title></title></head><body style='margin: 0px;'><img width=" + CommonUI.App.ScreenWidth.ToString() + "height=" + CommonUI.App.ScreenHeight.ToString() + " style='-webkit-user-select: none' src='DashBoard.gif'></body></html>";
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return FileLocation;
        }
        public void SetOrientation(int Type)
        {
        }
        /// <summary>
        /// Get Cell Tower Data from Mobile Phone
        /// </summary>
        /// <returns>Cell Tower Data in String Array</returns>
        public string[] GetCellTowerData()
        {
            // Defaults are "1" then three empty strings. Entries not reached below keep their
            // defaults, and an exception, for instance when CellLocation is null, returns them as
            // they are.
            string[] CellTowerData = new string[] { "1", "", "", "" };
            try
            {
                var telephonyManager = (TelephonyManager)MainActivity.activity.GetSystemService(Context.TelephonyService);
                string networkoperator = telephonyManager.NetworkOperator;
                string networkid = telephonyManager.CellLocation.ToString();
                if (networkoperator != null && networkid != null)
                {
                    // The first three digits are the MCC and the remaining two or three digits are
                    // the MNC.
                    if (networkoperator.Length >= 5)
                    {
                        CellTowerData[0] = networkoperator.Substring(0, 3);
                        CellTowerData[1] = networkoperator.Substring(3);
                    }

                    if (networkoperator.Length > 0)
                    {
                        // The first two comma-separated pieces of the cell location's text are
                        // taken as they stand; no comma, or a comma at index 0, leaves them empty.
                        if (networkid.IndexOf(",") > 0)
                        {
                            CellTowerData[2] = networkid.Split(',')[0];
                            CellTowerData[3] = networkid.Split(',')[1];
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return CellTowerData;
        }
        /// <summary>
        /// Hide back button on the native's top action bar
        /// </summary>
        public void HideActionBarBack()
        {
            // All three are cleared, so the action bar shows neither an up arrow nor a home icon
            // and ignores home taps.
            MainActivity.activity.ActionBar.SetDisplayHomeAsUpEnabled(false);
            MainActivity.activity.ActionBar.SetDisplayShowHomeEnabled(false);
            MainActivity.activity.ActionBar.SetHomeButtonEnabled(false);
        }
        /// <summary>
        /// Get the beacon detected result
        /// </summary>
        public void BeaconNearByStatus()
        {
            try
            {
                // The shared list is refilled in place, so holders of the same collection see the
                // new contents; a null list is not created here.
                if (FenteRio.App.BeaconNearBy != null) //reset previous 
                {
                    FenteRio.App.BeaconNearBy.Clear();
                }

                // Copies from AllBeaconsNearBy, not from BeaconsNearBy, which
                // SetAutoPostPunchInformation walks on unregister.
                foreach (FenteRio.Data.Models.BeaconModel.BeaconNearBy object1 in GeofenceService.AllBeaconsNearBy)
                {
                    FenteRio.App.BeaconNearBy.Add(object1);
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }
        /// <summary>
        /// Change beacons regions
        /// </summary>
        /// <param name="IsEmpty"> Set beacon regions value </param>
        /// <remarks></remarks>
        public void ChangeBeaconRegions(bool IsEmpty)
        {
            // IsEmpty true swaps in beaconRegionsEmpty. False swaps in beaconRegions only when it
            // holds at least one region; otherwise nothing changes.
            try
            {
                if (IsEmpty == true)
                {
                    if (GeofenceService.proximityManager != null)
                    {
                        // The manager is disconnected before the regions change and reconnected
                        // with GeofenceService.self afterward, so scanning resumes under the new
                        // region set.
                        if (GeofenceService.proximityManager.IsConnected)
                        {
                            GeofenceService.proximityManager.Disconnect();
                        }

                        GeofenceService.proximityManager.Spaces()
                                     .InvokeIBeaconRegions(GeofenceService.beaconRegionsEmpty);

                        GeofenceService.proximityManager.Connect(GeofenceService.self);
                    }
                }
                else if (GeofenceService.proximityManager != null && GeofenceService.beaconRegions != null)
                {
                    if (GeofenceService.beaconRegions.Count > 0)
                    {
                        if (GeofenceService.proximityManager.IsConnected)
                        {
                            GeofenceService.proximityManager.Disconnect();
                        }

                        GeofenceService.proximityManager.Spaces()
                                     .InvokeIBeaconRegions(GeofenceService.beaconRegions);

                        GeofenceService.proximityManager.Connect(GeofenceService.self);
                    }
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }
        public void RefreshBeaconNearByStatus(bool IsStop)
        {
        }
        public void SetBeaconScan(bool IsAutoPunchEnable, bool IsBeaconEmpTracking, bool IsGPSEmpTracking)
        {
            try
            {
                // Both flags are written before GeofenceService.SetBeaconScan runs. Apply updates
                // the in-memory preferences at once and writes to disk in the background, so later
                // reads in this process see the new values.
                ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).Edit();
                if (IsAutoPunchEnable == true)
                {
                    // SB holds the auto-punch switch as "1" or "0"; the UnregisterConfirm path of
                    // SetAutoPostPunchInformation also resets it to "0".
                    editor.PutString("SB", "1");
                }
                else
                {
                    editor.PutString("SB", "0");
                }
                editor.Apply();

                if (IsBeaconEmpTracking == true)
                {
                    editor.PutString("BeaconEmpTrackingEnable", "1");
                }
                else
                {
                    editor.PutString("BeaconEmpTrackingEnable", "0");
                }
                editor.Apply();

                // Called with false whatever the flags are; GPS tracking is then set last through
                // SetGPSEmpTracking.
                GeofenceService.SetBeaconScan(false);

                SetGPSEmpTracking(IsGPSEmpTracking);
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }
        public void ResetBeaconScan()
        {
        }
        public void SetGPSEmpTracking(bool IsGPSEmpTracking)
        {
            try
            {
                // Stores the flag as "1" or "0" before InitialGPSEmpTracking runs on the live
                // service instance; a null GeofenceService.self ends in the catch.
                ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).Edit();
                if (IsGPSEmpTracking == true)
                {
                    editor.PutString("GPSEmpTrackingEnable", "1");
                    editor.Apply();
                }
                else
                {
                    editor.PutString("GPSEmpTrackingEnable", "0");
                    editor.Apply();
                }

                GeofenceService.self.InitialGPSEmpTracking();
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }
        public void StartRangingBeacons()
        {
        }
        /// <summary>
        /// Post punch from mobile to punch once per day if no internet
        /// </summary>
        /// <returns>Return Offline punch being saved from beacon detected</returns>
        public async Task<int> PostOfflinePunches()
        {
            // Stays 0 when the upload throws.
            int UploadPunchCounter = 0;

            try
            {
                //Save offline punches into web services
                UploadPunchCounter = await GeofenceService.PostOfflinePunches(true);
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }

            return UploadPunchCounter;
        }
        /// <summary>
        /// Get offline punch counter and .Log to local file
        /// </summary>
        /// <returns>Return Offline punch counter</returns>
        public int GetOfflinePunchCounter()
        {
            int ResultCounter = 0;

            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
            ISharedPreferencesEditor editor = prefs.Edit();
            // A single space is the missing-key marker. A missing key or that marker leaves the
            // count at 0; any other text must parse as an integer.
            string varUploadPunchCounter = prefs.GetString("UploadPunchCounter", " ");
            if (varUploadPunchCounter != null && varUploadPunchCounter.CompareTo(" ") != 0)
            {
                ResultCounter = Convert.ToInt32(varUploadPunchCounter);
            }

            // WritePunchToLog is async void, so the count is returned before the log lines are
            // written.
            WritePunchToLog(ResultCounter);

            return ResultCounter;
        }

        /// <summary>
        /// Logs one line per stored punch, reading keys numbered from 1. For N 2 it reads
        /// UploadPunch1, UploadPunch1UUID and UploadPunch1Major, then the same three keys for 2.
        /// </summary>
        public async void WritePunchToLog(int UploadPunchCounter)
        {
            if (UploadPunchCounter > 0)
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                ISharedPreferencesEditor editor = prefs.Edit();
                for (int i = 0; i < UploadPunchCounter; i++)
                {
                    string varUploadPunch = prefs.GetString("UploadPunch" + (i + 1).ToString(), "");
                    string varUploadPunchUUID = prefs.GetString("UploadPunch" + (i + 1).ToString() + "UUID", "");
                    string varUploadPunchMajor = prefs.GetString("UploadPunch" + (i + 1).ToString() + "Major", "");

                    // Each write is awaited before the next starts, so the lines keep punch order.
                    await GeofenceService.SaveTextAsync("LogFile", "UploadPunchCounter " + (i + 1).ToString() + " PunchTime " + varUploadPunch + " UUID " + varUploadPunchUUID + " Major " + varUploadPunchMajor);
                }
            }
        }
        /// <summary>
        /// Set Beacon Detected Information
        /// </summary>
        /// <param name="Field"> Field name to be updated in local storage </param>
        /// <param name="value"> Value/Cache to be updated in local storage </param>
        public void SetAutoPostPunchInformation(string Field, string value)
        {
            try
            {
                ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).Edit();

                // The UnregisterConfirm field is a command, not a stored key, and its value
                // argument is ignored. It stops the proximity manager, resets the punch and
                // tracking keys, turns GPS tracking off and marks the service unregistered.
                if (Field.CompareTo("UnregisterConfirm") == 0)
                {
                    //Stop Service Here
                    if (GeofenceService.proximityManager != null)
                    {
                        GeofenceService.proximityManager.Disconnect();
                    }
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

                    // The pending upload count goes back to "0", so GetOfflinePunchCounter reports
                    // none afterward.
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

                    // SetGPSEmpTracking uses its own editor and also re-runs GPS tracking setup
                    // through the service.
                    SetGPSEmpTracking(false);
                    GeofenceService.IsUnregister = true;

                    //Add Exit State For Beacons
                    foreach (FenteRio.Data.Models.BeaconModel.BeaconNearBy item in GeofenceService.BeaconsNearBy)
                    {
                        // Each nearby beacon's Major becomes a key with the value "Exit"; these
                        // writes stay pending until the final Apply below.
                        editor.PutString(item.Major, "Exit");
                    }
                }
                else
                {
                    // Any other field name is stored as a key holding the given string.
                    editor.PutString(Field, value);
                }
                editor.Apply();
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }
        /// <summary>
        /// Set GeoFence
        /// </summary>
        /// <param name="GroupList"> List of Geofence to be detected </param>
        public void SetGeofence(ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue> GroupList, double radius)
        {
        }
        /// <summary>
        /// Change Beacon Info to Update
        /// </summary>
        /// <param name="IsBeaconShuffled"> Is Beacon Shuffled to stop GPS Tracking while start Beacon Tracking</param>
        /// <param name="SN"> Serial Number/Name of the Beacon </param>
        /// <param name="UUID"> Proximity UUID </param>
        /// <param name="MajorID"> Major ID </param>
        /// <param name="IsAutoPunchBeacon"> Is Auto Punch Beacon vs Emp Tracking Beacon</param>
        public void UpdateBeaconsSetting(bool IsBeaconShuffled, string SN, string UUID, string MajorID, bool IsAutoPunchBeacon, string TransmissionPower = "5", bool IsTransmissionPowerDifferent = false)
        {
            ////Set status for SyncBeaconSetting Function To Check
            GeofenceService.IsUpdateBeaconSetting = true;
            // Only records the pending change in GeofenceService statics; nothing is written to a
            // beacon here.
            GeofenceService.BeaconNewUUID = UUID;
            GeofenceService.BeaconNewMajorID = MajorID;
            GeofenceService.BeaconNewTransmissionPower = TransmissionPower;
            GeofenceService.UpdateBeaconSerialNumber = SN;

            GeofenceService.IsBeaconShuffled = IsBeaconShuffled;
            GeofenceService.IsAutoPunchBeacon = IsAutoPunchBeacon;
        }
        public int AccessBeaconsStatus(bool IsSetDefault)
        {
            // Resetting clears the pending-update flag and the status first, so a call with true
            // returns 0.
            if (IsSetDefault == true)
            {
                GeofenceService.IsUpdateBeaconSetting = false;
                GeofenceService.UpdateBeaconStatus = 0;
            }
            return GeofenceService.UpdateBeaconStatus;
        }
        /// <summary>
        /// Check GPS location is mocked or not only for android
        /// </summary>
        /// <returns>Detected if GPS is mocked or not</returns>
        public bool CheckMockedLocation()
        {
            LocationManager locationManager = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.LocationService);
            try
            {
                // Returns false when no location service is available, when no last-known location
                // exists, or on an exception.
                if (locationManager != null)
                {
                    // When the stored WebApiUriHeader equals "sta", the check is skipped and false
                    // is returned.
                    if (PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).GetString("WebApiUriHeader", " ").CompareTo("sta") == 0)
                    {
                        return false;
                    }

                    else if (locationManager.GetLastKnownLocation(LocationManager.GpsProvider) != null && locationManager.GetLastKnownLocation(LocationManager.GpsProvider).IsFromMockProvider)
                    {
                        // The GPS last-known location is checked first, then the network one; each
                        // counts as mocked only if it exists and came from a mock provider.
                        return true;
                    }
                    else if (locationManager.GetLastKnownLocation(LocationManager.NetworkProvider) != null && locationManager.GetLastKnownLocation(LocationManager.NetworkProvider).IsFromMockProvider)
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return false;
        }
        /// <summary>
        /// Request Location Update again when region state is exit to get better GPS location
        /// </summary>
        public void RegionStateExit()
        {
            try
            {
                // The log write is started without being awaited.
                GeofenceService.SaveTextAsync("LogFile", "RegionStateExit");
                LocationManager locationManager = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.LocationService);
                if (locationManager != null && GeofenceService.self != null)
                {
                    // Earlier requests for this listener are removed first, so only the request
                    // made below stays active.
                    locationManager.RemoveUpdates(GeofenceService.self);

                    bool isGPSEnabled = locationManager.AllProviders.Contains(LocationManager.GpsProvider) && locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                    bool isNetworkEnabled = locationManager.AllProviders.Contains(LocationManager.NetworkProvider) && locationManager.IsProviderEnabled(LocationManager.NetworkProvider);

                    // Network is preferred, with minimums of 1 ms and 1 m. GPS is used only when
                    // network is off, at 5000 ms and any distance. With neither enabled, no
                    // updates remain.
                    if (isNetworkEnabled)
                    {
                        locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 1, 1, GeofenceService.self);
                    }
                    else if (isGPSEnabled)
                    {
                        locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 0, GeofenceService.self);
                    }
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
        }

        /// <summary>
        /// Get the beacon detected result
        /// </summary>
        /// <param name="Type"> 
        /// Type 1: Display the beacon scan result by sorting the signal strength descending always to be less than 2 meters
        /// Type 2: Call from App, check the first beacon major
        /// Type 3: Get Beacon Punch Result
        /// </param>
        public string GetBeaconResult(int Type)
        {
            String Result = "";
            try
            {
                // Type 1 restarts scanning: it marks a scan in progress and clears the previous
                // scan result, punch result and TodaySchedule. It reinitialises the scan only when
                // the manager is connected.
                if (Type == 1)
                {
                    GeofenceService.ScanBeaconStatus = 1;
                    GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult ScanBeaconStatus=" + GeofenceService.ScanBeaconStatus.ToString());
                    GeofenceService.BeaconPunchResult = "";
                    GeofenceService.ScanBeaconResult = "";
                    GeofenceService.TodaySchedule = null;
                    if (GeofenceService.proximityManager != null && GeofenceService.proximityManager.IsConnected)
                    {
                        GeofenceService.proximityManager.Disconnect();
                        GeofenceService.InitialBeaconScan(true);
                        GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult InitialBeaconScan");
                    }
                    // Read right after the reset above, so it holds only what InitialBeaconScan
                    // has stored by the time it returns.
                    Result = GeofenceService.ScanBeaconResult;
                }
                else if (Type <= 2)//Call From App
                {
                    // Type 1 is handled above, so this branch serves 2 as well as 0 and any
                    // negative Type.
                    Result = GeofenceService.ScanBeaconResult;
                }
                else if (Type == 3)
                {
                    Result = GeofenceService.BeaconPunchResult;
                }
                else if (Type == 4) //Signal to clear cached when closing webpage dialog
                {
                    // Only resets the scan status; the result stays empty.
                    GeofenceService.ScanBeaconStatus = 0;
                }
                else if (Type == 5) //Get Last Punch Time
                {
                    // An empty or missing LastPunchTime leaves the result empty.
                    string varLastPunchTime = PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).GetString("LastPunchTime", "");
                    if (varLastPunchTime != null && varLastPunchTime.Length > 0)
                    {
                        Result = varLastPunchTime;
                    }
                }
                else if (Type == 6) //Get Status while punch with beacon
                {
                    Result = GeofenceService.PunchwithBeaconResult;
                }
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            // Types not matched above, such as 7, return the empty string, as do failures.
            return Result;
        }
        /// <summary>
        /// Get the detected beacon menu information
        /// </summary>
        /// <param name="Field"> Detected beacon key to be pulled </param>
        /// <returns>Detected beacon menu information </returns>
        public string GetCacheInformation(string Field)
        {
            string Result = "";
            try
            {
                // Uses MainActivity.activity as the context where other methods use
                // GeofenceService.self. Both read the app's one default preferences file, and a
                // missing key gives the empty string.
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(MainActivity.activity);
                ISharedPreferencesEditor editor = prefs.Edit();
                Result = prefs.GetString(Field, "");
            }
            catch (System.Exception e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
            }
            return Result;
        }
        public bool FileExists(string filename)
        {
            // Looks in a LogFile folder inside the app's external files directory, taking filename
            // relative to it.
            var fullFileName = System.IO.Path.Combine(string.Format("{0}/LogFile", ((Java.IO.File)Application.Context.GetExternalFilesDir("")).AbsoluteFile), filename);
            return System.IO.File.Exists(fullFileName);
        }
        public async Task ClearSSOCookie()
        {
        }

        /// <summary>
        /// Holds resource id constants. The static constructor calls
        /// ResourceIdManager.UpdateIdValues, and the private constructor keeps the class from being
        /// instantiated.
        /// </summary>
        public class Id
        {
            public const int addSampleEvent = 2131034114;
            public const int calAccountName = 2131034113;
            public const int calDisplayName = 2131034112;
            public const int eventStartDate = 2131034116;
            public const int eventTitle = 2131034115;

            static Id()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Id()
            {
            }
        }

        /// <summary>
        /// Follows the same pattern as Id, for layout constants.
        /// </summary>
        public class Layout
        {
            public const int CalendarList = 2130903040;
            public const int CalListItem = 2130903041;
            public const int EventList = 2130903042;
            public const int EventListItem = 2130903043;

            static Layout()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
            }
        }
    }
}
