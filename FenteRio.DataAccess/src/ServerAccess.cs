/*
 * Wraps the app's HTTP traffic to its web services: JSON gets, posts, puts and deletes, plus typed
 * calls that turn replies into DataResponse wrappers. The classic time-clock calls share one
 * long-lived HttpClient. They add an AuthToken header taken from the shared DataContext, choosing
 * the clock token or the regular token by the registration's app type. Ping and client-farm
 * lookups go through a second client capped at seven seconds. The HCM calls build a fresh client
 * for each request, carrying the cookies, XSRF token and optional bearer JWT kept in the context's
 * HRAuth. GetHCMJsonData retries once after refreshing the JWT when the server answers with its
 * login page.
 */
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using FenteRio.Data.Models.AuthenticationModel;
using Newtonsoft.Json;
using FenteRio.Data.Models.WebApiModel;
using Xamarin.Essentials;
using FenteRio.Data.Models.ProvisionModel;
using System.Runtime.CompilerServices;
using System.Threading;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.HRUserOptionsModel;
using FenteRio.Data.Models.HRFieldsModel;
using System.Linq;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.RegistrationModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Shared client for the classic time-clock calls and for GetRegHCMJsonData. It keeps
        /// HttpClient's default timeout, which the constructor copies into the context.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();
        /// <summary>
        /// Separate client for ping and client-farm requests. The constructor gives it a
        /// seven-second timeout, so a reachability check fails quickly instead of waiting out the
        /// main client's timeout.
        /// </summary>
        private HttpClient _pingClient = new HttpClient();
        /// <summary>
        /// Shared state that every call reads: registration, password, auth tokens, HR cookies and
        /// HCM base URIs. RefreshAuthToken and GetHCMJsonData write fresh tokens back into it.
        /// </summary>
        private DataContext _context;
        private int ComCount;
        /// <summary>
        /// Takes the context that all later calls read from and write tokens into; it must be set
        /// before any request method runs.
        /// </summary>
        public ServerAccess(DataContext pContext)
        {
            _context = pContext;
            // Copies the main client's timeout in seconds (100 by HttpClient's default) into the
            // context, so other code can read it without reaching the client.
            _context.HttpClientTimeout = _client.Timeout.TotalSeconds;
            // Seven seconds for the ping client. GetJsonData also cancels ping requests after the
            // same seven seconds through a cancellation token, so either limit ends the wait.
            var seconds = new TimeSpan(0, 0, 7);
            _pingClient.Timeout = seconds;
        }

        /// <summary>
        /// Gets the refresh token
        /// </summary>
        /// <param name="BeaconMajor">BeaconMajor</param>
        /// <returns>DataResponse with the auth token</returns>
        public async Task<DataResponse<Guid?>> RefreshAuthToken(string BeaconMajor = "")
        {
            try
            {
                // Asks the AppServices controller on the default time-clock API for a new token,
                // passing BeaconMajor as the parameter list. An empty BeaconMajor is passed on
                // unchanged.
                DataResponse<Guid?> uAuthToken = await GetData<Guid?>("AppServices", "RefreshAuthToken", BeaconMajor);
                // The next requests go with the new token (the clock keeps its own).
                if (uAuthToken != null && uAuthToken.Data.HasValue)
                {
                    // App type 1 stores the token in ClockAuth and any other type stores it in
                    // Auth. The request methods below read it back by comparing nAppType with
                    // AppType.TimeClockMobile.
                    if (_context.Registration.nAppType == 1)
                        _context.ClockAuth.uAuthToken = uAuthToken.Data;
                    else
                        _context.Auth.uAuthToken = uAuthToken.Data;
                }
                // Returned even when Data has no value, so callers must check HasValue themselves.
                // A null reply from GetData is returned as null.
                return uAuthToken;
            }
            catch (Exception ex)
            {
                // Posts the error and rethrows it with its original stack, so callers still see
                // the failure.
                Tools.PostError(ex);
                throw;
            }


        }

        /// <summary>
        /// Web request
        /// </summary>
        /// <param name="pUri">Web Service Uri</param>
        /// <returns>Response</returns>
        public async Task<HttpResponseMessage> GetHCMResponse(string pUri, string jwtToken = "")
        {
            try
            {
                HttpResponseMessage response = null;
                // A new cookie container is filled from HRAuth.cookieList for each request, so the
                // HR session cookies go with every HCM call and no client carries cookies from one
                // request to the next.
                System.Net.CookieContainer cookieJar = new System.Net.CookieContainer();
                if (_context.HRAuth.cookieList != null && _context.HRAuth.cookieList.Count > 0)
                {
                    _context.HRAuth.cookieList.ForEach(c => cookieJar.Add(c));  // Addind cookies to Http Client
                }
                // A relative or malformed address throws here, and the catch below posts the error
                // and rethrows it.
                System.Uri uri = new System.Uri(pUri);
                // The handler and client are disposed when this block ends, and the caller reads
                // the body afterwards. That works because GetAsync buffers the whole content by
                // default before returning.
                using (var handler = new HttpClientHandler() { CookieContainer = cookieJar })
                using (var client = new HttpClient(handler) { BaseAddress = uri })
                {
                    // An empty token means no Authorization header is added, and the request
                    // relies on the cookies alone.
                    if (jwtToken != "")
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", jwtToken);
                    }

                    // Error statuses come back as responses, not exceptions. Only transport
                    // failures reach the catch.
                    response = await client.GetAsync(uri.AbsoluteUri);
                }

                return response;


            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the HCM Client
        /// </summary>
        /// <param name="pUri">URL</param>
        /// <returns>Client data</returns>
        public async Task<string> GetHCMJsonData(string pUri, string jwtToken = "")
        {
            // Stays empty unless a successful response is read, so callers get an empty string for
            // any error status.
            string jsonData = "";
            try
            {
                HttpResponseMessage response = await GetHCMResponse(pUri, jwtToken);

                if (response != null && response.IsSuccessStatusCode)
                {
                    jsonData = await response.Content.ReadAsStringAsync();
                }

                //If jwtToken has expired
                if (jsonData.Contains("<html>") && jsonData.Contains("Jalvotro Login"))
                {
                    string jwtTokenRefreshed = "";
                    //HR
                    if (_context.AppType == AppType.HRandTimeClockMobile)
                    {
                        // Uses the stored registration, password and app version. A null reply
                        // would throw on the next line, and that error is posted and rethrown by
                        // the outer catch.
                        JWTTokenResponse jWTTokenResponse = await GetLoginToken(_context.Registration, _context.Password, _context.AppVersion);

                        if (jWTTokenResponse.success)
                        {
                            jwtTokenRefreshed = jWTTokenResponse.jwtToken;
                        }
                    }
                    else //TC
                    {
                        DataResponse<string> refreshResult = await RefreshJwtToken(_context.Registration, _context.Password);
                        if (refreshResult != null && refreshResult.success)
                        {
                            jwtTokenRefreshed = refreshResult.result;
                        }
                    }
                    // If neither path produced a token, the login-page HTML stays in jsonData and
                    // is returned as it is.
                    if (!string.IsNullOrEmpty(jwtTokenRefreshed))
                    {
                        // HRAuth is replaced before the retry so that GetHCMResponse fills its
                        // cookie jar from the new cookie list rather than the expired one.
                        _context.HRAuth = await GetHRAuthentication(jwtTokenRefreshed);
                        //Reinitiating GET request
                        response = await GetHCMResponse(pUri, jwtTokenRefreshed);
                        // Only one retry is made. If it fails, jsonData still holds the login
                        // page, because it is overwritten only on success.
                        if (response != null && response.IsSuccessStatusCode)
                        {
                            jsonData = await response.Content.ReadAsStringAsync();
                        }
                    }
                }
                // Logs the final response, which is the retried one when a refresh happened.
                LogResonseInfo(response, jsonData, "GetHCMJsonData");
            }



            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
            return jsonData;

        }

        /// <summary>
        /// Gets the Rest HCM Client
        /// </summary>
        /// <param name="pUri">URL</param>
        /// <returns>Client data</returns>
        public async Task<string> GetRegHCMJsonData(string pUri)
        {
            string jsonData = "";
            try
            {
                // Uses the shared client with no cookies, XSRF token, bearer header or AuthToken
                // header, so only endpoints that need no session can answer here.
                HttpResponseMessage response = await _client.GetAsync(pUri);
                if (response.IsSuccessStatusCode)
                {
                    jsonData = await response.Content.ReadAsStringAsync();
                }
                // Logs the response whether or not its status was successful; the body passed
                // along is empty on failure.
                LogResonseInfo(response, jsonData, "GetRegHCMJsonData");

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }

            return jsonData;
        }

        /// <summary>
        /// Posts a JSON body to an HCM endpoint with the session cookies, XSRF header and optional
        /// bearer token, and hands the raw response to the caller, which decides how to read the
        /// status.
        /// </summary>
        public async Task<HttpResponseMessage> PostHCMJsonResponse(string pUri, string pPostJsonData, string jwtToken = "")
        {
            try
            {

                HttpResponseMessage response = null;
                System.Net.CookieContainer cookieJar = new System.Net.CookieContainer();
                if (_context.HRAuth.cookieList != null && _context.HRAuth.cookieList.Count > 0)
                {
                    _context.HRAuth.cookieList.ForEach(c => cookieJar.Add(c));  // Addind cookies to Http Client
                }

                System.Uri uri = new System.Uri(pUri);

                using (var handler = new HttpClientHandler() { CookieContainer = cookieJar })
                using (var client = new HttpClient(handler) { BaseAddress = uri })
                {
                    if (jwtToken != "")
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", jwtToken);
                    }
                    var content = new StringContent(pPostJsonData);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    // The XSRF token saved in HRAuth is sent as a content header, next to the
                    // cookies taken from the same HRAuth.
                    content.Headers.Add("X-XSRF-TOKEN", _context.HRAuth.xsrfToken);
                    response = await client.PostAsync(uri.AbsoluteUri, content);
                }
                return response;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Wraps PostHCMJsonResponse and returns the body only on success. Unlike GetHCMJsonData,
        /// it does not check for an expired JWT or retry.
        /// </summary>
        public async Task<string> PostHCMJsonData(string pUri, string pPostJsonData, string jwtToken = "")
        {
            string jsonData = "";
            try
            {
                HttpResponseMessage response = await PostHCMJsonResponse(pUri, pPostJsonData, jwtToken);
                if (response.IsSuccessStatusCode)
                {
                    jsonData = await response.Content.ReadAsStringAsync();
                }
                LogResonseInfo(response, jsonData, "PostHCMJsonData");
            }


            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }

            return jsonData;
        }

        /// <summary>
        /// Posts JSON through a client created and disposed for this one call, with a bearer token
        /// but without the HR cookie jar or XSRF header. A null, empty or whitespace JWT adds no
        /// Authorization header.
        /// </summary>
        public async Task<string> PostRegHCMJsonData(string pUri, string pPostJsonData, string pJWT = "")
        {
            string jsonData = "";
            try
            {
                var content = new StringContent(pPostJsonData);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                System.Uri uri = new System.Uri(pUri);

                using (var client = new HttpClient() { BaseAddress = uri })
                {
                    if (!string.IsNullOrWhiteSpace(pJWT))
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", pJWT);
                    }
                    var response = await client.PostAsync(pUri, content);
                    if (response.IsSuccessStatusCode)
                    {
                        jsonData = await response.Content.ReadAsStringAsync();
                    }
                    // Logged inside the using block while the client still exists; the body is
                    // empty for any error status.
                    LogResonseInfo(response, jsonData, "PostRegHCMJsonData");
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }

            return jsonData;
        }

        /// <summary>
        /// Sends a PUT with the same cookie, XSRF and bearer setup as PostHCMJsonResponse and
        /// returns the raw response. The response stays null only when an exception is thrown, and
        /// that exception is rethrown.
        /// </summary>
        public async Task<HttpResponseMessage> PutHCMRequest(string pUri, string pPostJsonData, string jwtToken = "")
        {
            HttpResponseMessage response = null;
            try
            {
                System.Net.CookieContainer cookieJar = new System.Net.CookieContainer();

                if (_context.HRAuth.cookieList != null && _context.HRAuth.cookieList.Count > 0)
                {
                    _context.HRAuth.cookieList.ForEach(c => cookieJar.Add(c));  // Addind cookies to Http Client
                }

                System.Uri uri = new System.Uri(pUri);

                using (var handler = new HttpClientHandler() { CookieContainer = cookieJar })
                using (var client = new HttpClient(handler) { BaseAddress = uri })
                {
                    if (jwtToken != "")
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", jwtToken);
                    }

                    var content = new StringContent(pPostJsonData);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    content.Headers.Add("X-XSRF-TOKEN", _context.HRAuth.xsrfToken);
                    response = await client.PutAsync(uri.AbsoluteUri, content);
                }


            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }

            return response;
        }

        /// <summary>
        /// Sends a DELETE that carries a JSON body. HttpClient has no DeleteAsync overload that
        /// takes content, so the request message is built by hand with its method, UTF-8 content
        /// and absolute URI. Unlike the PUT and POST paths, no X-XSRF-TOKEN header is attached.
        /// </summary>
        public async Task<HttpResponseMessage> DeleteHCMRequest(string pUri, string pPostJsonData, string jwtToken = "")
        {
            HttpResponseMessage response = null;
            try
            {
                System.Net.CookieContainer cookieJar = new System.Net.CookieContainer();

                if (_context.HRAuth.cookieList != null && _context.HRAuth.cookieList.Count > 0)
                {
                    _context.HRAuth.cookieList.ForEach(c => cookieJar.Add(c));  // Addind cookies to Http Client
                }

                System.Uri uri = new System.Uri(pUri);

                using (var handler = new HttpClientHandler() { CookieContainer = cookieJar })
                using (var client = new HttpClient(handler) { BaseAddress = uri })
                {
                    if (jwtToken != "")
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", jwtToken);
                    }
                    var httpRequestMessage = new HttpRequestMessage
                    {
                        Content = new StringContent(pPostJsonData, System.Text.Encoding.UTF8, "application/json"),
                        Method = HttpMethod.Delete,
                        RequestUri = new Uri(uri.AbsoluteUri)
                    };
                    response = await client.SendAsync(httpRequestMessage);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }

            return response;
        }



        #region Classic Time Clock

        /// <summary>
        /// Gets Data from Web Access
        /// </summary>
        /// <param name="pUri">Web Service URI</param>
        /// <returns>Json Data string</returns>
        public async Task<string> GetJsonData(string pUri)
        {
            string jsonData = "";
            try
            {
                // Picks the token by app type: TimeClockMobile reads ClockAuth and every other
                // type reads Auth. With no registration, or a missing auth object, the token stays
                // null.
                Guid? AuthToken = null;
                if (_context.Registration != null)
                {
                    if (_context.Registration.nAppType == (int)AppType.TimeClockMobile)
                    {
                        if (_context.ClockAuth != null)
                        {
                            AuthToken = _context.ClockAuth.uAuthToken;
                        }
                    }
                    else
                    {
                        if (_context.Auth != null)
                        {
                            AuthToken = _context.Auth.uAuthToken;
                        }
                    }
                }

                // The token goes on this request message, not on the client's default headers, so
                // one shared client can send requests with different tokens.
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, pUri);
                if (AuthToken != null)
                {
                    request.Headers.Add("AuthToken", AuthToken.ToString());
                }
                else
                {
                    // The header is always present. When no token is known, Guid.Empty is sent in
                    // its place.
                    request.Headers.Add("AuthToken", Guid.Empty.ToString());
                }
                // Written to the clock log before the request is sent, so the log holds the call
                // even if it then fails.
                InsertGetDataIntoClockLogFile(pUri, AuthToken);

                // Ping and client-farm URIs use the short-timeout client and a token that cancels
                // after seven seconds. A timeout surfaces as a cancellation exception, which is
                // posted and rethrown. These responses are not passed to LogResonseInfo.
                if (pUri.Contains("ping.html") || pUri.Contains("ClientFarm/GetClientFarm"))
                {
                    CancellationTokenSource cts = new CancellationTokenSource();
                    cts.CancelAfter(TimeSpan.FromSeconds(7));
                    HttpResponseMessage response = await _pingClient.SendAsync(request, cts.Token);
                    if (response.IsSuccessStatusCode)
                    {
                        jsonData = await response.Content.ReadAsStringAsync();
                    }
                }
                else
                {
                    // All other URIs go through the shared client with its default timeout and are
                    // logged.
                    HttpResponseMessage response = await _client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        jsonData = await response.Content.ReadAsStringAsync();
                    }
                    LogResonseInfo(response, jsonData, "GetJsonData");
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }

            return jsonData;
        }

        /// <summary>
        /// Post data to Web Service
        /// </summary>
        /// <param name="pUri">Web Service URI</param>
        /// <param name="pPostJsonData">Json Data string</param>
        /// <returns>Log in Status Json string</returns>
        public async Task<string> PostJsonData(string pUri, string pPostJsonData)
        {
            string jsonData = "";
            try
            {
                Guid? AuthToken = null;
                if (_context.Registration != null)
                {
                    if (_context.Registration.nAppType == (int)AppType.TimeClockMobile)
                    {
                        if (_context.ClockAuth != null)
                        {
                            AuthToken = _context.ClockAuth.uAuthToken;
                        }
                    }
                    else
                    {
                        if (_context.Auth != null)
                        {
                            AuthToken = _context.Auth.uAuthToken;
                        }
                    }
                }
                // Here the AuthToken travels as a content header, chosen by the same app-type
                // rules as in GetJsonData.
                var content = new StringContent(pPostJsonData);

                if (AuthToken != null)
                {
                    content.Headers.Add("AuthToken", AuthToken.ToString());
                }
                else
                {
                    content.Headers.Add("AuthToken", Guid.Empty.ToString());
                }
                // Logs the body, URI and token before sending, so the clock log records the post
                // even if it fails.
                InsertPostDataIntoClockLogFile(pPostJsonData, pUri, AuthToken);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                HttpResponseMessage response = await _client.PostAsync(pUri, content);
                if (response.IsSuccessStatusCode)
                {
                    jsonData = await response.Content.ReadAsStringAsync();
                }
                LogResonseInfo(response, jsonData, "PostJsonData");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);

                // For connect or receive failures, the inner exception's message, compared in
                // upper case, is returned as the result instead of being thrown. Callers then get
                // that text where JSON would be. Every other exception is rethrown.
                var errMsg = ex.InnerException?.Message ?? string.Empty;

                if (errMsg.ToUpper().Contains("CONNECTFAILURE") || errMsg.ToUpper().Contains("RECEIVEFAILURE"))
                {
                    return errMsg;
                }
                else
                {
                    throw ex;
                }

            }
            return jsonData;
        }

        /// <summary>
        /// Post data to Web Service with timeout
        /// </summary>
        /// <param name="pUri">Web Service URI</param>
        /// <param name="pPostJsonData">Json Data string</param>
        /// <param name="timeoutSeconds">Timeout Seconds</param>
        /// <returns>Log in Status Json string</returns>
        public async Task<string> PostJsonDataWithTimeout(string pUri, string pPostJsonData, int timeoutSeconds)
        {
            // Uses the same token and header rules as PostJsonData, but has no catch. Errors are
            // not posted here and go straight to the caller.
            string jsonData = "";
            Guid? AuthToken = null;
            if (_context.Registration != null)
            {
                if (_context.Registration.nAppType == (int)AppType.TimeClockMobile)
                {
                    if (_context.ClockAuth != null)
                    {
                        AuthToken = _context.ClockAuth.uAuthToken;
                    }
                }
                else
                {
                    if (_context.Auth != null)
                    {
                        AuthToken = _context.Auth.uAuthToken;
                    }
                }
            }
            var content = new StringContent(pPostJsonData);

            if (AuthToken != null)
            {
                content.Headers.Add("AuthToken", AuthToken.ToString());
            }
            else
            {
                content.Headers.Add("AuthToken", Guid.Empty.ToString());
            }
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

            // A client of its own holds the caller's timeout, and the cancellation token enforces
            // the same limit. For example, timeoutSeconds = 15 ends the post after 15 seconds.
            // Zero or a negative value makes the Timeout setter throw.
            var client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);

            CancellationTokenSource ct = new CancellationTokenSource();
            ct.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            HttpResponseMessage response = await client.PostAsync(pUri, content, ct.Token);
            if (response.IsSuccessStatusCode)
            {
                jsonData = await response.Content.ReadAsStringAsync();
            }
            LogResonseInfo(response, jsonData, "PostJsonDataWithTimeout");

            return jsonData;
        }

        /// <summary>
        /// Builds the service root for the chosen API, lets the context compose and send the
        /// controller and action request, and reads the JSON as DataResponse&lt;T&gt;. An empty
        /// reply deserializes to null, which RefreshAuthToken checks for.
        /// </summary>
        public async Task<DataResponse<T>> GetData<T>(string pController, string pAction, string pParameterList = "", string pPostJsonData = "", WebApiUri pWebApiUri = WebApiUri.TimeClockWebApi)
        {

            try
            {
                string webServiceUri = WebService.HelperClass.AllUri(pWebApiUri);
                string data = await _context.GetJsonResponse(webServiceUri, pController, pAction, pParameterList, pPostJsonData);
                return JsonConvert.DeserializeObject<DataResponse<T>>(data);

            }


            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }


        /// <summary>
        /// Same request path as GetData, but the reply is read as a DataResponseList&lt;T&gt;.
        /// </summary>
        public async Task<DataResponseList<T>> GetDataListV2<T>(string pController, string pAction, string pParameterList = "", string pPostJsonData = "", WebApiUri pWebApiUri = WebApiUri.TimeClockWebApi)
        {
            try
            {
                string webServiceUri = WebService.HelperClass.AllUri(pWebApiUri);
                string data = await _context.GetJsonResponse(webServiceUri, pController, pAction, pParameterList, pPostJsonData);
                return JsonConvert.DeserializeObject<DataResponseList<T>>(data);

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Same request and deserialization as GetData; EmployeeContactInfo uses it for its second
        /// call.
        /// </summary>
        public async Task<DataResponse<T>> GetDataV2<T>(string pController, string pAction, string pParameterList = "", string pPostJsonData = "", WebApiUri pWebApiUri = WebApiUri.TimeClockWebApi)
        {
            try
            {
                string webServiceUri = WebService.HelperClass.AllUri(pWebApiUri);
                string data = await _context.GetJsonResponse(webServiceUri, pController, pAction, pParameterList, pPostJsonData);
                return JsonConvert.DeserializeObject<DataResponse<T>>(data);

            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        #region TC - Time Card

        /// <summary>
        /// Gets Jwt token
        /// </summary>
        /// <param name="pRegistration"></param>
        /// <param name="pPassword">Password</param>
        /// <returns></returns>
        public async Task<DataResponse<string>> RefreshJwtToken(Registration pRegistration, string pPassword)
        {
            // Builds the login request from the saved registration and password. It is serialized
            // into the parameter list, not the post body, of the local API's GetJwtToken call.
            var loginTokenRequest = new LoginTokenRequest()
            {
                regVersion = pRegistration.regVersion,
                username = pRegistration.regUser,
                pwd = pPassword,
                client = pRegistration.regClient,
                regServer = pRegistration.regServer,
                regPort = pRegistration.regPort,
                regApp = pRegistration.regApp
            };
            var data = JsonConvert.SerializeObject(loginTokenRequest);
            return await GetData<string>("Authorization", "GetJwtToken", data, "", WebApiUri.LocalWebApi);
        }

        /// <summary>
        /// Gets the Employee Contact Info.
        /// </summary>
        /// <param name="pRegistration">Registration</param>
        /// <param name="pPassword">Password</param>
        /// <returns>Status of login</returns>
        public async Task<RegistrationValidateResponse> EmployeeContactInfo(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword)
        {
            RegistrationValidateResponse result;
            try
            {
                // The first call sends the credentials with type 2 and no app type. Only a
                // Succeeded status leads to the second call.
                LoginCredentials loginCredentials = new LoginCredentials()
                {
                    regVersion = pRegistration.regVersion,
                    username = pRegistration.regUser,
                    pwd = pPassword,
                    client = pRegistration.regClient,
                    nType = 2,
                };
                var data = JsonConvert.SerializeObject(loginCredentials);
                DataResponse<RegistrationValidateResponse> response = await GetData<RegistrationValidateResponse>("Authorization", "EmployeeContactInfo", data, "", WebApiUri.LocalWebApi);

                // A null response or result throws here. The catch below turns any failure into a
                // Failed result carrying the exception message instead of throwing.
                result = response.result;
                if (result.validationStatus == ValidationStatus.Succeeded)
                {
                    // The second call repeats the credentials with the registration's app type
                    // added. Only its hasTimeCard flag is copied onto the first result, and every
                    // other field comes from the first call.
                    LoginCredentials loginCredentials1 = new LoginCredentials()
                    {
                        regVersion = pRegistration.regVersion,
                        username = pRegistration.regUser,
                        pwd = pPassword,
                        client = pRegistration.regClient,
                        nType = 2,
                        AppType = pRegistration.nAppType

                    };
                    var data1 = JsonConvert.SerializeObject(loginCredentials1);
                    DataResponse<RegistrationValidateResponse> response1 = await GetDataV2<RegistrationValidateResponse>("Authorization", "EmployeeContactInfo", data1, "", WebApiUri.LocalWebApi);
                    result.hasTimeCard = response1.result.hasTimeCard;
                }

            }
            catch (Exception ex)
            {
                result = new RegistrationValidateResponse();
                result.errorMessage = ex.Message;
                result.validationStatus = ValidationStatus.Failed;
            }
            return result;
        }

        /// <summary>
        /// Validate the Security Code
        /// </summary>
        /// <param name="pRegistration">Registration</param>
        /// <param name="pRegToken">Security Code</param>
        /// <param name="pPassword">Password</param>
        /// <returns>Status of confirmation</returns>
        public async Task<RegistrationConfirmResponse> ValidateSecurityCode(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pRegToken, string pPassword, string pDeviceOSType)
        {
            // Starts as Failed with the application error message, so a reply that is not
            // successful returns this default instead of the server's result.
            var result = new RegistrationConfirmResponse();
            result.errorMessage = await DataStore.Current.Messages.ApplicationError();
            result.confirmationStatus = ConfirmationStatus.Failed;
            var validateTokenRequest = new ValidateTokenRequest()
            {
                regVersion = pRegistration.regVersion,
                username = pRegistration.regUser,
                regToken = pRegToken,
                pwd = pPassword,
                client = pRegistration.regClient,
                regServer = pRegistration.regServer,
                regPort = pRegistration.regPort,
                regApp = pRegistration.regApp,
                appVersion = StorageSetting.VersionNumber,
                appType = pRegistration.nAppType,
                deviceToken = pRegistration.deviceToken,
                deviceOSType = pDeviceOSType
            };
            var data = JsonConvert.SerializeObject(validateTokenRequest);
            // The serialized request goes as the parameter list to Provision/ValidateJwtToken on
            // the local API. Exceptions here are not caught and reach the caller.
            DataResponse<RegistrationConfirmResponse> resultResponse = await GetData<RegistrationConfirmResponse>("Provision", "ValidateJwtToken", data, "", WebApiUri.LocalWebApi);

            if (resultResponse.success)
            {
                result = resultResponse.result;
            }

            return result;
        }

        #endregion

        #region TC - HCM 

        /// <summary>
        /// Gets the Payroll user options
        /// </summary>
        /// <returns>User Options</returns>
        public async Task<DataResponse<PayrollUserOptions>> GetPayrollUserOptions()
        {
            try
            {
                // Built from the registration's HCM base URI and sent through GetJsonData, so it
                // carries the time-clock AuthToken header rather than HR cookies or a JWT.
                string data = await GetJsonData(_context.Registration.cHCMAppWebApiUri + "/BusinessService/json-ps/api-ps/v1/userOptions");
                return JsonConvert.DeserializeObject<DataResponse<PayrollUserOptions>>(data);


            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the HR user options
        /// </summary>
        /// <returns>User Options</returns>
        public async Task<DataResponse<HRUserOptions>> GetHRUserOptions()
        {
            try
            {
                // Takes the same route as GetPayrollUserOptions: the registration's HCM base URI,
                // then GetJsonData with its AuthToken header.
                string data = await GetJsonData(_context.Registration.cHCMAppWebApiUri + "/BusinessService/json/api-ta/v1/XXfocustimecard/meta/userOptions");
                return JsonConvert.DeserializeObject<DataResponse<HRUserOptions>>(data);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }

        }

        /// <summary>
        /// Appends dialogName to the field-config path, sends it through GetJsonData and
        /// deserializes the reply. Unlike the two methods above, it has no catch, so its errors are
        /// not posted here.
        /// </summary>
        public async Task<DataResponse<HRFields>> GetHRFieldsConfig(string dialogName)
        {

            string data = await GetJsonData("/BusinessService/json/api-ta/v1/XXfocustimecard/meta/userFields/" + dialogName);
            return JsonConvert.DeserializeObject<DataResponse<HRFields>>(data);
        }


        #endregion



        #endregion
    }
}
