/*
 * Calls the web API to validate a device registration, fetch accrual details and summaries, and
 * look up group values. Each method returns a response object carrying an interface ID and an
 * error code rather than throwing. The two accrual methods share one pattern: on an authorization
 * verification or timeout error they refresh the auth token and repeat the request once. The group
 * lookup reads the shared context's auth tokens and current profile to decide which access
 * sequence to send. Failed calls become CONN_INTERNAL_ERROR or INTERNAL_ERROR responses, and
 * caught exceptions are passed to Tools.PostError.
 */
using System;
using System.Net.Http;
using Xamarin.Essentials;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Plugin.Geolocator;
using FenteRio.Data.Models;
using FenteRio.Data.Enumerations;
using WebApiModel = FenteRio.Data.Models.WebApiModel;
using RegistrationModel = FenteRio.Data.Models.RegistrationModel;
using GroupModel = FenteRio.Data.Models.GroupModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Sends the user ID and password, with the registration's verify token, to the contact
        /// info endpoint and turns the reply into a UserInfo. Any exception becomes a SYS105
        /// response with INTERNAL_ERROR.
        /// </summary>
        public async Task<WebApiModel.RegistrationValidateResponse> StartValidateRegistration(RegistrationModel.Registration pRegistration, string pPassword)
        {
            try
            {
                string input = JsonConvert.SerializeObject(new RegistrationModel.RegistrationPostObject
                {
                    UserID = pRegistration.cRegisterUserID,
                    Password = pPassword
                });

                // The contact info request goes out with an empty access token; the registration's
                // verify token is passed as its own argument.
                string accessToken = "";
                WebApiModel.RegistrationValidateResponse result = new WebApiModel.RegistrationValidateResponse();
                               
                WebApiModel.EmployeeContactInfoResponse wr = await GetEmployeeContactInfoData("STS/DeviceRegistration", "EmployeeContactInfo", accessToken, input, pRegistration.cVerifyToken);
                if (wr.success)
                {
                    RegistrationModel.UserInfo pUserInfo = new RegistrationModel.UserInfo();

                    // Entries fill the slots in arrival order. With phones A, B, C and emails X,
                    // Y, the result is Phone1=A, Phone2=B and EmailID=X, and the rest are dropped.
                    // A value that trims to empty leaves its slot empty, so a later entry of the
                    // same kind can still fill it.
                    foreach (var item in wr.employeeContactInfo)
                    {
                        if (item.IsPhoneNumber && (String.IsNullOrEmpty(pUserInfo.Phone1)))
                        {
                            pUserInfo.Phone1 = item.Item.Trim();
                        }
                        else if (item.IsPhoneNumber && (String.IsNullOrEmpty(pUserInfo.Phone2)))
                        {
                            pUserInfo.Phone2 = item.Item.Trim();
                        }
                        else if (!item.IsPhoneNumber && (String.IsNullOrEmpty(pUserInfo.EmailID)))
                        {
                            pUserInfo.EmailID = item.Item.Trim();
                        }
                    }

                    pUserInfo.UserID = pRegistration.cRegisterUserID;
                    pUserInfo.UserType = 2;

                    /* Object return */
                    result.UserInfo = pUserInfo;

                    // The success path and the failure path both report WEBAPQA214; only the
                    // exception path below uses SYS105.
                    result._interfaceID = Interfaces.WEBAPQA214;
                    result._errorCode = ErrorCodes.SUCCESS;
                    result._errorDescription = "";
                }
                else
                {
                    result._interfaceID = Interfaces.WEBAPQA214;
                    result._errorDescription = "";

                    // A failure whose message contains "password", in any letter case, maps to an
                    // invalid password. Any other failure, including one with a null message, maps
                    // to the mobile portal being disabled.
                    if (wr.message != null && wr.message.ToLower().Contains("password"))
                    {
                        result._errorCode = ErrorCodes.EMPLOYEE_REGISTRATION_INVALID_PASSWORD;
                    }
                    else
                    {
                        result._errorCode = ErrorCodes.EMPLOYEE_MOBILE_PORTAL_DISABLED;
                    }
                }

                return result;
            }
            catch (Exception ln)
            {
                Tools.PostError(ln);
                WebApiModel.RegistrationValidateResponse result = new WebApiModel.RegistrationValidateResponse();
                result._interfaceID = Interfaces.SYS105;
                result._errorCode = ErrorCodes.INTERNAL_ERROR;
                result._errorDescription = "";
                return result;
            }
           
        }

        /// <summary>
        /// Returns the server's list response as is, or the default list response carrying an error
        /// code when no reply arrives, the token refresh fails, or an exception is thrown.
        /// </summary>
        public async Task<WebApiModel.DataResponseList<T>> GetAccrualDetails<T>(int pEmployeeSeq, int pPayCode)
        {
            WebApiModel.DataResponseList<T> dataResponse = Tools.GetDefaultResponseList<T>();

            try
            {
                // For employee 15 and pay code 3 this builds "iEmployeeSeq=15&nPayCode=3".
                string parameters = "iEmployeeSeq=" + pEmployeeSeq + "&nPayCode=" + pPayCode;

                WebApiModel.DataResponseList<T> wr = await GetDataList<T>("Accrual", "GetAccrualDetails", parameters);

                // A null reply means no usable response came back, so it is reported as a
                // connection error.
                if (wr == null)
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                }
                else
                {
                    // An authorization failure refreshes the token and then repeats the request
                    // once, and the repeated result is passed on as is.
                    if (wr._errorCode == ErrorCodes.AUTHORIZATION_VERIFICATION_ERROR || wr._errorCode == ErrorCodes.AUTHORIZATION_TIME_OUT_ERROR)
                    {
                        WebApiModel.DataResponse<Guid?> refreshResult = await RefreshAuthToken();

                        // The refresh counts only when it returns a Guid. Otherwise the original
                        // authorization error code is returned with SYS105, and the request is not
                        // repeated.
                        if (refreshResult != null && refreshResult.Data.HasValue)
                        {
                            wr = await GetDataList<T>("Accrual", "GetAccrualDetails", parameters);
                            if (wr == null)
                            {
                                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                                return dataResponse;
                            }
                        }
                        else
                        {
                            Tools.SetDataResponseList(ref dataResponse, wr._errorCode, Interfaces.SYS105);
                            return dataResponse;
                        }
                    }

                    // Replies with any error code other than the two authorization codes are
                    // passed through unchanged, and so is the repeated reply.
                    dataResponse = wr;
                }
            }
            catch (Exception ln)
            {
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                Tools.PostError(ln);
            }

            return dataResponse;
        }

        /// <summary>
        /// Follows the same refresh-and-repeat flow as GetAccrualDetails, but calls the summary
        /// endpoint with its own parameters.
        /// </summary>
        public async Task<WebApiModel.DataResponseList<T>> GetAccrualSummary<T>(int pEmployeeSeq, int pAccessSeq, bool pIncludeForecast, int userSeq)
        {
            WebApiModel.DataResponseList<T> dataResponse = Tools.GetDefaultResponseList<T>();

            try
            {
                // The forecast flag is sent inverted. userSeq is added only when it is 0 or more.
                // For example, employee 15, access 4, forecast included and userSeq -1 give
                // "iEmployeeSeq=15&iAccessSeq=4&isNotIncludeForecast=False".
                string parameters = "iEmployeeSeq=" + pEmployeeSeq + "&iAccessSeq=" + pAccessSeq + "&isNotIncludeForecast=" + !pIncludeForecast
                                                    + (userSeq > -1 ? "&userSeq=" + userSeq : "");

                WebApiModel.DataResponseList<T> wr = await GetDataList<T>("Accrual", "GetAccrualSummary", parameters);

                if (wr == null)
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                }
                else
                {
                    if (wr._errorCode == ErrorCodes.AUTHORIZATION_VERIFICATION_ERROR || wr._errorCode == ErrorCodes.AUTHORIZATION_TIME_OUT_ERROR)
                    {
                        WebApiModel.DataResponse<Guid?> refreshResult = await RefreshAuthToken();

                        if (refreshResult != null && refreshResult.Data.HasValue)
                        {
                            wr = await GetDataList<T>("Accrual", "GetAccrualSummary", parameters);
                            if (wr == null)
                            {
                                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                                return dataResponse;
                            }
                        }
                        else
                        {
                            Tools.SetDataResponseList(ref dataResponse, wr._errorCode, Interfaces.SYS105);
                            return dataResponse;
                        }
                    }

                    dataResponse = wr;
                }
            }
            catch (Exception ln)
            {
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                Tools.PostError(ln);
            }

            return dataResponse;
        }

        #region GetAbcGroupValues
        /// <summary>
        /// Looks up group values for the current session. Unlike the accrual calls, an
        /// authorization error here is not retried.
        /// </summary>
        public async Task<WebApiModel.DataResponseList<GroupModel.GroupValue>> GetAbcGroupValues(int GroupNumber, string GroupValueListString, string Date)
        {
            WebApiModel.DataResponseList<GroupModel.GroupValue> dataResponse = Tools.GetDefaultResponseList<GroupModel.GroupValue>();

            bool isAdmin;
            int userSeq;
            // Without a regular or clock auth token, no request is made and a connection error is
            // returned.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // A regular or clock profile must exist; when neither does, the result is an
                // invalid-profile error.
                if (_context.Profile != null || _context.ClockProfile != null)
                {
                    userSeq = 0;
                    isAdmin = false;

                    // A user profile marks the caller as admin, so its access sequence is read but
                    // 0 is sent. An employee profile sends the employee's own access sequence. Any
                    // other profile type keeps the defaults and also sends 0.
                    if (_context.CurrentProfileType == ProfileType.USER)
                    {
                        if (_context.Profile.User != null)
                        {
                            isAdmin = true;
                            userSeq = _context.Profile.User.iAccessSeq; //****NOTE: User access seq
                        }
                    }
                    else if (_context.CurrentProfileType == ProfileType.EMPLOYEE)
                    {
                        if (_context.Profile.Employee != null)
                        {
                            isAdmin = false;
                            userSeq = _context.Profile.Employee.iAccessSeq; //***NOTE Employee's access seq
                        }
                    }
                    else
                    {
                        _ = _context.ClockProfile.iClockID;
                    }
                }
                else
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.EMPLOYEE_INVALID_PROFILE, Interfaces.SYS105);
                    return dataResponse;
                }

                try
                {
                    // GroupValueListString and Date are placed into the query exactly as given.
                    // For example, group 2, list "A,B" and employee access 7 give
                    // "pGroupNumber=2&pGroupValueListString=A,B&pEmployeeAccessSeq=7&pDate="
                    // followed by the date.
                    string parameters = "pGroupNumber=" + GroupNumber + "&pGroupValueListString=" + GroupValueListString + "&pEmployeeAccessSeq=" + (isAdmin ? 0 : userSeq) + "&pDate=" + Date;

                    WebApiModel.DataResponseList<GroupModel.GroupValue> wr = await GetDataList<GroupModel.GroupValue>("Group", "GetAbcGroupValues", parameters);

                    // Any non-null reply is returned whatever its error code; only a missing reply
                    // is turned into a connection error here.
                    if (wr != null)
                    {
                        dataResponse = wr;

                    }
                    else
                    {
                        Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                    }
                }
                catch (Exception ln)
                {
                    Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
                    Tools.PostError(ln);
                }
            }
            else
            {
                // This branch is reached when neither auth token is set.
                Tools.SetDataResponseList(ref dataResponse, ErrorCodes.CONN_INTERNAL_ERROR, Interfaces.SYS105);
            }

            return dataResponse;
        }
       
        #endregion
    }
}
