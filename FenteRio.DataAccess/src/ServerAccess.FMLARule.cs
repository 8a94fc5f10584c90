/*
 * Requests FMLA rule data from the server's TimeOff controller, GetReasonCode action, by posting
 * the serialized request object through GetData with the Authenticate URI. The call is made only
 * when a user or clock auth token exists and a profile is loaded. Failures inside the request,
 * whether an empty result or an exception, become an error code on the returned response instead
 * of propagating.
 */
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /// <summary>
        /// Get FMLA Rule.
        /// </summary>
        /// <param name="FMLARequestObj">FMLARequestFields</param>
        public async Task<DataResponse<FMLARuleSearchResult>> GetFMLARule(FMLARequestFields FMLARequestObj)
        {
            DataResponse<FMLARuleSearchResult> returnValue = Tools.GetDefaultResponse<FMLARuleSearchResult>();

            // Either token is enough, from a user login or a clock login. With neither present,
            // the request is skipped and WebApiFailedToCompleteClientRequest is set in the outer
            // else.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // The parentheses make _context.Profile required in every case; only after that
                // can either Employee or ClockProfile satisfy the check. A clock session with
                // ClockProfile set but Profile null falls through to WebApiResourceNotFound.
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.ClockProfile != null))
                {
                    try
                    {

                        var jsonData = JsonConvert.SerializeObject(FMLARequestObj);
                        // No query string is sent; the whole request travels as the JSON body.
                        string parameterList = "";


                        DataResponse<FMLARuleSearchResult> dataResponse = await this.GetData<FMLARuleSearchResult>(
                            "TimeOff",
                            "GetReasonCode",
                            parameterList, jsonData,
                            WebApiUri.Authenticate
                            );
                        // A default value from GetData means nothing usable came back, and that
                        // case is reported as a failed client request.
                        if (dataResponse != default(DataResponse<FMLARuleSearchResult>))
                        {
                            returnValue = dataResponse;
                        }
                        else
                        {
                            Tools.SetDataResponse<FMLARuleSearchResult>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // The error code is set before logging, so the caller still receives a
                        // response carrying the failure.
                        Tools.SetDataResponse<FMLARuleSearchResult>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    Tools.SetDataResponse<FMLARuleSearchResult>(ref returnValue, ErrorCodes.WebApiResourceNotFound, Interfaces.None);
                }
            }
            else
            {
                Tools.SetDataResponse<FMLARuleSearchResult>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
            }
            return returnValue;
        }
    }
}
