/*
 * Picks the GPS group value (location) for the current profile. It reads the device position from
 * the session and takes the radius and distance unit from the clock profile, employee or user. It
 * fills the cached group location lists when they are missing and returns the employee's home
 * group if it lies within the radius. Otherwise it returns the first entry that
 * GetCurrentLocationGroupList gives for the cached list, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FenteRio.Data.Models;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Enumerations;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Returns null when no location list is available or the filtered list is empty.
        /// pConnected is only passed through to the group fetch and the list filter.
        /// </summary>
        private async Task<GroupValue> GetCurrentGroupValue(bool pConnected)
        {
            // 360 lies outside the valid latitude and longitude ranges, and these values stay in
            // place whenever no usable position is found below.
            Double CurrentLatitude = 360; //out of bounds
            Double CurrentLongitude = 360; //out of bounds
            Double LocationDistance = 0;
            Int32 LocationDistanceType = 1;
            Boolean LoadGroupData = false;
            Boolean LoadEmployeeGroupData = false;

            // This call is awaited before GPSLastLocation is read, so the read follows whatever
            // the call does to the session.
            if (this.Settings.lUseGPS)
            {
                await this.SetGPSLocationInContext(0);
            }

            // The position is expected as "latitude,longitude": "40.1,-75.2" splits into two parts
            // and parses to 40.1 and -75.2, while a value with any other number of parts leaves
            // both at 360.
            if (this.Session.GPSLastLocation != null && this.Session.GPSLastLocation != "")
            {
                List<string> lCoords = this.Session.GPSLastLocation.Split(',').ToList();
                if (lCoords.Count == 2)
                {
                    // If either half fails to parse, both are reset, because TryParse sets its out
                    // value to 0 on failure and would otherwise leave a half-valid position.
                    if (!Double.TryParse(lCoords[0], out CurrentLatitude) || !Double.TryParse(lCoords[1], out CurrentLongitude))
                    {
                        CurrentLatitude = 360.0;
                        CurrentLongitude = 360.0;
                    }

                }
            }

            // The radius and the unit both come from the same source: the clock profile, the
            // logged-in employee, or, for any other profile type, the user.
            if (this.CurrentProfileType == ProfileType.Clock)
            {
                LocationDistance = (Double)this.ClockProfile.dRadius;
            }
            else if (this.CurrentProfileType == ProfileType.Employee)
            {
                LocationDistance = (Double)this.Access.Employee.nGPSGroupRadius; 
            }
            else
            {
                LocationDistance = (Double)this.Access.User.nGPSGroupRadius;
            }

            LocationDistanceType = 1;
            if (this.CurrentProfileType == ProfileType.Clock)
            {
                LocationDistanceType = this.ClockProfile.nGpsRadiusUnitType;
            }
            else if (this.CurrentProfileType == ProfileType.Employee)
            {
                LocationDistanceType = this.Access.Employee.nGPSGroupDistanceType;
            }
            else
            {
                LocationDistanceType = this.Access.User.nGPSGroupDistanceType;
            }

            LoadGroupData = false;
            LoadEmployeeGroupData = false;

            // Lists are fetched only when null or empty, so a filled list is reused across later
            // calls.
            if (this.CurrentGroupLocationList == null)
            {
                LoadGroupData = true;
            }
            else if (this.CurrentGroupLocationList.Count == 0)
            {
                LoadGroupData = true;
            }
            if (this.CurrentProfileType == ProfileType.Employee)
            {
                if (this.CurrentEmployeeGroupLocationList == null)
                {
                    LoadEmployeeGroupData = true;
                }
                else if (this.CurrentEmployeeGroupLocationList.Count == 0)
                {
                    LoadEmployeeGroupData = true;
                }
            }

            if (LoadEmployeeGroupData)
            {
                DataResponseList<GroupValue> GroupResponse;

                // Both fetches ask for the system GPS group number. The result is kept only when
                // DataList is not null, so a failed fetch leaves the cache as it was and the fetch
                // is tried again on the next call.
                GroupResponse = await this.GetCurrentGroupValues<GroupValue>(this.SystemSettings.nGPSGroupNumber, pConnected);
                if (GroupResponse.DataList != null)
                {
                    this.CurrentEmployeeGroupLocationList = GroupResponse.DataList;

                    // The home-group check runs only when the employee belongs to a value of the
                    // GPS group. SingleOrDefault expects at most one such membership, and the new
                    // GroupValue built from it carries no coordinates until they are copied from
                    // the fetched list.
                    if (this.CurrentProfileType == ProfileType.Employee && this.EmployeeGroups.Any(item => item.iGroupNumber == this.SystemSettings.nGPSGroupNumber))
                    {
                        var HomeGroup = (from item in this.EmployeeGroups
                                         where item.iGroupNumber == this.SystemSettings.nGPSGroupNumber
                                         select new GroupValue
                                         {
                                             iGroupValueSeq = item.iGroupValueSeq,
                                             cGroupValueDescription = item.cGroupValueDescription,
                                             iGroupNumber = item.iGroupNumber
                                         }).SingleOrDefault();

                        //this is a very hacky way to get the lat/lng for the user's assigned gps group (location)
                        var gv = this.CurrentEmployeeGroupLocationList.Where(s => s.iGroupNumber == HomeGroup.iGroupNumber && s.iGroupValueSeq == HomeGroup.iGroupValueSeq).FirstOrDefault();
                        if (gv != null)
                        {
                            HomeGroup.nGPSLatitude = gv.nGPSLatitude;
                            HomeGroup.nGPSLongitude = gv.nGPSLongitude;
                            HomeGroup.cGroupValue = gv.cGroupValue;
                            HomeGroup.cGroupValueDescription = gv.cGroupValueDescription;
                        }

                        // When the home group has no latitude, both of its coordinates become 360,
                        // and the distance call receives them along with the unit type.
                        var MyDistance = this.distance(CurrentLatitude, CurrentLongitude, (Double)(HomeGroup.nGPSLatitude ?? 360.0m), (Double)(HomeGroup.nGPSLatitude.HasValue ? HomeGroup.nGPSLongitude.Value : 360.0m), LocationDistanceType);
                        // This radius test is inclusive: with a radius of 0.5 and a distance of
                        // 0.3, the home group is returned with TheDistance 0.3, and a radius of 0
                        // accepts only a distance of exactly 0. A failed test falls through to the
                        // next block.
                        if (MyDistance <= LocationDistance)
                        {
                            HomeGroup.TheDistance = MyDistance;
                            return HomeGroup;
                        }
                    }
                }
            }
            // This repeats the lookup against the shared list, so an Employee whose home group was
            // out of range above is checked again here when this list was also empty.
            if (LoadGroupData)
            {
                DataResponseList<GroupValue> GroupResponse;

                GroupResponse = await this.GetCurrentGroupValues<GroupValue>(this.SystemSettings.nGPSGroupNumber, pConnected);
                if (GroupResponse.DataList != null)
                {
                    this.CurrentGroupLocationList = GroupResponse.DataList;
                    if (this.CurrentProfileType == ProfileType.Employee && this.EmployeeGroups.Any(item => item.iGroupNumber == this.SystemSettings.nGPSGroupNumber))
                    {
                        var HomeGroup = (from item in this.EmployeeGroups
                                         where item.iGroupNumber == this.SystemSettings.nGPSGroupNumber
                                         select new GroupValue
                                         {
                                             iGroupValueSeq = item.iGroupValueSeq,
                                             cGroupValueDescription = item.cGroupValueDescription,
                                             iGroupNumber = item.iGroupNumber
                                         }).SingleOrDefault();

                        //this is a very hacky way to get the lat/lng for the user's assigned gps group (location)
                        var gv = this.CurrentGroupLocationList.Where(s => s.iGroupNumber == HomeGroup.iGroupNumber && s.iGroupValueSeq == HomeGroup.iGroupValueSeq).FirstOrDefault();
                        if (gv != null)
                        {
                            HomeGroup.nGPSLatitude = gv.nGPSLatitude;
                            HomeGroup.nGPSLongitude = gv.nGPSLongitude;
                            HomeGroup.cGroupValue = gv.cGroupValue;
                            HomeGroup.cGroupValueDescription = gv.cGroupValueDescription;
                        }
                        var MyDistance = this.distance(CurrentLatitude, CurrentLongitude, (Double)(HomeGroup.nGPSLatitude ?? 360.0m), (Double)(HomeGroup.nGPSLatitude.HasValue ? HomeGroup.nGPSLongitude.Value : 360.0m), LocationDistanceType);
                        if (MyDistance <= LocationDistance)
                        {
                            HomeGroup.TheDistance = MyDistance;
                            return HomeGroup;
                        }
                    }
                }
            }

            // This is the fallback when no home group was returned. Employees draw only from their
            // own list, so an empty employee list gives null even if the shared list has entries.
            if (CurrentProfileType == ProfileType.Employee)
            {
                if (this.CurrentEmployeeGroupLocationList != null && this.CurrentEmployeeGroupLocationList.Count > 0)
                {
                    ObservableCollection<GroupValue> DisplayLocationList = await this.GetCurrentLocationGroupList(pConnected, this.CurrentEmployeeGroupLocationList);
                    if (DisplayLocationList.Count > 0)
                    {
                        return DisplayLocationList[0];
                    }
                }
                return null;
            }
            if (CurrentGroupLocationList != null)
            {
                if (this.CurrentGroupLocationList.Count > 0)
                {
                    // For clock and user profiles, the first entry of the filtered shared list is
                    // returned, and a null or empty list gives null.
                    ObservableCollection<GroupValue> DisplayLocationList = await this.GetCurrentLocationGroupList(pConnected, this.CurrentGroupLocationList);
                    if (DisplayLocationList.Count > 0)
                    {
                        return DisplayLocationList[0];
                    }
                }
                return null;
            }
            return null;
        }
    }
}
