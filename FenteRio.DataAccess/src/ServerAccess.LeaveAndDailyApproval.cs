/*
 * Sends leave, timesheet-approval, expense and dependent requests to two web APIs and wraps each
 * outcome in a DataResponse or DataResponseList. The leave and dependent methods post JSON through
 * PostHCMJsonData to HCM API URIs from _context.GetWebApiUri, treat an empty reply as failure and
 * deserialize anything else. The timesheet and expense methods first check the caller's
 * connectivity flag, then call GetDataList or GetData against the Nova API. On an expired or
 * invalid access token they call RefreshAuthToken and resend once. Each method catches exceptions
 * from its web call and reports them as an error code.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using System;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using PostResponseObject = FenteRio.Data.Models.WebApiModel.PostResponseObject;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Calculates the leave request.
        /// </summary>
        /// <returns>The leave request.</returns>
        /// <param name="pLeaveRequest">P leave request.</param>
        public async Task<DataResponse<LeaveRequestHR>> CalculateLeaveRequest(LeaveRequestHR pLeaveRequest)
        {
            // Starts from the default response; both failure paths overwrite it with
            // CantSaveLeaveRequest and the iLeaveRequestHR interface.
            var data = Tools.GetDefaultResponse<LeaveRequestHR>();

            try
            {
                // The calculation is selected by the submitAction query value on the LeaveRequest
                // endpoint, and the whole request object goes as the JSON body.
                string path = "submitAction=Calculate";
                string postJson = Newtonsoft.Json.JsonConvert.SerializeObject(pLeaveRequest);
                var hrsObject = await PostHCMJsonData(_context.GetWebApiUri("Leave", "LeaveRequest", path, WebApiUri.HCMApi), postJson, "");

                // Only an empty string counts as failure here; any other reply is deserialized, so
                // a malformed body throws and ends in the catch block.
                if (hrsObject != "")
                {
                    var results = JsonConvert.DeserializeObject<LeaveRequestHR>(hrsObject);
                    // On success the server's LeaveRequestHR replaces the data, and the interface
                    // is marked iCRUDKeyActivity rather than the iLeaveRequestHR used on failure.
                    data.Data = results;
                    data._errorCode = ErrorCodes.Success;
                    data._interfaceID = Interfaces.iCRUDKeyActivity;

                }
                else
                {
                    Tools.SetDataResponse<LeaveRequestHR>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                }


            }
            catch (Exception er)
            {
                // Exceptions from serialization, the post or deserialization all end here; the
                // response is set to CantSaveLeaveRequest before the error is passed to
                // Tools.PostError.
                Tools.SetDataResponse<LeaveRequestHR>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                Tools.PostError(er, "");
            }

            return data;
        }

        /// <summary>
        /// Cancels the leave request.
        /// </summary>
        /// <returns>The leave request.</returns>
        /// <param name="pLeaveToken">P leave token.</param>
        public async Task<DataResponse<bool>> CancelLeaveRequest(string pLeaveToken)
        {
            var data = Tools.GetDefaultResponse<bool>();

            try
            {
                // The token travels twice: in the query string as given, and as the JSON body,
                // where SerializeObject turns a plain string into a quoted JSON string, so abc
                // becomes "abc".
                string path = "leaveToken=" + pLeaveToken;
                string postJson = Newtonsoft.Json.JsonConvert.SerializeObject(pLeaveToken);
                var Submitted = await PostHCMJsonData(_context.GetWebApiUri("Leave", "CancelLeaveRequest", path, WebApiUri.HCMApi), postJson, "");

                if (Submitted != "")
                {
                    // The reply must be a JSON boolean such as true; anything else throws and is
                    // reported by the catch block as CantSaveLeaveRequest.
                    var results = JsonConvert.DeserializeObject<bool>(Submitted);
                    data.Data = results;
                    data._errorCode = ErrorCodes.Success;
                    data._interfaceID = Interfaces.iCRUDKeyActivity;

                }
                else
                {
                    Tools.SetDataResponse<bool>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                }


            }
            catch (Exception er)
            {
                Tools.SetDataResponse<bool>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                Tools.PostError(er, "");
            }

            return data;
        }

        /// <summary>
        /// Approves timesheet entries on the Nova API for the current profile, passing the seq
        /// lists and comment as query values. Failure shows in the returned error code:
        /// NeedInternetAccess when pConnected is false, WebApiCouldNotRetrieveData when there is no
        /// profile, and CantSaveLeaveRequest when the call returns null or throws.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> DailyApproveSubmitTimesheets(string pTimesheetSeqs, string pTimeSeqs
            ,bool pConnected, string pApproveComment, string MultiTimesheetSeqs)
        {
            var data = Tools.GetDefaultResponseList<PostResponseObject>();

            if (pConnected)
            {
                // These defaults are sent when the profile has neither a matching User nor a
                // matching Employee: the request still goes out with zero seqs, an empty username
                // and IsUser=False.
                int iAccessSeq = 0;
                int userSeq = 0;
                string username = "";
                bool isUser = false;

                if (_context.Profile != null)
                {

                    // The identity comes from the profile part that matches CurrentProfileType; a
                    // User sends its login as Username, while an Employee sends an empty one and
                    // IsUser false.
                    if (_context.Profile.User != null && _context.CurrentProfileType == ProfileType.User)
                    {

                        iAccessSeq = _context.Profile.User.iAccessSeq;
                        userSeq = _context.Profile.User.iSeq;
                        username = _context.Profile.User.cLogin;
                        isUser = true;
                    }
                    else if (_context.Profile.Employee != null && _context.CurrentProfileType == ProfileType.Employee)
                    {

                        iAccessSeq = _context.Profile.Employee.iAccessSeq;
                        userSeq = _context.Profile.Employee.iSeq;
                        username = "";
                        isUser = false;
                    }

                    try
                    {
                        // Values are joined into the query as passed, and the bool prints as True
                        // or False; for example, timesheet seq 5, time seqs 7,8 and a User with
                        // access seq 2 and seq 9 give
                        // TimesheetSeq=5&TimeSeqs=7,8&AccessSeq=2&Seq=9, then the login,
                        // IsUser=True, the comment and MultiTimesheetSeqs.
                        var parameters = "TimesheetSeq=" + pTimesheetSeqs + "&TimeSeqs=" + pTimeSeqs + "&AccessSeq=" + iAccessSeq + "&Seq=" + userSeq + "&Username=" + username + "&IsUser=" + isUser
                            + "&ApproveComment=" + pApproveComment
                            + "&MultiTimesheetSeqs=" + MultiTimesheetSeqs;
                        var list = await GetDataList<PostResponseObject>("Timesheet", "DailyApproveSubmitTimesheets", parameters, "", WebApiUri.NovaApi);

                        if (list != null)
                        {
                            // Automatically resend access token if the access token has expired
                            if (list._errorCode == ErrorCodes.AccessTokenExpired || list._errorCode == ErrorCodes.AccessTokenInvalid)
                            {
                                // Only a response with a non-null token counts as a successful
                                // refresh.
                                DataResponse<Guid?> response = await RefreshAuthToken("");

                                if (response != null && response.Data != null)
                                {
                                    // The retry sends the same parameters once more and replaces
                                    // list with its result, passed on as is. It happens only after
                                    // a refresh that returned a non-null token.
                                    list = await GetDataList<PostResponseObject>("Timesheet", "DailyApproveSubmitTimesheets", parameters, "", WebApiUri.NovaApi);
                                    // A null result from the retry is handled like a null first
                                    // call, returning CantSaveLeaveRequest at once.
                                    if (list == null)
                                    {
                                        Tools.SetDataResponseList<PostResponseObject>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                                        return data;
                                    }
                                }
                                else
                                {
                                    // When the refresh fails, the caller gets the original
                                    // AccessTokenExpired or AccessTokenInvalid code, not
                                    // CantSaveLeaveRequest.
                                    Tools.SetDataResponseList<PostResponseObject>(ref data, list._errorCode, Interfaces.iLeaveRequestHR);
                                    return data;
                                }
                            }

                            // A non-null list replaces the default response whole, keeping the
                            // error code, interface and items it carries, including a token error
                            // that remains after the one retry.
                            data = list;
                        }
                        else
                        {
                            Tools.SetDataResponseList<PostResponseObject>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                        }

                    }
                    catch (Exception er)
                    {
                        Tools.SetDataResponseList<PostResponseObject>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                        Tools.PostError(er, "");
                    }

                }
                else
                {
                    // Reached when _context.Profile is null; no request is sent.
                    Tools.SetDataResponseList<PostResponseObject>(ref data, ErrorCodes.WebApiCouldNotRetrieveData, Interfaces.iLeaveRequestHR);
                }

            }
            else
            {
                Tools.SetDataResponseList<PostResponseObject>(ref data, ErrorCodes.NeedInternetAccess, Interfaces.iLeaveRequestHR);
            }

            return data;
        }

        /// <summary>
        /// Deletes the expense detail.
        /// </summary>
        /// <returns>The expense detail.</returns>
        /// <param name="pExpenseSeqs">P expense seqs.</param>
        /// <param name="pConnected">If set to <c>true</c> p connected.</param>
        public async Task<DataResponse<int>> DeleteExpenseDetail(string pExpenseSeqs, bool pConnected)
        {
            // Uses the same connectivity check, token refresh and single retry as
            // DailyApproveSubmitTimesheets, but calls GetData for a single int result and sends no
            // profile fields.
            var data = Tools.GetDefaultResponse<int>();

            if (pConnected)
            {

                try
                {
                    // pExpenseSeqs goes into the query as one value, exactly as passed.
                    var Parameters = "ExpenseSeqs=" + pExpenseSeqs;
                    var list = await GetData<int>("Expense", "DeleteExpenseDetail", Parameters, "",WebApiUri.NovaApi);

                    if (list != null)
                    {
                        // Automatically resend access token if the access token has expired
                        if (list._errorCode == ErrorCodes.AccessTokenExpired || list._errorCode == ErrorCodes.AccessTokenInvalid)
                        {
                            DataResponse<Guid?> response = await RefreshAuthToken("");

                            if (response != null && response.Data != null)
                            {
                                // Same refresh-and-retry rule as for timesheets: one resend only
                                // follows a successful token refresh.
                                list = await GetData<int>("Expense", "DeleteExpenseDetail", Parameters, "",WebApiUri.NovaApi);
                                if (list == null)
                                {
                                    Tools.SetDataResponse<int>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                                    return data;
                                }
                            }
                            else
                            {
                                Tools.SetDataResponse<int>(ref data, list._errorCode, Interfaces.iLeaveRequestHR);
                                return data;
                            }

                        }

                        data = list;
                    }
                    else
                    {
                        Tools.SetDataResponse<int>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                    }

                }
                catch (Exception)
                {
                    // Unlike the other catch blocks here, this one does not call Tools.PostError,
                    // so the exception shows only as CantSaveLeaveRequest.
                    Tools.SetDataResponse<int>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                }

            }
            else
            {
                Tools.SetDataResponse<int>(ref data, ErrorCodes.NeedInternetAccess, Interfaces.iLeaveRequestHR);
            }

            return data;
        }

        /// <summary>
        /// Deletes the dependent.
        /// </summary>
        /// <returns>The dependent.</returns>
        /// <param name="pIDToken">P identifier token.</param>
        public async Task<DataResponse<bool>> DeleteDependent(string pIDToken)
        {
            // Works like CancelLeaveRequest against the Dependents Delete endpoint: the token goes
            // in the query and as a JSON string body, an empty reply means failure, and any other
            // reply must parse as a boolean.
            var data = Tools.GetDefaultResponse<bool>();

            try
            {
                var path = "idToken=" + pIDToken;
                string postJson = JsonConvert.SerializeObject(pIDToken);
                var Submitted = await PostHCMJsonData(_context.GetWebApiUri("Dependents", "Delete", path, WebApiUri.HCMApi), postJson, "");

                if (Submitted != "")
                {
                    var results = JsonConvert.DeserializeObject<bool>(Submitted);
                    data.Data = results;
                    data._errorCode = ErrorCodes.Success;
                    // Success reports iCRUDKeyActivity, while both failure paths report
                    // iLeaveRequestHR with CantSaveLeaveRequest, the same codes the leave methods
                    // use.
                    data._interfaceID = Interfaces.iCRUDKeyActivity;

                }
                else
                {
                    Tools.SetDataResponse<bool>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                }

            }
            catch (Exception er)
            {
                Tools.SetDataResponse<bool>(ref data, ErrorCodes.CantSaveLeaveRequest, Interfaces.iLeaveRequestHR);
                Tools.PostError(er, "");
            }

            return data;
        }
    }
}
