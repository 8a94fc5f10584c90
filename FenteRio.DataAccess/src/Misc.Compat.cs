using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using EmployeeContactInfoResponse = FenteRio.Data.Models.WebApiModel.EmployeeContactInfoResponse;
using MobileAuthentication = FenteRio.Data.Models.AuthenticationModel.MobileAuthentication;
using DataResponseMobileAuthentication = FenteRio.Data.Models.WebApiModel.DataResponse<FenteRio.Data.Models.AuthenticationModel.MobileAuthentication>;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Extensions the data access uses on enums and collections.
    /// </summary>
    public static class DataAccessExtensions
    {
        /// <summary>
        /// The Description attribute of an enum value, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum pValue)
        {
            FieldInfo oField = pValue.GetType().GetField(pValue.ToString());
            DescriptionAttribute oAttribute = oField?.GetCustomAttribute<DescriptionAttribute>();
            return oAttribute != null ? oAttribute.Description : pValue.ToString();
        }

        /// <summary>
        /// Lets a response list be walked with foreach, as the pieces written for a list
        /// response do.
        /// </summary>
        public static IEnumerator<T> GetEnumerator<T>(this FenteRio.Data.Models.WebApiModel.DataResponseList<T> pResponse)
        {
            return (pResponse.DataList ?? new ObservableCollection<T>()).GetEnumerator();
        }

        /// <summary>
        /// Adds every item to the collection.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> pCollection, IEnumerable<T> pItems)
        {
            foreach (T item in pItems)
                pCollection.Add(item);
        }
    }

    /// <summary>
    /// Values of the tablet and scanner clocks for the local employee reads.
    /// </summary>
    internal static class LocalDataConstant
    {
        public const string AdminScannerServicePath = "AdminScanner";
    }

    internal static class CommonConstant
    {
        /// <summary>
        /// The team members the tablet shows, as "seq," items; '-1' shows every employee.
        /// </summary>
        public static string TeamMemberSequence = "-1";

        /// <summary>
        /// The clock device of the admin scanner.
        /// </summary>
        public static int ClockDeviceID = 0;
    }

    /// <summary>
    /// The body of the HR time off list request: the date the list is for.
    /// </summary>
    internal class TimeOffPostData
    {
        public TimeOffPostData(DateTime pAsOfDate)
        {
            AsOfDate = pAsOfDate;
        }

        public DateTime AsOfDate { get; set; }
    }

    /// <summary>
    /// Web API paths named by constant.
    /// </summary>
    internal static class GlobalConstants
    {
        public const string URI_REGISTRATION_ADD = "Registration/Add";
    }

    internal partial class ServerAccess
    {
        /// <summary>
        /// Signs in through the custom login form of the client app and reads the contact
        /// information answer.
        /// </summary>
        private async Task<EmployeeContactInfoResponse> AuthCustomFormLogin(FormUrlEncodedContent pContent)
        {
            try
            {
                string cUri = _context.GetWebApiUri("Account", "CustomFormLogin", "");
                HttpResponseMessage response = await _client.PostAsync(cUri, pContent);
                string data = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : "";
                LogResonseInfo(response, data, "AuthCustomFormLogin");
                return string.IsNullOrEmpty(data) ? new EmployeeContactInfoResponse() : JsonConvert.DeserializeObject<EmployeeContactInfoResponse>(data);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }

        /// <summary>
        /// Signs in with a login and an encrypted password.
        /// </summary>
        public async Task<DataResponseMobileAuthentication> SignIn(string pLogin, string pEncryptedPassword)
        {
            return await GetData<MobileAuthentication>("MobileAuthentication", "SignIn", "",
                JsonConvert.SerializeObject(new { Login = pLogin, Password = pEncryptedPassword }));
        }
    }

    public partial class DataContext
    {
        /// <summary>
        /// Posts an object as JSON to a client app web API path and reads the answer as TResult.
        /// </summary>
        private async Task<TResult> HttpRequestPost<TPost, TResult>(string pPath, TPost pPostObject)
        {
            try
            {
                string data = await _serverAccess.PostJsonData(Registration.cClientAppWebApiUri + "/" + pPath, JsonConvert.SerializeObject(pPostObject));
                return JsonConvert.DeserializeObject<TResult>(data);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }
    }
}
