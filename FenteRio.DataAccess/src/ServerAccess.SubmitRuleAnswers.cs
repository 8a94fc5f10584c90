/*
 * Posts a list of submit-rule answers for the current employee to the server's punch endpoint as
 * JSON, with employee, access and device identifiers in the query string. Before any request it
 * checks that the context holds a profile, an employee and a registration, and returns an error
 * response if any is missing. If the server reports missing or invalid authentication,
 * RefreshAuthToken stores a new token and the post is repeated once. A null result or an exception
 * yields a data-not-retrieved error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    using Data.Enumerations;
    using FenteRio.Data;
    using FenteRio.Data.Models;
    using FenteRio.Data.Models.Base.AuthenticationModel;
    using FenteRio.Data.Models.Base.RegistrationModel;
    using FenteRio.Data.Models.MessageModel;
    using FenteRio.Data.Models.SubmitRuleModel;
    using FenteRio.Data.Models.TimesheetModel;
    using FenteRio.Data.Models.WebApiModel;
    using Newtonsoft.Json;

    internal partial class ServerAccess
    {
        /// <summary>
        /// Returns the server's DataResponse&lt;int&gt; as received when one arrives; otherwise it
        /// returns the default response with the error code set on the failing path.
        /// </summary>
        public async Task<DataResponse<int>> PostSubmitRuleAnswers(List<SubmitRule> pAnswerList)
        {
            var response = Tools.GetDefaultResponse<int>();
            // These defaults are never sent, because each path that leaves them unset returns
            // before the try block.
            int accessSeq = 0;
            int employeeSeq = 0;
            string pDeviceID = "";
            if (_context.Profile != null)
            {
                if (_context.Profile.Employee != null)
                {
                    accessSeq = _context.Profile.Employee.iAccessSeq;
                    employeeSeq = _context.Profile.Employee.iSeq;
                    var cLogin = _context.Profile.Employee.cLogin;
                    pDeviceID = "";
                    // The device ID is the fixed prefix followed by the registration's setup
                    // sequence, so a sequence of 42 gives NMD42.
                    if (_context.Registration != null)
                        pDeviceID = $"NMD{_context.Registration.iDeviceNTLSetupSeq}";
                    else
                    {
                        Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_NoRegistrationSaved, Interfaces.DataAccess_ServerAccess);
                        return response;
                    }
                }
                else
                {
                    // A missing employee and a missing profile report the same error code, so a
                    // caller cannot tell them apart.
                    Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_Noemployee, Interfaces.DataAccess_ServerAccess);
                    return response;
                }
            }
            else
            {
                Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_Noemployee, Interfaces.DataAccess_ServerAccess);
                return response;
            }
            try
            {
                var data = JsonConvert.SerializeObject(pAnswerList);
                // Example: employee 7, access 3 and setup sequence 42 give
                // EmployeeSeq=7&AccessSeq=3&DeviceID=NMD42.
                var parameters = $"EmployeeSeq={employeeSeq}&AccessSeq={accessSeq}&DeviceID={pDeviceID}";
                var dataResponse = await GetData<int>(WebApiController.Punch, WebApiAction.PostSubmitRuleAnswers, parameters, data);
                if (dataResponse != null && (dataResponse._errorCode == ErrorCodes.Server_AuthenticationDataInvalid
                    || dataResponse._errorCode == ErrorCodes.Server_NoAuthenticationData))
                {
                    // An empty string makes RefreshAuthToken send the stored password instead of
                    // taking its beacon path.
                    var tokenResponse = await RefreshAuthToken("");
                    // Only a non-null Guid counts as a successful refresh. The retry reuses the
                    // same body and query and is not checked for auth errors again, so at most two
                    // posts are made.
                    if (tokenResponse != null && tokenResponse.Data != null && tokenResponse.Data.HasValue)
                        dataResponse = await GetData<int>(WebApiController.Punch, WebApiAction.PostSubmitRuleAnswers, parameters, data);
                    else
                    {
                        // When the refresh fails, the first post's server error code is returned
                        // rather than the refresh's own error.
                        Tools.SetDataResponse(ref response, dataResponse._errorCode, Interfaces.DataAccess_ServerAccess);
                        return response;
                    }
                }
                if (dataResponse != null)
                    response = dataResponse;
                else
                    Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
            }
            catch (Exception e)
            {
                // Any exception in the try block replaces the response with a data-not-retrieved
                // error and is passed to PostError.
                Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
                Tools.PostError(e);
            }
            return response;
        }
    }
}
