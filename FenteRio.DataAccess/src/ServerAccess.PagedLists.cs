/*
 * Builds query strings for two paged server lookups, one for employees and one for timesheet
 * summaries in a pay period, and sends each through GetData to the WebApi endpoint. Each method
 * starts from Tools.GetDefaultResponse and replaces it either with the server's reply or with an
 * error code set through Tools.SetDataResponse. A reply with an expired or expiring access-token
 * code makes the method await RefreshAuthToken and, if that yields a token, send the request one
 * more time. Exceptions inside the request block are reported through Tools.PostError and become
 * InvalidResponseData. Only the employee lookup checks for a login token and a profile user first.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Xamarin.Essentials;
using PCLCrypto;
using Plugin.Geolocator;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;

using Microsoft.AppCenter.Crashes;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Group & Employee functions
        #region GetPagedEmployees
        /// <summary>
        /// Fetches one page of employees for the signed-in user, identified by the profile user's
        /// iSeq, with PageNumber and PageSize passed through unchanged.
        /// </summary>
        public async Task<DataResponse<PagedResponse<Employee>>> GetPagedEmployeeList(int PageNumber, int PageSize)
        {
            // The default response is returned as is only on paths that never reach
            // SetDataResponse or a server reply.
            DataResponse<PagedResponse<Employee>> oResponse = Tools.GetDefaultResponse<PagedResponse<Employee>>();

            // A token from either the regular login or the clock login is enough to go on; with
            // neither, the result is NotLoggedIn and no request is made.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                int UserSeq = 0;
                // Without a profile user there is no UserSeq to send, so the request is skipped
                // and the else-if below reports InvalidProfile.
                if (_context.Profile != null && _context.Profile.User != null)
                {
                    if (_context.Profile.User != null)
                    {
                        UserSeq = _context.Profile.User.iSeq;
                    }
                    else
                    {
                        UserSeq = 0;
                    }
                    try
                    {
                        // For example, user 12 asking for page 2 of 25 gives
                        // "UserSeq=12&PageNumber=2&PageSize=25".
                        string Query = "UserSeq=" + UserSeq.ToString() +
                            "&PageNumber=" + PageNumber.ToString() +
                            "&PageSize=" + PageSize.ToString();

                        DataResponse<PagedResponse<Employee>> oTempResponse = await GetData<PagedResponse<Employee>>("EmployeeList", "GetPagedEmployees", Query, "", WebApiUri.WebApi);
                        // Only these two token codes trigger a refresh; any other error code in
                        // the reply is passed back to the caller unchanged.
                        if (oTempResponse != null && (oTempResponse._errorCode == ErrorCodes.AccessTokenExpired || oTempResponse._errorCode == ErrorCodes.AccessTokenExpiring))
                        {
                            DataResponse<Guid?> oAuthToken = await RefreshAuthToken();
                            if (oAuthToken != null && oAuthToken.Data != null)
                            {
                                // After a successful refresh the same request is sent once more,
                                // and its result is handled below as the first one.
                                oTempResponse = await GetData<PagedResponse<Employee>>("EmployeeList", "GetPagedEmployees", Query, "", WebApiUri.WebApi);
                            }
                            else
                            {
                                // The caller gets a fresh response carrying the token error code
                                // from the first reply, not that reply itself.
                                Tools.SetDataResponse(ref oResponse, oTempResponse._errorCode);
                                return oResponse;
                            }
                        }

                        // A null reply from GetData is reported as InvalidResponseData, and so is
                        // a thrown exception in the catch below.
                        if (oTempResponse != null)
                        {
                            oResponse = oTempResponse;
                        }
                        else
                        {
                            Tools.SetDataResponse(ref oResponse, ErrorCodes.InvalidResponseData);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse(ref oResponse, ErrorCodes.InvalidResponseData);
                        Tools.PostError(ex);
                    }
                }
                else if (_context.Profile == null || _context.Profile.User == null)
                {
                    // Reached when a token exists but the profile or its user is missing.
                    Tools.SetDataResponse(ref oResponse, ErrorCodes.InvalidProfile);
                }
            }
            else
            {
                // No request is sent when neither login holds a token.
                Tools.SetDataResponse(ref oResponse, ErrorCodes.NotLoggedIn);
            }
            return oResponse;
        }
        #endregion
        #region GetPagedGroupValues
        #endregion
        #region GetPagedUserTimesheetsByPayPeriod
        /// <summary>
        /// Fetches one page of timesheet summaries for a pay period, with optional name, pay type
        /// and exception filters. Unlike the employee lookup, it does not check for a login token
        /// before sending.
        /// </summary>
        public async Task<DataResponse<PagedResponse<TimesheetSummary>>> GetPagedTimesheetListByPayPeriod(List<GroupValue> pGroupValueList, int pAccessSeq, PayPeriod pPayPeriod,
            string pPayCycleDescription, int pEmployeeSeq, int pPageNumber, int pPageSize, int pSortBy, string pFirstNameFilter = null, string pLastNameFilter = null,
            List<int> pPayTypeFilter = null, bool? pTardyException = null, bool? pAbsentException = null, bool? pMissingPunchException = null, bool? pOvertimeException = null,
            bool? pEarlyOutException = null)
        {
            DataResponse<PagedResponse<TimesheetSummary>> oResponse = Tools.GetDefaultResponse<PagedResponse<TimesheetSummary>>();

            try
            {
                int UserSeq = 0;
                // With no profile user, UserSeq stays 0 and the request is still sent.
                if (_context.Profile != null && _context.Profile.User != null)
                {
                    if (_context.Profile.User != null)
                    {
                        UserSeq = _context.Profile.User.iSeq;
                    }
                    else
                    {
                        UserSeq = 0;
                    }
                }

                // A null pay cycle description becomes an empty string, so the query then contains
                // "PaycycleDescription=" with no value.
                string payCycleDescription = string.IsNullOrEmpty(pPayCycleDescription) ? "" : pPayCycleDescription;

                // The primary group fields are sent as fixed zeros. pPayPeriod is joined through
                // its string conversion.
                string query = "UserSeq=" + UserSeq.ToString() +
                    "&EmployeeSeq=" + pEmployeeSeq.ToString() +
                    "&PaycycleDescription=" + payCycleDescription + 
                    "&PayPeriod=" + pPayPeriod +
                    "&PrimaryGroupNumber=0&PrimaryGroupValueSeq=0" +
                    "&AccessSeq=" + pAccessSeq.ToString() +
                    "&PageNumber=" + pPageNumber.ToString() +
                    "&PageSize=" + pPageSize.ToString() +
                    "&SortBy=" + pSortBy.ToString();


                // A nullable bool is added only when it has a value. ToString gives "True" or
                // "False", which is lowered to "true" or "false", so an unset filter is left out
                // of the query instead of being sent as false.
                if (pTardyException != null)
                {
                    query += "&TardyException=" + pTardyException.ToString().ToLower();
                }
                if (pAbsentException != null)
                {
                    query += "&AbsentException=" + pAbsentException.ToString().ToLower();
                }
                if (pMissingPunchException != null)
                {
                    query += "&MissingPunchException=" + pMissingPunchException.ToString().ToLower();
                }
                if (pOvertimeException != null)
                {
                    query += "&OvertimeException=" + pOvertimeException.ToString().ToLower();
                }
                if (pEarlyOutException != null)
                {
                    query += "&EarlyOutException=" + pEarlyOutException.ToString().ToLower();
                }
                if (!string.IsNullOrEmpty(pFirstNameFilter))
                {
                    query += "&FirstNameFilter=" + pFirstNameFilter;
                }
                if (!string.IsNullOrEmpty(pLastNameFilter))
                {
                    query += "&LastNameFilter=" + pLastNameFilter;
                }
                // Each pay type adds its own repeated key, so [3, 7] appends
                // "&PayTypeFilter=3&PayTypeFilter=7". A null or empty list adds nothing.
                if (pPayTypeFilter != null && pPayTypeFilter.Count > 0)
                {
                    foreach (int payTypeSeq in pPayTypeFilter)
                    {
                        query += "&PayTypeFilter=" + payTypeSeq;
                    }
                }

                if (_context.ClockProfile != null)
                {
                    UserSeq = _context.ClockProfile.iClockID;
                }

                // The query string is already complete at this point, so later changes to UserSeq
                // are not part of it.
                DataResponse<PagedResponse<TimesheetSummary>> oTempResponse = await GetData<PagedResponse<TimesheetSummary>>("Timesheet", "GetPagedTimesheetSummaryListByPayPeriod", query, "", WebApiUri.WebApi);
                if (oTempResponse != null && (oTempResponse._errorCode == ErrorCodes.AccessTokenExpired || oTempResponse._errorCode == ErrorCodes.AccessTokenExpiring))
                {
                    DataResponse<Guid?> oAuthToken = await RefreshAuthToken();
                    if (oAuthToken != null && oAuthToken.Data != null)
                    {
                        // The retry sends the same query once more. If this refresh fails, the
                        // expired-token response is kept and returned as it stands. The other two
                        // methods replace it with a fresh response carrying the same code.
                        oTempResponse = await GetData<PagedResponse<TimesheetSummary>>("Timesheet", "GetPagedTimesheetSummaryListByPayPeriod", query, "", WebApiUri.WebApi);
                    }
                }

                // A null reply becomes InvalidResponseData. Otherwise the reply, whether a success
                // or an error, is returned as the result.
                if (oTempResponse != null)
                {
                    oResponse = oTempResponse;
                }
                else
                {
                    Tools.SetDataResponse(ref oResponse, ErrorCodes.InvalidResponseData);
                }
            }
            catch (Exception ex)
            {
                // Any exception during query building, the request, the token refresh or the retry
                // ends here, and the caller gets InvalidResponseData.
                Tools.SetDataResponse(ref oResponse, ErrorCodes.InvalidResponseData);
                Tools.PostError(ex);
            }

            return oResponse;
        }

        #endregion
        #endregion
    }
}
