/*
 * Routes schedule, pay-code, template, SSO-URL and HR time-off requests to the server access
 * layer, mostly as plain pass-throughs that return the server's response unchanged. Lockout
 * schedules are the exception: when either auth token is present they come from the server, are
 * kept in LockoutScheduleList and copied to local storage; otherwise they are read from local
 * storage. Secondary group values get their display text filled in before being returned. The
 * time-off refresh and group-value methods catch exceptions, post them through Tools.PostError and
 * return a default response instead.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using Xamarin.Essentials;
using Newtonsoft.Json;
using FenteRio.Data.Models.Base.RegistrationModel;
using Newtonsoft.Json.Linq;
using NLog;
using static FenteRio.DataAccess.Tools;
using System.Net.NetworkInformation;
using System.Collections.ObjectModel;
using Microsoft.AppCenter.Crashes;
using Plugin.Geolocator;
using FenteRio.Data.Models.GroupModel;
using System.Diagnostics.Contracts;
using static FenteRio.Data.Models.GroupModel.Templates;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {

        private async Task<DataResponse<LeaveRequestHR>> refreshRequestNowAPI()
        {
            // Starts from the default response, so a non-success code or an exception leaves the
            // caller with this default rather than a partial server result.
            var result = Tools.GetDefaultResponse<LeaveRequestHR>();
            
            try
            {
                DataResponse<LeaveRequestHR> resultToken = await _serverAccess.GetRequestHRTimeOff();
                // Only a Success response replaces the default; any other error code from the
                // server is dropped and the caller cannot see it.
                if (resultToken._errorCode == ErrorCodes.Success) result = resultToken;
            }
            catch (Exception ex)
            {
                // The exception is posted and swallowed, so the method still returns the default
                // response.
                Tools.PostError(ex, "");
            }

            return result;
        }

        public async Task<DataResponse<string>> GetSSOURL(Registration pRegistration)
        {
            // Plain pass-through with no try/catch, so server-layer exceptions reach the caller.
            return await _serverAccess.GetSSOURL(pRegistration);
        }

        public async Task<DataResponseList<T>> GetScheduleRequestPayCodes<T>()
        {
            return await _serverAccess.GetScheduleRequestPayCodes<T>();
        }

        public async Task<DataResponseList<T>> GetScheduleTemplates<T>()
        {
            return await _serverAccess.GetScheduleTemplates<T>();
        }

        #region Schedule

        public async Task<DataResponseList<Schedule>> GetSchedulesByDate<T>(DateTime pWorkDate, List<GroupValue> pGroupValueList)
        {
            return await _serverAccess.GetSchedulesByDate<T>(pWorkDate, pGroupValueList);
        }

        public async Task<DataResponseList<Schedule>> GetSchedulesByEmployee<T>(DateTime pStartDate, DateTime pEndDate, int pEmployeeSeq, bool WithGroup = false, bool isEmployee = false, bool isBypassHideShift = false, List<GroupValue> pGroupValueList = null, int pScheduleListType = 0)
        {
            return await _serverAccess.GetSchedulesByEmployee<T>(pStartDate, pEndDate, pEmployeeSeq, WithGroup, isEmployee, isBypassHideShift, pGroupValueList, pScheduleListType);
        }

        public async Task<DataResponseList<Schedule>> GetSchedulesById<T>(int pScheduleSeq)
        {
            return await _serverAccess.GetSchedulesById<T>(pScheduleSeq);
        }

        public async Task<DataResponseList<LockoutSchedule>> GetSchedulesForLockout<T>(string pEmployeeSeqs)
        {
            DataResponseList<LockoutSchedule> result = Tools.GetDefaultResponseList<LockoutSchedule>();
            // Either token being non-null is enough to go to the server; local storage is used
            // only when both are null.
            if (Auth.uAuthToken != null || ClockAuth.uAuthToken != null)
            {
                result = await _serverAccess.GetSchedulesForLockout<T>(pEmployeeSeqs);

                if (result._errorCode == ErrorCodes.Success && result.DataList != null)
                {
                    // The in-memory list changes only on success with a non-null list, so a failed
                    // call keeps the previous one.
                    LockoutScheduleList = result.DataList;
                }

                // This runs after every server call, outside the success check, and passes
                // DataList exactly as returned.
                await _localAccess.RefreshLockoutSchedules(result.DataList);
            }
            else
            {
                // With no token, the server is never called and the locally stored lockout
                // schedules are returned.
                result = await _localAccess.GetSchedulesForLockout<T>(pEmployeeSeqs);
            }
            return result;
        }

        /// <summary>
        /// Reads local storage only, whatever the auth state, and leaves LockoutScheduleList
        /// untouched.
        /// </summary>
        public async Task<DataResponseList<LockoutSchedule>> GetLocalSchedulesForLockout<T>(string pEmployeeSeqs)
        {
            return await _localAccess.GetSchedulesForLockout<T>(pEmployeeSeqs);
        }

        #endregion

        public async Task<DataResponseList<GroupValue>> GetSecondaryGroupValues<T>(int PrimaryGroupNumber, int PrimaryGroupValueSeq, string GroupValueListString, int UserAccessSeq, int EmployeeAccessSeq, int UserSeq, int EmployeeSeq, int SelectedEmployeeSeq)
        {
            var result = Tools.GetDefaultResponseList<GroupValue>();
            try
            {
                var response = await _serverAccess.GetSecondaryGroupValues(PrimaryGroupNumber, PrimaryGroupValueSeq, GroupValueListString, UserAccessSeq, EmployeeAccessSeq, UserSeq, EmployeeSeq, SelectedEmployeeSeq);

                // A non-success response is discarded and the default empty result is returned.
                if (response._errorCode == ErrorCodes.Success)
                {
                    result = response;
                    if (result.DataList != null)
                    {
                        var groupValues = result.DataList;
                        foreach (var item in groupValues)
                            item.cGroupDisplayText = Tools.GetGroupDisplayString(item.cGroupValue, item.cGroupValueDescription, Settings.nGroupDisplayEnum);
                        // The updated items are put into a new ObservableCollection that replaces
                        // the original DataList.
                        result.DataList = new ObservableCollection<GroupValue>(groupValues);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are posted and swallowed, so callers receive the default result instead
                // of an exception.
                Tools.PostError(ex, "");
            }

            return result;
        }

    }
}
