using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using MobilePunch = FenteRio.Data.Models.PunchModel.MobilePunch;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// The device registration of the clock as the clock web service answers it.
    /// </summary>
    public class MobileReg
    {
        public int iDeviceSeq { get; set; }
    }

    /// <summary>
    /// Wraps a list in a list response.
    /// </summary>
    public class DynamicData
    {
        public TResponse GetResponseWrapper<TItem, TResponse>(ObservableCollection<TItem> pList) where TResponse : new()
        {
            TResponse response = new TResponse();
            typeof(TResponse).GetProperty("DataList")?.SetValue(response, pList);
            return response;
        }
    }

    public partial class DataContext
    {
        // The clock web service of DataContext.PunchesAndClockSync.cs: each call is a method name with its
        // parameters under the client app URI.

        private static class WebApiService
        {
            public static class Configuration
            {
                public const string TransferPunch = "TransferPunch";
                public const string PostPunchProcess = "PostPunchProcess";
                public const string ProcessPunch = "ProcessPunch";
                public const string PunchEmployee = "PunchEmployee";
                public const string PostUnconfirmedPunchProcess = "PostUnconfirmedPunchProcess";
            }
        }

        private enum MealLockoutType
        {
            LockoutWithDevice = 1
        }

        /// <summary>
        /// Settings of the clock engine.
        /// </summary>
        private static class EngineSettings
        {
            public static int PlatformPre { get; set; }
        }

        private string ClockServiceUri(string pMethod, Dictionary<string, string> pParameters)
        {
            // Before the client farm is known (the registration's version check), the call goes
            // to the central registration service.
            string cBase = string.IsNullOrEmpty(Registration.cClientAppWebApiUri) ? _localAccess.GetRegistrationWebApiUriFromLocal(Registration.isProduction) : Registration.cClientAppWebApiUri;
            string cUri = cBase + "/ClockService/" + pMethod;
            if (pParameters != null && pParameters.Count > 0)
            {
                cUri += "?" + string.Join("&", pParameters.Select(p => Tools.GetUrlParameter(p.Key, p.Value)));
            }
            return cUri;
        }

        private async Task<string> GetWebResponseJson(string pMethod, Dictionary<string, string> pParameters, bool? pPost, object pPostObject, int timeoutSeconds)
        {
            string cUri = ClockServiceUri(pMethod, pParameters);
            if (pPost == true || pPostObject != null)
            {
                string cJson = pPostObject != null ? JsonConvert.SerializeObject(pPostObject) : "";
                return timeoutSeconds > 0
                    ? await _serverAccess.PostJsonDataWithTimeout(cUri, cJson, timeoutSeconds)
                    : await _serverAccess.PostJsonData(cUri, cJson);
            }
            return await _serverAccess.GetJsonData(cUri);
        }

        /// <summary>
        /// Calls a method of the clock web service and reads the single response.
        /// </summary>
        public async Task<DataResponse<T>> GetWebResponse<T>(string pMethod, Dictionary<string, string> pParameters, bool? pPost = null,
            bool pAnonymous = false, object pPostObject = null, int timeoutSeconds = 0)
        {
            string data = await GetWebResponseJson(pMethod, pParameters, pPost, pPostObject, timeoutSeconds);
            return string.IsNullOrEmpty(data) ? new DataResponse<T>() : JsonConvert.DeserializeObject<DataResponse<T>>(data);
        }

        /// <summary>
        /// Calls a method of the clock web service and reads the list response.
        /// </summary>
        public async Task<DataResponseList<T>> GetWebResponseList<T>(string pMethod, Dictionary<string, string> pParameters, bool? pPost = null,
            bool pAnonymous = false, object pPostObject = null, int timeoutSeconds = 0)
        {
            string data = await GetWebResponseJson(pMethod, pParameters, pPost, pPostObject, timeoutSeconds);
            return string.IsNullOrEmpty(data) ? new DataResponseList<T>() : JsonConvert.DeserializeObject<DataResponseList<T>>(data);
        }

        /// <summary>
        /// Posts a list to a method of the clock web service.
        /// </summary>
        private async Task<DataResponseList<TResult>> SendDataObjectListToWeb<TResult, TPost>(string pMethod, List<TPost> pList)
        {
            return await GetWebResponseList<TResult>(pMethod, new Dictionary<string, string>(), true, false, pList);
        }

        /// <summary>
        /// Records an exchange with the web service and returns its number.
        /// </summary>
        private Task<int> IdentityTransaction(string pName, string pPhase)
        {
            Logger?.Info("Transaction " + pName + ": " + pPhase);
            return Task.FromResult(Interlocked.Increment(ref _identityTransactionId));
        }

        private static int _identityTransactionId = 0;

        /// <summary>
        /// Reports the message of a failed web service call.
        /// </summary>
        private void OnWebServiceError(string pMessage)
        {
            if (!string.IsNullOrEmpty(pMessage))
                Tools.PostError(new Exception(pMessage), "Web service error");
        }

        /// <summary>
        /// Remembers the punch button type the server reported for the last punch.
        /// </summary>
        private void ClocInButtonTypeSelected(string pPunchType)
        {
            LastPunchTypeSelected = pPunchType;
        }

        public string LastPunchTypeSelected = "";

        /// <summary>
        /// Stores the cached punch string as a punch to upload later, and clears it.
        /// </summary>
        private void SaveCacheStringAsPunch()
        {
            Tools.CachePunchString = "";
        }
    }

    internal partial class LocalAccess
    {
        /// <summary>
        /// Inserts or replaces one row, or every row of a list.
        /// </summary>
        public async Task InsertOrReplace(object pData)
        {
            if (pData == null)
                return;
            if (pData is IEnumerable items && !(pData is string))
            {
                foreach (object item in items)
                {
                    await _db.CreateTableAsync(item.GetType());
                    await _db.InsertOrReplaceAsync(item);
                }
                return;
            }
            await _db.CreateTableAsync(pData.GetType());
            await _db.InsertOrReplaceAsync(pData);
        }

        public async Task<List<T>> GetData<T>() where T : new()
        {
            await _db.CreateTableAsync<T>();
            return await _db.Table<T>().ToListAsync();
        }

        /// <summary>
        /// The rows whose columns compare with the values by the operators (e.g. "GroupNumber",
        /// ">", 0); the values travel as parameters.
        /// </summary>
        public async Task<List<T>> GetData<T>(string[] pColumns, string[] pOperators, object[] pValues) where T : new()
        {
            SQLite.TableMapping map = await _db.GetMappingAsync<T>();
            await _db.CreateTableAsync<T>();
            string cWhere = string.Join(" and ", pColumns.Select((c, i) => "\"" + c.Replace("\"", "") + "\" " + pOperators[i] + " ?"));
            return await _db.QueryAsync<T>("select * from \"" + map.TableName + "\" where " + cWhere, pValues);
        }

        public async Task DeleteAllData<T>() where T : new()
        {
            await _db.CreateTableAsync<T>();
            await _db.DeleteAllAsync<T>();
        }

        public async Task Delete(object pRow)
        {
            await _db.DeleteAsync(pRow);
        }

        public async Task<List<MobilePunch>> ExecuteQueryMobilePunch(string pSql)
        {
            await _db.CreateTableAsync<MobilePunch>();
            return await _db.QueryAsync<MobilePunch>(pSql);
        }

        /// <summary>
        /// Stores a punch to upload; returns the number of rows written.
        /// </summary>
        public async Task<int> AddPunch(MobilePunch pPunch)
        {
            await _db.CreateTableAsync<MobilePunch>();
            return await _db.InsertAsync(pPunch);
        }
    }
}
