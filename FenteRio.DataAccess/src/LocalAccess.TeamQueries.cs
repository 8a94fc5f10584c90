/*
 * Turns a team's stored member links into sorted, display-ready TeamEmployee rows, and reads teams
 * from the same local SQLite connection. QueryEmployeesByTemplateGroup first loads the team's
 * TeamEmployeeRelation rows. It resolves regular employees by sequence and additional employees by
 * their local SQLite sequence, then merges both kinds into one list. It builds each row's display
 * text from the card number or the ID, sorts by that text, and copies last-punch status back from
 * the relation rows. Both methods log failures through Tools.PostError and then rethrow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FenteRio.Data.Models;
using FenteRio.Data.Models.TeamModel;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.EmployeeModel;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        /// <summary>
        /// The key type picks the text that identifies each person: the card number for CARD, cID
        /// otherwise. With CARD, people without a positive card number are left out of the result.
        /// </summary>
        public async Task<ObservableCollection<TeamEmployee>> QueryEmployeesByTemplateGroup(int pTeamSeq, EmployeeKeyType pKeyType)
        {
            ObservableCollection<TeamEmployee> mRet = null;
            try
            {
                // Each relation row points at either a regular employee (iEmployeeSeq > 0) or an
                // additional employee (iEmployeeSeq == 0, using iAdditionalEmployeeSeq).
                var teamEmployees = await _db.Table<TeamEmployeeRelation>().Where(t => t.iTeamSeq == pTeamSeq).ToListAsync();
                List<Employee> employees = null;
                List<int> selectedEmpSeqList = null;
                List<Employee> employeeList = new List<Employee>();
                var iTotalSelectedEmployees = teamEmployees.Count();
                // Stays 0 for 999 or fewer relations, which selects the single-query branch.
                // Example: 2500 relations give 2500 / 999 + 1 = 3 pages, holding 999, 999 and 502
                // ids.
                var iTotalPagesForSelectedEmployees = 0;
                //SQLite datatype only accepts 999 count for passing large list in Linq condition
                if (iTotalSelectedEmployees > 999)
                    iTotalPagesForSelectedEmployees = (iTotalSelectedEmployees / 999) + 1;
                if (iTotalPagesForSelectedEmployees > 1)
                {
                    for (int i = 0; i < iTotalPagesForSelectedEmployees; i++)
                    {
                        // Page i skips the first 999 * i regular-employee ids, so each Contains
                        // query passes at most 999 values.
                        selectedEmpSeqList = teamEmployees.Where(e => e.iEmployeeSeq > 0).Select(e => e.iEmployeeSeq).Skip(999 * i).Take(999).ToList();

                        employees = await _db.Table<Employee>().Where(e => selectedEmpSeqList.Contains(e.iSeq)).ToListAsync();
                        employeeList.AddRange(employees);
                    }
                    // The accumulated pages replace the last single page, so later code sees every
                    // employee.
                    employees = employeeList;
                }
                else
                {
                    selectedEmpSeqList = teamEmployees.Where(e => e.iEmployeeSeq > 0).Select(e => e.iEmployeeSeq).ToList();
                    employees = await _db.Table<Employee>().Where(e => selectedEmpSeqList.Contains(e.iSeq)).ToListAsync();
                }
                // Only rows with no regular employee contribute additional-employee ids.
                List<int> selectedEnrollEmpSeqList = teamEmployees.Where(e => e.iEmployeeSeq == 0).Select(e => e.iAdditionalEmployeeSeq).ToList();
                // All additional employees are loaded and then filtered in memory, so the
                // 999-value limit does not apply here. A null iSQLiteSeq makes .Value throw.
                List<AdditionalEmployee> additionalEmployeeList = await _db.Table<AdditionalEmployee>().ToListAsync();
                additionalEmployeeList = additionalEmployeeList.Where(b => selectedEnrollEmpSeqList.Contains(b.iSQLiteSeq.Value)).ToList();

                // Regular rows get iAdditionalEmployeeSeq 0, and additional rows get iSeq 0. The
                // punch-status loop below relies on this to tell the two kinds apart.
                var allEmployees = employees.Select(a => new TeamEmployee
                {
                    iSeq = a.iSeq,
                    iAdditionalEmployeeSeq = 0,
                    cID = a.cID,
                    cFirstName = a.cFirstName,
                    cLastName = a.cLastName,
                    nCardNumber = a.nCardNumber
                }).Union(additionalEmployeeList.Select(b => new TeamEmployee
                {
                    iSeq = 0,
                    iAdditionalEmployeeSeq = b.iSQLiteSeq.Value,
                    cID = b.cID,
                    cFirstName = b.cFirstName,
                    cLastName = b.cLastName,
                    nCardNumber = b.nCardNumber
                })).ToList();

                if (teamEmployees != null)
                {
                    foreach (TeamEmployee e in allEmployees)
                    {
                        if (pKeyType == EmployeeKeyType.CARD)
                        {
                            e.cEmployeeDisplayText = Tools.GetEmployeeDisplayString(e.nCardNumber.ToString(), e.cFirstName, e.cLastName,
                                _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
                        }
                        else
                        {
                            e.cEmployeeDisplayText = Tools.GetEmployeeDisplayString(e.cID, e.cFirstName, e.cLastName,
                                _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
                        }
                    }
                    // Filtering happens after the display text is built, so dropped rows never
                    // affect the sort.
                    if (pKeyType == EmployeeKeyType.CARD)
                    {
                        allEmployees = allEmployees.Where(e => e.nCardNumber > 0).ToList();
                    }
                    allEmployees = allEmployees.OrderBy(e => e.cEmployeeDisplayText).ToList();
                    // Every relation is checked for each employee, and the last matching
                    // relation's punch status is the one kept.
                    foreach (TeamEmployee e in allEmployees)
                    {
                        foreach (TeamEmployeeRelation tm in teamEmployees)
                        {
                            if (e.iSeq > 0)
                            {
                                if (tm.iEmployeeSeq == e.iSeq)
                                {
                                    e.LastPunchStatusImage = tm.LastPunchStatusImage;
                                    e.LastPunchStatusTime = tm.LastPunchStatusTime;
                                }
                            }
                            else
                            {
                                if (tm.iAdditionalEmployeeSeq == e.iAdditionalEmployeeSeq)
                                {
                                    e.LastPunchStatusImage = tm.LastPunchStatusImage;
                                    e.LastPunchStatusTime = tm.LastPunchStatusTime;
                                }
                            }
                        }
                    }
                    mRet = new ObservableCollection<TeamEmployee>(allEmployees);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                // Logged first, then rethrown, so callers still see the failure.
                throw ex;
            }
            return mRet;
        }

        /// <summary>
        /// A pTeamSeq of 0 or less returns every team. A positive value returns only the teams with
        /// that iTeamSeq.
        /// </summary>
        public async Task<ObservableCollection<Team>> SelectTeamList(int pTeamSeq = 0)
        {
            ObservableCollection<Team> mRet = null;
            try
            {
                var query = _db.Table<Team>();
                if (pTeamSeq > 0)
                    query = query.Where(a => a.iTeamSeq == pTeamSeq);

                List<Team> todoList = await query.ToListAsync();
                // mRet stays null only when the query gives back no list. An empty result still
                // yields an empty collection.
                if (todoList != null)
                {
                    mRet = new ObservableCollection<Team>(todoList);
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                throw ex;
            }
            return mRet;
        }
    }
}
