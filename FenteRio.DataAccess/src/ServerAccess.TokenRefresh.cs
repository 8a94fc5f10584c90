/*
 * Authenticates the device against the server and, on success, stores the returned credentials in
 * the shared context. RefreshAuthToken posts the saved registration's login and device ID with
 * either the context password or a beacon value. It stores the returned Guid in the clock or the
 * regular auth slot depending on the app type, and the post methods of this class call it when the
 * server rejects their authentication. RefreshJwtToken does the same with a registration and
 * password passed in and stores a JWT string. RegisterDevice posts registration details and
 * returns the server's reply without changing the context.
 */
using System;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    using Data.Enumerations;
    using Message.Services;
    using FenteRio.Data;
    using FenteRio.Data.Models;
    using FenteRio.Data.Models.Base.AuthenticationModel;
    using FenteRio.Data.Models.Base.RegistrationModel;
    using FenteRio.Data.Models.EffectiveRuleModel;
    using FenteRio.Data.Models.FeedModel;
    using FenteRio.Data.Models.GpsStatusModel;
    using FenteRio.Data.Models.MessageModel;
    using FenteRio.Data.Models.NewsModel;
    using FenteRio.Data.Models.WebApiModel;
    using Newtonsoft.Json;

    internal partial class ServerAccess
    {
        /// <summary>
        /// BeaconMajor selects the credentials. An empty string sends the context password. Any
        /// other value, null included, is sent as the password with isBeacon=true in the query.
        /// </summary>
        public async Task<DataResponse<Guid?>> RefreshAuthToken(string BeaconMajor)
        {
            var response = Tools.GetDefaultResponse<Guid?>();
            string deviceID = "";
            string login = "";
            bool? isUser = null;
            // Without a saved registration no request is made. Otherwise null login and device
            // fields are sent as empty strings, and a missing IsUser is sent as null.
            if (_context.Registration != null)
            {
                if (_context.Registration.cRegisterUserID != null)
                    login = _context.Registration.cRegisterUserID;
                if (_context.Registration.cDeviceID != null)
                    deviceID = _context.Registration.cDeviceID;
                if (_context.Registration.lIsUser.HasValue)
                    isUser = _context.Registration.lIsUser;
            }
            else
            {
                Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_NoRegistrationSaved, Interfaces.DataAccess_ServerAccess);
                return response;
            }
            try
            {
                string query = "";
                string passwordStr = "";
                if(BeaconMajor != "")
                {
                    query = "isBeacon=true";
                    passwordStr = BeaconMajor;
                }
                else
                {
                    passwordStr = _context.Password;
                }

                var data = JsonConvert.SerializeObject(new AuthPostObject { DeviceID = deviceID, Login = login, Password = passwordStr, IsUser = isUser });

                var dataResponse = await GetData<Guid?>(WebApiController.MobileAuthentication, WebApiAction.RefreshAuthToken, query, data);
                if(dataResponse != null)
                {
                    response = dataResponse;
                    // A response with null Data becomes a data-not-retrieved error even if the
                    // server set no error code, so callers can rely on Data.HasValue alone.
                    if (response != null && response.Data != null && response.Data.HasValue)
                    {
                        // App type 1 stores the token in ClockAuth, and every other value,
                        // including 0, stores it in Auth. The context changes only when a token
                        // was returned.
                        if (_context.Registration.nAppType == 1)
                            _context.ClockAuth.uAuthToken = response.Data;
                        else
                            _context.Auth.uAuthToken = response.Data;
                    }
                    else
                        Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
                }
                else
                    Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
            }
            catch (Exception e)
            {
                // Exceptions from serialization or the request become a data-not-retrieved error,
                // and no token is stored.
                Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
                Tools.PostError(e);
            }

            return response;
        }

        /// <summary>
        /// Unlike RefreshAuthToken, this uses the registration and password passed in rather than
        /// the context's. It always sends IsUser as false, sends an empty query, and writes the
        /// result to Auth.JwtToken whatever the app type.
        /// </summary>
        public async Task<DataResponse<string>> RefreshJwtToken(Registration pRegistration, string pPassword)
        {
            var response = Tools.GetDefaultResponse<string>();

            // A null registration skips the request and returns NoRegistrationSaved.
            if (pRegistration != null)
            {
                string deviceID = "";
                string login = "";
                bool? isUser = null;
                if (pRegistration.cRegisterUserID != null)
                    login = pRegistration.cRegisterUserID;
                if (pRegistration.cDeviceID != null)
                    deviceID = pRegistration.cDeviceID;
                isUser = false;

                try
                {
                    var password = pPassword;


                    var data = JsonConvert.SerializeObject(new AuthPostObject 
                    { DeviceID = deviceID, Login = login, Password = password, IsUser = isUser });

                    var dataResponse = await GetData<string>(WebApiController.MobileAuthentication, 
                        WebApiAction.RefreshJwtToken, "", data);
            if(dataResponse != null)
                    {
                        response = dataResponse;
                        // Any non-null string, including an empty one, counts as success here;
                        // only null Data is turned into an error.
                        if (response != null && response.Data != null)
                        {
                            _context.Auth.JwtToken = response.Data;
                        }
                        else
                            Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
                    }
                    else
                        Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
                }
                catch (Exception e)
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
                    Tools.PostError(e);
                }
            }
            else
                Tools.SetDataResponse(ref response, ErrorCodes.DataAccess_NoRegistrationSaved, Interfaces.DataAccess_ServerAccess);
            return response;
        }

        /// <summary>
        /// This method makes no context checks. A null registration throws inside the try block
        /// and, like any other exception, is posted and answered with a fresh default response
        /// instead of an error code.
        /// </summary>
        public async Task<DataResponse<string>> RegisterDevice(FenteRio.Data.Models.RegistrationModel.Registration pRegistration, string pPassword, SendTokenTo pSendTokenToEnum,
            string pDeviceSetupSeq)
        {
            try
            {
                // App type 1 maps to user type 3, and any other app type sends 0.
                var userType = 0;
                if (pRegistration.nAppType == 1)
                    userType = 3;
                var data = JsonConvert.SerializeObject(new RegistrationPostObject 
                { UserType = userType, UserID = pRegistration.cRegisterUserID, 
                    Password = pPassword, 
                     DeviceID = pRegistration.cDeviceID, 
                    ClockAppVersion = Tools.ClockAppVersion, 
                     ClockOSVersion = Tools.ClockOSVersion });

                // SendTokenTo is sent as its integer value, and DeviceType carries the raw app
                // type, so app type 1 gives DeviceType=1 in the query.
                var newsFeedUri = $"ClientID={pRegistration.cClientID}&DeviceType={pRegistration.nAppType}"
                    + $"&DeviceID={pRegistration.cDeviceID}&ValidationCode={pRegistration.cNEWSValidationKey}"
                    + $"&SendTokenTo={(int)pSendTokenToEnum}&DeviceModel={pRegistration.cDeviceModel}"
                    + $"&DeviceVersion={pRegistration.cAppVersion}&DeviceSetupSeq={pDeviceSetupSeq}";

                // Unlike the other calls in these files, this one passes WebApiUri.Registration.
                // The server response is returned as is, with no auth retry and no null check.
                return await GetData<string>(WebApiController.DeviceRegistration, WebApiAction.RegisterDevice, newsFeedUri, data,
                    WebApiUri.Registration);
                }
            catch (Exception e)
                {
                Tools.PostError(e);
                return Tools.GetDefaultResponse<string>();
            }
        }

    }
}
