/*
 * Keeps the device's local SQLite store in step with the clock's in-memory context. It covers
 * team-member relation rows, transfer templates and the group values linked to them, and
 * additional employees that get merged into real employee rows once the server knows them. It also
 * reads, counts, trims and updates offline punch rows, and offers Refresh methods that replace
 * whole tables with downloaded lists. Every method works through the shared _db connection, and
 * some also read or write the shared _context. Failures are logged through Tools.PostError. Some
 * methods then rethrow; others return whatever default or partial result they had built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;	//2019.05.22 - use Task
using SQLite;					//data access layer
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.SettingModel;
using Xamarin.Essentials;
using System.Linq.Expressions;

using FenteRio.Data.Models.TeamModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;




namespace FenteRio.DataAccess
{
    //declaration
    internal partial class LocalAccess
    {
        #region team members by CD
        /// <summary>
        /// Removes every team relation row for one employee and returns how many rows were deleted,
        /// which is 0 when the employee has none; any failure is logged and rethrown to the caller.
        /// </summary>
        public async Task<int> DeleteTeamMemberInLocal(int pEmployeeSeq)
        {
            int retVal = 0;
            try
            {
                // The matching rows are loaded first and then deleted one at a time, so the
                // returned count is the sum of the per-row delete results.
                var localTeamMembers = await _db.Table<TeamEmployeeRelation>().Where(t => t.iEmployeeSeq == pEmployeeSeq).ToListAsync();
                foreach (TeamEmployeeRelation localteamMember in localTeamMembers)
                {
                    retVal += await _db.DeleteAsync(localteamMember);  //delete team member in this local SQLite
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
            return retVal;
        }
        #endregion team members by CD

        #region TransferTemplate

        /// <summary>
        /// Builds the template list for one team. It takes the rows stored for the team and puts a
        /// default template in front of them, unless a stored active template already has the same
        /// name. On error it returns the items collected so far, often an empty collection.
        /// </summary>
        public async Task<ObservableCollection<TransferTemplate>> GetTransferTemplatesFromLocal(int pTeamSeq)
        {
            ObservableCollection<TransferTemplate> retList = new ObservableCollection<TransferTemplate>();
            try
            {
                var defaultTransferTemplate = GetDefaultTransferTemplate(pTeamSeq);
                var transferTemplateList = await _db.Table<TransferTemplate>().Where(x => x.iTeamSeq == pTeamSeq).ToListAsync();
                // If the team has no stored templates and no default template, the result stays
                // empty.
                if (transferTemplateList.Count > 0 || defaultTransferTemplate != null)
                {
                    // Example: if the default is named "Line A" and the team already has an active
                    // stored "Line A", only the stored one is returned. If the stored "Line A" is
                    // inactive, both are returned, with the default first.
                    if (defaultTransferTemplate != null && !transferTemplateList.Where(x => x.cTemplateName == defaultTransferTemplate.cTemplateName && x.IsActive == true).Any())
                        retList.Add(defaultTransferTemplate);

                    retList.AddRange(transferTemplateList);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return retList;
        }


        /// <summary>
        /// Creates a template row for a team plus one relation row per chosen group value, and
        /// returns the new template's sequence number, which GetTemplatesGroupValuesFromLocal and
        /// DeleteTransferTemplateInLocal later use as their key.
        /// </summary>
        public async Task<int> InsertTransferTemplateInLocal(int pTeamSeq, string pTemplateName, List<GroupValue> pGroupValueList)
        {
            var newTemplate = new TransferTemplate
            {
                iTeamSeq = pTeamSeq,
                cTemplateName = pTemplateName,
                tCreatedDate = DateTime.Now,
                tLastModifiedDate = DateTime.Now
            };
            try
            {
                // The template is inserted before the relations are built, because they read
                // newTemplate.iTransferTemplateSeq, which is read back after this insert.
                await _db.InsertAsync(newTemplate);
                // Group values whose sequence is 0 are left out, so a list holding only zeros
                // stores a template with no relation rows.
                var transferTemplateGroupRelationList = pGroupValueList.Where(g => g.iGroupValueSeq != 0).Select(g => new TemplateGroupRelation
                {
                    iTransferTemplateSeq = newTemplate.iTransferTemplateSeq,
                    iGroupNumber = g.iGroupNumber,
                    iGroupValueSeq = g.iGroupValueSeq
                }).ToList();

                // All relation rows go in as one transaction, but that transaction does not
                // include the template insert above, so if it fails the template row remains and
                // the exception is rethrown.
                await _db.InsertAllAsync(transferTemplateGroupRelationList, true);
                return newTemplate.iTransferTemplateSeq;
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a template together with its relation rows and returns how many template rows
        /// were removed, 0 if the sequence is unknown.
        /// </summary>
        public async Task<int> DeleteTransferTemplateInLocal(int pTransferTemplateSeq)
        {
            int retVal = 0;
            try
            {
                // Relation rows are removed first so that no relation is left pointing at a
                // template that no longer exists.
                var transferTemplateGroupRelationLn = await _db.Table<TemplateGroupRelation>().Where(t => t.iTransferTemplateSeq == pTransferTemplateSeq).ToListAsync();
                foreach (TemplateGroupRelation transferTemplateGroupRelation in transferTemplateGroupRelationLn)
                {
                    //delete transfer tempate relation in this local SQLite
                    await _db.DeleteAsync(transferTemplateGroupRelation);
                }
                var transferTemplateLn = await _db.Table<TransferTemplate>().Where(t => t.iTransferTemplateSeq == pTransferTemplateSeq).ToListAsync();
                foreach (TransferTemplate transferTemplate in transferTemplateLn)
                {
                    // Only template deletions add to retVal; relation deletions are not counted.
                    retVal += await _db.DeleteAsync(transferTemplate);  //delete transfer tempate in this local SQLite
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
            return retVal;
        }


        /// <summary>
        /// Resolves a template's relation rows back to full GroupValue records. Each relation needs
        /// its own query, and relations whose group value no longer exists locally are skipped
        /// silently. Results follow the order of the relation rows, and an error ends the loop,
        /// leaving what was found so far.
        /// </summary>
        public async Task<ObservableCollection<GroupValue>> GetTemplatesGroupValuesFromLocal(int pTransferTemplateSeq)
        {
            ObservableCollection<GroupValue> retList = new ObservableCollection<GroupValue>();
            try
            {
                var templatesGroupValues = await _db.Table<TemplateGroupRelation>().Where(x => x.iTransferTemplateSeq == pTransferTemplateSeq).ToListAsync();
                if (templatesGroupValues.Count > 0)
                {
                    foreach (var item in templatesGroupValues)
                    {
                        var groupValue = await _db.Table<GroupValue>().Where(x => x.iGroupValueSeq == item.iGroupValueSeq).FirstOrDefaultAsync();
                        if (groupValue != null)
                            retList.Add(groupValue);
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return retList;
        }
        #endregion TransferTemplate


        /// <summary>
        /// Returns every stored additional employee, or an empty collection when the table is empty
        /// or the read fails; pKeyType does not affect the query.
        /// </summary>
        public async Task<ObservableCollection<AdditionalEmployee>> GetAdditionalEmployeesFromLocal(EmployeeKeyType pKeyType = EmployeeKeyType.GUID)
        {
            ObservableCollection<AdditionalEmployee> retList = new ObservableCollection<AdditionalEmployee>();
            try
            {
                var list = await _db.Table<AdditionalEmployee>().ToListAsync();
                if (list.Count > 0)
                    retList = new ObservableCollection<AdditionalEmployee>(list);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return retList;
        }

        public async Task<int> InsertAdditionalEmployeeInLocal(AdditionalEmployee pEmployee)
        {
            try
            {
                // Uses insert-or-replace, so an employee whose primary key already exists
                // overwrites that row instead of failing.
                return await _db.InsertOrReplaceAsync(pEmployee);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// run after call webapi get employee and really add in employee table
        /// </summary>
        /// <returns></returns>
        public async Task<int> CheckAdditionalEmployeesStatus(List<Employee> EmployeeListFromWebapi = null)
        {
            // Counts the additional employees that were promoted and removed. It is 0 when there
            // are none or when none of their cID values match a real employee.
            int result = 0;
            try
            {
                var addEmpList = await _db.Table<AdditionalEmployee>().ToListAsync();
                if (addEmpList.Count > 0)
                {
                    var employeeList = new List<Employee>();
                    // A caller may pass the employee list it just downloaded; otherwise the
                    // Employee table stored on the device is used.
                    if (EmployeeListFromWebapi != null)
                        employeeList = EmployeeListFromWebapi;
                    else
                        employeeList = await _db.Table<Employee>().ToListAsync();

                    // The join keeps only additional employees whose cID also appears among the
                    // real employees. Example: additional cIDs {A, B} against employees {B, C}
                    // leaves just B.
                    var tempList = addEmpList.Join(employeeList, a => a.cID, b => b.cID, (a, b) => a).ToList();
                    var teamMemberSeqList = tempList.Select(a => (a.iSQLiteSeq == null) ? 0 : a.iSQLiteSeq.Value).ToList();
                    //for gp60 problem team member
                    //in here will be slow (need many seconds) but TeamEmployeeRelationLn should be not too many
                    var teamRelationList = new List<TeamEmployeeRelation>();
                    teamRelationList = await _db.Table<TeamEmployeeRelation>().ToListAsync();
                    var relationChangedList = new List<TeamEmployeeRelation>();

                    foreach (AdditionalEmployee rem in tempList)
                    {
                        // Team relations that pointed at the additional employee's local sequence
                        // are moved over to the real employee's iSeq and their additional sequence
                        // is cleared to 0.
                        var employeeRelations = teamRelationList.Where(r => r.iAdditionalEmployeeSeq == rem.iSQLiteSeq).ToList();
                        // The join above guarantees a matching employee, so FirstOrDefault finds
                        // one here.
                        var realEmployeeSeq = employeeList.FirstOrDefault(e => e.cID == rem.cID).iSeq;
                        foreach (TeamEmployeeRelation r in employeeRelations)
                        {
                            r.iAdditionalEmployeeSeq = 0;
                            r.iEmployeeSeq = realEmployeeSeq;
                            relationChangedList.Add(r);
                        }
                        // The additional employee row is deleted once its relations are moved, and
                        // each deletion counts toward the result.
                        await _db.DeleteAsync(rem);
                        result++;
                    }
                    // The changed relations are written back in one transaction after the loop, so
                    // an exception inside the loop leaves every relation row as it was, even
                    // though earlier additional-employee rows may already be deleted.
                    await _db.UpdateAllAsync(relationChangedList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }
            return result;
        }

        #region Punch
        public async Task<DataResponseList<PostResponseObject>> PostPunches(string pEmployeeSeqs, string pAdditionalIdNumbers, bool pIsTransfer, string pPunchType = "", string pGroups = "", string pPunchDate = "", string pGPS = "", int pEmployeeKeyType = 3, string[] CellTowerData = null, string QuantityGood = "", string QuantityScrap = "", string ReasonCode = "", string PunchFrom = "", string pTransferNotes = "")
        {
            var retList = new DataResponseList<PostResponseObject>();

            return retList;
        }

        /// <summary>
        /// get list of offline punches
        /// </summary>
        /// <returns>MobilePunch type, because Mobile Punch is the record of offline punches.</returns>
        public async Task<DataResponseList<MobilePunch>> GetOfflinePunches()
        {
            var retList = new DataResponseList<MobilePunch>(new List<MobilePunch>()); // a read of the phone's table: success, none yet
            try
            {
                await _db.CreateTableAsync<MobilePunch>(); // a new phone has no punch table yet
                var list = await _db.Table<MobilePunch>().ToListAsync();
                // With no stored punches the method returns the empty success result as is, and
                // the in-memory context is left untouched.
                if (list.Count > 0)
                {
                    retList.DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.PunchModel.MobilePunch>(list);
                    // Rows whose nEmployeeSeq is 0 or negative are deleted as soon as any punches
                    // exist. The returned DataList still holds the list read above, bad rows
                    // included.
                    int result1 =await _db.ExecuteAsync("DELETE FROM MobilePunch WHERE nEmployeeSeq<=0", new object[0]);  //temporarily remove punches that are not processed properly by Process offline punches, nEmployeeSeq will be <=0 if not processed by process offline punches
                    if (result1> 0)
                    {
                        // When any bad rows were deleted, the caller gets a failure with their
                        // count, and the in-memory lists below are not updated.
                        retList.Status = DataResponse.Failure;
                        retList.Message = "There are " + result1.ToString() + " Bad ClockOffline Punches. Please choose Process ClockOffline Punches to remove them.";
                        return retList;
                    }

                    // Only a clean read replaces the context's offline punch list; the employee
                    // and general punch lists are created empty if they were never set, and kept
                    // otherwise.
                    _context.ClockList.OfflinePunchList = list; //save offline punch list in memory database

                    //Initialize lists if null
                    if (_context.ClockList.EmployeePunchList == null)
                        _context.ClockList.EmployeePunchList = new List<MobilePunch>();
                    if (_context.ClockList.PunchList == null)
                        _context.ClockList.PunchList = new List<MobilePunch>();
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }

            return retList;
        }
        

        /// <summary>
        /// get punches by time
        /// </summary>
        /// <param name="EmployeeSeqs"></param>
        /// <param name="iTimeInMinutes"></param>
        /// <returns></returns>
        public async Task<DataResponseList<MobilePunch>> GetPunchesByTime(string EmployeeSeqs, int iTimeInMinutes = -1)
        {
            var retList = new DataResponseList<MobilePunch>();
            try
            {
                // The offset is added to the current UTC time and turned into an OLE Automation
                // date so it can be compared with iModifiedGPSUTC. Example: -30 gives now minus 30
                // minutes, and only punches modified before that are kept; the default -1 turns
                // off the time filter.
                var timeSpan = TimeSpan.FromMinutes(Convert.ToDouble(iTimeInMinutes));
                DateTime pResultTime = DateTime.UtcNow.Add(timeSpan);
                double ConvertTime = pResultTime.ToOADate();

                // EmployeeSeqs is matched as a comma-wrapped list. Example: ",12,34," keeps seq 12
                // and 34 because ",12," is a substring. An empty string instead keeps every punch
                // with a positive employee sequence.
                var list = await _db.Table<MobilePunch>()
                    .Where(w => ((EmployeeSeqs == "") ? w.nEmployeeSeq > 0 : EmployeeSeqs.Contains("," + w.nEmployeeSeq + ",") == true))
                    .Where(w => (iTimeInMinutes == -1 ? true : ConvertTime > w.iModifiedGPSUTC)).ToListAsync();

                if (list.Count > 0)
                {
                    retList.DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.PunchModel.MobilePunch>(list);
                    // Same bad-row cleanup as the parameterless GetOfflinePunches, but no context
                    // lists are touched and the result is returned straight to the caller.
                    int result1=await _db.ExecuteAsync("DELETE FROM MobilePunch WHERE nEmployeeSeq<=0", new object[0]);  //temporarily remove punches that are not processed properly by Process offline punches, nEmployeeSeq will be <=0 if not processed by process offline punches
                    if (result1 > 0)
                    {
                        retList.Status = DataResponse.Failure;
                        retList.Message = "There are " + result1.ToString() + " Bad Clock Offline Punches. Please choose Process ClockOffline Punches to remove them.";
                        return retList;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }

            return retList;
        }
        

        /// <summary>
        /// Overload that filters by employee, using the same comma-wrapped list and the same
        /// cleanup of rows with nEmployeeSeq at or below 0. Unlike the parameterless version, it
        /// neither creates the table nor updates the context.
        /// </summary>
        public async Task<DataResponseList<MobilePunch>> GetOfflinePunches(string EmployeeSeqs)
        {
            var retList = new DataResponseList<MobilePunch>();
            try
            {
                var list = await _db.Table<MobilePunch>().Where(w => ((EmployeeSeqs == "") ? w.nEmployeeSeq > 0 : EmployeeSeqs.Contains("," + w.nEmployeeSeq + ",") == true)).ToListAsync();
                if (list.Count > 0)
                {
                    retList.DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.PunchModel.MobilePunch>(list);
                    int result1=await _db.ExecuteAsync("DELETE FROM MobilePunch WHERE nEmployeeSeq<=0", new object[0]); //temporarily remove punches that are not processed properly by Process offline punches, nEmployeeSeq will be <=0 if not processed by process offline punches
                    if (result1 > 0)
                    {
                        retList.Status = DataResponse.Failure;
                        retList.Message = "There are " + result1.ToString() + " Bad Clock Offline Punches. Please choose Process ClockOffline Punches to remove them.";
                        return retList;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw ex;
            }

            return retList;
        }

        /// <summary>
        /// get the count of punch in MobilePunch
        /// </summary>
        /// <param name="punchDataType"></param>
        /// <returns></returns>
        public async Task<int> GetPunchCount(PunchDataType punchDataType)
        {
            // Returns the total row count for All; for any other value it counts rows whose
            // LUPLOADED equals the enum's integer value. On error it returns 0.
            int UploadedPunchCount = 0;
            try
            {
                if (punchDataType == PunchDataType.All)
                {
                    UploadedPunchCount = await _db.ExecuteScalarAsync<int>(" SELECT COUNT(*) FROM MobilePunch ", new object[0]);
                    return UploadedPunchCount;
                }
                // The enum's integer value is written straight into the SQL text, so the filter
                // depends on that value matching what the lUploaded column stores.
                var type = (int)punchDataType;
                string pIsUploaded = type.ToString();
                UploadedPunchCount = await _db.ExecuteScalarAsync<int>(" SELECT COUNT(*) FROM MobilePunch WHERE LUPLOADED=" + pIsUploaded , new object[0]);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return UploadedPunchCount;
        }

        /// <summary>
        /// remove uploaded punch based on count yield more; this function is set to run on start up
        /// </summary>
        /// <returns></returns>
        public async Task<int> RemoveExacUploadedPuches()
        {
           // Trims older uploaded punches so that about nKeepMaxUploadedPunchCount of them remain.
           // Errors are logged and the method returns 0; rows that are not uploaded are never
           // touched.
           int retVal = 0;
            try
            {
                int UploadedCount = await GetPunchCount(PunchDataType.Uploaded);
                int nKeepMaxUploadedPunchCount = _context.ClockAuth.ClockProfile.nKeepMaxUploadedPunchCount;

                // Nothing is deleted unless the uploaded count is larger than the limit. Example:
                // 120 uploaded rows with a limit of 100 passes this check, while 100 rows do not.
                if ((UploadedCount - nKeepMaxUploadedPunchCount) > 0)
                {
                    int IsUploaded = Convert.ToInt32(PunchDataType.Uploaded);
                    var MaxIId = await _db.ExecuteScalarAsync<int>("SELECT MAX(IID) FROM MobilePunch WHERE lUploaded = " + IsUploaded.ToString(), new object[0]);
                    // The cut-off comes from the highest uploaded IID minus the limit. Example:
                    // max IID 500 and limit 100 give 400, so uploaded rows with ID below 400 are
                    // deleted.
                    var DeletingID = MaxIId - _context.ClockAuth.ClockProfile.nKeepMaxUploadedPunchCount;
                    retVal = await _db.ExecuteScalarAsync<int>(" DELETE FROM MobilePunch Where lUploaded=1 AND ID < " + DeletingID.ToString(), new object[0]);
                    Tools.SaveText("Deleted all uploaded records with ID < " + DeletingID.ToString());
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return retVal;
        }
        #endregion Punch

        /// <summary>
        /// Returns every pay cycle description; DataList is set only when rows exist, and a read
        /// error is logged and yields the default response.
        /// </summary>
        public async Task<DataResponseList<PayCycleDescription>> GetPayCycleDescriptions<T>()
        {
            var retList = new DataResponseList<PayCycleDescription>();
            try
            {
                var list = await _db.Table<PayCycleDescription>().ToListAsync();
                if (list.Count > 0)
                {
                    retList.DataList = new System.Collections.ObjectModel.ObservableCollection<FenteRio.Data.Models.PayPeriodModel.PayCycleDescription>(list);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }

            return retList;
        }

        /// <summary>
        /// get punch in MobilePunch, based on nEmployeeSeq
        /// </summary>
        /// <param name="PunchDataType"></param>
        /// <param name="EmployeeSequence"></param>
        /// <returns></returns>
        public async Task<List<MobilePunch>> GetPunches(PunchDataType PunchDataType, int EmployeeSequence = 0)
        {
            List<MobilePunch> UploadedPunches = new List<MobilePunch>();
            try
            {
                // The filter value is taken from PunchDataType.Uploaded converted to a bool, and
                // an EmployeeSequence of 0 means the query covers every employee.
                int IsUploaded = Convert.ToInt32(PunchDataType.Uploaded);
                if (EmployeeSequence == 0)
                    UploadedPunches = await _db.Table<MobilePunch>().Where(p => p.lUploaded == (IsUploaded != 0)).ToListAsync();    //Select * FROM [MobilePunch] where lUploaded=1
                else
                    UploadedPunches = await _db.Table<MobilePunch>().Where(p => p.lUploaded == (IsUploaded != 0) && p.nEmployeeSeq == EmployeeSequence).ToListAsync();
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            return UploadedPunches;
        }

        /// <summary>
        /// get pending punch
        /// </summary>
        /// <returns></returns>
        public async Task<List<MobilePunch>> SelectPendingPunches()
        {
            List<MobilePunch> UploadedPunches = new List<MobilePunch>();
            try
            {
                // cRecordType is compared as text, so single-character codes "0" through "4"
                // qualify, and longer values follow string ordering, so "10" also counts as below
                // "5".
                UploadedPunches = await _db.QueryAsync<MobilePunch>("SELECT * FROM MobilePunch WHERE cRecordType < '5'");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
            // Each pending punch is written to the text log with its key fields, and the OLE
            // Automation doubles are turned back into DateTime values for reading. An empty result
            // still saves an empty string.
            string str = "";
            foreach (var p in UploadedPunches)
            {
                str += "nEmployeeSeq:" + p.nEmployeeSeq.ToString() + "";
                str += "type:" + p.cType + "";
                str += "RecordType:" + p.cRecordType + "";
                str += "Module:" + p.cModule + "";
                str += "Report Code:" + p.cReportCode + "";
                str += "Old Val" + p.cOldValue + "";
                str += "New Val" + p.cNewValue + "";
                str += "Custom value 1:" + p.cCustomValue1 + "";
                str += "Notes " + p.cCustomNotes + "";
                str += "\r\n Punch datetime:" + DateTime.FromOADate(p.dLocalDateTime);
                str += "Modified gps:" + DateTime.FromOADate(p.iModifiedGPSUTC);
                str += "\r\n....................";
            }
            Tools.SaveText(str);
            return UploadedPunches;
        }


        /// <summary>
        /// update punch with new punch
        /// </summary>
        /// <param name="pPunch"></param>
        public async Task UpdatePunch(MobilePunch pPunch)
        {
            // Replaces the stored row that shares the punch's primary key with the values in
            // pPunch.
            await _db.UpdateAsync(pPunch);
        }
        public async Task UpdatePunch(ObservableCollection<MobilePunch> pPunch)
        {
            // Updates all given punches inside one transaction.
            await _db.UpdateAllAsync(pPunch, true);
        }

        /// <summary>
        /// refresh punch table based on pDataList; all data will be REMOVED
        /// </summary>
        /// <param name="pDataList"></param>
        public async Task RefreshMobilePunches(ObservableCollection<MobilePunch> pDataList)
        {
            try
            {
                // A null list leaves the table untouched, while an empty list leaves an empty
                // table. Because errors are only logged, a failure after the drop can leave the
                // table empty or missing until the next create.
                if (pDataList != null)
                {
                    // Dropping and recreating also clears rows not in pDataList, including punches
                    // not yet uploaded, so the list passed in must hold every punch to keep.
                    await _db.DropTableAsync<MobilePunch>();
                    await _db.CreateTableAsync<MobilePunch>();
                    await _db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        #region Registration
        /// <summary>
        /// Replaces the single stored registration record with pData by dropping and recreating its
        /// table; null input changes nothing.
        /// </summary>
        public async Task RefreshRegistration(FenteRio.Data.Models.Base.RegistrationModel.Registration pData)
        {
            try
            {
                if (pData != null)
                {
                    await _db.DropTableAsync<Registration>();
                    await _db.CreateTableAsync<Registration>();
                    await _db.InsertAsync(pData);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion
        #region Setting
        /// <summary>
        /// Replaces the stored setting record with pData in the same drop, create and insert order;
        /// null input keeps the old record.
        /// </summary>
        public async Task RefreshSetting(FenteRio.Data.Models.Base.SettingModel.Setting pData)
        {
            try
            {
                if (pData != null)
                {
                    await _db.DropTableAsync<Setting>();
                    await _db.CreateTableAsync<Setting>();
                    await _db.InsertAsync(pData);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion Setting
        #region ClockProfile
        /// <summary>
        /// Profile data is not written directly; it is handed to
        /// EncryptAndSaveProfileSensitiveData, and a null profile is ignored.
        /// </summary>
        public async Task RefreshClockProfile(ClockProfile pData)
        {
            try
            {
                if (pData != null)
                {
                    await EncryptAndSaveProfileSensitiveData(pData);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion Profile
        #region FunctionKeys
        /// <summary>
        /// Replaces all function keys with the given list; the null check comes before the try, so
        /// null input leaves the table as it is.
        /// </summary>
        public async Task RefreshClockFunctionKey(ObservableCollection<FunctionKey> pDataList)
        {
            if (pDataList != null)
            {
                try
                {
                    await _db.DropTableAsync<FunctionKey>();
                    await _db.CreateTableAsync<FunctionKey>();
                    await _db.InsertAllAsync(pDataList, true);
                }
                catch (Exception ex)
                {
                    Tools.PostError(ex);
                }
            }
        }
        #endregion
        #region Employees
        /// <summary>
        /// Replaces the employee table with the downloaded list; null input keeps the current rows.
        /// </summary>
        public async Task RefreshEmployees(ObservableCollection<Employee> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await _db.DropTableAsync<Employee>();
                    await _db.CreateTableAsync<Employee>();
                    // The pending bulk insert is stored on the shared context before it is
                    // awaited, so the same running task is exposed there while the rows are
                    // written.
                    _context.GetEmployeeListTask = _db.InsertAllAsync(pDataList, true);
                    await _context.GetEmployeeListTask;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }

        #endregion employees
        #region ReasonCodes
        /// <summary>
        /// Replaces all reason codes with the given list, in a transaction for the insert; null
        /// keeps them and empty clears them.
        /// </summary>
        public async Task RefreshReasonCode(ObservableCollection<Reason> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await _db.DropTableAsync<Reason>();
                    await _db.CreateTableAsync<Reason>();
                    await _db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion ReasonCodes
        #region GroupValues
        /// <summary>
        /// Replaces all group values; relation rows from templates still point at group value
        /// sequences, and those missing after the refresh are skipped by
        /// GetTemplatesGroupValuesFromLocal.
        /// </summary>
        public async Task RefreshGroupValues(ObservableCollection<GroupValue> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await _db.DropTableAsync<GroupValue>();
                    await _db.CreateTableAsync<GroupValue>();
                    await _db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion GroupValues
        #region PayCycleDescription
        /// <summary>
        /// Replaces all pay cycle descriptions that GetPayCycleDescriptions later returns; null
        /// input changes nothing.
        /// </summary>
        public async Task RefreshPayCycleDescriptions(ObservableCollection<PayCycleDescription> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await _db.DropTableAsync<PayCycleDescription>();
                    await _db.CreateTableAsync<PayCycleDescription>();
                    await _db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion PayCycleDescription
        #region Messages
        /// <summary>
        /// Replaces all stored messages with the given list using the same drop, create and insert
        /// order.
        /// </summary>
        public async Task RefreshMessages(ObservableCollection<Message> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await _db.DropTableAsync<Message>();
                    await _db.CreateTableAsync<Message>();
                    await _db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion Messages
        #region Team
        /// <summary>
        /// Replaces every team relation row, including ones CheckAdditionalEmployeesStatus
        /// reassigned or ones linked to additional employees, with the given list.
        /// </summary>
        public async Task RefreshTeam(ObservableCollection<TeamEmployeeRelation> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await _db.DropTableAsync<TeamEmployeeRelation>();
                    await _db.CreateTableAsync<TeamEmployeeRelation>();
                    await _db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion Team
        #region PrivateMessages
        /// <summary>
        /// Replaces all private messages with the given list; like the other refreshes, errors are
        /// logged and not rethrown.
        /// </summary>
        public async Task RefreshPrivateMessages(ObservableCollection<PrivateMessage> pDataList)
        {
            try
            {
                if (pDataList != null)
                {
                    await _db.DropTableAsync<PrivateMessage>();
                    await _db.CreateTableAsync<PrivateMessage>();
                    await _db.InsertAllAsync(pDataList, true);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
            }
        }
        #endregion PrivateMessages
    }
}
