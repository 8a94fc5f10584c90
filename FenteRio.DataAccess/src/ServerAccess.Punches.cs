/*
 * Sends time punches and rule answers to the web API. PostPunches reads the current profile in
 * _context to set the user type, site code and default PunchFrom. It builds a comma-separated
 * punch-exception string from override, autotime, network-time, GPS and time-zone checks, then
 * posts a query string and a JSON body of transfer settings to Punch/PostPunches. Both methods
 * answer error codes 202 and 203 by refreshing the auth token and posting once more, turn a null
 * response or any exception into error 502, and otherwise hand back the server's response.
 * PostPunches also writes _context.TimeZoneOffset, clearing it when access-time override is off,
 * so later punches see that value.
 */
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.Base.PunchModel;
using FenteRio.Data.Models.Base.ScheduleModel;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using static FenteRio.DataAccess.Tools;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Returns the server's punch response list, or _l carrying an error code. PunchException
        /// is used as given unless it is null or empty, in which case it is built here; PunchFrom
        /// is filled from the profile only when it is empty. When access-time override applies and
        /// CellTowerData is present, pPunchDate must parse with Convert.ToDateTime because it feeds
        /// the time-zone lookup; a parse failure lands in the catch and yields 502.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> PostPunches(string PunchFrom, string PunchException, string[] CellTowerData,
                    string pGPS, string pPunchDate, string pEmployeeSeqs, string pAdditionalIdNumbers,
                    string pMealLockoutEnabled, string pTransferNotes, bool pIsTransfer, string pPunchType, string pGroups, int pEmployeeKeyType,
                    string QuantityGood, string QuantityScrap, string ReasonCode, bool isCheckPayCodeSchedule, short nPayCode, int timeoutSeconds = 15)
        {
            // Result handed back on every exit. It is replaced by the server response on success
            // and otherwise filled by SetDataResponseList.
            DataResponseList<PostResponseObject> _l = GetDefaultResponseList<PostResponseObject>();
            try
            {
                UserType _userType = UserType.EMPLOYEE;
                string r_site_type = "NMD";
                int r_site_ntlsetup_seq = 0;
                string r_siteCode = "";
                bool _lOverrideAccessTime = false;
                // Divider that turns the summed rawOffset and dstOffset into hours. ZoneTimeOffSet
                // starts at this value and is used only for comparison with
                // _context.TimeZoneOffset.
                double TIMEZONE_MILLIDIVIDER = 3600;
                double ZoneTimeOffSet = TIMEZONE_MILLIDIVIDER;
                bool lGPSLocationTracking = false;
                // The profile type picks the user type, the site code and the default PunchFrom;
                // override of access time comes from the user's or employee's access record. For a
                // profile that is none of the three, the defaults above stay: EMPLOYEE, an empty
                // site code and no override.
                if (_context.CurrentProfileType == ProfileType.SUPERVISOR)
                {
                    _userType = UserType.USER;
                    r_site_ntlsetup_seq = _context.Registration.iDeviceNTLSetupSeq;
                    // Site code is the fixed prefix plus the device setup sequence, e.g. sequence
                    // 45 gives "NMD45".
                    r_siteCode = String.Concat(r_site_type, r_site_ntlsetup_seq.ToString());

                    if (_context.Access.User.lOverrideAccessTime)
                    {
                        _lOverrideAccessTime = true;
                    }

                    // Only an empty string is replaced; a null PunchFrom is left as is.
                    if (PunchFrom == "")
                    {
                        PunchFrom = "SUPERVISOR";
                    }

                    int _accessSeq = _context.Access.User.iAccessSeq;
                }
                else if (_context.CurrentProfileType == ProfileType.EMPLOYEE)
                {
                    _userType = UserType.EMPLOYEE;
                    r_site_ntlsetup_seq = _context.Registration.iDeviceNTLSetupSeq;
                    r_siteCode = String.Concat(r_site_type, r_site_ntlsetup_seq.ToString());

                    if (_context.Access.Employee.lOverrideAccessTime)
                    {
                        _lOverrideAccessTime = true;
                    }

                    if (PunchFrom == "")
                    {
                        PunchFrom = "EMPLOYEE";
                    }

                    int _accessSeq = _context.Access.Employee.iAccessSeq;
                }
                else if (_context.CurrentProfileType == ProfileType.CLOCK)
                {
                    _userType = UserType.CLOCK;

                    // Clock site code joins site ID and clock ID with a dash, e.g. site 12 and
                    // clock 7 give "12-7". PunchFrom is always blanked for clocks, even when the
                    // caller passed one.
                    r_site_ntlsetup_seq = ((ClockProfile)_context.ClockProfile).iClockID;
                    int r_sitecode = ((ClockProfile)_context.ClockProfile).iSiteID;
                    r_siteCode = String.Concat(r_sitecode.ToString(), "-", r_site_ntlsetup_seq.ToString());
                    PunchFrom = "";
                }

                // Auto-transfer follows the user's flag for the USER type and the employee's flag
                // for every other type, including CLOCK. The null checks leave it false when the
                // access record is missing.
                bool lGPSTransfer = false;
                if (_userType == UserType.USER)
                {
                    if (_context.Access != null && _context.Access.User != null && _context.Access.User.lEnableGPSTransfer)
                    {
                        lGPSTransfer = true;
                    }
                }
                else if (_context.Access != null && _context.Access.Employee != null && _context.Access.Employee.lEnableGPSTransfer)
                {
                    lGPSTransfer = true;
                }

                // Both flags are appended to the exception string at the end. The GPS flag only
                // gets a value when the string is built here, and the time-zone flag defaults to
                // "F" and becomes "T" only on an offset mismatch.
                string ImpactedPunchExceptionFlag = "F";
                string ImpactedGPSFlag = "";
                if (PunchException == null)
                {
                    PunchException = "";
                }

                // An empty exception string is built field by field, each field ending in a comma:
                // a leading "F", the autotime field, the network-time field, then the GPS field
                // and the time-zone flag added later. Example: override on, AutotimeStatus "Off",
                // no network time, GPS field "F," and no offset mismatch give "F,T,,F,F".
                if (PunchException.Length <= 0)
                {
                    PunchException = "F,";
                    // The autotime field is "T," only when override is on and the status is
                    // exactly "Off"; any status other than "On" or "Off" leaves the field empty. A
                    // null AutotimeStatus throws and ends in the 502 catch.
                    if (_lOverrideAccessTime)
                    {
                        if (_context.AutotimeStatus.CompareTo("On") == 0)
                        {
                            PunchException += "F,";
                        }
                        else if (_context.AutotimeStatus.CompareTo("Off") == 0)
                        {
                            PunchException += "T,";
                        }
                        else
                        {
                            PunchException += ",";
                        }
                    }
                    else
                    {
                        if (_context.AutotimeStatus.CompareTo("On") == 0)
                        {
                            PunchException += "F,";
                        }
                        else if (_context.AutotimeStatus.CompareTo("Off") == 0)
                        {
                            PunchException += "F,";
                        }
                        else
                        {
                            PunchException += ",";
                        }
                    }

                    // The network-time field is "T," only when override is on and the device clock
                    // is at least five minutes ahead of or behind network time, e.g. device 10:06
                    // against network 10:00. With no network time the field is empty under
                    // override and "F," otherwise.
                    DateTime? networkTime = await GetNetworkTime();
                    if (networkTime == null)
                    {
                        if (_lOverrideAccessTime)
                        {
                            PunchException += ",";
                        }
                        else
                        {
                            PunchException += "F,";
                        }
                    }
                    else
                    {
                        if (_lOverrideAccessTime)
                        {
                            if (DateTime.Now >= networkTime.Value.AddMinutes(5) || DateTime.Now <= networkTime.Value.AddMinutes(-5))
                            {
                                PunchException += "T,";
                            }
                            else
                            {
                                PunchException += "F,";
                            }
                        }
                        else
                        {
                            PunchException += "F,";
                        }
                    }
                    // Location tracking comes from the user's access only when that user also has
                    // override, and from the employee's access regardless of override. Clocks
                    // never turn it on here.
                    if (_context.CurrentProfileType == ProfileType.SUPERVISOR)
                    {
                        if (_context.Access.User.lOverrideAccessTime)
                        {
                            if (_context.Access.User.lGPSLocationTracking)
                            {
                                lGPSLocationTracking = true;
                            }
                        }
                    }
                    else if (_context.CurrentProfileType == ProfileType.EMPLOYEE)
                    {
                        if (_context.Access.Employee.lGPSLocationTracking)
                        {
                            lGPSLocationTracking = true;
                        }
                    }

                    // With tracking on, disabled GPS or location mode sets the GPS field to "T,",
                    // but when CellTowerData is present the checks below replace that value. A
                    // one-character first entry defers to whether pGPS splits into at least two
                    // comma parts ("F,") or not ("T,"), and a longer first entry gives "F,".
                    if (lGPSLocationTracking)
                    {
                        if (!_context.Settings.lUseGPS || !_context.LocationMode)
                        {
                            ImpactedGPSFlag = "T,";
                        }

                        if (CellTowerData != null)
                        {
                            if (CellTowerData[0].Length == 1)
                            {
                                if (CellTowerData[0].CompareTo("0") == 0 || CellTowerData[0].CompareTo("1") == 0)
                                {
                                    ImpactedGPSFlag = "T,";
                                }

                                if (pGPS != null)
                                {
                                    List<string> listGPS = pGPS.Split(',').ToList();
                                    if (listGPS.Count > 1)
                                    {
                                        ImpactedGPSFlag = "F,";
                                    }
                                    else ImpactedGPSFlag = "T,";
                                }
                                else ImpactedGPSFlag = "T,";
                            }
                            else
                            {
                                ImpactedGPSFlag = "F,";
                            }
                        }
                    }
                }
                else
                {
                    // When the caller supplies the exception string, nOverrideAccessTime can
                    // replace the profile-derived override. A value of 1 sets it if a user access
                    // record exists, 3 sets it if an employee record exists, 2 and 4 clear it, and
                    // any other value keeps it.
                    if (_context.nOverrideAccessTime == 1)
                    {
                        if (_context.Access.User != null)
                        {
                            _lOverrideAccessTime = true;
                        }
                    }
                    else if (_context.nOverrideAccessTime == 2)
                    {
                        _lOverrideAccessTime = false;
                    }
                    else if (_context.nOverrideAccessTime == 3)
                    {
                        if (_context.Access.Employee != null)
                        {
                            _lOverrideAccessTime = true;
                        }
                    }
                    else if (_context.nOverrideAccessTime == 4)
                    {
                        _lOverrideAccessTime = false;
                    }
                }

                // Under override with CellTowerData, the punch location's time zone is looked up
                // and compared with _context.TimeZoneOffset, and a different offset sets the
                // time-zone flag to "T". A null or empty context offset skips the comparison.
                if (_lOverrideAccessTime)
                {
                    if (CellTowerData != null)
                    {
                        // Punch date as seconds since 1970-01-01, e.g. "1970-01-02" gives "86400".
                        // The parsed date is used as is, with no time-zone adjustment.
                        String strPunchDate = (Convert.ToDateTime(pPunchDate) - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds.ToString();
                        FenteRio.Data.Models.Base.PunchModel.TimeZone _timeZone = null;
                        // A one-character first entry means coordinates come only from pGPS, read
                        // as latitude then longitude from its first two comma parts. A pGPS with
                        // fewer than two parts skips the lookup.
                        if (CellTowerData[0].Length == 1)
                        {
                            if (pGPS != null)
                            {
                                List<string> listGPS = pGPS.Split(',').ToList();
                                if (listGPS.Count > 1)
                                {
                                    _timeZone = await GetTimeZoneFromGoogleAPI(strPunchDate, listGPS[0], listGPS[1]);
                                    if (_timeZone != null)
                                    {
                                        // Offset in hours, e.g. rawOffset -18000 plus dstOffset
                                        // 3600, divided by 3600, gives -4. It is compared as a
                                        // double with the parsed context offset, such as "-4".
                                        ZoneTimeOffSet = (Convert.ToDouble(_timeZone.rawOffset) + Convert.ToDouble(_timeZone.dstOffset)) / TIMEZONE_MILLIDIVIDER;
                                        if (_context.TimeZoneOffset != null && _context.TimeZoneOffset.Length > 0)
                                        {
                                            if (Convert.ToDouble(_context.TimeZoneOffset) != ZoneTimeOffSet)
                                            {
                                                ImpactedPunchExceptionFlag = "T";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the cell-tower data is geolocated first, and pGPS
                            // coordinates are used only when no location comes back.
                            LocationObj _lcoation = await GetGeolocationFromGoogleAPI(CellTowerData);
                            if (_lcoation != null && _lcoation.Locations != null)
                            {
                                _timeZone = await GetTimeZoneFromGoogleAPI(strPunchDate, _lcoation.Locations.lat, _lcoation.Locations.lng);
                                if (_timeZone != null)
                                {
                                    ZoneTimeOffSet = (Convert.ToDouble(_timeZone.rawOffset) + Convert.ToDouble(_timeZone.dstOffset)) / TIMEZONE_MILLIDIVIDER;
                                    if (_context.TimeZoneOffset != null && _context.TimeZoneOffset.Length > 0)
                                    {
                                        if (Convert.ToDouble(_context.TimeZoneOffset) != ZoneTimeOffSet)
                                        {
                                            ImpactedPunchExceptionFlag = "T";
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (pGPS != null)
                                {
                                    List<string> listGPS = pGPS.Split(',').ToList();
                                    if (listGPS.Count > 1)
                                    {
                                        _timeZone = await GetTimeZoneFromGoogleAPI(strPunchDate, listGPS[0], listGPS[1]);
                                        if (_timeZone != null)
                                        {
                                            ZoneTimeOffSet = (Convert.ToDouble(_timeZone.rawOffset) + Convert.ToDouble(_timeZone.dstOffset)) / TIMEZONE_MILLIDIVIDER;
                                            if (_context.TimeZoneOffset != null && _context.TimeZoneOffset.Length > 0)
                                            {
                                                if (Convert.ToDouble(_context.TimeZoneOffset) != ZoneTimeOffSet)
                                                {
                                                    ImpactedPunchExceptionFlag = "T";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without override the shared context offset is cleared, so this punch and
                    // later ones carry no offset after the date.
                    _context.TimeZoneOffset = "";
                }

                // When PunchException came in non-empty, ImpactedGPSFlag is still "" and only the
                // time-zone flag is appended, e.g. "X" becomes "XF".
                PunchException = PunchException + ImpactedGPSFlag + ImpactedPunchExceptionFlag;
                // Date and offset are joined by a space, e.g. offset "-4" adds " -4"; an empty
                // offset leaves a trailing space.
                pPunchDate = pPunchDate + " " + _context.TimeZoneOffset;
                // Employee sequences, additional IDs, meal lockout and transfer notes go in the
                // JSON body as "key=value" strings. Their query fields below are therefore left
                // empty.
                String[] strTransferSettings = new String[]{
                                                 "EmployeeSeqs=" + pEmployeeSeqs,
                                                 "AdditionalIdNumbers=" + pAdditionalIdNumbers,
                                                 "MealLockoutEnabled=" + pMealLockoutEnabled,
                                                 "TransferNotes=" + pTransferNotes};

                String postData = JsonConvert.SerializeObject(strTransferSettings);

                // Values are inserted as they are; the bool fields appear as "True" or "False" and
                // nPayCode as its decimal text.
                String parameters = "EmployeeSeqs=&AdditionalIdNumbers=&IsTransfer=" + pIsTransfer +
                                    "&IsAutoTransfer=" + lGPSTransfer +
                                    "&SiteCode=" + r_siteCode +
                                    "&PunchType=" + pPunchType +
                                    "&Groups=" + pGroups +
                                    "&PunchDate=" + pPunchDate +
                                    "&GPS=" + pGPS +
                                    "&MealLockoutEnabled=&EmployeeKeyType=" + pEmployeeKeyType +
                                    "&PunchException=" + PunchException +
                                    "&QuantityGood=" + QuantityGood +
                                    "&QuantityScrap=" + QuantityScrap +
                                    "&ReasonCode=" + ReasonCode +
                                    "&isCheckPayCodeSchedule=" + isCheckPayCodeSchedule +
                                    "&nPayCode=" + nPayCode.ToString() +
                                    "&PunchFrom=" + PunchFrom;

                // Posts to the Punch controller's PostPunches action on URI1 with the caller's
                // timeout.
                DataResponseList<PostResponseObject> _r = await GetDataList<PostResponseObject>("Punch", "PostPunches", parameters, postData, WebApiUri.URI1, timeoutSeconds);
                if (_r != null)
                {
                    // Codes 202 and 203 trigger one token refresh. If the refresh yields a Guid,
                    // the punch is posted again through the PostPunches overload that takes these
                    // arguments, passing the exception string and dated punch date built above.
                    // That retry's result is then taken as is.
                    if (_r._errorCode == ErrorCodes._202 || _r._errorCode == ErrorCodes._203)
                    {

                        DataResponse<Guid?> response = await RefreshAuthToken();
                        if (response != null && response.Data.HasValue)
                        {
                            _r = await PostPunches(pEmployeeSeqs, pAdditionalIdNumbers, pIsTransfer, pPunchType, pGroups, pPunchDate,
                                                    pGPS, pMealLockoutEnabled, pEmployeeKeyType, CellTowerData, PunchException, "", "",
                                                    "", false, 0, "", "", timeoutSeconds);
                        }
                        else
                        {
                            // The refresh failed, so the original auth error code is returned.
                            SetDataResponseList(ref _l, _r._errorCode, Interfaces.IPostPunches);
                            return _l;
                        }
                    }
                    else
                    {
                        // Error 706 keeps the server's own description text next to the mapped
                        // code.
                        if (_r._errorCode == ErrorCodes._706)
                        {
                            SetDataResponseList(ref _l, _r._errorCode, Interfaces.IPostPunches);
                            _l._errorDescription = _r._errorDescription;
                            return _l;
                        }
                    }
                    _l = _r;
                }
                else
                {
                    // A null response counts as error 502.
                    SetDataResponseList<PostResponseObject>(ref _l, ErrorCodes._502, Interfaces.IPostPunches);
                }
                // Logs the query string, body and response after a normal post or a null response,
                // but not when an early return above is taken.
                DataContext.Logger?.Info("ServerAccess-PostPunches parameters=" + parameters + " postData=" + postData + " response=" + JsonConvert.SerializeObject(_r));
            }
            catch (Exception ex)
            {
                // Any exception, including date or offset parse failures and missing context
                // records, becomes error 502 and is reported through PostError.
                SetDataResponseList<PostResponseObject>(ref _l, ErrorCodes._502, Interfaces.IPostPunches);
                PostError(ex, "");
            }

            return _l;
        }

        /// <summary>
        /// Posts the answer list to Answer/PostAnswers and returns the server response. Auth errors
        /// 202 and 203 get one token refresh and one retry, a null response from either attempt
        /// becomes 502, and other server errors pass through unchanged.
        /// </summary>
        public async Task<DataResponse<int>> PostAnswers(List<SubmitRule> pAnswerList)
        {
            DataResponse<int> _l = new DataResponse<int>();
            try
            {
                if (_l != null)
                {
                    DataResponse<int> _r = await PostDataOrData<int, SubmitRule>("Answer", "PostAnswers", "", pAnswerList, false);
                    if (_r != null)
                    {
                        if (_r._errorCode == ErrorCodes._202 || _r._errorCode == ErrorCodes._203)
                        {
                            DataResponse<Guid?> response2 = await RefreshAuthToken();
                            if (response2 != null && response2.Data.HasValue)
                            {
                                _r = await PostDataOrData<int, SubmitRule>("Answer", "PostAnswers", "", pAnswerList, false);
                                if (_r != null)
                                {
                                    _l = _r;
                                }
                                else
                                {
                                    SetDataResponse<int>(ref _l, ErrorCodes._502, Interfaces.IPostAnswers);
                                }
                            }
                            else
                            {
                                // The refresh failed, so the first attempt's auth error code is
                                // kept.
                                SetDataResponse<int>(ref _l, _r._errorCode, Interfaces.IPostAnswers);
                                return _l;
                            }
                        }
                        else
                        {
                            _l = _r;
                        }
                    }
                    else
                    {
                        SetDataResponse<int>(ref _l, ErrorCodes._502, Interfaces.IPostAnswers);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes error 502 and is reported through PostError.
                SetDataResponse<int>(ref _l, ErrorCodes._502, Interfaces.IPostAnswers);
                PostError(ex, "");
            }

            return _l;
        }
    }
}
