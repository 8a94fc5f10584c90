/*
 * Sends client data to server web APIs: accrual lists, a farm encryption key update, push
 * notification tokens, document files, log files and punch data. Each method builds a JSON body or
 * a multipart form and passes it to a shared request helper such as GetData, GetDataList or an HCM
 * posting helper. The outcome comes back as a DataResponse wrapper whose error code carries the
 * result. The log and punch uploads react to an invalid or expired auth token by calling
 * RefreshAuthToken and retrying once. PostNotificationToken reads and updates the notification
 * token kept on the shared context's registration.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.DocLibraryFileModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.NotificationTokenModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using Xamarin.Essentials;
using WebResponse = System.Net.WebResponse;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

#endregion

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {       

        /// <summary>
        /// Serializes the accruals and posts them to Accrual/AddAccrual on the clock API; the
        /// helper's list response is returned as is.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> SendPostData(List<FenteRio.Data.Models.AccrualModel.Accrual> AccrualData)
        {
            var response = new DataResponseList<PostResponseObject>();

            try
            {
                // Null-valued properties are left out of the JSON entirely rather than sent as
                // explicit nulls.
                var json = JsonConvert.SerializeObject(AccrualData, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });

                response = await GetDataList<PostResponseObject>("Accrual", "AddAccrual", "", json, WebApiUri.Clock);
            }
            catch (Exception ex)
            {
                // The response is passed by ref so the helper can set the error state on the
                // object that is returned.
                Tools.SetDataResponse(ref response, ErrorCodes.EncountersError, Interfaces.ServerAccess);
                Tools.PostError(ex);
            }

            return response;
        }

        /// <summary>
        /// The request body is a fixed serialized string, and the real inputs travel in the query
        /// string with the service type hard-set to 3; if an exception is thrown, Tools' default
        /// string response is returned.
        /// </summary>
        public async Task<DataResponse<string>> UpdateClientFarmEncrypt(Registration pRegistration, string pProductCode, string passKey)
        {
            try
            {
                var json = JsonConvert.SerializeObject("taru");
                var queryString = "ClientID=" + pRegistration.cClientID + "&ProductCode=" + pProductCode + "&ServiceType=" + 3 + "&passKey=" + passKey;
                return await GetData<string>("ClientFarm", "UpdateClientFarmEncrypt", queryString, json);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return Tools.GetDefaultResponse<string>();
        }

        /// <summary>
        /// Sends a changed push token to every enabled backend and stores it locally once at least
        /// one of them accepts it.
        /// </summary>
        public async Task<DataResponse<int>> PostNotificationToken(bool pClearToken, string pNotificationToken, AppType pSource)
        {
            var response = Tools.GetDefaultResponse<int>();

            try
            {
                // Either the main or the clock auth token is enough to proceed; with neither, the
                // call reports LoggedOutLocally and sends nothing.
                if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
                {
                    var lNewToken = "";
                    // Clearing sends an empty string, not null, so a stored token such as "abc"
                    // still counts as changed and the empty value is posted.
                    if (!pClearToken)
                    {
                        lNewToken = pNotificationToken;
                    }

                    // An unchanged token, or a null token when not clearing, skips all requests
                    // and leaves the default response in place.
                    if (lNewToken != _context.Registration.cNotificationToken && lNewToken != null)
                    {
                        var lCommunicate = false;

                        // The timekeeping call counts as accepted only when the returned Data
                        // equals 1.
                        if (_context.Provisioning.dorneniaEnabled || pSource == AppType.Clock)
                        {
                            var json = JsonConvert.SerializeObject(lNewToken);
                            var res = await GetData<int>("Notification", "PostNotificationToken", "", json, WebApiUri.Timekeeping);
                            if (res != null && res.Data == 1)
                            {
                                lCommunicate = true;
                            }
                        }

                        // The HCM call counts as accepted when the returned string is not empty;
                        // it runs independently of the timekeeping result.
                        if (_context.Provisioning.hrEnabled || _context.Provisioning.payrollEnabled || _context.Provisioning.talentEnabled)
                        {
                            NotificationTokenPost post = new NotificationTokenPost
                            {
                                DeviceID = _context.Registration.cDeviceID,
                                NotificationToken = lNewToken
                            };

                            // Serialize requestObj into json string
                            var postJson = JsonConvert.SerializeObject(post);

                            var relativeUri = _context.GetWebApiUri("DeviceRegistration", "UpdateNotificationToken", "", WebApiUri.HCM);
                            var result = await PostHCMJsonData(relativeUri, postJson);
                            if (result != "")
                            {
                                lCommunicate = true;
                            }
                        }

                        // If neither backend is enabled, or both reject the token, the result is
                        // WebServiceError and the stored token is left unchanged.
                        if (lCommunicate)
                        {
                            response = new DataResponse<int> { Data = 1, _errorCode = ErrorCodes.Ok };
                            _context.Registration.cNotificationToken = lNewToken;
                        }
                        else
                        {
                            Tools.SetDataResponse(ref response, ErrorCodes.WebServiceError, Interfaces.ServerAccess);
                        }
                    }
                    lNewToken = null;
                }
                else
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.LoggedOutLocally, Interfaces.ServerAccess);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.WebServiceError, Interfaces.ServerAccess);
                Tools.PostError(ex);
            }

            return response;
            
        }

        /// <summary>
        /// Posts the stream as multipart form data to the document library on the HR tenant's API
        /// gateway and deserializes the returned file record.
        /// </summary>
        public async Task<DataResponse<DocLibraryFile>> UploadFile(Stream image, string filename)
        {
            var response = Tools.GetDefaultResponse<DocLibraryFile>();

            try
            {
                HttpResponseMessage httpResponse = null;
                var uploadUri = _context.HRTenant.apiGatewayFarm + "/ServicesStream/document-library/api/v1/files?product=shared";

                // The caller's stream becomes the file part; disposing the form content at the end
                // of the using block also disposes this part and its stream.
                var fileContent = new StreamContent(image);
                fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                {
                    Name = "File",
                    FileName = filename
                };
                fileContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                using (var client = new HttpClient())
                using (var formData = new MultipartFormDataContent())
                {
                    // The gateway token is preferred and the JWT is the fallback; if both are null
                    // or empty, the request goes out without an Authorization header.
                    var token = _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken;
                    if (!string.IsNullOrEmpty(token))
                    {
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    }

                    // PrepareFormData receives a new DocLibraryFile and the form before the file
                    // part is added, so those parts come first in the body.
                    PrepareFormData(new DocLibraryFile(), formData);
                    formData.Add(fileContent);

                    httpResponse = await client.PostAsync(uploadUri, formData);
                }

                // A non-success status skips this block, so the default response is returned with
                // no error code set here.
                if (httpResponse != null && httpResponse.IsSuccessStatusCode)
                {
                    var implementationResult = await httpResponse.Content.ReadAsStringAsync();
                    LogResonseInfo(httpResponse, implementationResult, "UploadFile");

                    if (implementationResult != "")
                    {
                        var serializerSettings = new JsonSerializerSettings
                        {
                            TypeNameHandling = TypeNameHandling.None,
                        };
                        var docFile = JsonConvert.DeserializeObject<DocLibraryFile>(implementationResult, serializerSettings);
                        response.Data = docFile;
                        response._errorCode = ErrorCodes.Ok;
                        response._interfaceID = Interfaces.Unknown;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref response, ErrorCodes.WebServiceError, Interfaces.ServerAccess);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.WebServiceError, Interfaces.ServerAccess);
                Tools.PostError(ex);
            }

            return response;
        }

        /// <summary>
        /// Posts log entries to ClockLog/PostLogFile with the clock sequence, and retries once
        /// through UploadLogFile after a successful token refresh.
        /// </summary>
        public async Task<DataResponse<int>> UpdateLogFile(List<LogFile> LogFileList, string ClientId, string cDeviceID, string cDeviceVersion)
        {
            var response = Tools.GetDefaultResponse<int>();

            try
            {
                // Stays 0 unless a clock profile exists and has a nonzero clock ID.
                int iClockSeq = 0;

                if ((_context.ClockProfile != null) && (_context.ClockProfile.iClockID != 0))
                {
                    iClockSeq = _context.ClockProfile.iClockID;
                }

                var json = JsonConvert.SerializeObject(LogFileList);
                // The version in the query comes from Tools.ClockAppVersion; cDeviceVersion is
                // passed on only in the retry call.
                var queryString = $"cClientId={ClientId}&cDeviceID={cDeviceID}&cDeviceVersion=" + Tools.ClockAppVersion + $"&pValidateAuthToken=true&iClockSeq={iClockSeq}";
                var respUploadFile = await GetData<int>("ClockLog", "PostLogFile", queryString, json, WebApiUri.Timekeeping);
                if (respUploadFile != null && ((respUploadFile._errorCode == ErrorCodes.AuthTokenInvalid) || (respUploadFile._errorCode == ErrorCodes.AuthTokenExpired)))
                {
                    // A refresh counts as successful when its Data is non-null; otherwise the
                    // token error code is returned.
                    if ((await RefreshAuthToken(""))?.Data != null)
                    {
                        return await UploadLogFile(ClientId, cDeviceID, cDeviceVersion, LogFileList);
                    }
                    else
                    {
                        Tools.SetDataResponse(ref response, respUploadFile._errorCode, Interfaces.ServerAccess);
                        return response;
                    }
                }

                // A null helper result becomes a WebServiceError response.
                response = respUploadFile ?? Tools.SetDataResponse<int>(ErrorCodes.WebServiceError, Interfaces.ServerAccess);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.WebServiceError, Interfaces.ServerAccess);
                Tools.PostError(ex);
            }
            return response;
        }

        /// <summary>
        /// Posts punch JSON through PostHCMNewPunchData and resends it once after a successful
        /// token refresh; exceptions from these calls are not caught here.
        /// </summary>
        public async Task<DataResponse<UploadedPunchReturned>> UploadPunchJsonData(string pPostJsonData)
        {

            DataResponse<UploadedPunchReturned> response;

            response = await PostHCMNewPunchData(pPostJsonData);

            if ((response != null) && ((response._errorCode == ErrorCodes.AuthTokenInvalid) || (response._errorCode == ErrorCodes.AuthTokenExpired)))
            {
                if ((await RefreshAuthToken(""))?.Data != null)
                {
                    // The retry's result is returned as is, even if it still carries a token
                    // error.
                    response = await PostHCMNewPunchData(pPostJsonData);
                }
                else
                {
                    // When the refresh fails, the original token error code is kept.
                    Tools.SetDataResponse(ref response, response._errorCode, Interfaces.ServerAccess);
                    return response;
                }
            }

            if (response == null)
            {
                // A null result at this point, from either the first post or the retry, becomes
                // UnknownError.
                response = Tools.SetDataResponse<UploadedPunchReturned>(ErrorCodes.UnknownError, Interfaces.ServerAccess);
            }

            return response;
        }
    }
}
