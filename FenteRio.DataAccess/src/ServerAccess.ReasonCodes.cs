/*
 * Loads the reason code list, with a generic item type, from the Reason controller for the current
 * access sequence. The sequence comes from the employee access unless the current profile type is
 * User, in which case the user access is used. An expired or invalid token triggers one
 * RefreshAuthToken call and one retry. Other responses are returned unchanged, and an empty
 * response or an exception becomes WebApiFailedToCompleteClientRequest.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Threading.Tasks;
using ProfileTypes = FenteRio.Data.Enumerations.ProfileType;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /// <summary>
        /// Get Reason Codes.
        /// </summary>
        public async Task<DataResponseList<T>> GetReasonCodes<T>()
        {
            DataResponseList<T> returnValue = Tools.GetDefaultResponseList<T>();
            try
            {
                // Each null-conditional step falls back to 0 when a link is missing. With a null
                // _context, the comparison against User is true, so the employee branch runs and
                // also yields 0.
                int accessSeq = _context?.CurrentProfileType != ProfileTypes.User ? _context?.Access?.Employee?.iAccessSeq ?? 0 : _context?.Access?.User?.iAccessSeq ?? 0;
                // For example, an employee whose iAccessSeq is 17 sends accessSeq=17.
                string parameterList = $"accessSeq={accessSeq}";

                DataResponseList<T> dataResponseList = await GetDataList<T>("Reason", "GetReasonCodes", parameterList, string.Empty, WebApiUri.Authenticate);
                if (dataResponseList != default(DataResponseList<T>))
                {
                    if (dataResponseList._errorCode == ErrorCodes.WebApiAuthenticationTokenExpired || dataResponseList._errorCode == ErrorCodes.WebApiAuthenticationTokenInvalid)
                    {
                        var refreshToken = await RefreshAuthToken(string.Empty);
                        if (refreshToken != null && refreshToken.Data != null)
                        {
                            // One refresh per failure, then a single retry of the same request.
                            DataResponseList<T> retryResponse = await GetDataList<T>("Reason", "GetReasonCodes", parameterList, string.Empty, WebApiUri.Authenticate);
                            if (retryResponse != default(DataResponseList<T>))
                            {
                                // The retry result is returned as it is, even if it carries a
                                // different error code.
                                return retryResponse;
                            }
                            Tools.SetDataResponseList<T>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                            return returnValue;
                        }
                        else
                        {
                            // If the refresh fails, the caller gets the original token error code,
                            // which marks the case as an authentication problem.
                            Tools.SetDataResponseList<T>(ref returnValue, dataResponseList._errorCode, Interfaces.None);
                            return returnValue;
                        }
                    }
                    else
                    {
                        returnValue = dataResponseList;
                    }
                }
                else
                {
                    // A default value from GetDataList means nothing came back, so it is reported
                    // as a failed request.
                    Tools.SetDataResponseList<T>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList<T>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                // The exception is logged after the failure code is set, and the method still
                // returns a response.
                Tools.PostError(ex);
            }
            return returnValue;
        }
    }
}
