using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using ClockAuthentication = FenteRio.Data.Models.AuthenticationModel.ClockAuthentication;
using Group = FenteRio.Data.Models.GroupModel.Group;
using GroupValue = FenteRio.Data.Models.GroupModel.GroupValue;
using MobileAuthentication = FenteRio.Data.Models.AuthenticationModel.MobileAuthentication;
using PublicMessage = FenteRio.Data.Models.MessageModel.PublicMessage;

namespace FenteRio.Data.ViewModels
{
    /// <summary>
    /// Reports an error of a data access call.
    /// </summary>
    internal class AlertViewModel
    {
        public void ProcessError(Exception pException, string pMessage)
        {
            FenteRio.DataAccess.Tools.PostError(pException, pMessage);
        }
    }
}

namespace FenteRio.DataAccess
{
    /// <summary>
    /// The answer codes of the core services, read from a response's error code.
    /// </summary>
    public enum ResponseCodes
    {
        ERROR = 0,
        SUCCESS = 1
    }

    internal static class CoreServiceResponseExtensions
    {
        extension<T>(DataResponse<T> pResponse)
        {
            /// <summary>
            /// SUCCESS when the response reports success, otherwise ERROR.
            /// </summary>
            public ResponseCodes ResponseCode
            {
                get
                {
                    return (pResponse._errorCode == ErrorCodes.Success || pResponse._errorCode == ErrorCodes.SUCCESS) ? ResponseCodes.SUCCESS : ResponseCodes.ERROR;
                }
            }
        }
    }

    /// <summary>
    /// A request for the group values of an employee's schedule.
    /// </summary>
    internal class GroupByScheduleRequest
    {
        public bool IsFirstGroupGrpLinkage { get; set; }
        public int EmpScheduleSeq { get; set; }
        public int EmployeeSeq { get; set; }
        public int PGroupNumber { get; set; }
        public int PPrimaryGroupNumber { get; set; }
        public int PPrimaryGroupValueSeq { get; set; }
    }

    public partial class DataContext
    {
        // The core services of DataContext.AuthenticationAndGroups.cs: each call is "<service>/<web service>" under the
        // client app URI; what they answer is also kept in the local tables.

        private enum WebServiceType
        {
            AddTimeOffRequest,
            AddTimeOffRequestMulti,
            ApproveExpenseSheet,
            GetCascadeGroupLinkages,
            GetCompanyNews,
            GetGroup,
            GetGroupValue,
            GetGroupValueByRequest,
            GetJWTToken,
            GetMobileProfile,
            PostSubmitRuleAnswers,
            RejectExpenseSheet,
            SaveExpenseDetail,
            UpdateEmployeeProfile
        }

        private enum ParentServices
        {
            BaseGroupService,
            CodeDescService,
            ComplianceService,
            ExpenseService,
            GroupService,
            HomeService,
            MSCSService,
            MessageService
        }

        private enum SyncType
        {
            Group,
            GroupValue,
            Public_Message
        }

        private enum LoginSecurity
        {
            // The values of the settings' nLoginMethod (LoginMethod.STANDARD and PASSCODE).
            Password = 1,
            PIN = 2
        }

        private static class SettingCategory
        {
            public const string ADDON = "ADDON";
            public const string HOME = "HOME";
            public const string IT = "IT";
            public const string MANAGER = "MANAGER";
            public const string SERVERPROVISION = "SERVERPROVISION";
            public const string TIMEOFF = "TIMEOFF";
        }

        private enum GroupEnum
        {
            Job_Info_By_Terminal = 8,
            Job_Info_By_ClockDevice = 9,
            Job_Info_By_Parent_Job = 10,
            Job_Info_By_Department = 11,
            Job_Info_By_Rate_Code = 12
        }

        private enum GroupValueEnum
        {
            SecondaryJob = 7
        }

        private enum IndexMessage
        {
            DeleteItemFlag = 1
        }

        private enum ServerProvisionAttribute
        {
            Minimum_PIN_Length = 1
        }

        /// <summary>
        /// Values of the session the core service calls read.
        /// </summary>
        private static class Globals
        {
            public static GlobalVariables eGlobalVariables { get; } = new GlobalVariables();

            internal class GlobalVariables
            {
                public int nPayPeriodNumber { get; set; }
                public bool lFilterLeadGroupValues { get; set; }
            }
        }

        private static class ErrorLogging
        {
            public static void LogError(Exception pException, string pWhere)
            {
                Tools.PostError(pException, pWhere);
            }
        }

        private static class OnlineAccess
        {
            public static string ApiUrl
            {
                get { return (DataContext.self?.Registration?.cClientAppWebApiUri ?? "") + "/"; }
            }
        }

        private string CoreServiceUri(WebServiceType pWebService, ParentServices pService, Dictionary<string, string> pParameters)
        {
            string cUri = OnlineAccess.ApiUrl + pService + "/" + pWebService;
            if (pParameters != null && pParameters.Count > 0)
            {
                cUri += "?" + string.Join("&", pParameters.Select(p => Tools.GetUrlParameter(p.Key, p.Value)));
            }
            return cUri;
        }

        /// <summary>
        /// Posts to a core service (the JSON, or the parameters when there is no JSON) with the
        /// bearer token and reads the single response.
        /// </summary>
        private async Task<DataResponse<T>> GetPostCoreMethodAsync<T>(WebServiceType pWebService, ParentServices pService, string pPostJsonData,
            string pToken, string pApiKey = "", Dictionary<string, string> pParameters = null)
        {
            string cUri = CoreServiceUri(pWebService, pService, pParameters);
            string data = await _serverAccess.PostHCMJsonData(cUri, string.IsNullOrEmpty(pPostJsonData) ? "{}" : pPostJsonData, pToken ?? "");
            return string.IsNullOrEmpty(data) ? new DataResponse<T>() : JsonConvert.DeserializeObject<DataResponse<T>>(data);
        }

        /// <summary>
        /// Calls a core service and reads the answer as T (a response wrapper).
        /// </summary>
        private async Task<T> GetDataResponseOnline<T>(WebServiceType pWebService, ParentServices pService, string pPostJsonData = "",
            string pToken = "", Dictionary<string, string> pParameters = null) where T : new()
        {
            string cUri = CoreServiceUri(pWebService, pService, pParameters);
            string data = string.IsNullOrEmpty(pPostJsonData)
                ? await _serverAccess.GetJsonData(cUri)
                : await _serverAccess.PostJsonData(cUri, pPostJsonData);
            return string.IsNullOrEmpty(data) ? new T() : JsonConvert.DeserializeObject<T>(data);
        }

        /// <summary>
        /// Reads T (a list response) from the local table of its item type, with the given
        /// condition and order.
        /// </summary>
        private async Task<T> GetDataResponseNotConnected<T>(string pService, string pWebService, string pWhereCondition, string pOrderBy = "") where T : new()
        {
            T response = new T();
            Type tItem = typeof(T).GetGenericArguments().FirstOrDefault();
            if (tItem == null)
                return response;

            List<object> rows = await _localAccess.QueryTable(tItem, pWhereCondition, pOrderBy);
            IList list = (IList)Activator.CreateInstance(typeof(ObservableCollection<>).MakeGenericType(tItem));
            foreach (object row in rows)
                list.Add(row);
            PropertyInfo oDataList = typeof(T).GetProperty("DataList");
            oDataList?.SetValue(response, list);
            PropertyInfo oResultSet = typeof(T).GetProperty("ResultSet");
            if (oResultSet != null && oResultSet.CanWrite)
            {
                IList resultSet = (IList)Activator.CreateInstance(oResultSet.PropertyType);
                foreach (object row in rows)
                    resultSet.Add(row);
                oResultSet.SetValue(response, resultSet);
            }
            return response;
        }

        /// <summary>
        /// Notes that the last core service call was answered.
        /// </summary>
        private Task OnlineConnected(object pResponse, bool pConnected, ParentServices pService)
        {
            NetWorkConnection = NetworkConnectionStatus.Connected;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Notes that the data came from the local tables.
        /// </summary>
        private Task NotConnected(object pResponse, bool pConnected, ParentServices pService)
        {
            if (!pConnected)
                NetWorkConnection = NetworkConnectionStatus.NotConnected;
            return Task.CompletedTask;
        }

        private async Task<DataResponseList<PublicMessage>> GetCoreSyncAsync(WebServiceType pWebService, ParentServices pService, SyncType pSyncType)
        {
            var response = await GetDataResponseOnline<DataResponseList<PublicMessage>>(pWebService, pService);
            await _localAccess.ReplaceTable(response?.DataList);
            return response;
        }

        private async Task<DataResponseList<Group>> GetCoreGroupSyncAsync(WebServiceType pWebService, ParentServices pService, SyncType pSyncType)
        {
            var response = await GetDataResponseOnline<DataResponseList<Group>>(pWebService, pService);
            await _localAccess.ReplaceTable(response?.DataList);
            return response;
        }

        private async Task<DataResponseList<GroupValue>> GetCoreGroupValueSyncAsync(WebServiceType pWebService, List<int> pGroupNumberList, ParentServices pService, SyncType pSyncType)
        {
            var response = await GetDataResponseOnline<DataResponseList<GroupValue>>(pWebService, pService, "", "",
                new Dictionary<string, string> { { "pGroupNumbers", string.Join(",", pGroupNumberList ?? new List<int>()) } });
            await _localAccess.ReplaceTable(response?.DataList);
            return response;
        }

        private async Task<DataResponseList<GroupValue>> GetCoreGroupValueSyncAsync(WebServiceType pWebService, int pGroupNumber, ParentServices pService, SyncType pSyncType)
        {
            return await GetCoreGroupValueSyncAsync(pWebService, new List<int> { pGroupNumber }, pService, pSyncType);
        }

        private async Task<ObservableCollection<Group>> GetGroupRecordListAsync(string pWhereCondition, string pOrderBy)
        {
            return new ObservableCollection<Group>((await _localAccess.QueryTable(typeof(Group), pWhereCondition, pOrderBy)).Cast<Group>());
        }

        private async Task<ObservableCollection<GroupValue>> GetGroupValueRecordListAsync(string pWhereCondition, string pOrderBy)
        {
            return new ObservableCollection<GroupValue>((await _localAccess.QueryTable(typeof(GroupValue), pWhereCondition, pOrderBy)).Cast<GroupValue>());
        }

        private async Task<List<GroupValue>> GetGroupValueRecordList(string pWhereCondition, string pOrderBy)
        {
            return (await _localAccess.QueryTable(typeof(GroupValue), pWhereCondition, pOrderBy)).Cast<GroupValue>().ToList();
        }

        /// <summary>
        /// The group values of the group already in the context, as a list response.
        /// </summary>
        private DataResponseList<GroupValue> GroupValueGroupNumberToGroupValues(int pGroupNumber, int pPrimaryGroupNumber, int pPrimaryGroupValueSeq)
        {
            return new DataResponseList<GroupValue>(GroupValueList.Where(g => g.iGroupNumber == pGroupNumber
                && (pPrimaryGroupNumber == 0 || g.iPrimaryGroupNumber == pPrimaryGroupNumber)
                && (pPrimaryGroupValueSeq == 0 || g.iPrimaryGroupValueSeq == pPrimaryGroupValueSeq)));
        }

        /// <summary>
        /// A customer-specific list of group values; none is defined, so null.
        /// </summary>
        private List<GroupValue> GetCustomizedGroupValueList(int pGroupNumber, int pPrimaryGroupNumber, int pPrimaryGroupValueSeq)
        {
            return null;
        }

        private async Task<DataResponse<MobileAuthentication>> GetMobileAuthenticationAsync(WebServiceType pWebService, string pService, string pUsername,
            string pPassword, string pToken, string pApiKey, bool pConnected, bool pAnonymous, string pPostJsonData, Dictionary<string, string> pParameters)
        {
            // The profile login of the registration, passcode and login pages is the AppStore
            // sign-in on the client farm (ServerAccess.GetMobileAuthentication); a good answer
            // becomes Auth, and its access rows and function keys the context's Access and
            // FunctionKeyList, and the profile type the registration's, as InitializeContext takes them.
            if (pWebService == WebServiceType.GetMobileProfile)
            {
                int nSource;
                AppType eSource = int.TryParse(pParameters["pAccessModule"], out nSource) ? (AppType)nSource : AppType;
                DataResponse<MobileAuthentication> oResponse = await _serverAccess.GetMobileAuthentication<MobileAuthentication>(pParameters["pUsername"], pParameters["pPassword"],
                    Registration?.cDeviceID, Registration?.lIsUser, pParameters["pLocalPassPin"], pParameters["UpdateVersionStr"], eSource);
                if (oResponse != null && oResponse._errorCode == ErrorCodes.Success)
                {
                    Auth = oResponse.Data;
                    Access = Auth.MobileAccess;
                    FunctionKeyList = Auth.MobileFunctionKey;
                    CurrentProfileType = Registration?.lIsUser == true ? ProfileType.User : ProfileType.Employee;
                    // Right after RegistrationConfirm no client farm is known yet: the sign-in's
                    // registration gives the CID (as InitializeContext takes it), and the farm is
                    // looked up (and saved) with it, as GetClientFarmUrlAsync does.
                    if (Registration != null && string.IsNullOrEmpty(Registration.cClientAppWebApiUri))
                    {
                        Registration.cCID = Auth.MobileRegistration?.cCID;
                        await GetClientFarmUrlAsync();
                    }
                    // The services host and farm of the punch address the heads post to
                    // (WebApiUriForSendPunchNotification) are read from the sign-in address on the
                    // client farm, which holds the CID, as GetWebApiUri builds it.
                    GetWebApiUri("AppStore", "GetMobileAuthentication", Registration?.cDeviceID);
                }
                return oResponse ?? new DataResponse<MobileAuthentication>();
            }
            string cUri = OnlineAccess.ApiUrl + pService + "/" + pWebService;
            string data = await _serverAccess.PostJsonData(cUri, JsonConvert.SerializeObject(pParameters));
            return string.IsNullOrEmpty(data) ? new DataResponse<MobileAuthentication>() : JsonConvert.DeserializeObject<DataResponse<MobileAuthentication>>(data);
        }

        private async Task<DataResponse<ClockAuthentication>> GetClockAuthenticationAsync(WebServiceType pWebService, string pService, string pUsername,
            string pPassword, string pToken, string pApiKey, bool pConnected, bool pAnonymous, string pPostJsonData, Dictionary<string, string> pParameters)
        {
            string cUri = OnlineAccess.ApiUrl + (string.IsNullOrEmpty(pService) ? "" : pService + "/") + pWebService;
            string data = await _serverAccess.PostJsonData(cUri, JsonConvert.SerializeObject(pParameters));
            return string.IsNullOrEmpty(data) ? new DataResponse<ClockAuthentication>() : JsonConvert.DeserializeObject<DataResponse<ClockAuthentication>>(data);
        }

        private async Task<JWTTokenResponse> GetJWTTokenAsync(WebServiceType pWebService, string pCredentials, string pApiUrl, string pVersion, string pUsername,
            string pPassword, string pToken, bool pAnonymous, bool pEncrypted, string pScope, HttpMethod pMethod)
        {
            string cUri = (string.IsNullOrEmpty(pApiUrl) ? OnlineAccess.ApiUrl : pApiUrl.TrimEnd('/') + "/") + pWebService + "?scope=" + Uri.EscapeDataString(pScope ?? "");
            string data = await _serverAccess.PostJsonData(cUri, pCredentials);
            return string.IsNullOrEmpty(data) ? new JWTTokenResponse() : JsonConvert.DeserializeObject<JWTTokenResponse>(data);
        }

        /// <summary>
        /// Writes a sign-in attempt to the log (the login only).
        /// </summary>
        private void RecordLoginAttempt(string pUsername, string pPassword)
        {
            Logger?.Info("Login attempt: " + pUsername);
        }

        private DeviceOSType GetOSType()
        {
            return Tools.GetDeviceOSType();
        }

        /// <summary>
        /// Whether SMS is turned off for the clock by the provisioning.
        /// </summary>
        private bool ClocksmsDisabled()
        {
            return false;
        }
    }

    internal partial class LocalAccess
    {
        /// <summary>
        /// The rows of a type's table with the given condition and order (given as SQL by the
        /// callers).
        /// </summary>
        public async Task<List<object>> QueryTable(Type pType, string pWhereCondition, string pOrderBy)
        {
            SQLite.TableMapping map = await _db.GetMappingAsync(pType);
            await _db.CreateTableAsync(pType);
            string cSql = "select * from \"" + map.TableName + "\"";
            if (!string.IsNullOrWhiteSpace(pWhereCondition))
                cSql += " where " + pWhereCondition;
            if (!string.IsNullOrWhiteSpace(pOrderBy))
                cSql += " order by " + pOrderBy;
            return await _db.QueryAsync(map, cSql);
        }

        /// <summary>
        /// Replaces the rows of T's table with the list; a null list leaves the table as it is.
        /// </summary>
        public async Task ReplaceTable<T>(IEnumerable<T> pRows) where T : new()
        {
            if (pRows == null)
                return;
            await _db.DropTableAsync<T>();
            await _db.CreateTableAsync<T>();
            await _db.InsertAllAsync(pRows, true);
        }
    }
}
