/*
 * Fetches the global lockout record and a document-library file from the backend, and looks up a
 * location from cell-tower data through a geolocation web service. The two data calls wrap their
 * results in DataResponse objects that start from Tools.GetDefaultResponse, and they set
 * GeneralFailure with the core interface on a null result, a failed call or any exception.
 * Exceptions are posted through Tools.PostError. Only the lockout call retries, after one token
 * refresh. The location lookup returns a bare object and gives null whenever the lookup does not
 * succeed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.Base.PunchModel;
using FenteRio.Data.Enumerations;
using System.Net.Http;
using System.IO;
using Newtonsoft.Json;
using FenteRio.Data;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {

        #region Get/Save Data

        /// <summary>
        /// A non-null result that is not a token error is returned exactly as the backend sent it,
        /// including any other error code it carries.
        /// </summary>
        public async Task<DataResponse<GlobalLockout>> GetGlobalLockout()
        {
            DataResponse<GlobalLockout> resp = Tools.GetDefaultResponse<GlobalLockout>();
            try
            {
                var result = await GetData<GlobalLockout>("Lockout", "GetGlobalLockout", "", "", WebApiUri.ESSCoreUri);

                if (result != null && (result._errorCode == ErrorCodes.InvalidHREmployeeToken ||
                    result._errorCode == ErrorCodes.EmployeeSessionTimeout))
                {
                    // A token error triggers one refresh and then one resend of the same request,
                    // whose result replaces resp as is.
                    var refresh = await RefreshAuthToken();
                    // Only whether the refresh response carries a value is checked, not what that
                    // value is; a failed refresh keeps the original token error code instead of
                    // GeneralFailure.
                    if (refresh != null && refresh.Data.HasValue)
                    {
                        result = await GetData<GlobalLockout>("Lockout", "GetGlobalLockout", "", "", WebApiUri.ESSCoreUri);
                        if (result != null)
                            resp = result;
                        else
                            Tools.SetDataResponse(ref resp, ErrorCodes.GeneralFailure, Interfaces.CoreInterface);
                    }
                    else
                    {
                        Tools.SetDataResponse(ref resp, result._errorCode, Interfaces.CoreInterface);
                        return resp;
                    }
                }
                else if(result != null) 
                {
                    resp = result;
                }
                else
                {
                    Tools.SetDataResponse(ref resp, ErrorCodes.GeneralFailure, Interfaces.CoreInterface);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the refresh or the resend, ends as
                // GeneralFailure and is posted.
                Tools.SetDataResponse(ref resp, ErrorCodes.GeneralFailure, Interfaces.CoreInterface);
                Tools.PostError(ex);
            }
            return resp;
        }

        /// <summary>
        /// Builds a URL such as "document-library/api/v1/files/{fileId}?product=shared" under the
        /// document-library base URI. It sends the gateway token when one is set and otherwise
        /// falls back to the JWT.
        /// </summary>
        public async Task<DataResponse<Stream>> DownloadFile(Guid fileId)
        {
            DataResponse<Stream> resp = Tools.GetDefaultResponse<Stream>();
            try
            {
                var base64Resp = await GetHCMResponse($"{_context.GetWebApiUri("document-library/api/v1/files", String.Format("{0}?product={1}", fileId, "shared") ?? "", "", WebApiUri.DocumentLibrary)}", 
                    _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken);

                if(base64Resp != null && base64Resp.IsSuccessStatusCode)
                {
                    // The body is handed over as an unread stream without decoding, so the caller
                    // reads and disposes it.
                    var base64String = await base64Resp.Content.ReadAsStreamAsync();

                    resp.Data = base64String;
                    resp._errorCode = ErrorCodes.Success;
                    resp._interfaceID = Interfaces.GenericInterface;
                }
                else
                {
                    // A null response and any non-success status both collapse to GeneralFailure,
                    // so the HTTP status code is not passed on.
                    Tools.SetDataResponse(ref resp, ErrorCodes.GeneralFailure, Interfaces.CoreInterface);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref resp, ErrorCodes.GeneralFailure, Interfaces.CoreInterface);
                Tools.PostError(ex);
            }
            return resp;
        }

        /// <summary>
        /// Returns null on a non-success status, a parse failure or any exception; only exceptions
        /// are posted.
        /// </summary>
        internal async Task<LocationObj> FindGPSbyGoogle(string[] CellTowerData)
        {
            LocationObj locationObj = null;

            try
            {
                string apiUrl = "https://www.googleapis.com/geolocation/v1/geolocate?key=YOUR_GOOGLE_API_KEY";
                // CellTowerData is read by position as [0] country code, [1] network code, [2]
                // location area code, [3] cell id. With fewer than four entries or a null array,
                // the exception is caught and null is returned.
                HttpContent content = new StringContent(JsonConvert.SerializeObject(new Geolocation
                {
                    homeMobileCountryCode = CellTowerData[0],
                    homeMobileNetworkCode=CellTowerData[1], 
                    radioType = "gsm",
                    carrier = "",
                    considerIp = "true",
                    cellTower = new List<cellTowers>
                    {
                        new cellTowers
                        {
                            cellId=CellTowerData[3],
                            locationAreaCode=CellTowerData[2],
                            mobileCountryCode=CellTowerData[0],
                            mobileNetworkCode=CellTowerData[1],
                            age = "0",
                            signalStrength="-50",
                            timingAdvance="15"
                        }
                    }
                }));

                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                var response = await _client.PostAsync(apiUrl, content);
                // A non-success response leaves locationObj null without raising or posting an
                // error.
                if (response.IsSuccessStatusCode)
                {
                    var resp = await response.Content.ReadAsStringAsync();
                    locationObj = JsonConvert.DeserializeObject<LocationObj>(resp);
                }
            }
            catch(Exception ex)
            {
                Tools.PostError(ex);
            }

            return locationObj;
        }
        #endregion
    }
}
