/*
 * Reads locally stored records through the shared `_db` connection: lockout schedules for one
 * employee, the first system setting row, and team rosters. The four roster methods share one
 * path. They load the team's active, non-deleted relations. For each relation they look up
 * Employee and AdditionalEmployee rows, either by sequence number or by employee id as `pKeyType`
 * selects. Each hit is passed to MapTeamEmployee, with null for the other source. The two stamp
 * variants also filter by change time and append "D" entries for relations removed after it.
 * Failures go to `Tools.PostError` and reach callers as an error code, a null list or a default
 * setting object.
 */
using FenteRio.Core.DataAccess;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.SystemSettingModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// Builds a response list of the lockout rows for one employee whose sequence number
        /// arrives as text. Every path, including an exception, sets an error code and interface
        /// code on the same response object before it is returned.
        /// </summary>
        public async Task<DataResponseList<LockoutSchedule>> GetEmployeeLockouts(string pEmployeeSeqs)
        {
            // The response starts from the shared default. `DataList` is replaced only on success,
            // and the code fields are filled in by `SetDataResponseList` on each branch below.
            var _responseLockoutList = Tools.GetDefaultResponseList<LockoutSchedule>();
            try
            {
                int pemployeeSeqs = 0;
                // Parsing uses the default integer style. For example, "42" and " 42 " give 42,
                // while "abc", "" or "3,7" fail and fall to the RecordNotFound branch without
                // touching the table.
                if (Int32.TryParse(pEmployeeSeqs, out pemployeeSeqs))
                {
                    var _lockoutList = await _db.Table<LockoutSchedule>().Where(s => s.iEmployeeSeq == pemployeeSeqs).ToListAsync();
                    // This only separates a missing list from a present one. A query matching no
                    // rows gives an empty list, which passes and is reported as ActionSucceeded
                    // with an empty collection.
                    if (_lockoutList != null)
                    {
                        _responseLockoutList.DataList = new ObservableCollection<LockoutSchedule>(_lockoutList);
                        // Success reports the list interface code, while every failure branch
                        // below reports the single-item lockout interface code.
                        Tools.SetDataResponseList(ref _responseLockoutList, ErrorCodes.ActionSucceeded, Interfaces.FIS_I_LOCKOUTS_List_L);
                    }
                    else
                    {
                        Tools.SetDataResponseList(ref _responseLockoutList,  ErrorCodes.RecordNotFound, Interfaces.FIS_I_LOCKOUTS_L);
                    }
                }
                else
                {
                    // Reached when the text is not an integer, so callers see RecordNotFound
                    // rather than an exception.
                    Tools.SetDataResponseList(ref _responseLockoutList,  ErrorCodes.RecordNotFound, Interfaces.FIS_I_LOCKOUTS_L);
                }
            }
            catch (Exception ex)
            {
                // Any query failure is folded into the same RecordNotFound result used for bad
                // input, so callers cannot tell the two apart from the code alone.
                Tools.SetDataResponseList(ref _responseLockoutList,  ErrorCodes.RecordNotFound, Interfaces.FIS_I_LOCKOUTS_L);
                // The result of PostError is discarded rather than awaited, so the method returns
                // without waiting on error reporting.
                _ = Tools.PostError(ex);
            }
            return _responseLockoutList;
        }

        /// <summary>
        /// Returns the first stored system setting row.
        /// </summary>
        public async Task<SystemSetting> GetSystemSetting()
        {
            // This fresh instance is returned only if the query throws. Otherwise it is
            // overwritten below.
            var _settingResult = new SystemSetting();
            try
            {
                // FirstOrDefault gives null when the table has no rows, so an empty store yields
                // null while a failed query yields the default instance.
                _settingResult = await _db.Table<Data.Models.SystemSettingModel.SystemSetting>().FirstOrDefaultAsync();
            }
            catch (Exception ex)
            {
                _ = Tools.PostError(ex);
            }

            return _settingResult;
        }
        #region sync team member
        /// <summary>
        /// Returns the team members whose relation and employee record both changed at or after
        /// `pStampSince`, plus one "D" entry per relation deactivated or deleted after it. Returns
        /// null if any query throws.
        /// </summary>
        public async Task<ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>> GetTeamMemberWithSkillSetsAndStamp(int pTeamSeq, DateTime pStampSince, EmployeeKeyType pKeyType)
        {
            ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> _teamEmployeeList = new ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>();
            try
            {
                // Only active, non-deleted relations are candidates for added or updated entries.
                // Removed relations are gathered separately after the loop.
                var _teamEmployees = await _db.Table<Data.Models.TeamModel.TeamEmployeeRelation>().Where(s => s.iTeamSeq == pTeamSeq && s.IsActive == true && s.IsDeleted == false).ToListAsync();
                foreach (var _teamEmployeeRelation in _teamEmployees)
                {
                    List<Data.Models.EmployeeModel.Employee> _employees = new List<Data.Models.EmployeeModel.Employee>();
                    List<Data.Models.EmployeeModel.AdditionalEmployee> _additionalEmployees = new List<Data.Models.EmployeeModel.AdditionalEmployee>();
                    // The relation's own stamp gates both lookups. With `pStampSince` at 10:00, a
                    // relation stamped 09:00 is skipped even if its employee row changed at 12:00.
                    if (pStampSince <= _teamEmployeeRelation.StampDate)
                    {
                        // Seq mode matches by sequence number with no IsActive filter. The id
                        // branch matches by EmployeeId and requires IsActive on both tables.
                        if (pKeyType == EmployeeKeyType.Seq)
                        {
                            _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.iEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq).ToListAsync();
                            // Only the first matching row is used, and it must also be stamped at
                            // or after `pStampSince`. With the relation at 11:00 and the employee
                            // at 09:00, nothing is added from this table.
                            if (_employees != null && _employees.Count > 0 && _employees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                            }
                            // The additional table is matched on its own sequence column against
                            // the relation's employee sequence. This lookup runs even when an
                            // Employee row was found, so one relation can yield two entries.
                            _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.AdditionalEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq).ToListAsync();
                            if (_additionalEmployees != null && _additionalEmployees.Count > 0 && _additionalEmployees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                            }
                        }
                        else
                        {
                            _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId && s.IsActive == true).ToListAsync();
                            if (_employees != null && _employees.Count > 0 && _employees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                            }
                            _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId && s.IsActive == true).ToListAsync();
                            if (_additionalEmployees != null && _additionalEmployees.Count > 0 && _additionalEmployees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                            }
                        }
                    }
                }

                // This uses a strict `>` where the loop above uses `>=`. A relation deactivated at
                // exactly `pStampSince` is not reported as deleted.
                var _teamEmployeeToDelete = await _db.Table<Data.Models.TeamModel.TeamEmployeeRelation>().Where(s => s.iTeamSeq == pTeamSeq && s.StampDate > pStampSince && (s.IsDeleted == true || s.IsActive == false)).ToListAsync();
                if (_teamEmployeeToDelete != null && _teamEmployeeToDelete.Count > 0)
                {
                    foreach (var _employeeToDelete in _teamEmployeeToDelete)
                    {
                        // Deletion entries are built from the relation's fields alone, with no
                        // employee lookup, so they carry only team and employee keys plus the "D"
                        // action.
                        _teamEmployeeList.Add(new Data.Models.EmployeeModel.TeamEmployee
                        {
                            iTeamSeq = _employeeToDelete.iTeamSeq,
                            TeamId = _employeeToDelete.TeamId,
                            Seq = _employeeToDelete.iEmployeeSeq,
                            EmpID = _employeeToDelete.EmployeeId,
                            StampAction = "D"
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception discards entries already collected, so callers must treat null as
                // failure and an empty collection as "no changes".
                _teamEmployeeList = null;
                _ = Tools.PostError(ex);
            }
            return _teamEmployeeList;
        }

        /// <summary>
        /// Runs the same queries, filters and deletion pass as GetTeamMemberWithSkillSetsAndStamp,
        /// so a change to either body needs mirroring in the other to keep their results alike.
        /// </summary>
        public async Task<ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>> GetTeamMemberWithStamp(int pTeamSeq, DateTime pStampSince, EmployeeKeyType pKeyType)
        {
            ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> _teamEmployeeList = new ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>();
            try
            {
                var _teamEmployees = await _db.Table<Data.Models.TeamModel.TeamEmployeeRelation>().Where(s => s.iTeamSeq == pTeamSeq && s.IsActive == true && s.IsDeleted == false).ToListAsync();
                foreach (var _teamEmployeeRelation in _teamEmployees)
                {
                    List<Data.Models.EmployeeModel.Employee> _employees = new List<Data.Models.EmployeeModel.Employee>();
                    List<Data.Models.EmployeeModel.AdditionalEmployee> _additionalEmployees = new List<Data.Models.EmployeeModel.AdditionalEmployee>();
                    // Same gate as the other stamp method: a relation stamped before `pStampSince`
                    // contributes nothing, whatever its employee rows hold.
                    if (pStampSince <= _teamEmployeeRelation.StampDate)
                    {
                        if (pKeyType == EmployeeKeyType.Seq)
                        {
                            _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.iEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq).ToListAsync();
                            if (_employees != null && _employees.Count > 0 && _employees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                            }
                            _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.AdditionalEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq).ToListAsync();
                            if (_additionalEmployees != null && _additionalEmployees.Count > 0 && _additionalEmployees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                            }
                        }
                        else
                        {
                            _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId && s.IsActive == true).ToListAsync();
                            if (_employees != null && _employees.Count > 0 && _employees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                            }
                            _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId && s.IsActive == true).ToListAsync();
                            if (_additionalEmployees != null && _additionalEmployees.Count > 0 && _additionalEmployees[0].StampDate >= pStampSince)
                            {
                                _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                            }
                        }
                    }
                }

                // Removed relations need a stamp strictly after `pStampSince`, unlike the
                // inclusive bound used for active ones.
                var _teamEmployeeToDelete = await _db.Table<Data.Models.TeamModel.TeamEmployeeRelation>().Where(s => s.iTeamSeq == pTeamSeq && s.StampDate > pStampSince && (s.IsDeleted == true || s.IsActive == false)).ToListAsync();
                if (_teamEmployeeToDelete != null && _teamEmployeeToDelete.Count > 0)
                {
                    foreach (var _employeeToDelete in _teamEmployeeToDelete)
                    {
                        _teamEmployeeList.Add(new Data.Models.EmployeeModel.TeamEmployee
                        {
                            iTeamSeq = _employeeToDelete.iTeamSeq,
                            TeamId = _employeeToDelete.TeamId,
                            Seq = _employeeToDelete.iEmployeeSeq,
                            EmpID = _employeeToDelete.EmployeeId,
                            StampAction = "D"
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Partial results are dropped on failure and null is returned.
                _teamEmployeeList = null;
                _ = Tools.PostError(ex);
            }
            return _teamEmployeeList;
        }

        /// <summary>
        /// Returns every active team member with no change-time filter and no deletion entries. A
        /// relation can still yield up to two entries, one per table.
        /// </summary>
        public async Task<ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>> GetTeamMemberWithSkillSets(int pTeamSeq, EmployeeKeyType pKeyType)
        {
            ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> _teamEmployeeList = new ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>();
            try
            {
                var _teamEmployees = await _db.Table<Data.Models.TeamModel.TeamEmployeeRelation>().Where(s => s.iTeamSeq == pTeamSeq && s.IsActive == true && s.IsDeleted == false).ToListAsync();
                foreach (var _teamEmployeeRelation in _teamEmployees)
                {
                    // In Seq mode neither table is filtered on IsActive, so inactive employee rows
                    // linked to an active relation are still returned.
                    if (pKeyType == EmployeeKeyType.Seq)
                    {
                        var _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.iEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq).ToListAsync();
                        if (_employees != null && _employees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                        }
                        var _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.AdditionalEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq).ToListAsync();
                        if (_additionalEmployees != null && _additionalEmployees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                        }
                    }
                    else
                    {
                        // In id mode both tables must have IsActive set, and only the first active
                        // match from each table is mapped.
                        var _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId && s.IsActive == true).ToListAsync();
                        if (_employees != null && _employees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                        }
                        var _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId && s.IsActive == true).ToListAsync();
                        if (_additionalEmployees != null && _additionalEmployees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed query returns null instead of the entries gathered so far.
                _teamEmployeeList = null;
                _ = Tools.PostError(ex);
            }
            return _teamEmployeeList;
        }

        /// <summary>
        /// Returns every active team member with no change-time filter. Here only
        /// AdditionalEmployee rows are filtered on IsActive in both modes, while Employee rows are
        /// taken regardless of it.
        /// </summary>
        public async Task<ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>> GetTeamMember(int pTeamSeq, EmployeeKeyType pKeyType)
        {
            ObservableCollection<Data.Models.EmployeeModel.TeamEmployee> _teamEmployeeList = new ObservableCollection<Data.Models.EmployeeModel.TeamEmployee>();
            try
            {
                var _teamEmployees = await _db.Table<Data.Models.TeamModel.TeamEmployeeRelation>().Where(s => s.iTeamSeq == pTeamSeq && s.IsActive == true && s.IsDeleted == false).ToListAsync();
                foreach (var _teamEmployeeRelation in _teamEmployees)
                {
                    if (pKeyType == EmployeeKeyType.Seq)
                    {
                        var _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.iEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq).ToListAsync();
                        if (_employees != null && _employees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                        }
                        // Unlike the Employee lookup just above, this one requires IsActive, so an
                        // inactive additional row adds no entry.
                        var _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.AdditionalEmployeeSeq == _teamEmployeeRelation.iEmployeeSeq && s.IsActive == true).ToListAsync();
                        if (_additionalEmployees != null && _additionalEmployees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                        }
                    }
                    else
                    {
                        // In id mode this method does not filter Employee on IsActive, unlike
                        // GetTeamMemberWithSkillSets, so an inactive employee with this id is
                        // still mapped.
                        var _employees = await _db.Table<Data.Models.EmployeeModel.Employee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId).ToListAsync();
                        if (_employees != null && _employees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, _employees[0], null, pKeyType));
                        }
                        var _additionalEmployees = await _db.Table<Data.Models.EmployeeModel.AdditionalEmployee>().Where(s => s.EmployeeId == _teamEmployeeRelation.EmployeeId && s.IsActive == true).ToListAsync();
                        if (_additionalEmployees != null && _additionalEmployees.Count > 0)
                        {
                            _teamEmployeeList.Add(MapTeamEmployee(_teamEmployeeRelation, null, _additionalEmployees[0], pKeyType));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers receive null on any exception and must tell it apart from an empty team.
                _teamEmployeeList = null;
                _ = Tools.PostError(ex);
            }
            return _teamEmployeeList;
        }
        #endregion
    }
}
