/*
 * Loads the dashboard group picker and pushes the signed-in employee's geofence, beacon and
 * tracking settings to the platform layer as string key/value pairs through
 * ITools.SetAutoPostPunchInformation. GetGroupandAllLockoutDataandEmployeeSchedule is the main
 * path: it starts lockout loading, builds the group picker from cached or fetched groups matched
 * against timesheet group values, then writes beacon, meal, distance and identity keys, waits
 * three seconds and ends with SetBeaconScan. SetGenfenceGroup separately writes numbered geofence
 * region keys plus a region count. State is shared through App.Context and the key store, where
 * later writes, such as AccessSeq and EmployeeSeq, replace earlier ones under the same key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using Xamarin.Forms;

using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimesheetModel;
using TimesheetField = FenteRio.Data.Models.TimesheetModel.TimesheetField;
using CommonUI.Interface;
using CommonUI.ViewModels;
using CommonUI.Controls.RensaLio;

namespace FenteRio.ViewModels
{
    public partial class MenuMDViewModel : DashboardViewModel
    {
        /// <summary>
        /// Writes geofence regions for the groups numbered by the system setting's nGPSGroupNumber.
        /// With no system setting it writes nothing. With no employee it stores a counter of 0 and
        /// stops. When punch notifications are off or no group list comes back, it still stores
        /// GeofenceRegionCounter as 0, so the platform side sees no regions.
        /// </summary>
        private async Task SetGenfenceGroup()
        {
            try
            {
                var systemSetting = await App.Context.GetSystemSetting();

                var Counter = 0;
                double radius = 0;
                var Enable = false;
                var BarCode = "";


                if (systemSetting != null)
                {
                    // Stores the counter as 0 before returning, so regions written in an earlier
                    // run stop counting as active.
                    if (App.Context.Access.Employee == null)
                    {
                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("GeofenceRegionCounter", "0");
                        return;
                    }

                    var GroupList = await App.Context.GetCurrentGroupValuesFromLocal(systemSetting.nGPSGroupNumber, 0, 0);

                    if (GroupList != null && GroupList.DataList != null)
                    {
                        if ((App.Context.Access.Employee != null) && (App.Context.Access.Employee.lEnablePunchNotification == true))
                        {
                            // The stored radius is nGPSGroupRadius times 1600; for example, a
                            // radius setting of 2 gives 3200. Enable stays false unless the
                            // employee has lEnablePunchNotification set.
                            radius = Convert.ToDouble(App.Context.Access.Employee.nGPSGroupRadius) * 1600;
                            Enable = true;
                        }
                        if (Enable)
                        {
                            // Device.OnPlatform returns its third argument on the WinPhone
                            // platform, so only there is the whole list handed to SetGeofence in
                            // one call. Every other platform gets one stored key per usable group.
                            if (Device.OnPlatform(false, false, true))
                            {
                                DependencyService.Get<ITools>().SetGeofence(GroupList.DataList, radius);
                            }
                            else
                            {
                                // A group is skipped unless it has both coordinates and the
                                // profile employee, auth object and auth token are all present.
                                // Skipped groups don't advance Counter, so the stored keys stay
                                // contiguous.
                                foreach (var value in GroupList.DataList)
                                {
                                    if (value.nGPSLatitude != null)
                                    {
                                        if (value.nGPSLongitude != null)
                                        {
                                            if (App.Context.Profile.Employee != null && App.Context.Auth != null)
                                            {
                                                if (App.Context.Auth.uAuthToken != null)
                                                {
                                                    // The payload is Counter;token;employee
                                                    // iSeq;cCID;notification URI, then
                                                    // ;latitude;longitude;radius appended below. The
                                                    // number inside the payload is 0-based while the key
                                                    // suffix is 1-based. For example, the first usable
                                                    // group is stored under GeofenceRegion1 with a
                                                    // payload starting "0;", and the second under
                                                    // GeofenceRegion2 with "1;".
                                                    BarCode = Counter + ";" + App.Context.Auth.uAuthToken + ";" + App.Context.Profile.Employee.iSeq + ";" + App.Context.Registration.cCID + ";" + App.Context.WebApiUriForSendPunchNotification;
                                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GeofenceRegion" + (Counter + 1), BarCode + ";" + value.nGPSLatitude.Value + ";" + value.nGPSLongitude.Value + ";" + radius.ToString());
                                                    Counter = Counter + 1;
                                                }
                                            }
                                        }
                                    }

                                }

                            }
                        }
                    }
                    // Records how many GeofenceRegionN keys the reader should consume. On the
                    // WinPhone branch no region keys are counted, so this stays 0 there.
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GeofenceRegionCounter", Counter.ToString());
                }
            }
            catch (Exception err)
            {
                // Any failure is shown to the user as the generic message and also passed to
                // PostError. Keys already written before the failure remain stored.
                this.DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                this.PostError(err);
            }
        }

        /// <summary>
        /// Declared async void, so callers can't await it. GetGroupWait is set to false at the end
        /// as the completion signal. The group-loading part sits outside any try, so an exception
        /// there ends the method before that flag is cleared.
        /// </summary>
        public async void GetGroupandAllLockoutDataandEmployeeSchedule()
        {
            // Called first; its result isn't awaited or used here.
            GetAllLockoutData();


                        ObservableCollection<Group> groupList = new ObservableCollection<Group>();
                        var getGroup = true;

                        // A non-empty cached App.Context.Groups is reused and no fetch is made. An
                        // empty or null cache triggers GetGroups.
                        if ((App.Context.Groups != null) && (App.Context.Groups.Count > 0))
                        {
                            groupList = App.Context.Groups;
                            getGroup = false;
                        }
                        

                        ObservableCollection<TimesheetField> timesheetFieldList;

                        if (getGroup == true)
                        {
                        // On an error code the error is shown and groupList stays the empty
                        // collection. The method then carries on, so the picker ends up empty.
                        var response = await App.Context.GetGroups<Group>();
                            if (response._errorCode == ErrorCodes.OK)
                            {
                                groupList = response.DataList;
                            }
                            else
                            {
                                this.DisplayError(response._errorCode);
                            }
                        }

                        // populate timesheet fields
                        var responseTimesheetField = App.Context.GetTimesheetFields(ProfileType.Employee);
                        // On failure an empty field list is used, so GetTimesheetGroupValues runs
                        // on no fields and the empty-timesheet branch below is taken.
                        if (responseTimesheetField._errorCode == ErrorCodes.OK)
                        {
                            timesheetFieldList = responseTimesheetField.DataList;
                        }
                        else
                        {
                            timesheetFieldList = new ObservableCollection<TimesheetField>();
                            this.DisplayError(responseTimesheetField._errorCode);
                        }

                        var timesheetGroupValueList = Tool.GetTimesheetGroupValues(timesheetFieldList);

                        // The picker is only built when HasUserProfile is true. Otherwise
                        // GroupList and SelectedGroup are left as they were.
                        if (this.HasUserProfile)
                        {
                            var GroupPickers = new List<PickerItem>();

                            //user profile disabled wont load timesheet groups
                            if (timesheetGroupValueList.Count > 0)
                            {
                                // Each timesheet group value is matched to a group by
                                // iGroupNumber, and values with no matching group are dropped. If
                                // groupList holds two groups with the same number, SingleOrDefault
                                // throws.
                                for (int i = 0; i < timesheetGroupValueList.Count(); i++)
                                {
                                    var grp = groupList.SingleOrDefault(g => g.iGroupNumber == timesheetGroupValueList[i].iGroupNumber);
                                    if (grp != null)
                                    {
                                        GroupPickers.Add(new PickerItem() { ID = timesheetGroupValueList[i].iGroupNumber, Description = grp.cGroupCaption });
                                    }
                                }
                            }
                            else if (groupList.Count > 0) //for empty timesheet, display dept
                            {
                                // With no timesheet group values, only the first group is offered,
                                // so the picker has at most one item.
                                GroupPickers.Add(new PickerItem() { ID = groupList[0].iGroupNumber, Description = groupList[0].cGroupCaption });
                            }

                            this.GroupList = new ObservableCollection<PickerItem>(GroupPickers);

                            #region show only one
                            // Prefers the group saved in Settings.nGroupNumberToGroupBy, falling
                            // back to the first picker item. With an empty picker nothing is
                            // selected. If the same group number appears twice in the picker,
                            // SingleOrDefault throws here.
                            var GroupSelected = GroupPickers.SingleOrDefault(s => s.ID == App.Context.Settings.nGroupNumberToGroupBy);

                            if (GroupSelected != null)
                            {
                                this.SelectedGroup = GroupSelected; //show the value stored in timesheet group to group by            
                            }
                            else
                            {
                                if (this.GroupList.Count > 0)
                                {
                                    this.SelectedGroup = this.GroupList[0];
                                }
                            }
                            #endregion
                        }


                        // Autopunch
                        if (App.Context.Access.Employee != null)
                        {
                        // Errors anywhere in the auto-punch setup, including null beacon strings
                        // or mismatched list lengths, end up in the catch below. The lines after
                        // the catch still run.
                        try
                        {
                            var ContinueCounter = 0;
                            var IsTotalBeaconZero = false;

                            // Beacon
                            #region beacon
                            if (App.Context.Access.Employee.lBeaconEnabled)
                            {
                                if (App.Context.Access.User != null)
                                {
                                    // BeaconAdmin is written only when an Access.User exists.
                                    // Otherwise any earlier value for that key is left in place.
                                    if (App.Context.Access.User.lEnableBeaconAdmin)
                                    {
                                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconAdmin", "true");
                                    }
                                    else
                                    {
                                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconAdmin", "false");
                                    }
                                }

                                // The six meal timing keys are written only when beacon meals are
                                // enabled. BeaconMealEnabled itself is written either way, as
                                // "true" or "false".
                                var lMealEnabled = "false";

                                if (App.Context.Access.Employee.lBeaconMealEnabled)
                                {
                                    lMealEnabled = "true";
                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealBeforeStartMins", App.Context.Access.Employee.nBeaconMealBeforeStartMins.ToString());

                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealAfterStartMins", App.Context.Access.Employee.nBeaconMealAfterStartMins.ToString());

                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealBeforeEndMins", App.Context.Access.Employee.nBeaconMealBeforeEndMins.ToString());

                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealAfterEndMins", App.Context.Access.Employee.nBeaconMealAfterEndMins.ToString());

                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealStartMins", App.Context.Access.Employee.nBeaconMealStartMins.ToString());

                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("nBeaconMealPeriodMins", App.Context.Access.Employee.nBeaconMealPeriodMins.ToString());
                                }

                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconMealEnabled", lMealEnabled);

                                

                                // Maps the trigger distance setting to a metre value: 0 gives "4",
                                // 1 gives "8" and 2 gives "100". Any other value keeps the default
                                // "4".
                                var lEmpLocationDistance = "4"; //defualt 4m

                                if (App.Context.Access.Employee.nBeaconTriggerDistance == 0)
                                {
                                    lEmpLocationDistance = "4"; //Immediate (0 - 4 mtrs)
                                }
                                else if (App.Context.Access.Employee.nBeaconTriggerDistance == 1)
                                {
                                    lEmpLocationDistance = "8"; //Near 	(4 - 8 mtrs) 
                                }
                                else if (App.Context.Access.Employee.nBeaconTriggerDistance == 2)
                                {
                                    lEmpLocationDistance = "100";//Far 	(8+ mtrs)
                                }
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("BeaconDistance", lEmpLocationDistance);


                                // Awaited before the identity keys below are written.
                                await SetMultiAutoPunchBeacon();


                                
                                
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("AccessSeq", App.Context.Access.Employee.iAccessSeq.ToString());


                                if (App.Context.Profile != null&&App.Context.Profile.Employee != null)
                                {
                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", App.Context.Profile.Employee.iSeq.ToString());
                                }
                                

                                // Beacon entries are written only when the punch major IDs, serial
                                // numbers and major IDs are all non-empty. A null string here
                                // throws and is handled by the surrounding catch.
                                if (App.Context.Access.Employee.cBeaconPunchMajorID.Length > 0 && App.Context.Access.Employee.cBeaconSerialNums.Length > 0 && App.Context.Access.Employee.cBeaconMajorIDs.Length > 0)
                                {
                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("UUID", App.Context.Access.Employee.cBeaconUUID);

                                    var iBeaconPunchMajorIDS = App.Context.Access.Employee.cBeaconPunchMajorID.Split(',').ToList();

                                    var iBeaconSerialNums = App.Context.Access.Employee.cBeaconSerialNums.Split(',').ToList();
                                    
                                     var iBeaconMajorIDS = App.Context.Access.Employee.cBeaconMajorIDs.Split(',').ToList();



                                    // For each configured major ID, every equal entry in the punch
                                    // list produces one numbered pair BeaconNMajor /
                                    // BeaconNSerialNumber. The serial is taken from the same index
                                    // as the major ID. For example, majors "10,20,30", serials
                                    // "A,B,C" and punch IDs "20" give Beacon1Major=20,
                                    // Beacon1SerialNumber=B and TotalBeaconCounter=1. A repeated
                                    // punch ID yields repeated entries, and a serial list shorter
                                    // than the major list throws.
                                    if (iBeaconMajorIDS != null && iBeaconSerialNums != null && iBeaconMajorIDS != null && iBeaconPunchMajorIDS.Count > 0 && iBeaconSerialNums.Count > 0 && iBeaconMajorIDS.Count > 0)
                                    {
                                        var beaconCounter = 0;
                                        for (int Counter = 0; Counter < iBeaconMajorIDS.Count; Counter++)
                                        {
                                            for (int Counter1 = 0; Counter1 < iBeaconPunchMajorIDS.Count; Counter1++)
                                            {
                                                if (iBeaconPunchMajorIDS[Counter1].CompareTo(iBeaconMajorIDS[Counter]) == 0)
                                                {
                                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("Beacon" + (beaconCounter + 1) + "Major", iBeaconMajorIDS[Counter]);
                                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("Beacon" + (beaconCounter + 1) + "SerialNumber", iBeaconSerialNums[Counter]);
                                                    beaconCounter++;
                                                }
                                            }
                                        }
                                        DependencyService.Get<ITools>().SetAutoPostPunchInformation("TotalBeaconCounter", beaconCounter.ToString());

                                        // With beacon lists present but no punch match, the later
                                        // scan is started with false instead of the employee's
                                        // beacon flag.
                                        if (beaconCounter <= 0)
                                        {
                                            IsTotalBeaconZero = true;
                                        }
                                    }
                                }
                            }
                            #endregion beacon


                            #region empl tracking
                            // ContinueCounter is still 0 when passed here. AccessSeq and
                            // EmployeeSeq are written again after the tracking setup, with the
                            // same values as in the beacon section.
                            if (App.Context.Access.Employee.lEnabledBeaconEmpTracking)
                            {

                                await SetBeaconEmpTracking(ContinueCounter);
                                DependencyService.Get<ITools>().SetAutoPostPunchInformation("AccessSeq", App.Context.Access.Employee.iAccessSeq.ToString());

                                if (App.Context.Profile != null && App.Context.Profile.Employee != null)
                                {
                                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("EmployeeSeq", App.Context.Profile.Employee.iSeq.ToString());
                                }
                            }
                            #endregion empl tracking

                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("DeviceID", App.Context.Registration.cDeviceID);
                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("Login", App.Context.Registration.cRegisterUserID);

                            var lIsUser = "false";



                            // A null lIsUser is stored as "false", the same as an explicit false.
                            if (App.Context.Registration.lIsUser != null)
                            {
                                if (App.Context.Registration.lIsUser.Value)
                                {
                                    lIsUser = "true";
                                }
                            }

                            DependencyService.Get<ITools>().SetAutoPostPunchInformation("IsUser", lIsUser);


                            // A fixed three-second pause runs after all keys are written and
                            // before the scan is started.
                            await Task.Delay(3000);
                            // The scan flag is false when beacons are configured but none matched.
                            // Otherwise it is the employee's lBeaconEnabled. In SetBeaconScan this
                            // value arrives as the parameter named IsTotalBeaconZero.
                            if (IsTotalBeaconZero == true)
                            {
                                await SetBeaconScan(false);
                            }
                            else
                            {
                                await SetBeaconScan(App.Context.Access.Employee.lBeaconEnabled);
                            }

                        }
                        catch (Exception err)
                        {
                            this.DisplayError(PortableResources.Resources.AppResources.UnexpectedErrorMsg);
                            this.PostError(err);
                        }
                        }
                        // Runs whether or not an employee exists. Settings are saved only while
                        // nPayPeriodEnum holds -1.
                        if (App.Context.Settings.nPayPeriodEnum == -1)
                        {
                            SaveSettings();
                        }
                        this.GetGroupWait = false;
        }

        /// <summary>
        /// Writes the GPS tracking keys and then starts the platform scan. It does nothing without
        /// Access and an employee. It contains no awaits, so it completes synchronously.
        /// </summary>
        private async Task SetBeaconScan(bool IsTotalBeaconZero)
        {
            if ((App.Context.Access != null) && (App.Context.Access.Employee != null))
            {
                // GPSLocationTracking is stored as "1" or "0" rather than true/false.
                if (App.Context.Access.Employee.lGPSLocationTracking)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSLocationTracking", "1");

                }
                else
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSLocationTracking", "0");
                }
                if (App.Context.Access.Employee.lEnabledGPSEmpTracking)
                {
                    // GPSEmpTrackingDistance is taken from dUpdateGPSLocationInterval and only
                    // written when GPS employee tracking is on. Otherwise an earlier value stays
                    // stored.
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("GPSEmpTrackingDistance", App.Context.Access.Employee.dUpdateGPSLocationInterval.ToString());
                }
                // PingUri is written when either kind of employee tracking is on or the passed
                // flag is true. The non-short-circuit | gives the same result as || here because
                // all operands are plain bools.
                if ((App.Context.Access.Employee.lEnabledGPSEmpTracking || App.Context.Access.Employee.lEnabledBeaconEmpTracking) | IsTotalBeaconZero)
                {
                    DependencyService.Get<ITools>().SetAutoPostPunchInformation("PingUri", App.Context.Registration.cPingUri);
                }

                // When Settings exists, GPS tracking needs both the device lUseGPS setting and the
                // employee flag. For example, lUseGPS false with the employee flag true gives
                // false. Without Settings, the employee flag alone decides.
                var GPSTrack = false;
                if (App.Context.Settings != null)
                {
                    if (App.Context.Settings.lUseGPS && App.Context.Access.Employee.lEnabledGPSEmpTracking)
                    {
                        GPSTrack = true;
                    }
                }
                else
                {
                    GPSTrack = App.Context.Access.Employee.lEnabledGPSEmpTracking;
                }
                // Passes the caller's flag, the employee's beacon tracking flag and the computed
                // GPS flag to the platform scanner in that order.
                DependencyService.Get<ITools>().SetBeaconScan(IsTotalBeaconZero, App.Context.Access.Employee.lEnabledBeaconEmpTracking, GPSTrack);
            }
            return;
        }

    }
}
