/*
 * Passes mobile sign-in, profile, version and configuration requests to a server-access object, or
 * a local-access object for the profile, and returns their DataResponse results. Sign-in runs the
 * password through Tools.Encrypt first and, on success, stores the clear password and the base64
 * output on the returned authentication. The version and configuration getters wrap the server
 * call in try/catch, send exceptions to Tools.PostError, and return a fallback response when the
 * call fails.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.FieldConfigurationModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.MyCompanyModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        public async Task<DataResponse<MobileAuthentication>> GenerateMobileAuthentication(string login, string password, bool safteyPopUpObserved = false)
        {
            // Tools.Encrypt gives two outputs: the encrypted value is sent to the server and the
            // base64 value is kept for offline mode.
            Tools.Encrypt(password, out var base64, out var encrypt);

            var signIn = await _serverAccess.SignIn(login, encrypt);
            // No try/catch here, so exceptions from SignIn reach the caller; a non-success
            // response is returned as is.
            if (signIn._errorCode == ErrorCodes.Request_Success)
            {
                var mobileAuthentication = signIn._result;
                mobileAuthentication.ClearPassword = password;
                mobileAuthentication.CryptForOfflineMode = base64;
                // The result is wrapped in a new response through CreateDataResponse.
                return mobileAuthentication.CreateDataResponse();
            }

            return signIn;
        }

        public async Task<DataResponse<MobileProfile>> GetMobileProfile()
        {
            // The profile is read from local storage, not from the server.
            return await _localAccess.GetMobileProfileFromLocal(true);
        }

        public async Task<DataResponse<string>> GetNewestMobileVersion()
        {
            var dataResponse = new DataResponse<string>();

            try
            {
                dataResponse = await _serverAccess.GetMobileVersion();
                // A non-success answer is still returned below because dataResponse was
                // reassigned; only an exception leaves the empty new DataResponse.
                if (dataResponse._errorCode == ErrorCodes.Request_Success)
                {
                    return dataResponse;
                }
            }
            catch (Exception e) { Tools.PostError(e); }

            return dataResponse;
        }

        public async Task<DataResponse<string>> GetNewestMobileVersionRegistration()
        {
            var dataResponse = new DataResponse<string>();

            try
            {
                dataResponse = await _serverAccess.GetMobileVersionReg();
                if (dataResponse._errorCode == ErrorCodes.Request_Success)
                {
                    return dataResponse;
                }
            }
            catch (Exception e) { Tools.PostError(e); }

            return dataResponse;
        }

        public async Task<DataResponse<MyCompanyConfig>> GetMyCompanyConfig()
        {
            var defaultResponse = Tools.GetDefaultResponse<MyCompanyConfig>();
            try
            {
                var companyConfig = await _serverAccess.GetMyCompanyConfig();
                // Unlike the version getters, a non-success server answer is dropped and the
                // default from Tools.GetDefaultResponse is returned.
                if (companyConfig._errorCode == ErrorCodes.Request_Success)
                {
                    return companyConfig;
                }
            }
            catch (Exception e) { Tools.PostError(e); }


            return defaultResponse;
        }

        public async Task<DataResponseList<FieldConfiguration>> GetMyTeamFieldConfigurations(string section)
        {
            var defaultResponse = Tools.GetDefaultResponseList<FieldConfiguration>();
            try
            {
                var companyConfig = await _serverAccess.GetMyTeamFieldConfiguration(section);
                // A non-success or throwing call falls back to the default list response.
                if (companyConfig._errorCode == ErrorCodes.Request_Success)
                {
                    return companyConfig;
                }
            }
            catch (Exception e) { Tools.PostError(e); }


            return defaultResponse;
        }
    }
}
