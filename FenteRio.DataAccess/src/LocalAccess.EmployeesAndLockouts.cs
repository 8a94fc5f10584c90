/*
 * Reads employees, groups, employee images, lockouts and function keys from the local SQLite store
 * through the shared _db connection. The group and lockout-list reads wrap their results in
 * DataResponseList objects and map a null result or an exception to DataBaseConnectionFailed. The
 * employee and image reads return plain collections and post then rethrow on failure.
 * GetGroupsAsync and GetEmployeesAsync also read _context, for the current profile and the display
 * settings.
 */
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.WebApiModel;
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Returns groups with the given number whose user type matches the current profile or is
        /// None. When _context.Profile is null no query runs, and the response is returned as
        /// GetDefaultResponseList built it.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetGroupsAsync(int pGroupNumber)
        {
            var dataResponse = Tools.GetDefaultResponseList<GroupValue>();

            try
            {
                GroupUserType groupUserType = GroupUserType.Staff;

                if(_context.Profile != null)
                {
                    // An Employee profile selects Employee groups. Every other profile type
                    // selects Staff.
                    if(_context.CurrentProfileType == ProfileType.Employee)
                    {
                        groupUserType = GroupUserType.Employee;
                    }
                    else
                    {
                        groupUserType = GroupUserType.Staff;
                    }

                    // Rows typed None pass the filter for both profile kinds. For example, with
                    // pGroupNumber 3 and an Employee profile, both Employee and None rows for
                    // group 3 come back.
                    var groups = await _db.Table<GroupValue>()
                                                    .Where(g => g.iGroupNumber == pGroupNumber &&
                                                                (g.iGroupUserType == (int)groupUserType ||
                                                                 g.iGroupUserType == (int)GroupUserType.None))
                                                                .ToListAsync();                                       
                    // An empty result is still a success, giving an empty collection with Perfect.
                    // Only a null list is reported as a connection failure.
                    if (groups != null)
                    {
                        dataResponse.DataList = new ObservableCollection<GroupValue>(groups);
                        Tools.SetDataResponseList(ref dataResponse, ErrorCodes.Perfect, Interfaces.LocalAccess_GetGroup);
                    }
                    else
                    {
                        Tools.SetDataResponseList(ref dataResponse, ErrorCodes.DataBaseConnectionFailed, Interfaces.LocalAccess_DataBaseConnectionFailed);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is reported with the same code as a null result and is also posted.
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.DataBaseConnectionFailed, Interfaces.LocalAccess_DataBaseConnectionFailed);
                Tools.PostError(ex);
            }

            return dataResponse;
        }

        /// <summary>
        /// Returns null when no employee has this cID. Query errors are posted and then rethrown to
        /// the caller.
        /// </summary>
        public async Task<Employee> GetEmployeeAsync(string EmployeeID)
        {
            Employee employee = null;
            try
            {
                var employees = await _db.Table<Employee>().Where(t => t.cID == EmployeeID).ToListAsync();

                if (employees != null && employees.Count > 0)
                {
                    // Rows come back in no set order, so with duplicate IDs the row returned is
                    // not fixed.
                    employee = employees[0];
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
            return employee;
        }

        /// <summary>
        /// EmployeeID is compared with iEmployeeSeq, and -1 means every image. The whole table is
        /// loaded and filtered in memory.
        /// </summary>
        public async Task<ObservableCollection<EmployeeImage>> GetEmployeeImageListAsync(int EmployeeID)
        {
            ObservableCollection<EmployeeImage> Images = null;
            try
            {
                var table = await _db.Table<EmployeeImage>().OrderBy(e => e.iEmployeeSeq).ToListAsync();
                if (table != null)
                {
                    // The result keeps the iEmployeeSeq ordering of the query, so the -1 case
                    // groups images by employee.
                    if (EmployeeID != -1)
                    {
                        table = table.Where(p => p.iEmployeeSeq == EmployeeID).ToList();
                        Images = new ObservableCollection<EmployeeImage>(table);
                    }
                    else
                    {
                        table = table.ToList();
                        Images = new ObservableCollection<EmployeeImage>(table);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
            // Null only when the query itself returned null.
            return Images;
        }

        /// <summary>
        /// Builds a display text for every loaded employee from the display and language settings,
        /// then filters and sorts. The loaded Employee objects themselves are changed.
        /// </summary>
        public async Task<ObservableCollection<Employee>> GetEmployeesAsync(EmployeeKeyType pKeyType)
        {
            ObservableCollection<Employee> Employees = null;
            try
            {
                var table = await _db.Table<Employee>().OrderBy(e => e.cID).ToListAsync();
                if (table != null)
                {
                    foreach(Employee employee in table)
                    {
                        // Barcode keys show the card number in place of the cID. Any other key
                        // type uses the cID.
                        if(pKeyType == EmployeeKeyType.Barcode)
                        {
                            employee.cEmployeeDisplayText = Tools.GetEmployeeDisplayString(employee.nCardNumber.ToString(),
                                                                                           employee.cFirstName,
                                                                                           employee.cLastName,
                                                                                           _context.Settings.nEmployeeDisplayEnum,
                                                                                           _context.Settings.cLanguage);
                        }
                        else
                        {
                            employee.cEmployeeDisplayText = Tools.GetEmployeeDisplayString(employee.cID,
                                                                                           employee.cFirstName,
                                                                                           employee.cLastName,
                                                                                           _context.Settings.nEmployeeDisplayEnum,
                                                                                           _context.Settings.cLanguage);
                        }
                    }
                    // In barcode mode, employees without a positive card number are dropped. For
                    // example, an employee with nCardNumber 0 still gets display text but is left
                    // out of the result.
                    if(pKeyType == EmployeeKeyType.Barcode)
                    {
                        table = table.Where(e => e.nCardNumber > 0).ToList();
                    }

                    // This sort replaces the cID ordering from the query, so the list appears in
                    // display-text order.
                    table = table.OrderBy(e => e.cEmployeeDisplayText).ToList();
                    Employees = new ObservableCollection<Employee>(table);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
            return Employees;
        }

        /// <summary>
        /// Loads every lockout row with no filter. Errors map to the same codes as in
        /// GetGroupsAsync and are not rethrown.
        /// </summary>
        public async Task<DataResponseList<EmployeeLockout>> GetLockoutListAsync()
        {
            var dataResponse = Tools.GetDefaultResponseList<EmployeeLockout>();
            try
            {
                var table = await _db.Table<EmployeeLockout>().ToListAsync();

                if (table != null)
                {
                    dataResponse.DataList = new ObservableCollection<EmployeeLockout>(table);
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.Perfect, Interfaces.LocalAccess_DataBaseEmployeeLockoutSelect);
                }
                else
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.DataBaseConnectionFailed, Interfaces.LocalAccess_DataBaseConnectionFailed);
                }

            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.DataBaseConnectionFailed, Interfaces.LocalAccess_DataBaseConnectionFailed);
                Tools.PostError(ex);
            }
            return dataResponse;
        }

        /// <summary>
        /// The result always has at least one entry. An empty table and a failed read both fall
        /// through to the default key.
        /// </summary>
        public async Task<ObservableCollection<FunctionKey>> GetMobileConfigurationAsync()
        {
            var data = new ObservableCollection<FunctionKey>();

            try
            {
                var functionKeys = await _db.Table<FenteRio.Data.Models.FunctionKeyModel.FunctionKey>().ToListAsync();

                // If the read throws, data keeps the empty collection from above, so the fallback
                // below still applies.
                data = new ObservableCollection<FunctionKey>(functionKeys);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            if (data.Count == 0)
            {
                // The default key is added only when nothing was loaded. It is not merged with
                // stored keys.
                data.Add(DefaultFunctionKey());
            }
            return data;
        }

        /// <summary>
        /// Unlike the other reads, there is no try/catch here, so database exceptions reach the
        /// caller.
        /// </summary>
        public async Task<DataResponse<GlobalLockout>> GetTransactionLockoutsAsync()
        {
            var globalData = new DataResponse<GlobalLockout>();
            // Reads only the first row. An empty table yields null, which is passed on to
            // SetDataResponse.
            var globalLockout = await _db.Table<GlobalLockout>().FirstOrDefaultAsync();

            Tools.SetDataResponse(globalData, globalLockout, Interfaces.LocalAccess_SqliteTransactionLockouts, false);
            return globalData;
        }
    }
}
