/*
 * Sends time-off undo, open-shift pickup, timesheet submit and device unregister requests to the
 * server, and wraps each result in a DataResponse or DataResponseList. The first three methods
 * read the signed-in user or employee from _context.Profile, build a query string, and call the
 * shared GetData or GetDataList helpers. When the reply carries TokenExpired or
 * UserTokenNotAssigned, they call RefreshAuthToken and send the same request one more time. The
 * unregister methods take their identifiers from _context.Registration and send a JSON body. The
 * HCM variant posts through PostRegHCMJsonData and turns the reply's success flag into an error
 * code. Failures become error codes set through Tools, and exceptions are posted with
 * Tools.PostError instead of being rethrown.
 */
using System;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Security;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenteRio.Data;

using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.ScheduleModel;
using FenteRio.Data.Models.Base.TeamModel;
using FenteRio.Data.Models.WebApiModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region TimeOff: Undo
        /// <summary>
        /// Undoes time-off requests for the given schedule sequences at the given status and
        /// approval level. pScheduleSeqs goes into the query exactly as passed. When pConnected is
        /// false, the method returns OfflineBasedCall without any network call.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> UndoMultiLevelTimeOffRequests(string pScheduleSeqs, bool pConnected, int pStatus, int pApprvLvl)
        {
            // fRes starts as the Tools default list response. Each later path either replaces it
            // with the server response or overwrites its error code.
            DataResponseList<PostResponseObject> fRes = Tools.GetDefaultResponseList<PostResponseObject>();

            if (pConnected)
            {
                // These stay 0 only until the profile checks below. On every path that reaches the
                // request, they hold the signed-in user's values.
                int fAccSeq = 0;
                int fEmpSeq = 0;

                // A missing profile and a profile without a User both return ProfileNotAvailable
                // before any request is built.
                if (_context.Profile != null)
                {
                    if (_context.Profile.User != null)
                    {
                        // Here the sequences come from Profile.User, while the pickup and
                        // timesheet calls read Profile.Employee.
                        fAccSeq = _context.Profile.User.iAccessSeq;
                        fEmpSeq = _context.Profile.User.iSeq;
                    }
                    else
                    {
                        Tools.SetDataResponseList<PostResponseObject>(ref fRes, ErrorCodes.ProfileNotAvailable, Interfaces.IAPIAccess);
                        return fRes;
                    }
                }
                else
                {
                    Tools.SetDataResponseList<PostResponseObject>(ref fRes, ErrorCodes.ProfileNotAvailable, Interfaces.IAPIAccess);
                    return fRes;
                }

                try
                {
                    // Example: pScheduleSeqs "12", access 4, user 9, status 2 and level 1 give
                    // "ScheduleSeqs=12&AccessSeq=4&UserSeq=9&Status=2&ApprvLvl=1".
                    string fParameters = "ScheduleSeqs=" + pScheduleSeqs +
                                            "&AccessSeq=" + fAccSeq.ToString() +
                                            "&UserSeq=" + fEmpSeq.ToString() +
                                            "&Status=" + pStatus.ToString() +
                                            "&ApprvLvl=" + pApprvLvl.ToString()
                                            ;

                    // "TimeOff" and the action name pick the endpoint under the WebApiUri.Api
                    // base. The empty body and the trailing 0 are passed straight to GetDataList.
                    DataResponseList<PostResponseObject> fStatusRes = await GetDataList<PostResponseObject>("TimeOff", "UndoMultiLevelTimeOffRequests", fParameters, "", WebApiUri.Api, 0);
                    if (fStatusRes != null)
                    {
                        // Only these two codes start a token refresh. Any other code, success
                        // included, is handed back unchanged.
                        if ((fStatusRes._errorCode == ErrorCodes.TokenExpired) || (fStatusRes._errorCode == ErrorCodes.UserTokenNotAssigned))
                        {
                            // A refresh counts as successful only when both the response and its
                            // Guid data are non-null.
                            DataResponse<Guid?> fTokenRes = await RefreshAuthToken("");
                            if ((fTokenRes != null) && (fTokenRes.Data != null))
                            {
                                // The same request is sent once more with the refreshed token,
                                // and its result is passed on as is.
                                fStatusRes = await GetDataList<PostResponseObject>("TimeOff", "UndoMultiLevelTimeOffRequests", fParameters, "", WebApiUri.Api, 0);
                                if (fStatusRes != null)
                                    fRes = fStatusRes;
                                else
                                    Tools.SetDataResponseList<PostResponseObject>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                            }
                            else
                            {
                                // When the refresh fails, the caller sees the original token error
                                // code, not the refresh's own result, so an authentication problem
                                // stays apart from missing data.
                                Tools.SetDataResponseList<PostResponseObject>(ref fRes, fStatusRes._errorCode, Interfaces.IAPIAccess);
                            }
                        }
                        else
                        {
                            fRes = fStatusRes;
                        }
                    }
                    else
                    {
                        // A null response from the helper becomes DataNotAvailable.
                        Tools.SetDataResponseList<PostResponseObject>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                    }
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponseList<PostResponseObject>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                    // Any exception, including one from the token refresh or the retry, ends as
                    // DataNotAvailable after being posted.
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                Tools.SetDataResponseList<PostResponseObject>(ref fRes, ErrorCodes.OfflineBasedCall, Interfaces.IAPIAccess);
            }

            return fRes;
        }
        #endregion

        #region Schedule: SubmitOpenSchedulePickupRequest
        /// <summary>
        /// Asks the server to give the open schedule to the signed-in employee. It takes no
        /// connected flag, so the call is always tried once the profile is present.
        /// </summary>
        public async Task<DataResponse<int>> SubmitOpenSchedulePickupRequest(int OpenScheduleSeq)
        {
            DataResponse<int> fRes = Tools.GetDefaultResponse<int>();

            int fAcc_Seq = 0;

            if (_context.Profile != null && _context.Profile.Employee != null)
            {
                // The value sent as EmployeeSeq is Employee.iSeq, whatever the local variable is
                // named.
                fAcc_Seq = _context.Profile.Employee.iSeq;
            }
            else
            {
                Tools.SetDataResponse<int>(ref fRes, ErrorCodes.ProfileNotAvailable, Interfaces.IAPIAccess);
                return fRes;
            }

            try
            {
                // Example: OpenScheduleSeq 57 and employee 9 give
                // "OpenScheduleSeq=57&EmployeeSeq=9".
                string fParameters = "OpenScheduleSeq=" + OpenScheduleSeq.ToString() + "&EmployeeSeq=" + fAcc_Seq.ToString();

                DataResponse<int> fStatusRes = await GetData<int>("Schedule", "SubmitOpenSchedulePickupRequest", fParameters, "", WebApiUri.Api);
                if (fStatusRes != null)
                {
                    // The refresh follows the same rules as the undo call. A failed refresh
                    // returns the original token error code.
                    if ((fStatusRes._errorCode == ErrorCodes.TokenExpired) || (fStatusRes._errorCode == ErrorCodes.UserTokenNotAssigned))
                    {
                        DataResponse<Guid?> fTokenRes = await RefreshAuthToken("");
                        if ((fTokenRes != null) && (fTokenRes.Data != null))
                        {
                            // Sent once more after a successful refresh, the same pattern as the
                            // undo call.
                            fStatusRes = await GetData<int>("Schedule", "SubmitOpenSchedulePickupRequest", fParameters, "", WebApiUri.Api);
                            if (fStatusRes != null)
                                fRes = fStatusRes;
                            else
                                Tools.SetDataResponse<int>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                        }
                        else
                        {
                            Tools.SetDataResponse<int>(ref fRes, fStatusRes._errorCode, Interfaces.IAPIAccess);
                        }
                    }
                    else
                    {
                        fRes = fStatusRes;
                    }
                }
                else
                {
                    // A null first response becomes DataNotAvailable, with no refresh attempted.
                    Tools.SetDataResponse<int>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                }
            }
            catch (Exception ex)
            {
                // The code is set before the exception is posted, so fRes carries DataNotAvailable
                // even if posting the error throws.
                Tools.SetDataResponse<int>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                Tools.PostError(ex, "");
            }

            return fRes;
        }
        #endregion

        #region Timesheet: SubmitTimesheet
        /// <summary>
        /// Submits a timesheet with the user's comment and returns the server's int result.
        /// pTimesheetSeq and the login go into the query as given; only the comment is escaped.
        /// </summary>
        public async Task<DataResponse<int>> SubmitTimesheet(string pTimesheetSeq, bool pConnected, string pSubmitComment)
        {
            DataResponse<int> fRes = Tools.GetDefaultResponse<int>();

            if (pConnected)
            {
                int fAcc_Seq = 0;
                int fEmpSeq = 0;
                string fEmpLogin = "";

                // The access sequence, employee sequence and login all come from Profile.Employee.
                // If it is missing, the method returns ProfileNotAvailable before any request.
                if (_context.Profile != null && _context.Profile.Employee != null)
                {
                    fAcc_Seq = _context.Profile.Employee.iAccessSeq;
                    fEmpSeq = _context.Profile.Employee.iSeq;
                    fEmpLogin = _context.Profile.Employee.cLogin;
                }
                else
                {
                    Tools.SetDataResponse<int>(ref fRes, ErrorCodes.ProfileNotAvailable, Interfaces.IAPIAccess);
                    return fRes;
                }

                try
                {
                    // The comment text is user-entered and is URL encoded, so characters such as
                    // '&', '#' or '+' reach the server as part of the comment.
                    string fParameters = "TimesheetSeq=" + pTimesheetSeq +
                                           "&AccessSeq=" + fAcc_Seq.ToString() +
                                           "&EmployeeSeq=" + fEmpSeq.ToString() +
                                           "&EmployeeID=" + fEmpLogin +
                                           "&SubmitComment=" + Uri.EscapeDataString(pSubmitComment ?? "")
                                           ;

                    // Example: a comment "Done & ok" makes the query end in
                    // "&SubmitComment=Done%20%26%20ok". A null comment sends an empty value.
                    DataResponse<int> fStatusRes = await GetData<int>("Timesheet", "SubmitTimesheet", fParameters, "", WebApiUri.Api);
                    if (fStatusRes != null)
                    {
                        if ((fStatusRes._errorCode == ErrorCodes.TokenExpired) || (fStatusRes._errorCode == ErrorCodes.UserTokenNotAssigned))
                        {
                            DataResponse<Guid?> fTokenRes = await RefreshAuthToken("");
                            if ((fTokenRes != null) && (fTokenRes.Data != null))
                            {
                                // The same request is sent once more after the refresh.
                                fStatusRes = await GetData<int>("Timesheet", "SubmitTimesheet", fParameters, "", WebApiUri.Api);
                                if (fStatusRes != null)
                                    fRes = fStatusRes;
                                else
                                    Tools.SetDataResponse<int>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                            }
                            else
                            {
                                // If the refresh fails, the first response's token error code is
                                // returned.
                                Tools.SetDataResponse<int>(ref fRes, fStatusRes._errorCode, Interfaces.IAPIAccess);
                            }
                        }
                        else
                        {
                            fRes = fStatusRes;
                        }
                    }
                    else
                    {
                        Tools.SetDataResponse<int>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                    }
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponse<int>(ref fRes, ErrorCodes.DataNotAvailable, Interfaces.IAPIAccess);
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                // The offline case returns before the profile is read, so no profile is needed
                // when disconnected.
                Tools.SetDataResponse<int>(ref fRes, ErrorCodes.OfflineBasedCall, Interfaces.IAPIAccess);
            }

            return fRes;
        }
        #endregion

        #region Registration: UnRegisterDevice
        /// <summary>
        /// Unregisters this device. The password goes in a JSON body, and the client and device IDs
        /// go in the query. There is no token refresh or null check here, so whatever GetData
        /// returns goes straight to the caller.
        /// </summary>
        public async Task<DataResponse<string>> UnRegisterDevice(string pPassword)
        {
            try
            {
                int fUserType = 0;
                // An nAppType of 1 sends user type 3. Every other value sends 0.
                if (_context.Registration.nAppType == 1)
                {
                    fUserType = 3;
                }

                string fBody = JsonConvert.SerializeObject(new RegistrationPostObject()
                {
                    UserType = fUserType,
                    UserID = _context.Registration.cRegisterUserID,
                    Password = pPassword
                });
                // The client and device IDs are added to the query without escaping.
                string fParameters = "ClientID=" + _context.Registration.cClientID + "&DeviceID=" + _context.Registration.cDeviceID;

                // This goes to the WebApiUri.Registration base, not the Api base used by the
                // submit calls.
                return await GetData<string>("DeviceRegistration", "UnRegisterDevice", fParameters, fBody, WebApiUri.Registration);
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null Registration, gives the caller the
                // Tools default response instead of an exception.
                Tools.PostError(ex, "");
                return Tools.GetDefaultResponse<string>();
            }
        }
        #endregion

        #region Registration: UnRegisterDeviceLogin
        /// <summary>
        /// Builds the same body and query as UnRegisterDevice but calls the "UnRegisterDeviceLogin"
        /// action. The two methods differ only in that name, so a change to the body or parameters
        /// belongs in both.
        /// </summary>
        public async Task<DataResponse<string>> UnRegisterDeviceLogin(string pPassword)
        {
            try
            {
                int fUserType = 0;
                if (_context.Registration.nAppType == 1)
                {
                    fUserType = 3;
                }

                string fBody = JsonConvert.SerializeObject(new RegistrationPostObject()
                {
                    UserType = fUserType,
                    UserID = _context.Registration.cRegisterUserID,
                    Password = pPassword
                });
                string fParameters = "ClientID=" + _context.Registration.cClientID + "&DeviceID=" + _context.Registration.cDeviceID;

                return await GetData<string>("DeviceRegistration", "UnRegisterDeviceLogin", fParameters, fBody, WebApiUri.Registration);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                return Tools.GetDefaultResponse<string>();
            }
        }
        #endregion

        #region Registration: UnRegisterHCMDevice
        /// <summary>
        /// Unregisters a device from the HCM service by posting its id as JSON to the
        /// STS/DeviceRegistration Unregister endpoint on the HCM base.
        /// </summary>
        public async Task<DataResponse<string>> UnRegisterHCMDevice(string pDeviceId)
        {
            try
            {
                string fBody = JsonConvert.SerializeObject(new UnRegisterHCMDevicePostObject()
                {
                    DeviceId = pDeviceId
                });

                // GetWebApiUri builds the address with empty parameters. PostRegHCMJsonData
                // returns the raw reply text, which is parsed below.
                string fResult = await PostRegHCMJsonData(_context.GetWebApiUri("STS/DeviceRegistration", "Unregister", "", WebApiUri.HCM), fBody, "");

                DataResponse<string> fRes = Tools.GetDefaultResponse<string>();
                // An empty reply leaves fRes as the default response; no error code is set here.
                if (fResult != "")
                {
                    // Only the success field of the reply is read. fRes carries no data, just
                    // Success or UnRegisterFailed.
                    if (JsonConvert.DeserializeObject<HCMDataResponse>(fResult).success)
                    {
                        fRes._errorCode = ErrorCodes.Success;
                    }
                    else
                    {
                        fRes._errorCode = ErrorCodes.UnRegisterFailed;
                    }
                }

                return fRes;
            }
            catch (Exception ex)
            {
                // A reply that is not valid JSON throws during deserialization and also ends here
                // with the default response.
                Tools.PostError(ex, "");
                return Tools.GetDefaultResponse<string>();
            }
        }
        #endregion
    }
}
