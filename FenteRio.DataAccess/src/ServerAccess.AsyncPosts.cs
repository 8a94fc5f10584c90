/*
 * Sends create and update requests to web endpoints and wraps each outcome in a DataResponse
 * result. The data covered is feed posts, leave requests, emergency contacts, payroll account
 * options, login verification, user registration and team time-off decisions. Most methods
 * serialize their argument with Json.NET and build an address through _context.GetWebApiUri. They
 * send it with PostHCMJsonData, PutHCMRequest or PostHCMJsonDataQuery, then deserialize the reply
 * into the response's data. Every method catches exceptions, marks the response failed and passes
 * the exception to Tools.PostError, so callers get a response object instead of a thrown error.
 * The only shared state is _context, which supplies addresses, tokens and user identifiers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.SignUpModel;
using FenteRio.Data.Models.EmergencyContactModel;
using FenteRio.Data.Models.PersonalInformationModel;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /// <summary>
        /// An Id of 0 marks a new post, which is POSTed to feed/Posts; the server's returned copy
        /// becomes Data. Any other Id is PUT to feed/Posts/{Id}.
        /// </summary>
        public async Task<DataResponse<FeedPost>> SaveFeedPostAsync(FeedPost pPostObj)
        {
            DataResponse<FeedPost> _response = Tools.GetDefaultResponse<FeedPost>();

            try
            {
                string requestData = JsonConvert.SerializeObject(pPostObj);

                if (pPostObj.Id == 0)
                {
                    // The gateway token is used when it is non-null; the JWT is sent only when the
                    // gateway token is null, so an empty gateway token is still sent as is.
                    string responseData = await PostHCMJsonData(_context.GetWebApiUri("feed", "Posts", "", WebApiUri.PortalApi), requestData, _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken);

                    if (responseData != "")
                    {
                        FeedPost postObj = JsonConvert.DeserializeObject<FeedPost>(responseData);
                        _response.Data = postObj;
                        // Success is tagged with MoNovaGateway as the interface, while the failure
                        // paths in this method tag PortalApi.
                        _response._errorCode = ErrorCodes.Success;
                        _response._interfaceID = Interfaces.MoNovaGateway;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                    }
                }
                else
                {
                    // The Id is appended to the action segment, so a post with Id 42 targets
                    // "Posts/42".
                    var response = await PutHCMRequest(_context.GetWebApiUri("feed", "Posts" + string.Format("/{0}", pPostObj.Id), "", WebApiUri.PortalApi), requestData, _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken);

                    if (response.IsSuccessStatusCode)
                    {
                        // The PUT reply body is never read, so on a success status Data is the
                        // caller's own object, not a copy from the server.
                        _response.Data = pPostObj;
                        _response._errorCode = ErrorCodes.Success;
                        _response._interfaceID = Interfaces.MoNovaGateway;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);

                Tools.PostError(ex);
            }

            return _response;
        }

        /// <summary>
        /// Posts the leave request as JSON with submitAction=RequestTimeOff in the query and an
        /// empty token argument. Empty replies, replies carrying an ErrorMessage and exceptions all
        /// map to LeaveRequestSubmissionFailed.
        /// </summary>
        public async Task<DataResponse<LeaveRequestHR>> SubmitLeaveRequestAsync(LeaveRequestHR pLeaveRequest)
        {
            DataResponse<LeaveRequestHR> _response = Tools.GetDefaultResponse<LeaveRequestHR>();

            try
            {
                var submitAction = "submitAction=RequestTimeOff";
                string requestData = JsonConvert.SerializeObject(pLeaveRequest);
                string responseData = await PostHCMJsonData(_context.GetWebApiUri("Leave", "LeaveRequest", submitAction, WebApiUri.Google), requestData, "");

                if (responseData != "")
                {
                    LeaveRequestHR leaveRequestResponse = JsonConvert.DeserializeObject<LeaveRequestHR>(responseData);

                    // A reply can deserialize cleanly yet still report a failure through
                    // ErrorMessage; only a null or empty message counts as success.
                    if (string.IsNullOrEmpty(leaveRequestResponse.ErrorMessage))
                    {
                        _response.Data = leaveRequestResponse;
                        _response._errorCode = ErrorCodes.Success;
                        _response._interfaceID = Interfaces.MoNovaGateway;
                    }
                    else
                    {
                        // On a reported failure the parsed reply is still kept as Data, so its
                        // ErrorMessage stays available to the caller alongside the failure code.
                        _response.Data = leaveRequestResponse;
                        Tools.SetDataResponse(ref _response, ErrorCodes.LeaveRequestSubmissionFailed, Interfaces.PortalApi);
                    }
                }
                else
                {
                    Tools.SetDataResponse(ref _response, ErrorCodes.LeaveRequestSubmissionFailed, Interfaces.PortalApi);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref _response, ErrorCodes.LeaveRequestSubmissionFailed, Interfaces.PortalApi);
                Tools.PostError(ex);
            }

            return _response;
        }

        /// <summary>
        /// Posts a single contact but reads the reply as an EmergencyContactListDto. An empty reply
        /// gives PostError.
        /// </summary>
        private async Task<DataResponse<EmergencyContactListDto>> SaveEmergencyContactAsync(EmergencyContact emergencyContact)
        {
            DataResponse<EmergencyContactListDto> _response =
                Tools.GetDefaultResponse<EmergencyContactListDto>();

            try
            {
                string requestData = JsonConvert.SerializeObject(emergencyContact);
                string responseData = await PostHCMJsonData(_context.GetWebApiUri("EmergencyContact", "SaveMyEmergencyContact", "", WebApiUri.Google), requestData, "");

                if (responseData != "")
                {
                    EmergencyContactListDto emergencyContactDto = JsonConvert.DeserializeObject<EmergencyContactListDto>(responseData);
                    _response.Data = emergencyContactDto;
                    _response._errorCode = ErrorCodes.Success;
                    _response._interfaceID = Interfaces.MoNovaGateway;
                }
                else
                {
                    Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);

                Tools.PostError(ex);
            }

            return _response;
        }

        public async Task<DataResponse<string>> SavePayrollAccountOptionAsync(PayrollAccountOptions payrollAccountOptions)
        {
            DataResponse<string> _response = Tools.GetDefaultResponse<string>();

            try
            {
                string requestData = JsonConvert.SerializeObject(payrollAccountOptions);
                // An empty reply is reported as PostError.
                string responseData = await PostHCMJsonData(_context.GetWebApiUri("payroll_paystub/client/payroll", "accountOptions", "", WebApiUri.Promo), requestData, "");

                // Returning early here keeps an empty body away from the deserializer below.
                if (responseData == "")
                {
                    Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                    return _response;
                }

                // The body is parsed as a JSON string value, so it must be quoted, for example
                // "\"12345\"". A bare unquoted body makes Json.NET throw, and the catch turns that
                // into PostError.
                string account = JsonConvert.DeserializeObject<string>(responseData);
                _response.Data = account;
                _response._errorCode = ErrorCodes.Success;
                _response._interfaceID = Interfaces.MoNovaGateway;

            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);

                Tools.PostError(ex);
            }

            return _response;
        }


		#region PersonalInformation

		#endregion

		/// <summary>
		/// The client ID travels in the query and the verification info travels as the JSON body.
		/// </summary>
		public async Task<DataResponse<SignUpVerifyResponse>> VerifyLoginAsync(string clientID, LoginVerificationInfo pPostObj)
        {
            DataResponse<SignUpVerifyResponse> _response = Tools.GetDefaultResponse<SignUpVerifyResponse>();

            try
            {
                // For clientID "A1" the query part becomes "c=A1".
                var cid = "c=" + clientID;
                string requestData = JsonConvert.SerializeObject(pPostObj);
                string responseData = await PostHCMJsonData(_context.GetWebApiUri("STS/LoginVerification", "VerifyLogin", cid, WebApiUri.Google), requestData, "");

                if (responseData != "")
                {
                    SignUpVerifyResponse logInResponse = JsonConvert.DeserializeObject<SignUpVerifyResponse>(responseData);
                    _response.Data = logInResponse;
                    _response._errorCode = ErrorCodes.Success;
                    _response._interfaceID = Interfaces.MoNovaGateway;
                }
                else
                {
                    Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                Tools.PostError(ex);
            }

            return _response;
        }

        /// <summary>
        /// Follows the same flow as VerifyLoginAsync but targets the RegisterUser action. The reply
        /// is read into the same SignUpVerifyResponse shape.
        /// </summary>
        public async Task<DataResponse<SignUpVerifyResponse>> RegisterUserAsync(string clientID, SignUpRegisterUserPost pPostObj)
        {
            DataResponse<SignUpVerifyResponse> _response = Tools.GetDefaultResponse<SignUpVerifyResponse>();

            try
            {
                var cid = "c=" + clientID;
                string requestData = JsonConvert.SerializeObject(pPostObj);
                string responseData = await PostHCMJsonData(_context.GetWebApiUri("STS/LoginVerification", "RegisterUser", cid, WebApiUri.Google), requestData, "");

                if (responseData != "")
                {
                    SignUpVerifyResponse signUpResponse = JsonConvert.DeserializeObject<SignUpVerifyResponse>(responseData);
                    _response.Data = signUpResponse;
                    _response._errorCode = ErrorCodes.Success;
                    _response._interfaceID = Interfaces.MoNovaGateway;
                }
                else
                {
                    Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.PortalApi);
                Tools.PostError(ex);
            }

            return _response;
        }

        /// <summary>
        /// Approves or rejects team time-off schedule entries, or only saves a comment on them,
        /// sending every value as a query parameter rather than a JSON body. pStatus 1 means
        /// Approve and any other value means Reject.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> SaveRequestAsync(bool pConnected, string pScheduleSeqs, int pStatus, string pComment = null, int pApprvLvl = 0, bool isSaveCommentOnly = false)
        {
            // Unlike the other methods, this starts from a plain new DataResponseList rather than
            // Tools.GetDefaultResponse, so its starting error code is whatever that constructor
            // sets.
            DataResponseList<PostResponseObject> _response = new DataResponseList<PostResponseObject>();

            try
            {
                string pStatusType = (pStatus == 1 ? "Approve" : "Reject");

                // The comment-only flag overrides pStatus. For example, pStatus 1 with
                // isSaveCommentOnly true sends pStatus=-3 and pType=save instead of Approve.
                if (isSaveCommentOnly == true)
                {
                    pStatusType = "save";
                    pStatus = -3;
                }

                // The comment is escaped before it goes into the query string. A null comment
                // becomes an empty pComments value.
                string requestArg = "pScheduleSeqs=" + pScheduleSeqs + "&pApprvLvl=" + pApprvLvl + "&pClientid=" + _context.UserSelectedlClientID + "&pEmployeeSeq=" + _context.EmployeeSeq + "&pAppSeq=null" +
                        "&pStatus=" + pStatus + "&pType=" + pStatusType + "&pComments=" + Uri.EscapeDataString(pComment ?? "") + "&pReason=1" + "&pJBMultiPrimarySeq=0";

                // The same query string is used both in the address and as the request data.
                string resultJson = await PostHCMJsonDataQuery(_context.GetWebApiUri(ModuleName.MyTeamTimeOff, ActionName.LeaveRequestApproveRejectSaveComment, requestArg, WebApiUri.Google), requestArg, "");

                // Empty and "{}" replies are left out because neither holds a list to read. Any
                // other reply must be a JSON array of PostResponseObject, which is copied into an
                // ObservableCollection.
                if (resultJson != "" && resultJson != "{}")
                {
                    _response.DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.WebApiModel.PostResponseObject>(JsonConvert.DeserializeObject<List<PostResponseObject>>(resultJson));
                    _response._errorCode = ErrorCodes.Success;
                    _response._interfaceID = Interfaces.MoNovaGateway;
                }

                // An empty reply sets NotAvailable with the Forbidden interface and a localized
                // retry message. A "{}" reply matches neither check, so the response keeps the
                // values it was constructed with.
                if (resultJson == "")
                {
                    _response._errorCode = ErrorCodes.NotAvailable;
                    _response._interfaceID = Interfaces.Forbidden;
                    _response.ServerComment = Utility.GetLocalizedString("TryAgainErrorMessage");
                }
            }
            catch (Exception ex)
            {
                // In this method, exceptions are tagged with the MoNovaGateway interface rather
                // than the PortalApi used on the other methods' failure paths.
                Tools.SetDataResponse(ref _response, ErrorCodes.PostError, Interfaces.MoNovaGateway);
                Tools.PostError(ex);
            }

            return _response;
        }
    }
}
