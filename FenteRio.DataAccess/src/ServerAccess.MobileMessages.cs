/*
 * Fetches expense, schedule, message and mobile-access data from the web API, and obtains a login
 * token. Each of the four data methods follows the same path: it issues one GetData or GetDataList
 * request and checks the reply's error code. If that code asks for a token refresh, it calls
 * RefreshAuthToken once and, when that yields a non-null Data, sends the identical request again.
 * Null replies and thrown exceptions become API_SERVICE_CALL_FAILURE through Tools.SetDataResponse
 * or SetDataResponseList, and exceptions are also passed to Tools.PostError. GetLoginToken is
 * separate: it posts a JSON body to a registration endpoint and returns the parsed token or null,
 * with no refresh step.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Xamarin.Essentials;
using Newtonsoft.Json;
using PCLCrypto;

using FenteRio.Data;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.JobInformationModel;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.Base.ExpenseModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Enumerations;
using ExpensePeriod = FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod;


namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /// <summary>
        /// Gets the initial expense period dates from Expense/GetInitExpensePeriodDates with an
        /// empty query tail; the caller always receives a response object, with failures carried in
        /// its error code rather than thrown.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetInitExpensePeriodDates()
        {
            // The default response is the object that failure branches mark by ref; on success it
            // is replaced wholesale by the server's response.
            DataResponse<ExpensePeriod> tDataResponse = Tools.GetDefaultResponse<ExpensePeriod>();

            try
            {
                DataResponse<ExpensePeriod> tResponse = await GetData<ExpensePeriod>("Expense",
                                                    "GetInitExpensePeriodDates", "", "", WebApiUri.OPERATION_EXPENSE);

                // Some problem calling this, refresh the auth token and try again
                if (tResponse != null && (tResponse._errorCode == ErrorCodes.Invalid_Mobile_RefreshAuthToken || tResponse._errorCode == ErrorCodes.Invalid_Token_RefreshAuthToken))
                {
                    // Refresh success is judged only by a non-null Data value; the returned Guid
                    // itself is not used here.
                    DataResponse<System.Guid?> tRefreshTokenResponse = await RefreshAuthToken("");

                    if (tRefreshTokenResponse != null && tRefreshTokenResponse.Data != null)
                    {
                        // The request is sent once more; its result goes through the checks
                        // below as the first one would.
                        tResponse = await GetData<ExpensePeriod>("Expense",
                                                    "GetInitExpensePeriodDates", "", "", WebApiUri.OPERATION_EXPENSE);
                    }
                    else
                    {
                        // The error code reported is the one from the first request, not anything
                        // from the refresh call.
                        Tools.SetDataResponse<ExpensePeriod>(ref tDataResponse, tResponse._errorCode, Interfaces.VisionMobileIF);
                        return tDataResponse;
                    }
                }

                // After a retry this check sees the second reply as it is: if that reply again
                // carries a refresh error code, it is returned to the caller, because only one
                // refresh is attempted.
                if (tResponse != null)
                {
                    tDataResponse = tResponse;
                }
                else
                {
                    Tools.SetDataResponse<ExpensePeriod>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                }                
            }
            catch (Exception wEx)
            {
                // Any exception, including one from RefreshAuthToken or the retried request, ends
                // here, so the caller sees API_SERVICE_CALL_FAILURE instead of an exception.
                Tools.SetDataResponse<ExpensePeriod>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                Tools.PostError(wEx, "");
            }

            return tDataResponse;            
        }

        /// <summary>
        /// Lists lockout schedules for one clock between two dates, using the same single
        /// refresh-and-retry handling as the expense call.
        /// </summary>
        public async Task<DataResponseList<LockoutSchedule>> GetLockoutSchedules(DateTime pStartDate, DateTime pEndDate, int pClockSeq)
        {
            DataResponseList<LockoutSchedule> tDataResponse = Tools.GetDefaultResponseList<LockoutSchedule>();

            // No request is made without a clock profile in the context; the method then returns
            // Invalid_Context_Fields straight away.
            if (_context.ClockProfile != null)
            {
                try
                {
                    // Dates are sent as month/day/year, e.g. 3 July 2024 becomes 07/03/2024; the
                    // format string is applied with the invariant culture, so the separator is
                    // always "/".
                    string tTail = "StartDate=" + pStartDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "&" +
                                "EndDate=" + pEndDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "&" +
                                "ClockSeq=" + pClockSeq.ToString();

                    // The request goes to Schedule/GetSchedulesByClock, but through the
                    // OPERATION_EXPENSE base, the same one the expense call uses.
                    DataResponseList<LockoutSchedule> tResponse = await GetDataList<LockoutSchedule>("Schedule", "GetSchedulesByClock",
                                                                           tTail, "", WebApiUri.OPERATION_EXPENSE);

                    // Some problem calling this, refresh the auth token and try again
                    if (tResponse != null && (tResponse._errorCode == ErrorCodes.Invalid_Mobile_RefreshAuthToken || tResponse._errorCode == ErrorCodes.Invalid_Token_RefreshAuthToken))
                    {
                        DataResponse<System.Guid?> tRefreshTokenResponse = await RefreshAuthToken("");

                        if (tRefreshTokenResponse != null && tRefreshTokenResponse.Data != null)
                        {
                            // The request is sent once more with the same query tail.
                            tResponse = await GetDataList<LockoutSchedule>("Schedule", "GetSchedulesByClock",
                                                                           tTail, "", WebApiUri.OPERATION_EXPENSE);
                        }
                        else
                        {
                            // When the refresh fails, the first reply's error code is copied into
                            // the default list response and the method returns early.
                            Tools.SetDataResponseList<LockoutSchedule>(ref tDataResponse, tResponse._errorCode, Interfaces.VisionMobileIF);
                            return tDataResponse;
                        }
                    }

                    if (tResponse != null)
                    {
                        tDataResponse = tResponse;
                    }
                    else
                    {
                        Tools.SetDataResponseList<LockoutSchedule>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                    }
                }
                catch (Exception wEx)
                {
                    Tools.SetDataResponseList<LockoutSchedule>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                    Tools.PostError(wEx, "");
                }
            }
            else
            {
                // This branch skips the try block, so no error is posted here; only the code is
                // set.
                Tools.SetDataResponseList<LockoutSchedule>(ref tDataResponse, ErrorCodes.Invalid_Context_Fields, Interfaces.VisionMobileIF);
            }
            
            return tDataResponse;            
        }

        /// <summary>
        /// Requests a JWT login token for a registered device, returning null when the reply is
        /// empty or when any step throws, so callers must check for null.
        /// </summary>
        public async Task<JWTTokenResponse> GetLoginToken(Registration pRegistration, string pPassword, string appVersion)
        {
            JWTTokenResponse tJWTTokenResponse = null;

            try
            {
                // The request body holds the registration's user and device IDs together with the
                // given password and app version.
                string serializedRegObject = JsonConvert.SerializeObject(new GetLoginTokenPostObject()
                    { 
                        UserID = pRegistration.cRegisterUserID,
                        Password = pPassword,
                        DeviceID = pRegistration.cDeviceID,
                        AppVersion = appVersion 
                    });

                string tTail = "";

                // The address is built by _context.GetWebApiUri against the TLM_PROD_JHCM base
                // with an empty tail, and the JSON is posted through PostRegHCMJsonData.
                string tResponse = await PostRegHCMJsonData(_context.GetWebApiUri("STS/DeviceRegistration", "GetLoginToken",
                                                                tTail, WebApiUri.TLM_PROD_JHCM), serializedRegObject, "");

                // Only a non-empty reply is parsed; an empty string leaves the result null without
                // raising an error.
                if (tResponse != "")
                {
                    tJWTTokenResponse = JsonConvert.DeserializeObject<JWTTokenResponse>(tResponse);                       
                }
            }
            catch (Exception wEx)
            {
                Tools.PostError(wEx, "");
                // A failure while serializing, posting or deserializing all produce the same null
                // result, so callers cannot tell them apart.
                tJWTTokenResponse = null;
            }

            return tJWTTokenResponse;
        }

        /// <summary>
        /// T is not used in the body.
        /// </summary>
        public async Task<DataResponseList<Message>> GetMessages<T>(UserType pUserType)
        {
            // Gets the messages for the current user or employee, choosing the recipient sequence
            // from the context profile by user type.
            DataResponseList<Message> tDataResponse = Tools.GetDefaultResponseList<Message>();

            try
            {
                // The sequence stays 0 when the chosen profile member is null, so the request is
                // still sent, with RecipientSeq=0.
                int tSeq = 0;
                // Every user type other than UserType.User reads from the Employee profile.
                if (pUserType == UserType.User)
                {
                    // _context.Profile itself is dereferenced without a check; if it throws, the
                    // catch below turns that into API_SERVICE_CALL_FAILURE.
                    if (_context.Profile.User != null)
                    {
                        tSeq = _context.Profile.User.iSeq;
                    }
                }
                else
                {
                    if (_context.Profile.Employee != null)
                    {
                        tSeq = _context.Profile.Employee.iSeq;
                    }
                }

                // For example, an employee with iSeq 42 yields "RecipientSeq=42&RecipientType="
                // followed by the integer value of the enum member, not its name.
                string tTail = "RecipientSeq=" + tSeq.ToString() + "&RecipientType=" + ((int)pUserType).ToString();

                DataResponseList<Message> tResponse = await GetDataList<Message>("MobileMessage", "GetMessages",
                                                                       tTail, "", WebApiUri.OPERATION_EXPENSE);

                // Some problem calling this, refresh the auth token and try again
                if (tResponse != null && (tResponse._errorCode == ErrorCodes.Invalid_Mobile_RefreshAuthToken || tResponse._errorCode == ErrorCodes.Invalid_Token_RefreshAuthToken))
                {
                    DataResponse<System.Guid?> tRefreshTokenResponse = await RefreshAuthToken("");

                    if (tRefreshTokenResponse != null && tRefreshTokenResponse.Data != null)
                    {
                        // The request is sent once more with the same recipient sequence.
                        tResponse = await GetDataList<Message>("MobileMessage", "GetMessages",
                                                                       tTail, "", WebApiUri.OPERATION_EXPENSE);
                    }
                    else
                    {
                        // The early return keeps the first reply's error code and skips the null
                        // check below.
                        Tools.SetDataResponseList<Message>(ref tDataResponse, tResponse._errorCode, Interfaces.VisionMobileIF);
                        return tDataResponse;
                    }
                }

                if (tResponse != null)
                {
                    tDataResponse = tResponse;
                }
                else
                {
                    Tools.SetDataResponseList<Message>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                }
            }
            catch (Exception wEx)
            {
                // The error is posted after the response is marked, so the marked response is
                // returned even if posting does nothing more.
                Tools.SetDataResponseList<Message>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                Tools.PostError(wEx, "");
            }

            return tDataResponse;
        }

        /// <summary>
        /// T is not used in the body.
        /// </summary>
        public async Task<DataResponse<MobileAccess>> GetUserMobileAccess<T>()
        {
            // Gets the signed-in user's mobile access settings; the controller and action names
            // come from StringDictionary instead of literals.
            DataResponse<MobileAccess> tDataResponse = Tools.GetDefaultResponse<MobileAccess>();

            try
            {
                // No query parameters are sent, so the server must identify the user from the
                // request's authentication.
                string tTail = "";
                DataResponse<MobileAccess> tResponse = await GetData<MobileAccess>(StringDictionary.MobileAccess, StringDictionary.GetUserMobileAccess,
                                              tTail, "", WebApiUri.OPERATION_EXPENSE);

                // Some problem calling this, refresh the auth token and try again
                if (tResponse != null && (tResponse._errorCode == ErrorCodes.Invalid_Mobile_RefreshAuthToken || tResponse._errorCode == ErrorCodes.Invalid_Token_RefreshAuthToken))
                {
                    DataResponse<System.Guid?> tRefreshTokenResponse = await RefreshAuthToken("");

                    if (tRefreshTokenResponse != null && tRefreshTokenResponse.Data != null)
                    {
                        // The retry reuses the same StringDictionary names and empty tail as the
                        // first request.
                        tResponse = await GetData<MobileAccess>(StringDictionary.MobileAccess, StringDictionary.GetUserMobileAccess,
                                              tTail, "", WebApiUri.OPERATION_EXPENSE);
                    }
                    else
                    {
                        Tools.SetDataResponse<MobileAccess>(ref tDataResponse, tResponse._errorCode, Interfaces.VisionMobileIF);
                        return tDataResponse;
                    }
                }

                if (tResponse != null)
                {
                    tDataResponse = tResponse;
                }
                else
                {
                    // A null reply with no exception is reported with the same code as a thrown
                    // exception, but no error is posted for it.
                    Tools.SetDataResponse<MobileAccess>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                }
            }
            catch (Exception wEx)
            {
                Tools.SetDataResponse<MobileAccess>(ref tDataResponse, ErrorCodes.API_SERVICE_CALL_FAILURE, Interfaces.VisionMobileIF);
                Tools.PostError(wEx, "");
            }

            // The value returned is either the server's own response, possibly still holding a
            // refresh error after the retry, or the default response marked with an error code.
            return tDataResponse;
        }
    }
}
