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
    using FenteRio.Data.Interface;
    using FenteRio.Data.Models.Base;
    using FenteRio.Data.Models.Base.AuthenticationModel;
    using FenteRio.Data.Models.Base.PunchingModel;
    using FenteRio.Data.Models.Base.WebApiModel;
    using FenteRio.Data.Models.AuthenticationModel;
    using FenteRio.Data.Models.ProfileModel;
    using FenteRio.Data.Models.PunchingModel;
    using FenteRio.Data.Models.WebApiModel;
    using FenteRio.Data.Models.MyCompanyModel;
    using Sockets.Plugin;
    using Sockets.Plugin.Abstractions;
    using Newtonsoft.Json;
    using FenteRio.Data.Models.AccessModel;

    /// <summary>
    /// This implements the Data Access Layer to the server functions
    /// </summary>
    internal partial class ServerAccess
    {
        /// <summary>
        /// Fetches the access rights for the signed-in user or employee. If the token has expired
        /// or been blocked, it renews the token and runs the whole method again.
        /// </summary>
        internal async Task<DataResponse<MobileAccess>> GetMobileAccess<T>()
        {
            // Starts from the default response so that every exit path returns a non-null object.
            DataResponse<MobileAccess> dataResponse = Tools.GetDefaultResponse<MobileAccess>();

            // Both the profile and the registration are required. Without them the result is
            // AuthenticationRequired and no server call is made.
            if (_context.Profile != null && _context.Registration != null)
            {
                try
                {
                    // Stays 0 when the matching User or Employee record is null.
                    int iAccessSeq = 0;

                    // Determine if we get settings for User or Employee
                    if (_context.Registration.lIsUser == true)
                    {
                        // Get User settings
                        if (_context.Profile.User != null)
                        {
                            iAccessSeq = _context.Profile.User.iAccessSeq;
                        }
                    }
                    else
                    {
                        // Get Employee settings
                        if (_context.Profile.Employee != null)
                        {
                            iAccessSeq = _context.Profile.Employee.iAccessSeq;
                        }
                    }

                    string urlParameters = "AccessSeq=" + iAccessSeq.ToString();

                    DataResponse<MobileAccess> dataResponseResult = await GetData<MobileAccess>("MobileAccess", "GetMobileAccess", "", "");

                    if (dataResponseResult != null)
                    {
                        // Only these two token errors lead to a renewal. Any other error code is
                        // passed through unchanged.
                        if (dataResponseResult._errorCode == ErrorCodes.MobileTokenExpired || dataResponseResult._errorCode == ErrorCodes.MobileTokenBlocked)
                        {
                            DataResponse<Guid?> refreshAuthTokenResponse = await RefreshAuthToken();

                            if (refreshAuthTokenResponse != null && refreshAuthTokenResponse.Data != null)
                            {
                                // This retry is a recursive call, so it repeats the context checks
                                // and may renew the token again if the new call also reports a
                                // token error.
                                dataResponseResult = await GetMobileAccess<T>();
                            }
                            else
                            {
                                // A failed renewal reports the original token error rather than a
                                // generic server error, so callers can tell that a new sign-in is
                                // needed.
                                Tools.SetDataResponse(ref dataResponse, dataResponseResult._errorCode, Interfaces.IServerAccess);
                                return dataResponse;
                            }
                        }

                        dataResponse = dataResponseResult;
                    }
                    else
                    {
                        // A null result from GetData is reported as ServerAccessError.
                        Tools.SetDataResponse(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                    }
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponse(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                    // The exception is logged and turned into an error response, so callers never
                    // see it thrown.
                    Tools.PostError(ex);
                }
            }
            else
            {
                Tools.SetDataResponse(ref dataResponse, ErrorCodes.AuthenticationRequired, Interfaces.IServerAccess);
            }

            return dataResponse;
        }

        /// <summary>
        /// Signs in with the device ID and credentials. The credentials are sent as a JSON body and
        /// the version details as URL parameters. This method does not renew the token.
        /// </summary>
        internal async Task<DataResponse<MobileAuthentication>> GetMobileAuthentication<T>(string pDeviceID, string pUsername, string pPassword, bool? pIsUser, string pUpdateVersionStr, AppType pSource)
        {
            DataResponse<MobileAuthentication> dataResponse = Tools.GetDefaultResponse<MobileAuthentication>();
            string jsonData = JsonConvert.SerializeObject(
              new AuthPostObject
              {
                  DeviceID = pDeviceID,
                  Login = pUsername,
                  Password = pPassword,
                  IsUser = pIsUser,
              });

            bool bMultiLanguageVersion = true;
            // A bool concatenated into a string gives "True" or "False". AppType is sent as its
            // integer value.
            string urlParameters = "MultiLanguageFunckeyDL=" + bMultiLanguageVersion + "&UpdateVersionStr=" + pUpdateVersionStr + "&Source=" + (int)pSource;

            DataResponse<T> dataResponseResult = await GetData<T>("MobileAuthentication", "GetMobileAuthentication", urlParameters, jsonData);

            if (dataResponseResult != null)
            {
                // T must be MobileAuthentication. For any other type, the "as" cast yields null
                // and null is returned in place of the default response.
                dataResponse = dataResponseResult as DataResponse<MobileAuthentication>;
            }

            return dataResponse;
        }

        /// <summary>
        /// Fetches the profile for a user, an employee or a clock device. The token renewal and
        /// retry work as in GetMobileAccess.
        /// </summary>
        internal async Task<DataResponse<MobileProfile>> GetMobileProfile<T>()
        {
            DataResponse<MobileProfile> dataResponse = Tools.GetDefaultResponse<MobileProfile>();

            if (_context.Profile != null && _context.Registration != null)
            {
                try
                {
                    int iSeq = 0;
                    int iAccessSeq = 0;
                    // Null means the registration does not say whether this is a user or an
                    // employee.
                    bool? lIsUser = null;
                    bool lIsClock = false;

                    // Determine if we get profile for User or Employee
                    if (_context.Registration.lIsUser == true)
                    {
                        // Get User settings
                        if (_context.Profile.User != null)
                        {
                            iSeq = _context.Profile.User.iSeq;
                            iAccessSeq = _context.Profile.User.iAccessSeq;
                        }
                    }
                    else if (_context.Registration.lIsUser == false)
                    {
                        // Get Employee settings
                        if (_context.Profile.Employee != null)
                        {
                            iSeq = _context.Profile.Employee.iSeq;
                            iAccessSeq = _context.Profile.Employee.iAccessSeq;
                        }
                        else if (_context.ClockProfile != null)
                        {
                            iSeq = _context.ClockProfile.iSeq;
                            lIsClock = true;
                        }
                    }

                    lIsUser = _context.Registration.lIsUser;
                    // Example: an employee with iSeq 12 and iAccessSeq 3 sends
                    // "Seq=12&AccessSeq=3&IsUser=False&IsClock=False".
                    string urlParameters = "Seq=" + iSeq + "&AccessSeq=" + iAccessSeq + "&IsUser=" + Convert.ToString(lIsUser) + "&IsClock=" + Convert.ToString(lIsClock);

                    DataResponse<MobileProfile> dataResponseResult = await GetData<MobileProfile>("MobileProfile", "GetMobileProfile", urlParameters, "");

                    if (dataResponseResult != null)
                    {
                        if (dataResponseResult._errorCode == ErrorCodes.MobileTokenExpired || dataResponseResult._errorCode == ErrorCodes.MobileTokenBlocked)
                        {
                            DataResponse<Guid?> refreshAuthTokenResponse = await RefreshAuthToken();

                            if (refreshAuthTokenResponse != null && refreshAuthTokenResponse.Data != null)
                            {
                                // The retry is recursive, so the values above are read again from
                                // the context after the renewal.
                                dataResponseResult = await GetMobileProfile<T>();
                            }
                            else
                            {
                                Tools.SetDataResponse(ref dataResponse, dataResponseResult._errorCode, Interfaces.IServerAccess);
                                return dataResponse;
                            }
                        }

                        dataResponse = dataResponseResult;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                    }
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponse(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                    Tools.PostError(ex);
                }
            }
            else
            {
                Tools.SetDataResponse(ref dataResponse, ErrorCodes.AuthenticationRequired, Interfaces.IServerAccess);
            }

            return dataResponse;
        }

        /// <summary>
        /// Exceptions are logged and replaced by a default response. This call makes no token
        /// check.
        /// </summary>
        internal async Task<DataResponse<string>> GetMobileVersion()
        {
            DataResponse<string> dataResponse;

            try
            {
                string urlParameters = "";

                dataResponse = await GetData<string>("MobileAuthentication", "GetMobileVersion", urlParameters, "");
            }
            catch (Exception ex)
            {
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

                // Uses the "GetMobileVersion" action on the device registration endpoint, which is
                // served from the DataRegistration base address rather than the default one.
                dataResponse = await GetData<string>("DeviceRegistration", "GetMobileVersion", urlParameters, "", WebApiUri.DataRegistration);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                dataResponse = Tools.GetDefaultResponse<string>();
            }

            return dataResponse;
        }

        /// <summary>
        /// Unlike the other methods, this does not require a profile or registration before calling
        /// the server.
        /// </summary>
        internal async Task<DataResponse<MyCompanyConfig>> GetMyCompanySettings()
        {
            DataResponse<MyCompanyConfig> dataResponse = Tools.GetDefaultResponse<MyCompanyConfig>();

            try
            {
                dataResponse = await GetData<MyCompanyConfig>("MyCompanySettings", "GetMyCompanySettings", "", "");

                if (dataResponse != null)
                {
                    if (dataResponse._errorCode == ErrorCodes.MobileTokenExpired || dataResponse._errorCode == ErrorCodes.MobileTokenBlocked)
                    {
                        DataResponse<Guid?> refreshAuthTokenResponse = await RefreshAuthToken();

                        if (refreshAuthTokenResponse != null && refreshAuthTokenResponse.Data != null)
                        {
                            // The recursive retry replaces dataResponse directly, so its result,
                            // whether success or error, is what gets returned.
                            dataResponse = await GetMyCompanySettings();
                        }
                        else
                        {
                            // Sets the response to the server's own token error code when the
                            // renewal fails.
                            Tools.SetDataResponse<MyCompanyConfig>(ref dataResponse, dataResponse._errorCode, Interfaces.IServerAccess);
                        }
                    }
                }
                else
                {
                    Tools.SetDataResponse<MyCompanyConfig>(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse<MyCompanyConfig>(ref dataResponse, ErrorCodes.ServerAccessError, Interfaces.IServerAccess);
                Tools.PostError(ex);
            }

            return dataResponse;
        }
    }
}
