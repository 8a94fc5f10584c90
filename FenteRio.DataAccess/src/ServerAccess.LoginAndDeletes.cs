/*
 * Sends login, device-registration lookup and delete requests to the server and turns each answer
 * into a response object carrying an error code and interface ID. Login posts form-encoded
 * credentials, while ValidateRegistration sends a fresh GUID as a pass key and decrypts the reply
 * and the client farm value with an AES-GCM object built from that same GUID. ValidateRegistration
 * also writes the derived web API and ping URIs into the shared _context.Registration. The delete
 * methods read profile identity and tokens from _context, and only the timesheet delete retries
 * after a token refresh. Exceptions are posted through Tools.PostError and returned as
 * TECHNICALERROR responses instead of being rethrown.
 */
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.DocLibraryFileModel;
using FenteRio.Data.Models.EmergencyContactModel;
using FenteRio.Data.Models.RegistrationModel;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using WebApiModel = FenteRio.Data.Models.WebApiModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;
using EmployeeContactInfoResponse = FenteRio.Data.Models.WebApiModel.EmployeeContactInfoResponse;


namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Login Module
        /// <summary>
        /// Posts ClientID, username, password and a fixed DeviceType of "1" as form fields through
        /// AuthCustomFormLogin, then copies the returned error code and interface ID into a
        /// validation response.
        /// </summary>
        public async Task<WebApiModel.RegistrationValidateResponse> Login(Registration pRegistration, string pPassword)
        {
            try
            {
                Dictionary<string, string> queryParams = new Dictionary<string, string>
                {
                    { "ClientID", pRegistration.cClientID },
                    { "username", pRegistration.cUserName },
                    { "password", pPassword },
                    { "DeviceType", "1" }
                };
                var content = new FormUrlEncodedContent(queryParams);
                EmployeeContactInfoResponse vData = await AuthCustomFormLogin(content);
                // bUserValid is true only when the returned code is Ok, and oConnData is always
                // left null here.
                return new WebApiModel.RegistrationValidateResponse() { _errorCode = vData.ErrorCode, _interfaceID = vData.InterfaceID, bUserValid = vData.ErrorCode == ErrorCodes.Ok ? true : false, oConnData = null };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // Any exception, including one from AuthCustomFormLogin, yields TECHNICALERROR
                // tagged with OFFLINE_LOGIN, and bUserValid is left at its default.
                return new WebApiModel.RegistrationValidateResponse() { _errorCode = ErrorCodes.TECHNICALERROR, _interfaceID = Interfaces.OFFLINE_LOGIN };
            }
        }
        /// <summary>
        /// Returns the DeviceLookupEncrypt result with its Data decrypted, and as a side effect
        /// sets the registration URIs in _context when a client farm value comes back.
        /// </summary>
        public async Task<WebApiModel.DataResponse<string>> ValidateRegistration(Registration pRegistration)
        {
            try
            {
                // The one GUID is both the passKey sent to the server and the key source for the
                // AES-GCM object, so replies to this request can only be decrypted with this aes
                // instance.
                Guid vGuid = Guid.NewGuid();
                AesGcmEncryption aes = new AesGcmEncryption(vGuid.ToString());
                // Only an app type of 1 is passed on; any other value, such as 2, is sent as
                // DeviceType=0.
                int nAppType = 0;
                if (pRegistration.nAppType == 1)
                    nAppType = pRegistration.nAppType;
                String vRegistrationRequestUri = String.Format("ClientID={0}&DeviceType={1}&passKey={2}", pRegistration.cClientID, nAppType, vGuid);
                var vResult = await GetData<string>("DeviceRegistration", "DeviceLookupEncrypt", vRegistrationRequestUri, "");
                // With no data from the lookup, the result is returned as is and the URIs in
                // _context are not touched.
                if (vResult?.Data != null)
                {
                    vResult.Data = aes.Decrypt(vResult.Data);
                    // GetClientFarm gets the same GUID string, so its Data is decrypted with the
                    // same aes instance below.
                    var vClient = await GetClientFarm(pRegistration, vGuid.ToString());
                    // Decryption runs only when a client farm value is present.
                    if ((vClient != null) && (vClient.Data != null) && (vClient.Data != ""))
                        vClient.Data = aes.Decrypt(vClient.Data);

                    if ((vClient != null) && (vClient.Data != null) && (vClient.Data != ""))
                    {
                        bool deprecated = true;

                        var splitUrl = vClient.Data.ToString().Split(new string[] { "//" }, StringSplitOptions.None);
                        // A value with no "//" or with more than one stays in the deprecated
                        // branch, and so does a bare host or a host with only a trailing slash,
                        // where the second segment is missing or empty.
                        if (splitUrl.Length == 2)
                        {
                            var content = splitUrl[1].Split(new char[] { '/' });
                            if (content.Length > 1)
                            {
                                if (content[1] != "")
                                {
                                    deprecated = false;
                                }
                            }
                        }

                        if (deprecated)
                        {

                            // Values of the deprecated form get the DorneniaServices service path
                            // appended, followed by /api/ and the client ID.
                            _context.Registration.cClientRegWebApiUri = vClient.Data + @"/DorneniaServices/api/" + pRegistration.cClientID;
                            _context.Registration.cClientAppWebApiUri = vClient.Data;
                            _context.Registration.cPingUri = vClient.Data + @"/DorneniaServices";
                        }
                        else
                        {
                            // Values that already carry a path only get /api/ and the client ID
                            // appended, and the ping URI is the farm value itself.
                            _context.Registration.cClientRegWebApiUri = vClient.Data + @"/api/" + pRegistration.cClientID;
                            _context.Registration.cClientAppWebApiUri = vClient.Data;
                            _context.Registration.cPingUri = vClient.Data;
                        }
                    }
                }
                // The decrypted lookup result is returned even when the client farm value was
                // empty and no URIs were set.
                return vResult;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            // Reached only after an exception, since every other path returns earlier.
            return Tools.GetDefaultResponse<string>();
        }
        #endregion


        #region Delete functions

        /// <summary>
        /// Deletes the timesheet entries named by pTimeSeqs, which is put into the query string
        /// verbatim, on behalf of the current user or employee profile.
        /// </summary>
        public async Task<WebApiModel.DataResponse<int>> DeleteTimesheetDetail(string pTimeSeqs, bool pConnected)
        {
            var vResponse = Tools.GetDefaultResponse<int>();
            WebApiModel.DataResponse<int> vResult;
            // When offline, no request is made and TeCONNERROR is returned.
            if (!pConnected)
            {
                Tools.SetDataResponse(ref vResponse, ErrorCodes.TeCONNERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                return vResponse;
            }
            try
            {
                // All three IDs default to 0. The current profile type fills either UserSeq or
                // EmployeeSeq, never both, and a null profile sends all zeros.
                int nAccessSeq = 0, nUserSeq = 0, nEmployeeSeq = 0;
                if (_context.Profile != null)
                {
                    if (_context.Profile.User != null && _context.CurrentProfileType == ProfileType.User)
                    {
                        nAccessSeq = _context.Profile.User.iAccessSeq;
                        nUserSeq = _context.Profile.User.iSeq;
                        string vUsername = _context.Profile.User.cLogin;
                    }
                    else if (_context.Profile.Employee != null && _context.CurrentProfileType == ProfileType.Employee)
                    {
                        nAccessSeq = _context.Profile.Employee.iAccessSeq;
                        nEmployeeSeq = _context.Profile.Employee.iSeq;
                        string vUsername = _context.Profile.Employee.cLogin;
                    }
                }
                string vRequestUri = String.Format(@"TimeSeqs={0}&AccessSeq={1}&UserSeq={2}&EmployeeSeq={3}", pTimeSeqs, nAccessSeq, nUserSeq, nEmployeeSeq);
                vResult = await GetData<int>("Timesheet", "DeleteTimesheetDetail", vRequestUri, "");

                // Expired or invalid tokens trigger one refresh and one retry of the same request.
                if (vResult != null && (vResult._errorCode == ErrorCodes.TOKENEXPIRED || vResult._errorCode == ErrorCodes.TOKENINVALID))
                {
                    var vRefreshToken = await RefreshAuthToken("");
                    if (vRefreshToken != null && vRefreshToken.Data != null)
                    {
                        // After a successful token refresh the same delete request is sent once
                        // more, and its result is passed on as is.
                        vResult = await GetData<int>("Timesheet", "DeleteTimesheetDetail", vRequestUri, "");
                        if (vResult != null)
                            vResponse = vResult;
                        else
                            Tools.SetDataResponse(ref vResponse, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                    }
                    else
                    {
                        // If the refresh gives no data, the original token error code is reported,
                        // not a technical error.
                        Tools.SetDataResponse(ref vResponse, vResult._errorCode, Interfaces.EMPLOYEE_CONTACT_INFO);
                        return vResponse;
                    }
                }
                else if (vResult == null)
                {
                    // A null result with no token error is reported as TECHNICALERROR.
                    Tools.SetDataResponse(ref vResponse, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                }
                else
                {
                    vResponse = vResult;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request or the refresh end up here, overwriting any response
                // built so far.
                Tools.SetDataResponse(ref vResponse, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                Tools.PostError(ex);
            }
            return vResponse;
        }
        /// <summary>
        /// Serializes the contact to JSON and posts it with the no-token auth level and an empty
        /// token argument. A non-empty reply body is read as the updated contact list.
        /// </summary>
        public async Task<WebApiModel.DataResponse<EmergencyContactListDto>> DeleteEmergencyContactsForCurrentUser(EmergencyContact emergencyContact)
        {
            var response = Tools.GetDefaultResponse<EmergencyContactListDto>();
            try
            {
                var json = JsonConvert.SerializeObject(emergencyContact);
                var jsonData = await PostHCMJsonData(_context.GetWebApiUri("EmergencyContact", "DeleteMyEmergencyContact", authLevel: WebApiUri.HCMOneApiNoToken), json, "");
                // An empty reply body is treated as failure, not as an empty list.
                if (jsonData != "")
                {
                    EmergencyContactListDto vResult = JsonConvert.DeserializeObject<EmergencyContactListDto>(jsonData);
                    response.Data = vResult;
                    response._errorCode = ErrorCodes.Ok;
                    response._interfaceID = Interfaces.NONE;
                }
                else
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                Tools.PostError(ex);
            }
            return response;
        }

        /// <summary>
        /// Wraps the file ID as LinkId in a DocLibraryFile and sends it as the JSON body of an HTTP
        /// DELETE to DeleteFileLink.
        /// </summary>
        public async Task<WebApiModel.DataResponse<bool>> DeleteUserFile(Guid fileId)
        {
            var response = Tools.GetDefaultResponse<bool>();
            try
            {
                var file = new DocLibraryFile { LinkId = fileId };
                var json = JsonConvert.SerializeObject(file);

                var httpResponseMessage = await DeleteHCMRequest(_context.GetWebApiUri("document-library/api/v1/files",
                    "DeleteFileLink", authLevel: WebApiUri.NovaToken),
                    json,
                    _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken);
                // Success depends only on a 2xx status, and the reply body is not read.
                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    response.Data = true;
                    response._errorCode = ErrorCodes.Ok;
                    response._interfaceID = Interfaces.NONE;
                }
                else
                {
                    response.Data = false;
                    Tools.SetDataResponse(ref response, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                Tools.PostError(ex);
            }
            return response;
        }

        /// <summary>
        /// Builds the path from both IDs: post 12 with like 5 gives Posts/12/likes/5 under the feed
        /// route, sent with an empty body.
        /// </summary>
        public async Task<WebApiModel.DataResponse<bool>> DeleteLikePost(int postId, int likeId)
        {
            var response = Tools.GetDefaultResponse<bool>();
            try
            {
                var httpResponseMessage = await DeleteHCMRequest(_context.GetWebApiUri("feed",
                    "Posts" + $"/{postId}/likes/{likeId}", authLevel: WebApiUri.NovaToken),
                    string.Empty,
                    _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken);

                // As with the file delete, a 2xx status alone marks success.
                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    response.Data = true;
                    response._errorCode = ErrorCodes.Ok;
                    response._interfaceID = Interfaces.NONE;
                }
                else
                {
                    // Non-success statuses are reported as TECHNICALERROR without reading the
                    // reply.
                    Tools.SetDataResponse(ref response, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.TECHNICALERROR, Interfaces.EMPLOYEE_CONTACT_INFO);
                Tools.PostError(ex);
            }
            return response;
        }

        #endregion
    }
}
