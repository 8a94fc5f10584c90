/*
 * Fetches the public messages for the current device, user or employee from the MobileMessage
 * controller. Tools.ProcessDeviceOrUserOrEmployeeSeq fills in the caller's sequence number and
 * whether it is a user or a clock, and these go into the query string. If the server reports an
 * expired or invalid token, RefreshAuthToken is called and the same request is repeated. Other
 * responses are returned as they are, and an empty response or an exception becomes
 * WebApiFailedToCompleteClientRequest.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Extentions;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.WebApiModel;
using Plugin.Geolocator;
using System;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        public async Task<DataResponseList<PublicMessage>> GetPublicMessages()
        {
            DataResponseList<PublicMessage> returnValue = Tools.GetDefaultResponseList<PublicMessage>();
            try
            {
                // These start at 0 and false, so any value that ProcessDeviceOrUserOrEmployeeSeq
                // leaves unset is sent with its starting value.
                int accessSeq = 0;
                bool isUser = false, isClock = false;
                Tools.ProcessDeviceOrUserOrEmployeeSeq(_context, ref accessSeq, ref isUser, ref isClock);
                // Booleans format as True or False. For example, sequence 42 on a clock with no
                // user gives Seq=42&IsUser=False&IsClock=True.
                string parameterList = $"Seq={accessSeq}&IsUser={isUser}&IsClock={Convert.ToString(isClock)}";

                DataResponseList<PublicMessage> dataResponseList = await this.GetDataList<PublicMessage>("MobileMessage", "GetPublicMessages", parameterList, string.Empty, WebApiUri.Authenticate);
                // A default value here means no response at all, which is handled in the outer
                // else as a failed request.
                if (dataResponseList != default(DataResponseList<PublicMessage>))
                {
                    if (dataResponseList._errorCode == ErrorCodes.WebApiAuthenticationTokenExpired || dataResponseList._errorCode == ErrorCodes.WebApiAuthenticationTokenInvalid)
                    {
                        // An empty string is passed to RefreshAuthToken, and the refresh counts as
                        // successful only when the result and its Data are both non-null.
                        var refreshToken = await RefreshAuthToken(string.Empty);
                        if (refreshToken != null && refreshToken.Data != null)
                        {
                            // Retries once only after a refresh returned data; if the server still
                            // rejects the refreshed token, that error is returned to the caller.
                            dataResponseList = await this.GetDataList<PublicMessage>("MobileMessage", "GetPublicMessages", parameterList, string.Empty, WebApiUri.Authenticate);
                            if (dataResponseList != default(DataResponseList<PublicMessage>))
                                returnValue = dataResponseList;
                            else
                                Tools.SetDataResponseList<PublicMessage>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                            return returnValue;
                        }
                        else
                        {
                            // When the refresh fails, the original expired or invalid token code
                            // is returned instead of a generic failure, so the caller can tell
                            // that re-authentication is needed.
                            Tools.SetDataResponseList<PublicMessage>(ref returnValue, dataResponseList._errorCode, Interfaces.None);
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
                    Tools.SetDataResponseList<PublicMessage>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged after the error code is set, and execution continues to
                // the common return below.
                Tools.SetDataResponseList<PublicMessage>(ref returnValue, ErrorCodes.WebApiFailedToCompleteClientRequest, Interfaces.None);
                Tools.PostError(ex);
            }
            return returnValue;
        }
    }
}
