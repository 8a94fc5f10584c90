using System;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using GroupValue = FenteRio.Data.Models.GroupModel.GroupValue;
using SystemSetting = FenteRio.Data.Models.Base.SystemSettingModel.SystemSetting;
using TimeOffRequest = FenteRio.Data.Models.TimeOffRequestModel.TimeOffRequest;
using TimeOffRequestStatusFilterType = FenteRio.Data.Models.TimeOffRequestModel.TimeOffRequestStatusFilterType;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        /// <summary>
        /// Loads the system setting stored on the device into the context and returns it; null
        /// when none is stored.
        /// </summary>
        public async Task<SystemSetting> GetSystemSetting()
        {
            SystemSetting oSystemSetting = null;
            try
            {
                oSystemSetting = await _localAccess.GetSystemSetting();
                if (oSystemSetting != null)
                {
                    SystemSettings = oSystemSetting;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return oSystemSetting;
        }

        /// <summary>
        /// The approval statuses of the time off requests the filter selects.
        /// </summary>
        public async Task<DataResponseList<T>> GetTimeOffRequestStatuses<T>(TimeOffRequestStatusFilterType pFilter)
        {
            try
            {
                return await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetTimeOffRequestStatuses",
                    PostParameters = pFilter
                });
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return Tools.GetDefaultResponseList<T>();
            }
        }

        /// <summary>
        /// Checks the lockout of the given groups (comma-separated group value sequences) at the
        /// given local date and time; value is the group value that decides it.
        /// </summary>
        public async Task<LockoutCheckResult> CheckLockout(string pYear, string pDateTime, string pGroupValues)
        {
            LockoutCheckResult oResult = new LockoutCheckResult { _errorCode = ErrorCodes.WARNING };
            try
            {
                DataResponse<GroupValue> response = await _serverAccess.CallWebApi<DataResponse<GroupValue>>(new ServerParameters
                {
                    ApiCall = "api/Lockout/CheckLockout",
                    ApiParameter = Tools.GetUrlParameter("Year", pYear) + "&" + Tools.GetUrlParameter("DateTime", pDateTime) + "&" + Tools.GetUrlParameter("GroupValues", pGroupValues)
                });
                if (response != null)
                {
                    oResult._errorCode = response._errorCode;
                    oResult.value = response.Data;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return oResult;
        }

        /// <summary>
        /// The time off requests of a supervisor's queue (pQueue) between the dates.
        /// </summary>
        public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequests<T>(DateTime? pStartDate, DateTime? pEndDate, bool pQueue, int pSupervisorISeq)
        {
            return await GetTimeOffRequests<T>(pStartDate, pEndDate, null, pQueue, pSupervisorISeq);
        }

        /// <summary>
        /// Stores the system settings on the device and keeps them in the context.
        /// </summary>
        public async Task SaveMobileSystemSettings(SystemSetting pSettings)
        {
            try
            {
                SystemSettings = pSettings;
                await _localAccess.RefreshSystemSettings(pSettings);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// The HR field configuration of a dialog.
        /// </summary>
        public async Task<DataResponse<FenteRio.Data.Models.HRFieldsModel.HRFields>> GetHRFieldsConfig(string dialogName)
        {
            return await _serverAccess.GetHRFieldsConfig(dialogName);
        }

        /// <summary>
        /// The groups (loaded as GetGroups does) as a list response; when the device holds none
        /// yet, they are read from the server and kept on the device.
        /// </summary>
        public async Task<DataResponseList<FenteRio.Data.Models.GroupModel.Group>> GetGroups<T>()
        {
            DataResponseList<FenteRio.Data.Models.GroupModel.Group> response = Tools.GetDefaultResponseList<FenteRio.Data.Models.GroupModel.Group>();
            try
            {
                response.DataList = await GetGroups();
                if (response.DataList == null || response.DataList.Count == 0)
                {
                    DataResponseList<FenteRio.Data.Models.GroupModel.Group> serverResponse = await _serverAccess.GetGroups<T>();
                    if (serverResponse._errorCode != ErrorCodes.Success)
                        return serverResponse;
                    Groups = serverResponse.DataList;
                    await _localAccess.RefreshGroups(Groups);
                    GroupList.Clear();
                    foreach (var group in Groups)
                        GroupList.Add(group.iGroupNumber);
                    response.DataList = Groups;
                }
                Tools.SetDataResponseList(ref response, ErrorCodes.Success, Interfaces.CLIENT);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return response;
        }

        /// <summary>
        /// Re-checks the local database for this app version (the stored one when none is given).
        /// </summary>
        public async Task<bool> RefreshDB(string pAppVersion = null)
        {
            return await RefreshDB(string.IsNullOrEmpty(pAppVersion) ? AppVersion : pAppVersion, DeviceType.NA);
        }
    }

    /// <summary>
    /// The answer of a lockout check.
    /// </summary>
    public class LockoutCheckResult
    {
        public ErrorCodes _errorCode { get; set; }
        public GroupValue value { get; set; }
    }
}
