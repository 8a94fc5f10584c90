/*
 * Builds requests for several server calls and turns each reply into a DataResponse or
 * DataResponseList: timesheet details for all employees, group value strings, announcements,
 * available balances, benefit summaries and group linkage. Each method starts from a default
 * response from Tools. It then replaces that response with the server's result, or sets an error
 * code on it through Tools.SetDataResponse or SetDataResponseList. Exceptions caught inside the
 * try blocks are reported with Tools.PostError instead of being rethrown. Tokens, profiles and
 * access sequences are read from the shared _context, and the timesheet and linkage calls refresh
 * the auth token when the server reports it expired or invalid.
 */
namespace FenteRio.DataAccess
{
    using FenteRio.Data;
    using FenteRio.Data.Enumerations;
    using FenteRio.Data.Models;
    using FenteRio.Data.Models.AnnouncementModel;
    using FenteRio.Data.Models.AuthenticationModel;
    using FenteRio.Data.Models.BenefitSummaryModel;
    using FenteRio.Data.Models.EmergencyContactModel;
    using FenteRio.Data.Models.GroupModel;
    using FenteRio.Data.Models.PaycheckModel;
    using FenteRio.Data.Models.ProfileModel;
    using FenteRio.Data.Models.TimesheetModel;
    using FenteRio.Data.Models.WebApiModel;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;

    internal partial class ServerAccess
    {
        #region GetAllEmpTimesheetDetail
        /// <summary>
        /// Sends an employee timesheet filter to the TimesheetDetail controller and returns the
        /// list typed as T. Without _context.Access the call stops at once with INVALID_ACCESS, and
        /// a null server result becomes INVALID_DATA.
        /// </summary>
        internal async Task<DataResponseList<T>> GetAllEmpTimesheetDetail<T>(List<GroupValue> pGroupValueList, int pUserSeq, int nStatus, PayPeriod pPayPeriod, string pPayCycle, string pFirstName, string pLastName, bool pPayType1, bool pPayType2, bool pPayType3)
        {
            DataResponseList<T> dataResponse = Tools.GetDefaultResponseList<T>();

            // Stays 0 unless the current profile is a user with access data, so employee and clock
            // profiles send AccessSeq=0.
            int accessSeq = 0;
            if (_context.Access != null)
            {
                if (_context.CurrentProfileType == ProfileType.user && _context.Access.User != null) accessSeq = _context.Access.User.iAccessSeq;
                // Joins each group as its number, a colon and its trimmed value, separated by
                // commas. For example, groups (1, "A ") and (3, "B") give "1:A,3:B". A null list
                // leaves the filter empty.
                string groupFilter = "";
                if (pGroupValueList != null)
                {
                    foreach (var groupValue in pGroupValueList)
                    {
                        if (groupFilter != "") groupFilter += ",";
                        groupFilter += groupValue.iGroupNumber.ToString() + ":" + groupValue.cGroupValue.Trim();
                    }
                }

                try
                {
                    // The request is a key=value string joined by &, with each value appended as
                    // it is. The pay type flags go out as True or False, from bool.ToString.
                    string jsonData = "AccessSeq=" + accessSeq.ToString() + "&UserSeq=" + pUserSeq.ToString() + "&NStatus=" + nStatus.ToString() + "&GroupFilter=" + groupFilter + "&PayPeriod=" + pPayPeriod.ToString() +
                                            "&pPayCycle=" + pPayCycle + "&pFirstName=" + pFirstName + "&pLastName=" + pLastName + "&pPayType1=" + pPayType1.ToString() + "&pPayType2=" + pPayType2.ToString() + "&pPayType3=" + pPayType3.ToString();

                    DataResponseList<T> dataResponseResult = await GetDataList<T>("TimesheetDetail", "GetAllEmpTimesheetDetail", jsonData, "");
                    if (dataResponseResult != null)
                    {
                        // On a token error the token is refreshed once. After a successful refresh
                        // the request is made again through GetAllEmpTimesheetDetail, with the
                        // same values in the argument order shown, and that result replaces the
                        // first one.
                        if (dataResponseResult._errorCode == ErrorCodes.TOKEN_EXPIRED || dataResponseResult._errorCode == ErrorCodes.TOKEN_INVALID)
                        {
                            var refreshToken = await RefreshAuthToken("");
                            if (refreshToken != null && refreshToken.Data != null)
                            {
                                dataResponseResult = await GetAllEmpTimesheetDetail<T>(pUserSeq, nStatus, pGroupValueList, pPayPeriod, pPayCycle, pFirstName, pLastName, pPayType1, pPayType2, pPayType3);
                            }
                            else
                            {
                                // If the refresh brings back no token data, the caller receives
                                // the original token error code.
                                Tools.SetDataResponseList<T>(ref dataResponse, dataResponseResult._errorCode);
                                return dataResponse;
                            }
                        }
                        dataResponse = dataResponseResult;
                    }
                    else
                    {
                        Tools.SetDataResponseList<T>(ref dataResponse, ErrorCodes.INVALID_DATA);
                    }
                }
                catch (Exception ex)
                {
                    // No error code is passed here, so the response gets whatever Tools sets by
                    // default.
                    Tools.SetDataResponseList<T>(ref dataResponse);
                    Tools.PostError(ex);
                }
            }
            else
            {
                Tools.SetDataResponseList<T>(ref dataResponse, ErrorCodes.INVALID_ACCESS);
            }
            return dataResponse;
        }
        #endregion

        #region GetAllGrpStr
        /// <summary>
        /// Asks the Group controller for group values. Either the normal or the clock auth token is
        /// enough, and a null Profile gives INVALID_PROFILE.
        /// </summary>
        internal async Task<DataResponseList<GroupValue>> GetAllGrpStr(int PrimaryGroupNumber, int PrimaryGroupValueSeq, string GroupValueListString, int UserSeq, int EmployeeSeq, int SelectedEmployeeSeq, bool isChangeUserSelectedGrp)
        {
            DataResponseList<GroupValue> dataResponse = Tools.GetDefaultResponseList<GroupValue>();
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {

                if (_context.Profile != null)
                {
                    int clockSeq = 0;
                    int accessSeq = 0;
                    // isUser decides which of the two access fields in the request carries
                    // accessSeq; the other field is sent as 0.
                    bool isUser = false;
                    if (_context.CurrentProfileType == ProfileType.user)
                    {
                        if (_context.Profile.User != null) { isUser = true; accessSeq = _context.Profile.User.iAccessSeq; }
                    }
                    else if (_context.CurrentProfileType == ProfileType.employee)
                    {
                        if (_context.Profile.Employee != null) { isUser = false; accessSeq = _context.Profile.Employee.iAccessSeq; }
                    }
                    else
                    {
                        // Any profile type other than user or employee takes this branch, so
                        // ClockSeq is set from the clock ID and both access fields go out as 0.
                        clockSeq = _context.ClockProfile.iClockID;
                    }

                    try
                    {
                        // For an employee whose iAccessSeq is 12, the request has
                        // pUserAccessSeq=0&pEmployeeAccessSeq=12. A user profile type with no User
                        // record leaves isUser false and accessSeq 0, so both fields are 0.
                        string jsonData = "pSelectedGroupNumber=" + PrimaryGroupNumber.ToString() + "&pSelectedGroupValueSeq=" + PrimaryGroupValueSeq.ToString() + "&pGroupValueListString=" + GroupValueListString + "&pUserAccessSeq=" + (isUser ? accessSeq : 0) + "&pEmployeeAccessSeq=" + (!isUser ? accessSeq : 0) + "&pUserSeq=" + UserSeq + "&pEmployeeSeq=" + EmployeeSeq + "&pSelectedEmployeeSeq=" + SelectedEmployeeSeq + "&isChangeUserSelectedGrp=" + isChangeUserSelectedGrp + "&ClockSeq=" + clockSeq;
                        DataResponseList<GroupValue> dataResponseResult = await GetDataList<GroupValue>("Group", "GetAllGrpStr", jsonData, "");

                        if (dataResponseResult != null)
                        {
                            dataResponse = dataResponseResult;
                        }
                        else
                        {
                            Tools.SetDataResponseList<GroupValue>(ref dataResponse, ErrorCodes.INVALID_DATA);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception maps to INVALID_DATA, the same code as a null result, so
                        // callers cannot tell the two apart by code.
                        Tools.SetDataResponseList<GroupValue>(ref dataResponse, ErrorCodes.INVALID_DATA);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    Tools.SetDataResponseList<GroupValue>(ref dataResponse, ErrorCodes.INVALID_PROFILE);
                }
            }
            else
            {
                // A call where neither the normal nor the clock token is present is reported as
                // INVALID_DATA.
                Tools.SetDataResponseList<GroupValue>(ref dataResponse, ErrorCodes.INVALID_DATA);
            }

            return dataResponse;
        }
        #endregion

        #region GetAnnouncements
        /// <summary>
        /// Fetches notifications from the NOTIFICATION web API with an empty query and an empty
        /// token. The whole reply is deserialized into a single Announcement.
        /// </summary>
        internal async Task<DataResponse<Announcement>> GetAnnouncements()
        {
            DataResponse<Announcement> dataResponse = Tools.GetDefaultResponse<Announcement>();
            try
            {
                var jsonData = "";

                var jsonResponse = await GetHCMJsonData(_context.GetWebApiUri("Notifications", "Get", jsonData, WebApiUri.NOTIFICATION), "");

                // An empty reply is not treated as an error. The caller gets an unpublished
                // Announcement, and the error code stays as it was in the default response.
                if (jsonResponse != "")
                {
                    var announcementList = JsonConvert.DeserializeObject<Announcement>(jsonResponse);
                    dataResponse.Data = announcementList;
                    dataResponse._errorCode = ErrorCodes.VALIDATION_SUCCESS;
                    dataResponse._interfaceID = Interfaces.IWebApiServices;
                }
                else
                {
                    var defaultAnnouncement = new Announcement
                    {
                        Published = false
                    };
                    dataResponse.Data = defaultAnnouncement;
                }

            }
            catch (Exception ex)
            {
                Tools.SetDataResponse<Announcement>(ref dataResponse);
                Tools.PostError(ex);
            }
            return dataResponse;
        }
        #endregion

        #region GetAvailableBalances
        /// <summary>
        /// Requests the balances for one paycheck. It needs either auth token, plus a Profile that
        /// has an employee, a user or a ClockProfile.
        /// </summary>
        internal async Task<DataResponse<AvailableBalance>> GetAvailableBalances(int PaycheckSeq)
        {
            DataResponse<AvailableBalance> dataResponse = Tools.GetDefaultResponse<AvailableBalance>();

            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // _context.Profile must be non-null even for a clock, because the ClockProfile
                // test is only reached after that check.
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.Profile.User != null || _context.ClockProfile != null))
                {
                    try
                    {
                        var jsonData = "PaycheckSeq=" + PaycheckSeq.ToString();

                        // A null reply from GetData becomes INVALID_DATA, and so does any
                        // exception.
                        var deductedResponse = await GetData<AvailableBalance>("Paycheck", "GetAvailableBalances", jsonData, "");

                        if (deductedResponse != null)
                        {
                            dataResponse = deductedResponse;
                        }
                        else
                        {
                            Tools.SetDataResponse<AvailableBalance>(ref dataResponse, ErrorCodes.INVALID_DATA);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse<AvailableBalance>(ref dataResponse, ErrorCodes.INVALID_DATA);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    Tools.SetDataResponse<AvailableBalance>(ref dataResponse, ErrorCodes.INVALID_PROFILE);
                }
            }
            else
            {
                Tools.SetDataResponse<AvailableBalance>(ref dataResponse, ErrorCodes.INVALID_DATA);
            }

            return dataResponse;
        }
        #endregion

        #region GetBenefitSummaries
        /// <summary>
        /// Calls the benefits enrollment summary endpoint with the HR API gateway token. This
        /// method makes no auth or profile checks of its own.
        /// </summary>
        internal async Task<DataResponse<BenefitSummary>> GetBenefitSummaries()
        {
            DataResponse<BenefitSummary> dataResponse = Tools.GetDefaultResponse<BenefitSummary>();

            try
            {
                var jsonData = "";

                var jsonResponse = await GetHCMJsonData(_context.GetWebApiUri("benefits/api/v1/Employee", "Enrollment/Summary", jsonData, WebApiUri.BENEFITS), _context.HRAuth.apiGatewayToken);

                // Unlike GetAnnouncements, an empty reply here is reported as INVALID_DATA instead
                // of being replaced by a default object.
                if (jsonResponse != "")
                {
                    // TypeNameHandling.None makes Newtonsoft ignore any $type names in the reply,
                    // so only BenefitSummary and its declared member types are created.
                    JsonSerializerSettings obSetting = new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.None
                    };
                    var benefitSummaryList = JsonConvert.DeserializeObject<BenefitSummary>(jsonResponse, obSetting);
                    dataResponse.Data = benefitSummaryList;
                    dataResponse._errorCode = ErrorCodes.VALIDATION_SUCCESS;
                    dataResponse._interfaceID = Interfaces.IWebApiServices;
                }
                else
                {
                    Tools.SetDataResponse<BenefitSummary>(ref dataResponse, ErrorCodes.INVALID_DATA);
                }

            }
            catch (Exception ex)
            {
                Tools.SetDataResponse<BenefitSummary>(ref dataResponse, ErrorCodes.INVALID_DATA);
                Tools.PostError(ex);
            }
            return dataResponse;
        }
        #endregion

        #region Linkage
        /// <summary>
        /// Fetches the group linkage for one group value. Only the normal auth token is accepted
        /// here; the clock token alone gives INVALID_DATA.
        /// </summary>
        internal async Task<DataResponseList<GroupLinkage>> GetLinkage<T>(int GroupNumber, int GroupValueSeq)
        {
            DataResponseList<GroupLinkage> dataResponse = Tools.GetDefaultResponseList<GroupLinkage>();

            if (_context.Auth.uAuthToken != null)
            {
                if (_context.Profile != null)
                {
                    try
                    {
                        int accessSeq = 0;
                        Boolean isUser = false;
                        // A clock or any other profile type skips both branches, so both access
                        // fields in the request are sent as 0.
                        if (_context.CurrentProfileType == ProfileType.user)
                        {
                            if (_context.Profile.User != null) { isUser = true; accessSeq = _context.Profile.User.iAccessSeq; }
                        }
                        else if (_context.CurrentProfileType == ProfileType.employee)
                        {
                            if (_context.Profile.Employee != null) { isUser = false; accessSeq = _context.Profile.Employee.iAccessSeq; }
                        }

                        // Besides the group keys, the request sends the app build number under the
                        // disclaimer version key and the context's grouping version number under
                        // the grouping key.
                        var jsonData = "pGroupNumber=" + GroupNumber.ToString() + "&pGroupValueSeq=" + GroupValueSeq.ToString() + "&pUserAccessSeq=" + (isUser ? accessSeq : 0) + "&pEmployeeAccessSeq=" + (!isUser ? accessSeq : 0) + "&" + KeyType.DISCLAIMER_VERSION_NUMBER + "=" + _context.AppBuildNumber + "&" + KeyType.GROUPING_VERSION_NUMBER + "=" + _context.GroupingVersionNumber;
                        DataResponseList<GroupLinkage> dataResponseResult = await GetDataList<GroupLinkage>(Controllers.GROUP_CONTROLLER, Methods.GET_LINKAGE, jsonData, "");
                        // A token error triggers one refresh, and then the same request is sent
                        // once more. The second result is passed on as is.
                        if (dataResponseResult != null && (dataResponseResult._errorCode == ErrorCodes.TOKEN_EXPIRED || dataResponseResult._errorCode == ErrorCodes.TOKEN_INVALID))
                        {
                            var refreshToken = await RefreshAuthToken("");
                            if (refreshToken != null && refreshToken.Data != null)
                            {
                                dataResponseResult = await GetDataList<GroupLinkage>(Controllers.GROUP_CONTROLLER, Methods.GET_LINKAGE, jsonData, "");
                                if (dataResponseResult != null)
                                    dataResponse = dataResponseResult;
                                else
                                    Tools.SetDataResponseList<GroupLinkage>(ref dataResponse, ErrorCodes.INVALID_DATA);
                            }
                            else
                            {
                                // When the refresh fails, the first reply's token error code is
                                // passed back to the caller.
                                Tools.SetDataResponseList<GroupLinkage>(ref dataResponse, dataResponseResult._errorCode);
                            }
                        }
                        else if (dataResponseResult != null)
                        {
                            dataResponse = dataResponseResult;
                        }
                        else
                        {
                            Tools.SetDataResponseList<GroupLinkage>(ref dataResponse, ErrorCodes.INVALID_DATA);
                        }
                    }
                    catch (Exception ex)
                    {
                        // No error code is passed, so the response gets the Tools default error.
                        Tools.SetDataResponseList<GroupLinkage>(ref dataResponse);
                        Tools.PostError(ex);
                    }


                }
                else
                {
                    Tools.SetDataResponseList<GroupLinkage>(ref dataResponse, ErrorCodes.INVALID_PROFILE);
                }
            }
            else
            {
                Tools.SetDataResponseList<GroupLinkage>(ref dataResponse, ErrorCodes.INVALID_DATA);
            }

            return dataResponse;
        }
        #endregion
    }
}
