/*
 * Sends three kinds of write requests from the current session to the web API: time-off status or
 * comment changes, one timesheet detail record, and a push notification. Each method reads the
 * signed-in identity from the shared _context profile, builds a query string from it and the
 * caller's values, and sends it through GetData or GetDataList to the MP endpoint. If the caller
 * reports no connection, the two save methods return a no-connection error without calling the
 * network. On a missing or expired login session they call RefreshAuthToken once and send the same
 * request again. Exceptions are logged through Tools.PostError and returned as an error code
 * instead of being thrown.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static Org.BouncyCastle.Math.EC.ECCurve;
using static System.Net.Mime.MediaTypeNames;
using static Xamarin.Essentials.Permissions;
using PostResponseObject = FenteRio.Data.Models.WebApiModel.PostResponseObject;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region " Time Off "
        /// <summary>
        /// Saves a status or comment change for one or more time-off schedule entries.
        /// pScheduleSeqs is added to the query as given, so it must already be in the form the
        /// server expects and valid inside a query string.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> SaveSubmitRuleItem(string pScheduleSeqs, bool pConnected, int pStatus, string pComment, int pApprvLvl, bool isSaveCommentOnly)
        {
            // Starts from the default list response, and every failure branch below writes its
            // error code into it through Tools.SetDataResponseList.
            var toReturn = Tools.GetDefaultResponseList<PostResponseObject>();

            if (pConnected)
            {
                // These stay at zero or empty when the profile exists but has no User, and the
                // request is still sent with them.
                int iUserAccessSeq = 0;
                int iUserSeq = 0;
                string cLogin = "";

                

                // Only a missing profile stops the call here, with NoData, before any request is
                // built.
                if (_context.Profile != null)
                {
                    if (_context.Profile.User != null)
                    {
                        iUserAccessSeq = _context.Profile.User.iAccessSeq;
                        iUserSeq = _context.Profile.User.iSeq;
                        cLogin = _context.Profile.User.cLogin;
                    }
                    
                }
                else
                {
                    Tools.SetDataResponseList<PostResponseObject>(ref toReturn, ErrorCodes.NoData, Interfaces.DataAccess_ServerAccess);
                    return toReturn;
                }
                

                try
                {
                    // The comment is the only escaped value: "late & sick" becomes
                    // "late%20%26%20sick". A null comment is sent as an empty value, and the
                    // boolean is sent as "True" or "False".
                    var _queryParams = "ScheduleSeqs=" + pScheduleSeqs
                        + "&AccessSeq=" + iUserAccessSeq.ToString()
                        + "&UserSeq=" + iUserSeq.ToString()
                        + "&Status=" + pStatus.ToString()
                        + "&Comment=" + Uri.EscapeDataString(pComment ?? "")
                        + "&ApprvLvl=" + pApprvLvl.ToString()
                        + "&isSaveCommentOnly=" + isSaveCommentOnly.ToString();

                    // The retry below reuses this query string, so it repeats the same request
                    // with the refreshed token.
                    var response = await GetDataList<PostResponseObject>("TimeOff", "SaveTimeOffRequests", _queryParams, "", WebApiUri.MP, 0);

                    

                    if (response != null)
                    {
                        // Only these two session errors lead to a refresh; any other error code
                        // goes back to the caller inside the response.
                        if (response._errorCode == ErrorCodes.LoginSessionNotFound || response._errorCode == ErrorCodes.LoginSessionExpired)
                        {
                            var authToken = await RefreshAuthToken("");

                            // A refresh counts as successful only when it returns a response whose
                            // Data has a value. Otherwise the original session error is returned,
                            // so the caller still sees the login problem.
                            if (authToken != null && authToken.Data.HasValue)
                            {
                                // Retry the save again
                                response = await GetDataList<PostResponseObject>("TimeOff", "SaveTimeOffRequests", _queryParams, "", WebApiUri.MP, 0);
                            } else
                            {
                                Tools.SetDataResponseList<PostResponseObject>(ref toReturn, response._errorCode, Interfaces.DataAccess_ServerAccess);
                                return toReturn;
                            }
                        }

                        // After a retry this holds the second response, whatever it contains.
                        toReturn = response;
                    }
                    else
                    {
                        Tools.SetDataResponseList<PostResponseObject>(ref toReturn, ErrorCodes.NoDataFound, Interfaces.DataAccess_ServerAccess);

                    }

                }
                catch (Exception ex)
                {
                    // Exceptions from building the query, sending it or refreshing the token all
                    // become NoDataFound and are logged.
                    Tools.SetDataResponseList<PostResponseObject>(ref toReturn, ErrorCodes.NoDataFound, Interfaces.DataAccess_ServerAccess);
                    Tools.PostError(ex);
                }

            }
            else
            {
                // With no connection, no query is built and nothing is sent.
                Tools.SetDataResponseList<PostResponseObject>(ref toReturn, ErrorCodes.NoConnection, Interfaces.DataAccess_ServerAccess);
            }

            return toReturn;
        }

        #endregion

        #region " Timesheet "

        /// <summary>
        /// Sends one timesheet detail as the JSON request body, puts the signed-in user's or
        /// employee's identity in the query, and returns the integer the server sends back.
        /// </summary>
        public async Task<DataResponse<int>> SaveTimesheetDetail(TimesheetDetail pTimesheetDetailObject, bool pConnected)
        {
            var toReturn = Tools.GetDefaultResponse<int>();

            if (pConnected)
            {
                // Only one of UserSeq and EmployeeSeq is filled, chosen by CurrentProfileType. If
                // the profile is missing, or the matching User or Employee object is null, all
                // three ids are sent as zero.
                int iUserAccessSeq = 0;
                int iUserSeq = 0;
                int iEmployeeSeq = 0;
                string cLogin = "";

                if (_context.Profile != null)
                {
                    if (_context.Profile.User != null && _context.CurrentProfileType == ProfileType.User)
                    {
                        iUserAccessSeq = _context.Profile.User.iAccessSeq;
                        iUserSeq = _context.Profile.User.iSeq;
                        cLogin = _context.Profile.User.cLogin;
                        
                    }
                    else if (_context.Profile.Employee != null && _context.CurrentProfileType == ProfileType.Employee)
                    {
                        iUserAccessSeq = _context.Profile.Employee.iAccessSeq;
                        iEmployeeSeq = _context.Profile.Employee.iSeq;
                        cLogin = _context.Profile.Employee.cLogin;

                    }
                }

                // This runs before the try block, so a serialization exception is not caught here
                // and faults the returned task.
                var toSend = Newtonsoft.Json.JsonConvert.SerializeObject(pTimesheetDetailObject);

                try
                {
                    var _queryParams = 
                        "AccessSeq=" + iUserAccessSeq.ToString() +
                        "&UserSeq=" + iUserSeq.ToString() +
                        "&EmployeeSeq=" + iEmployeeSeq.ToString();

                    // Always use MP
                    var response = await GetData<int>("Timesheet", "SaveTimesheetDetail", _queryParams, toSend, WebApiUri.MP);

                    if (response != null)
                    {
                        // An expired or missing login session is refreshed once here and the same
                        // save request is sent once more with the new token.
                        if (response._errorCode == ErrorCodes.LoginSessionNotFound || response._errorCode == ErrorCodes.LoginSessionExpired)
                        {
                            var authToken = await RefreshAuthToken("");

                            if (authToken != null && authToken.Data.HasValue)
                            {
                                // Retry the save again
                                response = await GetData<int>("Timesheet", "SaveTimesheetDetail", _queryParams, toSend, WebApiUri.MP);
                                // A null result from the retry is reported as NoDataFound and not
                                // passed back as the response.
                                if (response == null)
                                {
                                    Tools.SetDataResponse<int>(ref toReturn, ErrorCodes.NoDataFound, Interfaces.DataAccess_ServerAccess);
                                    return toReturn;
                                }
                            } else
                            {
                                // If the refresh fails, the original session error code is
                                // returned.
                                Tools.SetDataResponse<int>(ref toReturn, response._errorCode, Interfaces.DataAccess_ServerAccess);
                                return toReturn;
                            }

                            toReturn = response;
                        }
                        else if (response._errorCode == ErrorCodes.GPSOutOfRange)
                        {
                            // Only the code and the server's error description are copied, so the
                            // caller can show the server's explanation; Data keeps its default
                            // value.
                            Tools.SetDataResponse<int>(ref toReturn, response._errorCode, Interfaces.DataAccess_ServerAccess);
                            toReturn._errorDescription = response._errorDescription;
                            return toReturn;
                        } else
                        {
                            // Any other result, success or error, is returned unchanged.
                            toReturn = response;
                        }
                        
                    }
                    else
                    {
                        Tools.SetDataResponse<int>(ref toReturn, ErrorCodes.NoDataFound, Interfaces.DataAccess_ServerAccess);

                    }

                }
                catch (Exception ex)
                {
                    // Exceptions become NoDataFound and are logged.
                    Tools.SetDataResponse<int>(ref toReturn, ErrorCodes.NoDataFound, Interfaces.DataAccess_ServerAccess);
                    Tools.PostError(ex);
                }

            }
            else
            {
                Tools.SetDataResponse<int>(ref toReturn, ErrorCodes.NoConnection, Interfaces.DataAccess_ServerAccess);
            }

            return toReturn;
        }

        #endregion

        #region " Notification"

        /// <summary>
        /// Asks the server to send a notification with the given title and message to one recipient
        /// and names the current profile as the sender. Unlike the save methods, it takes no
        /// connection flag and does not refresh the session.
        /// </summary>
        public async Task<DataResponse<int>> SendNotification(string pTitle, string pMessage, int pRecipientSeq, UserType pRecipientType)
        {
            var toReturn = Tools.GetDefaultResponse<int>();

            try
            {
                // With no profile, these stay at zero and at the enum's zero value.
                int iSenderSeq = 0;
                var iSenderType = default(UserType);

                if (_context.Profile != null)
                {
                    // Any profile type other than User is treated as Employee and reads
                    // Profile.Employee.
                    if (_context.CurrentProfileType == ProfileType.User)
                    {
                        iSenderSeq = _context.Profile.User.iSeq;
                        iSenderType = UserType.User;

                    }
                    else
                    {
                        iSenderSeq = _context.Profile.Employee.iSeq;
                        iSenderType = UserType.Employee;

                    }
                }

                // Title and message are form-encoded, so "late & sick" is sent as "late+%26+sick".
                // Sender and recipient types are sent as their numeric enum values, and the
                // notification token is added as stored.
                var _queryParams = "NotificationToken=" + _context.Registration.cNotificationToken
                    + "&Title=" + System.Net.WebUtility.UrlEncode(pTitle)
                    + "&Message=" + System.Net.WebUtility.UrlEncode(pMessage)
                    + "&SenderSeq=" + iSenderSeq.ToString()
                    + "&RecipientSeq=" + pRecipientSeq.ToString()
                    + "&SenderType=" + (int)iSenderType
                    + "&RecipientType=" + (int)pRecipientType;

                var response = await GetData<int>("Notification", "SendNotification", _queryParams, "", WebApiUri.MP);

                if (response != null)
                {
                    toReturn = response;
                }
                else
                {
                    // A null response is reported as SessionERROR, the same code used for
                    // exceptions below.
                    Tools.SetDataResponse<int>(ref toReturn, ErrorCodes.SessionERROR, Interfaces.DataAccess_ServerAccess);
                }

            }
            catch (Exception ex)
            {
                // Any exception raised while building the query or sending it ends here, is
                // reported as SessionERROR and is logged.
                Tools.SetDataResponse<int>(ref toReturn, ErrorCodes.SessionERROR, Interfaces.DataAccess_ServerAccess);
                Tools.PostError(ex);
            }

            return toReturn;
        }

        #endregion
    }
}
