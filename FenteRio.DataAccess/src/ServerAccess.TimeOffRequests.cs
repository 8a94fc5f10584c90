/*
 * Sends time-off requests, comp-time adjustments and expense-sheet approvals to the NOVA web API
 * and wraps each outcome in a DataResponse<int>. Each method reads the sequence numbers of the
 * signed-in user or employee from the shared _context profile, puts them in a query string, and
 * sends the item as a JSON body through GetData. When the server rejects the auth token, the
 * method calls RefreshAuthToken and resends the same request once. Empty replies and thrown
 * exceptions become NoInternetConnection. Every error is tagged with the Interfaces value of the
 * method that produced it.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data.Models;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using Xamarin.Essentials;
using System.Net.Http;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using System.Security.Cryptography;
using PCLCrypto;
using System.IO;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.CompTimeModel;
using Microsoft.AppCenter.Crashes;
using FenteRio.Data.Models.ExpenseModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region TimeOff
        /// <summary>
        /// Creates one time-off request for the current profile and returns the server's int
        /// result. Checks run in order: pConnected, a non-null profile, then the web call. Each
        /// failure fills the default response with an error code instead of throwing.
        /// </summary>
        public async Task<DataResponse<int>> AddTimeOffRequest(TimeOffRequest pTimeOffRequestObject, bool pConnected)
        {
            // Starts from the default response so every branch has a value to return, including
            // the offline and no-profile branches that never contact the server.
            var response = Tools.GetDefaultResponse<int>();

            if (pConnected)
            {
                // These stay 0 when the profile has neither a User matching CurrentProfileType nor
                // an Employee matching it. The request is still sent, with
                // AccessSeq=0&EmployeeSeq=0.
                int accessSeq = 0, empSeq = 0;
                string cLogin = "";
                if (_context.Profile != null)
                {
                    // The User branch is chosen only when the active profile type is User. If that
                    // type is Employee, the employee's numbers are used even when a User object is
                    // also present.
                    if (_context.Profile.User != null && _context.CurrentProfileType == Data.Enumerations.ProfileType.User)
                    {
                        accessSeq = _context.Profile.User.iAccessSeq;
                        empSeq = _context.Profile.User.iSeq;
                        cLogin = _context.Profile.User.cLogin;
                    }
                    else if (_context.Profile.Employee != null && _context.CurrentProfileType == Data.Enumerations.ProfileType.Employee)
                    {
                        accessSeq = _context.Profile.Employee.iAccessSeq;
                        empSeq = _context.Profile.Employee.iSeq;
                        cLogin = _context.Profile.Employee.cLogin;
                    }

                    // Any exception from serialization or the web call is reported as
                    // NoInternetConnection, so callers cannot tell a thrown error from a missing
                    // reply.
                    try
                    {
                        #region webservice part
                        string jsonValue = JsonConvert.SerializeObject(pTimeOffRequestObject);
                        // For example, accessSeq 3 and empSeq 17 give
                        // "AccessSeq=3&EmployeeSeq=17". The request itself travels only in the
                        // JSON body.
                        string queryString = "AccessSeq=" + accessSeq.ToString() +
                                             "&EmployeeSeq=" + empSeq.ToString();
                        // A null result is treated as no connection, while a non-null result is
                        // checked for auth errors before it is accepted.
                        var result = await GetData<int>("TimeOff", "AddTimeOffRequest", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                        if (result != null)
                        {
                            // An invalid or unauthenticated token is answered by renewing the
                            // token once and sending the same request once more; the retried
                            // request's response replaces this one.
                            if (result._errorCode.Equals(ErrorCodes.Authentication_InvalidToken) || result._errorCode.Equals(ErrorCodes.Authentication_Unauthenticated))
                            {
                                // The refresh counts as successful only when it returns a non-null
                                // result with non-null Data. Anything else ends the call with the
                                // first reply's auth error code.
                                var refreshTokenResult = await RefreshAuthToken();
                                if (refreshTokenResult != null && refreshTokenResult.Data != null)
                                {
                                    result = await GetData<int>("TimeOff", "AddTimeOffRequest", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                                    // If the resent request returns an auth error again, no
                                    // further refresh happens, and that reply is returned through
                                    // the assignment below.
                                    if (result == null)
                                    {
                                        Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequest);
                                        return response;
                                    }
                                }
                                else
                                {
                                    Tools.SetDataResponse(ref response, result._errorCode, Interfaces.Server_AddTimeOffRequest);
                                    return response;
                                }
                            }

                            // Any non-auth reply, whether success or another server error, is
                            // passed back to the caller unchanged.
                            response = result;
                        }
                        else
                        {
                            Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequest);
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // The exception is also handed to Tools.PostError, after the response has
                        // been marked as failed.
                        Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequest);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    // A null profile is reported as InvalidOperation, unlike the offline case,
                    // which uses NoInternetConnection.
                    Tools.SetDataResponse(ref response, ErrorCodes.InvalidOperation, Interfaces.Server_AddTimeOffRequest);
                }
            }
            else
            {
                // When the caller reports no connection, no request is sent at all.
                Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequest);
            }

            return response;
        }

        /// <summary>
        /// Batch form of AddTimeOffRequest. It uses the same profile checks, token retry and error
        /// mapping, but sends to the AddTimeOffRequestMulti action and tags errors with
        /// Server_AddTimeOffRequestMulti.
        /// </summary>
        public async Task<DataResponse<int>> AddTimeOffRequestMulti(TimeOffRequest[] pTimeOffRequestObject, bool pConnected)
        {
            var response = Tools.GetDefaultResponse<int>();

            if (pConnected)
            {
                int accessSeq = 0, empSeq = 0;
                string cLogin = "";
                if (_context.Profile != null)
                {
                    if (_context.Profile.User != null && _context.CurrentProfileType == Data.Enumerations.ProfileType.User)
                    {
                        accessSeq = _context.Profile.User.iAccessSeq;
                        empSeq = _context.Profile.User.iSeq;
                        cLogin = _context.Profile.User.cLogin;
                    }
                    else if (_context.Profile.Employee != null && _context.CurrentProfileType == Data.Enumerations.ProfileType.Employee)
                    {
                        accessSeq = _context.Profile.Employee.iAccessSeq;
                        empSeq = _context.Profile.Employee.iSeq;
                        cLogin = _context.Profile.Employee.cLogin;
                    }

                    try
                    {
                        #region webservice part
                        // The whole array is sent as one JSON array in a single request, so the
                        // batch gets one int result rather than one per item. An empty array is
                        // still sent, as "[]".
                        string jsonValue = JsonConvert.SerializeObject(pTimeOffRequestObject);
                        string queryString = "AccessSeq=" + accessSeq.ToString() +
                                             "&EmployeeSeq=" + empSeq.ToString();
                        var result = await GetData<int>("TimeOff", "AddTimeOffRequestMulti", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                        if (result != null)
                        {
                            // The same one-time refresh-and-resend rule as the single-request
                            // method applies here.
                            if (result._errorCode.Equals(ErrorCodes.Authentication_InvalidToken) || result._errorCode.Equals(ErrorCodes.Authentication_Unauthenticated))
                            {
                                var refreshTokenResult = await RefreshAuthToken();
                                if (refreshTokenResult != null && refreshTokenResult.Data != null)
                                {
                                    result = await GetData<int>("TimeOff", "AddTimeOffRequestMulti", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                                    if (result == null)
                                    {
                                        Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequestMulti);
                                        return response;
                                    }
                                }
                                else
                                {
                                    Tools.SetDataResponse(ref response, result._errorCode, Interfaces.Server_AddTimeOffRequestMulti);
                                    return response;
                                }
                            }

                            // The server's reply replaces the default response, including any auth
                            // error left after the single retry.
                            response = result;
                        }
                        else
                        {
                            Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequestMulti);
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequestMulti);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    // With no profile loaded, the batch is rejected before any serialization or
                    // network call.
                    Tools.SetDataResponse(ref response, ErrorCodes.InvalidOperation, Interfaces.Server_AddTimeOffRequestMulti);
                }
            }
            else
            {
                Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AddTimeOffRequestMulti);
            }

            return response;
        }

        #endregion

        #region CompTime
        /// <summary>
        /// Sends a comp-time adjustment for a date range. Unlike the other methods it takes no
        /// connectivity flag and does not require a profile: with a null profile, employeeSeq keeps
        /// the caller's value and userSeq stays 0. Besides the token retry, it also passes back the
        /// server's InvalidDateRange description.
        /// </summary>
        public async Task<DataResponse<int>> AdjustCompTime(CompTimeDto compTimeDto, int employeeSeq, int timeSeq, CompAdjustmentType compAdjustmentType, DateTime startDate, DateTime endDate)
        {
            var response = Tools.GetDefaultResponse<int>();
            // userSeq is filled only for a User profile. For an Employee profile it is sent as 0.
            int userSeq=0;
            
            // The null-conditional access means a missing profile simply skips both branches
            // instead of throwing.
            if (_context.Profile?.User != null && _context.CurrentProfileType == ProfileType.User)
            {
                userSeq = _context.Profile.User.iSeq;
            }
            else if (_context.Profile?.Employee != null && _context.CurrentProfileType == ProfileType.Employee)
            {
                // For an Employee profile, the signed-in employee's iSeq replaces the employeeSeq
                // argument, so an employee can only adjust their own comp time.
                employeeSeq = _context.Profile.Employee.iSeq;
            }
            try
            {
                string jsonValue = JsonConvert.SerializeObject(compTimeDto);
                // The enum is sent as its integer value. Dates are formatted month first, then
                // day, with two digits each and a four-digit year. The invariant culture keeps "/"
                // as the separator on any device locale. The DTO goes in the body.
                string queryString = "EmployeeSeq=" + employeeSeq + "&UserSeq=" + userSeq + "&TimeSeq=" + timeSeq + "&CompAdjustmentType=" +
                                     (int)compAdjustmentType +
                                     "&StartDate=" + startDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "&EndDate=" + endDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // Query and body are built once, before the call, so a retry after a token refresh
                // resends exactly the same values.
                var result = await GetData<int>("CompTime", "AdjustCompTime", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                if (result != null)
                {
                    if (result._errorCode.Equals(ErrorCodes.Authentication_InvalidToken) || result._errorCode.Equals(ErrorCodes.Authentication_Unauthenticated))
                    {
                        var refreshTokenResult = await RefreshAuthToken();
                        if (refreshTokenResult != null && refreshTokenResult.Data != null)
                        {
                            // The retry sends the same query and body once more.
                            result = await GetData<int>("CompTime", "AdjustCompTime", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                            if (result == null)
                            {
                                Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AdjustCompTime);
                                return response;
                            }
                        }
                        else
                        {
                            Tools.SetDataResponse(ref response, result._errorCode, Interfaces.Server_AdjustCompTime);
                            return response;
                        }
                    }
                    else if (result._errorCode.Equals(ErrorCodes.InvalidDateRange))
                    {
                        // Setting the error code first and then copying the server's description
                        // means the server's explanation of the bad range reaches the caller
                        // instead of a generic one.
                        Tools.SetDataResponse(ref response, result._errorCode, Interfaces.Server_AdjustCompTime);
                        response._errorDescription = result._errorDescription;
                        return response;
                    }
                    // This covers success and every other server error. An InvalidDateRange reply
                    // to the retried request also arrives here, without the description copy
                    // above.
                    response = result;
                }
                else
                {
                    // No reply from the server is reported as a connection failure, the same as an
                    // exception.
                    Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AdjustCompTime);
                }

            }
            catch (Exception e)
            {
                // Exceptions are reported as NoInternetConnection and passed to Tools.PostError.
                Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_AdjustCompTime);
                Tools.PostError(e);
            }

            return response;

        }

        #endregion
        #region Expense

        /// <summary>
        /// Approves one expense sheet for an employee on behalf of the signed-in user. The guards
        /// run in order: connectivity, profile, a User on that profile, then a positive employee
        /// sequence. The first failing guard decides the error code.
        /// </summary>
        public async Task<DataResponse<int>> ApproveExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq, bool pConnected)
        {
            var response = Tools.GetDefaultResponse<int>();
            if (pConnected)
            {
                int accessSeq = 0, empSeq = 0;
                if (_context.Profile != null)
                {
                    // A User object is required here whatever CurrentProfileType says. A profile
                    // with only an Employee is refused with InvalidEmployeeCode before any request
                    // is built.
                    if (_context.Profile.User != null)
                    {
                        accessSeq = _context.Profile.User.iAccessSeq;
                        empSeq = _context.Profile.User.iSeq;
                    }
                    else
                    {
                        // All errors in this method carry the Server_ApproveOrRejectExpenseSheet
                        // tag.
                        Tools.SetDataResponse(ref response, ErrorCodes.InvalidEmployeeCode, Interfaces.Server_ApproveOrRejectExpenseSheet);
                        return response;
                    }
                    // Zero or negative employee sequences are rejected with InvalidSeqField
                    // without contacting the server.
                    if (pEmployeeSeq > 0)
                    {
                        try
                        {
                            #region webservice part
                            // The body is a fixed serialized string. The sheet, user, employee and
                            // access numbers all travel in the query string.
                            string jsonValue = JsonConvert.SerializeObject("taru");
                            // The signed-in user's iSeq is sent as UserSeq and the pEmployeeSeq
                            // argument as EmployeeSeq. For example, sheet 42, user 5, employee 9
                            // and access 3 give
                            // "ExpenseSheetSeq=42&UserSeq=5&EmployeeSeq=9&AccessSeq=3".
                            string queryString = "ExpenseSheetSeq=" + pExpenseSheetSeq.ToString()
                                + "&UserSeq=" + empSeq.ToString()
                                + "&EmployeeSeq=" + pEmployeeSeq.ToString()
                                + "&AccessSeq=" + accessSeq.ToString();
                            var result = await GetData<int>("Expense", "ApproveExpenseSheet", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                            if (result != null)
                            {
                                // Auth errors get one refresh and one resend. Unlike
                                // AdjustCompTime, no other error code gets special handling here.
                                if (result._errorCode.Equals(ErrorCodes.Authentication_InvalidToken) || result._errorCode.Equals(ErrorCodes.Authentication_Unauthenticated))
                                {
                                    var refreshTokenResult = await RefreshAuthToken();
                                    if (refreshTokenResult != null && refreshTokenResult.Data != null)
                                    {
                                        // On an expired token the approval is retried once after
                                        // a successful refresh, with the same sheet and employee.
                                        result = await GetData<int>("Expense", "ApproveExpenseSheet", queryString, jsonValue, WebApiUri.NOVAApiUrl);
                                        if (result == null)
                                        {
                                            Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_ApproveOrRejectExpenseSheet);
                                            return response;
                                        }
                                    }
                                    else
                                    {
                                        // When the refresh fails, the caller receives the original
                                        // auth error code rather than a connection error.
                                        Tools.SetDataResponse(ref response, result._errorCode, Interfaces.Server_ApproveOrRejectExpenseSheet);
                                        return response;
                                    }
                                }
                                // The server's result, success or error, becomes the response as
                                // is.
                                response = result;
                            }
                            else
                            {
                                Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_ApproveOrRejectExpenseSheet);
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_ApproveOrRejectExpenseSheet);
                            Tools.PostError(ex);
                        }

                    }
                    else
                    {
                        // This branch is reached only after a valid User profile has been found,
                        // so a missing User takes precedence over a bad employee sequence.
                        Tools.SetDataResponse(ref response, ErrorCodes.InvalidSeqField, Interfaces.Server_ApproveOrRejectExpenseSheet);
                    }
                }
                else
                {
                    // No profile loaded is InvalidOperation, the same as in the time-off methods.
                    Tools.SetDataResponse(ref response, ErrorCodes.InvalidOperation, Interfaces.Server_ApproveOrRejectExpenseSheet);
                }
            }
            else
            {
                // When offline, the method returns NoInternetConnection without reading the
                // profile at all.
                Tools.SetDataResponse(ref response, ErrorCodes.NoInternetConnection, Interfaces.Server_ApproveOrRejectExpenseSheet);
            }
            return response;
        }
        #endregion
    }
}
