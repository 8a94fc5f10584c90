/*
 * Serves files, function keys, the global lockout, groups, group values and group linkage details
 * to callers, mostly from in-memory fields on the shared DataContext. Lists and the lockout are
 * filled from local storage when their field is empty, while files and group linkage details can
 * come from the server. Function keys and groups are also copied once into ClockAuth when it
 * exists and has none yet. Exceptions are passed to Tools.PostError and swallowed, so callers get
 * a default response or whatever is currently held in memory.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.LockoutModel;


namespace FenteRio.DataAccess
{
    public partial class DataContext
        : IDataContext
    {
        #region File

        /// <summary>
        /// Gets file.
        /// </summary>
        public async Task<DataResponse<Stream>> GetFile(Guid fileId)
        {
            // The default response is returned unchanged when the server call fails or throws, so
            // callers must check _errorCode rather than rely on Data.
            DataResponse<Stream> responseFile = Tools.GetDefaultResponse<Stream>();

            //server get
            try
            {
                // The server response replaces the default only when its _errorCode is none; any
                // other server error falls back to the default.
                DataResponse<Stream> responseServer = await _serverAccess.GetFile(fileId);

                //if good, else just use default
                if (responseServer._errorCode == ErrorCodes.none)
                {
                    responseFile = responseServer;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                //do nothing as no connection
            }

            return responseFile;
        }

        #endregion //File

        #region FunctionKey

        /// <summary>
        /// Gets key.
        /// </summary>
        public async Task<ObservableCollection<FunctionKey>> GetFunctionKey()
        {
            try
            {
                // The list is loaded from local storage on first use and reloaded whenever it is
                // empty; a non-empty list is never refreshed here.
                if (ClockFunctionKeyList == null)
                {
                    ClockFunctionKeyList = await _localAccess.GetFunctionKey();
                }

                if (ClockFunctionKeyList.Count == 0)
                {
                    ClockFunctionKeyList = await _localAccess.GetFunctionKey();
                }

                //save in memory
                if (ClockAuth != null)
                {
                    // ClockAuth receives the same collection reference only if it has no list yet,
                    // so a later reload of ClockFunctionKeyList does not reach ClockAuth.
                    if (ClockAuth.ClockFunctionKeyList == null)
                    {
                        ClockAuth.ClockFunctionKeyList = ClockFunctionKeyList;
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                //do nothing as no connection
            }

            // If the local read throws before the first assignment, this can still be null.
            return ClockFunctionKeyList; // return whatever is stored in memory
        }

        #endregion //FunctionKey

        #region GlobalLockout

        /// <summary>
        /// Gets the global lockout
        /// </summary>
        /// <returns>GlobalLockout</returns>
        public async Task<GlobalLockout> GetGlobalLockout()
        {
            // The lockout is re-read from local storage while it is missing or has lockout type 0;
            // once a non-zero type is cached, it is reused without another read.
            if (GlobalLock == null || (GlobalLock != null && GlobalLock.nLockoutType == 0))
            {
                DataResponse<GlobalLockout> resp = await _localAccess.GetGlobalLockout();

                if (resp._errorCode == ErrorCodes.none && resp != null)
                {
                    // On a failed read the previous GlobalLock is kept, which may still be null.
                    GlobalLock = resp.Data;
                }
            }

            return GlobalLock; // return whatever is stored in memory
        }

        /// <summary>
        /// Gets the global lockout directly from the backing db
        /// </summary>
        /// <returns>DataResponse<GlobalLockout></returns>
        public async Task<DataResponse<GlobalLockout>> RetrieveGlobalLockout()
        {
            // Reads straight from local storage and leaves the cached GlobalLock untouched.
            return await _localAccess.GetGlobalLockout();
        }

        #endregion

        #region Group

        /// <summary>
        /// Gets groups.
        /// </summary>
        public async Task<ObservableCollection<Group>> GetGroups()
        {
            try
            {
                //first time call, go local, else leave as is
                bool bComeFromLocal = false;
                // bComeFromLocal records whether Groups was just reloaded, so GroupList is rebuilt
                // only after a reload.
                if (Groups == null)
                {
                    Groups = await _localAccess.GetGroup();
                    bComeFromLocal = true;
                }
                else
                {
                    if (Groups.Count == 0)
                    {
                        Groups = await _localAccess.GetGroup();
                        bComeFromLocal = true;
                    }
                }

                //reset group id list
                if (bComeFromLocal)
                {
                    // GroupList mirrors the group numbers in Groups order; for example, groups
                    // numbered 3 and 7 give [3, 7].
                    GroupList.Clear();

                    for (int i = 0; i < Groups.Count; i++)
                    {
                        GroupList.Add(Groups[i].iGroupNumber);
                    }
                }

                //save in memory
                if (ClockAuth != null)
                {
                    if (ClockAuth.Groups == null)
                    {
                        // ClockAuth gets new objects holding only the caption and number, and they
                        // are built only once, so later reloads of Groups do not change them.
                        ClockAuth.Groups = new ObservableCollection<FenteRio.Data.Models.Base.GroupModel.Group>();

                        for (int i = 0; i < Groups.Count; i++)
                        {
                            FenteRio.Data.Models.Base.GroupModel.Group group = new FenteRio.Data.Models.Base.GroupModel.Group();

                            group.cGroupCaption = Groups[i].cGroupCaption;
                            group.iGroupNumber = Groups[i].iGroupNumber;

                            ClockAuth.Groups.Add(group);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                //do nothing as no connection
            }

            return Groups; // return whatever is stored in memory
        }

       /// <summary>
       /// Gets group values based on a group number and connection id.
       /// </summary>
       public async Task<GroupValue> GetGroupValue(int pGroupNumber, bool pConnected, int pPrimaryGroupNumber, int pPrimaryGroupValueSeq, string GroupVal)
        {
            // Starts from an empty GroupValue, so a caller gets a blank object rather than null
            // when nothing matches or the lookup fails.
            GroupValue gv = new GroupValue();

            try
            {
                // The candidate values are scoped by the group number, the connection flag and the
                // primary group number and sequence.
                DataResponseList<GroupValue> response = await GetCurrentGroupValues<GroupValue>(pGroupNumber, pConnected, pPrimaryGroupNumber, pPrimaryGroupValueSeq);

                if (response != null && response._errorCode == ErrorCodes.none && response.DataList != null)
                {
                    foreach (GroupValue u in response.DataList)
                    {
                        // String equality is exact and case-sensitive, and the first match wins,
                        // so later duplicates are ignored.
                        if (u.cGroupValue == GroupVal)
                        {
                            gv = u;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                //do nothing as no connection
            }

            return gv;
        }



        /// <summary>
        /// Gets the group linkage details.
        /// </summary>
        public async Task<DataResponseList<GroupLinkageDetails>> GetGroupLinkageDetails<T>()
        {
            //local first, server check later
            DataResponseList<GroupLinkageDetails> responseList = Tools.GetDefaultResponseList<GroupLinkageDetails>();

            #region GroupLinkageDetails

            try
            {
                // A non-empty cached list is marked as success, which causes the server branch
                // below to be skipped.
                if (GroupLinkageDetails != null && GroupLinkageDetails.Count > 0)
                {
                    responseList.DataList = GroupLinkageDetails;
                    responseList._errorCode = ErrorCodes.none;
                    responseList._interfaceID = Interfaces.PunchTransaction_205;
                }

                //if bad, get from server
                if (responseList._errorCode != ErrorCodes.none) // error, get from server, else just use local
                {
                    // The server is contacted only when either auth token is present; otherwise
                    // the default error response is returned.
                    if (Auth.uAuthToken != null || ClockAuth.uAuthToken != null)
                    {
                        //server
                        DataResponseList<GroupLinkageDetails> responseServerList = await _serverAccess.GetGroupLinkageDetails<T>();

                        //if good, then replace and store locally
                        if (responseServerList != null)
                        {
                            // The server response is adopted as a whole, even if its own
                            // _errorCode reports a failure, but the cache is replaced only when
                            // DataList is non-null.
                            responseList = responseServerList;
                            if (responseList.DataList != null)
                            {
                                GroupLinkageDetails = responseList.DataList;
                            }
                        }
                        else
                        {
                            // A null server response is reported as returnedNoRecordsFromServer
                            // under GroupLinkageService_207.
                            Tools.SetDataResponseList(ref responseList, ErrorCodes.returnedNoRecordsFromServer, Interfaces.GroupLinkageService_207);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                //do nothing as no connection
            }

            #endregion //GroupLinkageDetails

            // The result is the cached list, the server response, or the default response,
            // depending on which branch ran.
            return responseList;
        }

        #endregion //Group

    }
}
