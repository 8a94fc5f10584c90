/*
 * Fetches group values, accruals, timesheet details, announcements, balances, benefit summaries
 * and group linkage for the DataContext class, mostly by delegating to the server access object
 * and, in one case, to local storage. The guarded methods start from a default response built by
 * Tools and keep the server's response instead only when its error code is Success. Exceptions in
 * those methods go to Tools.PostError rather than to the caller. For group value lists, each
 * item's display text is built from its value and description under Settings.nGroupDisplayEnum
 * before the list is wrapped in a new ObservableCollection. The accrual, additional-employee and
 * timesheet-detail methods pass calls straight through with no handling, so their exceptions reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AnnouncementModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.BenefitSummaryModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using static FenteRio.DataAccess.LocalAccess;
using static FenteRio.DataAccess.ServerAccess;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Returns the server's group values with display text filled in; a non-Success code or a
        /// thrown exception yields the default list response instead.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetAbcGroupValues<T>(int GroupNumber, string GroupValueListString, int EmployeeAccessSeq, string Date)
        {
            // This default is what callers receive whenever the server call fails or throws before
            // the assignment below.
            DataResponseList<GroupValue> result = Tools.GetDefaultResponseList<GroupValue>();

            try
            {
                var serverResult = await _serverAccess.GetAbcGroupValues(GroupNumber, GroupValueListString, EmployeeAccessSeq, Date);

                // Any code other than Success discards the whole server response, including
                // whatever list or message it carried.
                if (serverResult._errorCode == ErrorCodes.Success)
                {
                    result = serverResult;

                    // A successful response with a null DataList is returned unchanged, so callers
                    // must still check the list for null.
                    if (result.DataList != null)
                    {
                        var temp = result.DataList;
                        foreach (var item in temp)
                        {
                            // The display format follows the current global setting, so a change
                            // to that setting only affects lists fetched afterwards.
                            item.cGroupDisplayText = Tools.GetGroupDisplayString(item.cGroupValue, item.cGroupValueDescription, Settings.nGroupDisplayEnum);
                        }
                        // The new collection holds the same item objects that were just updated,
                        // not copies of them.
                        result.DataList = new ObservableCollection<GroupValue>(temp);
                    }
                }
            }
            catch (Exception e) 
            {
                // The exception is reported, not rethrown. If it occurs after the server response
                // was assigned, for example inside the display-text loop, that response is
                // returned with only some items updated.
                Tools.PostError(e);
            }

            return result;
        }//GetAbcGroupValues

        public async Task<DataResponseList<T>> GetAccrualDetails<T>(int pEmployeeSeq, int pPayCode)
        {
           // There is no try/catch here, so server failures propagate to the caller.
           return await _serverAccess.GetAccrualDetails<T>(pEmployeeSeq, pPayCode);
        }//GetAccrualDetails

        public async Task<DataResponseList<T>> GetAccrualSummary<T>(int pEmployeeSeq, int pAccessSeq, bool pIncludeForecast, int userSeq)
        {
            return await _serverAccess.GetAccrualSummary<T>(pEmployeeSeq, pAccessSeq, pIncludeForecast, userSeq);
        }//GetAccrualSummary

        /// <summary>
        /// Reads from local storage rather than the server, keyed by the given employee key type.
        /// </summary>
        public async Task<ObservableCollection<AdditionalEmployee>> GetAdditionalEmployeesFromLocal(EmployeeKeyType pKeyType)
        {
            return await _localAccess.GetAdditionalEmployeesFromLocal(pKeyType);
        }//GetAdditionalEmployeesFromLocal

        public async Task<DataResponseList<T>> GetAllEmpTimesheetDetail<T>(int pUserSeq, int nStatus, List<GroupValue> pGroupValueList, PayPeriod pPayPeriod, string pPayCycle, string pFirstName, string pLastName, bool pPayType1, bool pPayType2, bool pPayType3)       
        {
            // All filter arguments are forwarded unchanged, and exceptions are not caught.
            return await _serverAccess.GetAllEmpTimesheetDetail<T>(pUserSeq, nStatus, pGroupValueList, pPayPeriod, pPayCycle, pFirstName, pLastName, pPayType1, pPayType2, pPayType3);
        }//GetAllEmpTimesheetDetail

        /// <summary>
        /// Follows the same Success check and display-text pass as GetAbcGroupValues, but for
        /// secondary group values under the given primary group value.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetAllGroupSecondaryValues(int PrimaryGroupNumber, int PrimaryGroupValueSeq, string GroupValueListString, int UserAccessSeq, int EmployeeAccessSeq, int UserSeq, int EmployeeSeq, int SelectedEmployeeSeq, bool isChangeUserSelectedGrp)
        {
            DataResponseList<GroupValue> result = Tools.GetDefaultResponseList<GroupValue>();

            try
            {
                //need get information about the possibilities that an employee has as a secondary group
                var serverResult = await _serverAccess.GetAllGroupSecondaryValues(PrimaryGroupNumber, PrimaryGroupValueSeq, GroupValueListString, UserAccessSeq, EmployeeAccessSeq, UserSeq, EmployeeSeq, SelectedEmployeeSeq, isChangeUserSelectedGrp);

                if (serverResult._errorCode == ErrorCodes.Success)
                {
                    result = serverResult;

                    if (result.DataList != null)
                    {
                        var temp = result.DataList;
                        foreach (var item in temp)
                        {
                            item.cGroupDisplayText = Tools.GetGroupDisplayString(item.cGroupValue, item.cGroupValueDescription, Settings.nGroupDisplayEnum);
                        }
                        result.DataList = new ObservableCollection<GroupValue>(temp);
                    }
                }
            }
            catch (Exception e)
            {
                Tools.PostError(e);
            }

            return result;
        }//GetAllGroupSecondaryValues

        public async Task<DataResponse<Announcement>> GetAnnouncement()
        {
            DataResponse<Announcement> result = Tools.GetDefaultResponse<Announcement>();

            try
            {
                var serverResult = await _serverAccess.GetAnnouncement();

                // Unlike the other guarded methods, the server response is kept whatever its error
                // code; only an exception leaves the default in place.
                result = serverResult;
            }
            catch (Exception e)
            {
                Tools.PostError(e);
            }

            return result;
        }//GetAnnouncement

        public async Task<DataResponse<AvailableBalance>> GetAvailableBalances(int pPaycheckSeq)       
        {
            DataResponse<AvailableBalance> result = Tools.GetDefaultResponse<AvailableBalance>();

            try
            {
                var serverResult = await _serverAccess.GetAvailableBalances(pPaycheckSeq);

                // A failed response is replaced by the default, so callers see only the default's
                // error state, not the server's.
                if (serverResult._errorCode == ErrorCodes.Success)
                {
                    result = serverResult;
                }
            }
            catch (Exception e) 
            {
                Tools.PostError(e);
            }

            return result;
        }//GetAvailableBalances

        public async Task<DataResponse<BenefitSummary>> GetBenefitSummary()
        {
            DataResponse<BenefitSummary> result = Tools.GetDefaultResponse<BenefitSummary>();

            try
            {
                var serverResult = await _serverAccess.GetBenefitSummary();

                if (serverResult._errorCode == ErrorCodes.Success)
                {
                    result = serverResult;
                }
            }
            catch (Exception e)
            {
                Tools.PostError(e);
            }

            return result;
        }//GetBenefitSummary

        public async Task<DataResponseList<GroupLinkage>> GetGroupLinkage<T>(int pUserAccessSeq, int pEmployeeSeq)
        {
            DataResponseList<GroupLinkage> result = Tools.GetDefaultResponseList<GroupLinkage>();

            try
            {
                // The server method is named GetLinkage, and the type parameter is forwarded to
                // it.
                var serverResult = await _serverAccess.GetLinkage<T>(pUserAccessSeq, pEmployeeSeq);

                if (serverResult._errorCode == ErrorCodes.Success)
                {
                    // Only a Success response replaces the default list response.
                    result = serverResult;
                }
            }
            catch (Exception e)
            {
                Tools.PostError(e);
            }

            return result;
        }//GetGroupLinkage
    }
}
