/*
 * Exposes Android device state and beacon/GPS tracking controls to the shared UI layer. Reads
 * cover location permission and GPS, the automatic time setting, the time zone, cell tower
 * identity and mocked locations. Beacon and GPS requests are forwarded to GeofenceService's static
 * fields and methods. Settings are stored in the app's default shared preferences as strings such
 * as "1"/"0", where later calls here and GeofenceService read them back. Many methods catch any
 * exception, pass it to Tool.PostError and return their starting default instead of throwing.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Timers;
using FenteRio.Droid;
using CommonUI;
using FenteRio.Data.Models.GroupModel;
using Android.Locations;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Android.App;
using Android.Provider;
using Android.Webkit;
using FenteRio.Droid.PluginsHelp;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Java.Util.Zip;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.Tools))]

namespace FenteRio.Droid.Interface
{
    public class Tools : CommonUI.Interface.ITools
    {
        /// <summary>
        /// Holds constant layout ids. The static constructor asks Xamarin.Android's
        /// ResourceIdManager to update id values before the class is first used, and the private
        /// constructor prevents instances.
        /// </summary>
        public class Layout
        {
            public const int CalendarList = 0x7f030000;
            public const int CalListItem = 0x7f030001;
            public const int EventList = 0x7f030002;
            public const int EventListItem = 0x7f030003;

            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
            }
        }

        /// <summary>
        /// Updates the static title views held by MainActivity from the text prepared in
        /// CommonUI.App.
        /// </summary>
        public void ChangeActionBarTitle(bool MainMenu)
        {
            try
            {
                // While a passcode is being set up, the titles are left unchanged.
                if (!App.SetupPasscode)
                {
                    if (MainMenu)
                    {
                        MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                        MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
                    }
                    else
                    {
                        // Off the main menu, the title width is set to the width reserved beside
                        // the back title before the texts are assigned.
                        MainActivity.FunctionNameTitleParameters.Width = (int)MainActivity.BackVisibleWidth;
                        MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
                        MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                    }
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }
        
        public bool GetLocationMode()
        {
            LocationManager lm = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(global::Android.Content.Context.LocationService);
            // This is true only when fine or coarse location permission is granted and the GPS
            // provider is also enabled. A device using network location alone reports false.
            return (global::Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Xamarin.Forms.Forms.Context, global::Android.Manifest.Permission.AccessFineLocation) == global::Android.Content.PM.Permission.Granted ||
                    global::Android.Support.V4.Content.ContextCompat.CheckSelfPermission(Xamarin.Forms.Forms.Context, global::Android.Manifest.Permission.AccessCoarseLocation) == global::Android.Content.PM.Permission.Granted) && lm.IsProviderEnabled(LocationManager.GpsProvider);
        }

        public string GetAutoTimeMode()
        {
            // Reads the global automatic date/time setting, where any positive value means it is
            // enabled.
            if(Android.Provider.Settings.Global.GetInt(MainActivity.activity.ContentResolver, Android.Provider.Settings.Global.AutoTime) > 0)
            {
                return "On";
            }
            else
            {
                return "Off";
            }
        }

        /// <summary>
        /// Returns the offset as hours.minutes written as a decimal, plus a display name prefixed
        /// with the GMT offset. During daylight time the daylight saving is added, and "Standard"
        /// in the name becomes "Daylight". On an exception the pair falls back to "0" and whatever
        /// name was reached.
        /// </summary>
        public Tuple<string, string> GetLocalTimeZone()
        {
            string timeZoneName = "";
            double timezoneOffset = 0;

            try
            {
                Java.Util.TimeZone tz = Java.Util.TimeZone.Default;
                timeZoneName = tz.DisplayName;
                timezoneOffset = tz.RawOffset;
                if (tz.UseDaylightTime() && tz.InDaylightTime(new Java.Util.Date()))
                {
                    timezoneOffset = tz.RawOffset + tz.DSTSavings;
                    if (timeZoneName.Length > 0 && timeZoneName.IndexOf("Standard") >= 0)
                    {
                        timeZoneName = timeZoneName.Replace("Standard", "Daylight");
                    }
                }

                // RawOffset is in milliseconds, so dividing by 3,600,000 gives hours. For example,
                // 19,800,000 ms is 5.5 hours, giving h = 5 and tempdbl = 30. The offset is then
                // stored as 5.30, so the fraction holds minutes rather than a decimal hour.
                double qfactor = 1000.0 * 60.0 * 60.0;
                timezoneOffset /= qfactor;
                int h = (int)timezoneOffset;
                double tempdbl = (timezoneOffset - h) * 60.0;
                timezoneOffset = h + (tempdbl / 100.0);

                // Negative whole-hour offsets already carry their sign from the format. For
                // example, -5 hours gives "(GMT-05:00)", which is why only the positive branch
                // adds "+".
                if (timezoneOffset >= 0)
                {
                    timeZoneName = "(GMT+" + string.Format("{0:00}", h) + ":" + string.Format("{0:00}", tempdbl) + ") " + timeZoneName;
                }
                else
                {
                    timeZoneName = "(GMT" + string.Format("{0:00}", h) + ":" + string.Format("{0:00}", tempdbl) + ") " + timeZoneName;
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }

            return new Tuple<string, string>(
              timezoneOffset.ToString(),
              timeZoneName);
        }

        public string[] GetCellTowerData()
        {
            // Slots are MCC, MNC and the first two comma-separated fields of the cell location
            // string. Slot 0 defaults to "1" and the rest stay empty when the data is unavailable.
            string[] aCellTower = { "1", "", "", "" };

            try
            {
                Android.Telephony.TelephonyManager manager = MainActivity.activity.GetSystemService(Context.TelephonyService) as Android.Telephony.TelephonyManager;
                string networkOperator = manager.NetworkOperator;
                string cellLocation = manager.CellLocation.ToString();
                if (networkOperator != null && cellLocation != null)
                {
                    // The MNC is the two or three digits after the MCC, so both are taken only
                    // when the operator string has at least five characters.
                    if (networkOperator.Length > 4)
                    {
                        aCellTower[0] = networkOperator.Substring(0, 3);
                        aCellTower[1] = networkOperator.Substring(3);
                    }

                    // The first field drops its first character. For example, a location string
                    // starting "[1234,5678," yields "1234" and "5678".
                    if (networkOperator.Length > 0 && cellLocation.IndexOf(",") > 0)
                    {
                        aCellTower[2] = cellLocation.Split(',')[0];
                        if (aCellTower[2].Length > 1)
                            aCellTower[2] = aCellTower[2].Substring(1, aCellTower[2].Length - 1);

                        aCellTower[3] = cellLocation.Split(',')[1];
                    }
                }
            }
            catch(Exception e)
            {
                Tool.PostError(e);
            }
            return aCellTower;
        }

        /// <summary>
        /// Only page 1 is filled. Any other page returns both entries as null.
        /// </summary>
        public string[] GetGifView(int Page)
        {
            string[] GifStr = new string[2];

            try
            {
                if (Page == 1)
                {
                    // The first entry is the base URL of the bundled assets, against which the
                    // relative src 'DashBoard.gif' in the HTML can resolve. The image is sized to
                    // the screen dimensions held in CommonUI.App.
                    GifStr[0] = "file:///android_asset/";
                    GifStr[1] = "<html><head><meta name='dashboard' content='width=device-width, minimum-scale=0.1'>" +
                       "<title></title></head><body style='margin: 0px;'><img width=" + CommonUI.App.ScreenWidth + " height=" + CommonUI.App.ScreenHeight + " style='-webkit-user-select: none' src='DashBoard.gif'>" +
                        "</body></html>";
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
            return GifStr;
        }

        public void SetOrientation(int Type)
        {

        }

        /// <summary>
        /// Turns off the up arrow, the home icon and the home button on MainActivity's action bar.
        /// </summary>
        public void HideActionBarBack()
        {
            MainActivity.activity.ActionBar.SetDisplayHomeAsUpEnabled(false);
            MainActivity.activity.ActionBar.SetDisplayShowHomeEnabled(false);
            MainActivity.activity.ActionBar.SetHomeButtonEnabled(false);
        }

        /// <summary>
        /// Replaces App.BeaconNearBy with the beacons GeofenceService currently sees. Clearing
        /// first keeps entries from piling up across calls.
        /// </summary>
        public void BeaconNearByStatus()
        {
            try
            {
                if( App.BeaconNearBy != null )
                {
                    App.BeaconNearBy.Clear();
                }

                foreach (var MyBeacon in GeofenceService.AllBeaconsNearBy)
                {
                    App.BeaconNearBy.Add(MyBeacon);
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        /// <summary>
        /// The proximity manager is disconnected before its iBeacon regions are swapped, then
        /// reconnected with GeofenceService.self.
        /// </summary>
        public void ChangeBeaconRegions(bool IsEmpty)
        {
            try
            {
                // An empty region set stops region matching.
                if (IsEmpty)
                {
                    if (GeofenceService.proximityManager != null)
                    {
                        if (GeofenceService.proximityManager.IsConnected)
                        {
                            GeofenceService.proximityManager.Disconnect();
                        }
                        GeofenceService.proximityManager.Spaces().InvokeIBeaconRegions(GeofenceService.beaconRegionsEmpty);
                        GeofenceService.proximityManager.Connect(GeofenceService.self);
                    }
                }
                else
                {
                    // The stored regions are reinstalled only when at least one exists; otherwise
                    // the manager is left as it is.
                    if (GeofenceService.proximityManager != null && GeofenceService.beaconRegions != null && GeofenceService.beaconRegions.Count > 0)
                    {
                        if (GeofenceService.proximityManager.IsConnected)
                        {
                            GeofenceService.proximityManager.Disconnect();
                        }
                        GeofenceService.proximityManager.Spaces().InvokeIBeaconRegions(GeofenceService.beaconRegions);
                        GeofenceService.proximityManager.Connect(GeofenceService.self);
                    }
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        public void RefreshBeaconNearByStatus(bool IsStop)
        {
        }

        /// <summary>
        /// Stores the auto-punch flag under "SB" and the beacon tracking flag as "1"/"0" strings.
        /// Only then does it call GeofenceService.SetBeaconScan and apply the GPS tracking choice.
        /// </summary>
        public void SetBeaconScan(bool IsAutoPunchEnable, bool IsBeaconEmpTracking, bool IsGPSEmpTracking)
        {
            try
            {
                var Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).Edit();
                if (IsAutoPunchEnable)
                {
                    Editor.PutString("SB", "1");
                }
                else
                {
                    Editor.PutString("SB", "0");
                }
                Editor.Apply();

                if (IsBeaconEmpTracking)
                {
                    Editor.PutString("BeaconEmpTrackingEnable", "1");
                }
                else
                {
                    Editor.PutString("BeaconEmpTrackingEnable", "0");
                }
                Editor.Apply();
                GeofenceService.SetBeaconScan(false);
                SetGPSEmpTracking(IsGPSEmpTracking);
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        public void ResetBeaconScan()
        {
        }

        /// <summary>
        /// Stops the service's current location updates before storing the flag. This means
        /// InitialGPSEmpTracking starts from no active listener with the new value already applied.
        /// </summary>
        public void SetGPSEmpTracking(bool IsGPSEmpTracking)
        {
            try
            {
                var Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).Edit();
                LocationManager LocationManager = GeofenceService.self.GetSystemService(Context.LocationService) as LocationManager;
                LocationManager.RemoveUpdates(GeofenceService.self);

                if (IsGPSEmpTracking)
                {
                    Editor.PutString("GPSEmpTrackingEnable", "1");
                    Editor.Apply();
                }
                else
                {
                    Editor.PutString("GPSEmpTrackingEnable", "0");
                    Editor.Apply();
                }

                GeofenceService.self.InitialGPSEmpTracking();
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        public void StartRangingBeacons()
        {
        }

        /// <summary>
        /// A missing counter is read as the default " " and gives 0. A non-numeric value makes
        /// Convert.ToInt32 throw, which is posted, and 0 is returned.
        /// </summary>
        public int GetOfflinePunchCounter()
        {
            int UploadPunchCounter = 0;
            try
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                var Editor = prefs.Edit();
                string Number = prefs.GetString("UploadPunchCounter", " ");

                if (Number != null)
                {
                    if (Number.CompareTo(" ") != 0)
                    {
                        UploadPunchCounter = Convert.ToInt32(Number);
                    }
                }

                // WritePunchToLog is async void, so this call returns before the log lines are
                // written.
                WritePunchToLog(UploadPunchCounter);
            }
            catch(Exception e)
            {
                Tool.PostError(e);
            }

            return UploadPunchCounter;
        }

        /// <summary>
        /// Appends one log line per stored offline punch. Keys are 1-based, for example
        /// "UploadPunch1", "UploadPunch1UUID" and "UploadPunch1Major". A missing key logs as an
        /// empty string, and a counter of 0 or less writes nothing.
        /// </summary>
        public async void WritePunchToLog(int UploadPunchCounter)
        {
            try
            {
                if (UploadPunchCounter > 0)
                {
                    var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                    var Editor = prefs.Edit();
                    for (int i = 0; i < UploadPunchCounter; i++)
                    {
                        string PunchTime = prefs.GetString("UploadPunch" + (i + 1).ToString(), "");
                        string UUID = prefs.GetString("UploadPunch" + (i + 1).ToString() + "UUID", "");
                        string Major = prefs.GetString("UploadPunch" + (i + 1).ToString() + "Major", "");
                        await GeofenceService.SaveTextAsync("LogFile", "UploadPunchCounter " + (i + 1).ToString() +
                                                                       " PunchTime " + PunchTime +
                                                                       " UUID " + UUID +
                                                                       " Major " + Major);
                    }
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        /// <summary>
        /// Returns the count reported by GeofenceService.PostOfflinePunches, or 0 if it throws.
        /// </summary>
        public async Task<int> PostOfflinePunches()
        {
            int UploadPunchCounter = 0;
            try
            {
                UploadPunchCounter = await GeofenceService.PostOfflinePunches(true);
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
            return UploadPunchCounter;
        }

        /// <summary>
        /// "UnregisterConfirm" is a special field that tears down tracking state. Any other field
        /// name is stored as a plain string preference with the given value.
        /// </summary>
        public void SetAutoPostPunchInformation(string Field, string value)
        {
            try
            {
                var Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).Edit();

                // The reset disconnects the proximity manager and turns off auto punch. It clears
                // the last punch times and the client id, and zeroes the counters and tracking
                // flags. It then stops GPS tracking and marks the service as unregistered.
                if (Field.CompareTo("UnregisterConfirm") == 0)
                {
                    if (GeofenceService.proximityManager != null)
                        GeofenceService.proximityManager.Disconnect();

                    Editor.PutString("SB", "0");
                    Editor.Apply();

                    Editor.PutString("LastPunchTime", "");
                    Editor.Apply();

                    Editor.PutString("MealLastPunchTime", "");
                    Editor.Apply();

                    Editor.PutInt("BeaconNeverNotification", 0);
                    Editor.Apply();

                    Editor.PutString("cCID", "");
                    Editor.Apply();

                    Editor.PutString("UploadPunchCounter", "0");
                    Editor.Apply();

                    Editor.PutString("BeaconEmpTrackingEnable", "0");
                    Editor.Apply();

                    Editor.PutString("TotalMultiAutoPunchBeaconCounter", "0");
                    Editor.Apply();

                    Editor.PutString("TotalEmpTrackingBeaconCounter", "0");
                    Editor.Apply();

                    Editor.PutString("GeofenceRegionCounter", "0");
                    Editor.Apply();

                    SetGPSEmpTracking(false);

                    GeofenceService.IsUnregister = true;

                    // Each nearby beacon's major id is marked "Exit". These entries are committed
                    // by the Apply after the branch.
                    foreach (var mBeacon in GeofenceService.BeaconsNearBy)
                    {
                        Editor.PutString(mBeacon.Major, "Exit");
                    }

                    // Deleting the Firebase instance id is a blocking call, so it runs on a
                    // thread-pool task and its completion is not awaited.
                    Task.Run(() => {
                        Firebase.Iid.FirebaseInstanceId.Instance.DeleteInstanceId();
                    });
                }
                else
                {
                    Editor.PutString(Field, value);
                }
                // Commits the "Exit" marks in the unregister case, or the single field in the
                // other case.
                Editor.Apply();
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        public void SetGeofence(ObservableCollection<GroupValue> GroupList, double radius)
        {
        }

        /// <summary>
        /// Only records the requested beacon changes on GeofenceService's static fields. The
        /// service acts on them and reports progress through UpdateBeaconStatus, which
        /// AccessBeaconsStatus reads.
        /// </summary>
        public void UpdateBeaconsSetting(bool IsBeaconShuffled, string SN, string UUID, string MajorID, bool IsAutoPunchBeacon, string TransmissionPower = "5", bool IsTransmissionPowerDifferent = false)
        {
            GeofenceService.IsUpdateBeaconSetting = true;
            GeofenceService.BeaconNewUUID = UUID;
            GeofenceService.BeaconNewMajorID = MajorID;
            GeofenceService.BeaconNewTransmissionPower = TransmissionPower;
            GeofenceService.UpdateBeaconSerialNumber = SN;
            GeofenceService.IsBeaconShuffled = IsBeaconShuffled;
            GeofenceService.IsAutoPunchBeacon = IsAutoPunchBeacon;
        }

        /// <summary>
        /// With IsSetDefault, the pending update is cancelled and the status is reset, so the
        /// method then returns 0.
        /// </summary>
        public int AccessBeaconsStatus(bool IsSetDefault)
        {
            if (IsSetDefault)
            {
                GeofenceService.IsUpdateBeaconSetting = false;
                GeofenceService.UpdateBeaconStatus = 0;
            }

            return GeofenceService.UpdateBeaconStatus;
        }

        public bool CheckMockedLocation()
        {
            LocationManager lm = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.LocationService);
            try
            {
                if (lm != null)
                {
                    string WebApiUriHeader = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self).GetString("WebApiUriHeader", " ");
                    // When the stored WebApiUriHeader is "sta", the mock check is skipped and
                    // false is returned.
                    if (WebApiUriHeader.CompareTo("sta") == 0)
                    {
                        return false;
                    }

                    // The GPS last-known location is checked before the network one. Either being
                    // from a mock provider returns true, and a missing location counts as not
                    // mocked.
                    if (lm.GetLastKnownLocation("gps") != null && lm.GetLastKnownLocation("gps").IsFromMockProvider)
                    {
                        return true;
                    }

                    if (lm.GetLastKnownLocation("network") != null && lm.GetLastKnownLocation("network").IsFromMockProvider)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }

            return false;
        }

        /// <summary>
        /// The log write is started without being awaited.
        /// </summary>
        public void RegionStateExit()
        {
            try
            {
                GeofenceService.SaveTextAsync("LogFile", "RegionStateExit");

                LocationManager lm = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.LocationService);
                if (lm != null && GeofenceService.self != null)
                {
                    lm.RemoveUpdates(GeofenceService.self);
                    bool mGPSEnabled = lm.AllProviders.Contains(LocationManager.GpsProvider) && lm.IsProviderEnabled(LocationManager.GpsProvider);
                    bool mNETEnabled = lm.AllProviders.Contains(LocationManager.NetworkProvider) && lm.IsProviderEnabled(LocationManager.NetworkProvider);

                    // After removing the old listener, the network provider is preferred at a 1 ms
                    // / 1 m minimum. GPS at 5000 ms and 0 m is used only when the network provider
                    // is unavailable or disabled. If neither is enabled, no updates are requested.
                    if (mNETEnabled)
                    {
                        lm.RequestLocationUpdates(LocationManager.NetworkProvider, 1, 1, GeofenceService.self);
                    }
                    else if( mGPSEnabled )
                    {
                        lm.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 0, GeofenceService.self);
                    }
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
        }

        /// <summary>
        /// Type selects the action. Type 1 resets and restarts the scan; any value up to 2 returns
        /// the scan result. Type 3 returns the punch result, 4 resets the scan status and returns
        /// "", 5 returns the stored last punch time, and 6 returns the punch-with-beacon result.
        /// Other values return "".
        /// </summary>
        public string GetBeaconResult(int Type)
        {
            string Status = "";
            try
            {
                if (Type <= 2)
                {
                    if (Type == 1)
                    {
                        GeofenceService.ScanBeaconStatus = 1;
                        GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult ScanBeaconStatus=" + GeofenceService.ScanBeaconStatus.ToString());
                        GeofenceService.BeaconPunchResult = "";
                        GeofenceService.ScanBeaconResult = "";
                        GeofenceService.TodaySchedule = null;
                        if (GeofenceService.proximityManager != null)
                        {
                            if (GeofenceService.proximityManager.IsConnected)
                            {
                                GeofenceService.proximityManager.Disconnect();
                                // The scan is restarted only when the manager was connected;
                                // otherwise only the status and results are reset.
                                GeofenceService.InitialBeaconScan(true);
                                GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult InitialBeaconScan");
                            }
                        }
                    }

                    Status = GeofenceService.ScanBeaconResult;
                }
                else if (Type == 3)
                {
                    Status = GeofenceService.BeaconPunchResult;
                }
                else if (Type == 4)
                {
                    GeofenceService.ScanBeaconStatus = 0;
                }
                else if (Type == 5)
                {
                    var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(GeofenceService.self);
                    string LastPunchTime = prefs.GetString("LastPunchTime", "");
                    if (LastPunchTime != null)
                    {
                        if (LastPunchTime.Length > 0)
                            Status = LastPunchTime;
                    }
                }
                else if(Type == 6)
                {
                    Status = GeofenceService.PunchwithBeaconResult;
                }
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }

            return Status;
        }

        /// <summary>
        /// Returns the string preference stored under Field, or "" when it is absent or reading
        /// fails.
        /// </summary>
        public string GetCacheInformation(string Field)
        {
            string StringField = "";
            try
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(MainActivity.activity);
                var Editor = prefs.Edit();
                StringField = prefs.GetString(Field, "");
            }
            catch (Exception e)
            {
                Tool.PostError(e);
            }
            return StringField;
        }

        /// <summary>
        /// Looks for the file in the FenteRioLogFile folder at the root of external storage.
        /// </summary>
        public bool FileExists(string filename)
        {
            return File.Exists(Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/FenteRioLogFile/", filename));
        }
        public async Task ClearSSOCookie()
        {
        }
    }
}
