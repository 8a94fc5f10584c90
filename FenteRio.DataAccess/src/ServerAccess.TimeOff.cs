/*
 * Submits a time off request and returns the server's result. The request object is serialized to
 * JSON and sent through GetData to the controller and action that WebApis names, using the
 * Authenticate URI. The call is made only when a user or clock token exists and either an employee
 * profile or a clock profile is present. Failures and exceptions become error codes on the
 * returned response.
 */
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimeOffModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /// <summary>
        /// Get TimeOff Request.
        /// </summary>
        /// <param name="TimeOffRequestObj">TimeOffRequestObj</param>
        public async Task<DataResponse<TimeOffRequestResult>> GetTimeOffRequest(TimeOffRequestFields TimeOffRequestObj)
        {
            DataResponse<TimeOffRequestResult> returnValue = Tools.GetDefaultResponse<TimeOffRequestResult>();

            // A token from either the user login or the clock login is enough; with neither, the
            // outer else sets WebApiFailedToCompleteClientRequest.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // Requires either an employee profile or a clock profile.
                if ((_context.Profile != null && _context.Profile.Employee != null) || _context.ClockProfile != null)
                {
                    try
                    {

                        var jsonData = JsonConvert.SerializeObject(TimeOffRequestObj);
                        // There is no query string; the whole request goes in the JSON body.
                        string parameterList = "";


                        // ConfigureAwait(false) lets the code after this await run outside the
                        // captured context, so nothing after this point should touch UI state.
                        DataResponse<TimeOffRequestResult> dataResponse = await this.GetData<TimeOffRequestResult>(
                            WebApis.GetControllerName(WebApis.TIME_OFF),
                            WebApis.GetTimeOffActionMethodName(),
                            parameterList, jsonData,
                            WebApiUri.Authenticate
                            ).ConfigureAwait(false);
                        // A default value here means GetData returned nothing usable, which is
                        // reported as a failed client request.
                        if (dataResponse != default(DataResponse<TimeOffRequestResult>))
                        {
                            returnValue = dataResponse;
                        }
                        else
                        {
                            Tools.SetDataResponse<TimeOffRequestResult>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse<TimeOffRequestResult>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                        // The failure code is set before logging, so the caller gets a response
                        // even when an exception occurs.
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    // When a token exists but no usable profile is found, the result is
                    // WebApiResourceNotFound instead of a generic failure.
                    Tools.SetDataResponse<TimeOffRequestResult>(ref returnValue, ErrorCodes.WebApiResourceNotFound, Interfaces.None);
                }
            }
            else
            {
                Tools.SetDataResponse<TimeOffRequestResult>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
            }
            return returnValue;
        }
    }
}
