using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json;
using Employee = FenteRio.Data.Models.EmployeeModel.Employee;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// The last employee list read from the app store, kept for add, remove and search.
        /// </summary>
        public static ObservableCollection<Employee> employeeList = new ObservableCollection<Employee>();
        public static int employeeCount = 0;

        /// <summary>
        /// Post to the app store with the values the registration calls send beside the body:
        /// pPassKey (the key, password, token or employee ID of the call), pServiceType (the service
        /// type or device setup sequence), pModelType (the model type or the SendTokenTo name),
        /// and the security question and answer. They travel as request headers of those names.
        /// </summary>
        public async Task<string> PostJsonData(string pUri, string pPostJsonData, string pPassKey, int pServiceType = -1,
            string pModelType = "", int pSecurityQuestionId = 0, string pSecurityAnswer = "")
        {
            return await PostJsonDataWithHeaders(pUri, pPostJsonData, pPassKey, pServiceType, pModelType, pSecurityQuestionId, pSecurityAnswer, "");
        }

        /// <summary>
        /// Post to the app store with a product code and its pass key (UpdateClientFarm).
        /// </summary>
        public async Task<string> PostJsonData(string pUri, string pPostJsonData, string pPassKey, int pServiceType,
            string pProductCode, string pProductPassKey)
        {
            return await PostJsonDataWithHeaders(pUri, pPostJsonData, string.IsNullOrEmpty(pProductPassKey) ? pPassKey : pProductPassKey,
                pServiceType, "", 0, "", pProductCode);
        }

        private async Task<string> PostJsonDataWithHeaders(string pUri, string pPostJsonData, string pPassKey, int pServiceType,
            string pModelType, int pSecurityQuestionId, string pSecurityAnswer, string pProductCode)
        {
            string jsonData = "";
            try
            {
                var content = new StringContent(pPostJsonData ?? "");
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                content.Headers.Add("AuthToken", (_context.Auth?.uAuthToken ?? Guid.Empty).ToString());
                content.Headers.Add("passKey", pPassKey ?? "");
                content.Headers.Add("ServiceType", pServiceType.ToString());
                if (!string.IsNullOrEmpty(pModelType))
                    content.Headers.Add("ModelType", pModelType);
                if (pSecurityQuestionId != 0)
                    content.Headers.Add("SecurityQuestionId", pSecurityQuestionId.ToString());
                if (!string.IsNullOrEmpty(pSecurityAnswer))
                    content.Headers.Add("SecurityAnswer", Uri.EscapeDataString(pSecurityAnswer));
                if (!string.IsNullOrEmpty(pProductCode))
                    content.Headers.Add("ProductCode", pProductCode);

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
                throw;
            }
            return jsonData;
        }

        /// <summary>
        /// Post with the JWT of the HR sign-in as bearer token.
        /// </summary>
        public async Task<string> PostJsonDataHttpClient(string pUri, string pPostJsonData, string pJWT)
        {
            string jsonData = "";
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Post, pUri))
                {
                    if (!string.IsNullOrEmpty(pJWT))
                    {
                        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", pJWT);
                    }
                    request.Content = new StringContent(pPostJsonData ?? "");
                    request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    HttpResponseMessage response = await _client.SendAsync(request);
                    if (response.IsSuccessStatusCode)
                    {
                        jsonData = await response.Content.ReadAsStringAsync();
                    }
                    LogResonseInfo(response, jsonData, "PostJsonDataHttpClient");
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
        /// The device as the app store knows it: the registration of this device.
        /// </summary>
        private SharedDevice GetSharedDevice()
        {
            if (_context.Registration == null)
                return null;

            return new SharedDevice
            {
                DeviceID = _context.Registration.cDeviceID,
                ClientID = _context.Registration.cClientID,
                UserID = _context.Registration.cRegisterUserID,
                nAppType = _context.Registration.nAppType
            };
        }

        /// <summary>
        /// The notification that asks a supervisor to approve a punch.
        /// </summary>
        private string GetPunchNotificationJson(DataContext pContext, string pTitle, string pMessage, int pRecipientSeq,
            int pRecipientType, string pData, PunchType pPunchType)
        {
            return JsonConvert.SerializeObject(new
            {
                Title = pTitle,
                Message = pMessage,
                RecipientSeq = pRecipientSeq,
                RecipientType = pRecipientType,
                Data = pData,
                PunchType = (int)pPunchType,
                SenderDeviceID = pContext.Registration?.cDeviceID,
                ClientID = pContext.Registration?.cClientID
            });
        }

        internal class SharedDevice
        {
            public string DeviceID { get; set; }
            public string ClientID { get; set; }
            public string UserID { get; set; }
            public int nAppType { get; set; }
        }
    }

    /// <summary>
    /// The notification token of a device, as the app store takes it.
    /// </summary>
    internal class GCM_Token
    {
        public string GCMDeviceID { get; set; }
        public string GCMToken { get; set; }
        public int UserSeq { get; set; }
        public string Nickname { get; set; }
        public bool ClearToken { get; set; }
        public int Source { get; set; }
    }

    /// <summary>
    /// The sign-in posted to the app store's GetMobileAuthentication.
    /// </summary>
    internal class MobileAuthenticationPostObject<T>
    {
        public MobileAuthenticationPostObject(string pUsername, string pPassword, bool? pIsUser, string pPin, string pUpdateVersionStr, int pSource)
        {
            Login = pUsername;
            Password = pPassword;
            IsUser = pIsUser;
            Pin = pPin;
            UpdateVersionStr = pUpdateVersionStr;
            Source = pSource;
        }

        public string Login { get; set; }
        public string Password { get; set; }
        public bool? IsUser { get; set; }
        public string Pin { get; set; }
        public string UpdateVersionStr { get; set; }
        public int Source { get; set; }
    }

    internal class EmployeeListPostObject
    {
        public int EmployeeSeq { get; set; }
    }

    /// <summary>
    /// Password hashing of the registration confirmation: BCrypt of the password with the pepper
    /// Tools.ValidatePassword checks it with.
    /// </summary>
    internal static class Cryptography
    {
        public static string HashPassword(string pPassword)
        {
            return BCrypt.Net.BCrypt.HashPassword(pPassword + "PASSWORD_PEPPER_PLACEHOLDER");
        }
    }
}
