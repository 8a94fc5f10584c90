/*
 * Serves as the Android side of the shared tools interface. It reads device state (location
 * permission and GPS, automatic time, time zone, cell tower, mock locations), edits the default
 * shared preferences the geofence code reads, and drives GeofenceService's static fields and
 * proximity manager. Most methods catch any exception, pass it to
 * FenteRio.DataAccess.Tools.PostError and return a default value. Most preference access goes
 * through GeofenceService.self as the context. UpdateBeaconsSetting stages beacon values in static
 * fields, and AccessBeaconsStatus reports the resulting status and can clear it.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using Android;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Telephony;
using AndroidX.Core.Content;
using CommonUI.Interface;
using Com.Syveza.Sdk.Android.Ble.Configuration;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Manager;
using Com.Syveza.Sdk.Android.Ble.Spec;
using Java.Util;
using FenteRio.Data.Models.BeaconModel;
using FenteRio.Data.Models.ScheduleModel;
using Plugin.CurrentActivity;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.Tools))]

namespace NorbeRo.Droid.Interface
{
    public partial class Tools : ITools
    {
        /// <summary>
        /// Copies the shared back and function-name title texts into MainActivity's static title
        /// views. Outside the main menu, it also first sets the function-name title's width to
        /// BackVisibleWidth.
        /// </summary>
        public void ChangeActionBarTitle(bool MainMenu)
        {
            try
            {
                // While a passcode is being set up, the titles are left untouched.
                if (FenteRio.App.SetupPasscode == false)
                {
                    if (MainMenu)
                    {
                        MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                        MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
                    }
                    else
                    {
                        MainActivity.FunctionNameTitleParameters.Width = (int)MainActivity.BackVisibleWidth;
                        MainActivity.BackTitle.Text = CommonUI.App.BackTitleText;
                        MainActivity.FunctionNameTitle.Text = CommonUI.App.FunctionNameTitleText;
                    }
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        public bool GetLocationMode()
        {
            // Location counts as unavailable only when both fine and coarse permissions are
            // denied. With either one granted, the answer depends on the GPS provider alone, so a
            // device with only network location enabled returns false.
            if (ContextCompat.CheckSelfPermission(Xamarin.Forms.Forms.Context, Manifest.Permission.AccessFineLocation) == Permission.Denied
                && ContextCompat.CheckSelfPermission(Xamarin.Forms.Forms.Context, Manifest.Permission.AccessCoarseLocation) == Permission.Denied)
            {
                return false;
            }
            LocationManager LocationManager = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Android.Content.Context.LocationService);

            if (LocationManager.IsProviderEnabled(LocationManager.GpsProvider))
            {
                return true;
            }

            return false;
        }

        public string GetAutoTimeMode()
        {
            // The global AutoTime setting is read as an integer, and any positive value reports
            // "On".
            if (Android.Provider.Settings.Global.GetInt(MainActivity.activity.ContentResolver, Android.Provider.Settings.Global.AutoTime) > 0)
            {
                return "On";
            }
            return "Off";
        }

        /// <summary>
        /// Returns the offset as text plus a label prefixed with it. On an exception it returns
        /// whatever was computed so far, starting from "0" and an empty name.
        /// </summary>
        public Tuple<string, string> GetLocalTimeZone()
        {
            string DisplayName = "";
            double OffsetInMillis = 0;
            try
            {
                var tz = Java.Util.TimeZone.Default;
                DisplayName = tz.DisplayName;
                OffsetInMillis = tz.RawOffset;

                // DSTSavings is added only when the zone observes daylight time and the current
                // date falls inside it. The display name then has "Standard" replaced by
                // "Daylight".
                if (tz.UseDaylightTime() && tz.InDaylightTime(new Java.Util.Date()))
                {
                    OffsetInMillis = tz.RawOffset + tz.DSTSavings;

                    if (DisplayName.Length > 0 && DisplayName.IndexOf("Standard") >= 0)
                    {
                        DisplayName = DisplayName.Replace("Standard", "Daylight");
                    }
                }

                // Dividing milliseconds by 3,600,000 gives hours. Example: 19,800,000 ms gives 5.5
                // h, then offsetH 5 and offsetM 30, stored as 5 + 30/100 = 5.3. The returned value
                // therefore encodes hours.minutes, not decimal hours.
                double value = 1000 * 60 * 60;
                OffsetInMillis = OffsetInMillis / value;
                int offsetH = (int)OffsetInMillis;
                double offsetM = (OffsetInMillis - offsetH) * 60;
                OffsetInMillis = offsetH + (offsetM / 100);

                if (OffsetInMillis >= 0)
                {
                    // With offsetH 5 and offsetM 30 the label becomes "(GMT+05:30) " followed by
                    // the zone name.
                    DisplayName = "(GMT+" + string.Format("{0:00}", offsetH) + ":" + string.Format("{0:00}", offsetM) + ") " + DisplayName;
                }
                else
                {
                    // For −3.5 h, offsetH is −3 and formats as "-03", and Math.Abs drops the sign
                    // from the −30 minutes, giving "(GMT-03:30) ".
                    DisplayName = "(GMT" + string.Format("{0:00}", offsetH) + ":" + string.Format("{0:00}", Math.Abs(offsetM)) + ") " + DisplayName;                    
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }

            return Tuple.Create(OffsetInMillis.ToString(), DisplayName);
        }

        public string[] GetCellTowerData()
        {
            // Slots hold MCC, MNC, LAC and CID in that order. The defaults are returned when any
            // step fails, including a null CellLocation, which throws on ToString and lands in the
            // catch.
            string[] CTData = { "1", "", "", "" };
            try
            {

                TelephonyManager telephonyManager = (TelephonyManager)MainActivity.activity.GetSystemService(Android.Content.Context.TelephonyService);
                string MCC_MNC = telephonyManager.NetworkOperator;
                string LAC_CID = telephonyManager.CellLocation.ToString();

                if (MCC_MNC != null && LAC_CID != null)
                {
                    // The first three digits are the MCC and the remaining two or three digits are
                    // the MNC; a shorter string leaves the defaults in place.
                    if (MCC_MNC.Length >= 5)
                    {
                        CTData[0] = MCC_MNC.Substring(0, 3);
                        CTData[1] = MCC_MNC.Substring(3);
                    }

                    // The cell text is split on commas. The part before the first comma loses its
                    // first character and becomes the LAC, and the second part becomes the CID.
                    // Example: "[123,456,7]" gives "123" and "456".
                    if (MCC_MNC.Length > 0 && LAC_CID.IndexOf(",") > 0)
                    {
                        CTData[2] = LAC_CID.Split(',')[0];

                        if (CTData[2].Length > 1)
                        {
                            CTData[2] = CTData[2].Substring(1, CTData[2].Length - 1);
                        }

                        CTData[3] = LAC_CID.Split(',')[1];
                    }
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
            return CTData;
        }

        /// <summary>
        /// For page 1 it returns the app's asset folder as a base URL plus HTML showing
        /// DashBoard.gif at the stored screen width and height. Any other page returns two null
        /// strings.
        /// </summary>
        public string[] GetGifView(int Page)
        {
            string[] Contain = new string[2];

            try
            {
                if (Page == 1)
                {
                    Contain[0] = "file:///android_asset/";
                    Contain[1] = "<html><head><meta name='dashboard' content='width=device-width, minimum-scale=0.1'><title></title>" +
                        "</head><body style='margin: 0px;'>"
                        + "<img width=" + CommonUI.App.ScreenWidth.ToString() + "height=" + CommonUI.App.ScreenHeight.ToString() +
                        " style='-webkit-user-select: none' src='DashBoard.gif'></body></html>";
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }


            return Contain;
        }

        public void SetOrientation(int Type)
        {
        }

        public void HideActionBarBack()
        {
            MainActivity.activity.ActionBar.SetDisplayHomeAsUpEnabled(false);
            MainActivity.activity.ActionBar.SetDisplayShowHomeEnabled(false);
            MainActivity.activity.ActionBar.SetHomeButtonEnabled(false);
        }

        public void BeaconNearByStatus()
        {
            try
            {
                // The shared list is cleared and refilled in place from
                // GeofenceService.AllBeaconsNearBy, so anything bound to that collection keeps the
                // same instance.
                if(FenteRio.App.BeaconNearBy != null)
                {
                    FenteRio.App.BeaconNearBy.Clear();
                }

                foreach (FenteRio.Data.Models.BeaconModel.BeaconNearBy Item in NorbeRo.Droid.PluginsHelp.GeofenceService.AllBeaconsNearBy)
                {
                    FenteRio.App.BeaconNearBy.Add(Item);
                }
                
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        /// <summary>
        /// When IsEmpty is true, the empty region set is installed whenever a proximity manager
        /// exists. Otherwise the stored regions are installed only if there is at least one, so an
        /// empty or null list changes nothing. Either way the manager is disconnected if connected,
        /// given the region set, and connected again with GeofenceService.self.
        /// </summary>
        public void ChangeBeaconRegions(bool IsEmpty)
        {
            try
            {
                if (IsEmpty)
                {
                    if (NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager != null)
                    {
                        if (NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.IsConnected)
                        {
                            NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Disconnect();
                        }

                        NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Spaces().InvokeIBeaconRegions(NorbeRo.Droid.PluginsHelp.GeofenceService.beaconRegionsEmpty);
                        NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Connect(NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                    }
                }
                else if(NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager != null && NorbeRo.Droid.PluginsHelp.GeofenceService.beaconRegions != null && NorbeRo.Droid.PluginsHelp.GeofenceService.beaconRegions.Count > 0)
                {
                    if (NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.IsConnected)
                    {
                        NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Disconnect();
                    }

                    NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Spaces().InvokeIBeaconRegions(NorbeRo.Droid.PluginsHelp.GeofenceService.beaconRegions);
                    NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Connect(NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        public void RefreshBeaconNearByStatus(bool IsStop)
        {

        }

        /// <summary>
        /// Stores the auto-punch flag under "SB" and the beacon-tracking flag as "1" or "0"
        /// strings. These are the same keys SetAutoPostPunchInformation resets on unregister. It
        /// then calls GeofenceService.SetBeaconScan(false) and hands the GPS flag to
        /// SetGPSEmpTracking.
        /// </summary>
        public void SetBeaconScan(bool IsAutoPunchEnable, bool IsBeaconEmpTracking, bool IsGPSEmpTracking)
        {            
            try
            {
                Android.Content.ISharedPreferencesEditor Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(NorbeRo.Droid.PluginsHelp.GeofenceService.self).Edit();

                if (IsAutoPunchEnable)
                {
                    Editor.PutString("SB", "1");
                    Editor.Apply();
                }
                else
                {
                    Editor.PutString("SB", "0");
                    Editor.Apply();
                }

                if (IsBeaconEmpTracking)
                {
                    Editor.PutString("BeaconEmpTrackingEnable", "1");
                    Editor.Apply();
                }
                else
                {
                    Editor.PutString("BeaconEmpTrackingEnable", "0");
                    Editor.Apply();
                }

                NorbeRo.Droid.PluginsHelp.GeofenceService.SetBeaconScan(false);

                NorbeRo.Droid.Interface.Tools tools = new Tools();
                tools.SetGPSEmpTracking(IsGPSEmpTracking);
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        public void ResetBeaconScan()
        {
        }

        /// <summary>
        /// Location updates to the service are removed before the flag is stored and
        /// InitialGPSEmpTracking runs. As a result, the service's previous location registration is
        /// dropped whichever way the flag is set.
        /// </summary>
        public void SetGPSEmpTracking(bool IsGPSEmpTracking)
        {
            try
            {
                Android.Content.ISharedPreferencesEditor Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(NorbeRo.Droid.PluginsHelp.GeofenceService.self).Edit();

                LocationManager Manager = NorbeRo.Droid.PluginsHelp.GeofenceService.self.GetSystemService(Android.Content.Context.LocationService) as LocationManager;
                Manager.RemoveUpdates(NorbeRo.Droid.PluginsHelp.GeofenceService.self);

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

                NorbeRo.Droid.PluginsHelp.GeofenceService.self.InitialGPSEmpTracking();
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        public void StartRangingBeacons()
        {
        }

        /// <summary>
        /// The counter is stored as a string. The default " " marks a missing key and leaves 0, and
        /// non-numeric text throws into the catch, which also returns 0.
        /// </summary>
        public int GetOfflinePunchCounter()
        {
            int UploadPunchCounter = 0;

            try
            {
                Android.Content.ISharedPreferences Prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                Android.Content.ISharedPreferencesEditor Editor = Prefs.Edit();
                string StrForLog = Prefs.GetString("UploadPunchCounter", " ");

                if (StrForLog != null && ((StrForLog.CompareTo(" ") != 0)))
                {
                    UploadPunchCounter = Convert.ToInt32(StrForLog);
                }

                // WritePunchToLog is async void, so it is not awaited, and this method can return
                // before every log line has been written.
                WritePunchToLog(UploadPunchCounter);
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }

            return UploadPunchCounter;
        }

        public async void WritePunchToLog(int UploadPunchCounter)
        {
            try
            {
                if (UploadPunchCounter > 0)
                {
                    Android.Content.ISharedPreferences Prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                    Android.Content.ISharedPreferencesEditor Editor = Prefs.Edit();

                    // Pending punches are stored under keys numbered from 1: "UploadPunch1",
                    // "UploadPunch1UUID", "UploadPunch1Major", and so on. A counter of 2 logs
                    // entries 1 and 2 in order, awaiting each write before the next.
                    for(int i = 0; i < UploadPunchCounter; i++)
                    {
                        string PunchTime = Prefs.GetString("UploadPunch" + (i + 1).ToString(), "");
                        string UUID = Prefs.GetString("UploadPunch" + (i + 1).ToString() + "UUID", "");
                        string Major = Prefs.GetString("UploadPunch" + (i + 1).ToString() + "Major", "");
                        await NorbeRo.Droid.PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "UploadPunchCounter " + (i + 1).ToString() + " PunchTime " + PunchTime + " UUID " + UUID + " Major " + Major);
                    }
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Delegates to GeofenceService.PostOfflinePunches(true) and returns its count, or 0 if it
        /// throws.
        /// </summary>
        public async Task<int> PostOfflinePunches()
        {
            int UploadPunchCounter = 0;

            try
            {
                UploadPunchCounter = await NorbeRo.Droid.PluginsHelp.GeofenceService.PostOfflinePunches(true);               
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }

            return UploadPunchCounter;
        }

        /// <summary>
        /// The field "UnregisterConfirm" triggers a full reset instead of a plain write. Every
        /// other field name just stores value under that key.
        /// </summary>
        public void SetAutoPostPunchInformation(string Field, string value)
        {
            try
            {
                Android.Content.ISharedPreferencesEditor Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(NorbeRo.Droid.PluginsHelp.GeofenceService.self).Edit();

                // On unregister the proximity manager is disconnected, and the punch times,
                // counters and beacon flags are cleared. GPS tracking is switched off and
                // IsUnregister is set.
                if (Field.CompareTo("UnregisterConfirm") == 0)
                {
                    if (NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager != null)
                    {
                        NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Disconnect();
                    }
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

                    NorbeRo.Droid.Interface.Tools tools = new Tools();
                    tools.SetGPSEmpTracking(false);

                    NorbeRo.Droid.PluginsHelp.GeofenceService.IsUnregister = true;

                    // Each nearby beacon's Major becomes a key set to "Exit". These writes, like
                    // the plain-field branch, are only committed by the final Apply below.
                    foreach (var Item in NorbeRo.Droid.PluginsHelp.GeofenceService.BeaconsNearBy)
                    {
                        Editor.PutString(Item.Major, "Exit");
                    }
                }
                else
                {
                    Editor.PutString(Field, value);
                }

                Editor.Apply();
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        public void SetGeofence(ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue> GroupList, double radius)
        {
            
        }

        /// <summary>
        /// Only sets GeofenceService's static fields and raises IsUpdateBeaconSetting. Nothing is
        /// written to preferences or sent to a beacon here.
        /// </summary>
        public void UpdateBeaconsSetting(bool IsBeaconShuffled, string SN, string UUID, string MajorID, bool IsAutoPunchBeacon, string TransmissionPower = "5", bool IsTransmissionPowerDifferent = false)
        {
            NorbeRo.Droid.PluginsHelp.GeofenceService.IsUpdateBeaconSetting = true;
            NorbeRo.Droid.PluginsHelp.GeofenceService.BeaconNewUUID = UUID;
            NorbeRo.Droid.PluginsHelp.GeofenceService.BeaconNewMajorID = MajorID;
            NorbeRo.Droid.PluginsHelp.GeofenceService.BeaconNewTransmissionPower = TransmissionPower;
            NorbeRo.Droid.PluginsHelp.GeofenceService.UpdateBeaconSerialNumber = SN;
            NorbeRo.Droid.PluginsHelp.GeofenceService.IsBeaconShuffled = IsBeaconShuffled;
            NorbeRo.Droid.PluginsHelp.GeofenceService.IsAutoPunchBeacon = IsAutoPunchBeacon;
        }

        /// <summary>
        /// With IsSetDefault true, the pending-update flag is cleared and the status is reset
        /// before being read, so the call returns 0.
        /// </summary>
        public int AccessBeaconsStatus(bool IsSetDefault)
        {
            if (IsSetDefault)
            {
                NorbeRo.Droid.PluginsHelp.GeofenceService.IsUpdateBeaconSetting = false;
                NorbeRo.Droid.PluginsHelp.GeofenceService.UpdateBeaconStatus = 0;
            }

            return NorbeRo.Droid.PluginsHelp.GeofenceService.UpdateBeaconStatus;
        }

        public bool CheckMockedLocation()
        {
            LocationManager locationManager = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Android.Content.Context.LocationService);
            try
            {
                if(locationManager != null)
                {
                    Android.Content.ISharedPreferences Prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(NorbeRo.Droid.PluginsHelp.GeofenceService.self);

                    // When the "WebApiUriHeader" preference is "sta", the check is skipped and
                    // false is returned. A missing key reads as " " and does not match.
                    if (Prefs.GetString("WebApiUriHeader", " ").CompareTo("sta") == 0)
                    {
                        return false;
                    }

                    // Checks the last known GPS fix first, then the network fix. Either one coming
                    // from a mock provider returns true, and having no last fix counts as not
                    // mocked.
                    if(locationManager.GetLastKnownLocation(LocationManager.GpsProvider) != null && locationManager.GetLastKnownLocation(LocationManager.GpsProvider).IsFromMockProvider)
                    {
                        return true;
                    }

                    if (locationManager.GetLastKnownLocation(LocationManager.NetworkProvider) != null && locationManager.GetLastKnownLocation(LocationManager.NetworkProvider).IsFromMockProvider)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }

            return false;
        }

        public void RegionStateExit()
        {
            try
            {
                NorbeRo.Droid.PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "RegionStateExit");
                LocationManager locationManager = (LocationManager)Xamarin.Forms.Forms.Context.GetSystemService(Android.Content.Context.LocationService);
                // Re-registers the service for location updates. The network provider is preferred
                // at 1 ms and 1 m, GPS is used at 5000 ms and 0 m only when the network provider
                // is off, and with neither enabled the service is left with no updates.
                if (locationManager != null && NorbeRo.Droid.PluginsHelp.GeofenceService.self != null)
                {
                    locationManager.RemoveUpdates(NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                    bool isGPSEnabled = locationManager.AllProviders.Contains(LocationManager.GpsProvider) && locationManager.IsProviderEnabled(LocationManager.GpsProvider);
                    bool isNetworkEnabled = locationManager.AllProviders.Contains(LocationManager.NetworkProvider) && locationManager.IsProviderEnabled(LocationManager.NetworkProvider);
                    Criteria locationCritera = new Criteria();
                    locationCritera.Accuracy = Accuracy.Fine;

                    if (isNetworkEnabled)
                    {
                        locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 1, 1, NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                    }
                    else if (isGPSEnabled)
                    {
                        locationManager.RequestLocationUpdates(LocationManager.GpsProvider, 5000, 0, NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                    }
                }
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Type selects the action. 1 starts a fresh scan, then 1 and any value up to 2 return
        /// ScanBeaconResult. 3 returns BeaconPunchResult, 4 resets ScanBeaconStatus and returns an
        /// empty string, 5 returns the stored last punch time, and 6 returns PunchwithBeaconResult.
        /// Anything else returns an empty string.
        /// </summary>
        public string GetBeaconResult(int Type)
        {
            string Result = "";

            try
            {
                if(Type <= 2)
                {
                    if(Type == 1)
                    {
                        // Type 1 sets the scan status to 1 and clears both results and
                        // TodaySchedule. The scan is restarted through InitialBeaconScan(true)
                        // only when the proximity manager is currently connected.
                        NorbeRo.Droid.PluginsHelp.GeofenceService.ScanBeaconStatus = 1;
                        NorbeRo.Droid.PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult ScanBeaconStatus=" + NorbeRo.Droid.PluginsHelp.GeofenceService.ScanBeaconStatus.ToString());
                        NorbeRo.Droid.PluginsHelp.GeofenceService.BeaconPunchResult = "";
                        NorbeRo.Droid.PluginsHelp.GeofenceService.ScanBeaconResult = "";
                        NorbeRo.Droid.PluginsHelp.GeofenceService.TodaySchedule = null;

                        if (NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager != null && NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.IsConnected)
                        {
                            NorbeRo.Droid.PluginsHelp.GeofenceService.proximityManager.Disconnect();

                            NorbeRo.Droid.PluginsHelp.GeofenceService.InitialBeaconScan(true);                        
                            NorbeRo.Droid.PluginsHelp.GeofenceService.SaveTextAsync("LogFile", "GetBeaconResult InitialBeaconScan");
                        }
                    }

                    Result = NorbeRo.Droid.PluginsHelp.GeofenceService.ScanBeaconResult;
                }
                else if(Type == 3)
                {
                    Result = NorbeRo.Droid.PluginsHelp.GeofenceService.BeaconPunchResult;
                }
                else if(Type == 4)
                {
                    NorbeRo.Droid.PluginsHelp.GeofenceService.ScanBeaconStatus = 0;
                }
                else if(Type == 5)
                {
                    Android.Content.ISharedPreferences Prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(NorbeRo.Droid.PluginsHelp.GeofenceService.self);
                    string LastPunch = Prefs.GetString("LastPunchTime", "");

                    // An empty or missing last punch time leaves the result as an empty string.
                    if (LastPunch != null && (LastPunch.Length > 0))
                    {
                        Result = LastPunch;
                    }
                }
                else if (Type == 6)
                {
                    Result = NorbeRo.Droid.PluginsHelp.GeofenceService.PunchwithBeaconResult;
                }                
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }

            return Result;
        }

        public string GetCacheInformation(string Field)
        {
            string Result = "";

            try
            {
                // Unlike the other preference methods, this one reads through
                // MainActivity.activity rather than GeofenceService.self, returning an empty
                // string for a missing key or on an exception.
                Android.Content.ISharedPreferencesEditor Editor = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(MainActivity.activity).Edit();
                Android.Content.ISharedPreferences Prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(MainActivity.activity);

                Result = Prefs.GetString(Field, "");
            }
            catch (Exception ex)
            {
                FenteRio.DataAccess.Tools.PostError(ex);
            }

            return Result;
        }

        public bool FileExists(string filename)
        {
            // Looks for the file inside the "LogFile" folder under the app's external files
            // directory returned by GetExternalFilesDir.
            string ExternalStoragePath = Android.App.Application.Context.GetExternalFilesDir(string.Empty).AbsoluteFile.ToString();
            string FolderName = "LogFile";
            string DirPath = ExternalStoragePath + "/" + FolderName;
            string PathString = Path.Combine(DirPath, filename);

            if (File.Exists(PathString))
            {
                return true;
            }

            return false;
        }

        public async Task ClearSSOCookie()
        {            
        }
    
        public class Layout
        {
            public const Int32 CalendarList = 2130903040;
            public const Int32 CalListItem = 2130903041;
            public const Int32 EventList = 2130903042;
            public const Int32 EventListItem = 2130903043;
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
