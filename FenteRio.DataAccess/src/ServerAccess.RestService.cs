/*
 * Wraps the server's REST endpoints for timesheets, group values, messages, profile, pay policies,
 * lockouts and expenses. Each method builds a URL from a ServiceURL base plus path or query text,
 * sends its main request on a new HttpClient that it disposes, and deserializes the JSON body with
 * Newtonsoft into a DataResponse or DataResponseList. The non-expense methods call
 * EnsureSuccessStatusCode, so an error status throws before any parsing. The expense methods check
 * IsSuccessStatusCode instead and substitute fixed text for the body. Group filters become query
 * text through the shared _groupsObjToString, and no state is kept between calls.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.CompTimeModel;
using Group = FenteRio.Data.Models.GroupModel.Group;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region xxxPunch
        /// <summary>
        /// Builds a GET for every employee's timesheet detail: the status number goes into the path
        /// and the optional filters go into the query. A pay cycle text such as "W" replaces the
        /// numeric period, so the query starts "?PayPeriod=W&amp;". Name filters get "%" appended,
        /// and each pay-type flag is added only when true, as "True". Example: no cycle, no groups,
        /// first name "A" and pPayType1 set gives
        /// "?PayPeriod=N&amp;FirstNameFilter=A%&amp;PayType1=True", where N is the integer value of
        /// pPayPeriod.
        /// </summary>
        public async Task<DataResponseList<T>> GetAllEmpTimesheetDetail<T>(int pUserSeq, int nStatus, List<GroupValue> pGroupValueList = null,
                                                   PayPeriod pPayPeriod = PayPeriod.CurrentPeriod, string pPayCycle = "", string pFirstName = "", string pLastName = "",
                                                   bool pPayType1 = false, bool pPayType2 = false, bool pPayType3 = false)
        {
            // Only the count of the group list is logged, or "null" when none is given, so the
            // group contents never reach the log.
            Log.Debug("ServerAccess", "[+++START of GetAllEmpTimesheetDetail] -> pUserSeq: {0}; pGroupValueList: {1}; pPayPeriod: {2}; pPayCycle: {3}; FirstNameFilter: {4}; LastNameFilter: {5}; PayType1: {6}; PayType2: {7}; PayType3: {8};",
                                                pUserSeq, pGroupValueList == null ? "null" : pGroupValueList.Count.ToString(), pPayPeriod, pPayCycle, pFirstName, pLastName, pPayType1, pPayType2, pPayType3);

            // The client lives only for this call and is disposed when the block ends, including
            // when SendAsync or EnsureSuccessStatusCode throws.
            using (var httpClient = new HttpClient())
            {
                // When this returns null or empty text, the GroupValues part is left out of the
                // query.
                var _groups = _groupsObjToString(pGroupValueList);

                // pPayCycle defaults to "", which counts as no pay cycle, so the numeric pay period
                // is sent; TrimEnd removes the "&" left at the end.
                var _query = string.IsNullOrEmpty(pPayCycle)
                             ? "?PayPeriod=" + (int)pPayPeriod + "&"
                             : "?PayPeriod=";


                // Every optional piece ends with "&" except the last, so the string can stop after
                // any piece and TrimEnd still leaves a well-formed query. With no filters at all,
                // the result is just "?PayPeriod=N".
                _query = ((_query + (string.IsNullOrEmpty(pPayCycle) ? "" : pPayCycle + "&")) +
                            (!string.IsNullOrEmpty(_groups) ? "GroupValues=" + _groups + "&" : "") +
                            (!string.IsNullOrEmpty(pFirstName) ? "FirstNameFilter=" + pFirstName + "%" + "&" : "") +
                            (!string.IsNullOrEmpty(pLastName) ? "LastNameFilter=" + pLastName + "%" + "&" : "") +
                            (pPayType1 ? "PayType1=" + pPayType1 + "&" : "") +
                            (pPayType2 ? "PayType2=" + pPayType2 + "&" : "") +
                            (pPayType3 ? "PayType3=" + pPayType3 : ""))
                            .TrimEnd('&');


                // The status is concatenated straight after the base URL, so status 2 gives base +
                // "2?PayPeriod=...". The base must therefore end where a path segment is expected.
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(string.Concat(ServiceURL.URL_GetAllEmpTimesheetDetail, nStatus, _query)),
                    Method = HttpMethod.Get
                };

                // The log shows the full built URI, which makes it the place to check how the
                // filters were encoded.
                Log.Debug("ServerAccess", "GetAllEmpTimesheetDetail with timesheet sheet status {0} url: {1}", nStatus, request.RequestUri);

                var response = await httpClient.SendAsync(request);
                // A non-success status throws HttpRequestException here, so the caller never
                // receives a half-read response from this method.
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                // T is the caller's choice for the items in Data. Any JSON fields that T lacks are
                // ignored by Newtonsoft's defaults.
                return JsonConvert.DeserializeObject<DataResponseList<T>>(dataJsonString);
            }
        }

        #endregion

        #region xxxLockout
        #endregion

        #region xxxEmployeeLockout
        /// <summary>
        /// Takes no parameters and logs nothing. It sends a bare GET to the fixed lockout URL and
        /// returns the deserialized list.
        /// </summary>
        public async Task<DataResponseList<EmployeeLockout>> GetEmployeeLockout()
        {
            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetEmployeeLockout),
                    Method = HttpMethod.Get
                };
                // The same send, check and read sequence repeats in each REST method of this
                // class. A change to error handling has to be made in each copy.
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<EmployeeLockout>>(dataJsonString);
            }
        }
        #endregion

        #region xxxPay Policies

        /// <summary>
        /// Fetches pay policies with a parameterless GET. The caller picks T, which must match the
        /// JSON shape of each policy item.
        /// </summary>
        public async Task<DataResponseList<T>> GetPayPolicies<T>()
        {
            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetPayPolicies),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<T>>(dataJsonString);
            }
        }

        #region xxxPrivateMessage
        /// <summary>
        /// After the port check, sends a GET to the fixed private-message URL and returns the list
        /// unchanged.
        /// </summary>
        public async Task<DataResponseList<PrivateMessage>> GetPrivateMessages()
        {
            // Messages are fetched only when the configured port's decimal text starts with "9";
            // for any other port an empty list is returned and no request is made.
            if (!AppConfiguration.Current.Port.ToString().StartsWith("9"))
            {
                // The caller gets a newly constructed response object rather than null, so it can
                // be handled like a real reply.
                return new DataResponseList<PrivateMessage>();
            }


            // The log is written only after the port gate, so a skipped call leaves no trace in
            // the log.
            Log.Debug("ServerAccess", "[+++START of GetPrivateMessages]");

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetPrivateMessages),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<PrivateMessage>>(dataJsonString);
            }
        }
        #endregion

        #region xxxPublicMessage
        /// <summary>
        /// Mirrors GetPrivateMessages for public messages: port gate, then one GET to the fixed
        /// public-message URL.
        /// </summary>
        public async Task<DataResponseList<PublicMessage>> GetPublicMessages()
        {
            // Same port gate as private messages: a port not starting with "9" yields an empty
            // list with no request.
            if (!AppConfiguration.Current.Port.ToString().StartsWith("9"))
            {
                return new DataResponseList<PublicMessage>();
            }

            // As with private messages, logging starts only once a request will actually be made.
            Log.Debug("ServerAccess", "[+++START of GetPublicMessages]");

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetPublicMessages),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<PublicMessage>>(dataJsonString);
            }
        }
        #endregion

        #region xxxRead
        #endregion
        #endregion

        #region xxxPersprofile
        /// <summary>
        /// Fetches the mobile profile with a parameterless GET and returns it as a list of
        /// MobileProfile.
        /// </summary>
        public async Task<DataResponseList<MobileProfile>> GetProfile()
        {
            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetProfile),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<MobileProfile>>(dataJsonString);
            }
        }
        #endregion

        #region xxxMessage
        #region xxxRead
        /// <summary>
        /// Marks one message as read by appending its sequence number to the URL, so message 15
        /// gives URL_MarkMessageAsRead + "15". The call uses GET and returns a single integer in
        /// DataResponse.
        /// </summary>
        public async Task<DataResponse<int>> MarkAsRead(int pMessageSeq)
        {
            // This method logs through Log.Instance, while the other methods here call Log.Debug
            // directly.
            Log.Instance.Debug("ServerAccess", "[+++START] -> MarkAsRead");

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_MarkMessageAsRead + pMessageSeq),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponse<int>>(dataJsonString);
            }
        }
        #endregion
        #endregion

        #region xxxGroup

        #region xxxTransfer

        #endregion

        #region xxxGroupValue -- Order by value

        /// <summary>
        /// Returns group values for one group number, optionally narrowed by a primary group and
        /// value. The group number sits in the path and the two filters in the query. The result is
        /// always a list of GroupValue, whatever T is.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetGroupValues<T>(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
        {
            Log.Debug("ServerAccess", "[+++START of GetGroupValues] -> pGroupNumber: {0}; pPrimaryGroupNumber: {1}; pPrimaryGroupValueSeq: {2};"
                                        , pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);

            using (var httpClient = new HttpClient())
            {
                // Builds base + group number + query; group 4 with defaults gives
                // "...4?fGroupNumber=0&fGroupValue=0", so the zero defaults are always sent.
                var _url = string.Concat(ServiceURL.URL_GetGroupValues, pGroupNumber
                                         , "?fGroupNumber=", pPrimaryGroupNumber
                                         , "&fGroupValue=", pPrimaryGroupValueSeq);
                // The full URL is logged before sending, so a failing request can be matched to
                // the exact query it used.
                Log.Debug("ServerAccess", "[GetGroupValues] URL: {0}", _url);
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(_url),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<GroupValue>>(dataJsonString);
            }
        }
        #endregion




        #region xxxPagedGroupValue
        /// <summary>
        /// Paged version of the group-value lookup. Unlike GetGroupValues, the group number travels
        /// in the query as GroupNumber rather than in the path. Page 2, size 50, group 3 with
        /// default filters gives
        /// "?PageNumber=2&amp;PageSize=50&amp;GroupNumber=3&amp;fGroupNumber=0&amp;fGroupValue=0".
        /// </summary>
        public async Task<DataResponse<PagedResponse<GroupValue>>> GetPagedGroupValues(int PageNumber, int PageSize,
                                        int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
        {
            Log.Debug("ServerAccess", "[+++START of GetPagedGroupValues] -> pGroupNumber: {0}; pPrimaryGroupNumber: {1}; pPrimaryGroupValueSeq: {2};"
                                        , pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);

            using (var httpClient = new HttpClient())
            {
                // Every paging and filter value is always sent, including zeros from the defaults.
                StringBuilder _url = new StringBuilder();

                // The values are appended in a fixed order, and each one after the first begins
                // with "&".
                _url.Append(ServiceURL.URL_GetPagedGroupValues);
                _url.Append("?PageNumber=" + PageNumber);
                _url.Append("&PageSize=" + PageSize);
                _url.Append("&GroupNumber=" + pGroupNumber);
                _url.Append("&fGroupNumber=" + pPrimaryGroupNumber);
                _url.Append("&fGroupValue=" + pPrimaryGroupValueSeq);

                // The StringBuilder is passed to the formatter and rendered through its ToString,
                // so the log shows the same text the Uri receives.
                Log.Debug("ServerAccess", "[GetGroupValues] URL: {0}", _url);

                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(_url.ToString()),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                // The reply is a single DataResponse that wraps a PagedResponse, not a list
                // response, so callers read the page from Data.
                return JsonConvert.DeserializeObject<DataResponse<PagedResponse<GroupValue>>>(dataJsonString);
            }
        }
        #endregion

        #region xxxCurrentGroupValue
        /// <summary>
        /// Fetches the group values currently available, with optional site and dependency bypass
        /// flags and an employee sequence number. It returns the list only when the server marks
        /// the reply as authorized.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetCurrentGroupValues<T>(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0,
                                                                                    bool isBypassAccess = false, bool isFirstGroupGrpLinkage = false, int pEmployeeSeq = 0)
        {
            Log.Debug("ServerAccess", "[+++START of GetCurrentGroupValues] -> pGroupNumber: {0}; pPrimaryGroupNumber: {1}; pPrimaryGroupValueSeq: {2}; isBypassAccess: {3}; isFirstGroupGrpLinkage: {4}; pEmployeeSeq: {5};"
                                                            , pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq, isBypassAccess, isFirstGroupGrpLinkage, pEmployeeSeq);

            using (var httpClient = new HttpClient())
            {
                // The empty start is overwritten on the next line, and the URL is then extended
                // step by step.
                string _sUrl = string.Empty;
                // For group 2, primary 1, value 7 and bypass on this yields
                // "...2?fGroupNumber=1&fGroupValue=7&bypasssiteid=1".
                _sUrl = ServiceURL.URL_GetCurrentGroup + pGroupNumber + "?fGroupNumber=" + pPrimaryGroupNumber + "&fGroupValue=" + pPrimaryGroupValueSeq + "&bypasssiteid=" + (isBypassAccess ? "1" : "0");

                // Only this flag decides whether the dependency bypass parameter is present.
                if (isFirstGroupGrpLinkage) // (isFirstGroup && isGroupLinkage)
                {
                    // The dependency bypass flag is added only when set; it is omitted entirely
                    // rather than sent as 0.
                    _sUrl = string.Concat(_sUrl, "&byPassDependencyCheck=1");
                }

                // employeeseq is always appended, as 0 when no employee is given.
                _sUrl = string.Concat(_sUrl, "&employeeseq=" + pEmployeeSeq);

                Log.Debug("ServerAccess", "GetCurrentGroupValues URL: {0}", _sUrl);

                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(_sUrl),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                // The body is parsed before the authorization test, so a reply that cannot be
                // parsed throws from Newtonsoft rather than as an authorization failure.
                var returnData = JsonConvert.DeserializeObject<DataResponseList<GroupValue>>(dataJsonString);

                //You are not authorized for Timecard at this time. Please see your time administrator.

                //? authorized:False.
                Log.Debug("ServerAccess", "GetCurrentGroupValues -> returnData.IsAuthorized: {0}", returnData.IsAuthorized);
                // An unauthorized result is never returned; it becomes
                // NotAuthorizedForTimecardException, so callers must catch that type instead of
                // testing IsAuthorized.
                if (returnData.IsAuthorized)
                {
                    return returnData;
                }
                // This exception is thrown inside the using block, so the client is still disposed
                // before it propagates.
                throw new NotAuthorizedForTimecardException();
            }
        }
        #endregion


        #region xxxGroupLinkage

        /// <summary>
        /// Reads the full list of group linkages from a fixed URL with no parameters.
        /// </summary>
        public async Task<DataResponseList<GroupLinkage>> GetGroupLinkages<T>()
        {
            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetGroupLinkages),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<GroupLinkage>>(dataJsonString);
            }
        }
        #endregion

        /// <summary>
        /// Uses the same URL and type as GetGroupLinkages, so both return the same data.
        /// </summary>
        public async Task<DataResponseList<GroupLinkage>> GetCascadeGroupLinkages<T>()
        {
            // The body is line-for-line the same request as GetGroupLinkages.
            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetGroupLinkages),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<GroupLinkage>>(dataJsonString);
            }
        }

        #region xxxGroupLinkageDetails
        /// <summary>
        /// Reads group linkage details from their own fixed URL. The result type is fixed to
        /// GroupLinkageDetails.
        /// </summary>
        public async Task<DataResponseList<GroupLinkageDetails>> GetGroupLinkageDetails<T>()
        {
            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetGroupLinkageDetails),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<DataResponseList<GroupLinkageDetails>>(dataJsonString);
            }
        }
        #endregion

        #region xxxCascadingGroupValue
        /// <summary>
        /// Resolves a value in a cascading group. The primary group number goes in the path, while
        /// the secondary number goes in the query as fgroupnumber, next to the primary value.
        /// Primary 1, value "A" and secondary 2 give base + "1?fgroupnumber=2&amp;fgroupvalue=A".
        /// The reply carries a single string in Data.
        /// </summary>
        public async Task<DataResponse<string>> GetCascadingGroupValue<T>(int pPrimaryGroupNumber, string pPrimaryGroupValue, int pSecondaryGroupNumber)
        {
            // The primary value string is appended unescaped; characters such as "&" or "#" in it
            // alter the query.
            var _uri = ServiceURL.URL_GetCascadingGroupValue + pPrimaryGroupNumber
                       + "?fgroupnumber=" + pSecondaryGroupNumber
                       + "&fgroupvalue=" + pPrimaryGroupValue;

            // The URI is built before the client is created, so it is logged even when the request
            // later fails.
            Log.Debug("ServerAccess", "[+++START of GetCascadingGroupValue] -> URL: {0}", _uri);

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(_uri),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<DataResponse<string>>(dataJsonString);
            }
        }
        #endregion
        #endregion

        #region xxxGetGroupAccess

        /// <summary>
        /// Reads group access entries with a parameterless GET to the fixed access URL.
        /// </summary>
        public async Task<DataResponseList<GroupAccess>> GetGroupAccess()
        {
            Log.Debug("ServerAccess", "[+++START of xxxGetGroupAccess]");

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetGroupAccess),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<DataResponseList<GroupAccess>>(dataJsonString);
            }
        }

        #endregion

        #region xxxGetGroupEmployee
        /// <summary>
        /// Reads group-to-employee entries with a parameterless GET to the fixed URL.
        /// </summary>
        public async Task<DataResponseList<GroupEmployee>> GetGroupEmployee()
        {
            Log.Debug("ServerAccess", "[+++START of xxxGetGroupEmployee]");

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetGroupEmployee),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<DataResponseList<GroupEmployee>>(dataJsonString);
            }
        }
        #endregion

        #region xxxTimesheet
        #region xxxTimesheetSummary

        /// <summary>
        /// Fetches timesheet summaries with all filters in the query. The pay cycle is tested with
        /// == null here, so an empty string counts as a cycle and yields "?PayPeriod=&amp;".
        /// EmployeeSeq is sent only when above zero, while AccessSeq is always sent, even as 0.
        /// </summary>
        public async Task<DataResponseList<TimesheetSummary>> GetTimesheetSummary<T>(PayPeriod pPayPeriod = PayPeriod.CurrentPeriod, string pPayCycleDescription = null, int pEmployeeSeq = 0,
                                                                           List<GroupValue> pGroupValueList = null, int pAccessSeq = 0)
        {
            Log.Debug("ServerAccess", "[+++START of GetTimesheetSummary] -> pPayPeriod: {0}; pPayCycleDescription: {1}; pEmployeeSeq: {2}; pAccessSeq: {3}",
                                        pPayPeriod, pPayCycleDescription, pEmployeeSeq, pAccessSeq);

            using (var httpClient = new HttpClient())
            {
                // With no pay cycle the numeric pay period is sent. With a cycle, its text becomes
                // the PayPeriod value instead; cycle "X", employee 42, no groups and access 5
                // gives "?PayPeriod=X&EmployeeSeq=42&AccessSeq=5".
                var _query = pPayCycleDescription == null
                         ? "?PayPeriod=" + (int)pPayPeriod + "&"
                         : "?PayPeriod=";

                _query = _query + (pPayCycleDescription == null ? "" : pPayCycleDescription + "&")
                         + (pEmployeeSeq > 0 ? "EmployeeSeq=" + pEmployeeSeq + "&" : "");

                // Group values come after EmployeeSeq and before AccessSeq, and are left out when
                // the conversion gives null or empty text.
                var _groups = _groupsObjToString(pGroupValueList);
                if (!string.IsNullOrEmpty(_groups))
                    _query = _query + "GroupValues=" + _groups + "&";

                // AccessSeq goes last with no trailing "&" because every earlier part ends with
                // one.
                _query = _query + "AccessSeq=" + pAccessSeq;

                // There is no path parameter: the whole query is appended directly to
                // URL_GetTimesheet, the same base used by the paged summary.
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetTimesheet + _query),
                    Method = HttpMethod.Get
                };

                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<DataResponseList<TimesheetSummary>>(dataJsonString);
            }
        }
        #endregion

        #region xxxPagedTimesheetSummary

        /// <summary>
        /// Paged, sorted and filtered version of the summary call, sent to the same base URL.
        /// Paging, sort, AccessSeq and all five exception flags are always present. Names get a
        /// trailing "%" and pay types are joined with "_", so [1,3] gives "payTypeFilter=1_3". A
        /// null exception flag is sent as 0, and a set flag as "True" or "False".
        /// </summary>
        public async Task<DataResponse<PagedResponse<TimesheetSummary>>> GetPagedTimesheetSummary<T>(int pPageNumber, int pPageSize, int pSortBy
                                          , PayPeriod pPayPeriod = PayPeriod.CurrentPeriod, string pPayCycleDescription = "", int pEmployeeSeq = 0, List<GroupValue> pGroupValueList = null, int pAccessSeq = 0
                                          , string pFirstNameFilter = "", string pLastNameFilter = ""
                                          , List<int> pPayTypeFilter = null
                                          , bool? pTardyException = null

                                          , bool? pAbsentException = null
                                          , bool? pMissingPunchException = null
                                          , bool? pOvertimeException = null
                                          , bool? pEarlyOutException = null)
        {
            // A null pay-type list is logged as "All", so a null filter and a given list can be
            // told apart in the log.
            Log.Debug("ServerAccess", "[+++START of GetPagedTimesheetSummary] -> pPageNumber: {0}; pPageSize: {1}; pSortBy: {2}; pPayPeriod: {3}; pPayCycleDescription: {4}; pEmployeeSeq: {5}; pAccessSeq: {6} --- pFirstNameFilter: {7}; pLastNameFilter: {8}; pPayTypeFilter: {9}; pTardyException: {10}; pAbsentException: {11}; pMissingPunchException: {12}; pOvertimeException: {13}; pEarlyOutException: {14}",
                                                      pPageNumber, pPageSize, pSortBy, pPayPeriod, pPayCycleDescription, pEmployeeSeq, pAccessSeq, pFirstNameFilter, pLastNameFilter,
                                                      pPayTypeFilter == null ? "All" : string.Join(",", pPayTypeFilter), pTardyException, pAbsentException, pMissingPunchException, pOvertimeException, pEarlyOutException);

            using (var httpClient = new HttpClient())
            {
                // The groups are converted before the query so that the single expression below
                // can include or omit them.
                var _groups = _groupsObjToString(pGroupValueList);

                // Same pay-cycle rule as the summary call; the default "" counts as no pay cycle,
                // so the numeric pay period is sent.
                var _query = string.IsNullOrEmpty(pPayCycleDescription)
                             ? "?PayPeriod=" + (int)pPayPeriod + "&"
                             : "?PayPeriod=";

                // With employee 42, no names, groups or pay types, and access 5, the text after
                // PayPeriod reads
                // "PageNumber=1&PageSize=20&SortBy=2&EmployeeSeq=42&AccessSeq=5&tardy=0&absent=0&missingpunch=0&overtime=0&earlyout=0",
                // taking page 1, size 20 and sort 2.
                _query = (_query + (string.IsNullOrEmpty(pPayCycleDescription) ? "" : pPayCycleDescription + "&")) +
                            ("PageNumber=" + pPageNumber + "&" +
                             "PageSize=" + pPageSize + "&" +
                             "SortBy=" + pSortBy + "&" +
                             (pEmployeeSeq > 0 ? "EmployeeSeq=" + pEmployeeSeq : "") +
                             (!string.IsNullOrEmpty(pFirstNameFilter) ? "&FirstNameFilter=" + pFirstNameFilter + "%" : "") +
                             (!string.IsNullOrEmpty(pLastNameFilter) ? "&LastNameFilter=" + pLastNameFilter + "%" : "") +
                             (!string.IsNullOrEmpty(_groups) ? "&GroupValues=" + _groups : "") +
                             "&AccessSeq=" + pAccessSeq +

                             (pPayTypeFilter == null ? ""
                                : "&payTypeFilter=" + string.Join("_", pPayTypeFilter)) +


                             (pTardyException == null ? "&tardy=0" : "&tardy=" + pTardyException) +
                             (pAbsentException == null ? "&absent=0" : "&absent=" + pAbsentException) +
                             (pMissingPunchException == null ? "&missingpunch=0" : "&missingpunch=" + pMissingPunchException) +
                             (pOvertimeException == null ? "&overtime=0" : "&overtime=" + pOvertimeException) +
                             (pEarlyOutException == null ? "&earlyout=0" : "&earlyout=" + pEarlyOutException));

                // The query is appended with no separator, so the base URL must end where "?" can
                // follow directly.
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetTimesheet + _query),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                // Like GetPagedGroupValues, this returns one DataResponse wrapping a PagedResponse
                // of summaries.
                return JsonConvert.DeserializeObject<DataResponse<PagedResponse<TimesheetSummary>>>(dataJsonString);
            }
        }
        #endregion

        #region xxxApproveTimesheet

        #region xxxTimesheetApproval
        /// <summary>
        /// Sends the pay-period bounds and the employee in a JSON POST body rather than the query,
        /// and returns the approvals deserialized as the caller's T.
        /// </summary>
        public async Task<DataResponseList<T>> GetTimesheetApprovals<T>(DateTime pPayPeriodStart, DateTime pPayPeriodEnd, int pEmployeeSeq)
        {
            Log.Debug("ServerAccess", "[+++START of GetTimesheetApprovals] -> pPayPeriodStart: {0}; pPayPeriodEnd: {1}; pEmployeeSeq: {2}",
                                        pPayPeriodStart, pPayPeriodEnd, pEmployeeSeq);

            using (var httpClient = new HttpClient())
            {
                // Serialized with Newtonsoft defaults, so the dates travel in its ISO 8601 form.
                var payPeriodObj = new
                {
                    PayPeriodStart = pPayPeriodStart,
                    PayPeriodEnd = pPayPeriodEnd,
                    EmployeeSeq = pEmployeeSeq
                };

                // The anonymous type's property names become the JSON keys, so renaming them
                // changes what the server receives.
                var content = JsonConvert.SerializeObject(payPeriodObj);
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetTimesheetApprovals),
                    Method = HttpMethod.Post,
                    Content = new StringContent(content, Encoding.UTF8, "application/json")
                };

                // The body is sent as application/json in UTF-8, as set on the StringContent
                // above.
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();

                var resultContent = await response.Content.ReadAsStringAsync();
                // The raw reply is logged in full before parsing, which helps when T does not
                // match the server's shape.
                Log.Debug("ServerAccess", "[GetTimesheetApprovals] -> resultContent: {0}", resultContent);

                return JsonConvert.DeserializeObject<DataResponseList<T>>(resultContent);
            }
        }
        #endregion
        #endregion

        #region xxxTimesheetDetail

        /// <summary>
        /// Posts a date range for one employee. The access sequence goes in the path, and the
        /// employee and dates go in a hand-written JSON body. Only the date part of each DateTime
        /// is sent, as yyyy-MM-dd, so any time of day is dropped.
        /// </summary>
        public async Task<DataResponseList<T>> GetTimesheetDetailWithDateRange<T>(int iAccessSeq, int pEmployeeSeq, DateTime StartDate, DateTime EndDate)
        {

            Log.Debug("ServerAccess", "[+++START of GetTimesheetDetailWithDateRange] -> pEmployeeSeq: {0}; StartDate: {1}; EndDate: {2}", pEmployeeSeq, StartDate.ToString("yyyy-MM-dd"), EndDate.ToString("yyyy-MM-dd"));

            using (var httpClient = new HttpClient())
            {
                // The end date is moved one day forward, so a range ending on the last day of a
                // month sends the first of the next month as endDate.
                var edate = EndDate.AddDays(1).ToString("yyyy-MM-dd");
                // The JSON is assembled by concatenation, so key names and quoting must be kept in
                // step by hand. The employee number is written unquoted, so it arrives as a
                // number.
                string body = @"{
	                                ""employeeSeq"":" + pEmployeeSeq + ",\r\n" +
                                    @"""startDate"":""" + StartDate.ToString("yyyy-MM-dd") + @""",
	                                ""endDate"":""" + edate + @"""
                                }";

                // StringContent is built from the text alone, so it carries the default text/plain
                // media type, unlike the approvals call, which sets application/json.
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetTimesheetDetail + iAccessSeq),
                    Method = HttpMethod.Post,
                    Content = new StringContent(body)
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();
                // The whole detail reply is logged before it is deserialized.
                Log.Debug("ServerAccess", "GetTimesheetDetailWithDateRange: dataJsonString {0}", dataJsonString);

                return JsonConvert.DeserializeObject<DataResponseList<T>>(dataJsonString);
            }
        }

        /// <summary>
        /// Reads absence detail for one employee: the employee sequence and "/absence" go in the
        /// path and the numeric pay period in the query. Employee 42 gives URL_GetTimesheetDetail +
        /// "42/absence?PayPeriod=N". It shares its base URL with the date-range call but uses GET.
        /// </summary>
        public async Task<DataResponseList<T>> GetTimesheetDetailWithoutGroup<T>(int pEmployeeSeq, PayPeriod pPayPeriod = PayPeriod.CurrentPeriod)
        {

            Log.Debug("ServerAccess", "[+++START of GetTimesheetDetailWithoutGroup] -> pEmployeeSeq: {0}; pPayPeriod: {1};", pEmployeeSeq, pPayPeriod);

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetTimesheetDetail + pEmployeeSeq + "/absence" + "?PayPeriod=" + (int)pPayPeriod),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<DataResponseList<T>>(dataJsonString);
            }

        }
        #endregion


        #region xxxAllEmployeeTimesheetDetail

        #endregion


        #region xxxTimesheetDetailById
        /// <summary>
        /// Fetches one timesheet detail entry by its time sequence, appended to the URL, and
        /// returns it as a single T rather than a list.
        /// </summary>
        public async Task<DataResponse<T>> GetTimesheetDetailById<T>(int pTimeSeq)
        {
            Log.Debug("ServerAccess", "[+++START of GetTimesheetDetailById] -> pTimeSeq: {0}", pTimeSeq);

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetTimesheetDetailById + pTimeSeq),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<DataResponse<T>>(dataJsonString);
            }
        }
        #endregion

        #region xxxTimesheetDetailGroup
        /// <summary>
        /// Fetches the group assignment of one timesheet entry by time sequence. The result is
        /// fixed to TimesheetDetailGroup.
        /// </summary>
        public async Task<DataResponse<TimesheetDetailGroup>> GetTimesheetDetailGroup<T>(int pTimeSeq)
        {
            Log.Debug("ServerAccess", "[+++START of GetTimesheetDetailGroup] -> pTimeSeq: {0}", pTimeSeq);

            using (var httpClient = new HttpClient())
            {
                var request = new HttpRequestMessage()
                {
                    RequestUri = new Uri(ServiceURL.URL_GetTimesheetDetailGroup + pTimeSeq),
                    Method = HttpMethod.Get
                };
                var response = await httpClient.SendAsync(request);
                response.EnsureSuccessStatusCode();
                var dataJsonString = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<DataResponse<TimesheetDetailGroup>>(dataJsonString);
            }
        }
        #endregion
        #endregion

        #region xxxCompTime
        #endregion

        #region xxxExpense Claim

        #region xxxExpenseSheet
        #endregion

        #region xxxExpenseDetail
        /// <summary>
        /// Fetches the detail lines of one expense sheet, then downloads attachment content into
        /// each current line that has a file name and no bytes yet. The enriched list is finally
        /// re-read as the caller's T. The work runs on a pool thread with blocking waits, and the
        /// outer await resumes once every download has finished.
        /// </summary>
        public async Task<DataResponseList<T>> GetExpenseDetail<T>(int pExpenseSheetSeq)
        {
            string response = null;
            var querys = Regex.Replace(AppConfiguration.Current.RootApiUrl, @":\d+\/|http://", "");
            // The chosen prefix ends with "/", so the relative request path below is appended
            // after it and does not replace it.
            querys = querys.Contains("customer-host.example") ? "WL_Expenses/" : "expenses/";

            // Task.Run moves the blocking Wait and Result calls off the caller's thread.
            // Exceptions thrown inside surface when this task is awaited.
            await Task.Run(() =>
            {
                using (var client = new HttpClient())
                {
                    // The base address is RootApiUrl followed directly by the prefix, so
                    // RootApiUrl is expected to end with "/".
                    client.BaseAddress = new Uri(AppConfiguration.Current.RootApiUrl + querys);
                    //HTTP GET
                    var responseTask = client.GetAsync("GetExpenseDetails?ExpenseSheetSeq=" + pExpenseSheetSeq);
                    // Waiting on the task wraps any transport failure in an AggregateException
                    // instead of rethrowing the original exception.
                    responseTask.Wait();
                    Log.Debug("ServerAccess", "[+++START of GetExpenseDetail] -> URL: {0}", responseTask.Result.RequestMessage.RequestUri);

                    var result = responseTask.Result;
                    // An error status does not throw here; it takes the else branch below.
                    if (result.IsSuccessStatusCode)
                    {
                        var readTask = result.Content.ReadAsStringAsync();
                        readTask.Wait();
                        response = readTask.Result;

                        // get attachment files... only download the latest version of the file.
                        var expenseFiles = JsonConvert.DeserializeObject<DataResponseList<ExpenseDetails>>(response);
                        // Attachments are fetched only when the server reports Code 0. Otherwise
                        // the body is passed through unchanged and no download is attempted.
                        if (expenseFiles.Code == 0)
                        {
                            // The items are modified in place in the deserialized list, which is
                            // then re-serialized after the loop.
                            foreach (var item in expenseFiles.Data)
                            {
                                // Only current items that do not yet carry bytes are downloaded;
                                // history rows and rows already holding FileBytes are skipped, so
                                // each file is fetched once per call.
                                if (!item.IsHistory == true && item.FileBytes == null)
                                {
                                    // 0 = file_doc_id
                                    if (item.FileName !=null && !item.FileName.StartsWith("0#!1"))
                                    {
                                        // Each attachment is awaited one at a time through Result,
                                        // so the call takes as long as all downloads in sequence,
                                        // and a failed download surfaces as an AggregateException
                                        // from this lambda.
                                        var attachmentsFiles = DownloadAttachment(querys, item.FileName);
                                        // Reading Result blocks until the download finishes, and
                                        // later reads of Result on the same task return the same
                                        // object without downloading again.
                                        if (attachmentsFiles.Result!=null)
                                        {
                                            if (!string.IsNullOrWhiteSpace(attachmentsFiles.Result.base64))
                                            {
                                                // A base64 string that is not valid makes
                                                // FromBase64String throw, which ends the whole call.
                                                item.FileBytes = Convert.FromBase64String(attachmentsFiles.Result.base64);
                                                // DocumentID joins id and version with " V", so
                                                // file_id 12 at file_version 3 gives "12 V3".
                                                item.DocumentID = string.Concat(attachmentsFiles.Result.file_id, " V", attachmentsFiles.Result.file_version);
                                            }
                                        }
                                    }
                                }
                            }

                            // The enriched list is serialized back so the generic deserialization
                            // below sees the downloaded FileBytes and DocumentID. T must therefore
                            // accept the ExpenseDetails shape for these fields to survive.
                            response = JsonConvert.SerializeObject(expenseFiles);
                        }
                        
                    }
                    else //web api sent error response
                    {

                        // The fixed message replaces the response body, and it is the text handed
                        // to the final deserialization.
                        response = string.Format("Query Timeout Expired: Location: Expenses/GetExpenseDetails");
                    }
                }
            });

            // T is deserialized from the rewritten text, not from the server's original body,
            // whenever Code was 0.
            return JsonConvert.DeserializeObject<DataResponseList<T>>(response);
        }
        #endregion

        #region xxxExpenseCategories
        /// <summary>
        /// Fetches expense categories from the same prefix-chosen expense path as GetExpenseDetail,
        /// using a blocking GET inside Task.Run and no attachment handling.
        /// </summary>
        public async Task<DataResponseList<T>> GetExpenseCategories<T>()
        {
            string response = null;
            // The same host test as GetExpenseDetail selects the path prefix. Only whether the
            // stripped URL contains the host text matters.
            var querys = Regex.Replace(AppConfiguration.Current.RootApiUrl, @":\d+\/|http://", "");
            querys = querys.Contains("customer-host.example") ? "WL_Expenses/" : "expenses/";

            await Task.Run(() =>
            {
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(AppConfiguration.Current.RootApiUrl + querys);
                    //HTTP GET
                    var responseTask = client.GetAsync("GetExpenseCategories");
                    // As in GetExpenseDetail, the wait turns transport failures into an
                    // AggregateException raised from the awaited task.
                    responseTask.Wait();
                    Log.Debug("ServerAccess", "[+++START of GetExpenseCategories] -> URL: {0}",
                        responseTask.Result.RequestMessage.RequestUri);

                    var result = responseTask.Result;
                    if (result.IsSuccessStatusCode)
                    {
                        var readTask = result.Content.ReadAsStringAsync();
                        readTask.Wait();
                        response = readTask.Result;
                    }
                    else //web api sent error response
                    {

                        // An error status leaves this fixed text in place of a JSON body.
                        response = string.Format("Query Timeout Expired: Location: Expenses/GetExpenseCategories");
                    }
                }
            });

            // The body is deserialized exactly as received, because there is no enrichment step
            // here.
            return JsonConvert.DeserializeObject<DataResponseList<T>>(response);
        }
        #endregion

        #region xxxExpenseTypes
        #endregion

        #region xxxExpenseChargeSources
        /// <summary>
        /// Fetches expense charge sources through the same prefix selection and blocking GET
        /// pattern, from the GetChargeSources path.
        /// </summary>
        public async Task<DataResponseList<T>> GetExpenseChargeSources<T>()
        {
            string response = null;
            var querys = Regex.Replace(AppConfiguration.Current.RootApiUrl, @":\d+\/|http://", "");
            querys = querys.Contains("customer-host.example") ? "WL_Expenses/" : "expenses/";

            await Task.Run(() =>
            {
                using (var client = new HttpClient())
                {
                    // The base must end with "/" for the relative path GetChargeSources to land
                    // under the expense prefix.
                    client.BaseAddress = new Uri(AppConfiguration.Current.RootApiUrl + querys);
                    //HTTP GET
                    var responseTask = client.GetAsync("GetChargeSources");
                    responseTask.Wait();
                    Log.Debug("ServerAccess", "[+++START of GetExpenseChargeSources] -> URL: {0}",responseTask.Result.RequestMessage.RequestUri);

                    var result = responseTask.Result;
                    if (result.IsSuccessStatusCode)
                    {
                        var readTask = result.Content.ReadAsStringAsync();
                        readTask.Wait();
                        response = readTask.Result;
                    }
                    else //web api sent error response
                    {

                        // A failed status yields this fixed text instead of the server's reply.
                        response = string.Format("Query Timeout Expired: Location: Expenses/GetChargeSources");
                    }
                }
            });

            // T must match the charge-source items in the server's JSON.
            return JsonConvert.DeserializeObject<DataResponseList<T>>(response);
        }
        #endregion
        #endregion
    }
}
