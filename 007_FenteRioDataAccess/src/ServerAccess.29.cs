#region Using Statements

using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Xamarin.Essentials;
using FenteRio.Data.Models;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayInformationModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json;

using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using PayPeriod = FenteRio.Data.Enumerations.PayPeriod;

#endregion

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Get Data Methods

        public async Task<DataResponse<PagedResponse<TimesheetSummary>>> GetPagedTimesheetSummary<T>(int pAccessSeq, List<GroupValue> pGroupValueList, PayPeriod pPayPeriod, string pPayCycleDescription, int pEmployeeSeq, int pPageNumber, int pPageSize, int pSortBy, string pFirstNameFilter, string pLastNameFilter, List<int> pPayTypeFilter, bool? pTardyException, bool? pAbsentException, bool? pMissingPunchException, bool? pOvertimeException, bool? pEarlyOutException)
        {
            DataResponse<PagedResponse<TimesheetSummary>> tDataResponse = Tools.GetDefaultResponse<PagedResponse<TimesheetSummary>>();
            int tAccessSeq = 0;
            int tUserSeq = 0;

            if (_context.Profile != null)
            {
                #region Get required parmeters

                // An explicit access sequence from the caller takes priority over the profile. In
                // that case tUserSeq stays 0 and is sent as UserSeq=0.
                if (pAccessSeq > 0)
                {
                    tAccessSeq = pAccessSeq;
                }
                else  //shouldn't matter
                {
                    // The profile type decides which identity supplies the access sequence. Only a
                    // User profile also supplies UserSeq. When neither branch matches, both values
                    // stay 0.
                    if ((_context.Profile.User != null) &&
                        (_context.CurrentProfileType == ProfileType.User))
                    {
                        tAccessSeq = _context.Profile.User.iAccessSeq;
                        tUserSeq = _context.Profile.User.iSeq;
                    }
                    else if ((_context.Profile.Employee != null) &&
                             (_context.CurrentProfileType == ProfileType.Employee))
                    {
                        tAccessSeq = _context.Profile.Employee.iAccessSeq;
                    }
                }

                // Results are grouped by group 1 unless settings name a positive group number.
                // Zero or negative settings fall back to 1.
                int tGroupNumber = 1;

                if (_context.Settings.nGroupNumberToGroupBy > 0)
                {
                    tGroupNumber = _context.Settings.nGroupNumberToGroupBy;
                }

                string tGroupFilter = "";

                if (pGroupValueList != null)
                {
                    // The filter is built as comma-separated "number:value" pairs, with each value
                    // trimmed. For example, groups 1 "A " and 3 "B" give "1:A,3:B". A null or
                    // empty list gives an empty GroupFilter.
                    foreach (GroupValue g in pGroupValueList)
                    {
                        if (tGroupFilter != "")
                        {
                            tGroupFilter += ",";
                        }

                        tGroupFilter += String.Concat(g.iGroupNumber.ToString(), ":", g.cGroupValue.Trim());
                    }
                }

                #endregion

                try
                {
                    // Values are concatenated into the query without URL encoding. Any '&' or '='
                    // inside a description or filter becomes part of the query syntax.
                    string queryData = String.Concat("AccessSeq=", tAccessSeq.ToString(),
                                                     "&UserSeq=", tUserSeq.ToString(),
                                                     "&PayPeriod=", pPayPeriod.ToString(),
                                                     "&PayCycleDescription=", pPayCycleDescription,
                                                     "&GroupFilter=", tGroupFilter,
                                                     "&EmployeeSeq=", pEmployeeSeq.ToString(),
                                                     "&GroupNumber=", tGroupNumber.ToString(),
                                                     "&PageNumber=", pPageNumber.ToString(),
                                                     "&PageSize=", pPageSize.ToString(),
                                                     "&SortBy=", pSortBy.ToString());

                    if (pFirstNameFilter != "")
                    {
                        queryData += "&FirstNameFilter=" + pFirstNameFilter;
                    }
                    if (pLastNameFilter != "")
                    {
                        queryData += "&LastNameFilter=" + pLastNameFilter;
                    }
                    // PayTypeFilter is sent only when it has at least one entry, as
                    // comma-separated ints. For example, [2,5] gives "2,5".
                    if ((pPayTypeFilter != null) &&
                        (pPayTypeFilter.Count > 0))
                    {
                        queryData += "&PayTypeFilter=" + string.Join(",", pPayTypeFilter.ToArray());
                    }
                    // Each exception flag is appended only when it has a value. A bool formats as
                    // "True" or "False", so null means no filter at all, not false.
                    if (pTardyException != null)
                    {
                        queryData += "&TardyException=" + pTardyException;
                    }
                    if (pAbsentException != null)
                    {
                        queryData += "&AbsentException=" + pAbsentException;
                    }
                    if (pMissingPunchException != null)
                    {
                        queryData += "&MissingPunchException=" + pMissingPunchException;
                    }
                    if (pOvertimeException != null)
                    {
                        queryData += "&OvertimeException=" + pOvertimeException;
                    }
                    if (pEarlyOutException != null)
                    {
                        queryData += "&EarlyOutException=" + pEarlyOutException;
                    }
                    DataResponse<PagedResponse<TimesheetSummary>> tData = await GetData<PagedResponse<TimesheetSummary>>
                                                                               (WebApiObjectType.TimesheetSummary.ToString(),
                                                                                WebApiMethodType.GetPagedTimesheetSummary.ToString(),
                                                                                queryData,
                                                                                "",
                                                                                WebApiUri.WebApiUri2);

                    if (tData != null)
                    {
                        // A 202 or 203 code means the login token has expired or is invalid. The
                        // token is refreshed, and the request is only reissued when the refresh
                        // returns a Guid. If the refresh fails, the original token error code goes
                        // back to the caller, not 501.
                        if ((tData._errorCode == ErrorCodes.TokenHasExpired_202) ||
                            (tData._errorCode == ErrorCodes.TokenInvalid_203))
                        {
                            DataResponse<Guid?> tResponse = await RefreshAuthToken("");

                            if ((tResponse != null) &&
                                (tResponse.Data != null) &&
                                (tResponse.Data.HasValue))
                            {
                                // The retried call goes through the method again, so its result
                                // passes through the same token check and display-string step
                                // below.
                                tData = await GetPagedTimesheetSummary<T>
                                            (pPageNumber,
                                             pPageSize,
                                             pSortBy,
                                             pPayPeriod,
                                             pPayCycleDescription,
                                             pEmployeeSeq,
                                             pGroupValueList,
                                             pAccessSeq,
                                             "",
                                             "",
                                             null,
                                             null,
                                             null,
                                             null,
                                             null,
                                             null);
                            }
                            else
                            {
                                // The caller gets the token error code from the first response, so
                                // it can tell a failed refresh apart from a failed web request.
                                Tools.SetDataResponse(ref tDataResponse, tData._errorCode, Interfaces.ServerAccess_207);
                                return tDataResponse;
                            }
                        }

                        // A response with no paged list is reported as a failed web request, even
                        // when the server returned a success code.
                        if (tData.Data.PagedList != null)
                        {
                            foreach (TimesheetSummary tTimesheetSummary in tData.Data.PagedList)
                            {
                                // The display names depend on the current settings and language.
                                // They are computed on the client for each row, so the server
                                // fields stay raw.
                                tTimesheetSummary.cFullName = Tools.GetEmployeeDisplayString
                                                                  (tTimesheetSummary.cEmployeeID,
                                                                   tTimesheetSummary.cEmployeeFirstName,
                                                                   tTimesheetSummary.cEmployeeLastName,
                                                                   _context.Settings.nEmployeeDisplayEnum,
                                                                   _context.Settings.cLanguage);
                                tTimesheetSummary.cFullGroup = Tools.GetGroupDisplayString
                                                                  (tTimesheetSummary.cGroupByCode,
                                                                   tTimesheetSummary.cGroupByDescription,
                                                                   _context.Settings.nGroupDisplayEnum);
                            }
                            // The whole server response is passed on, including its error code and
                            // paging data, with the rows already enriched.
                            tDataResponse = tData;
                            tDataResponse.Data.PagedList = tData.Data.PagedList;
                        }
                        else
                        {
                            // This path is reached both when a token refresh succeeded but the
                            // retry returned no list and when the first call returned no list.
                            Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                        }
                    }
                    else
                    {
                        Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from deserialization or display formatting, is
                    // logged and reported as a failed web request. The method never throws to the
                    // caller.
                    Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                // The method needs a profile to run. Without one, no request is sent.
                Tools.SetDataResponse(ref tDataResponse, ErrorCodes.ProfileIsNull_303, Interfaces.ServerAccess_207);
            }

            return tDataResponse;
        }

        public async Task<DataResponseList<T>> GetPayCodes<T>(int pEmployeeSeq)
        {
            DataResponseList<T> tDataResponseList = Tools.GetDefaultResponseList<T>();
            int tAccessSeq = 0;

            // Pay codes read the access sequence from _context.Access, not from _context.Profile
            // as the other methods do.
            if (_context.Access != null)
            {
                #region Get required parmeters

                // Every profile type other than User is treated as Employee here. With no matching
                // identity, the request is sent with AccessSeq=0.
                if (_context.CurrentProfileType == ProfileType.User)
                {
                    if (_context.Access.User != null)
                    {
                        tAccessSeq = _context.Access.User.iAccessSeq;
                    }
                }
                else
                {
                    if (_context.Access.Employee != null)
                    {
                        tAccessSeq = _context.Access.Employee.iAccessSeq;
                    }
                }

                #endregion

                try
                {
                    string queryData = String.Concat("AccessSeq=", tAccessSeq.ToString(),
                                                     "&EmployeeSeq=", pEmployeeSeq.ToString());

                    DataResponseList<T> tData = await GetDataList<T>
                                                    (WebApiObjectType.PayCode.ToString(),
                                                     WebApiMethodType.GetPayCodes.ToString(),
                                                     queryData,
                                                     "",
                                                     WebApiUri.WebApiUri2,
                                                     0);

                    if (tData != null)
                    {
                        if ((tData._errorCode == ErrorCodes.TokenHasExpired_202) ||
                            (tData._errorCode == ErrorCodes.TokenInvalid_203))
                        {
                            DataResponse<Guid?> tResponse = await RefreshAuthToken("");

                            if ((tResponse != null) &&
                                (tResponse.Data != null) &&
                                (tResponse.Data.HasValue))
                            {
                                // This reissues the request after a successful token refresh. Its
                                // response replaces tData and is returned as is below.
                                tData = await GetPayCodes<T>(pEmployeeSeq);
                            }
                            else
                            {
                                // The caller gets the token error code from the first response, so
                                // it can tell a failed refresh apart from a failed web request.
                                Tools.SetDataResponseList(ref tDataResponseList, tData._errorCode, Interfaces.ServerAccess_207);
                                return tDataResponseList;
                            }
                        }
                        tDataResponseList = tData;
                    }
                    else
                    {
                        Tools.SetDataResponseList(ref tDataResponseList, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    }
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponseList(ref tDataResponseList, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                // Without access data, no request is sent.
                Tools.SetDataResponseList(ref tDataResponseList, ErrorCodes.AccessIsNull_304, Interfaces.ServerAccess_207);
            }

            return tDataResponseList;
        }


        public async Task<DataResponse<T>> GetPrintTimesheet<T>(int pTimesheetSeq)
        {
            DataResponse<T> tDataResponse = Tools.GetDefaultResponse<T>();
            int tAccessSeq = 0;
            Guid? tDeviceGuid = null;

            if (_context.Profile != null)
            {
                #region Get required parmeters

                // The access sequence follows the active profile type. If neither identity is
                // present, AccessSeq=0 is sent.
                if ((_context.Profile.User != null) &&
                    (_context.CurrentProfileType == ProfileType.User))
                {
                    tAccessSeq = _context.Profile.User.iAccessSeq;
                }
                else if ((_context.Profile.Employee != null) &&
                         (_context.CurrentProfileType == ProfileType.Employee))
                {
                    tAccessSeq = _context.Profile.Employee.iAccessSeq;
                }
                // A missing device Guid is sent as an empty DeviceGuid value, so the parameter is
                // always present in the query.
                tDeviceGuid = string.IsNullOrEmpty(_context.Access.DeviceGuid) ? (Guid?)null : Guid.Parse(_context.Access.DeviceGuid);

                #endregion

                try
                {
                    string queryData = String.Concat("AccessSeq=", tAccessSeq.ToString(),
                                                     "&DeviceGuid=", tDeviceGuid == null ? "" : tDeviceGuid.ToString(),
                                                     "&TimesheetSeq=", pTimesheetSeq.ToString());

                    DataResponse<T> tData = await GetData<T>
                                               (WebApiObjectType.PrintTimesheet.ToString(),
                                                WebApiMethodType.GetPrintTimesheet.ToString(),
                                                queryData,
                                                "",
                                                WebApiUri.WebApiUri2);

                    if (tData != null)
                    {
                        if ((tData._errorCode == ErrorCodes.TokenHasExpired_202) ||
                            (tData._errorCode == ErrorCodes.TokenInvalid_203))
                        {
                            DataResponse<Guid?> tResponse = await RefreshAuthToken("");

                            if ((tResponse != null) &&
                                (tResponse.Data != null) &&
                                (tResponse.Data.HasValue))
                            {
                                // This reissues the request after a successful token refresh. Its
                                // response replaces tData and is returned as is below.
                                tData = await GetPrintTimesheet<T>(pTimesheetSeq);
                            }
                            else
                            {
                                // The caller gets the token error code from the first response, so
                                // it can tell a failed refresh apart from a failed web request.
                                Tools.SetDataResponse(ref tDataResponse, tData._errorCode, Interfaces.ServerAccess_207);
                                return tDataResponse;
                            }
                        }
                        // The response is returned unchanged, so the server's error code reaches
                        // the caller as is.
                        tDataResponse = tData;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    }
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                Tools.SetDataResponse(ref tDataResponse, ErrorCodes.ProfileIsNull_303, Interfaces.ServerAccess_207);
            }

            return tDataResponse;
        }

        #endregion
    }
}
