/*
 * Sends route-based web API calls under the client app URI and reads their answers.
 * GetAsyncResponse and PostAsyncResponse differ only in the HTTP method they pass to
 * SendAsyncResponse, which builds the URI from the path parts, adds the AuthToken header, sends
 * through the shared _client, logs the raw body and deserializes it into an ApiResponse<T>.
 * CurrentSession reads the access sequences and selected employee from DataContext.self anew on
 * every property read, so its values follow the current context. DeserializeArrayToList turns
 * loosely typed JSON data into typed lists, and TimeoutAfter races a task against a delay.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Routes of the client web API, relative to the client app URI.
        /// </summary>
        private static class Config
        {
            public static class API
            {
                public static class URL
                {
                    public const string EmployeeDirectory = "api/Employee/GetEmployeeDirectory";
                    public const string FMLAGetReasonCode = "api/FMLA/GetReasonCode";
                    public const string FMLARequestEligibility = "api/FMLA/GetRequestEligibility";
                    public const string GetABCGroupValues = "api/Group/GetAbcGroupValues";
                    public const string GetAllGroupSecondaryValues = "api/Group/GetAllGroupSecondaryValues";
                    public const string GetCurrentTimesheetSchedule = "api/Timesheet/GetCurrentTimesheetSchedule";
                    public const string GetEmployeeTimesheetDetails = "api/Timesheet/GetEmployeeTimesheetDetails";
                    public const string GetEmployeeTimesheetFields = "api/Timesheet/GetEmployeeTimesheetFields";
                    public const string GetMobileVersionReg = "api/Mobile/GetAppVersionReg";
                    public const string GetPolicyOvertimeList = "api/PayPolicy/GetPolicyOvertimeList";
                    public const string GetSecondaryGroupValues = "api/Group/GetSecondaryGroupValues";
                    public const string GetShiftByShiftNum = "api/Schedule/GetShiftByShiftNum";
                    public const string HasABC = "api/Group/HasABC";
                    public const string MyCompanyConfig = "api/MyCompany/GetMyCompanyConfig";
                    public const string PaycheckDetails = "api/Paycheck/GetPaycheckDetails";
                    public const string PaycheckList = "api/Paycheck/GetPaycheckList";
                    public const string Ping = "api/Ping/Ping";
                    public const string ResetPing = "api/Ping/ResetPing";
                }
            }
        }

        /// <summary>
        /// The HTTP status of a call and its body read as T.
        /// </summary>
        internal class ApiResponse<T>
        {
            /// <summary>
            /// Set from every response that arrives, successful or not; an exception from SendAsync
            /// leaves no ApiResponse at all.
            /// </summary>
            public HttpStatusCode statusCode { get; set; }
            /// <summary>
            /// Stays default(T) when the body is empty, for example null for a reference type.
            /// </summary>
            public T genericObj { get; set; }
            /// <summary>
            /// Only set for a non-success status; it holds the reason phrase, not the body.
            /// </summary>
            public string error { get; set; }
        }

        /// <summary>
        /// The signed-in user as the route calls name it.
        /// </summary>
        private static class CurrentSession
        {
            /// <summary>
            /// Each read builds a new SessionInfo; a missing context, access, user or employee
            /// turns the matching sequence into 0.
            /// </summary>
            public static SessionInfo MyInfo
            {
                get
                {
                    var oAccess = DataContext.self?.Access;
                    return new SessionInfo
                    {
                        iUserAccessSeq = oAccess?.User?.iAccessSeq ?? 0,
                        iEmployeeAccessSeq = oAccess?.Employee?.iAccessSeq ?? 0
                    };
                }
            }

            public static int SelectedEmpSeq
            {
                // 0 when there is no context or no session.
                get { return DataContext.self?.Session?.SelectedEmployeeSeq ?? 0; }
            }

            internal class SessionInfo
            {
                public int iUserAccessSeq { get; set; }
                public int iEmployeeAccessSeq { get; set; }
            }
        }

        /// <summary>
        /// GETs the route (the path parts joined by '/') under the client app URI; a body, when
        /// given, is sent as JSON.
        /// </summary>
        private async Task<ApiResponse<T>> GetAsyncResponse<T>(string[] pPathParts, object body = null)
        {
            return await SendAsyncResponse<T>(HttpMethod.Get, pPathParts, body);
        }

        /// <summary>
        /// POSTs to the route (the path parts joined by '/') under the client app URI.
        /// </summary>
        private async Task<ApiResponse<T>> PostAsyncResponse<T>(string[] pPathParts, object body = null)
        {
            return await SendAsyncResponse<T>(HttpMethod.Post, pPathParts, body);
        }

        private async Task<ApiResponse<T>> SendAsyncResponse<T>(HttpMethod pMethod, string[] pPathParts, object pBody)
        {
            var result = new ApiResponse<T>();
            // Parts are joined as given with '/' and no slash is trimmed, so a base of "X" and
            // parts {"api", "Ping", "Ping"} give "X/api/Ping/Ping".
            string cUri = _context.Registration.cClientAppWebApiUri + "/" + string.Join("/", pPathParts);
            using (var request = new HttpRequestMessage(pMethod, cUri))
            {
                // The header is always sent; without a token it carries the empty GUID.
                request.Headers.Add("AuthToken", (_context.Auth?.uAuthToken ?? Guid.Empty).ToString());
                // A POST always gets content, an empty string when there is no body, so its JSON
                // content type is still sent; a GET gets content only when a body is given.
                if (pBody != null || pMethod == HttpMethod.Post)
                {
                    request.Content = new StringContent(pBody != null ? JsonConvert.SerializeObject(pBody) : "");
                    request.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                }
                HttpResponseMessage response = await _client.SendAsync(request);
                result.statusCode = response.StatusCode;
                // A failed status does not throw or return early: the body is still read and
                // deserialized as T, which can throw when an error body does not match T.
                if (!response.IsSuccessStatusCode)
                {
                    result.error = response.ReasonPhrase;
                }
                string data = await response.Content.ReadAsStringAsync();
                // Logging comes before deserialization, so the raw body is logged even when
                // parsing it throws.
                LogResonseInfo(response, data, "SendAsyncResponse");
                if (!string.IsNullOrEmpty(data))
                {
                    result.genericObj = JsonConvert.DeserializeObject<T>(data);
                }
            }
            return result;
        }

        /// <summary>
        /// A JSON array (or anything that serializes to one) read as a list of T.
        /// </summary>
        private static List<T> DeserializeArrayToList<T>(object pData)
        {
            if (pData == null)
                return new List<T>();
            // A JToken is used as it is; any other object, such as an array or list, is first
            // converted through JToken.FromObject before ToObject reads it as a list.
            JToken oToken = pData as JToken ?? JToken.FromObject(pData);
            return oToken.ToObject<List<T>>();
        }
    }

    internal static class TaskExtensions
    {
        /// <summary>
        /// The task's result, or a TimeoutException when it takes longer than pTimeout.
        /// </summary>
        public static async Task<T> TimeoutAfter<T>(this Task<T> pTask, TimeSpan pTimeout)
        {
            // WhenAny returns whichever task finishes first. When pTask wins, awaiting it gives
            // its result or rethrows its exception. When the delay wins, pTask is not canceled and
            // keeps running.
            if (await Task.WhenAny(pTask, Task.Delay(pTimeout)) == pTask)
                return await pTask;
            throw new TimeoutException();
        }
    }
}
