using System.Net.Http;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models;
using FenteRio.Data.Models.GroupModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        public async Task<DataResponseList<TimesheetDetailV2>> GetTimesheetDetailV2WithDateRange(int iAccessSeq, int EmpSeq, DateTime StartDate, DateTime EndDate)
        {
            DataResponseList<TimesheetDetailV2> response = Tools.GetDefaultResponseList<TimesheetDetailV2>();

            // A request is only attempted when either the normal login or the clock login holds a
            // token. If both are missing, it fails before any network call is made.
            if (!_context.Auth.uAuthToken.HasValue && !_context.ClockAuth.uAuthToken.HasValue)
                Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
            else if (_context.Profile == null || (_context.Profile.User == null && _context.ClockProfile == null))
                Tools.SetDataResponseList(ref response, ErrorCodes.ICCorruption, Interfaces.ServerAccess);
            else
            {
                try
                {
                    string args = "";
                    int tmpAccess = 0, tmpEmp = 0;
                    tmpAccess = iAccessSeq;
                    tmpEmp = EmpSeq;
                    args += "AccessSeq=" + tmpAccess + "&EmployeeSeq=" + tmpEmp;
                    // Dates are sent as month/day/year. The format string uses "/", which .NET
                    // replaces with the current culture's date separator.
                    args += "&StartDate=" + StartDate.ToString("MM/dd/yyyy") + "&EndDate=" + EndDate.ToString("MM/dd/yyyy");

                    // Unlike the other requests, this version-2 call has no token refresh or
                    // retry; any error code it returns is passed straight through.
                    var newResponse = await GetDataListV2<TimesheetDetailV2>("", "TimesheetDetail", args, "", WebApiUri.Timesheet);
                    // A null result from the request helper is turned into an APIRequestFailed
                    // response, so callers always receive a response object.
                    if (newResponse != null)
                        response = newResponse;
                    else
                        Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
                }
                catch (Exception ex)
                {
                    // Exceptions are reported through PostError and never rethrown; the caller
                    // only sees APIRequestFailed.
                    Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
                    Tools.PostError(ex);
                }
            }

            return response;
        }

        public async Task<DataResponseList<TimesheetSummary>> GetTimesheetSummary<T>(int pAccessSeq, List<GroupValue> pGroupValueList, PayPeriod pPayPeriod, string pPayCycleDescription, int pEmployeeSeq)
        {
            // This method never reads its type parameter T; the result is always a list of
            // TimesheetSummary.
            DataResponseList<TimesheetSummary> response = Tools.GetDefaultResponseList<TimesheetSummary>();

            if (_context.Profile != null)
            {
                int iAccessSeq = 0, iUserSeq = 0;
                // A positive pAccessSeq takes precedence over the profile, and in that case
                // UserSeq stays 0 even for a user profile. When no branch matches, both values are
                // sent as 0.
                if (pAccessSeq > 0)
                    iAccessSeq = pAccessSeq;
                else if (_context.Profile.User != null && _context.CurrentProfileType == ProfileType.User)
                {
                    iAccessSeq = _context.Profile.User.iAccessSeq;
                    iUserSeq = _context.Profile.User.iSeq;
                }
                else if (_context.Profile.Employee != null && _context.CurrentProfileType == ProfileType.Employee)
                {
                    iAccessSeq = _context.Profile.Employee.iAccessSeq;
                }

                try
                {
                    int tmpGroupNum = 1;
                    // A group number of zero or less in settings falls back to grouping by group
                    // 1.
                    if (_context.Settings.nGroupNumberToGroupBy > 0)
                        tmpGroupNum = _context.Settings.nGroupNumberToGroupBy;

                    string tmpGroupFilter = "";
                    if (pGroupValueList != null)
                    {
                        foreach (GroupValue group in pGroupValueList)
                        {
                            if (tmpGroupFilter != "")
                                tmpGroupFilter += ",";
                            int tmpGVGroupNum = group.iGroupNumber;

                            // Each entry is written as group number, a colon, then the trimmed
                            // value, with entries joined by commas; groups 2 "A " and 3 "B" give
                            // "2:A,3:B". A null list sends an empty GroupFilter.
                            tmpGroupFilter += tmpGVGroupNum + ":" + group.cGroupValue.Trim();
                        }
                    }

                    string args = "AccessSeq=" + iAccessSeq + "&UserSeq=" + iUserSeq + "&PayPeriod=" + pPayPeriod + "&PayCycleDescription=" + pPayCycleDescription + "&GroupFilter=" + tmpGroupFilter + "&EmployeeSeq=" + pEmployeeSeq + "&GroupNumber=" + tmpGroupNum;
                    var newResponse = await GetDataList<TimesheetSummary>("TimesheetSummary", "GetTimesheetSummary", args, "", WebApiUri.Timesheet);
                    if (newResponse != null)
                    {
                        if ((ApiErrorCodes)newResponse._errorCode == ApiErrorCodes.TOKEN_EXPIRED || (ApiErrorCodes)newResponse._errorCode == ApiErrorCodes.TOKEN_CORRUPT)
                        {
                            var refreshResponse = await RefreshAuthToken();
                            if (refreshResponse != null && refreshResponse.Data != null)
                            {
                                // After a successful token refresh the summary is requested again
                                // through this same method, and whatever that call returns
                                // replaces newResponse before the display fields below are filled
                                // in.
                                newResponse = await GetTimesheetSummary<T>(PayPeriod.None, null, 0, null, 0);
                            }
                            else
                            {
                                // When the refresh fails, the caller gets the original token error
                                // code rather than a generic request failure.
                                Tools.SetDataResponseList(ref response, newResponse._errorCode, Interfaces.ServerAccess);
                                return response;
                            }
                        }

                        if (newResponse.DataList != null)
                        {
                            ObservableCollection<TimesheetSummary> tmpList = newResponse.DataList;
                            // The display name and group text are derived on the client from the
                            // current settings, so the summaries are changed in place before they
                            // are returned.
                            foreach (TimesheetSummary item in tmpList)
                            {
                                item.cFullName = Tools.GetEmployeeDisplayString(item.cEmployeeID, item.cEmployeeFirstName, item.cEmployeeLastName, _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
                                item.cFullGroup = Tools.GetGroupDisplayString(item.cGroupByCode, item.cGroupByDescription, _context.Settings.nGroupDisplayEnum);
                            }
                            response = newResponse;
                            response.DataList = tmpList;
                        }
                        else
                            Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
                    }
                    else
                        Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
                    Tools.PostError(ex);
                }
            }
            else
                Tools.SetDataResponseList(ref response, ErrorCodes.ICCorruption, Interfaces.ServerAccess);

            return response;
        }
    }
}
