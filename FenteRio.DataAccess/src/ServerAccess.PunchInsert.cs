/*
 * Sends requests to the web API for inserting unconfirmed punches, opening a timesheet, checking
 * SSO, pinging the server and liking a feed post, and wraps each reply in a response object.
 * InsertUnconfirmedPunch and OpenTimesheet share one pattern: on TokenExpired or InvalidToken they
 * call RefreshAuthToken and resend once, and they turn a null reply or an exception into
 * UnknownFailure with StopClient. Exceptions are passed to Tools.PostError and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Globalization;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using FenteRio.Data.Models.TimesheetModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        public async Task<DataResponseList<PostResponseObject>> InsertUnconfirmedPunch(List<UnconfirmedPunchObj> pUnconfirmedPunchList)
        {
            DataResponseList<PostResponseObject> response = Tools.GetDefaultResponseList<PostResponseObject>();
            try
            {
                // The site code is "NMD" followed by the registration sequence, so sequence 42
                // gives "NMD42", sent as the siteCode query parameter.
                string iDeviceID = "NMD" + _context.Registration.iDeviceNTLSetupSeq.ToString();
                // The whole list goes in one JSON request body, so every punch is sent in a single
                // call.
                string data = JsonConvert.SerializeObject(pUnconfirmedPunchList);
                string URLParam = "siteCode=" + iDeviceID;

                response = await GetDataList<PostResponseObject>("TimesheetDetail", "InsertUnconfirmedPunch", URLParam, data);

                // A token error triggers one refresh and then the same request is sent once
                // more; its result is passed on as is.
                if (response != null && (response._errorCode == ErrorCodes.TokenExpired || response._errorCode == ErrorCodes.InvalidToken))
                {
                    DataResponse<Guid?> token = await RefreshAuthToken();
                    // A refresh counts as usable only when it yields a Guid; otherwise the
                    // original token error code is kept and the interface is switched to
                    // StopClient.
                    if (token != null && token.Data.HasValue)
                        response = await GetDataList<PostResponseObject>("TimesheetDetail", "InsertUnconfirmedPunch", URLParam, data);
                    else
                        Tools.SetDataResponseList(ref response, response._errorCode, Interfaces.StopClient);
                }
                else if (response == null)
                    Tools.SetDataResponseList(ref response, ErrorCodes.UnknownFailure, Interfaces.StopClient);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList(ref response, ErrorCodes.UnknownFailure, Interfaces.StopClient);
                Tools.PostError(ex);
            }
            return response;
        }

        public async Task<IsSSOClientResponse?> IsSSOClient()
        {
            string jsonResult = null;
            try
            {
                // build Uri for webapi for the DeviceReg controller
                string URLParam = "";
                // No query parameters are needed, so an empty parameter string is passed.
                string cUri = _context.GetWebApiUri("STS/DeviceRegistration", "IsSSOClient", URLParam);
                jsonResult = await GetRegHCMJsonData(cUri);
                // An empty body means no answer and falls through to return null, the same result
                // as an exception.
                if (jsonResult != "")
                {
                    return JsonConvert.DeserializeObject<IsSSOClientResponse>(jsonResult);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return null;
            }
            return null;
        }

        public async Task<DataResponse<int>> OpenTimesheet(int pEmployeeSeq, DateTime pStartDate, DateTime pEndDate, bool pConnected)
        {
            DataResponse<int> response = Tools.GetDefaultResponse<int>();
            // When not connected, no request is made and the caller gets Offline straight away.
            if (pConnected)
            {
                try
                {
                    // build a URL parameter list of individual key value pairs
                    string URLParam = "EmployeeSeq=" + pEmployeeSeq.ToString() +
                        "&PPStartDate=" + Uri.EscapeDataString(pStartDate.ToString(CultureInfo.InvariantCulture)) +
                        "&PPEndDate=" + Uri.EscapeDataString(pEndDate.ToString(CultureInfo.InvariantCulture));
                    // The invariant format keeps the date text independent of the device culture,
                    // and escaping encodes its slashes, spaces and colons for the query string.
                    response = await GetData<Int32>("Timesheet", "OpenTimesheet", URLParam);

                    // The retry follows the same rule as in InsertUnconfirmedPunch: one token
                    // refresh, then one resend whose result is returned as is.
                    if (response != null && (response._errorCode == ErrorCodes.TokenExpired || response._errorCode == ErrorCodes.InvalidToken))
                    {
                        DataResponse<Guid?> token = await RefreshAuthToken();
                        if (token != null && token.Data.HasValue)
                            response = await GetData<Int32>("Timesheet", "OpenTimesheet", URLParam);
                        else
                            Tools.SetDataResponse(ref response, response._errorCode, Interfaces.StopClient);
                    }
                    else if (response == null)
                        Tools.SetDataResponse(ref response, ErrorCodes.UnknownFailure, Interfaces.StopClient);
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.UnknownFailure, Interfaces.StopClient);
                    Tools.PostError(ex);
                }
            }
            else
                Tools.SetDataResponse(ref response, ErrorCodes.Offline, Interfaces.StopClient);

            return response;
        }

        public async Task<DataResponse<string>> RefreshPing()
        {
            StringBuilder URLParam = new StringBuilder();
            string jsonResult = "";
            try
            {
                // The ping URL is the registered ping base followed by "/ping.html".
                URLParam.Append(_context.Registration.cPingUri + "/");
                URLParam.Append("ping.html");
                jsonResult = await GetJsonData(URLParam.ToString());
                // Any non-empty body counts as reachable, and the page text is returned as Data.
                if (jsonResult != "")
                    return new DataResponse<string> { Data = jsonResult, _errorCode = Data.Enumerations.ErrorCodes.Success } ;

                // An empty body is reported as Offline, and no interface ID is set.
                return new DataResponse<string> { _errorCode = Data.Enumerations.ErrorCodes.Offline };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // Exceptions map to ExceptionFailure here rather than the UnknownFailure used by
                // the other methods.
                return new DataResponse<string> { _errorCode = ErrorCodes.ExceptionFailure };
            }
        }

        public async Task<DataResponse<bool>> LikePost(int postId)
        {
            DataResponse<bool> dataResponse = Tools.GetDefaultResponse<bool>();
            try
            {
                // This POST has an empty body to the feed API path "Posts/{postId}/likes", so
                // postId 17 gives "Posts/17/likes". It uses the gateway token when one is set and
                // falls back to the JWT otherwise. There is no token refresh or retry.
                HttpResponseMessage response = await PostHCMJsonResponse(_context.GetWebApiUri("feed", $"Posts/{postId}/likes", "", Data.Enumerations.WebApiUri.FeedApi), "", _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken);

                // Any 2xx status counts as a successful like; any other status becomes
                // UnknownFailure, and the status code itself is discarded.
                if (response.IsSuccessStatusCode)
                {
                    dataResponse.Data = true;
                    dataResponse._errorCode = ErrorCodes.Success;
                    dataResponse._interfaceID = Interfaces.StartClient;
                }
                else
                    Tools.SetDataResponse(ref dataResponse, ErrorCodes.UnknownFailure, Interfaces.StopClient);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref dataResponse, ErrorCodes.UnknownFailure, Interfaces.StopClient);
                Tools.PostError(ex);
            }
            return dataResponse;
        }
    }
}
