/*
 * Reads lockout schedules and group data (groups, access, linkage and values) from the local
 * SQLite database through the shared _db connection. GetLockoutSchedules and GetGroups return a
 * bare ObservableCollection, and errors are only passed to Tools.PostError. The other group
 * queries wrap their rows in a DataResponseList from Tools.GetDefaultResponseList and set its
 * status with Tools.SetDataResponseList. Each query loads the matching rows into memory with
 * ToListAsync and copies them into a new collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using SQLite;

namespace FenteRio.DataAccess
{
    internal partial class LocalAccess
    {
        #region Lockout
        #endregion Lockout
        #region Message
        #endregion Message
        #region Schedule
        /// <summary>
        /// Get Schedules
        /// </summary>
        /// <param name="EmployeeSeq"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<LockoutSchedule>> GetLockoutSchedules(int EmployeeSeq)
        {
            // Created before the query so callers get an empty collection, not null, when the read
            // throws.
            ObservableCollection<LockoutSchedule> Response = new ObservableCollection<LockoutSchedule>();
            try
            {
                List<LockoutSchedule> LocalList;

                // A positive sequence returns only that employee's schedules, and zero or a
                // negative value returns every schedule. For example, 12 returns only rows with
                // iEmployeeSeq 12, and 0 returns the whole table.
                if (EmployeeSeq > 0)
                {
                    // SQLite-net turns this lambda into a WHERE clause, so the filtering runs in
                    // the database rather than over rows already loaded.
                    LocalList = (await _db.Table<LockoutSchedule>().Where(s => s.iEmployeeSeq == EmployeeSeq).ToListAsync());
                }
                else
                {
                    LocalList = (await _db.Table<LockoutSchedule>().ToListAsync());
                }

                // When LocalList is null, the empty collection created above is returned
                // unchanged.
                if (LocalList != null) { Response = new ObservableCollection<LockoutSchedule>(LocalList); }
            }
            catch(Exception Error) { Tools.PostError(Error, ""); }

            return Response;
        }
        #endregion Schedule
        #region Group
        /// <summary>
        /// Get Groups
        /// </summary>
        /// <returns></returns>
        public async Task<ObservableCollection<Group>> GetGroups()
        {
            // Starts empty so that a failed read still returns a usable collection.
            ObservableCollection<Group> Response = new ObservableCollection<Group>();
            try
            {
                List<Group> LocalList = (await _db.Table<Group>().ToListAsync());

                if (LocalList != null) { Response = new ObservableCollection<Group>(LocalList); }
            }
            catch (Exception Error) { Tools.PostError(Error, ""); }

            return Response;
        }
        /// <summary>
        /// Get Group List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public async Task<DataResponseList<Group>> GetGroupList<T>()
        {
            // Holds the defaults from Tools.GetDefaultResponseList until one of the branches below
            // sets the status.
            DataResponseList<Group> Response = Tools.GetDefaultResponseList<Group>();
            try
            {
                List<Group> LocalList = (await _db.Table<Group>().ToListAsync());

                // An empty table still counts as success here and gives OK with an empty DataList.
                // Only a null list is reported as no data.
                if(LocalList != null)
                {
                    Response.DataList = new ObservableCollection<Group>(LocalList);
                    Tools.SetDataResponseList(ref Response, ErrorCodes.OK, Interfaces.IF0205);
                }
                else
                {
                    Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                }
            }
            catch(Exception Error)
            {
                // Any exception is marked ClientErrorNoData with IF0207, the same codes as a null
                // list, so the codes alone do not separate a failure from missing data.
                Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                Tools.PostError(Error, "");
            }

            return Response;
        }
        /// <summary>
        /// Get Group Access
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<GroupAccess>> GetGroupAccess()
        {
            // Same pattern as GetGroupList, applied to the GroupAccess table.
            DataResponseList<GroupAccess> Response = Tools.GetDefaultResponseList<GroupAccess>();
            try
            {
                List<GroupAccess> LocalList = (await _db.Table<GroupAccess>().ToListAsync());

                if(LocalList != null)
                {
                    Response.DataList = new ObservableCollection<GroupAccess>(LocalList);
                    Tools.SetDataResponseList(ref Response, ErrorCodes.OK, Interfaces.IF0205);
                }
                else
                {
                    Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                }
            }
            catch(Exception Error)
            {
                Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                Tools.PostError(Error, "");
            }

            return Response;
        }
        /// <summary>
        /// Get Group Linkage
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public async Task<DataResponseList<GroupLinkage>> GetGroupLinkage<T>()
        {
            // Same pattern for the GroupLinkage table, so an empty table also returns OK here.
            DataResponseList<GroupLinkage> Response = Tools.GetDefaultResponseList<GroupLinkage>();
            try
            {
                List<GroupLinkage> LocalList = (await _db.Table<GroupLinkage>().ToListAsync());

                if(LocalList != null)
                {
                    Response.DataList = new ObservableCollection<GroupLinkage>(LocalList);
                    Tools.SetDataResponseList(ref Response, ErrorCodes.OK, Interfaces.IF0205);
                }
                else
                {
                    Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                }
            }
            catch(Exception Error)
            {
                Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                Tools.PostError(Error, "");
            }

            return Response;
        }
        /// <summary>
        /// Get Group Values
        /// </summary>
        /// <param name="pGroupNumber"></param>
        /// <returns></returns>
        public async Task<DataResponseList<GroupValue>> GetGroupValues<T>(int pGroupNumber)
        {
            DataResponseList<GroupValue> Response = Tools.GetDefaultResponseList<GroupValue>();
            try
            {
                // This empty list is always replaced by one of the two queries below.
                List<GroupValue> LocalList = new List<GroupValue>();
                // Only group numbers 1 through 20 filter the rows, and any value outside that
                // range reads every GroupValue row. For example, 7 returns only rows whose
                // iGroupNumber is 7, while 0 or 21 returns them all.
                if (pGroupNumber > 0 && pGroupNumber < 21)
                {
                    LocalList = (await _db.Table<GroupValue>().Where(g => g.iGroupNumber == pGroupNumber).ToListAsync());
                }
                else
                {
                    LocalList = (await _db.Table<GroupValue>().ToListAsync());
                }

                if(LocalList != null)
                {
                    // Unlike the other group queries, an empty result here is reported as
                    // ClientErrorNoData with IF0207, and DataList is not set. A group number with
                    // no stored values therefore gets the same codes as a failed read.
                    if(LocalList.Count > 0)
                    {
                        Response.DataList = new ObservableCollection<GroupValue>(LocalList);
                        Tools.SetDataResponseList(ref Response, ErrorCodes.OK, Interfaces.IF0205);
                    }
                    else
                    {
                        Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                    }
                }
                else
                {
                    Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                }
            }
            catch(Exception Error)
            {
                // Exceptions end with the same no-data status, set before the error is posted.
                Tools.SetDataResponseList(ref Response, ErrorCodes.ClientErrorNoData, Interfaces.IF0207);
                Tools.PostError(Error, "");
            }

            return Response;
        }
        #endregion Group
    }
}
