/*
 * Forwards timesheet, pay code and open schedule queries to the server, reads the punch list from
 * local storage, and downloads employees and group values page by page. The punch list query takes
 * its search, sort and paging values from the context's own fields and Settings rather than from
 * parameters. Employee sync holds Lock_SyncOne and sets GetEmployeeListWait while it runs. It
 * replaces EmployeeList, refreshes the local store and reports progress through
 * OnDataSyncStatusChange. Group values come from the server when either auth token is present,
 * otherwise from local storage. Both sync methods return their list with an error code.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using FenteRio.Data.Models;
using FenteRio.Data.Enumerations;
using System.Net.Sockets;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.ScheduleModel;
using PayPeriod = FenteRio.Data.Enumerations.PayPeriod;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Passes every argument to _serverAccess unchanged, including the nullable exception
        /// flags.
        /// </summary>
        public async Task<DataResponse<PagedResponse<TimesheetSummary>>> GetPagedTimesheetSummary<T>(int pPageNumber, int pPageSize, int pSortBy, PayPeriod pPayPeriod, string pPayCycleDescription, int pEmployeeSeq, List<GroupValue> pGroupValueList, int pAccessSeq, string pFirstNameFilter, string pLastNameFilter, List<int> pPayTypeFilter, bool? pTardyException, bool? pAbsentException, bool? pMissingPunchException, bool? pOvertimeException, bool? pEarlyOutException)
        {
            return await _serverAccess.GetPagedTimesheetSummary<T>(pPageNumber, pPageSize, pSortBy, pPayPeriod, pPayCycleDescription, pEmployeeSeq, pGroupValueList, pAccessSeq, pFirstNameFilter, pLastNameFilter, pPayTypeFilter, pTardyException, pAbsentException, pMissingPunchException, pOvertimeException, pEarlyOutException);
        }
        public async Task<DataResponseList<T>> GetPayCodes<T>(int pEmployeeSeq)
        {
            return await _serverAccess.GetPayCodes<T>(pEmployeeSeq);
        }
        public async Task<DataResponse<Schedule>> GetOpenSchedulesById<T>(int pOpenScheduleSeq)
        {
            return await _serverAccess.GetOpenSchedulesById<T>(pOpenScheduleSeq);
        }

        public async Task<DataResponseList<MobilePunch>> GetPagedPunchList()
        {
            // Auth.Employee is dereferenced here, so a signed-in employee must be set before this
            // is called.
            return await _localAccess.GetPunchList(cRecentSearch, cPayPeriod, Settings.nPunchFilter, nPageNumber, nPageSize, nEmployeeSeq, Settings.nPunchSortFilter, cFirstNameSearch, cLastNameSearch, cPayCodeSearch, GroupValueList, lTardySearch, lAbsentSearch, lMissingPuncSearch, lOverTimeSearch, lEarlyOutSearch, Auth.Employee.nEmployeeSeq, FilterOption);
        }

        public async Task<DataResponseList<Employee>> GetEmployeesSync()
        {
            // Blocks until the lock is free. ReleaseSyncOneLock is reached on every path because
            // the try below catches all exceptions, so a failed download does not leave other sync
            // calls waiting.
            Lock_SyncOne.WaitOne();

            GetEmployeeListWait = true;

            DataResponseList<Employee> rtnValue = Tools.GetDefaultResponseList<Employee>();
            
            ErrorCodes errorCode = ErrorCodes.None;

            // Cleared first so that an offline run or a failure reports "unsuccessfully" below.
            DataSyncStatus.Employee = false;

            try
            {
                // When offline, nothing is downloaded and the error code stays None, but the
                // status message still says unsuccessful and the previous EmployeeList is
                // returned.
                if (await IsWebConnected())
                {
                    OnDataSyncStatusChange("Employees Downloading....");

                    var currentPage = 1;
                    var employees = new List<Employee>();

                    var batchResults = Tools.GetDefaultResponse<PagedResponse<Employee>>();
                    // The loop stops when the collected count equals the server's ItemTotal. For
                    // example, with a total of 250 and a batch size of 100, pages 1, 2 and 3 are
                    // fetched. A failed page ends the download through the catch below, so the
                    // local store is left as it was.
                    do
                    {
                        batchResults = await _serverAccess.GetPagedEmployeeList(currentPage, MaxBatchSize);
                        if (batchResults._errorCode == ErrorCodes.None)
                        {
                            foreach (var employee in batchResults.Data.PagedList)
                                employees.Add(employee);
                            currentPage++;
                        }
                        else
                        {
                            throw new Exception(batchResults._errorDescription);
                        }
                    } while (employees.Count != batchResults.Data.ItemTotal);
                        // EmployeeList is replaced only after every page has arrived, so a failed
                        // page never leaves a partial list in it.
                        EmployeeList = new ObservableCollection<Employee>(employees);
                    
                    await _localAccess.RefreshEmployees(EmployeeList);
                    // Marked successful only after the local store has been refreshed. A failure
                    // in RefreshEmployees leaves the flag false.
                    DataSyncStatus.Employee = true;

                    // The extra employee status check runs only for a registration flagged as a
                    // user.
                    if (Registration != null && Registration.lIsUser == true)
                    {
                        await _localAccess.CheckAdditionalEmployeesStatus();
                    }

                    employees = null;

                }
            }
            catch (Exception ex)
            {
                errorCode = ErrorCodes.ExceptionError;
                Tools.PostError(ex);
            }

            if (DataSyncStatus.Employee)
            {
                OnDataSyncStatusChange("Employees Downloading successfully.");
            }
            else
            {
                OnDataSyncStatusChange("Employees Downloading unsuccessfully.");
            }

            GetEmployeeListWait = false;

            ReleaseSyncOneLock();

            // A failed page or step returns ExceptionError with the EmployeeList held before.
            rtnValue._errorCode = errorCode;
            rtnValue.DataList = EmployeeList;

            return rtnValue;

        }

        public async Task<DataResponseList<GroupValue>> GetGroupValuesSync(int pGroupNumber = 0, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
        {
            DataResponseList<GroupValue> rtnValue = Tools.GetDefaultResponseList<GroupValue>();

            var groupValues = new ObservableCollection<GroupValue>();

            ErrorCodes errorCode = ErrorCodes.None;

            // A clock login is attempted only when there is no clock token and the device
            // description is non-empty. Its result is not checked; the token test below decides
            // the source.
            if (ClockAuth.uAuthToken == null && ClockProfile.cDeviceDescription != "" && ClockProfile.cDeviceDescription != null)
            {
                var resError = await GetClockAuthentication();
            }

            // Either the user token or the clock token selects the server; with neither, the
            // locally stored values are used.
            if (Auth.uAuthToken != null || ClockAuth.uAuthToken != null)
            {
                var currentPage = 1;
                var groups = new List<GroupValue>();

                var batchResults = Tools.GetDefaultResponse<PagedResponse<GroupValue>>();
                do
                {
                    batchResults = await _serverAccess.GetPagedGroupValues(currentPage, MaxBatchSize, pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);
                    if (batchResults._errorCode == ErrorCodes.None)
                    {
                        foreach (var group in batchResults.Data.PagedList)
                            groups.Add(group);
                        currentPage++;
                    }
                    else
                    {
                        // Unlike employee sync, a failed page does not throw. The loop stops and
                        // the list built from earlier pages is returned with the error code. For
                        // example, a failure on page 2 returns page 1's items, and a failure on
                        // page 1 returns an empty collection.
                        errorCode = batchResults._errorCode;
                        break;
                    }
                    // Rebuilt after each successful page, which is what keeps the earlier pages
                    // when a later one fails.
                    groupValues = new ObservableCollection<GroupValue>(groups);
                } while (groups.Count != batchResults.Data.ItemTotal);
                groups = null;
            }
            else
            {
                groupValues = (await _localAccess.GetGroupValues<GroupValue>(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq)).DataList;
            }

            // Display text is set for server and local results alike, using the current
            // Settings.nGroupDisplayEnum.
            foreach (var group in groupValues)
            {
                group.cGroupDisplayText = Tools.GetGroupDisplayString(group.cGroupValue, group.cGroupValueDescription, Settings.nGroupDisplayEnum);
            }

            rtnValue._errorCode = errorCode;
            rtnValue.DataList = groupValues;

            return rtnValue;

        }


    }
}
