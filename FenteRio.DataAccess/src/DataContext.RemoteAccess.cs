/*
 * Declares small helper types for the data context, plus LocalAccess methods that read and write
 * tables on the SQLite connection _db. Tables are refreshed in pairs: a Delete method clears the
 * table and a Save method inserts one row per call. GetAllRows reads the table of a type known
 * only at run time through its mapping. The timesheet readers build on it and filter the rows in
 * memory. Most readers call CreateTableAsync first, so on a new database they return an empty
 * result instead of failing on a missing table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using Employee = FenteRio.Data.Models.EmployeeModel.Employee;
using EmployeeImage = FenteRio.Data.Models.EmployeeModel.EmployeeImage;
using EmployeeLockout = FenteRio.Data.Models.LockoutModel.EmployeeLockout;
using GlobalLockout = FenteRio.Data.Models.LockoutModel.GlobalLockout;
using PayPolicy = FenteRio.Data.Models.PayPolicyModel.PayPolicy;
using Reason = FenteRio.Data.Models.ReasonModel.Reason;
using TimesheetDetail = FenteRio.Data.Models.TimesheetModel.TimesheetDetail;
using TimesheetSummary = FenteRio.Data.Models.TimesheetModel.TimesheetSummary;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// An ObservableCollection that can take many items at once.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        /// <summary>
        /// This constructor is the only way to add many items at once; it passes them to the
        /// ObservableCollection base.
        /// </summary>
        public ObservableRangeCollection(IEnumerable<T> pItems) : base(pItems)
        {
        }
    }

    /// <summary>
    /// The pay period dates kept in the preferences.
    /// </summary>
    public class TimesheetPeriod
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public partial class DataContext
    {
        /// <summary>
        /// The server access, as the pieces that call it the remote access name it.
        /// </summary>
        private ServerAccess _remoteAccess
        {
            // Returns the same ServerAccess instance, so both names share one connection state.
            get { return _serverAccess; }
        }

        /// <summary>
        /// Folder names of the files the app keeps.
        /// </summary>
        private static class GeneralString
        {
            public const string LocalAppempImagePath = "EmployeeImages";
        }

        /// <summary>
        /// Files of the app on the device, under the clock's storage folder.
        /// </summary>
        private static class Helper
        {
            public static class LocalMedia
            {
                /// <summary>
                /// Creates the folder under the storage folder and returns its path.
                /// </summary>
                public static Task<string> CreateFolder(string pFolderName)
                {
                    // CreateDirectory does nothing when the folder already exists, so repeated
                    // calls return the same path.
                    string cPath = Path.Combine(Tools.StoragePath, pFolderName);
                    Directory.CreateDirectory(cPath);
                    // The work is synchronous and is wrapped in an already completed task.
                    return Task.FromResult(cPath);
                }

                /// <summary>
                /// Writes a Base64 image to the file.
                /// </summary>
                public static async Task SaveMediaFileNameWithBitmapScale(string pFileName, string pBase64Image)
                {
                    // pFileName is the full file path; an existing file is overwritten. Text that
                    // is not valid Base64 throws FormatException before anything is written.
                    await File.WriteAllBytesAsync(pFileName, Convert.FromBase64String(pBase64Image));
                }
            }
        }

        private static FileStorePath FileStore()
        {
            return new FileStorePath();
        }

        private class FileStorePath
        {
            /// <summary>
            /// The folder path ending with a separator.
            /// </summary>
            public string ConstructFolderPath(string pFolder)
            {
                // Only the platform separator is checked, so "a/b" becomes "a/b/" on a system that
                // uses '/', while "a/b/" is returned unchanged.
                return pFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? pFolder : pFolder + Path.DirectorySeparatorChar;
            }
        }

        private static class PreferenceKey
        {
            public const string CurrentPayPeriodDatesKey = "CurrentPayPeriodDates";
        }
    }

    internal partial class LocalAccess
    {
        /// <summary>
        /// Every row of T's table, for types only known at run time.
        /// </summary>
        private async Task<List<T>> GetAllRows<T>(string pWhere = "", params object[] pArgs)
        {
            // The mapping supplies the table name and tells QueryAsync which type to build each
            // row as, so the Cast to T below succeeds.
            TableMapping map = await _db.GetMappingAsync(typeof(T));
            await _db.CreateTableAsync(typeof(T));
            // pWhere is appended directly after the quoted table name, so it must start with a
            // space, such as " where x = ?", with pArgs bound to the ? marks.
            List<object> rows = await _db.QueryAsync(map, "select * from \"" + map.TableName + "\"" + pWhere, pArgs);
            return rows.Cast<T>().ToList();
        }

        public async Task<List<Employee>> GetAllEmployee<T>()
        {
            await _db.CreateTableAsync<Employee>();
            return await _db.Table<Employee>().ToListAsync();
        }

        public async Task<EmployeeImage> GetEmployeeImageById(int pEmpSeq)
        {
            await _db.CreateTableAsync<EmployeeImage>();
            // Returns null when the employee has no stored image.
            return await _db.Table<EmployeeImage>().Where(i => i.iEmployeeSeq == pEmpSeq).FirstOrDefaultAsync();
        }

        public async Task DeleteEmployee()
        {
            await _db.DeleteAllAsync<Employee>();
        }

        public async Task SaveEmployee(Employee pEmployee)
        {
            await _db.InsertAsync(pEmployee);
        }

        public async Task DeleteReason()
        {
            await _db.DeleteAllAsync<Reason>();
        }

        public async Task SaveReason(Reason pReason)
        {
            await _db.InsertAsync(pReason);
        }

        /// <summary>
        /// Deletes the stored images, of one employee when pEmpSeq is given; false when the
        /// delete failed.
        /// </summary>
        public async Task<bool> DeleteEmployeeImages(int? pEmpSeq = null)
        {
            try
            {
                await _db.CreateTableAsync<EmployeeImage>();
                // A null pEmpSeq clears the images of every employee.
                if (pEmpSeq.HasValue)
                    await _db.Table<EmployeeImage>().DeleteAsync(i => i.iEmployeeSeq == pEmpSeq.Value);
                else
                    await _db.DeleteAllAsync<EmployeeImage>();
                return true;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return false;
            }
        }

        public async Task SaveEmployeeImages(EmployeeImage pImage)
        {
            await _db.InsertAsync(pImage);
        }

        public async Task DeleteGlobalLockout()
        {
            await _db.DeleteAllAsync<GlobalLockout>();
        }

        public async Task SaveGlobalLockout(GlobalLockout pGlobalLockout)
        {
            await _db.InsertAsync(pGlobalLockout);
        }

        public async Task DeleteTeamLockout()
        {
            await _db.DeleteAllAsync<EmployeeLockout>();
        }

        public async Task SaveTeamLockout(EmployeeLockout pEmployeeLockout)
        {
            await _db.InsertAsync(pEmployeeLockout);
        }

        public async Task<List<PayPolicy>> GetAllPayPolicyList()
        {
            await _db.CreateTableAsync<PayPolicy>();
            return await _db.Table<PayPolicy>().ToListAsync();
        }

        public async Task<List<TimesheetSummary>> GetTimesheetSummary<T>()
        {
            // The type parameter is not used; rows are always read from the TimesheetSummary
            // table.
            return await GetAllRows<TimesheetSummary>();
        }

        public async Task<List<T>> GetTimesheetApprovals<T>(DateTime pPayPeriodStart, DateTime pPayPeriodEnd, int pEmployeeSeq)
        {
            return await GetAllRows<T>();
        }

        public async Task<List<T>> GetTimesheetDetail<T>(int pEmployeeSeq)
        {
            // Rows of any other type pass through unfiltered; TimesheetDetail rows are kept only
            // for that employee.
            return (await GetAllRows<T>()).Where(d => !(d is TimesheetDetail) || (d as TimesheetDetail).iEmployeeSeq == pEmployeeSeq).ToList();
        }

        public async Task<List<T>> GetTimesheetDetailWithDateRange<T>(int iAccessSeq, int pEmployeeSeq, DateTime StartDate, DateTime EndDate)
        {
            // A pEmployeeSeq of 0 keeps every TimesheetDetail row.
            return (await GetAllRows<T>()).Where(d => !(d is TimesheetDetail) || (pEmployeeSeq == 0 || (d as TimesheetDetail).iEmployeeSeq == pEmployeeSeq)).ToList();
        }

        public async Task SaveTimesheetDetail(TimesheetDetail pDetail)
        {
            // The table must exist before the raw delete statement below, or that statement would
            // fail on a new database.
            await _db.CreateTableAsync<TimesheetDetail>();
            // The row has no primary key: the one kept of the same punch (TimeSeq) is replaced.
            await _db.ExecuteAsync("delete from \"" + (await _db.GetMappingAsync(typeof(TimesheetDetail))).TableName + "\" where TimeSeq = ?", pDetail.TimeSeq);
            // The delete above has already removed the matching row, so this call in effect adds
            // the new row.
            await _db.InsertOrReplaceAsync(pDetail);
        }
    }
}
