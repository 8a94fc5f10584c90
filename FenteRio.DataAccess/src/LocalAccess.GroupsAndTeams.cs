/*
 * Reads and writes a local SQLite store (the async connection `_db`) for employees, lockouts, pay
 * policies, messages, groups and group values, lockout schedules, and teams with their member
 * links. Most methods read a table, either whole or filtered, and wrap the rows in an
 * ObservableCollection or in a DataResponse with ErrorCodes.Success; on failure most post the
 * error through Tools.PostError and rethrow it. Which employee and team-member rows come back
 * depends on whether `_context.ClockAuth` or `_context.Auth` holds a token, and on
 * `_context.ServicePath`. Group values are refreshed either by rebuilding the table from
 * `_context.GetGroupValuesSync` or by a mark-and-sweep merge of one group. Team membership lives
 * in TeamEmployeeRelation rows keyed by iEmployeeSeq or, when that is 0, by
 * iAdditionalEmployeeSeq.
 */
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.WebApiModel;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;


namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Turns the stored admin password into plain text, which is handed back through the
        /// `adminpassword` ref argument. It also brings the profile's stored form up to keystore
        /// encryption when the data came from an older version. Only the in-memory
        /// `clockProfile.cAdminPassword` property is set here; this method writes no table.
        /// </summary>
        private void RetrieveAdminPasswordFromTable(string previousVersionNo, ref string adminpassword, ref ClockProfile clockProfile)
        {
            // Values from versions before 22.10 are read with Tools.RunDecryptAes256Gcm and then
            // re-encrypted through the keystore event. From 22.10 on, the value is already
            // keystore-encrypted and Base64 text, so it is decoded and decrypted only.
            if (!Tools.IsVersionEqualOrNewer(previousVersionNo, 22, 10))
            {
                // When decryption throws, the error is posted, a note is logged, and
                // `adminpassword` keeps the value that was passed in.
                try { adminpassword = Tools.RunDecryptAes256Gcm(adminpassword); }
                catch (Exception error) { Tools.PostError(error); Tools.SaveText("Old decryption fail. Change decryption type for clockProfile admin password authentication."); }
                // An empty password leaves the profile's stored value unchanged. Otherwise the
                // keystore event's encrypted bytes are stored as Base64, which is the form the
                // 22.10+ branch expects to decode.
                if (!string.IsNullOrEmpty(adminpassword)) clockProfile.cAdminPassword = Convert.ToBase64String(_context.OnKeystoreEncryptionEvent(adminpassword, EventArgs.Empty));
                Tools.SaveText("Encrypted admin password: ######### saved into table clockProfile  under the function EncryptAndSaveSensitiveData");
            }
            else if (Tools.IsVersionEqualOrNewer(previousVersionNo, 22, 10)) adminpassword = _context.OnKeystoreDecryptionEvent(Convert.FromBase64String(adminpassword), EventArgs.Empty);
        }
        /// <summary>
        /// The description text of `pKeyType` is spliced into the WHERE clause as a raw SQL
        /// condition inside parentheses. When both tokens are held, the clock-user check comes
        /// first and wins.
        /// </summary>
        public async Task<ObservableCollection<Employee>> GetEmployeeListFromLocal(EmployeeKeyType pKeyType = EmployeeKeyType.And)
        {
            ObservableCollection<Employee> employees = new ObservableCollection<Employee>();
            try
            {
                var query = "select * from Employee";
                // Tablet clocks need a clock-user token and are filtered by team membership; the
                // phone needs the signed-in user's token and reads every employee the sign-in
                // downloaded (GetEmployeesSync keeps them whole in Employee). On the
                // admin scanner path an admin token is needed instead, and rows are filtered
                // by this clock device. Without the matching token the tablet path returns an
                // empty list, while the scanner path throws.
                if (_context.ServicePath != LocalDataConstant.AdminScannerServicePath)
                {
                    // As GetAllEmployee does, the table is made first: the sign-in's download
                    // may not have kept it yet.
                    await _db.CreateTableAsync<Employee>();
                    // The team filter is skipped when CommonConstant.TeamMemberSequence is '-1'.
                    // Otherwise the row's iTeamMemberSequence is wrapped as a space, the value and
                    // a trailing comma, and matched with LIKE against that constant. For example,
                    // a stored "3,7" is tested as " 3,7,".
                    if (_context.ClockAuth.uAuthToken.HasValue)
                        employees = new ObservableCollection<Employee>(await _db.QueryAsync<Employee>(query + $" Where iUpdate = 1 and ({pKeyType.GetDescription()})" + " And ('" + CommonConstant.TeamMemberSequence + "'='-1' OR (' '||iTeamMemberSequence||',' LIKE '" + CommonConstant.TeamMemberSequence + "'))"));
                    else if (_context.Auth.uAuthToken.HasValue)
                        employees = new ObservableCollection<Employee>(await _db.QueryAsync<Employee>(query));
                    // Display text is set on whatever this branch produced, including an empty
                    // list.
                    SetEmployeeDisplayText(employees, pKeyType);
                }
                else
                {
                    // On the scanner path no display text is set; rows come back as stored,
                    // filtered by iUpdate, key type and iClockDeviceID.
                    if (_context.Auth.uAuthToken.HasValue)
                    {
                        if (!string.IsNullOrEmpty(CommonConstant.ClockDeviceID.ToString()))
                        {
                            employees = new ObservableCollection<Employee>(await _db.QueryAsync<Employee>(query + $" Where iUpdate = 1 And ({pKeyType.GetDescription()})" + $" And (iClockDeviceID = {CommonConstant.ClockDeviceID})"));
                            return employees;
                        }
                        else { Tools.SaveText("EMPLOYEE DATA LOAD FAIL:'Clock Device ID' IS EMPTY!"); throw new Exception("EMPLOYEE DATA LOAD FAIL:'Clock Device ID' IS EMPTY!"); }
                    }
                    else { throw new Exception ("Please login admin to access employee data."); }
                }
                return employees;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// The text a list shows for each employee: the badge number (card key type) or the
        /// employee ID, with the name as the display setting orders it.
        /// </summary>
        private ObservableCollection<T> SetEmployeeDisplayText<T>(ObservableCollection<T> pEmployees, EmployeeKeyType pKeyType) where T : Employee
        {
            // Each element is changed in place and the same collection instance is returned, so a
            // call can wrap a query result and return it in one expression.
            foreach (T employee in pEmployees)
                employee.cEmployeeDisplayText = Tools.GetEmployeeDisplayString(pKeyType == EmployeeKeyType.CARD_NUMBER ? employee.nCardNumber.ToString() : employee.cID,
                    employee.cFirstName, employee.cLastName, _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
            return pEmployees;
        }
        public async Task<DataResponse<GlobalLockout>> GetGlobalLockout()
        {
            try
            {
                // One GlobalLockout row is expected, and every EmployeeLockout row is attached to
                // it as its employee group list; with none kept, Data is null.
                var globalLockout = await _db.Table<GlobalLockout>().FirstOrDefaultAsync();
                var employeeLockout = await _db.Table<EmployeeLockout>().ToListAsync();
                if (globalLockout != null)
                    globalLockout.LockEmployeeGroup = employeeLockout;
                // Success is reported even when no GlobalLockout row exists, so callers must test
                // Data for null. EmployeeLockout rows are read in that case too but are not
                // returned.
                return new DataResponse<GlobalLockout> { Data = globalLockout, _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns every EmployeeLockout row unfiltered. An empty table gives an empty list with
        /// Success.
        /// </summary>
        public async Task<DataResponseList<EmployeeLockout>> GetEmployeeLockout()
        {
            try
            {
                var employeeLockout = await _db.Table<EmployeeLockout>().ToListAsync();
                return new DataResponseList<EmployeeLockout> { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.LockoutModel.EmployeeLockout>(employeeLockout), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns every PayPolicy row unfiltered. An empty table gives an empty list with Success.
        /// </summary>
        public async Task<DataResponseList<PayPolicy>> GetPayPolicies()
        {
            try
            {
                var payPolicies = await _db.Table<PayPolicy>().ToListAsync();
                return new DataResponseList<PayPolicy> { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.PayPolicyModel.PayPolicy>(payPolicies), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Unlike the other writers here, this one does not rethrow. It returns 1 after a
        /// successful insert, and 0 after any exception once the error is posted.
        /// </summary>
        public async Task<int> InsertMessageInLocal(Message pMessage)
        {
            try
            {
                await _db.InsertAsync(pMessage);
                return 1;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return 0;
            }
        }
        /// <summary>
        /// T only chooses the table to read. Any T other than PrivateMessage or PublicMessage gives
        /// an empty list with Success. `pUserType` is matched against the sender type in both
        /// branches.
        /// </summary>
        public async Task<DataResponseList<Message>> GetMessages<T>(UserType pUserType)
        {
            try
            {
                List<Message> messages = new List<Message>();
                // Private messages go from `_context.ToId` to `_context.FromId`. The recipient
                // type is TabletUser when FromId is 0 and AdminUser otherwise. Each row is
                // serialized to JSON and read back as a Message, which copies the properties the
                // two types share by name.
                if (typeof(T) == typeof(PrivateMessage))
                    messages = (await _db.Table<PrivateMessage>().Where(m => m.iSenderSeq == _context.ToId && m.iRecipientSeq == _context.FromId).Where(m => m.iSenderType == (int)pUserType && m.iRecipientType == (int)(_context.FromId == 0 ? UserType.TabletUser : UserType.AdminUser)).ToListAsync()).Select(m => Newtonsoft.Json.JsonConvert.DeserializeObject<Message>(Newtonsoft.Json.JsonConvert.SerializeObject(m))).ToList();
                else if ((typeof(T) == typeof(PublicMessage)))
                    messages = (await _db.Table<PublicMessage>().Where(m => m.iRecipientGroupSeq == _context.ToId).Where(m => m.iSenderType == (int)pUserType && m.iSenderSeq != _context.FromId).ToListAsync()).Select(m => Newtonsoft.Json.JsonConvert.DeserializeObject<Message>(Newtonsoft.Json.JsonConvert.SerializeObject(m))).ToList();
                return new DataResponseList<Message> { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.MessageModel.Message>(messages), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        public async Task<ObservableCollection<Group>> GetGroup()
        {
            ObservableCollection<Group> groups = new ObservableCollection<Group>();
            try
            {
                groups = new ObservableCollection<Group>(await _db.Table<Group>().ToListAsync());
                return groups;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns every GroupValue row whose iGroupNumber equals `pGroupNumber`. The primary-group
        /// arguments do not enter the query.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetCurrentGroupValuesFromLocal(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
        {
            try
            {
                var query = await _db.Table<GroupValue>().Where(gv => gv.iGroupNumber == pGroupNumber).ToListAsync();
                return new DataResponseList<GroupValue>() { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(query), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// With neither token set, nothing happens and the table is left as it was.
        /// </summary>
        public async Task InsertGroupValuesInLocal(List<int> pGroupNumberList)
        {
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                try
                {
                    // Dropping and recreating empties the table for every group. After the loop,
                    // only the groups in `pGroupNumberList` whose download succeeded have rows.
                    await _db.DropTableAsync<GroupValue>();
                    await _db.CreateTableAsync<GroupValue>();
                    foreach (var pGroupNumber in pGroupNumberList)
                    {
                        List<GroupValue> groupValues = new List<GroupValue>();
                        // A group whose download does not report Success is skipped without an
                        // error, so that group stays empty.
                        DataResponseList<GroupValue> groupValuesResult = await _context.GetGroupValuesSync(pGroupNumber);
                        if (groupValuesResult._errorCode == ErrorCodes.Success)
                        {
                            groupValues = groupValuesResult.DataList.ToList();
                            // The `true` argument runs each group's insert in its own transaction.
                            await _db.InsertAllAsync(groupValues, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                    throw ex;
                }
            }
        }
        /// <summary>
        /// The table is left empty. The method returns true or rethrows; it never returns false.
        /// </summary>
        public async Task<bool> CreateGroupValueTable()
        {
            bool bIsCreated = false;
            try
            {
                await _db.DropTableAsync<GroupValue>();
                await _db.CreateTableAsync<GroupValue>();
                bIsCreated = true;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
            return bIsCreated;
        }
        /// <summary>
        /// A null or empty list does nothing. Every item is taken to belong to the first item's
        /// group, and only that group's older rows are swept.
        /// </summary>
        public async Task UpdateGroupValue(List<GroupValue> GroupValueList)
        {
            try
            {
                if (GroupValueList != null && GroupValueList.Count > 0)
                {
                    //1. Delete old and unused groupValue data in local database
                    for (int i = 0; i < GroupValueList.Count; i++) GroupValueList[i].iUpdate = 1; //set all group value update status as 1
                    int iGrpN = GroupValueList[0].iGroupNumber;
                    await _db.ExecuteScalarAsync<GroupValue>(" Update GroupValue Set iUpdate=0 Where iGroupNumber=" + iGrpN.ToString()); //set group value from the group as 0 first
                    await _db.InsertAllAsync(GroupValueList, true);
                    await _db.ExecuteScalarAsync<GroupValue>(" delete from GroupValue where iUpdate=0 and iGroupNumber=" + iGrpN.ToString());
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns GroupValue rows of `pGroupNumber`, which defaults to 0. Neither the type
        /// argument nor the primary-group arguments change the query.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetGroupValues<T>(int pGroupNumber = 0, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
        {
            try
            {
                List<GroupValue> groupValueList = new List<GroupValue>();
                groupValueList = await _db.Table<GroupValue>().Where(gv => gv.iGroupNumber == pGroupNumber).ToListAsync();
                return new DataResponseList<GroupValue> { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.GroupModel.GroupValue>(groupValueList), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns every GroupLinkage row unfiltered, with Success.
        /// </summary>
        public async Task<DataResponseList<GroupLinkage>> GetGroupLinkages<T>()
        {
            try
            {
                List<GroupLinkage> groupLinkages = new List<GroupLinkage>();

                groupLinkages = await _db.Table<GroupLinkage>().ToListAsync();
                return new DataResponseList<GroupLinkage>() { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.GroupModel.GroupLinkage>(groupLinkages), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns every GroupAccess row unfiltered, with Success.
        /// </summary>
        public async Task<DataResponseList<GroupAccess>> GetGroupAccesses()
        {
            try
            {
                var groupAccesses = await _db.Table<GroupAccess>().ToListAsync();
                return new DataResponseList<GroupAccess> { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.GroupModel.GroupAccess>(groupAccesses), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// An EmployeeSeq of 0 returns every schedule. Any other value returns only that employee's
        /// rows.
        /// </summary>
        public async Task<ObservableCollection<LockoutSchedule>> GetLockoutSchedule(int EmployeeSeq = 0)
        {
            try
            {
                ObservableCollection<LockoutSchedule> data = new ObservableCollection<LockoutSchedule>();
                var query = "select* from LockoutSchedule";
                data = new ObservableCollection<LockoutSchedule>(EmployeeSeq != 0 ? await _db.QueryAsync<LockoutSchedule>(query + $" where iEmployeeSeq = {EmployeeSeq}") : await _db.QueryAsync<LockoutSchedule>(query));
                return data;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        public async Task<DataResponseList<LockoutSchedule>> GetSchedulesForLockout<T>(string pEmployeeSeqs)
        {
            try
            {
                List<LockoutSchedule> data = new List<LockoutSchedule>();
                // Only comma-separated entries that parse as integers are kept, after trimming.
                // For example, " 4, x,12" becomes "4,12" and the query uses IN (4,12). Null, empty
                // or all-invalid input leaves an empty IN list, which SQLite accepts and which
                // matches no rows.
                var employeeSeqs = string.Join(",", (pEmployeeSeqs ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => int.TryParse(s, out int seq)));
                data = await _db.QueryAsync<LockoutSchedule>(($" select* from LockoutSchedule where iEmployeeSeq IN ({employeeSeqs})"));
                return new DataResponseList<LockoutSchedule> { DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.ScheduleModel.LockoutSchedule>(data), _errorCode = ErrorCodes.Success };
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// A `pTeamSeq` of 0 or less returns every team; a positive value returns at most the one
        /// with that key.
        /// </summary>
        public async Task<ObservableCollection<Team>> GetTeamsFromLocal(int pTeamSeq = 0)
        {
            try
            {
                ObservableCollection<Team> team = new ObservableCollection<Team>();
                var query = ($"Select * From Team");
                team = new ObservableCollection<Team>(pTeamSeq > 0 ? await _db.QueryAsync<Team>(query + $" Where iTeamSeq={pTeamSeq}") : await _db.QueryAsync<Team>(query));
                return team;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        public async Task<int> InsertTeamInLocal(Team pTeam)
        {
            // Returns the count that sqlite-net reports for the inserted row.
            try { return await _db.InsertAsync(pTeam); }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        public async Task<int> UpdateTeamInLocal(Team pTeam)
        {
            // Returns the count that sqlite-net reports for the updated row.
            try { return await _db.UpdateAsync(pTeam); }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        public async Task<int> DeleteTeamInLocal(Team pTeam)
        {
            try
            {
                // The team's relation rows are deleted one at a time before the team itself. The
                // returned count is only the team row's delete result.
                var emps = await _db.Table<TeamEmployeeRelation>().Where(t => t.iTeamSeq == pTeam.iTeamSeq).ToListAsync();
                foreach (var emp in emps) await _db.DeleteAsync(emp);
                return await _db.DeleteAsync(pTeam);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        public async Task<ObservableCollection<TeamEmployee>> GetTeamMembersFromLocal(int pTeamSeq, EmployeeKeyType pKeyType = EmployeeKeyType.And)
        {
            try
            {
                // Only Employee columns are selected, so relation fields are not filled from
                // TeamEmployeeRelation. Because of the inner join on iEmployeeSeq,
                // additional-member rows, whose iEmployeeSeq is 0, match only an Employee whose
                // iSeq is 0.
                var query = "select e.* from TeamEmployeeRelation r inner join Employee e on r.iEmployeeSeq = e.iSeq";
                // Only employees with iUpdate = 1 who are linked through TeamEmployeeRelation are
                // returned. A clock-user token (or on the phone the signed-in user's token) is
                // required; without it the method throws.
                if (_context.ClockAuth.uAuthToken.HasValue)
                    return new ObservableCollection<TeamEmployee>(await _db.QueryAsync<TeamEmployee>(query + $" Where iUpdate = 1 and ({pKeyType.GetDescription()}) and r.iTeamSeq = {pTeamSeq}"));
                // The signed-in path passes the team key as a query parameter and applies no
                // iUpdate or key-type filter. It is also the only path that sets display text.
                if (_context.Auth.uAuthToken.HasValue)
                    return SetEmployeeDisplayText(new ObservableCollection<TeamEmployee>(await _db.QueryAsync<TeamEmployee>(query + " Where r.iTeamSeq = ?", pTeamSeq)), pKeyType);
                throw new Exception("Please login clock user to access team member data.");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Regular members get rows with iAdditionalEmployeeSeq 0, and additional members get rows
        /// with iEmployeeSeq 0. Each set is inserted in its own transaction. Nothing here checks
        /// for rows that already exist; UpdateTeamMembersInLocal filters those out before calling.
        /// </summary>
        public async Task<int> InsertTeamMembersInLocal(int pTeamSeq, List<int> pEmployeeSeqList, List<int> pAdditionalEmployeeSeqList)
        {
            try
            {
                List<TeamEmployeeRelation> relationList = pEmployeeSeqList.Select(e => new TeamEmployeeRelation() { iTeamSeq = pTeamSeq, iEmployeeSeq = e, iAdditionalEmployeeSeq = 0 }).ToList();
                await _db.InsertAllAsync(relationList, true);
                List<TeamEmployeeRelation> additionalRelationList = pAdditionalEmployeeSeqList.Select(e => new TeamEmployeeRelation() { iTeamSeq = pTeamSeq, iEmployeeSeq = 0, iAdditionalEmployeeSeq = e }).ToList();
                await _db.InsertAllAsync(additionalRelationList, true);
                // Only regular members are counted. For example, 3 regular and 2 additional
                // members insert 5 rows but return 3.
                return pEmployeeSeqList.Count;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Brings the team's stored relations in line with `pEmployeeList`. First it merges punch
        /// status, then it deletes the members that were dropped, then it inserts the new ones. An
        /// incoming entry with iSeq above 0 is a regular member; one with iSeq 0 is an additional
        /// member keyed by iAdditionalEmployeeSeq.
        /// </summary>
        public async Task<int> UpdateTeamMembersInLocal(int pTeamSeq, List<TeamEmployee> pEmployeeList)
        {
            try
            {
                var teamEmpList = await _db.Table<TeamEmployeeRelation>().Where(t => t.iTeamSeq == pTeamSeq).ToListAsync();
                foreach (var empRelation in teamEmpList)
                {
                    foreach (var newEmp in pEmployeeList)
                    {
                        if (newEmp.iSeq > 0)
                        {
                            if (newEmp.iSeq == empRelation.iEmployeeSeq)
                            {
                                // Status flows both ways. An incoming image, together with its
                                // time, overwrites the stored one. When the incoming image is
                                // null, a stored image and time are copied onto the caller's
                                // object, so `pEmployeeList` is changed too.
                                if (newEmp.LastPunchStatusImage != null)
                                {
                                    empRelation.LastPunchStatusImage = newEmp.LastPunchStatusImage;
                                    empRelation.LastPunchStatusTime = newEmp.LastPunchStatusTime;
                                }
                                else { if (empRelation.LastPunchStatusImage != null) { newEmp.LastPunchStatusImage = empRelation.LastPunchStatusImage; newEmp.LastPunchStatusTime = empRelation.LastPunchStatusTime; } }
                            }
                        }
                        else
                        {
                            if (newEmp.iAdditionalEmployeeSeq == empRelation.iAdditionalEmployeeSeq)
                            {
                                if (newEmp.LastPunchStatusImage != null)
                                {
                                    empRelation.LastPunchStatusImage = newEmp.LastPunchStatusImage;
                                    empRelation.LastPunchStatusTime = newEmp.LastPunchStatusTime;
                                }
                                else { if (empRelation.LastPunchStatusImage != null) { newEmp.LastPunchStatusImage = empRelation.LastPunchStatusImage; newEmp.LastPunchStatusTime = empRelation.LastPunchStatusTime; } }
                            }
                        }
                    }
                }
                // Merged punch status is written for every stored relation, including those
                // deleted just after.
                await _db.UpdateAllAsync(teamEmpList,true);

                var selectedEmpSeqList = pEmployeeList.Where(e => e.iSeq > 0).Select(e => e.iSeq).ToList();
                var additionalEmpSeqList= pEmployeeList.Where(e => e.iSeq == 0).Select(e => e.iAdditionalEmployeeSeq).ToList();
                // A stored relation is removed when its key is missing from the matching incoming
                // list. Regular rows are compared by iEmployeeSeq and additional rows by
                // iAdditionalEmployeeSeq.
                foreach (var e in teamEmpList)
                {
                    if (e.iEmployeeSeq > 0) { if (!selectedEmpSeqList.Contains(e.iEmployeeSeq)) await _db.DeleteAsync(e); }
                    else { if (!additionalEmpSeqList.Contains(e.iAdditionalEmployeeSeq)) await _db.DeleteAsync(e); }
                }

                var existingEmpSeqList = teamEmpList.Where(t => t.iEmployeeSeq > 0).Select(t => t.iEmployeeSeq).ToList();
                // Incoming keys not already stored are inserted as new rows. Those rows start
                // without punch status even when the incoming member carries one.
                var newEmpSeqList = selectedEmpSeqList.Where(e => !existingEmpSeqList.Contains(e)).ToList();

                var existingEnrollEmpSeqList = teamEmpList.Where(t => t.iEmployeeSeq == 0).Select(t => t.iAdditionalEmployeeSeq).ToList();
                var newEnrollEmpSeqList = additionalEmpSeqList.Where(e => !existingEnrollEmpSeqList.Contains(e)).ToList();

                await InsertTeamMembersInLocal(pTeamSeq, newEmpSeqList, newEnrollEmpSeqList);
                // Unlike InsertTeamMembersInLocal, both kinds of member are counted. For example,
                // with stored members {5, 6} and incoming regular members {6, 9}, member 5 is
                // deleted, 6 keeps its merged status, 9 is inserted, and the method returns 2.
                return selectedEmpSeqList.Count + additionalEmpSeqList.Count;
            }
            catch (Exception ex) { Tools.PostError(ex); throw ex; }
        }
    }
}
