/*
 * Fetches HR data from the web API for the partial ServerAccess class: a sign-in model, the client
 * farm, field configuration, the HR tenant, time-off data, user options and the current expense
 * period. Most methods build a URI with _context.GetWebApiUri against the Hcm target, read a JSON
 * body through GetHCMJsonData or an HttpClient, and deserialize it with Newtonsoft.Json. Most
 * results are wrapped in a DataResponse that starts from Tools.GetDefaultResponse and is marked
 * Successful only once a body was read. Every method catches exceptions. GetHRAuthentication then
 * returns null, and GetHRTenant returns the tenant it holds at that point.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;

#region Model Types
using System.Threading;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ProvisionModel;
using System.Security.Cryptography;
using HRFields = FenteRio.Data.Models.HRFieldsModel.HRFields;
using HrTenant = FenteRio.Data.Models.ProvisionModel.HrTenant;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.HRUserOptionsModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.Base.ExpenseModel;
using ExpensePeriod = FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

#endregion

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Provides access to the Web API server.
    /// </summary>
    partial class ServerAccess
    {
        
        /// <summary>
        /// Signs in to the STS with the JWT as a bearer token and returns the deserialized
        /// HRAuthentication, with the cookies set for apiUri copied into cookieList. It returns
        /// null when the token is null or empty, when the status is not a success or the body is
        /// empty, or when anything throws; a body that deserializes to null is returned as null.
        /// </summary>
        public async Task<HRAuthentication> GetHRAuthentication(string jwtToken)
        {
            // Stays empty unless the status is a success, so a failed call skips deserialization
            // and ends at the null return.
            string responseStr = "";

            try
            {
                if (!string.IsNullOrEmpty(jwtToken))
                {
                    var model = new HRAuthentication();
                    // The client name from provisioning goes in the query as the c parameter.
                    var apiUri = new Uri(_context.GetWebApiUri(Controller.STS, Action.JWTSignin, "c=" + _context.Provisioning.clientName, WebApiUri.Hcm));

                    // Each call creates its own handler and CookieContainer, so the cookies read
                    // back below are only those set by this sign-in.
                    var cookieContainer = new CookieContainer();
                    using (var handler = new HttpClientHandler { CookieContainer = cookieContainer })
                    using (var client = new HttpClient(handler) { BaseAddress = apiUri })
                    {
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", jwtToken);
                        var response = await client.GetAsync(apiUri.AbsoluteUri);
                        if (response.IsSuccessStatusCode)
                        {
                            responseStr = await response.Content.ReadAsStringAsync();
                        }
                        // Logged whether or not the call succeeded; on failure the logged body is
                        // the empty string.
                        LogResonseInfo(response, responseStr, nameof(GetHRAuthentication));
                        if (responseStr != "")
                        {                           
                            model = JsonConvert.DeserializeObject<HRAuthentication>(responseStr);
                            if (model != null)
                            {
                                // Only cookies that the container matches to apiUri are kept.
                                model.cookieList = cookieContainer.GetCookies(apiUri).Cast<Cookie>().ToList();
                            }
                            return model;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Requests the client's farm as a string from the ClientFarm controller, always with the
        /// Time service type. DeviceType is 1 only when nAppType is 1; any other value is sent as
        /// 0. For example, client ABC with nAppType 2 gives ClientID=ABC&amp;ServiceType=(the Time
        /// value)&amp;DeviceType=0. On an exception the error is posted and the default response is
        /// returned.
        /// </summary>
        public async Task<DataResponse<string>> GetClientFarm(Registration pRegistration)
        {
            try
            {
                int nAppType = 0;
                if (pRegistration.nAppType == 1)
                {
                    nAppType = pRegistration.nAppType;
                }
                int setviceType = (int)WebServiceType.Time;
                string parameters = "ClientID=" + pRegistration.cClientID + "&" + "ServiceType=" + setviceType + "&" + "DeviceType=" + nAppType;
                return await GetData<string>(Controller.ClientFarm, Action.GetClientFarm, parameters, "");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return Tools.GetDefaultResponse<string>();
            }
        }

        /// <summary>
        /// Loads the field configuration for one dialog from the FieldConfiguration controller. It
        /// is marked Successful with interface iOS only when the body deserializes to a non-null
        /// model. An empty body or an exception gives NoDataReturned with iOS_502. A body that
        /// deserializes to null leaves the default response unchanged.
        /// </summary>
        public async Task<DataResponse<HRFields>> GetConfigurationFromAPI(string dialogName)
        {
            DataResponse<HRFields> response = Tools.GetDefaultResponse<HRFields>();
            var parameters = "dialogName=" + dialogName;
            try
            {
                var uri = _context.GetWebApiUri(Controller.FieldConfiguration, Action.GetConfiguration, parameters, WebApiUri.Hcm);
                string responseContent = await GetHCMJsonData(uri);
                if (responseContent != "")
                {
                    var model = JsonConvert.DeserializeObject<HRFields>(responseContent);
                    if (model != null)
                    {
                        response.Data = model;
                        response._errorCode = ErrorCodes.Successful;
                        response._interfaceID = Interfaces.iOS;
                    }
                }
                else
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.NoDataReturned, Interfaces.iOS_502);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.NoDataReturned, Interfaces.iOS_502);
                Tools.PostError(ex);
            }

            return response;
        }



        /// <summary>
        /// Finds the farms for a client. If the provisioning tenant endpoint returns no body, it
        /// falls back to the client-farm lookup and fills only apiGatewayFarm. The tenant with
        /// empty farm strings is returned when the fallback yields no farm or an exception is
        /// thrown.
        /// </summary>
        public async Task<HrTenant> GetHRTenant(string pClientID, int deviceType)
        {
            HrTenant hrTenant = new HrTenant()
            {
                farm = "",
                apiGatewayFarm = ""
            };

            try
            {
                string responseStr = "";
               
                var requestUrl = "";
                // Demo is checked before production, so a registration flagged as both uses the
                // demo base URI; with neither flag it uses staging.
                if (_context.Registration.isDemo)
                {
                    requestUrl = _context.DemoWebApiUri + "/provisioning-service/api/v1/HrTenant/" + pClientID;
                }
                else if (_context.Registration.isProduction)
                {
                    requestUrl = _context.ProductionWebApiUri + "/provisioning-service/api/v1/HrTenant/" + pClientID;
                }
                else
                {
                    requestUrl = _context.StagingWebApiUri + "/provisioning-service/api/v1/HrTenant/" + pClientID;

                }

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl);

                // The tenant request is cancelled after 7 seconds; the resulting exception goes to
                // the catch below, which returns the tenant with empty farm strings.
                var cancellationTokenSource = new CancellationTokenSource();
                cancellationTokenSource.CancelAfter(TimeSpan.FromSeconds(7));

                var response = await _client.SendAsync(request, cancellationTokenSource.Token);
                if (response.IsSuccessStatusCode)
                {
                    responseStr = await response.Content.ReadAsStringAsync();
                }
                LogResonseInfo(response, responseStr, nameof(GetHRTenant));
                if (responseStr != "")
                {
                    hrTenant = JsonConvert.DeserializeObject<HrTenant>(responseStr);
                }
                else
                {
                    // The same new GUID string is given to the AesGcmEncryption object and to the
                    // farm request, and that object then decrypts the returned farm. This request
                    // uses the WebClock service type, not the Time type used by the two-argument
                    // GetClientFarm.
                    Guid guidOutput = Guid.NewGuid();
                    AesGcmEncryption encryptionLib = new AesGcmEncryption(guidOutput.ToString());

                    DataResponse<string> farm = await GetClientFarm(new Registration { cClientID = pClientID, nAppType = deviceType }, guidOutput.ToString(), (int)WebServiceType.WebClock);
                    farm.Data = encryptionLib.Decrypt(farm.Data);

                    // Only a non-empty decrypted farm replaces apiGatewayFarm; otherwise it stays
                    // the empty string.
                    if (farm?.Data != null && farm.Data != "")
                    {
                        hrTenant.apiGatewayFarm = farm.Data;
                    }
                }

                return hrTenant;

            }
            catch (Exception)
            {
            }

            return hrTenant;
        }

        /// <summary>
        /// Reads time-off data as of the given date from the Leave controller. Unlike
        /// GetConfigurationFromAPI, any non-empty body is marked Successful, even one that
        /// deserializes to null. An empty body or an exception gives NoDataReturned with iOS_502.
        /// </summary>
        public async Task<DataResponse<TimeOffModelHR>> GetTimeOffFromAPI(DateTime pAsOfDate)
        {
            var dataResponse = Tools.GetDefaultResponse<TimeOffModelHR>();

            try
            {
                // The date is sent as month/day/year, e.g. 5 March 2024 becomes 03/05/2024. The
                // format and its slash separators are fixed, whatever the current culture.
                var parameters = "asOfDate=" + pAsOfDate.ToString("MM'/'dd'/'yyyy", System.Globalization.CultureInfo.InvariantCulture);
                var uri = _context.GetWebApiUri(Controller.Leave, Action.Index, parameters, WebApiUri.Hcm);
                string responseContent = await GetHCMJsonData(uri);
                if (responseContent != "")
                {
                    var model = JsonConvert.DeserializeObject<TimeOffModelHR>(responseContent);

                    dataResponse.Data = model;
                    dataResponse._errorCode = ErrorCodes.Successful;
                    dataResponse._interfaceID = Interfaces.iOS;
                }
                else
                {
                    Tools.SetDataResponse(ref dataResponse, ErrorCodes.NoDataReturned, Interfaces.iOS_502);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref dataResponse, ErrorCodes.NoDataReturned, Interfaces.iOS_502);
                Tools.PostError(ex);                
            }

            return dataResponse;
        }
        /// <summary>
        /// Reads the user's HR options from the CommonConfiguration controller's Get action, with
        /// no query parameters. Like GetTimeOffFromAPI, any non-empty body counts as Successful. An
        /// empty body or an exception gives NoDataReturned with iOS_502.
        /// </summary>
        public async Task<DataResponse<HRUserOptions>> GetHRUserOptionsFromAPI()
        {
            var dataResponse = Tools.GetDefaultResponse<HRUserOptions>();

            try
            {
                var uri = _context.GetWebApiUri(Controller.CommonConfiguration, Action.Get, "", WebApiUri.Hcm);
                string responseContent = await GetHCMJsonData(uri);
                if (responseContent != "")
                {
                    var model = JsonConvert.DeserializeObject<HRUserOptions>(responseContent);

                    dataResponse.Data = model;
                    dataResponse._errorCode = ErrorCodes.Successful;
                    dataResponse._interfaceID = Interfaces.iOS;
                }
                else
                {
                    Tools.SetDataResponse(ref dataResponse, ErrorCodes.NoDataReturned, Interfaces.iOS_502);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref dataResponse, ErrorCodes.NoDataReturned, Interfaces.iOS_502);
                Tools.PostError(ex);
            }

            return dataResponse;
        }


        /// <summary>
        /// Gets the current expense period in three ordered steps: create a nonce with
        /// CreateAndProcessNonceHCM, set up E2EE through E2EEInit, then validate that same nonce
        /// with ValidateWithHCMAPI before the period is fetched. If E2EEInit or the validation does
        /// not return Successful, the default response from Tools.GetDefaultResponse is returned
        /// unchanged. Results use the Flutter interface codes, not the iOS ones used above.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetTravelPeriodFromHRAPI()
        {
            var response = Tools.GetDefaultResponse<ExpensePeriod>();

            try
            {
                Guid guid = _context.CreateAndProcessNonceHCM();
                var response1 = await E2EEInit();
                if (response1._errorCode != ErrorCodes.Successful)
                {
                    return response;
                }

                DataResponse<Guid?> tokenReponse = await ValidateWithHCMAPI(guid.ToString());
                if (tokenReponse._errorCode != ErrorCodes.Successful)
                {
                    return response;
                }

                // The literal Mobile is passed as the whole parameter string, not as a key=value
                // pair.
                var expensePeriodURL = _context.GetWebApiUri(Controller.Expense, Action.CurrentPeriod, "Mobile", WebApiUri.Hcm);
                var expensePeriodResponse = await GetDataFromHCMAPI<ExpensePeriod>(expensePeriodURL);
                // A null period or an exception gives InvalidResponse with Flutter_SP_180.
                if (expensePeriodResponse != null)
                {
                    response.Data = expensePeriodResponse;
                    response._errorCode = ErrorCodes.Successful;
                    response._interfaceID = Interfaces.Flutter;
                }
                else
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.InvalidResponse, Interfaces.Flutter_SP_180);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.InvalidResponse, Interfaces.Flutter_SP_180);
                Tools.PostError(ex);
            }

            return response;
        }
    }
}
