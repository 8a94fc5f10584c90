/*
 * Sends two kinds of requests to the web API through GetDataList: approving timesheets on behalf
 * of the payroll user in the current profile, and posting a punch with a site code and a
 * comma-separated exception string. AutoPostPunch builds that string from the device's automatic
 * time setting, a comparison with network time and, when GPS tracking overrides access time, a
 * time zone lookup from cell tower or GPS coordinates. Both methods read shared state from
 * _context. Both refresh the auth token and retry once when the server reports an invalid or
 * expired token, and they return failures as error codes in the response.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.Base.WebApiModel;
using Xamarin.Essentials;
using System.Linq;
using System.Net.Sockets;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.Base.PunchModel;
using System.Net.NetworkInformation;

using FenteRio.Data.Models.TimeOffHRModel;
using PostResponseObject = FenteRio.Data.Models.WebApiModel.PostResponseObject;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Post
        /// <summary>
        /// Returns the default response marked GenericConnectionFailure without contacting the
        /// server when pConnected is false. It returns ProfileNotSet unless the current profile is
        /// a payroll profile that has a user.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> ApproveTimesheets(string pTimesheetSeqs, bool pConnected, string pApproveComment)
        {
            DataResponseList<PostResponseObject> response = Tools.GetDefaultResponseList<PostResponseObject>();
            if (pConnected)
            {
                int iAccessSeq = 0, iManagerSeq = 0;
                string cLogin = "";

                // Only a payroll profile can approve; the user's access sequence, sequence and
                // login identify the approving manager to the server.
                if (_context.Profile != null && _context.Profile.User != null && _context.CurrentProfileType == ProfileType.PAYROLL)
                {
                    iAccessSeq = _context.Profile.User.iAccessSeq;
                    iManagerSeq = _context.Profile.User.iSeq;
                    cLogin = _context.Profile.User.cLogin;
                }
                else
                {
                    Tools.SetDataResponseList(ref response, ErrorCodes.ProfileNotSet, Interfaces.ISERVERACCESS);
                    return response;
                }

                try
                {
                    // Only the comment is URI-escaped, and a null comment is sent as an empty
                    // value; the other values go into the query string as they are.
                    string requestCommand = "TimesheetSeqs=" + pTimesheetSeqs + "&AccessSeq=" + iAccessSeq + "&UserSeq=" + iManagerSeq + "&Username=" + cLogin + "&ApproveComment=" + Uri.EscapeDataString(pApproveComment ?? "");

                    // The empty fourth argument means no config values are sent, unlike the punch
                    // post below, which passes UUID and MajorID there.
                    DataResponseList<PostResponseObject> tempResponse = await GetDataList<PostResponseObject>("Timesheet", "ApproveTimesheets", requestCommand, "", WebApiUri.API);
                    if (tempResponse != null)
                    {
                        // Only the two token error codes trigger a refresh and retry; any other
                        // error code from the first call is returned unchanged as the response.
                        if (tempResponse._errorCode == ErrorCodes.AuthTokenInvalid || tempResponse._errorCode == ErrorCodes.AuthTokenExpired)
                        {
                            DataResponse<Guid?> tokenReponse = await RefreshAuthToken("");
                            if (tokenReponse != null && tokenReponse.Data != null)
                            {

                                // The request is sent once more with the same parameters, and
                                // the second result is passed on as is.
                                tempResponse = await GetDataList<PostResponseObject>("Timesheet", "ApproveTimesheets", requestCommand, "", WebApiUri.API);
                                if (tempResponse == null)
                                {
                                    Tools.SetDataResponseList(ref response, ErrorCodes.API_ApprovalTimesheet, Interfaces.ISERVERACCESS);
                                    return response;
                                }
                            }
                            else
                            {
                                // When the refresh yields no token, the original token error code
                                // is reported rather than a refresh error.
                                Tools.SetDataResponseList(ref response, tempResponse._errorCode, Interfaces.ISERVERACCESS);
                                return response;
                            }
                        }

                        response = tempResponse;
                    }
                    else
                    {
                        // A null result from GetDataList is reported as API_ApprovalTimesheet, the
                        // same code used for exceptions and for an empty retry.
                        Tools.SetDataResponseList(ref response, ErrorCodes.API_ApprovalTimesheet, Interfaces.ISERVERACCESS);
                    }
                }
                catch (Exception e)
                {
                    Tools.SetDataResponseList(ref response, ErrorCodes.API_ApprovalTimesheet, Interfaces.ISERVERACCESS);
                    Tools.PostError(e, "");
                }
            }
            else
            {
                Tools.SetDataResponseList(ref response, ErrorCodes.GenericConnectionFailure, Interfaces.ISERVERACCESS);
            }

            return response;
        }
        #endregion
        #region AutoPost

        /// <summary>
        /// Unlike ApproveTimesheets, this method takes no connection flag and does not check
        /// connectivity before calling the server. PunchException decides whether the device and
        /// network time flags are built here: an empty string builds them, a non-empty string is
        /// kept, and null becomes no prefix.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> AutoPostPunch(string UUID, string MajorSeq, int pEmployeeSeq, bool pIsTransfer, string pPunchType, string pGroups,
            string pPunchDate, string pGPS, string pMealLockoutEnabled, int pEmployeeKeyType, string[] CellTowerData, string PunchException)
        {
            DataResponseList<PostResponseObject> response = Tools.GetDefaultResponseList<PostResponseObject>();

            try
            {
                // UserType - User(1) or Employee(2) punch for Access table configurations check

                UserType punchType = UserType.EMPLOYEE;
                // Prefix for the site code of payroll and HR punches.
                string siteType = "NMD";
                int siteLoc = 0;
                string siteCode = "";
                bool IsOverride = false;
                // Divisor that turns the summed time zone offsets, which are given in seconds,
                // into hours. For rawOffset -18000 and dstOffset 3600, the result is -14400 / 3600
                // = -4.
                double iTimezoneMinuteToSecond = 3600;

                double dDeviceTime = 3600;


                // Payroll and HR punches use the registration's setup sequence as the site, so
                // sequence 7 gives "NMD7". The override needs both override-access-time and GPS
                // tracking on the matching access record.
                if (_context.CurrentProfileType == ProfileType.PAYROLL)//user punch
                {
                    punchType = UserType.USER;
                    siteLoc = _context.Registration.iDeviceNTLSetupSeq;
                    siteCode = siteType + siteLoc;

                    if (_context.Access.User.lOverrideAccessTime && _context.Access.User.lGPSLocationTracking)
                    {
                        IsOverride = true;
                    }
                }
                else if (_context.CurrentProfileType == ProfileType.HR)//employee punch
                {
                    punchType = UserType.EMPLOYEE;
                    siteLoc = _context.Registration.iDeviceNTLSetupSeq;
                    siteCode = siteType + siteLoc;

                    if (_context.Access.Employee.lOverrideAccessTime && _context.Access.Employee.lGPSLocationTracking)
                    {
                        IsOverride = true;
                    }
                }
                else if (_context.CurrentProfileType == ProfileType.CLOCK)//clock punch
                {
                    // A clock punch's site code is "site-clock", so site 12 and clock 3 give
                    // "12-3". Any profile type not matched here keeps the EMPLOYEE type and an
                    // empty site code.
                    punchType = UserType.CLOCK;
                    siteLoc = ((ClockProfile)_context.ClockProfile).iClockID; //device ID for clock punch
                    int iSiteID = ((ClockProfile)_context.ClockProfile).iSiteID;
                    siteCode = iSiteID + "-" + siteLoc;

                }

                // The general setting is applied after the profile check. Values 1 and 3 can only
                // turn the override on, from the user or the employee GPS tracking flag; 2 and 4
                // force it off; any other value keeps the profile result.
                if (_context.nOverrideAccessTime == 1) //General override is true
                {
                    if (_context.Access.User != null && _context.Access.User.lGPSLocationTracking) //user configuration
                    {
                        IsOverride = true;
                    }
                }
                else if (_context.nOverrideAccessTime == 2) //General override is false
                {
                    IsOverride = false;
                }
                else if (_context.nOverrideAccessTime == 3)
                {
                    if (_context.Access.Employee != null && _context.Access.Employee.lGPSLocationTracking)
                    {
                        IsOverride = true;
                    }
                }
                else if (_context.nOverrideAccessTime == 4) //GPS Not Override && Clock0 / Employee / None
                {
                    IsOverride = false;
                }

                bool IsAutoTransfer = false;

                // Auto transfer follows the user access record for payroll punches and the
                // employee record for every other punch type, clock punches included.
                if (punchType == UserType.USER)//user punch
                {
                    if (_context.Access != null &&_context.Access.User != null && _context.Access.User.lEnableGPSTransfer) //user configuration
                    {
                        IsAutoTransfer = true;
                    }
                }
                else
                {
                    if (_context.Access != null && _context.Access.Employee != null && _context.Access.Employee.lEnableGPSTransfer)
                    {
                        IsAutoTransfer = true;
                    }
                }

                // PunchStats becomes "T" when the looked-up offset differs from the device's
                // stored offset. PunchTZStats marks whether location or time zone resolution fell
                // back, and both are appended at the end.
                string PunchStats = "F";
                string PunchTZStats = "F,";

                if (PunchException != null)
                {
                    if (PunchException.Length <= 0)
                    {
                        PunchException = "F,"; //Device Clock Time
                        // The second flag is "F," when automatic time is "On" and "T," when it is
                        // "Off"; any other status leaves an empty field.
                        if (_context.AutotimeStatus.CompareTo("On") == 0) //Auto Time Zone
                            PunchException += "F,";
                        else if (_context.AutotimeStatus.CompareTo("Off") == 0)
                            PunchException += "T,";
                        else
                            PunchException += ",";

                        // The third flag is "T," when device time is at least five minutes ahead
                        // of or behind network time. Without network time the field is left out,
                        // so the result has one flag fewer, for example "F,F,F,F" instead of
                        // "F,F,F,F,F".
                        DateTime? ntlTimeFromGoogleAPI = await GetNetworkTime();
                        if (ntlTimeFromGoogleAPI != null)//NTP date
                        {
                            if (DateTime.Now >= ntlTimeFromGoogleAPI.Value.AddMinutes(5))
                                PunchException += "T,";
                            else if (DateTime.Now <= ntlTimeFromGoogleAPI.Value.AddMinutes(-5))
                                PunchException += "T,";
                            else
                                PunchException += "F,";
                        }
                        else
                            PunchException += ""; //set blank for pending punch
                    }
                }
                else
                    PunchException = "";

                // Location checks run only when the override is on; with it off, PunchTZStats
                // stays "F," and PunchStats stays "F".
                if (IsOverride) //gps tracking ON
                {
                    // GPS disabled in settings, or location mode off, sets the time zone flag to
                    // "T,". When cell tower data is given, a tower or GPS outcome below may
                    // replace it.
                    if (!_context.Settings.lUseGPS || !_context.LocationMode)//gps disabled -- clock time punches for this site
                        PunchTZStats = "T,";

                    if (CellTowerData != null)
                    {
                        // This is the number of seconds from the Unix epoch to the punch date,
                        // sent as the timestamp for the time zone lookup. The offset is appended
                        // to pPunchDate only later, so it does not affect this value.
                        double punchDate = (Convert.ToDateTime(pPunchDate) - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;

                        string ms = punchDate.ToString();

                        FenteRio.Data.Models.Base.PunchModel.TimeZone timeZone = null;
                        // A one-character first entry means no usable tower, so the time zone
                        // comes from GPS. A first entry of "0" or "1" sets the flag to "F,", which
                        // a GPS failure below can replace.
                        if (CellTowerData[0].Length == 1)
                        {
                            if (CellTowerData[0].CompareTo("0") == 0 || CellTowerData[0].CompareTo("1") == 0)
                            {
                                PunchTZStats = "F,"; //Tower Error
                            }

                            // GPS LAT/LON
                            if (pGPS != null)
                            {
                                // pGPS is read as "lat,lon"; with fewer than two parts, the lookup
                                // is skipped and the flag becomes "T,".
                                List<string> gpsCoordinates = pGPS.Split(',').ToList<string>();
                                if (gpsCoordinates.Count > 1)
                                {
                                    // call google api to get tiemzone gps
                                    timeZone = await GetTimeZoneFromGoogleAPI(ms, gpsCoordinates[0], gpsCoordinates[1]);
                                    if(timeZone != null)
                                    {
                                        // For example, a lookup giving -4 against a stored offset
                                        // of "-5" sets PunchStats to "T". A null or empty stored
                                        // offset skips the comparison, so PunchStats stays "F".
                                        dDeviceTime = (Convert.ToDouble(timeZone.rawOffset) + Convert.ToDouble(timeZone.dstOffset)) / iTimezoneMinuteToSecond;
                                        //check if device offset matches now to check against GPS detection
                                        if (_context.TimeZoneOffset != null && _context.TimeZoneOffset.Length > 0 && Convert.ToDouble(_context.TimeZoneOffset) != dDeviceTime)//offset has changed, not correct part
                                        {
                                            PunchStats = "T";
                                        }
                                    }
                                    else
                                    {
                                        PunchTZStats = "F,"; //GPS Error
                                    }

                                }
                                else
                                {
                                    PunchTZStats = "T,"; //Tower Error
                                }
                            }
                            else     //tower off and no gps
                            {
                                PunchTZStats = "T,"; //Tower Error
                            }
                        }
                        else//call google api to get coordinates
                        {
                            // Any other first entry means the array holds tower data, which is
                            // first resolved to coordinates. When that yields no location, the GPS
                            // path below is used instead.
                            LocationObj obj = await GetGeolocationFromGoogleAPI(CellTowerData);  //get geo location from tower
                            if (obj != null && obj.Locations != null)//tower data error or unknown tower
                            {
                                //call google api to get tiemzone Tower lat/lon
                                timeZone = await GetTimeZoneFromGoogleAPI(ms, obj.Locations.lat, obj.Locations.lng);
                                if (timeZone != null)
                                {
                                    // Same offset calculation and comparison as in the GPS case,
                                    // here using the tower's coordinates.
                                    dDeviceTime = (Convert.ToDouble(timeZone.rawOffset) + Convert.ToDouble(timeZone.dstOffset)) / iTimezoneMinuteToSecond;
                                    //check if device offset matches now to check against GPS detection
                                    if (_context.TimeZoneOffset != null && _context.TimeZoneOffset.Length > 0 && Convert.ToDouble(_context.TimeZoneOffset) != dDeviceTime)//offset has changed, not correct part
                                    {
                                        PunchStats = "T";
                                    }
                                }
                                else
                                {
                                    PunchTZStats = "F,"; //Tower Error
                                }
                            }
                            else//use gps to get offset
                            {
                                // GPS LAT/LON
                                if (pGPS != null)
                                {
                                    // Same GPS lookup as in the one-character case, used here
                                    // because the tower could not be located.
                                    List<string> gpsCoordinates = pGPS.Split(',').ToList<string>();
                                    if (gpsCoordinates.Count > 1)
                                    {
                                        // call google api to get tiemzone gps
                                        timeZone = await GetTimeZoneFromGoogleAPI(ms, gpsCoordinates[0], gpsCoordinates[1]);
                                        if (timeZone != null)
                                        {
                                            dDeviceTime = (Convert.ToDouble(timeZone.rawOffset) + Convert.ToDouble(timeZone.dstOffset)) / iTimezoneMinuteToSecond;
                                            //check if device offset matches now to check against GPS detection
                                            if (_context.TimeZoneOffset != null && _context.TimeZoneOffset.Length > 0 && Convert.ToDouble(_context.TimeZoneOffset) != dDeviceTime)//offset has changed, not correct part
                                            {
                                                PunchStats = "T";
                                            }
                                        }
                                        else
                                        {
                                            PunchTZStats = "F,"; //GPS Error
                                        }
                                    }
                                    else
                                    {
                                        PunchTZStats = "T,"; //Tower Error
                                    }
                                }
                                else     //tower off and no gps
                                {
                                    PunchTZStats = "T,"; //Tower Error
                                }
                            }
                        }
                    }
                }

                // For example, an empty PunchException with automatic time "On", network time
                // within five minutes and no override ends as "F,F,F,F,F".
                PunchException += PunchTZStats + PunchStats;
                // The stored offset is appended after a space, so the server receives the punch
                // date followed by, for example, " -5".
                pPunchDate += " " + _context.TimeZoneOffset;

                // UUID and MajorID are sent as a JSON string array in the config argument rather
                // than in postData.
                string jsonConfigValue = JsonConvert.SerializeObject(new string[] { "UUID=" + UUID, "MajorID=" + MajorSeq });
                // Unlike the approval query, postData begins with "&". The booleans are written by
                // bool.ToString, as "True" or "False".
                string postData = "&EmployeeSeq=" + pEmployeeSeq + "&IsTransfer=" + pIsTransfer + "&IsAutoTransfer=" + IsAutoTransfer +
                             "&SiteCode=" + siteCode + "&PunchType=" + pPunchType + "&Groups=" + pGroups +
                             "&PunchDate=" + pPunchDate + "&GPS=" + pGPS + "&MealLockoutEnabled=" + pMealLockoutEnabled +
                             "&EmployeeKeyType=" + pEmployeeKeyType + "&PunchException=" + PunchException;

                DataResponseList<PostResponseObject> tempResponse = await GetDataList<PostResponseObject>("Punch", "AutoPostPunch", postData, jsonConfigValue, WebApiUri.API);

                if (tempResponse != null)
                {
                    // This is the same single refresh and retry as in ApproveTimesheets. The retry
                    // resends the postData already built, so the network time and time zone
                    // lookups are not repeated.
                    if (tempResponse._errorCode == ErrorCodes.AuthTokenInvalid || tempResponse._errorCode == ErrorCodes.AuthTokenExpired)
                    {
                        DataResponse<Guid?> tokenReponse = await RefreshAuthToken("");
                        if (tokenReponse != null && tokenReponse.Data != null)
                        {
                            // The same punch data is sent once more, and the second result is
                            // passed on as is.
                            tempResponse = await GetDataList<PostResponseObject>("Punch", "AutoPostPunch", postData, jsonConfigValue, WebApiUri.API);
                            if (tempResponse == null)
                            {
                                // A retry that returns nothing is reported as API_BreakReminder,
                                // the same code used for a null first result and for exceptions.
                                Tools.SetDataResponseList(ref response, ErrorCodes.API_BreakReminder, Interfaces.ISERVERACCESS);
                                return response;
                            }
                        }
                        else
                        {
                            // When the refresh yields no token, the original token error code is
                            // reported.
                            Tools.SetDataResponseList(ref response, tempResponse._errorCode, Interfaces.ISERVERACCESS);
                            return response;
                        }
                    }

                    response = tempResponse;
                }
                else
                {
                    Tools.SetDataResponseList(ref response, ErrorCodes.API_BreakReminder, Interfaces.ISERVERACCESS);
                }

            }
            catch (Exception e)
            {
                // This also covers exceptions thrown while building the request, such as
                // converting pPunchDate, the looked-up offsets or the stored offset to numbers or
                // dates.
                Tools.SetDataResponseList(ref response, ErrorCodes.API_BreakReminder, Interfaces.ISERVERACCESS);
                Tools.PostError(e, "");
            }

            return response;
        }

        #endregion
    }
}
