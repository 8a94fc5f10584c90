/*
 * Replaces local SQLite tables wholesale with data supplied by the caller, reads back function
 * keys, reason codes, employee images and the system setting, and builds default clock-profile and
 * function-key objects. Every refresh runs the same drop, create, insert sequence on the shared
 * _db connection, so a refresh leaves the table holding exactly the rows passed in. Refresh and
 * delete methods hand any exception to Tools.PostError and complete normally. Read methods instead
 * return null on any exception without posting it, so a null result can mean a failure as well as
 * missing data. The two default builders touch no database and only fill new objects in memory.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using Xamarin.Essentials;

using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.Base.SystemSettingModel;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.ScheduleModel;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Shared async connection used by every method below. Each method dereferences it, so it
        /// must be open before any call; if it is null, every call ends in its catch block.
        /// </summary>
        SQLiteAsyncConnection _db;

        public class table_info_record
        {
            public int cid { get; set; }
            public string name { get; set; }
            public string type { get; set; }
            public int notnull { get; set; }
            public string dflt_value { get; set; }
            public int pk { get; set; }
        }
        /// <summary>
        /// One-column row shape: any query returning a column called name can be mapped into it.
        /// </summary>
        public sealed class LocalDBTable
        {
            public string name { get; set; }
        }

        /// <summary>
        /// Rule shared by every list refresh below: a null argument leaves the existing table and
        /// its rows untouched. An empty list still drops and recreates the table, so the table ends
        /// up empty.
        /// </summary>
        public async Task RefreshPublicMessages(ObservableCollection<PublicMessage> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    // The drop must come before the create. CreateTableAsync on an existing table
                    // only adds missing columns and keeps the old rows, so without the drop stale
                    // rows would sit beside the new ones.
                    await this._db.DropTableAsync<PublicMessage>();
                    await this._db.CreateTableAsync<PublicMessage>();
                    // The true argument runs all inserts in one transaction, so one failing row
                    // rolls back every insert. The drop and create run outside that transaction,
                    // so a failure leaves the freshly created table empty. For example, with three
                    // messages where the second breaks a constraint, zero rows remain.
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so a caller awaiting this task sees it complete
                // successfully even when the refresh failed.
                Tools.PostError(ex);
            }
        }
        public async Task RefreshEmployeeImages(ObservableCollection<EmployeeImage> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<EmployeeImage>();
                    await this._db.CreateTableAsync<EmployeeImage>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// Single-object variant of the same flow: afterwards the table holds exactly one row,
        /// pData, or is left untouched when pData is null.
        /// </summary>
        public async Task RefreshGlobalLockout(GlobalLockout pData)
        {
            try
            {
                if (pData != null)
                {
                    await this._db.DropTableAsync<GlobalLockout>();
                    await this._db.CreateTableAsync<GlobalLockout>();
                    // A single InsertAsync runs without the transaction flag. If it fails, the
                    // table stays empty after the drop and create.
                    await this._db.InsertAsync(pData);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public async Task RefreshEmployeeLockout(ObservableCollection<EmployeeLockout> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<EmployeeLockout>();
                    await this._db.CreateTableAsync<EmployeeLockout>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public async Task RefreshLockoutSchedules(ObservableCollection<LockoutSchedule> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<LockoutSchedule>();
                    await this._db.CreateTableAsync<LockoutSchedule>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// Takes no input and has no null check, so every call clears LockoutSchedule and leaves it
        /// empty, with a schema built from the current model.
        /// </summary>
        public async Task DeleteLockoutSchedulesInLocal()
        {
            try
            {
                await this._db.DropTableAsync<LockoutSchedule>();
                await this._db.CreateTableAsync<LockoutSchedule>();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public async Task RefreshGroups(ObservableCollection<Group> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<Group>();
                    await this._db.CreateTableAsync<Group>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public async Task RefreshGroupLinkages(ObservableCollection<GroupLinkage> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<GroupLinkage>();
                    await this._db.CreateTableAsync<GroupLinkage>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public async Task RefreshGroupAccesses(ObservableCollection<GroupAccess> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<GroupAccess>();
                    await this._db.CreateTableAsync<GroupAccess>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        public async Task RefreshGroupEmployee(ObservableCollection<GroupEmployee> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<GroupEmployee>();
                    await this._db.CreateTableAsync<GroupEmployee>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// The Access table is reset only when User or Employee is present; if both are null, the
        /// existing rows survive. If only one is present, the table is cleared and only that object
        /// is written.
        /// </summary>
        public async Task RefreshAccess(MobileAccess pData)
        {
            try
            {
                if (pData != null)
                {
                    if (pData.User != null || pData.Employee != null)
                    {
                        await this._db.DropTableAsync<FenteRio.Data.Models.AccessModel.Access>();
                        await this._db.CreateTableAsync<FenteRio.Data.Models.AccessModel.Access>();
                    }

                    if (pData.User != null)
                    {
                        // sqlite-net picks the target table from the runtime type of the object
                        // passed, so each insert goes to the table mapped to that object's own
                        // type.
                        await this._db.InsertAsync(pData.User);
                    }

                    if (pData.Employee != null)
                    {
                        await this._db.InsertAsync(pData.Employee);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// Same flow as RefreshAccess, applied to the Profile table with the User and Employee
        /// parts of pData.
        /// </summary>
        public async Task RefreshProfile(MobileProfile pData)
        {
            try
            {
                if (pData != null)
                {
                    if (pData.User != null || pData.Employee != null)
                    {
                        await this._db.DropTableAsync<FenteRio.Data.Models.ProfileModel.Profile>();
                        await this._db.CreateTableAsync<FenteRio.Data.Models.ProfileModel.Profile>();
                    }

                    if (pData.User != null)
                    {
                        await this._db.InsertAsync(pData.User);
                    }

                    if (pData.Employee != null)
                    {
                        await this._db.InsertAsync(pData.Employee);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        /// <summary>
        /// Returns every FunctionKey row that was read; an empty table gives an empty collection.
        /// On an exception it returns null and posts nothing, unlike the refresh methods.
        /// </summary>
        public async Task<ObservableCollection<FunctionKey>> GetFunctionKey()
        {
            try
            {
                var tResult = await this._db.Table<FunctionKey>().ToListAsync();
                if (tResult != null)
                {
                    return new ObservableCollection<FunctionKey>(tResult);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Same read pattern as GetFunctionKey, applied to the Reason table.
        /// </summary>
        public async Task<ObservableCollection<Reason>> GetReasonCode()
        {
            try
            {
                var tResult = await this._db.Table<Reason>().ToListAsync();
                if (tResult != null)
                {
                    return new ObservableCollection<Reason>(tResult);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Same null and empty rules as the other list refreshes. An empty list leaves no pay
        /// policies stored locally.
        /// </summary>
        public async Task RefreshPayPolicies(ObservableCollection<PayPolicy> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await this._db.DropTableAsync<PayPolicy>();
                    await this._db.CreateTableAsync<PayPolicy>();
                    await this._db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        /// <summary>
        /// sqlite-net turns the lambda into a SQL WHERE on iEmployeeSeq. An ID with no matching
        /// images gives an empty collection, not null; null comes only from a caught exception.
        /// </summary>
        public async Task<ObservableCollection<EmployeeImage>> GetEmployeeImage(int EmployeeID)
        {
            try
            {
                var fResult = await this._db.Table<EmployeeImage>().Where(tResult => tResult.iEmployeeSeq == EmployeeID).ToListAsync();
                if (fResult != null)
                {
                    return new ObservableCollection<EmployeeImage>(fResult);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public async Task<SystemSetting> GetSystemSetting()
        {
            try
            {
                // FirstOrDefaultAsync yields null when the table has no rows. Together with the
                // catch below, a null result means either no setting row or a failed read. Only
                // the first row is used if several exist.
                var tResult = await this._db.Table<SystemSetting>().FirstOrDefaultAsync();

                return tResult;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a ClockProfile filled with fixed starting values and returns it without saving
        /// it. Callers that need it stored must insert it themselves.
        /// </summary>
        public ClockProfile DefaultClockProfile()
        {
            var tResult = new ClockProfile();
            try
            {
                tResult.cAdminPassword = "9999";
                tResult.cAuthenticationID = "0";
                tResult.cClientID = "";
                tResult.cClockDescription = "";
                tResult.cClockPrompt = "Welcome";
                tResult.cDeviceDescription = "NT55MXXX";
                tResult.cDeviceID = "";
                tResult.cDeviceType = "1";
                tResult.cIPAddress = "0.0.0.0";
                tResult.cModel = "2001";
                tResult.cPassword = "<PASSWORD>";
                tResult.cScheduleLockoutMessage = "Locked out";
                tResult.cUserName = "admin";
                tResult.iCardSize = 6;
                tResult.iClockID = 0;
                tResult.iDateFormat = 0;
                tResult.iDeviceSetupSeq = 0;
                tResult.iEmpIDSize = 1;
                tResult.iEmployeeKeyType = 3;
                tResult.iHourFormat = 0;
                tResult.iKeyPressTimeout = 15;
                tResult.iLanguage = 1;
                tResult.iLastOutPunchSyncInterval = 0;
                tResult.iMaxPunchCountForPush = 25;
                tResult.iMessageDisplayTimeout = 15;
                tResult.iPunchElapsedTimeout = 15;
                tResult.iPushTimeInterval = 25;
                tResult.iScheduleTimeInterval = 0;
                tResult.iSeq = 0;
                tResult.iSiteID = 0;
                tResult.iSyncTimeInterval = 86400;
                tResult.lAtestTimesheet = false;
                tResult.lBreakMealPrimiumWaive = false;
                tResult.lDaylighSavingPast = false;
                tResult.lDaylightSave = false;
                tResult.lEmployeeMultClockLockout = false;
                tResult.lEmployeePunchLockout = false;
                tResult.lEmployeeScheduleLockout = false;
                tResult.lLockout = false;
                tResult.lPrivateMessage = false;
                tResult.lPushType = true;
                tResult.lScheduleDataSync = false;
                tResult.lSyncType = true;
                tResult.lValidGroups = false;
                tResult.nKeepMaxUploadedPunchCount = 50000;
                // The expiry is taken from the local clock at call time, so a call at 09:00
                // returns 09:00 the next day. Two calls therefore never yield identical profiles.
                tResult.tAuthenticationExprired = DateTime.Now.AddDays(1);
            }
            catch (Exception ex)
            {
                // If a setter throws, the error is posted and the partly filled object is still
                // returned below, with the fields after the failing one left at their type
                // defaults.
                Tools.PostError(ex);
            }

            return tResult;
        }
        /// <summary>
        /// Builds one FunctionKey with fixed values, the same way as DefaultClockProfile, and does
        /// not save it.
        /// </summary>
        public FunctionKey DefaultFunctionKey()
        {
            var tResult = new FunctionKey();
            try
            {
                tResult.cDescription = "Punch";
                tResult.cGroupNumbers = "0";
                tResult.cImage = "";
                tResult.cOrder = "1";
                tResult.iAccessSeq = 0;
                tResult.iFunctionKeySeq = 0;
                tResult.iFunctionKeyTemplateID = 0;
                tResult.nCode = 51;
                tResult.nEmployeeKeyType = 0;
                tResult.nPayCode = 0;
                tResult.nTemplateType = 0;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            // Returned even after a caught exception, so callers always get a non-null object,
            // possibly only partly filled.
            return tResult;
        }
    }
}
