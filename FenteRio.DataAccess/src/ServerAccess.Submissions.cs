/*
 * Sends four kinds of submission to the server: submit-rule emails, timesheet submit emails,
 * expense sheets and FMLA requests. Each method builds a query string, in most cases from the
 * employee and access sequence held in the shared _context profile, and serializes a JSON body
 * with Newtonsoft.Json where one is needed. It then calls GetData against WebApiUri.Timesheet2.
 * The first three methods call RefreshAuthToken and retry once when the server reports an invalid
 * or expired token; the FMLA method does not. Failures come back inside the returned DataResponse
 * rather than as exceptions: a null reply or a caught exception becomes ErrorSequenceTimeout, and
 * exceptions are also passed to Tools.PostError.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.Base.WebApiModel;

using Newtonsoft.Json;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {



        #region ScheduleSubmitRule

        /// <summary>
        /// The caller must have a profile with an employee and a device registration. Without them
        /// the method returns AuthenticationFailed or DeviceNotRegistered before any request is
        /// sent. The whole list is sent as one JSON body, and its contents are not checked here.
        /// </summary>
        internal async Task<DataResponse<int>> SendSubmitRuleEmail(List<Data.Models.SubmitRuleModel.SubmitRule> pEmailList)

        {
            DataResponse<int> response = Tools.GetDefaultResponse<int>(); 

            try
            {
                int accessSeq = 0;
                int employeeSeq = 0;
                string notifyingDevice = "";

                if (_context.Profile != null && _context.Profile.Employee != null)
                {
                    accessSeq = _context.Profile.Employee.iAccessSeq;
                    employeeSeq = _context.Profile.Employee.iSeq;
                    string cLogin = _context.Profile.Employee.cLogin;

                    notifyingDevice = "";

                    if (_context.Registration != null)
                    {
                        // The device ID is "NMD" followed by the registration's setup sequence, so
                        // a setup sequence of 17 gives "NMD17".
                        notifyingDevice = "NMD" + _context.Registration.iDeviceNTLSetupSeq;
                    }
                    else
                    {
                        // The profile check has already passed at this point, so a missing
                        // registration is reported as its own error rather than as an
                        // authentication failure.
                        Tools.SetDataResponse(ref response, ErrorCodes.DeviceNotRegistered);
                        return response;
                    }
                }
                else
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.AuthenticationFailed);
                    return response;
                }



                string postData = Newtonsoft.Json.JsonConvert.SerializeObject(pEmailList); 

                // With employee 12, access 3 and device NMD17, the arguments are
                // "EmployeeSeq=12&AccessSeq=3&DeviceID=NMD17". The controller name comes from
                // nameof(Punch), so it is the literal "Punch".
                DataResponse<int> _response = await GetData<int>(nameof(Punch), nameof(SendSubmitRuleEmail), "EmployeeSeq=" + employeeSeq.ToString() + "&AccessSeq=" + accessSeq.ToString() + "&DeviceID=" + notifyingDevice, postData, WebApiUri.Timesheet2);
                if (_response != null)
                {
                    // Only these two error codes lead to a token refresh. Any other error code
                    // from the server passes straight to the caller through the assignment below.
                    if (_response._errorCode == ErrorCodes.AuthTokenInValid || _response._errorCode == ErrorCodes.AuthTokenExpired)
                    {
                        // A refresh counts as successful only when it returns a non-null token in
                        // Data.
                        DataResponse<System.Guid?> refreshResponse = await RefreshAuthToken("");
                        if (refreshResponse != null && refreshResponse.Data != null)
                        {
                            // After a successful refresh the same request is sent once more. Its
                            // result replaces the failed one.
                            _response = await GetData<int>(nameof(Punch), nameof(SendSubmitRuleEmail), "EmployeeSeq=" + employeeSeq.ToString() + "&AccessSeq=" + accessSeq.ToString() + "&DeviceID=" + notifyingDevice, postData, WebApiUri.Timesheet2);
                            if (_response == null)
                            {
                                Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                                return response;
                            }
                        }
                        else
                        {
                            // When the refresh fails, the caller gets the original token error
                            // code, not the refresh call's error.
                            Tools.SetDataResponse(ref response, _response._errorCode);
                            return response;
                        }
                    }

                    // The server's response replaces the default one as a whole, including its
                    // error code and data.
                    response = _response;
                }
                else
                {
                    // A null reply from GetData is treated as a timeout, the same as a thrown
                    // exception.
                    Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                }

            }
            catch (Exception ex)
            {
                // Any exception in the block, including one from JSON serialization, maps to
                // ErrorSequenceTimeout. The exception is then posted through Tools.PostError.
                Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                Tools.PostError(ex);


            }

            return response;
        }

        #endregion ScheduleSubmitRule


        #region SendTimesheetSubmitEmail
        /// <summary>
        /// The employee sequence comes from the caller, not from _context. No profile or
        /// registration is checked, and the request has an empty body. For employee 5, timesheet
        /// 40, accepted and a null comment, the arguments are
        /// "EmployeeSeq=5&amp;TimesheetSeq=40&amp;IsAccepted=True&amp;DeclineComment=".
        /// </summary>
        internal async Task<DataResponse<int>> SendTimesheetSubmitEmail(int pEmployeeSeq, int pTimesheetSeq, bool pIsAccepted, string pDeclineComment)
        {
            DataResponse<int> response = Tools.GetDefaultResponse<int>();

            try
            {
                // IsAccepted is written with bool.ToString, so it appears as "True" or "False".
                // The decline comment is appended as an escaped data string.
                string args = "EmployeeSeq=" + pEmployeeSeq.ToString() +
                                           "&TimesheetSeq=" + pTimesheetSeq.ToString() +
                                           "&IsAccepted=" + pIsAccepted.ToString() +
                                           "&DeclineComment=" + Uri.EscapeDataString(pDeclineComment ?? "");

                // The action name is written as a string literal here, while the controller name
                // comes from nameof(Timesheet).
                DataResponse<int> _response = await GetData<int>(nameof(Timesheet), "SendTimesheetSubmitEmail", args, "", WebApiUri.Timesheet2);
                if (_response != null)
                {
                    if (_response._errorCode == ErrorCodes.AuthTokenInValid || _response._errorCode == ErrorCodes.AuthTokenExpired)
                    {
                        DataResponse<System.Guid?> refreshResponse = await RefreshAuthToken("");
                        if (refreshResponse != null && refreshResponse.Data != null)
                        {
                            // The request is sent once more with the same arguments. Its result,
                            // success or error, becomes this method's result through the
                            // assignment below.
                            _response = await GetData<int>(nameof(Timesheet), "SendTimesheetSubmitEmail", args, "", WebApiUri.Timesheet2);
                            if (_response == null)
                            {
                                Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                                return response;
                            }
                        }
                        else
                        {
                            // When the refresh fails, the original token error is returned
                            // unchanged.
                            Tools.SetDataResponse(ref response, _response._errorCode);
                            return response;
                        }
                    }

                    response = _response;
                }
                else
                {
                    Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                }

            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                Tools.PostError(ex);
            }

            return response;
        }
        #endregion SendTimesheetSubmitEmail

        #region SubmitExpenseSheet

        /// <summary>
        /// When pConnected is false, the method returns ConnectionError at once, without calling
        /// the server or reading _context.
        /// </summary>
        internal async Task<DataResponse<int>> SubmitExpenseSheet(int pExpenseSheetSeq, Data.Models.GroupModel.GroupValue pGroupValue, bool pConnected)
        {
            DataResponse<int> response = Tools.GetDefaultResponse<int>();

            if (pConnected)
            {
                try
                {
                    int accessSeq = 0;
                    int employeeSeq = 0;

                    // A missing profile and a profile without an employee give different codes:
                    // AuthenticationFailed and InvalidAccessEmp.
                    if (_context.Profile != null)
                    {
                        if (_context.Profile.Employee != null)
                        {
                            accessSeq = _context.Profile.Employee.iAccessSeq;
                            employeeSeq = _context.Profile.Employee.iSeq;
                        }
                        else
                        {
                            Tools.SetDataResponse(ref response, ErrorCodes.InvalidAccessEmp);
                            return response;
                        }
                    }
                    else
                    {
                        Tools.SetDataResponse(ref response, ErrorCodes.AuthenticationFailed);
                        return response;
                    }

                    // The group value is the only data in the request body. The sheet is named
                    // only by pExpenseSheetSeq in the query string.
                    string postData = Newtonsoft.Json.JsonConvert.SerializeObject(pGroupValue);

                    // For sheet 9, employee 12 and access 3, the arguments are
                    // "ExpenseSheetSeq=9&EmployeeSeq=12&AccessSeq=3".
                    DataResponse<int> _response = await GetData<int>(nameof(Expense), nameof(SubmitExpenseSheet), "ExpenseSheetSeq=" + pExpenseSheetSeq.ToString() + "&EmployeeSeq=" + employeeSeq.ToString() + "&AccessSeq=" + accessSeq.ToString(), postData, WebApiUri.Timesheet2);
                    if (_response != null)
                    {
                        if (_response._errorCode == ErrorCodes.AuthTokenInValid || _response._errorCode == ErrorCodes.AuthTokenExpired)
                        {
                            DataResponse<System.Guid?> refreshResponse = await RefreshAuthToken("");
                            if (refreshResponse != null && refreshResponse.Data != null)
                            {
                                // The same request is sent once more.
                                _response = await GetData<int>(nameof(Expense), nameof(SubmitExpenseSheet), "ExpenseSheetSeq=" + pExpenseSheetSeq.ToString() + "&EmployeeSeq=" + employeeSeq.ToString() + "&AccessSeq=" + accessSeq.ToString(), postData, WebApiUri.Timesheet2);
                                if (_response == null)
                                {
                                    Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                                    return response;
                                }
                            }
                            else
                            {
                                Tools.SetDataResponse(ref response, _response._errorCode);
                                return response;
                            }
                        }


                        // After an optional refresh and retry, whatever the server returned,
                        // success or error, becomes the result.
                        response = _response;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                    }


                }
                catch (Exception ex)
                {
                    // Exceptions are caught only inside the connected branch, and all of them
                    // become ErrorSequenceTimeout.
                    Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                    Tools.PostError(ex);
                }
            }
            else
            {
                Tools.SetDataResponse(ref response, ErrorCodes.ConnectionError);
            }
            return response;
        }

        #endregion SubmitExpenseSheet


        #region Submit FMLA Request
        /// <summary>
        /// The method needs an auth token from either the regular or the clock login. It does not
        /// refresh the token and does not retry, so token errors from the server reach the caller
        /// unchanged.
        /// </summary>
        internal async Task<DataResponse<int>> SubmitFMLARequest(Data.Models.FMLAModel.FMLARequestFields FMLARequestObj, int activefmlaPC)
        {
            DataResponse<int> response = Tools.GetDefaultResponse<int>();

            // When neither token has a value, the result is ErrorSequenceTimeout rather than an
            // authentication code, and no request is sent.
            if ((!_context.Auth.uAuthToken.HasValue) && (!_context.ClockAuth.uAuthToken.HasValue))
            {
                Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
            }
            else
            {
                // A profile must exist, together with either an employee or a clock profile. When
                // only the clock profile is present, the request is still sent.
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.ClockProfile != null))
                {
                    try
                    {
                        int accessSeq = 0;
                        // Without an employee, accessSeq stays 0 and is sent as "AccessSeq=0".
                        if (_context.Profile.Employee != null)
                            accessSeq = _context.Profile.Employee.iAccessSeq;

                        string postData = Newtonsoft.Json.JsonConvert.SerializeObject(FMLARequestObj);
                        // Despite its name, this string is the query arguments; the serialized
                        // request object is the body. For activefmlaPC 1 and access 3 it is
                        // "activefmlaPC=1&AccessSeq=3".
                        string RequestBody = "activefmlaPC=" + activefmlaPC.ToString() + "&AccessSeq=" + accessSeq.ToString();

                        DataResponse<int> _response = await GetData<int>(nameof(TimeOff), nameof(SubmitFMLARequest), RequestBody, postData, WebApiUri.Timesheet2);

                        if (_response != null)
                        {
                            // The server's response is returned as is, with no check of its error
                            // code.
                            response = _response;
                        }
                        else
                        {
                            Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse(ref response, ErrorCodes.ErrorSequenceTimeout);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    // This also covers a present profile that has neither an employee nor a clock
                    // profile.
                    Tools.SetDataResponse(ref response, ErrorCodes.AuthenticationFailed);
                }
            }

            // Every path ends here except the early returns, so the caller always receives the
            // response object built above.
            return response;
            
        }



        #endregion Submit FMLA Request

    }
}
