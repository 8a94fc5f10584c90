namespace FenteRio.DataAccess
{
#pragma warning disable CS1591, CS1573, CS0419, CS1658, CS0168, CA1416

    using FenteRio.Data;
    using FenteRio.Data.Models.AuthenticationModel;
    using FenteRio.Data.Models.WebApiModel;
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;

    internal partial class ServerAccess
    {
        #region Groups
        /// <summary>
        /// Get all the available Groups
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.GroupModel.Group>> GetGroups<T>()
        {
            // Starts from the default list response so every path below returns a non-null result
            // with an error code, even when the call throws.
            DataResponseList<Data.Models.GroupModel.Group> result = Tools.GetDefaultResponseList<Data.Models.GroupModel.Group>();
            try
            {
                // Empty query and body: the group list is not filtered by any argument, so all
                // callers get the same server result.
                DataResponseList<Data.Models.GroupModel.Group> groupsResult = await GetDataList<Data.Models.GroupModel.Group>("Group", "GetGroups", "", "");
                if (groupsResult != null)
                {
                    // Both an expired and an invalid token are treated as recoverable: the token
                    // is refreshed and the whole method is called again rather than reporting the
                    // failure straight away.
                    if (groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenInvalid)
                    {
                        // A refresh counts as successful only when it returns a non-null response
                        // carrying a Guid value. Anything else ends the retry.
                        DataResponse<Guid?> isRefreshed = await RefreshAuthToken();
                        // The retry re-enters this method, so its result has already been through
                        // the same null, token and exception handling. Its error code, not the
                        // first one, is what gets returned.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                            groupsResult = await GetGroups<T>();
                        else
                        {
                            // When the refresh fails, the original token error code is copied into
                            // the result, so callers can tell an authorisation failure from a
                            // network one.
                            Tools.SetDataResponseList<Data.Models.GroupModel.Group>(ref result, groupsResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                            return result;
                        }
                    }
                    // Any other error code, including success, is passed through unchanged from
                    // the server response.
                    result = groupsResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.GroupModel.Group>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // Every exception is reported to the caller as a network error and is also posted
                // through Tools.PostError. Nothing is rethrown.
                Tools.SetDataResponseList<Data.Models.GroupModel.Group>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }

        /// <summary>
        /// Get all the available GroupValues for GroupNumber
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.GroupModel.GroupValue>> GetGroupValues<T>(int pGroupNumber, int pPrimaryGroupNumber, int pPrimaryGroupValueSeq)
        {
            // Access values default to zero and are sent as zero when the matching profile part is
            // absent.
            DataResponseList<Data.Models.GroupModel.GroupValue> result = Tools.GetDefaultResponseList<Data.Models.GroupModel.GroupValue>();
            int wUserAccessSeq = 0;
            int wEmployeeAccessSeq = 0;
            int wClockID = 0;

            // Without a profile no request is made at all, and the result carries
            // InvalidParameters instead of a network error.
            if (_context.Profile != null)
            {
                // User and Employee are checked separately, so one of them may be sent as zero
                // while the other carries its real access sequence.
                if (_context.Profile.User != null)
                {
                    wUserAccessSeq = _context.Profile.User.iAccessSeq;
                }
                if (_context.Profile.Employee != null)
                {
                    wEmployeeAccessSeq = _context.Profile.Employee.iAccessSeq;
                }
                // The clock id comes from ClockProfile, not Profile, but it is read only when
                // Profile is present.
                if (_context.ClockProfile != null)
                {
                    wClockID = _context.ClockProfile.iClockID;
                }
                try
                {
                    // UserSeq, EmployeeSeq and isBypassAccess are always sent as fixed values.
                    // Only the group numbers, the two access sequences and the clock id vary per
                    // call.
                    string credentials = $"GroupNumber={pGroupNumber}&UserAccessSeq={wUserAccessSeq}&EmployeeAccessSeq={wEmployeeAccessSeq}&PrimaryGroupNumber={pPrimaryGroupNumber}&PrimaryGroupValueSeq={pPrimaryGroupValueSeq}&UserSeq=0&EmployeeSeq=0&isBypassAccess=false&ClockSeq={wClockID}";

                    var groupsResult = await GetDataList<Data.Models.GroupModel.GroupValue>("Group", "GetGroupValues", credentials, "");
                    if (groupsResult != null)
                    {
                        // Same token handling as GetGroups: an expired or invalid token triggers a
                        // refresh and a full re-entry.
                        if (groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenInvalid)
                        {
                            DataResponse<Guid?> isRefreshed = await RefreshAuthToken();
                            // The retry passes the same three arguments back in, but it re-reads
                            // the profile, so access sequences changed by the refresh are picked
                            // up.
                            if (isRefreshed != null && isRefreshed.Data.HasValue)
                                groupsResult = await GetGroupValues<T>(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);
                            else
                            {
                                Tools.SetDataResponseList<Data.Models.GroupModel.GroupValue>(ref result, groupsResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        // Non-token error codes and successful results are returned as the server
                        // gave them.
                        result = groupsResult;
                    }
                    else
                        Tools.SetDataResponseList<Data.Models.GroupModel.GroupValue>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                }
                catch (Exception ex)
                {
                    Tools.SetDataResponseList<Data.Models.GroupModel.GroupValue>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    Tools.PostError(ex);
                }
            }
            else
                Tools.SetDataResponseList<Data.Models.GroupModel.GroupValue>(ref result, Data.Enumerations.ErrorCodes.InvalidParameters, Data.Enumerations.Interfaces.ClassNameServerAccess);

            // The InvalidParameters, network and token error paths all converge here.
            return result;
        }

        /// <summary>
        /// Get all the available Group Linkages
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.GroupModel.GroupLinkage>> GetGroupLinkages<T>()
        {
            // Default response, so the caller never receives null.
            DataResponseList<Data.Models.GroupModel.GroupLinkage> result = Tools.GetDefaultResponseList<Data.Models.GroupModel.GroupLinkage>();
            try
            {
                // Like GetGroups, this request takes no query or body, so the result does not
                // depend on the current profile on this side.
                DataResponseList<Data.Models.GroupModel.GroupLinkage> groupsResult = await GetDataList<Data.Models.GroupModel.GroupLinkage>("Group", "GetGroupLinkages", "", "");
                if (groupsResult != null)
                {
                    // An expired or invalid token leads to a refresh followed by a recursive call.
                    // Other codes fall through.
                    if (groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenInvalid)
                    {
                        DataResponse<Guid?> isRefreshed = await RefreshAuthToken();
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                            groupsResult = await GetGroupLinkages<T>();
                        else
                        {
                            // A failed refresh keeps the server's token error code rather than
                            // replacing it with a network error.
                            Tools.SetDataResponseList<Data.Models.GroupModel.GroupLinkage>(ref result, groupsResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                            return result;
                        }
                    }
                    result = groupsResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.GroupModel.GroupLinkage>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList<Data.Models.GroupModel.GroupLinkage>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }

        /// <summary>
        /// Get all the available Group Linkage details
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.GroupModel.GroupLinkageDetails>> GetGroupLinkageDetails<T>()
        {
            // Default response, so the caller never receives null.
            DataResponseList<Data.Models.GroupModel.GroupLinkageDetails> result = Tools.GetDefaultResponseList<Data.Models.GroupModel.GroupLinkageDetails>();
            try
            {
                // Linkage details are fetched separately from the linkages themselves, with no
                // arguments.
                DataResponseList<Data.Models.GroupModel.GroupLinkageDetails> groupsResult = await GetDataList<Data.Models.GroupModel.GroupLinkageDetails>("Group", "GetGroupLinkageDetails", "", "");
                if (groupsResult != null)
                {
                    if (groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenInvalid)
                    {
                        DataResponse<Guid?> isRefreshed = await RefreshAuthToken();
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                            groupsResult = await GetGroupLinkageDetails<T>();
                        else
                        {
                            // A failed refresh returns the token error code immediately, skipping
                            // the assignment below.
                            Tools.SetDataResponseList<Data.Models.GroupModel.GroupLinkageDetails>(ref result, groupsResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                            return result;
                        }
                    }
                    result = groupsResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.GroupModel.GroupLinkageDetails>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList<Data.Models.GroupModel.GroupLinkageDetails>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }

        #endregion
    }

#pragma warning restore CS1591, CS1573, CS0419, CS1658, CS0168, CA1416
}
