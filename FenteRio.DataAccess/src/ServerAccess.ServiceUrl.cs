/*
 * Builds the absolute client web API URLs, writes the debug log and downloads expense attachments.
 * AppConfiguration.Current derives the root from DataContext.self's registration on every read, so
 * a changed registration reaches ServiceURL without any reset. ServiceURL puts "api/" and a fixed
 * route after that root. DownloadAttachment builds its URL from the same root, fetches it through
 * GetJsonData and turns every failure into a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GroupValue = FenteRio.Data.Models.GroupModel.GroupValue;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// The client web API the URL_ routes are under.
        /// </summary>
        private static class AppConfiguration
        {
            public static ApiConfiguration Current
            {
                get
                {
                    string cRoot = (DataContext.self?.Registration?.cClientAppWebApiUri ?? "").TrimEnd('/') + "/";
                    Uri oUri;
                    // Port is 0 only when the root is not an absolute URI, such as the bare "/".
                    // An absolute root without an explicit port gets its scheme's default, for
                    // example 443 for https.
                    int nPort = Uri.TryCreate(cRoot, UriKind.Absolute, out oUri) ? oUri.Port : 0;
                    return new ApiConfiguration { RootApiUrl = cRoot, Port = nPort };
                }
            }

            internal class ApiConfiguration
            {
                public string RootApiUrl { get; set; }
                public int Port { get; set; }
            }
        }

        /// <summary>
        /// Absolute URLs of the client web API calls.
        /// </summary>
        private static class ServiceURL
        {
            private static string Root
            {
                get { return AppConfiguration.Current.RootApiUrl + "api/"; }
            }

            /// <summary>
            /// Routes that end with a slash, such as GetTimesheetDetail/, expect the caller to
            /// append a value, which then becomes a further path segment. The others are complete
            /// as they stand.
            /// </summary>
            public static string URL_GetAllEmpTimesheetDetail { get { return Root + "Timesheet/GetAllEmpTimesheetDetail"; } }
            public static string URL_GetCascadingGroupValue { get { return Root + "Group/GetCascadingGroupValue/"; } }
            public static string URL_GetCurrentGroup { get { return Root + "Group/GetCurrentGroupValues/"; } }
            public static string URL_GetEmployeeLockout { get { return Root + "Lockout/GetEmployeeLockout"; } }
            public static string URL_GetGroupAccess { get { return Root + "Group/GetGroupAccess"; } }
            public static string URL_GetGroupEmployee { get { return Root + "Group/GetGroupEmployee"; } }
            public static string URL_GetGroupLinkageDetails { get { return Root + "Group/GetGroupLinkageDetails"; } }
            public static string URL_GetGroupLinkages { get { return Root + "Group/GetGroupLinkages"; } }
            public static string URL_GetGroupValues { get { return Root + "Group/GetGroupValues/"; } }
            public static string URL_GetGroups { get { return Root + "Group/GetGroups"; } }
            public static string URL_GetPagedGroupValues { get { return Root + "Group/GetPagedGroupValues"; } }
            public static string URL_GetPayPolicies { get { return Root + "PayPolicy/GetPayPolicies"; } }
            public static string URL_GetPrivateMessages { get { return Root + "Message/GetPrivateMessages"; } }
            public static string URL_GetProfile { get { return Root + "Profile/GetProfile"; } }
            public static string URL_GetPublicMessages { get { return Root + "Message/GetPublicMessages"; } }
            public static string URL_GetTimesheet { get { return Root + "Timesheet/GetTimesheetSummary"; } }
            public static string URL_GetTimesheetApprovals { get { return Root + "Timesheet/GetTimesheetApprovals"; } }
            public static string URL_GetTimesheetDetail { get { return Root + "Timesheet/GetTimesheetDetail/"; } }
            public static string URL_GetTimesheetDetailById { get { return Root + "Timesheet/GetTimesheetDetailById/"; } }
            public static string URL_GetTimesheetDetailGroup { get { return Root + "Timesheet/GetTimesheetDetailGroup/"; } }
            public static string URL_MarkMessageAsRead { get { return Root + "Message/MarkAsRead/"; } }
        }

        /// <summary>
        /// Debug log of the client web API calls.
        /// </summary>
        private static class Log
        {
            public static LogWriter Instance { get; } = new LogWriter();

            /// <summary>
            /// Writes the message with the values formatted in its place holders; with no values, the message as is.
            /// </summary>
            public static void Debug(string pTag, string pMessage, params object[] pValues)
            {
                // string.Format runs only when values are given, so a message with literal braces
                // and no values is written unchanged. Otherwise an unbalanced brace would make
                // string.Format throw a FormatException.
                Instance.Debug(pTag, pValues.Length > 0 ? string.Format(pMessage, pValues) : pMessage);
            }

            internal class LogWriter
            {
                public void Debug(string pTag, string pMessage)
                {
                    // When no logger is set, the message is dropped without any error.
                    DataContext.Logger?.Debug(pTag + ": " + pMessage);
                }
            }
        }

        /// <summary>
        /// The group value sequences as a comma-separated list; empty for no groups.
        /// </summary>
        private static string _groupsObjToString(List<GroupValue> pGroupValueList)
        {
            // A null list gives an empty string, and so does an empty list, since Join has nothing
            // to join. Group sequences 4 and 9 give "4,9".
            if (pGroupValueList == null)
                return "";
            return string.Join(",", pGroupValueList.Select(g => g.iGroupValueSeq));
        }

        /// <summary>
        /// Downloads an expense attachment from the document service of the client.
        /// </summary>
        private async Task<ExpenseAttachment> DownloadAttachment(string pQuery, string pFileName)
        {
            try
            {
                // pQuery is placed directly between the root and the action, so it must carry its
                // own trailing slash. For example, "api/Expense/" and "a b.pdf" give
                // ".../api/Expense/DownloadAttachment?FileName=a%20b.pdf".
                string data = await GetJsonData(AppConfiguration.Current.RootApiUrl + pQuery + "DownloadAttachment?FileName=" + Uri.EscapeDataString(pFileName ?? ""));
                return string.IsNullOrEmpty(data) ? null : JsonConvert.DeserializeObject<ExpenseAttachment>(data);
            }
            catch (Exception ex)
            {
                // The error is reported and swallowed, and the caller gets null, the same result
                // as an empty answer. The post helpers in ServerAccess differ: they report the
                // error and rethrow it.
                Tools.PostError(ex);
                return null;
            }
        }

        internal class ExpenseAttachment
        {
            /// <summary>
            /// The attachment's content arrives as Base64 text, which the caller has to decode
            /// itself.
            /// </summary>
            public string base64 { get; set; }
            public string file_id { get; set; }
            public string file_version { get; set; }
        }

        /// <summary>
        /// An expense detail with its attachment, as the expense detail call answers.
        /// </summary>
        internal class ExpenseDetails
        {
            public bool? IsHistory { get; set; }
            public byte[] FileBytes { get; set; }
            public string FileName { get; set; }
            public string DocumentID { get; set; }
        }
    }

    /// <summary>
    /// The signed-in user may not see the timecard asked for.
    /// </summary>
    public class NotAuthorizedForTimecardException : Exception
    {
        public NotAuthorizedForTimecardException() : base("Not authorized for this timecard.")
        {
        }
    }
}
