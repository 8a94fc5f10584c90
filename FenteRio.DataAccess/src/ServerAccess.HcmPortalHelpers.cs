using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Controller names of the HR portal web API calls (ServerAccess_HcmPortalWebApi.cs).
    /// </summary>
    internal static class ServerApiName
    {
        public const string Announcement = "Announcement";
        public const string DirectDeposits = "DirectDeposits";
        public const string EmployeeCompensationInformation = "EmployeeCompensationInformation";
        public const string EmployeeEmploymentInformation = "EmployeeEmploymentInformation";
        public const string EmployeeJobInformation = "EmployeeJobInformation";
        public const string LogFile = "LogFile";
        public const string Member = "Member";
        public const string MemberEmergencyContact = "MemberEmergencyContact";
        public const string Registration = "Registration";
        public const string SignUpInformation = "SignUpInformation";
        public const string SignUpRegisterUser = "SignUpRegisterUser";
        public const string SubmitRule = "SubmitRule";
        public const string TimeOffRequestHR = "TimeOffRequestHR";
    }

    /// <summary>
    /// Action names of the HR portal web API calls (ServerAccess_HcmPortalWebApi.cs).
    /// </summary>
    internal static class ServerApiOperation
    {
        public const string CalculateLeaveAmount = "CalculateLeaveAmount";
        public const string DeleteMyEmergencyContact = "DeleteMyEmergencyContact";
        public const string GetAnnouncement = "GetAnnouncement";
        public const string GetCompensationInformation = "GetCompensationInformation";
        public const string GetDirectDeposits = "GetDirectDeposits";
        public const string GetEmploymentInformation = "GetEmploymentInformation";
        public const string GetHRTimeOffAvailableList = "GetHRTimeOffAvailableList";
        public const string GetHRTimeOffListForRequestScreen = "GetHRTimeOffListForRequestScreen";
        public const string GetJobInformation = "GetJobInformation";
        public const string GetMyTeamFieldConfiguration = "GetMyTeamFieldConfiguration";
        public const string GetSignUpInformation = "GetSignUpInformation";
        public const string GetSubmitRuleQuestions = "GetSubmitRuleQuestions";
        public const string SaveHRTimeOffRequest = "SaveHRTimeOffRequest";
        public const string SaveMyEmergencyContact = "SaveMyEmergencyContact";
        public const string SaveSignUpInformation = "SaveSignUpInformation";
        public const string SaveSignUpPassword = "SaveSignUpPassword";
        public const string UploadLogFile = "UploadLogFile";
    }

    /// <summary>
    /// Plain HTTP calls of the HR portal web API: a JSON or SOAP (BasicHttpBinding) post, or a get,
    /// with the AuthToken of the current context.
    /// </summary>
    internal static class RestHelper
    {
        public enum RestType
        {
            Json,
            BasicHttpBinding
        }

        private static readonly HttpClient _client = new HttpClient();

        public static async Task<HttpResponseMessage> PostMessageAsync(string pUri, string pContent, RestType pRestType = RestType.Json)
        {
            try
            {
                var content = new StringContent(pContent, Encoding.UTF8, pRestType == RestType.Json ? "application/json" : "text/xml");
                content.Headers.Add("AuthToken", GetAuthToken().ToString());
                return await _client.PostAsync(pUri, content);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return null;
            }
        }

        public static async Task<HttpResponseMessage> GetMessageAsync(string pUri)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, pUri);
                request.Headers.Add("AuthToken", GetAuthToken().ToString());
                return await _client.SendAsync(request);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return null;
            }
        }

        /// <summary>
        /// The token of the signed-in user, or the empty GUID.
        /// </summary>
        private static Guid GetAuthToken()
        {
            DataContext oContext = DataContext.self;
            if (oContext?.Auth?.uAuthToken != null)
                return oContext.Auth.uAuthToken.Value;
            return Guid.Empty;
        }
    }

    internal partial class ServerAccess
    {
        /// <summary>
        /// SOAP envelope of the log file upload around the client ID; {0} device ID, {1} device
        /// version, {2} the serialized log list.
        /// </summary>
        private const string UploadLogFilePrefix = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><UploadLogFile xmlns=\"http://www.vendor.example/\"><ClientId>";
        private const string UploadLogFilePostfix = "</ClientId><DeviceID>{0}</DeviceID><DeviceVersion>{1}</DeviceVersion><LogFileList>{2}</LogFileList></UploadLogFile></soap:Body></soap:Envelope>";

        /// <summary>
        /// Body of a successful response, otherwise an empty string.
        /// </summary>
        private async Task<string> DecodeBody(HttpResponseMessage response)
        {
            if (response == null || !response.IsSuccessStatusCode || response.Content == null)
                return "";
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The post body of an HR portal save: the serialized object itself.
        /// </summary>
        private Task<string> GetPostJsonData(string pJsonData)
        {
            return Task.FromResult(pJsonData ?? "");
        }
    }
}
