/*
 * Sends punch uploads and device registration confirmations to web services and turns their
 * replies into response objects that carry error codes. UploadPunches posts the caller's JSON
 * through GetData, using a site and clock code taken from the shared clock profile. On an expired
 * or corrupted token it refreshes the token through RefreshAuthToken and retries once.
 * PostNewHCMRegistration serializes the registration details together with a password and security
 * code, posts them through PostRegHCMJsonData, and maps the service's success flag to an error
 * code. Both methods catch exceptions, log them with Tools.PostError and return an error response
 * instead of throwing.
 */
using System;
using NLog;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.ProfileModel;
using UploadedPunchReturned = FenteRio.Data.Models.WebApiModel.UploadedPunchReturned;


namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        ///<Summary>
        ///Post new punches to server
        ///</Summary>
        ///<param Name="pPostJsonData">Json file containing the punches which want to upload.</param>
        ///<returns>
        ///Returns Uploaded punch for clock model success; An warning or error message and code otherwise
        ///</returns>
        internal async Task<DataResponse<UploadedPunchReturned>> UploadPunches(string pPostJsonData)
        {
            // The default response is either replaced by the service reply or has an error code
            // set on it below, so something is returned on every path.
            DataResponse<UploadedPunchReturned> lDataResponse = Tools.GetDefaultResponse<UploadedPunchReturned>();
            try
            {
                // With no clock profile both IDs stay 0 and the parameter becomes "SiteCode=0-0";
                // with site 12 and clock 3 it becomes "SiteCode=12-3".
                Int32 liSiteId = 0, liClockId = 0;
                //It will bring an error if clock ID has not been set yet. It is only the case for web testing.
                if (_context.ClockProfile != null)
                {
                    liSiteId = _context.ClockProfile.iSiteID;
                    liClockId = _context.ClockProfile.iClockID;
                }
                String lUriParam = "SiteCode=" + liSiteId.ToString() + "-" + liClockId.ToString();
                DataResponse<UploadedPunchReturned> lWebResponse = await GetData<UploadedPunchReturned>("Punch", "UploadPunches", lUriParam, pPostJsonData, WebApiUri.TimeClock);
                // Only these two token error codes trigger a refresh. Any other error code in a
                // non-null reply is passed through unchanged by the final else.
                if ((lWebResponse != null) && ((lWebResponse._errorCode == ErrorCodes.AuthenticationTokenExpired) || (lWebResponse._errorCode == ErrorCodes.CorruptedAuthenticationToken)))
                {
                    // A null reply, or a reply with null Data, from the refresh counts as a failed
                    // refresh.
                    DataResponse<Guid?> lResponse = await RefreshAuthToken("");
                    if ((lResponse != null) && (lResponse.Data != null))
                    {
                        // Retries the upload once after a successful token refresh.
                        lWebResponse = await GetData<UploadedPunchReturned>("Punch", "UploadPunches", lUriParam, pPostJsonData, WebApiUri.TimeClock);
                        // A null reply to the retry is mapped to CServiceNoData, the same way a
                        // null first reply is handled.
                        if (lWebResponse != null)
                            lDataResponse = lWebResponse;
                        else
                            Tools.SetDataResponse(ref lDataResponse, ErrorCodes.CServiceNoData, Interfaces.TimeClock);
                    }
                    else
                    {
                        // When the refresh fails, the token error code from the first reply is
                        // reported rather than a generic no-data code.
                        Tools.SetDataResponse(ref lDataResponse, lWebResponse._errorCode, Interfaces.TimeClock);
                        return lDataResponse;
                    }
                }
                else if (lWebResponse == null)
                {
                    //If HTTP error code, then lWebResponse = null
                    Tools.SetDataResponse(ref lDataResponse, ErrorCodes.CServiceNoData, Interfaces.TimeClock);
                }
                else
                {
                    lDataResponse = lWebResponse;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised by the upload, the refresh or the retry is logged and
                // reported as CServiceNoData.
                Tools.SetDataResponse(ref lDataResponse, ErrorCodes.CServiceNoData, Interfaces.TimeClock);
                Tools.PostError(ex, "");
            }
            return lDataResponse;
        }

        internal async Task<RegistrationConfirmResponse> PostNewHCMRegistration(FenteRio.Data.Models.RegistrationModel.Registration pRegistration, String pPassword, String pRegToken, String pDeviceOSType)
        {
            try
            {
                String lsContent = Newtonsoft.Json.JsonConvert.SerializeObject(new ValidateSecurityCodePostObject {
                    UserID = pRegistration.cRegisterUserID,
                    Password = pPassword,
                    Code = pRegToken,
                    DeviceID = pRegistration.cDeviceID,
                    AppVersionNumber = pRegistration.cAppVersion,
                    DeviceModel = pRegistration.cDeviceModel,
                    DeviceOSType = pDeviceOSType
                });
                // No query parameters are sent; all values travel in the JSON body, and
                // cVerifyToken is passed to the post separately.
                String lsParams = "";
                RegistrationConfirmResponse lData = new RegistrationConfirmResponse();
                String lWebResult = await PostRegHCMJsonData(_context.GetWebApiUri("STS/DeviceRegistration", "ValidateSecurityCode", lsParams, WebApiUri.HCM), lsContent, pRegistration.cVerifyToken);

                // Deserialize
                if (lWebResult != "")
                {
                    // Only the success flag and the message of the deserialized reply are used.
                    var lResult = JsonConvert.DeserializeObject<HCMDataResponse>(lWebResult);

                    lData.DeviceID = pRegistration.cDeviceID;
                    lData._interfaceID = Interfaces.HCM;
                    if (lResult.success)
                    {
                        lData._errorCode = ErrorCodes.NoError;
                        lData._errorDescription = "";
                    }
                    else
                    {
                        // Any unsuccessful reply is mapped to CSecurityCodeExpired, with the
                        // service's message kept as the description.
                        lData._errorCode = ErrorCodes.CSecurityCodeExpired;
                        lData._errorDescription = lResult.message;
                    }
                }
                else
                {
                    // An empty reply is treated as a failed validation, but DeviceID is not set on
                    // this path.
                    lData._interfaceID = Interfaces.HCM;
                    lData._errorCode = ErrorCodes.CSecurityCodeExpired;
                    lData._errorDescription = "";
                }

                return lData;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                // This path labels the response with the TimeClock interface and
                // CServiceUnavailable, while the other paths use the HCM interface.
                return new RegistrationConfirmResponse { _interfaceID = Interfaces.TimeClock, _errorCode = ErrorCodes.CServiceUnavailable, _errorDescription = "" };
            }
        }
    }
}
