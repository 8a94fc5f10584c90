using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Posts a list as JSON to a controller action and reads the response list.
        /// </summary>
        private async Task<DataResponseList<T>> PostDataList<T>(string pController, string pAction, object pList, WebApiUri pWebApiUri = WebApiUri.WebAPI)
        {
            try
            {
                string cUri = _context.GetWebApiUri(pController, pAction, "", pWebApiUri);
                string data = await PostJsonData(cUri, JsonConvert.SerializeObject(pList));
                return JsonConvert.DeserializeObject<DataResponseList<T>>(data);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Posts a list of TPost as JSON to a controller action and reads a single TResult
        /// response; pIsList is kept for the callers that post one object.
        /// </summary>
        private async Task<DataResponse<TResult>> PostDataOrData<TResult, TPost>(string pController, string pAction, string pParameterList, List<TPost> pPostList, bool pIsList)
        {
            try
            {
                string cUri = _context.GetWebApiUri(pController, pAction, pParameterList);
                string data = await PostJsonData(cUri, JsonConvert.SerializeObject(pPostList));
                return JsonConvert.DeserializeObject<DataResponse<TResult>>(data);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Posts the query string as the HCM request body and returns the response JSON.
        /// </summary>
        private async Task<string> PostHCMJsonDataQuery(string pUri, string pQuery, string jwtToken = "")
        {
            return await PostHCMJsonData(pUri, JsonConvert.SerializeObject(pQuery), jwtToken);
        }

        /// <summary>
        /// Uploads punches to the HCM punch service of the client app.
        /// </summary>
        private async Task<DataResponse<UploadedPunchReturned>> PostHCMNewPunchData(string pPostJsonData)
        {
            try
            {
                string cUri = _context.GetWebApiUri("Punch", "UploadPunches", "", WebApiUri.WebAPI);
                string data = await PostJsonData(cUri, pPostJsonData);
                return JsonConvert.DeserializeObject<DataResponse<UploadedPunchReturned>>(data);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Starts the end-to-end encrypted session with the HCM API.
        /// </summary>
        private async Task<DataResponse<string>> E2EEInit()
        {
            string cUri = _context.GetWebApiUri("E2EE", "Init", "", WebApiUri.Hcm);
            string data = await GetHCMJsonData(cUri, _context.Auth?.JwtToken ?? "");
            return string.IsNullOrEmpty(data) ? Tools.GetDefaultResponse<string>() : JsonConvert.DeserializeObject<DataResponse<string>>(data);
        }

        /// <summary>
        /// Exchanges the nonce of the session for an HCM API token.
        /// </summary>
        private async Task<DataResponse<Guid?>> ValidateWithHCMAPI(string pNonce)
        {
            string cUri = _context.GetWebApiUri("E2EE", "Validate", "nonce=" + pNonce, WebApiUri.Hcm);
            string data = await GetHCMJsonData(cUri, _context.Auth?.JwtToken ?? "");
            return string.IsNullOrEmpty(data) ? Tools.GetDefaultResponse<Guid?>() : JsonConvert.DeserializeObject<DataResponse<Guid?>>(data);
        }

        /// <summary>
        /// Reads a T from the HCM API.
        /// </summary>
        private async Task<T> GetDataFromHCMAPI<T>(string pUri)
        {
            string data = await GetHCMJsonData(pUri, _context.Auth?.JwtToken ?? "");
            return string.IsNullOrEmpty(data) ? default(T) : JsonConvert.DeserializeObject<T>(data);
        }
    }
}
