/*
 * Runs a group transfer (GT) punch, shows the device's current address, and opens the group search
 * screen for one group field of the transfer form. RealPunch first rejects mocked GPS locations
 * when GPS tracking is required, then collects the punch time, time zone, cell-tower data, reason
 * code and pay code, and posts them through App.Context.PostPunches. Its outcome reaches the view
 * only through cMessage1/cMessage2 and a "Message" or "MockedLocation" MessagingCenter
 * notification. GetCurrentAddress turns the last GPS fix into AddressLine1/AddressLine2, using the
 * platform Geocoder first and GetAddressesFromHttp as a fallback. GroupFocus reads the group
 * linkage definitions and the current selections to work out which primary group value should
 * filter the search it opens.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Threading.Tasks;using FenteRio.Data.Models;using CommonUI.ViewModels;using System.Collections.ObjectModel;using CommonUI.Models;using CommonUI.Interface;using FenteRio.Views;using FenteRio.Interface;using Newtonsoft.Json;using CommonUI.Views;using System.Net.Http;using System.Xml.Linq;using Xamarin.Forms;using Xamarin.Forms.Maps;using System.Globalization;using Plugin.DeviceInfo;using FenteRio.Data.Models.ReasonModel;using FenteRio.Data.Models.WebApiModel;using FenteRio.Data.Models.GroupModel;using FenteRio.Data.Models.SessionModel;using PortableResources;using PortableResources.Resources;

namespace FenteRio.ViewModels
{
    public partial class GroupTransferViewModel : BaseViewModel
    {
        /// <summary>
        /// Posts one transfer punch for cEmployeeId with the selected groups, quantities, reason,
        /// pay code and comment. gpsString is passed to the server unchanged. Every exit resets
        /// IsPunch and PunchAlreadyClicked except the catch block, which only reports the error.
        /// </summary>
        public async Task RealPunch(string gpsString)
        {
            // Counts the response entries whose Success flag is set; it stays 0 unless the
            // response carries ERRORCODE_0.
            int iSuccess = 0;

            IsBusy = true;

            // Only the variable that matches the current profile type is filled, and only when
            // that profile overrides access time; the success branch reads it back from the same
            // branch.
            DateTime? uPunchDate = null;
            DateTime? ePunchDate = null;

            // Stays empty, and is posted empty, unless the profile overrides access time.
            string punchDate = "";
            Tuple<string, string> z = null; string timeZone = "";

            try
            {
                // A mocked location blocks the punch only when both the app setting and the
                // profile's GPS tracking flag require GPS; otherwise the punch goes ahead.
                if (DependencyService.Get<ITools>().CheckMockedLocation())
                {
                    if (App.Context.CurrentProfileType == Data.Enumerations.ProfileType.USER)
                    {
                        if (App.Context.Settings.lUseGPS == true && App.Context.Access.User.lGPSLocationTracking)
                        {
                            IsPunch = true;
                            PunchAlreadyClicked = false;

                            IsBusy = false;

                            // Moves the last GPS update back by 5 minutes and 3 seconds, so
                            // anything comparing it against the current time sees the fix as old.
                            // Only the USER branch does this.
                            App.Context.Session.GPSLastUpdated = System.DateTime.Now.AddMinutes(-5).AddSeconds(-3);

                            // The view handles "MockedLocation"; the method returns before
                            // anything is posted.
                            MessagingCenter.Send(this, "MockedLocation");
                            return;
                        }
                    }
                    else
                    {
                        if (App.Context.Settings.lUseGPS == true && App.Context.Access.Employee.lGPSLocationTracking)
                        {
                            IsPunch = true;
                            PunchAlreadyClicked = false;

                            IsBusy = false;
                            MessagingCenter.Send(this, "MockedLocation");
                            return;
                        }

                    }
                }

                // Without a network the auth token is cleared and IsOffline is set, but the post
                // below still runs. GetCurrentAddress checks the same token and skips the address
                // lookup while it is null.
                IsOffline = false;

                if (CheckNetworkConnection() == false)
                {
                    App.Context.Auth.uAuthToken = null;
                    IsOffline = true;
                }

                // Records the device's automatic-time mode and, further down, the location mode in
                // the shared context before posting.
                App.Context.AutotimeStatus = DependencyService.Get<ITools>().GetAutoTimeMode();

                if (App.Context.CurrentProfileType == Data.Enumerations.ProfileType.USER)
                {
                    // With override on, the punch time comes from the device clock instead of the
                    // server. For example, a local time of 2:05:09 PM is sent as "MM/dd/yyyy
                    // 14:05:09", formatted with the invariant culture so it does not depend on the
                    // device locale.
                    if (App.Context.Access.User.lOverrideAccessTime == true)
                    {
                        uPunchDate = System.DateTime.Now;

                        punchDate = uPunchDate.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

                        // Item1 of the tuple is stored as the context's time-zone offset and Item2
                        // is the label shown in the success message. If the tuple is null, both
                        // stay as they were.
                        z = DependencyService.Get<ITools>().GetLocalTimeZone();

                        if (z != null)
                        {
                            timeZone = z.Item2;
                            App.Context.TimeZoneOffset = z.Item1;
                        }
                    }
                }
                else
                {
                    if (App.Context.Access.Employee.lOverrideAccessTime == true)
                    {
                        ePunchDate = System.DateTime.Now;

                        punchDate = ePunchDate.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

                        z = DependencyService.Get<ITools>().GetLocalTimeZone();

                        if (z != null)
                        {
                            timeZone = z.Item2;
                            App.Context.TimeZoneOffset = z.Item1;
                        }
                    }
                }

                // The array literal is replaced at once by the value from GetCellTowerData.
                string[] sCellTowerCoordinates = new string[] { "0", "", "", "" };
                sCellTowerCoordinates = DependencyService.Get<ITools>().GetCellTowerData();

                App.Context.LocationMode = DependencyService.Get<ITools>().GetLocationMode();

                string cReasonCode = "";

                // When no reason is selected, an empty reason code is posted.
                if (SelectedReasonCode != null)
                {
                    cReasonCode = SelectedReasonCode.cReasonCode;
                }
                short funcCode = 0;
                // The function key's pay code is narrowed to short for the nPayCode parameter.
                funcCode = (short)_functionKeyObj.nPayCode;



                // Sent as punch type "GT" with pIsTransfer true, the group codes from cGroupCodes,
                // the good and scrap quantities and the transfer note, with a 20-second timeout
                // and pay-code schedule checking turned off.
                var webServiceResponse = await App.Context.PostPunches(cEmployeeId, pAdditionalIdNumbers: "", pIsTransfer: true, pPunchType: "GT",
                pGroups: cGroupCodes, punchDate, pGPS: gpsString, pMealLockoutEnabled: "", pEmployeeKeyType: 3, CellTowerData: sCellTowerCoordinates, PunchException: "", QuantityGood: QtyGoodMsgText, QuantityScrap: QtyScrapMsgText, ReasonCode: cReasonCode,
                isCheckPayCodeSchedule: false, nPayCode: funcCode, PunchFrom: "", pTransferNotes: CommentNote, timeoutSeconds: 20);

                // Busy is cleared as soon as the post returns, before the response is read.
                IsBusy = false;


                if (webServiceResponse._errorCode == Data.Enumerations.ErrorCodes.ERRORCODE_0)
                {
                    // Success counts individual entries in DataList, so a response with
                    // ERRORCODE_0 but no successful entry falls through to the generic error
                    // message below.
                    var xSuccess = webServiceResponse.DataList.Where(x => x.Success);

                    if (xSuccess != null)
                    {
                        iSuccess = xSuccess.Count();
                    }
                    else
                    {
                        iSuccess = 0;
                    }
                }

                if (iSuccess > 0)
                {
                    // The time shown to the user comes from the same source used for the post: the
                    // captured device time when overriding, or else GetAccessTime together with
                    // the time-zone description stored on the profile.
                    DateTime? dt = null;
                    if (App.Context.CurrentProfileType == Data.Enumerations.ProfileType.USER)
                    {
                        if (App.Context.Access.User.lOverrideAccessTime == true)
                        {
                            dt = uPunchDate;

                        }
                        else
                        {
                            timeZone = App.Context.Access.User.cTimeZoneDescription;
                            dt = await App.Context.GetAccessTime();
                        }
                    }
                    else
                    {
                        if (App.Context.Access.Employee.lOverrideAccessTime == true)
                        {
                            dt = ePunchDate;

                        }
                        else
                        {
                            timeZone = App.Context.Access.Employee.cTimeZoneDescription;
                            dt = await App.Context.GetAccessTime();
                        }
                    }

                    // Throws if GetAccessTime returned null; the catch block then reports an
                    // unexpected error.
                    dDate = dt.Value;
                    // A 12-hour clock with AM/PM, so 14:05:09 is shown as "02:05:09 PM".
                    cTime = dDate.ToString("hh:mm:ss tt");

                    cMessage1 = AppResources.Success;
                    // Short date in the current culture, then the time and the time-zone label,
                    // separated by spaces.
                    cMessage2 = dDate.ToString("d") + " " + cTime + " " + timeZone;

                    IsPunch = true;

                    PunchAlreadyClicked = false;
                    MessagingCenter.Send(this, "Message");
                    return;

                }
                else
                {
                    // Only a schedule lockout sets the ScheduleLockout flag. Meal lockout and
                    // other errors just set messages, and only a configuration issue shows the
                    // server's own error description.
                    if (webServiceResponse._errorCode == Data.Enumerations.ErrorCodes.SCHEDULELOCKOUT)
                    {
                        cMessage1 = AppResources.Error;

                        cMessage2 = AppResources.ScheduleLockout;
                        ScheduleLockout = true;
                    }
                    else if (webServiceResponse._errorCode == Data.Enumerations.ErrorCodes.MEALLOCKOUT)
                    {
                        cMessage1 = AppResources.Error;

                        cMessage2 = AppResources.Meal_Lockout;
                    }
                    else if (webServiceResponse._errorCode == Data.Enumerations.ErrorCodes.CONFIGURATIONISSUE)
                    {
                        cMessage1 = AppResources.Error;
                        cMessage2 = webServiceResponse._errorDescription;
                    }
                    else
                    {
                        cMessage1 = AppResources.Error;

                        cMessage2 = AppResources.msgSwipeNgo3;
                    }
                }

                // Shared ending for every failure path, so the view shows the error message and
                // the punch button can be used again.
                IsPunch = true;

                PunchAlreadyClicked = false;
                MessagingCenter.Send(this, "Message");
            }

            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }

        }

        /// <summary>
        /// Fills AddressLine1 and AddressLine2 with a readable address for the latest GPS fix and
        /// publishes MyPosition for the map. Nothing happens once the page is being terminated.
        /// </summary>
        public async Task GetCurrentAddress()
        {

            if (_terminatePage == true)
            {
                return;
            }
            try
            {
               

                IsLoadingAddress = true;

                AddressLine1 = "";

                // The address lookup runs only when GPS is enabled in settings, the employee
                // access record tracks location and the device location mode is on. This check
                // uses Employee access whatever the current profile type is.
                if (App.Context.Settings.lUseGPS == true && App.Context.Access.Employee.lGPSLocationTracking && DependencyService.Get<ITools>().GetLocationMode())
                {

                  

                    // A placeholder text is shown while the fix is awaited.
                    AddressLine1 = AppResources.msgTeamTransfer1;

                    await App.Context.SetGPSLocationInContext();

                    // Polls up to 10 times, one second apart, and stops as soon as a location
                    // string appears. If none arrives, the token checks below end up showing
                    // msgTeamTransfer2.
                    for (int i = 0; i < 10; i++)                                            //check for GPS position for 10 secs
                    {
                        if (App.Context.Session.GPSLastLocation != null)
                        {
                            break;
                        }
                        await Task.Delay(1000);
                    }

                    if (App.Context.Auth.uAuthToken != null)
                    {
                        // An empty or missing location, a string without exactly one comma, or
                        // coordinates that do not parse all end with msgTeamTransfer2 in
                        // AddressLine1.
                        if (App.Context.Session.GPSLastLocation != null && App.Context.Session.GPSLastLocation != "")
                        {
                            // The location is stored as "latitude,longitude". For example,
                            // "12.5,-3.25" splits into two tokens, which are parsed with en-US
                            // rules so the dot is read as the decimal separator on any device.
                            var tokens = App.Context.Session.GPSLastLocation.Split(',').ToList();

                            if (tokens.Count == 2)
                            {
                                bool resultLat = Double.TryParse(tokens[0], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.GetCultureInfo("en-US"), out double latitude);
                                bool resultLong = Double.TryParse(tokens[1], System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.GetCultureInfo("en-US"), out double longitude);

                                if (resultLat && resultLong)
                                {
                                    var position = new Position(latitude, longitude);

                                    var _geoLocator = new Geocoder();
                                    // The position is published before reverse geocoding, so the
                                    // map can move even if the address lookup fails.
                                    MyPosition = position; MessagingCenter.Send(this, "MyPosition");

                                    IEnumerable<string> possibleAddresses = await _geoLocator.GetAddressesForPositionAsync(position);

                                    string cAddress = "";

                                    // Only the first address from the Geocoder is used. When there
                                    // is none, cAddress stays empty and ends up in the HTTP
                                    // fallback below.
                                    if (possibleAddresses.Count() > 0)
                                    {
                                        cAddress = possibleAddresses.FirstOrDefault();
                                    }

                                    // The Geocoder's address is split on newlines. Three lines
                                    // become AddressLine1 plus "line2, line3", two lines fill one
                                    // line each, and a single non-empty line fills AddressLine1
                                    // only.
                                    var address = cAddress.Split('\n').ToList();
                                    if (address.Count > 0)
                                    {
                                        if (address.Count == 3)
                                        {
                                            AddressLine1 = address[0];
                                            AddressLine2 = address[1] + ", " + address[2];
                                        }
                                        else if (address.Count == 2)
                                        {
                                            AddressLine1 = address[0];
                                            AddressLine2 = address[1];
                                        }
                                        else if (address[0].Length > 0)
                                        {
                                            AddressLine1 = address[0];
                                        }
                                        else
                                        {
                                            // An empty geocoder result falls back to the web
                                            // lookup. If that also yields nothing, an error text
                                            // is shown with the raw coordinates so the user still
                                            // sees where the fix was.
                                            string nick = await GetAddressesFromHttp(latitude.ToString(), longitude.ToString());
                                            AddressLine1 = nick;
                                            if (AddressLine1.Length <= 0)
                                            {
                                                AddressLine1 = AppResources.TranslateGPSCoordinateError;
                                                AddressLine2 = latitude.ToString() + " , " + longitude.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string nick = await GetAddressesFromHttp(latitude.ToString(), longitude.ToString());
                                        AddressLine1 = nick;
                                        if (AddressLine1.Length <= 0)
                                        {
                                            AddressLine1 = AppResources.TranslateGPSCoordinateError;
                                            AddressLine2 = latitude.ToString() + " , " + longitude.ToString();
                                        }
                                    }

                                }
                                else
                                {
                                    AddressLine1 = AppResources.msgTeamTransfer2;
                                }
                            }
                            else
                            {
                                AddressLine1 = AppResources.msgTeamTransfer2;
                            }

                        }
                        else
                        {
                            AddressLine1 = AppResources.msgTeamTransfer2;
                        }
                    }
                }

                // Runs only on the normal path; an exception goes to the catch block without
                // reaching this line.
                IsLoadingAddress = false;
            }

            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        /// <summary>
        /// Reverse-geocodes through the Google Maps XML geocoding service and returns the first
        /// result's formatted_address. It returns an empty string when the status is missing or not
        /// "ok" (the check ignores case) or when there is no result. Any exception is shown and
        /// logged, and an empty string is returned too, which callers treat as "no address".
        /// </summary>
        private async Task<string> GetAddressesFromHttp(string lat, string lon)
        {
            string address = "";

            try
            {
                // The coordinate strings go into the query exactly as they were passed.
                string url = String.Format("http://maps.googleapis.com/maps/api/geocode/xml?latlng={0},{1}&sensor=false", lat, lon);

                HttpClient client = new HttpClient();
                // The whole response body is parsed as XML before the status element is read.
                XElement rootElement = XElement.Parse(await client.GetStringAsync(url));
                IEnumerable<XElement> status = rootElement.Elements("status").Select(st => st);

                if (status.FirstOrDefault() != null && status.FirstOrDefault().Value.ToLower() == "ok")
                {
                    IEnumerable<XElement> xresults = rootElement.Elements("result").Select(rs => rs);

                    if (xresults.FirstOrDefault() != null)
                    {
                        IEnumerable<XElement> addresses = xresults.FirstOrDefault().Elements("formatted_address").Select(ad => ad);
                        // Takes the first formatted_address of the first result only.
                        address = addresses.FirstOrDefault().Value;

                        return address;
                    }

                }
            }

            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }

            return address;

        }

        #region Navigation

        //GROUPS
        public async void GroupFocus(int pGroupNum)
        {
            int iPrimaryGroupNum = 0;
            int iGroupValueSeqNum = 0;

            try
            {
                // SingleOrDefault expects at most one linkage whose secondary group is pGroupNum;
                // more than one makes it throw, which lands in the catch block. With no linkage,
                // the primary group and sequence stay 0.
                GroupLinkage c = _groupLinkageDefinition.SingleOrDefault(s => s.iSecondaryGroupNumber == pGroupNum);



                if (c != null)
                {
                    iPrimaryGroupNum = c.iPrimaryGroupNumber;

                    GroupValue m = _selectedGroupValueList.SingleOrDefault(s => s.iGroupNumber == iPrimaryGroupNum);
                    if (m != null)
                    {
                        // The primary group's position in _selectedGroupValueList picks which
                        // SelectedGroupItemN holds its chosen value. For example, if group 3 is
                        // linked to primary group 1 and group 1 is first in the list, index 0
                        // reads SelectedGroupItem1.iGroupValueSeq. An index of 20 or more leaves
                        // the sequence at 0.
                        switch (_selectedGroupValueList.IndexOf(m))
                        {
                            case 0:
                                iGroupValueSeqNum = SelectedGroupItem1.iGroupValueSeq;
                                break;
                            case 1:
                                iGroupValueSeqNum = SelectedGroupItem2.iGroupValueSeq;
                                break;
                            case 2:
                                iGroupValueSeqNum = SelectedGroupItem3.iGroupValueSeq;
                                break;
                            case 3:
                                iGroupValueSeqNum = SelectedGroupItem4.iGroupValueSeq;
                                break;
                            case 4:
                                iGroupValueSeqNum = SelectedGroupItem5.iGroupValueSeq;
                                break;
                            case 5:
                                iGroupValueSeqNum = SelectedGroupItem6.iGroupValueSeq;
                                break;
                            case 6:
                                iGroupValueSeqNum = SelectedGroupItem7.iGroupValueSeq;
                                break;
                            case 7:
                                iGroupValueSeqNum = SelectedGroupItem8.iGroupValueSeq;
                                break;
                            case 8:
                                iGroupValueSeqNum = SelectedGroupItem9.iGroupValueSeq;
                                break;
                            case 9:
                                iGroupValueSeqNum = SelectedGroupItem10.iGroupValueSeq;
                                break;
                            case 10:
                                iGroupValueSeqNum = SelectedGroupItem11.iGroupValueSeq;
                                break;
                            case 11:
                                iGroupValueSeqNum = SelectedGroupItem12.iGroupValueSeq;
                                break;
                            case 12:
                                iGroupValueSeqNum = SelectedGroupItem13.iGroupValueSeq;
                                break;
                            case 13:
                                iGroupValueSeqNum = SelectedGroupItem14.iGroupValueSeq;
                                break;
                            case 14:
                                iGroupValueSeqNum = SelectedGroupItem15.iGroupValueSeq;
                                break;
                            case 15:
                                iGroupValueSeqNum = SelectedGroupItem16.iGroupValueSeq;
                                break;
                            case 16:
                                iGroupValueSeqNum = SelectedGroupItem17.iGroupValueSeq;
                                break;
                            case 17:
                                iGroupValueSeqNum = SelectedGroupItem18.iGroupValueSeq;
                                break;
                            case 18:
                                iGroupValueSeqNum = SelectedGroupItem19.iGroupValueSeq;
                                break;
                            case 19:
                                iGroupValueSeqNum = SelectedGroupItem20.iGroupValueSeq;
                                break;

                        }

                    }

                }

                // The GPS-controlled group gets the geofence picker list when geofencing is on.
                // With GPS lockout off, the search view always opens.
                if (GeoFencing == true && pGroupNum == App.Context.SystemSettings.nGPSGroupNumber)
                {
                    if (App.Context.Access.Employee.lEnableGPSLockout == false)
                    {
                        // BackToMenu is cleared before every push to the search view.
                        BackToMenu = false;
                       
                        await _navigation.PushAsync(new GroupSearchView(_grpViewModel, pGroupNum, iPrimaryGroupNum, iGroupValueSeqNum, GeoFencingGroupPicker,0, _selectedGroupValueList));
                        return;

                    }

                    // With GPS lockout on, the search opens only when the geofence offers more
                    // than one group value. Otherwise no view is pushed and the geofenced value
                    // stays as it is.
                    if (GeoFencingGroupPicker != null)
                    {
                        if (GeoFencingGroupPicker.Count > 1)
                        {
                            BackToMenu = false;
                           

                            await _navigation.PushAsync(new GroupSearchView(_grpViewModel, pGroupNum, iPrimaryGroupNum, iGroupValueSeqNum, GeoFencingGroupPicker,0, _selectedGroupValueList));

                            return;
                        }
                    }

                }
                else
                {
                    BackToMenu = false;

                    // Groups that are not geofenced open the search without a picker list.
                    await _navigation.PushAsync(new GroupSearchView(_grpViewModel, pGroupNum, iPrimaryGroupNum, iGroupValueSeqNum, null, 0, _selectedGroupValueList));
                }

            }
            catch (Exception ex)
            {
                DisplayError(AppResources.UnexpectedErrorMsg);
                PostError(ex);
            }
        }

        //GROUPS
        private string GroupListReturn(GroupLinkageDetails groupLinkList, int GroupNum)
        {
            string groupValue = "";

            if (groupLinkList != null)
            {
                switch (GroupNum)
                {
                    case 1:
                        groupValue = groupLinkList.iSecondaryGroupValue1 != null ? groupLinkList.iSecondaryGroupValue1 : "";
                        break;
                    case 2:
                        groupValue = groupLinkList.iSecondaryGroupValue2 != null ? groupLinkList.iSecondaryGroupValue2 : "";
                        break;
                    case 3:
                        groupValue = groupLinkList.iSecondaryGroupValue3 != null ? groupLinkList.iSecondaryGroupValue3 : "";
                        break;
                    case 4:
                        groupValue = groupLinkList.iSecondaryGroupValue4 != null ? groupLinkList.iSecondaryGroupValue4 : "";
                        break;
                    case 5:
                        groupValue = groupLinkList.iSecondaryGroupValue5 != null ? groupLinkList.iSecondaryGroupValue5 : "";
                        break;
                    case 6:
                        groupValue = groupLinkList.iSecondaryGroupValue6 != null ? groupLinkList.iSecondaryGroupValue6 : "";
                        break;
                    case 7:
                        groupValue = groupLinkList.iSecondaryGroupValue7 != null ? groupLinkList.iSecondaryGroupValue7 : "";
                        break;
                    case 8:
                        groupValue = groupLinkList.iSecondaryGroupValue8 != null ? groupLinkList.iSecondaryGroupValue8 : "";
                        break;
                    case 9:
                        groupValue = groupLinkList.iSecondaryGroupValue9 != null ? groupLinkList.iSecondaryGroupValue9 : "";
                        break;
                    case 10:
                        groupValue = groupLinkList.iSecondaryGroupValue10 != null ? groupLinkList.iSecondaryGroupValue10 : "";
                        break;

                    case 11:
                        groupValue = groupLinkList.iSecondaryGroupValue11 != null ? groupLinkList.iSecondaryGroupValue11 : "";
                        break;
                    case 12:
                        groupValue = groupLinkList.iSecondaryGroupValue12 != null ? groupLinkList.iSecondaryGroupValue12 : "";
                        break;
                    case 13:
                        groupValue = groupLinkList.iSecondaryGroupValue13 != null ? groupLinkList.iSecondaryGroupValue13 : "";
                        break;
                    case 14:
                        groupValue = groupLinkList.iSecondaryGroupValue14 != null ? groupLinkList.iSecondaryGroupValue14 : "";
                        break;
                    case 15:
                        groupValue = groupLinkList.iSecondaryGroupValue15 != null ? groupLinkList.iSecondaryGroupValue15 : "";
                        break;
                    case 16:
                        groupValue = groupLinkList.iSecondaryGroupValue16 != null ? groupLinkList.iSecondaryGroupValue16 : "";
                        break;
                    case 17:
                        groupValue = groupLinkList.iSecondaryGroupValue17 != null ? groupLinkList.iSecondaryGroupValue17 : "";
                        break;
                    case 18:
                        groupValue = groupLinkList.iSecondaryGroupValue18 != null ? groupLinkList.iSecondaryGroupValue18 : "";
                        break;
                    case 19:
                        groupValue = groupLinkList.iSecondaryGroupValue19 != null ? groupLinkList.iSecondaryGroupValue19 : "";
                        break;
                    case 20:
                        groupValue = groupLinkList.iSecondaryGroupValue20 != null ? groupLinkList.iSecondaryGroupValue20 : "";
                        break;

                }

            }

            return groupValue;
        }

        #endregion
    }
}
