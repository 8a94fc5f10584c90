/*
 * Sends mobile authentication, version and company-settings requests to the server by passing a
 * controller name, action name, query string and body to the shared GetData helper. Authentication
 * puts the credentials into a JSON body and app details into the query. The two version calls send
 * an empty query and body, and on an exception they post the error and return a default response.
 * The company-settings call refreshes the auth token once and repeats the request when the server
 * reports the token expired or blocked.
 */
namespace FenteRio.DataAccess
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Plugin.Geolocator;
    using Xamarin.Essentials;
    using SQLite;
    using FenteRio.Data;
    using FenteRio.Data.Enumerations;
    using FenteRio.Data.Models.Base;
    using FenteRio.Data.Models.Base.AuthenticationModel;
    using FenteRio.Data.Models.Base.WebApiModel;
    using FenteRio.Data.Models.AuthenticationModel;
    using FenteRio.Data.Models.ProfileModel;
    using FenteRio.Data.Models.WebApiModel;
    using FenteRio.Data.Models.MyCompanyModel;
    using Newtonsoft.Json;
    using FenteRio.Data.Models.AccessModel;
    using MobileAuthentication = FenteRio.Data.Models.AuthenticationModel.MobileAuthentication;

    /// <summary>
    /// This implements the Data Access Layer to the server functions
    /// </summary>
    internal partial class ServerAccess
    {

        /// <summary>
        /// T is passed to GetData and the result is cast with "as", so any object that is not a
        /// DataResponse&lt;MobileAuthentication&gt; becomes null and that null is returned.
        /// </summary>
        internal async Task<DataResponse<MobileAuthentication>> GetMobileAuthentication<T>(string pDeviceID, string pUsername, string pPassword, bool? pIsUser, string pUpdateVersionStr, AppType pSource)
        {
            // This default response is returned only when GetData itself returns null.
            DataResponse<MobileAuthentication> dataResponse = Tools.GetDefaultResponse<MobileAuthentication>();
            string jsonData = JsonConvert.SerializeObject(
              new AuthPostObject
              {
                  DeviceID = pDeviceID,
                  Login = pUsername,
                  Password = pPassword,
                  IsUser = pIsUser,
              });

            // The flag is fixed, so the query always holds the bool text "True", e.g.
            // "MultiLanguageFunckeyDL=True&UpdateVersionStr=1.2&Source=3" for version "1.2" and a
            // source whose enum value is 3; the version string is inserted as given.
            bool bMultiLanguageVersion = true;
            string urlParameters = "MultiLanguageFunckeyDL=" + bMultiLanguageVersion + "&UpdateVersionStr=" + pUpdateVersionStr + "&Source=" + (int)pSource;

            // Nothing here catches exceptions, so a failure in serialization or GetData reaches
            // the caller.
            DataResponse<T> dataResponseResult = await GetData<T>("MobileAuthentication", "GetMobileAuthentication", urlParameters, jsonData);

            if (dataResponseResult != null)
            {
                dataResponse = dataResponseResult as DataResponse<MobileAuthentication>;
            }

            return dataResponse;
        }

        internal async Task<DataResponse<string>> GetMobileVersion()
        {
            DataResponse<string> dataResponse;

            try
            {
                string urlParameters = "";

                // Both the query string and the body are empty.
                dataResponse = await GetData<string>("MobileAuthentication", "GetMobileVersion", urlParameters, "");
            }
            catch (Exception ex)
            {
                // The error is posted first and then replaced with a default response, so the
                // exception is not passed on to the caller.
                Tools.PostError(ex);
                dataResponse = Tools.GetDefaultResponse<string>();
            }

            return dataResponse;
        }

        internal async Task<DataResponse<string>> GetDeviceVersion()
        {
            DataResponse<string> dataResponse;

            try
            {
                string urlParameters = "";

                // Uses the same action name as GetMobileVersion but on the DeviceRegistration
                // controller, with WebApiUri.DataRegistration passed as the extra argument.
                dataResponse = await GetData<string>("DeviceRegistration", "GetMobileVersion", urlParameters, "", WebApiUri.DataRegistration);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                dataResponse = Tools.GetDefaultResponse<string>();
            }

            return dataResponse;
        }

        internal async Task<DataResponse<MyCompanyConfig>> GetMyCompanySettings()
        {
            DataResponse<MyCompanyConfig> dataResponse = Tools.GetDefaultResponse<MyCompanyConfig>();

            try
            {
                dataResponse = await GetData<MyCompanyConfig>("MyCompanySettings", "GetMyCompanySettings", "", "");

                if (dataResponse != null)
                {
                    // Only these two token errors start a refresh; any other error code is
                    // returned unchanged.
                    if (dataResponse._errorCode == ErrorCodes.MobileTokenExpired || dataResponse._errorCode == ErrorCodes.MobileTokenBlocked)
                    {
                        DataResponse<Guid?> refreshAuthTokenResponse = await RefreshAuthToken();

                        // The refresh counts as successful only when its response carries non-null
                        // Data, the new token Guid.
                        if (refreshAuthTokenResponse != null && refreshAuthTokenResponse.Data != null)
                        {
                            // The request is sent once more and its result replaces dataResponse
                            // directly, so it is returned whether success or error.
                            dataResponse = await GetData<MyCompanyConfig>("MyCompanySettings", "GetMyCompanySettings", "", "") ?? Tools.SetDataResponse<MyCompanyConfig>(ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                        }
                        else
                        {
                            // When the refresh fails, the original token error code is passed back
                            // to SetDataResponse with Interfaces.IServerAccess.
                            Tools.SetDataResponse<MyCompanyConfig>(ref dataResponse, dataResponse._errorCode, Interfaces.IServerAccess);
                        }
                    }
                }
                else
                {
                    // A null result from GetData is turned into ServerAccessError.
                    Tools.SetDataResponse<MyCompanyConfig>(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown anywhere above, including during the refresh or the retry,
                // ends as ServerAccessError.
                Tools.SetDataResponse<MyCompanyConfig>(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                Tools.PostError(ex);
            }

            return dataResponse;
        }
    }
}
