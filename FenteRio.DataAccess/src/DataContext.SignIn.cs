using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using HrTenant = FenteRio.Data.Models.ProvisionModel.HrTenant;
using Session = FenteRio.Data.Models.SessionModel.Session;
using WebApiUri = FenteRio.Data.Enumerations.WebApiUri;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        /// <summary>
        /// Suffix of the API farm name the mobile sign-in is sent for.
        /// </summary>
        private const string ApiFarmSuffix = "";

        /// <summary>
        /// Posts JSON to a controller action of the given web API kind and reads the response.
        /// </summary>
        private async Task<DataResponse<T>> PostData<T>(string pController, string pAction, string pParameterList = "",
            string pPostJsonData = "", WebApiUri pWebApiUri = WebApiUri.WebAPI)
        {
            return await GetData<T>(pController, pAction, pParameterList, pPostJsonData, pWebApiUri);
        }

        /// <summary>
        /// Puts the auth token of the context on a web client.
        /// </summary>
        private void SetRequestHeader(ServerAccess.DataWebClient pWebClient)
        {
            pWebClient.Headers["AuthToken"] = (Auth?.uAuthToken ?? Guid.Empty).ToString();
        }
    }

    /// <summary>
    /// The mobile sign-in posted to SignInMobile.
    /// </summary>
    internal class MobileSignInModel
    {
        public string AuthenticationCode { get; set; }
        public bool isProduction { get; set; }
        public string CID { get; set; }
        public string PassKey { get; set; }
        public string SASP { get; set; }
        public string apiFarm { get; set; }
        public bool isEmpSSO { get; set; }
    }

    /// <summary>
    /// The token the mobile sign-in answers with.
    /// </summary>
    internal class MobileSignInToken
    {
        public string Token { get; set; }
    }

    /// <summary>
    /// The body of the authentication with a sign-in token.
    /// </summary>
    internal class AuthenticationPostData
    {
        public AuthenticationBody body { get; set; } = new AuthenticationBody();

        internal class AuthenticationBody
        {
            public string Username { get; set; }
            public string UserPassKey { get; set; }
            public string BeaconMajor { get; set; } = "";
        }
    }

    /// <summary>
    /// Reading the response wrappers from their JSON.
    /// </summary>
    internal static class JsonHelper
    {
        public static DataResponse<T> ConvertJsonToDataResponse<T>(string pJson)
        {
            return string.IsNullOrEmpty(pJson) ? new DataResponse<T>() : JsonConvert.DeserializeObject<DataResponse<T>>(pJson);
        }

        public static DataResponseList<T> ConvertJsonToDataResponseList<T>(string pJson)
        {
            return string.IsNullOrEmpty(pJson) ? new DataResponseList<T>() : JsonConvert.DeserializeObject<DataResponseList<T>>(pJson);
        }

        public static RegistrationValidateResponse ConvertJsonToClientRegistrationResponse(string pJson)
        {
            return string.IsNullOrEmpty(pJson) ? new RegistrationValidateResponse() : JsonConvert.DeserializeObject<RegistrationValidateResponse>(pJson);
        }

        public static RegistrationConfirmResponse ConvertJsonToClientConfirmResponse(string pJson)
        {
            return string.IsNullOrEmpty(pJson) ? new RegistrationConfirmResponse() : JsonConvert.DeserializeObject<RegistrationConfirmResponse>(pJson);
        }
    }

    /// <summary>
    /// A call of the reseller's SOAP device service: the method and its "name=value" arguments
    /// are posted as a SOAP 1.1 envelope; ReadElementValue reads an element of the answer.
    /// </summary>
    internal class xmlHelper
    {
        private static readonly HttpClient _client = new HttpClient();
        private readonly XDocument _answer;

        public xmlHelper(string pUrl, string pMethod, params string[] pArguments)
        {
            string cUrl = DataContext.ApplyServerUriSetting(pUrl.Replace("?WSDL", ""));
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace service = "http://tempuri.org/";
            XElement oMethod = new XElement(service + pMethod);
            foreach (string cArgument in pArguments)
            {
                int nEq = cArgument.IndexOf('=');
                if (nEq > 0)
                    oMethod.Add(new XElement(service + cArgument.Substring(0, nEq), cArgument.Substring(nEq + 1)));
            }
            XDocument oEnvelope = new XDocument(new XElement(soap + "Envelope", new XElement(soap + "Body", oMethod)));

            var content = new StringContent(oEnvelope.ToString(), System.Text.Encoding.UTF8, "text/xml");
            content.Headers.Add("SOAPAction", "\"" + service + pMethod + "\"");
            HttpResponseMessage response = _client.PostAsync(cUrl, content).GetAwaiter().GetResult();
            string cAnswer = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            _answer = XDocument.Parse(cAnswer);
        }

        /// <summary>
        /// The text of the first element of that name in the answer, or an empty string.
        /// </summary>
        public string ReadElementValue(string pName)
        {
            foreach (XElement oElement in _answer.Descendants())
            {
                if (oElement.Name.LocalName == pName)
                    return oElement.Value;
            }
            return "";
        }
    }

    /// <summary>
    /// The reseller's client API key sent with the SOAP device calls.
    /// </summary>
    internal static class ClientAccess
    {
        public static class ClientApi
        {
            public static string GetPasswordKey()
            {
                return "YOUR_PASSWORD_KEY";
            }
        }
    }

    /// <summary>
    /// Random keys for SSO correlation.
    /// </summary>
    internal static class RSAService
    {
        public static string GetRandomKey()
        {
            return Guid.NewGuid().ToString("N");
        }
    }

    internal partial class ServerAccess
    {
        /// <summary>
        /// A web client that keeps the status of its last download.
        /// </summary>
        internal class DataWebClient
        {
            public WebHeaderCollection Headers { get; } = new WebHeaderCollection();
            public HttpStatusCode nStatusCode { get; private set; }

            public async Task<string> DownloadStringTaskAsync(Uri pUri)
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, pUri))
                {
                    foreach (string cName in Headers.AllKeys)
                        request.Headers.TryAddWithoutValidation(cName, Headers[cName]);
                    HttpResponseMessage response = await _webClientHttp.SendAsync(request);
                    nStatusCode = response.StatusCode;
                    return await response.Content.ReadAsStringAsync();
                }
            }
        }

        private static readonly HttpClient _webClientHttp = new HttpClient();

        public DataWebClient GetWebClient()
        {
            return new DataWebClient();
        }

        public HttpClient GetHttpClient()
        {
            return _client;
        }
    }

    internal partial class LocalAccess
    {
        /// <summary>
        /// The HR tenant stored for the API farm, or null.
        /// </summary>
        public async Task<HrTenant> GetHrTenant(string pApiFarm)
        {
            try
            {
                await _db.CreateTableAsync<HrTenant>();
                return await _db.Table<HrTenant>().Where(t => t.key == pApiFarm).FirstOrDefaultAsync();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return null;
            }
        }

        /// <summary>
        /// Stores the HR tenant key as the active one.
        /// </summary>
        public async Task UpdateHRTenant(string pKey, bool pActive)
        {
            try
            {
                await _db.CreateTableAsync<HrTenant>();
                HrTenant oTenant = await _db.Table<HrTenant>().Where(t => t.key == pKey).FirstOrDefaultAsync();
                if (oTenant == null && pActive)
                {
                    await _db.InsertAsync(new HrTenant { key = pKey });
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// The stored session (the first row), or a new one.
        /// </summary>
        public async Task<Session> GetSessionDataFromLocal(int pId = 1)
        {
            try
            {
                await _db.CreateTableAsync<Session>();
                return await _db.Table<Session>().FirstOrDefaultAsync() ?? new Session();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return new Session();
            }
        }

        /// <summary>
        /// Stores the session as the only row.
        /// </summary>
        public async Task UpdateSession(Session pSession)
        {
            try
            {
                await _db.CreateTableAsync<Session>();
                await _db.DeleteAllAsync<Session>();
                await _db.InsertAsync(pSession);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
    }
}
