/*
 * Part of the DataContext class that serves employee, lockout, reason, pay policy, timesheet, comp
 * time, expense and pay code data. It either reads a local store through _localAccess or calls a
 * remote service through _remoteAccess. The sync and image methods share one pattern: fetch from
 * the remote side, and only when the response reports success and carries at least one item (or a
 * non-null value), delete the matching local rows and save each fetched item in turn, then return
 * the remote response. The employee list methods read the local store and attach each employee's
 * image from the local image table, so images appear only after an image download has stored them.
 * The expense, profile, comp time and pay code calls pass straight through to the remote side.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base.ExpenseModel;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.PayCodeModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using ExpensePeriod = FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod;
using Configuration = FenteRio.Data.Models.Base.ProfileModel.Configuration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Passes the context's Registration to the local store's refresh routine; nothing is
        /// returned to the caller.
        /// </summary>
        public void UpdateRegistration()
        {
            _localAccess.RefreshRegistration(Registration);
        }
        /// <summary>
        /// Removes lockout schedules from the local store; a failure is posted through
        /// Tools.PostError and swallowed, so callers cannot tell whether the delete ran.
        /// </summary>
        public async Task ClearSchedulesForLockoutFromLocal()
        {
            try
            {
                await _localAccess.DeleteLockoutSchedulesInLocal();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Returns every local employee of type T, each with EmployeeImage filled from the local
        /// image table. An employee with no stored image gets null through the null-conditional
        /// access. Images are awaited one employee at a time, so the cost grows with the list
        /// length.
        /// </summary>
        public async Task<ObservableCollection<Employee>> GetEmployeeListWithMonkeys<T>()
        {
            IEnumerable<Employee> _empList = new ObservableRangeCollection<Employee>();
            var items = await _localAccess.GetAllEmployee<T>().ConfigureAwait(false);
            foreach (var item in items)
            {
                item.EmployeeImage = (await _localAccess.GetEmployeeImageById(item.EmpSeq))?.EmpImage;
            }
            _empList = items.ToList();
            return new ObservableCollection<Employee>(_empList);
        }
        /// <summary>
        /// Same local read and image join as GetEmployeeListWithMonkeys, wrapped in a
        /// DataResponseList instead of an ObservableCollection.
        /// </summary>
        public async Task<DataResponseList<Employee>> GetEmployeeList<T>()
        {
            var items = await _localAccess.GetAllEmployee<T>().ConfigureAwait(false);
            foreach (var item in items)
            {
                item.EmployeeImage = (await _localAccess.GetEmployeeImageById(item.EmpSeq))?.EmpImage;
            }
            return new DataResponseList<Employee>(items.ToList());
        }

        /// <summary>
        /// Same as GetEmployeeList but fixed to the Employee type; no page size or offset is taken,
        /// so the full local list is returned.
        /// </summary>
        public async Task<DataResponseList<Employee>> GetPagedEmployeeList()
        {
            var items = await _localAccess.GetAllEmployee<Employee>().ConfigureAwait(false);
            foreach (var item in items)
            {
                item.EmployeeImage = (await _localAccess.GetEmployeeImageById(item.EmpSeq))?.EmpImage;
            }
            return new DataResponseList<Employee>(items.ToList());
        }
        /// <summary>
        /// Returns the local employees without the per-employee image lookup, so EmployeeImage
        /// stays as the store supplied it.
        /// </summary>
        public async Task<DataResponseList<Employee>> GetWinEmployeeList<T>()
        {
            var items = await _localAccess.GetAllEmployee<T>().ConfigureAwait(false);
            return new DataResponseList<Employee>(items.ToList());
        }
        /// <summary>
        /// Replaces the local employee table with the remote list. The delete runs only when the
        /// call succeeded and returned at least one employee, so an empty or failed response leaves
        /// the old local rows in place. There is no try/catch here, so a failing delete or save
        /// propagates to the caller, and a failure midway can leave the table partly filled.
        /// </summary>
        public async Task<DataResponseList<Employee>> SyncEmployee()
        {
            var _empList = await _remoteAccess.SyncEmployee().ConfigureAwait(false);

            if (_empList.Success)
            {
                if (_empList.Count > 0)
                {
                    await _localAccess.DeleteEmployee();
                    foreach (var item in _empList)
                    {
                        await _localAccess.SaveEmployee(item);
                    }
                }
            }

            return _empList;
        }
        /// <summary>
        /// Same replace pattern for reason codes, but a failure while deleting or saving is posted
        /// and swallowed. The remote list is still returned, so the caller sees Success even if the
        /// local copy was not fully written.
        /// </summary>
        public async Task<DataResponseList<Reason>> SyncReasonCode()
        {
            var _reasonList = await _remoteAccess.SyncReasonCode().ConfigureAwait(false);
            if (_reasonList.Success)
            {
                if (_reasonList.Count > 0)
                {
                    try
                    {
                        await _localAccess.DeleteReason();

                        foreach (var item in _reasonList)
                        {
                            await _localAccess.SaveReason(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.PostError(ex);
                    }
                }
            }
            return _reasonList;
        }
        /// <summary>
        /// Downloads all employee images and stores each record locally. Each non-empty image is
        /// also written as a file under the local image folder, which is created before the remote
        /// call. A failed remote response is returned unchanged. If the local delete reports false,
        /// the method returns null rather than a response, so callers must check for null.
        /// </summary>
        public async Task<DataResponseList<EmployeeImage>> GetEmployeeImages()
        {
            var lResult = new DataResponseList<EmployeeImage>();
            string LocalPath = null;
            LocalPath = await Helper.LocalMedia.CreateFolder(GeneralString.LocalAppempImagePath);
            var _images = await _remoteAccess.GetEmployeeImages().ConfigureAwait(false);
            if (_images.Success)
            {
                lResult = _images;
                if (_images.Count > 0)
                {
                    if (await _localAccess.DeleteEmployeeImages())
                    {
                        foreach (var item in _images)
                        {
                            // Records with an empty EmpImage still reach SaveEmployeeImages below;
                            // they just get no file.
                            if (!String.IsNullOrEmpty(item.EmpImage))
                            {
                                // The file name is the folder path from
                                // FileStore().ConstructFolderPath followed by ImageId and ".DAT";
                                // for example, an ImageId of 42 gives 42.DAT in that folder.
                                await Helper.LocalMedia.SaveMediaFileNameWithBitmapScale(FileStore().ConstructFolderPath(LocalPath) + item.ImageId + ".DAT", item.EmpImage);
                            }
                            await _localAccess.SaveEmployeeImages(item);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                lResult = _images;
            }
            return lResult;
        }
        /// <summary>
        /// Single-employee variant of GetEmployeeImages. Only the image rows for EmpSeq are deleted
        /// before the fetched ones are saved, so other employees' images stay untouched. The same
        /// null return applies when that delete reports false.
        /// </summary>
        public async Task<DataResponseList<EmployeeImage>> GetSingleEmployeeImage(int EmpSeq)
        {
            var lResult = new DataResponseList<EmployeeImage>();
            string LocalPath = null;
            LocalPath = await Helper.LocalMedia.CreateFolder(GeneralString.LocalAppempImagePath);
            var _images = await _remoteAccess.GetSingleEmployeeImages(EmpSeq).ConfigureAwait(false);
            if (_images.Success)
            {
                lResult = _images;
                if (_images.Count > 0)
                {
                    if (await _localAccess.DeleteEmployeeImages(EmpSeq))
                    {
                        foreach (var item in _images)
                        {
                            if (!String.IsNullOrEmpty(item.EmpImage))
                            {
                                await Helper.LocalMedia.SaveMediaFileNameWithBitmapScale(FileStore().ConstructFolderPath(LocalPath) + item.ImageId + ".DAT", item.EmpImage);
                            }
                            await _localAccess.SaveEmployeeImages(item);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                lResult = _images;
            }
            return lResult;
        }
        /// <summary>
        /// Profile lookups go straight to the remote service, and nothing is stored locally.
        /// </summary>
        public async Task<DataResponse<EmployeeProfile>> GetEmployeeProfileBySeq()
        {
            return await _remoteAccess.GetEmployeeProfileBySeq().ConfigureAwait(false);
        }
        public async Task<DataResponse<EmployeeHRProfile>> GetEmployeeHRProfileBySeq(int pEmployeeSeq)
        {
            return await _remoteAccess.GetEmployeeHRProfileBySeq(pEmployeeSeq).ConfigureAwait(false);
        }
        public async Task<DataResponse<EmployeeHRProfile>> GetEmployeeHRProfileByID(string pEmployeeID)
        {
            return await _remoteAccess.GetEmployeeHRProfileByID(pEmployeeID).ConfigureAwait(false);
        }

        /// <summary>
        /// Replaces the local global lockout record when the remote call succeeds with a non-null
        /// value; errors in the delete or save are posted and swallowed. This await has no
        /// ConfigureAwait(false), so the continuation resumes on the caller's context.
        /// </summary>
        public async Task<DataResponse<GlobalLockout>> SyncGlobalLockout()
        {
            var Global = await _remoteAccess.SyncGlobalLockout();
            if (Global.Success)
            {
                if (Global.Value != null)
                {
                    try
                    {
                        await _localAccess.DeleteGlobalLockout();
                        await _localAccess.SaveGlobalLockout(Global.Value);
                    }
                    catch (Exception ex)
                    {
                        Tools.PostError(ex);
                    }
                }
            }
            return Global;
        }
        /// <summary>
        /// Replaces the local team lockout rows with the remote employee lockout list under the
        /// same success and non-empty conditions as the other syncs. Errors are posted and
        /// swallowed, and the remote list is returned either way.
        /// </summary>
        public async Task<DataResponseList<EmployeeLockout>> SyncEmployeeLockout()
        {
            var _employeeLockoutList = await _remoteAccess.SyncEmployeeLockout();
            if (_employeeLockoutList.Success)
            {
                if (_employeeLockoutList.Count > 0)
                {
                    try
                    {
                        await _localAccess.DeleteTeamLockout();

                        foreach (var item in _employeeLockoutList)
                        {
                            await _localAccess.SaveTeamLockout(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.PostError(ex);
                    }
                }
            }
            return _employeeLockoutList;
        }

        /// <summary>
        /// Copies the local pay policy list into a fresh collection. On an error the exception is
        /// posted and swallowed, and the collection holds whatever was added before the failure,
        /// possibly nothing.
        /// </summary>
        public async Task<ObservableCollection<PayPolicy>> GetPayPolicy()
        {
            ObservableCollection<PayPolicy> lResult = new ObservableCollection<PayPolicy>();
            try
            {

                IEnumerable<PayPolicy> _paypolicyHistList = new ObservableCollection<PayPolicy>();
                _paypolicyHistList = await _localAccess.GetAllPayPolicyList();
                foreach (PayPolicy pp in _paypolicyHistList)
                {
                    lResult.Add(pp);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return lResult;
        }

        /// <summary>
        /// Reads the timesheet summary for type T from the local store and wraps it as a list
        /// response.
        /// </summary>
        public async Task<DataResponseList<TimesheetSummary>> GetTimesheetSummary<T>(PayPeriod pPayPeriod = PayPeriod.Current, string pPayCycleDescription = "", int pEmployeeSeq = 0, List<GroupValue> pGroupValueList = null, int pAccessSeq = 0)
        {
            IEnumerable<TimesheetSummary> _timesheetSummaryList = new ObservableRangeCollection<TimesheetSummary>();
            _timesheetSummaryList = await _localAccess.GetTimesheetSummary<T>();
            return new DataResponseList<TimesheetSummary>(_timesheetSummaryList.ToList());
        }
        /// <summary>
        /// Local approvals query for one employee between the given pay period start and end dates.
        /// </summary>
        public async Task<DataResponseList<T>> GetTimesheetApprovals<T>(DateTime pPayPeriodStart, DateTime pPayPeriodEnd, int pEmployeeSeq)
        {
            var _timeapprovalList = await _localAccess.GetTimesheetApprovals<T>(pPayPeriodStart, pPayPeriodEnd, pEmployeeSeq);
            return new DataResponseList<T>(_timeapprovalList.ToList());
        }
        /// <summary>
        /// Local detail read keyed by employee; the returned punches are wrapped directly into the
        /// response.
        /// </summary>
        public async Task<DataResponseList<T>> GetTimesheetDetail<T>(int pEmployeeSeq, PayPeriod pPayPeriod = PayPeriod.Current, DateTime? pLastPunchDate = null)
        {
            var punches = await _localAccess.GetTimesheetDetail<T>(pEmployeeSeq);
            return new DataResponseList<T>(punches);
        }
        public async Task<DataResponseList<T>> GetTimesheetDetailWithDateRange<T>(int iAccessSeq, int pEmployeeSeq, DateTime StartDate, DateTime EndDate)
        {
            var punches = await _localAccess.GetTimesheetDetailWithDateRange<T>(iAccessSeq, pEmployeeSeq, StartDate, EndDate);
            return new DataResponseList<T>(punches);
        }
        /// <summary>
        /// Fetches an employee's timesheet rows remotely, then for each row fetches its group
        /// values, builds PunchGroup text and saves the row locally. Rows whose group call fails or
        /// returns null are left unsaved, though they remain in the returned response. One remote
        /// group call is made per row, in sequence.
        /// </summary>
        public async Task<DataResponseList<T>> GetTimesheetDetailWithoutGroup<T>(int pEmployeeSeq, PayPeriod pPayPeriod = PayPeriod.Current)
        {
            var lResult = new DataResponseList<T>();
            TimesheetPeriod currentPeriod = Configuration.Preferences.Get(PreferenceKey.CurrentPayPeriodDatesKey, new TimesheetPeriod());
            var _timesheetDetail = await _remoteAccess.GetTimesheetDetailWithoutGroup<T>(pEmployeeSeq, pPayPeriod);

            if (_timesheetDetail.Success)
            {
                _timesheetDetail.Value = _timesheetDetail.Value;
                lResult = _timesheetDetail;

                // An empty but successful remote result skips all group lookups and is returned as
                // is.
                if (lResult.Count > 0)
                {

                    TimesheetDetailGroup _timesheetgroup = null;
                    foreach (TimesheetDetail item in _timesheetDetail.Value)
                    {
                        var lResult1 = new DataResponse<TimesheetDetailGroup>();
                        lResult1 = await _remoteAccess.GetTimesheetDetailGroup<TimesheetDetailGroup>(item.TimeSeq);
                        if (lResult1.Success)
                        {
                            if (lResult1.Value != null)
                            {
                                _timesheetgroup = lResult1.Value;

                                foreach (GroupValue gv in _timesheetgroup.GroupValues)
                                {
                                    // Each group value appends one line of trimmed GroupDesc, a
                                    // colon and space, and trimmed DisplayDesc. For example, a
                                    // group "Dept" with display "Sales" adds "Dept: Sales" plus a
                                    // newline. Text is appended to whatever PunchGroup already
                                    // holds rather than replacing it.
                                    item.PunchGroup += gv.GroupDesc.Trim() + ": " + gv.DisplayDesc.Trim() + System.Environment.NewLine;
                                }
                                await _localAccess.SaveTimesheetDetail(item);
                            }
                        }
                    }
                }
            }
            else
            {
                lResult = _timesheetDetail;
            }

            return lResult;
        }
        /// <summary>
        /// Scans the local detail rows for access 0 and employee 0 in a range built from the
        /// current UTC time and one day earlier, returning the first row whose TimeSeq matches.
        /// Items that are not TimesheetDetail are skipped; with no match, an empty DataResponse is
        /// returned.
        /// </summary>
        public async Task<DataResponse<T>> GetTimesheetDetailById<T>(int pTimeSeq)
        {
            var startTime = DateTime.UtcNow;
            var result = new DataResponse<T>();
            var detail = await _localAccess.GetTimesheetDetailWithDateRange<T>(0, 0, startTime, startTime.AddDays(-1));
            foreach (var item in detail)
            {
                if (item is TimesheetDetail tmd && tmd.TimeSeq == pTimeSeq)
                {
                    result = new DataResponse<T>(item);
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Remote group lookup for one timesheet row, the same call GetTimesheetDetailWithoutGroup
        /// makes for each row.
        /// </summary>
        public async Task<DataResponse<TimesheetDetailGroup>> GetTimesheetDetailGroup<T>(int pTimeSeq)
        {
            return await _remoteAccess.GetTimesheetDetailGroup<TimesheetDetailGroup>(pTimeSeq);
        }

        /// <summary>
        /// Comp time for one employee and timesheet row comes directly from the remote service.
        /// </summary>
        public async Task<DataResponse<CompTimeDto>> GetCompTime(int pEmpSeq, int pTimeSeq)
        {
            return await _remoteAccess.GetCompTime(pEmpSeq, pTimeSeq);
        }

        /// <summary>
        /// Expense calls pass straight through to the remote service. Dates travel as strings,
        /// empty by default, and are handed over unchanged.
        /// </summary>
        public async Task<DataResponseList<T>> GetExpenseSheet<T>(string pFromDate = "", string pToDate = "")
        {
            return await _remoteAccess.GetExpenseSheet<T>(pFromDate, pToDate);

        }
        public async Task<DataResponseList<T>> GetExpenseDetail<T>(int pExpenseSheetSeq)
        {
            return await _remoteAccess.GetExpenseDetail<T>(pExpenseSheetSeq);
        }
        public async Task<DataResponseList<T>> GetExpenseCategories<T>()
        {
            return await _remoteAccess.GetExpenseCategories<T>();
        }
        public async Task<DataResponseList<T>> GetExpenseChargeSources<T>()
        {
            return await _remoteAccess.GetExpenseChargeSources<T>();
        }
        /// <summary>
        /// Asks the remote service for the expense period covering the given string start and end
        /// dates.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetExpSummaryDateRange<T>(string ExpnStartDate, string ExpnEndDate)
        {
            return await _remoteAccess.GetExpSummaryDateRange(ExpnStartDate, ExpnEndDate);
        }
        /// <summary>
        /// Asks the remote service for the expense period that contains the given date string.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetExpPeriod<T>(string ExpnDate)
        {
            return await _remoteAccess.GetExpPeriod(ExpnDate);
        }

        /// <summary>
        /// Single pay code lookup by its number, served remotely without a local copy.
        /// </summary>
        public async Task<DataResponse<PayCode>> GetSinglePayCode(int nPayCode)
        {
            return await _remoteAccess.GetSinglePayCode(nPayCode);
        }
    }
}
