/*
 * Fetches cascade group linkages and cascading group values, resolves the client's web API base
 * URL, and logs in with clock credentials, mostly by delegating to the server access layer. Group
 * linkages are cached in the shared CascadeGroupLinkage field, so only a cache miss reaches the
 * server. The client URL comes back encrypted under a per-call key; once decrypted, it sets the
 * Registration URIs, which are then saved locally. Most methods catch exceptions, post them
 * through Tools.PostError and return the response as it stood when the failure happened.
 */
using BCrypt.Net;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NLog;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.AccrualModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static System.Net.Mime.MediaTypeNames;
using FenteRio.Data.Models.GroupModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
		
		/// <summary>
		/// Serves the cached list when it holds at least one item and otherwise asks the server,
		/// but only when a normal or a clock auth token exists. Without either token, the default
		/// response from Tools is returned unchanged.
		/// </summary>
		public async Task<DataResponseList<GroupLinkage>> GetCachedGroupLinkages<T>()
        {
            DataResponseList<GroupLinkage> rResponseMessage;

            rResponseMessage = Tools.GetDefaultResponseList<GroupLinkage>();

            try
            {
                if (CascadeGroupLinkage != null && CascadeGroupLinkage.Count > 0)
                {
                    rResponseMessage.DataList = CascadeGroupLinkage;
                    rResponseMessage._errorCode = ErrorCodes.Success;
                    rResponseMessage._interfaceID = Interfaces.IDataContext_GetCascadeGroupLinkages;
                }
                // The server is queried only when the cache branch above did not mark the response
                // Success.
                if (rResponseMessage._errorCode != ErrorCodes.Success)
                {
                    if (Auth.uAuthToken != null || ClockAuth.uAuthToken != null)
                    {
                        DataResponseList<GroupLinkage> group_linkage_service_results = await _serverAccess.GetCascadeGroupLinkages<T>();

                        if (group_linkage_service_results != null)
                        {
                            rResponseMessage = group_linkage_service_results;
                            if (rResponseMessage.DataList != null)
                            {
                                // A null DataList leaves the old cache in place. An empty list is
                                // cached, but the Count check above treats it as a miss, so the
                                // next call asks the server again.
                                CascadeGroupLinkage = rResponseMessage.DataList;
                            }
                        }
                        else
                        {
                            // A null server result, as opposed to an exception, is reported as
                            // AccessDenied.
                            Tools.SetDataResponseList(ref rResponseMessage, ErrorCodes.AccessDenied, Interfaces.IDataContext_GetCachedGroupLinkages);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return rResponseMessage;
        }

		/// <summary>
		/// Not cached: every call with a token goes to the server. Without a token, the default
		/// response from Tools is returned.
		/// </summary>
		public async Task<DataResponse<string>> GetCascadingGroupValue<T>(int pPrimaryGroupNumber, string pPrimaryGroupValue, int pSecondaryGroupNumber)
        {
            DataResponse<string> rResponseMessage;

            rResponseMessage = Tools.GetDefaultResponse<string>();

            try
            {
                if (Auth.uAuthToken != null || ClockAuth.uAuthToken != null)
                {
                    DataResponse<string> cascade_group_value_service_results = await _serverAccess.GetCascadingGroupValue<T>(pPrimaryGroupNumber, pPrimaryGroupValue, pSecondaryGroupNumber);

                    if (cascade_group_value_service_results != null)
                    {
                        rResponseMessage = cascade_group_value_service_results;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref rResponseMessage, ErrorCodes.AccessDenied, Interfaces.IDataContext_GetCachedGroupLinkages);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return rResponseMessage;
        }

        public async Task<DataResponse<string>> GetClientFarm(Registration pRegistration, string passKey)
        {
            DataResponse<string> rResponseMessage;

            // A plain pass-through with no try/catch, so exceptions from the server call reach the
            // caller.
            rResponseMessage = await _serverAccess.GetClientFarm(pRegistration, passKey, 3);

            return rResponseMessage;
        }

        /// <summary>
        /// A fresh GUID string is both sent to the server and used as the AES-GCM key, so the
        /// returned Data can only be decrypted with this call's key.
        /// </summary>
        public async Task<DataResponse<string>> GetClientFarmForASC(Data.Models.Base.RegistrationModel.Registration pRegistration)
        {
            DataResponse<string> rClientResponse = new DataResponse<string>();
            rClientResponse.Data = "";
            rClientResponse._errorCode = ErrorCodes.Success;
			AesGcmEncryption aesGcmEncryption;
            try
            {
				Guid key = Guid.NewGuid();
				aesGcmEncryption = new AesGcmEncryption(key.ToString());

				rClientResponse = await _serverAccess.GetClientFarmForASC(pRegistration, key.ToString());
                // Decryption is skipped for a null response from the server, which is then
                // reported as ClientUrlNotFound below.
                if (rClientResponse != null)
                    rClientResponse.Data = aesGcmEncryption.Decrypt(rClientResponse.Data);
                // An empty or null decrypted URL, or a null response, falls to the else branch and
                // yields ClientUrlNotFound.
                if (rClientResponse != null && rClientResponse.Data != null && rClientResponse.Data != "")
                {
                        bool isTestClient = true;
                        string[] rClockClientApiUri = rClientResponse.Data.ToString().Split(new string[] { "//" }, StringSplitOptions.None);
                        if (rClockClientApiUri.Length == 2)
                        {
                            string[] httpsIsFollowedByPound = rClockClientApiUri[1].Split('/');
                            if (httpsIsFollowedByPound.Length > 1 && httpsIsFollowedByPound[1] != "")
                                isTestClient = false;
                        }
                        if (isTestClient)
                        {
                            // Test clients get "/DorneniaServices" inserted before the API path
                            // and appended to the ping URI. The pid from HRAuth's JWT is trimmed
                            // before it is appended.
                            Registration.cClientRegWebApiUri = $"{rClientResponse.Data.ToString()}/DorneniaServices/api/{HRAuth.JWTTokenObj.pid.Trim()}";
                            Registration.cClientAppWebApiUri = $"{rClientResponse.Data.ToString()}";
                            Registration.cPingUri = $"{rClientResponse.Data.ToString()}/DorneniaServices";
                        }
                        else {
                            Registration.cClientRegWebApiUri = $"{rClientResponse.Data.ToString()}/api/{HRAuth.JWTTokenObj.pid.Trim()}";
                            Registration.cClientAppWebApiUri = $"{rClientResponse.Data.ToString()}";
                            Registration.cPingUri = $"{rClientResponse.Data.ToString()}";
                        }
                        // Saves the updated static Registration URIs locally.
                        await _localAccess.RefreshRegistration(Registration);
                }
                else
                {
                    if (rClientResponse == null)
                        rClientResponse = new DataResponse<string>();
                    rClientResponse.Data = "";
                    rClientResponse._errorCode = ErrorCodes.ClientUrlNotFound;
                }
                aesGcmEncryption = null;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // Whatever the server returned, a failure here blanks Data and sets
                // ErrorRetrievingClockEventList. This includes a decryption failure.
                rClientResponse.Data = "";
                rClientResponse._errorCode = ErrorCodes.ErrorRetrievingClockEventList;
            }

            return rClientResponse;
        }

        /// <summary>
        /// Only empty strings are swapped for the stored ClockProfile credentials. Null values are
        /// passed through to GetClockAuthentication unchanged.
        /// </summary>
        public async Task<DataResponse<ClockAuthentication>> ClockAuthenticationLogIn(string pUsername, string pPassword, bool pConnected, string pNotificationToken)
        {
            DataResponse<ClockAuthentication> rResponseMessage;

            rResponseMessage = Tools.GetDefaultResponse<ClockAuthentication>();

            try
            {
                if (pUsername == "")
                    pUsername = ClockProfile.cUserName;
                if (pPassword == "")
                    pPassword = ClockProfile.cPassword;

                rResponseMessage = await GetClockAuthentication<ClockAuthentication>(pUsername, pPassword, pConnected, pNotificationToken);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return rResponseMessage;
        }
    }
}
