/*
 * Server calls for point summaries, client-farm compatibility and pay-policy overtime rules. Each
 * call goes through GetDataList or GetData with a controller name, an action name and a query
 * string. A null reply or a thrown exception becomes EXCEPTION_CIL, tagged with the SERVERACCESS
 * interface, and exceptions are also passed to PostError. Only GetPointSummary retries after
 * renewing the auth token. GetPayPolicyOvertime checks local auth and profile state before it
 * contacts the server.
 */
using FenteRio.Data;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PointModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ShiftModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ProvisionModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// The result starts as the default list response, and each failure path overwrites it
        /// through SetDataResponseList rather than returning null.
        /// </summary>
        internal async Task<DataResponseList<T>> GetPointSummary<T>(int pEmployeeSeq)
        {
            DataResponseList<T> result = Tools.GetDefaultResponseList<T>();
            string UriArg = $"iEmployeeSeq={pEmployeeSeq.ToString()}";
            try
            {
                DataResponseList<T> dataResponse = await GetDataList<T>("Point", "GetPointSummary", UriArg);
                if (dataResponse != null)
                {
                    // An expired or invalid token triggers one renewal and then the same request
                    // is sent once more.
                    if (dataResponse._errorCode == ErrorCodes.EXCEPTION_EXP_TOKEN_INVALID
                        || dataResponse._errorCode == ErrorCodes.VALIDATION_VALTOKEN_INVALID)
                    {
                        // Renewal counts as successful only when the returned Data holds a Guid,
                        // not merely when a response object comes back.
                        DataResponse<Guid?> refreshAuthToken = await RefreshAuthToken("");
                        if (refreshAuthToken != null && refreshAuthToken.Data != null)
                        {
                            // The retried reply is not checked for token errors again, so each
                            // call refreshes at most once and a second token error passes through
                            // to the caller.
                            dataResponse = await GetDataList<T>("Point", "GetPointSummary", UriArg);
                            if (dataResponse == null)
                            {
                                Tools.SetDataResponseList(ref result, ErrorCodes.EXCEPTION_CIL, Interfaces.SERVERACCESS);
                                return result;
                            }
                        }
                        else
                        {
                            // When renewal fails, the caller gets the original token error code
                            // rather than one from the refresh attempt.
                            Tools.SetDataResponseList(ref result, dataResponse._errorCode, Interfaces.SERVERACCESS);
                            return result;
                        }
                    }
                    // Any other server error code is handed back unchanged along with the
                    // response.
                    result = dataResponse;
                }
                else
                    Tools.SetDataResponseList(ref result, ErrorCodes.EXCEPTION_CIL, Interfaces.SERVERACCESS);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList(ref result, ErrorCodes.EXCEPTION_CIL, Interfaces.SERVERACCESS);
                Tools.PostError(ex);
            }
            return result;
        }

        internal async Task<DataResponse<string>> CheckCompatibility(Registration pRegistration)
        {
            try
            {
                int _ClientType = 0;
                // DeviceType is 1 only when nAppType is 1; any other value, such as 3, is sent as
                // DeviceType=0.
                if (pRegistration.nAppType == 1)
                    _ClientType = pRegistration.nAppType;

                int _ServiceType = 8;

                // For example, client ID ABC with nAppType 1 gives
                // ClientID=ABC&ServiceType=8&DeviceType=1.
                string _uriArg = $"ClientID={pRegistration.cClientID}&ServiceType={_ServiceType.ToString()}&DeviceType={_ClientType.ToString()}";
                return await GetData<string>("ClientFarm", "GetClientFarm", _uriArg);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            // Unlike the other methods, an exception here yields the default response with no
            // error code set by this method.
            return Tools.GetDefaultResponse<string>();
        }

        internal async Task<DataResponseList<PayPolicyV2>> GetPayPolicyOvertime(int nPayPolicy)
        {
            DataResponseList<PayPolicyV2> result = Tools.GetDefaultResponseList<PayPolicyV2>();
            // Either the user token or the clock token is enough; with both null the request is
            // refused locally with EXCEPTION_CIL.
            if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null) {
                Tools.SetDataResponseList(ref result, ErrorCodes.EXCEPTION_CIL, Interfaces.SERVERACCESS);
            }
            else
            {
                // A loaded profile is also required, otherwise VALIDATION_UNANTICIPATED is
                // returned without a server call; token errors from this endpoint are not retried.
                if (_context.Profile == null) {
                    Tools.SetDataResponseList(ref result, ErrorCodes.VALIDATION_UNANTICIPATED, Interfaces.SERVERACCESS);
                }
                else
                { 
                    try
                    {
                        string UriArg = $"nPayPolicy={nPayPolicy.ToString()}";
                        DataResponseList<PayPolicyV2> dataResponse = await GetDataList<PayPolicyV2>("TimesheetDetail", "GetPolicyOvertimeList", UriArg);

                        if (dataResponse != null)
                            result = dataResponse;
                        else
                            Tools.SetDataResponseList(ref result, ErrorCodes.EXCEPTION_CIL, Interfaces.SERVERACCESS);
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponseList(ref result, ErrorCodes.EXCEPTION_CIL, Interfaces.SERVERACCESS);
                        Tools.PostError(ex);
                    }
                }
            }
            return result;
        }
    }
}
