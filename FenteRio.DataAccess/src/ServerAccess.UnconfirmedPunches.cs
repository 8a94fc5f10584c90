/*
 * Posts a list of unconfirmed punches for an employee to the timesheet endpoint and returns the
 * server's list response. The access and user sequences come from the context only when the
 * current profile type is User; for any other profile both are sent as 0. An access record must be
 * present before anything is sent. An authentication error triggers one RefreshAuthToken call and
 * one repeat of the post.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    using Data.Enumerations;
    using FenteRio.Data;
    using FenteRio.Data.Models;
    using FenteRio.Data.Models.Base.AuthenticationModel;
    using FenteRio.Data.Models.Base.RegistrationModel;
    using FenteRio.Data.Models.MessageModel;
    using FenteRio.Data.Models.SubmitRuleModel;
    using FenteRio.Data.Models.TimesheetModel;
    using FenteRio.Data.Models.WebApiModel;
    using Newtonsoft.Json;

    internal partial class ServerAccess
    {
        public async Task<DataResponseList<PostResponseObject>> PostUnconfirmedPunchProcess(List<UnconfirmedPunch> pUnconfirmedPunchList, int pEmployeeSeq)
        {
            var response = Tools.GetDefaultResponseList<PostResponseObject>();
            // Both stay 0 unless the current profile is a User profile with the matching records
            // present, so an employee profile sends pAccessSeq=0 and pUserSeq=0.
            int mProfileAccess = 0;
            int mProfileUser = 0;
            if (_context.Access != null)
            {
                if (_context.CurrentProfileType == ProfileType.User)
                {
                    if (_context.Access.User != null)
                        mProfileAccess = _context.Access.User.iAccessSeq;
                    // The access sequence comes from Access.User and the user sequence from
                    // Profile.User. Each is checked on its own, so one can be set while the other
                    // stays 0.
                    if (_context.Profile.User != null)
                        mProfileUser = _context.Profile.User.iSeq;
                }
            }
            else
            {
                Tools.SetDataResponseList(ref response, ErrorCodes.DataAccess_NoAccessSaved, Interfaces.DataAccess_ServerAccess);
                return response;
            }

            try
            {
                var data = JsonConvert.SerializeObject(pUnconfirmedPunchList);

                // Example: access 5, employee 12 and no user give
                // pAccessSeq=5&pEmployeeSeq=12&pUserSeq=0.
                var query = $"pAccessSeq={mProfileAccess}&pEmployeeSeq={pEmployeeSeq}&pUserSeq={mProfileUser}";

                var dataResponse = await GetDataList<PostResponseObject>(WebApiController.TimesheetDetail, 
                    WebApiAction.PostUnconfirmedPunchProcess, query, data);
                // On an auth error the token is refreshed and the post is sent once more with the
                // same data and query.
                if (dataResponse != null && (dataResponse._errorCode == ErrorCodes.Server_AuthenticationDataInvalid
                    || dataResponse._errorCode == ErrorCodes.Server_NoAuthenticationData))
                {
                    var tokenResponse = await RefreshAuthToken("");
                    if (tokenResponse != null && tokenResponse.Data != null && tokenResponse.Data.HasValue)
                        dataResponse = await GetDataList<PostResponseObject>(WebApiController.TimesheetDetail,
                            WebApiAction.PostUnconfirmedPunchProcess, query, data);
                    else
                    {
                        // If the refresh returns no token, the first post's server error code is
                        // returned.
                        Tools.SetDataResponseList(ref response, dataResponse._errorCode, Interfaces.DataAccess_ServerAccess);
                        return response;
                    }
                }
                if (dataResponse != null)
                    response = dataResponse;
                else
                    Tools.SetDataResponseList(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
            }
            catch (Exception e)
            {
                // An exception at any point in the try block replaces the response with a
                // data-not-retrieved error and is passed to PostError.
                Tools.SetDataResponseList(ref response, ErrorCodes.DataAccess_DataNotRetrieved, Interfaces.DataAccess_ServerAccess);
                Tools.PostError(e);
            }
            return response;
        }

    }
}
