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
                    // is refreshed and the request is sent once more rather than reporting the
                    // failure straight away.
                    if (groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || groupsResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenInvalid)
                    {
                        // A refresh counts as successful only when it returns a non-null response
                        // carrying a Guid value. Anything else ends the retry.
                        DataResponse<Guid?> isRefreshed = await RefreshAuthToken();
                        // The retry sends the same request once, and its result goes through the
                        // same null check. Its error code, not the first one, is what gets returned.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            groupsResult = await GetDataList<Data.Models.GroupModel.Group>("Group", "GetGroups", "", "");
                            if (groupsResult == null)
                            {
                                Tools.SetDataResponseList<Data.Models.GroupModel.Group>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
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

        #endregion
    }

#pragma warning restore CS1591, CS1573, CS0419, CS1658, CS0168, CA1416
}
