/*
 * Wraps device-registration and approval-rejection calls as typed requests to a web API. Each
 * registration method serializes a RegistrationPostObject to JSON for the body and builds a query
 * string from the Registration record. It then hands both, with a controller and action name, to
 * GetData, GetRegistrationConfirmData or GetRegistrationValidateData. The two reject methods first
 * check the connected flag and the logged-in profile, then send the request; when the server
 * refuses the bearer token, they refresh it once and resend. Exceptions raised while building or
 * sending a request are caught, logged through Tools.PostError and returned as a response carrying
 * an error code instead of being rethrown.
 */
using System;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Asks the server to send a registration token, for the user of the current JWT, to the
        /// destination given in pSendTokenTo. The user ID comes from the login token, not from the
        /// Registration record, so a logged-in session must exist. If any link of that chain is
        /// null, the NullReferenceException is caught below and the default string response is
        /// returned.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponse<string>> SendTokenForConfirmationCode(Data.Models.RegistrationModel.Registration pRegistration, string pPassword, string pSendTokenTo)
        {
            try
            {
                // UserType stays 0 for every app type except Employee, which sends the
                // employee-type constant of the JWT token controller.
                int employeeTypeSeq = 0;
                if (pRegistration.nAppType == (int)Data.Enumerations.AppType.Employee)
                    employeeTypeSeq = omJWTTokenController.ConstKey_EmployeeType;

                string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(new Data.Models.Base.RegistrationModel.RegistrationPostObject
                {
                    UserType = employeeTypeSeq,
                    UserID = _context.HRAuth.JWTTokenObj.UserID.Trim(),
                    Password = pPassword,
                    DeviceID = pRegistration.cDeviceID,
                    Action = omRegTokenController.ConstKey_RegTokenAction_RU,
                    SendTokenTo = pSendTokenTo
                });
                // Device details go in the query string, while the credentials and the device ID
                // go in the JSON body. The OS type is read from the running platform here rather
                // than passed in by the caller.
                string parameters = "ClientID=" + pRegistration.cClientID + "&DeviceType=" + pRegistration.nAppType + "&DeviceID=" + "" + "&DeviceModel=" + pRegistration.cDeviceModel + "&DeviceVersion=" +
                    pRegistration.cAppVersion + "&DeviceOSType=" + (int)Tools.GetDeviceOSType();

                // The DataResponse<string> from GetData is passed back unchanged, including any
                // error code it carries.
                return await this.GetData<string>("DeviceRegistration", "SendWebRegToken", parameters, jsonString);
            }
            catch (Exception ex)
            {
                // Any exception, including one from a missing login token, is logged and turned
                // into the default string response, so callers must check the response rather than
                // catch.
                Tools.PostError(ex);
                return Tools.GetDefaultResponse<string>();
            }
        }
        /// <summary>
        /// Completes a mobile registration by sending back the token received earlier, together
        /// with the chosen security question and answer. Unlike SendTokenForConfirmationCode, the
        /// user ID comes from the record's cRegisterUserID, so no login session is needed. The app
        /// and OS versions held by Tools are added to the body.
        /// </summary>
        public async Task<Data.Models.WebApiModel.RegistrationConfirmResponse> MobileRegistrationConfirm(Data.Models.RegistrationModel.Registration pRegistration, string pPassword,
            string pRegToken, int pSecurityQuestionId, string pSecurityAnswer, Data.Enumerations.DeviceOSType pDeviceOSType, string pClockDescription)
        {
            try
            {
                // Here the Employee app type maps to user type 3; every other app type sends 0.
                int employeeTypeSeq = 0;
                if (pRegistration.nAppType == (int)Data.Enumerations.AppType.Employee)
                    employeeTypeSeq = 3;

                string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(new Data.Models.Base.RegistrationModel.RegistrationPostObject
                {
                    UserType = employeeTypeSeq,
                    UserID = pRegistration.cRegisterUserID,
                    Password = pPassword,
                    DeviceID = pRegistration.cDeviceID,
                    ClockAppVersion = Tools.ClockAppVersion,
                    ClockOSVersion = Tools.ClockOSVersion,
                    RegToken = pRegToken,
                    SecurityQuestionId = pSecurityQuestionId,
                    SecurityAnswer = pSecurityAnswer
                });
                // The token, security question and answer travel only in the JSON body. The query
                // adds the OS type passed by the caller and the clock description.
                string parameters = "ClientID=" + pRegistration.cClientID + "&DeviceID=" + "&RegToken=" + "" + "&DeviceOSType=" + (int)pDeviceOSType +
                    "&ClockDescription=" + pClockDescription;

                return await this.GetRegistrationConfirmData("DeviceRegistration", "RegistrationConfirm", parameters, jsonString);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // A failure yields UnknownError tagged with DataAccessServerAccess2 and an empty
                // description.
                return new Data.Models.WebApiModel.RegistrationConfirmResponse
                {
                    _interfaceID = Data.Enumerations.Interfaces.DataAccessServerAccess2,
                    _errorCode = Data.Enumerations.ErrorCodes.UnknownError,
                    _errorDescription = ""
                };
            }
        }
        /// <summary>
        /// Confirms a registration against the ASC base URL, using the Registration type from the
        /// Base model namespace. It sends a fixed user type of 2 and the user ID of the current
        /// JWT, so a logged-in session is required. No token, version or security fields are sent.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponse<string>> ConfirmationCodeRegistrationConfirm(Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword, Data.Enumerations.DeviceOSType pDeviceOSType)
        {
            try
            {
                string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(new Data.Models.Base.RegistrationModel.RegistrationPostObject
                {
                    UserType = 2,
                    UserID = _context.HRAuth.JWTTokenObj.UserID.Trim(),
                    Password = pPassword,
                    DeviceID = pRegistration.cDeviceID
                });
                string parameters = "ClientID=" + pRegistration.cClientID +
                    "&DeviceType=" + pRegistration.nAppType +
                    "&DeviceID=" + "" +
                    "&DeviceModel=" + pRegistration.cDeviceModel +
                    "&DeviceVersion=" + pRegistration.cAppVersion +
                    "&DeviceOSType=" + (int)pDeviceOSType;

                // BaseUrl4ASC sends this action to the ASC entry of WebApiUri, whereas the other
                // registration calls in this class pass no WebApiUri at all.
                return await this.GetData<string>("DeviceRegistration", "RegistrationConfirmForASC", parameters, jsonString, Data.Enumerations.WebApiUri.BaseUrl4ASC);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return Tools.GetDefaultResponse<string>();
            }
        }
        /// <summary>
        /// Validates a device setup by sending the validation key stored in the record's
        /// cNEWSValidationKey along with the device setup sequence. Unlike the confirm call, the
        /// device ID goes both in the body and in the query.
        /// </summary>
        public async Task<Data.Models.WebApiModel.RegistrationValidateResponse> MobileRegistrationValidate(Data.Models.RegistrationModel.Registration pRegistration, string pPassword, string pDeviceSetupSeq)
        {
            try
            {
                int employeeTypeSeq = 0;
                if (pRegistration.nAppType == (int)Data.Enumerations.AppType.Employee)
                    employeeTypeSeq = 3;

                string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(new Data.Models.Base.RegistrationModel.RegistrationPostObject
                {
                    UserType = employeeTypeSeq,
                    UserID = pRegistration.cRegisterUserID,
                    Password = pPassword,
                    DeviceID = pRegistration.cDeviceID,
                    ClockAppVersion = Tools.ClockAppVersion,
                    ClockOSVersion = Tools.ClockOSVersion
                });
                // The validation code and the setup sequence appear only in the query, and the app
                // and OS versions only in the body.
                string parameters = "ClientID=" + pRegistration.cClientID + "&DeviceType=" + pRegistration.nAppType + "&DeviceID=" + pRegistration.cDeviceID + "&ValidationCode=" +
                    pRegistration.cNEWSValidationKey + "&DeviceSetupSeq=" + pDeviceSetupSeq;

                return await this.GetRegistrationValidateData("DeviceRegistration", "RegistrationValidate", parameters, jsonString);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                return new Data.Models.WebApiModel.RegistrationValidateResponse
                {
                    _interfaceID = Data.Enumerations.Interfaces.DataAccessServerAccess2,
                    _errorCode = Data.Enumerations.ErrorCodes.UnknownError,
                    _errorDescription = ""
                };
            }
        }
        /// <summary>
        /// Rejects the timesheets named in pTimesheetSeqs, passed as one string, with an optional
        /// comment. When offline it returns OfflineMode at once; otherwise it returns the server's
        /// list response or an error code set on the default list.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponseList<Data.Models.WebApiModel.PostResponseObject>> RejectTimesheets(string pTimesheetSeqs, bool pConnected, string pRejectComment)
        {
            // Starting from the default list means each branch below only has to set an error code
            // on it or replace it.
            Data.Models.WebApiModel.DataResponseList<Data.Models.WebApiModel.PostResponseObject> oPostResponseList = Tools.GetDefaultResponseList<Data.Models.WebApiModel.PostResponseObject>();
            if (!pConnected)
            {
                Tools.SetDataResponseList(ref oPostResponseList, Data.Enumerations.ErrorCodes.OfflineMode, Data.Enumerations.Interfaces.DataAccessServerAccess2);
            }
            else
            {
                int accessSeq = 0, userSeq = 0;
                string userName = "";
                // Rejection is allowed only with a loaded profile and user while the current
                // profile type is Current. Any other state returns LoginIsRequired without
                // contacting the server.
                if (_context.Profile != null && _context.Profile.User != null && _context.CurrentProfileType == Data.Enumerations.ProfileType.Current)
                {
                    accessSeq = _context.Profile.User.iAccessSeq;
                    userSeq = _context.Profile.User.iSeq;
                    userName = _context.Profile.User.cLogin;
                }
                else
                {
                    Tools.SetDataResponseList(ref oPostResponseList, Data.Enumerations.ErrorCodes.LoginIsRequired, Data.Enumerations.Interfaces.DataAccessServerAccess2);
                    return oPostResponseList;
                }

                try
                {
                    // Only the comment is escaped, and a null comment becomes empty. For example,
                    // "a b&c" is sent as a%20b%26c, so its ampersand cannot start a new field.
                    string parameters = "TimesheetSeqs=" + pTimesheetSeqs + "&AccessSeq=" + accessSeq + "&UserSeq=" + userSeq + "&Username=" + userName + "&RejectComment=" + Uri.EscapeDataString(pRejectComment ?? "");
                    // The body is empty: every value goes in the query to the WebAPI base URL.
                    Data.Models.WebApiModel.DataResponseList<Data.Models.WebApiModel.PostResponseObject> oDataResponseList = await this.GetDataList<Data.Models.WebApiModel.PostResponseObject>("Timesheet", "RejectTimesheets", parameters, "", Data.Enumerations.WebApiUri.BaseUrl4WebAPI);

                    if (oDataResponseList != null)
                    {
                        if (oDataResponseList._errorCode == Data.Enumerations.ErrorCodes.Unauthorized ||
                            oDataResponseList._errorCode == Data.Enumerations.ErrorCodes.BearerNotFound)
                        {
                            // An Unauthorized or BearerNotFound result means the login token was
                            // refused. The token is refreshed and the same request is sent once
                            // more; its result is handled as the first one.
                            Data.Models.WebApiModel.DataResponse<Guid?> oRefreshTokenResponse = await this.RefreshAuthToken();

                            // If the refresh returns no token, no resend is made and the first
                            // response's Unauthorized or BearerNotFound code is kept.
                            if (oRefreshTokenResponse != null && oRefreshTokenResponse.Data != null)
                            {
                                oDataResponseList = await this.GetDataList<Data.Models.WebApiModel.PostResponseObject>("Timesheet", "RejectTimesheets", parameters, "", Data.Enumerations.WebApiUri.BaseUrl4WebAPI);
                                // A null answer to the resend is reported as ErrorGettingData, the
                                // same as a null first answer.
                                if (oDataResponseList != null)
                                    oPostResponseList = oDataResponseList;
                                else
                                    Tools.SetDataResponseList(ref oPostResponseList, Data.Enumerations.ErrorCodes.ErrorGettingData, Data.Enumerations.Interfaces.DataAccessServerAccess2);
                            }
                            else
                                Tools.SetDataResponseList(ref oPostResponseList, oDataResponseList._errorCode, Data.Enumerations.Interfaces.DataAccessServerAccess2);
                        }
                        else
                            oPostResponseList = oDataResponseList;
                    }
                    else
                        Tools.SetDataResponseList(ref oPostResponseList, Data.Enumerations.ErrorCodes.ErrorGettingData, Data.Enumerations.Interfaces.DataAccessServerAccess2);

                    oDataResponseList = null;
                }
                catch (Exception ex)
                {
                    // An exception anywhere in the call or the retry replaces any earlier result
                    // with ErrorGettingData.
                    Tools.SetDataResponseList(ref oPostResponseList, Data.Enumerations.ErrorCodes.ErrorGettingData, Data.Enumerations.Interfaces.DataAccessServerAccess2);
                    Tools.PostError(ex);
                }
                return oPostResponseList;
            }
            // Reached only on the offline branch, because the connected branch returns above.
            return oPostResponseList;
        }
        /// <summary>
        /// Rejects one expense sheet for an employee and returns the server's integer result.
        /// Unlike RejectTimesheets, a missing profile does not stop the call: the access and user
        /// sequences then stay 0 and are sent as 0.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponse<int>> RejectExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq, bool pConnected)
        {
            Data.Models.WebApiModel.DataResponse<int> oDataResponse = Tools.GetDefaultResponse<int>();
            if (!pConnected)
            {
                Tools.SetDataResponse(ref oDataResponse, Data.Enumerations.ErrorCodes.OfflineMode, Data.Enumerations.Interfaces.DataAccessServerAccess2);
            }
            else
            {
                int accessSeq = 0, userSeq = 0;
                if (_context.Profile != null && _context.Profile.User != null)
                {
                    accessSeq = _context.Profile.User.iAccessSeq;
                    userSeq = _context.Profile.User.iSeq;
                }

                // An employee sequence of zero or below fails with EmployeeNotFound before any
                // request is made.
                if (pEmployeeSeq > 0)
                {
                    try
                    {
                        // The body is a fixed JSON string literal; the sheet, user, employee and
                        // access values all travel in the query.
                        string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject("taru");
                        string parameters = "ExpenseSheetSeq=" + pExpenseSheetSeq + "&UserSeq=" + userSeq + "&EmployeeSeq=" + pEmployeeSeq + "&AccessSeq=" + accessSeq;
                        Data.Models.WebApiModel.DataResponse<int> oDataResponse1 = await this.GetData<int>("Expense", "RejectExpenseSheet", parameters, jsonString, Data.Enumerations.WebApiUri.BaseUrl4WebAPI);

                        if (oDataResponse1 != null)
                        {
                            if (oDataResponse1._errorCode == Data.Enumerations.ErrorCodes.Unauthorized ||
                                oDataResponse1._errorCode == Data.Enumerations.ErrorCodes.BearerNotFound)
                            {
                                // Same refresh-and-retry rule as for timesheets: the same request
                                // is sent once more with the same parameters.
                                Data.Models.WebApiModel.DataResponse<Guid?> oRefreshTokenResponse = await this.RefreshAuthToken();

                                if (oRefreshTokenResponse != null && oRefreshTokenResponse.Data != null)
                                {
                                    // The retried result replaces the default response as a whole,
                                    // including its error code; a second authorization failure is
                                    // passed on as is.
                                    oDataResponse1 = await this.GetData<int>("Expense", "RejectExpenseSheet", parameters, jsonString, Data.Enumerations.WebApiUri.BaseUrl4WebAPI);
                                    if (oDataResponse1 != null)
                                        oDataResponse = oDataResponse1;
                                    else
                                        Tools.SetDataResponse(ref oDataResponse, Data.Enumerations.ErrorCodes.ErrorGettingData, Data.Enumerations.Interfaces.DataAccessServerAccess2);
                                }
                                else
                                    Tools.SetDataResponse(ref oDataResponse, oDataResponse1._errorCode, Data.Enumerations.Interfaces.DataAccessServerAccess2);
                            }
                            else
                                oDataResponse = oDataResponse1;
                        }
                        else
                            Tools.SetDataResponse(ref oDataResponse, Data.Enumerations.ErrorCodes.ErrorGettingData, Data.Enumerations.Interfaces.DataAccessServerAccess2);

                        oDataResponse1 = null;
                    }
                    catch (Exception ex)
                    {
                        // As with timesheets, an exception replaces any earlier result with
                        // ErrorGettingData.
                        Tools.SetDataResponse(ref oDataResponse, Data.Enumerations.ErrorCodes.ErrorGettingData, Data.Enumerations.Interfaces.DataAccessServerAccess2);
                        Tools.PostError(ex);
                    }
                }
                else
                    Tools.SetDataResponse(ref oDataResponse, Data.Enumerations.ErrorCodes.EmployeeNotFound, Data.Enumerations.Interfaces.DataAccessServerAccess2);
            }
            // Single exit for every path: offline, missing employee, the server's result, or an
            // error code.
            return oDataResponse;
        }
    }
}
