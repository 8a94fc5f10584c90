/*
 * Fetches schedule lists from the Schedule web API and hands them back as DataResponseList results
 * that report success or an error code. Each method builds a query string, calls GetDataList, and
 * on an access-token or refresh-token error calls RefreshAuthToken once and repeats the same
 * request. The two methods that return Schedule items also fill in each employee's display name
 * from the context settings. A null response, a null DataList or any exception becomes
 * GeneralError, and exceptions are also passed to Tools.PostError rather than thrown to the
 * caller.
 */
using FenteRio.Data.Models;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.GroupModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {

        /// <summary>
        /// Sends the date range, employee, group filter and flags to GetSchedulesByEmployee on the
        /// server, so any filtering by these values happens there.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponseList<Data.Models.ScheduleModel.Schedule>> GetSchedulesByEmployee<T>(DateTime pStartDate, DateTime pEndDate, int pEmployeeSeq, bool WithGroup
             , bool isEmployee, bool isBypassHideShift, List<GroupValue> pGroupValueList, int pScheduleListType)
        {
            // The default result is returned only after it has been replaced by the server
            // response or given an error code by one of the branches below.
            var DataResponseList = Tools.GetDefaultResponseList<Schedule>();

            try
            {
                string StartDate = "";
                string EndDate = "";
                // Both dates use a two-digit month first and a 24-hour clock with the invariant
                // culture, so the text is the same whatever the device culture is.
                StartDate = pStartDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                EndDate = pEndDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // Stays 0 unless the caller says this is an employee request and the profile has
                // an Employee, in which case that employee's iAccessSeq is sent.
                int iEmpAccess = 0;

                if (isEmployee && _context.Profile.Employee != null)
                {
                    iEmpAccess = _context.Profile.Employee.iAccessSeq;//allow employee selection
                }

                string cGroupFilter = "";
                
                // A null list leaves the filter empty, so the query still carries GroupFilter=
                // with no value.
                if (pGroupValueList != null)
                {
                    foreach (GroupValue iGroupValue in pGroupValueList)
                    {
                        // A comma goes only between entries; for example, groups (2, 15) and (3,
                        // 7) produce "2:15,3:7".
                        if (cGroupFilter != "")
                            cGroupFilter += ",";
                        cGroupFilter += iGroupValue.iGroupNumber + ":" + iGroupValue.iGroupValueSeq;
                    }
                }

                // Values are placed into the query as they are, so bool flags appear as True or
                // False and the filter string is not escaped here.
                string method = $"StartDate={StartDate}&EndDate={EndDate}&EmployeeSeq={pEmployeeSeq}&WithGroup={WithGroup}&EmpAccess={iEmpAccess}" +
                    $"&isBypassHideShift={isBypassHideShift}&GroupFilter={cGroupFilter}&ScheduleListType={pScheduleListType}";

                var response = await GetDataList<Schedule>("Schedule",
                    "GetSchedulesByEmployee", method, "", Data.Enumerations.WebApiUri.Schedule);

                if (response != null)
                    {

                        // Only these two token errors lead to a refresh; any other error code
                        // falls through to the DataList check below.
                        if(response._errorCode == ErrorCodes.InvalidAccessToken || response._errorCode == ErrorCodes.InvalidRefreshToken)
                        {
                            // A refresh counts as successful only when the reply is non-null and
                            // its Data has a value.
                            var refreshResponse = await RefreshAuthToken("");

                            if (refreshResponse != null && refreshResponse.Data.HasValue)
                            {
                                // The request is sent once more with the refreshed token, and its
                                // result replaces response before the name formatting below runs.
                                response = await GetDataList<Schedule>("Schedule",
                                    "GetSchedulesByEmployee", method, "", Data.Enumerations.WebApiUri.Schedule);
                            }
                            else
                            {
                                // When the refresh fails, the original token error code is passed
                                // on to the caller and the name formatting is skipped.
                                Tools.SetDataResponseList<Schedule>(ref DataResponseList, response._errorCode, Interfaces.None);
                                return DataResponseList;
                            }
                        }

                        // If the repeated request returns null, reading DataList throws and the
                        // catch below turns the result into GeneralError.
                        var schedules = response.DataList;

                        if (schedules != null)
                        {
                            foreach (var schedule in schedules)
                            {
                                // Changes each Schedule in place, building the display name from
                                // ID, first and last name according to the configured display mode
                                // and language.
                                schedule.cEmployeeFullName = Tools.GetEmployeeDisplayString(schedule.cEmployeeID, schedule.cEmployeeFirstName, schedule.cEmployeeLastName,
                                                _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
                            }

                            // The server response becomes the result, so its error code and other
                            // fields reach the caller unchanged.
                            DataResponseList = response;
                            DataResponseList.DataList = schedules;
                        }
                        else
                        {
                            // A missing list is reported as GeneralError whatever error code the
                            // server gave.
                            Tools.SetDataResponseList<Schedule>(ref DataResponseList, ErrorCodes.GeneralError, Interfaces.None);
                        }
                    }
                else
                {
                // A null reply from GetDataList is also reported as GeneralError.
                Tools.SetDataResponseList<Schedule>(ref DataResponseList, ErrorCodes.GeneralError, Interfaces.None);

                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from name formatting, yields GeneralError and is
                // reported through PostError instead of being thrown.
                Tools.SetDataResponseList<Schedule>(ref DataResponseList, Data.Enumerations.ErrorCodes.GeneralError, Interfaces.None);

                Tools.PostError(ex, "");
            }

            return DataResponseList;
        }

        /// <summary>
        /// Follows the same request, retry and name-formatting steps as GetSchedulesByEmployee, but
        /// sends only the schedule sequence; the result is still a list.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponseList<Data.Models.ScheduleModel.Schedule>> GetSchedulesById<T>(int pScheduleSeq)
        {
            var DataResponseList = Tools.GetDefaultResponseList<Schedule>();

            try
            {
                var response = await GetDataList<Schedule>(
                    "Schedule", "GetSchedulesById", $"ScheduleSeq={pScheduleSeq}", "", Data.Enumerations.WebApiUri.Schedule);

                if (response != null)
                {
                    // Only an access-token or refresh-token error triggers the single refresh and
                    // repeat of the same request.
                    if (response._errorCode == ErrorCodes.InvalidAccessToken || response._errorCode == ErrorCodes.InvalidRefreshToken)
                    {
                        var refreshResponse = await RefreshAuthToken("");

                        if (refreshResponse != null && refreshResponse.Data.HasValue)
                        {
                            response = await GetDataList<Schedule>(
                                "Schedule", "GetSchedulesById", $"ScheduleSeq={pScheduleSeq}", "", Data.Enumerations.WebApiUri.Schedule);
                        }
                        else
                        {
                            Tools.SetDataResponseList<Schedule>(ref DataResponseList, response._errorCode, Interfaces.None);
                            return DataResponseList;
                        }
                    }

                    var schedules = response.DataList;

                    if (schedules != null)
                    {
                        foreach (var schedule in schedules)
                        {
                            // Display names are built from the same context settings as in
                            // GetSchedulesByEmployee.
                            schedule.cEmployeeFullName = Tools.GetEmployeeDisplayString(schedule.cEmployeeID, schedule.cEmployeeFirstName, schedule.cEmployeeLastName,
                                _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
                        }

                        DataResponseList = response;
                        DataResponseList.DataList = schedules;
                    }
                    else
                    {
                        Tools.SetDataResponseList<Schedule>(ref DataResponseList, ErrorCodes.GeneralError, Interfaces.None);
                    }
                }
                else
                {
                    Tools.SetDataResponseList<Schedule>(ref DataResponseList, ErrorCodes.GeneralError, Interfaces.None);

                }
            }
            catch (Exception ex)
            {

                Tools.SetDataResponseList<Schedule>(ref DataResponseList, Data.Enumerations.ErrorCodes.GeneralError, Interfaces.None);
                Tools.PostError(ex, "");
            }

            return DataResponseList;
        }

        /// <summary>
        /// Asks the GetSchedulesForOffline action for a fixed window around the current local day;
        /// pEmployeeSeqs is sent as given, with no parsing or checking here.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponseList<Data.Models.ScheduleModel.LockoutSchedule>> GetSchedulesForLockout<T>(string pEmployeeSeqs)
        {
            var DataResponseList = Tools.GetDefaultResponseList<LockoutSchedule>();

            try
            {
                // Date drops the time part, so at any hour the window runs from midnight at the
                // start of yesterday to midnight two days ahead, covering yesterday, today and
                // tomorrow.
                var StartDate = DateTime.Now.AddDays(-1).Date;
                var EndDate = DateTime.Now.AddDays(2).Date;
                // As in GetSchedulesByEmployee, the dates go into the query string in a fixed
                // month/day/year 24-hour pattern, independent of the device culture.
                var response = await GetDataList<LockoutSchedule>(
                    "Schedule", "GetSchedulesForOffline", $"StartDate={StartDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)}&EndDate={EndDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)}&EmployeeSeqs={pEmployeeSeqs}", "", Data.Enumerations.WebApiUri.Schedule);

                if (response != null)
                {
                    if (response._errorCode == ErrorCodes.InvalidAccessToken || response._errorCode == ErrorCodes.InvalidRefreshToken)
                    {
                        var refreshResponse = await RefreshAuthToken("");

                        if (refreshResponse != null && refreshResponse.Data.HasValue)
                        {
                            // The repeat reuses the StartDate and EndDate computed before the
                            // first request, so the window does not move even if midnight passes
                            // in between.
                            response = await GetDataList<LockoutSchedule>(
                                "Schedule", "GetSchedulesForOffline", $"StartDate={StartDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)}&EndDate={EndDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)}&EmployeeSeqs={pEmployeeSeqs}", "", Data.Enumerations.WebApiUri.Schedule);
                        }
                        else
                        {
                            Tools.SetDataResponseList<LockoutSchedule>(ref DataResponseList, response._errorCode, Interfaces.None);
                            return DataResponseList;
                        }
                    }

                    // Lockout schedules are passed through without any name formatting.
                    var schedules = response.DataList;

                    if (schedules != null)
                    {
                        DataResponseList = response;
                        DataResponseList.DataList = schedules;
                    }
                    else
                    {
                        // A null DataList gives GeneralError, matching the two Schedule methods.
                        Tools.SetDataResponseList<LockoutSchedule>(ref DataResponseList, ErrorCodes.GeneralError, Interfaces.None);
                    }
                }
                else
                {
                    Tools.SetDataResponseList<LockoutSchedule>(ref DataResponseList, ErrorCodes.GeneralError, Interfaces.None);

                }
            }
            catch (Exception ex)
            {

                // Exceptions are handled as in the other methods: GeneralError is returned and the
                // exception is posted.
                Tools.SetDataResponseList<LockoutSchedule>(ref DataResponseList, Data.Enumerations.ErrorCodes.GeneralError, Interfaces.None);
                Tools.PostError(ex, "");
            }

            return DataResponseList;
        }
    }
}
