/*
 * Signs a user in to the HR and payroll services and loads their HR data. GetLogin gets a JWT
 * either from an SSO verify token or from a password login. It then loads the tenant and
 * provisioning, rebuilds the registration's web API address and saves it, gets HR authentication,
 * decodes the token payload into HRAuth, and loads the common HR and payroll configuration. The
 * other methods call _serverAccess. Most of them start from Tools.GetDefaultResponse and keep the
 * server's response only when its error code is OK. They send exceptions to Tools.PostError, so
 * callers get the default response instead of an exception. State is shared through the Auth,
 * HRAuth, HRTenant, Provisioning and Registration members.
 */
using NLog;
using System;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.Base.WebApiModel;
using System.Threading.Tasks;
using FenteRio.Data.Models;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.JobInformationModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.JWTModel;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.ProvisionModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.JobInformationModel;
using FenteRio.Data.Models.Base.ExpenseModel;
using FenteRio.Data.Models.ConfigModel;
using FenteRio.Data.Models.HRFieldsModel;
using Microsoft.AppCenter.Crashes;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.HRUserOptionsModel;
using JobInformation = FenteRio.Data.Models.JobInformationModel.JobInformation;
using ExpensePeriod = FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod;
using MobileAuthentication = FenteRio.Data.Models.AuthenticationModel.MobileAuthentication;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        #region Security Tokens
        /// <summary>
        /// A failed token step returns its response unchanged, so the caller can read the error. It
        /// returns null when HR setup cannot finish: no client name, neither HR nor payroll
        /// enabled, no HR authentication, or any exception.
        /// </summary>
        public async Task<JWTTokenResponse> GetLogin(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword, string appVersion)
        {
            try
            {
                JWTTokenResponse JWTTokenResponse = new JWTTokenResponse();
                // With SSO enabled and a verify token present, GetLoginToken is skipped and the
                // verify token is used as the JWT.
                if (!string.IsNullOrEmpty(pRegistration.cVerifyToken) && pRegistration.IsSSOEnable)
                {
                    JWTTokenResponse.success = true;
                    JWTTokenResponse.jwtToken = pRegistration.cVerifyToken;
                }
                else
                {
                    JWTTokenResponse = await GetLoginToken(pRegistration, pPassword, appVersion);
                }
                
                if (JWTTokenResponse.success && !string.IsNullOrEmpty(JWTTokenResponse.jwtToken))
                {
                    string jwtToken = JWTTokenResponse.jwtToken;
                    
                    if (Auth == null) Auth = new MobileAuthentication();

                    // The tenant is looked up from the Registration member's client ID, not from
                    // pRegistration.
                    HRTenant = await GetHRTenant(Registration.cClientID);

                    Provisioning provisioning = new Provisioning();
                    provisioning = await GetProvisioning(jwtToken);

                    // Provisioning without a client name is not adopted, so the previous
                    // Provisioning, client name and web API address stay as they were.
                    if (provisioning != null && !string.IsNullOrEmpty(provisioning.clientName))
                    {
                        Provisioning = provisioning;
                        Registration.cHRClientName = provisioning.clientName;

                        // Update Client Farm
                        if (HRTenant != null && !string.IsNullOrEmpty(HRTenant.farm))
                            Registration.cHCMAppWebApiUri = HRTenant.farm + "/" + Registration.cHRClientName;
                        else
                        {
                            // With no tenant farm, the address is the production or staging base
                            // plus "/" and the client name; a staging registration gets the
                            // staging base.
                            var baseURI = ProductionHCMAppWebApiUri;
                            if (!Registration.isProduction)
                                baseURI = StagingHCMAppWebApiUri;

                            Registration.cHCMAppWebApiUri = baseURI + "/" + Registration.cHRClientName;
                        }

                        // Saves the updated client name and address to local storage.
                        await _localAccess.RefreshRegistration(Registration);
                    }

                    if (!string.IsNullOrEmpty(jwtToken) && !string.IsNullOrEmpty(Registration.cHRClientName) && (Provisioning.hrEnabled || Provisioning.payrollEnabled))
                    {
                        // Get apiGatewayToken
                        HRAuth = await GetHRAuthentication(jwtToken);

                        if (HRAuth != null)
                        {
                            // The gateway token, when present, replaces the login JWT. It is the
                            // one decoded below and the one left in jwtToken.
                            if (HRAuth.apiGatewayToken != null) jwtToken = HRAuth.apiGatewayToken;

                            // A JWT has the form header.payload.signature. The middle segment is
                            // base64url, so '-' and '_' are mapped back to '+' and '/' before
                            // decoding.
                            var split_string = jwtToken.Split(new Char[] { '.' });
                            var payload = split_string[1].Replace('-', '+').Replace('_', '/');
                            // Pads the payload to a multiple of four characters. For example,
                            // length 10 gives (4 - 2) % 4 = 2 '=' signs, and length 12 gives (4 -
                            // 0) % 4 = 0. A token with fewer than two segments, or bad base64,
                            // throws here and ends up as null from the catch.
                            var plainTextBytes = Convert.FromBase64String(payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '='));
                            var JWTTokenObj = Encoding.UTF8.GetString(plainTextBytes);
                            this.HRAuth.JWTTokenObj = JsonConvert.DeserializeObject<JWTToken>(JWTTokenObj);

                            Auth.uAuthToken = new Guid();

                            // The two configuration loads run one after the other, only after
                            // HRAuth and its decoded token are stored.
                            await GetHrCommonConfig();
                            await GetPayrollCommonConfig();

                            return JWTTokenResponse;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return JWTTokenResponse; //Returns because of error code in GetLoginToken
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed server call or a token payload that is not valid
                // JSON, is reported and turns into a null result.
                Tools.PostError(ex);
                return null;
            }
        }
        /// <summary>
        /// No try/catch here, so server exceptions reach the caller.
        /// </summary>
        public async Task<FenteRio.Data.Models.AuthenticationModel.HRAuthentication> GetHRAuthentication(string jwtToken)
        {
            return await _serverAccess.GetHRAuthentication(jwtToken);
        }
        public async Task<DataResponse<string>> GetHRClientFarm(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration)
        {
            return await _serverAccess.GetHRClientFarm(pRegistration);
        }
        public async Task<DataResponse<HRFields>> GetHRFields(string dialogName)
        {
            // Starts from the default response, which is returned unless the server answers with
            // ErrorCodes.OK. Other error responses are dropped, not passed on.
            var result = Tools.GetDefaultResponse<HRFields>();
            try
            {
                DataResponse<HRFields> hrFieldsResponse = await _serverAccess.GetHRFieldsConfig(dialogName);
                if (hrFieldsResponse._errorCode == ErrorCodes.OK)
                    result = hrFieldsResponse;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }

        public async Task<FenteRio.Data.Models.ProvisionModel.HrTenant> GetHRTenant(string pClientID)
        {
            // When Registration is null, app type 0 is sent.
            return await _serverAccess.GetHRTenant(pClientID, Registration?.nAppType ?? 0);
        }
        #endregion

        #region Job Details
        /// <summary>
        /// Same pattern: only an OK response replaces the default, and exceptions are reported and
        /// swallowed.
        /// </summary>
        public async Task<DataResponse<JobInformation>> GetJobDetails(int empUID)
        {
            var result = Tools.GetDefaultResponse<JobInformation>();
            try 
            {
                DataResponse<JobInformation> jobInformationResponse = await _serverAccess.GetJobInformation(empUID);
                if (jobInformationResponse._errorCode == ErrorCodes.OK)
                    result = jobInformationResponse;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }
        #endregion
        #region Configuration
        /// <summary>
        /// Same pattern: only an OK response replaces the default, and exceptions are reported and
        /// swallowed.
        /// </summary>
        public async Task<DataResponse<HRUserOptions>> GetHRUserOptions()
        {
            var result = Tools.GetDefaultResponse<HRUserOptions>();
            try
            {
                DataResponse<HRUserOptions> hrUserOptionsResponse = await _serverAccess.GetHRUserOptions();
                if (hrUserOptionsResponse._errorCode == ErrorCodes.OK)
                    result = hrUserOptionsResponse;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }
        #endregion

        #region TimeOffRequest
        /// <summary>
        /// The as-of date is passed to the server unchanged. A non-OK response or an exception
        /// gives the default response.
        /// </summary>
        public async Task<DataResponse<TimeOffModelHR>> GetHRTimeOffAvailableList(DateTime pAsOfDate)
        {
            var result = Tools.GetDefaultResponse<TimeOffModelHR>();
            try
            {
                DataResponse<TimeOffModelHR> timeOffHRListResponse = await _serverAccess.GetHRTimeOffAvailableList(pAsOfDate);
                if (timeOffHRListResponse._errorCode == ErrorCodes.OK)
                    result = timeOffHRListResponse;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return result;
        }
        #endregion

        #region Expenses
        /// <summary>
        /// Calls the server directly with no error handling, so exceptions reach the caller.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetInitExpensePeriodDates<T>()
        {
            return await _serverAccess.GetInitExpensePeriodDates();
        }
        #endregion
    }
}
