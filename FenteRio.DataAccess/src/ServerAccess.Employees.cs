/*
 * Fetches lists of clock-in related records from the server's ClockIn controller: exception
 * actions, employees picked by sequence numbers, schedule types, clock-out types and reasons,
 * clock-in types and reasons, and exceptions within a date range. Every method follows the same
 * path: start from a default error response, call GetDataList once, and if the reply carries the
 * token-expired code, await RefreshAuthToken and resend the identical request once when the
 * refresh yields a Guid. Null replies and thrown exceptions both become ErrorPageNotFoundNetwork,
 * and exceptions are also posted through Tools.PostError rather than rethrown. The methods keep no
 * fields and never call each other, so they can be called in any order.
 */
namespace FenteRio.DataAccess
{
#pragma warning disable CS1591, CS1573, CS0419, CS1658, CS0168, CA1416

    using FenteRio.Data;
    using FenteRio.Data.Models.WebApiModel;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// NOVA ClockIn API
    /// </summary>
    /// 
    internal partial class ServerAccess
    {
        /// <summary>
        /// Get all the approvals for the current employee
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.ClockInModel.EmployeeExceptionActions>> GetEmployeeExceptionActionsForEmployee<T>()
        {
            // Default response, so every path returns a non-null list with an error code.
            DataResponseList<Data.Models.ClockInModel.EmployeeExceptionActions> result = Tools.GetDefaultResponseList<Data.Models.ClockInModel.EmployeeExceptionActions>();
            // The whole exchange sits inside one try block, so a throw from either GetDataList
            // call or from RefreshAuthToken ends in the catch below, with the default list marked
            // as a network error.
            try
            {
                // Uses the ClockIn controller with no arguments, so the server decides which
                // employee the exception actions belong to.
                DataResponseList<Data.Models.ClockInModel.EmployeeExceptionActions> employeesResult = await GetDataList<Data.Models.ClockInModel.EmployeeExceptionActions>("ClockIn", "GetEmployeeExceptionActionsForEmployee", "", "");
                // A null reply is reported with the same ErrorPageNotFoundNetwork code that the
                // catch uses, so callers cannot tell a missing reply from a thrown exception by
                // the code alone.
                if (employeesResult != null)
                {
                    // Only the expired-token code triggers a refresh here. Any other code,
                    // including an invalid token, is passed straight to the caller.
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        // Reached only when the first reply carried the expired-token code; the
                        // refresh is awaited before any retry, so the second request goes out only
                        // after it has finished.
                        var isRefreshed = await RefreshAuthToken();
                        // After a successful refresh the same request is sent once more, and its
                        // result replaces this one as is.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // There is no second refresh after this retry: if this reply again
                            // carries the expired-token code, that code is what the caller
                            // receives.
                            employeesResult = await GetDataList<Data.Models.ClockInModel.EmployeeExceptionActions>("ClockIn", "GetEmployeeExceptionActionsForEmployee", "", "");
                            // A null retry must return early, because falling through to the
                            // assignment below would replace the default list with null.
                            if (employeesResult == null)
                            {
                                Tools.SetDataResponseList<Data.Models.ClockInModel.EmployeeExceptionActions>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.ClockInModel.EmployeeExceptionActions>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // The server response is what the caller receives on this path.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.ClockInModel.EmployeeExceptionActions>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // Any exception becomes a network error and is posted through Tools.PostError. The
                // caller never sees the exception.
                Tools.SetDataResponseList<Data.Models.ClockInModel.EmployeeExceptionActions>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                // The error code is set before the exception is posted, so result already holds it
                // when control reaches the return below.
                Tools.PostError(ex);
            }
            // Every path except the early return after a null retry leaves through this return,
            // with either the server's own response or the default list carrying an error code.
            return result;
        }

        /// <summary>
        /// Get All Employees for Employee seqs
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.EmployeeModel.Employee>> GetEmployeesForEmployeeSeqs<T>(List<int> pEmployeeSeqs)
        {
            // Created before the try so the catch block can still set an error code on it and hand
            // it back.
            DataResponseList<Data.Models.EmployeeModel.Employee> result = Tools.GetDefaultResponseList<Data.Models.EmployeeModel.Employee>();
            // The list conversion runs inside the try, so if Tools.CovertIntListToString throws,
            // the caller gets a network error instead of an exception.
            try
            {
                // The employee sequence list is turned into one string by
                // Tools.CovertIntListToString. How empty or null lists come out depends on that
                // helper.
                string wEmployeeSeqs = Tools.CovertIntListToString(pEmployeeSeqs);
                // Controller, action and query go separately: passed whole as the controller, the
                // URI builder would add "/" after the query and spoil the last sequence.
                DataResponseList<Data.Models.EmployeeModel.Employee> employeesResult = await GetDataList<Data.Models.EmployeeModel.Employee>("ClockIn", "GetEmployeesForEmployeeSeqs", "EmployeeSeqs=" + wEmployeeSeqs, "");
                // A missing reply is mapped to ErrorPageNotFoundNetwork here, the same as in the
                // exception-action lookup.
                if (employeesResult != null)
                {
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        // The refresh is awaited before the retry, and only its outcome decides
                        // whether the request is sent again.
                        var isRefreshed = await RefreshAuthToken();
                        // The retry sends the same sequence string once more.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // wEmployeeSeqs was built once before the first request, so this retry
                            // sends exactly the same text even if the caller changes pEmployeeSeqs
                            // while the refresh is awaited.
                            employeesResult = await GetDataList<Data.Models.EmployeeModel.Employee>("ClockIn", "GetEmployeesForEmployeeSeqs", "EmployeeSeqs=" + wEmployeeSeqs, "");
                            // Returning here keeps result non-null; without it the null retry
                            // would be assigned to result below.
                            if (employeesResult == null)
                            {
                                Tools.SetDataResponseList<Data.Models.EmployeeModel.Employee>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.EmployeeModel.Employee>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // The server's response object itself is returned, with its list and error
                    // code as received; the default built above is discarded.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.EmployeeModel.Employee>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // If the exception comes during the retry, result still holds the default list,
                // because the assignment from the server reply is the last step in the try.
                Tools.SetDataResponseList<Data.Models.EmployeeModel.Employee>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }

        /// <summary>
        /// Get All Schedule Types
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>> GetScheduleTypes<T>()
        {
            // Default response, so every path returns a non-null list.
            DataResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes> result = Tools.GetDefaultResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>();
            // Both requests and the token refresh run inside this try, so none of them can throw
            // past this method.
            try
            {
                // Schedule types, with no arguments.
                DataResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes> employeesResult = await GetDataList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>("ClockIn", "GetScheduleTypes", "", "");
                // A null first reply skips the refresh entirely and goes straight to the network
                // error below.
                if (employeesResult != null)
                {
                    // The refresh path is taken only for this one code; every other code, success
                    // included, goes straight to the assignment that returns the server reply.
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        var isRefreshed = await RefreshAuthToken();
                        // A refresh that returns null, or a response whose Data holds no Guid,
                        // counts as failed, and no second request is sent.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // The retry uses the same controller, action and empty arguments as
                            // the first request.
                            employeesResult = await GetDataList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>("ClockIn", "GetScheduleTypes", "", "");
                            if (employeesResult == null)
                            {
                                // This early return is the only exit that skips the assignment
                                // below, and it leaves result as the default list with the network
                                // code.
                                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // From here the caller receives exactly what the server sent, including any
                    // error code other than the one handled above.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // Exceptions are folded into the same network code as a null reply, so the
                // returned list never reflects a half-finished exchange.
                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockEmployeeScheduleTypes>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            // The caller always receives a response object here, never null and never an
            // exception.
            return result;
        }

        /// <summary>
        /// Get All ClockOut Types
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.ClockInModel.ClockOutType>> GetClockOutTypes<T>()
        {
            // Same shape as the other lookups: default response, one request, refresh on an
            // expired token, and exceptions mapped to a network error.
            DataResponseList<Data.Models.ClockInModel.ClockOutType> result = Tools.GetDefaultResponseList<Data.Models.ClockInModel.ClockOutType>();
            // Everything that can throw, the request, the refresh and the retry, is covered by
            // this try.
            try
            {
                // Only the action name and element type differ from GetScheduleTypes; the request
                // carries no filter, so every call asks for the same full set.
                DataResponseList<Data.Models.ClockInModel.ClockOutType> employeesResult = await GetDataList<Data.Models.ClockInModel.ClockOutType>("ClockIn", "GetClockOutTypes", "", "");
                if (employeesResult != null)
                {
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        var isRefreshed = await RefreshAuthToken();
                        // The retry depends only on the refresh reply being non-null and holding a
                        // Guid; the Guid's value itself is not used here.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // Identical request sent a second time; its reply replaces the first
                            // one entirely.
                            employeesResult = await GetDataList<Data.Models.ClockInModel.ClockOutType>("ClockIn", "GetClockOutTypes", "", "");
                            if (employeesResult == null)
                            {
                                // The network code is used here because a null retry gives no
                                // server error code to pass on.
                                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockOutType>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.ClockInModel.ClockOutType>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // Assigning the reply object hands the caller the server's list and error code
                    // without copying them into the default response.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.ClockInModel.ClockOutType>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // Any failure in the try, including one inside RefreshAuthToken, lands here with
                // the same network code.
                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockOutType>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }

        /// <summary>
        /// Get All ClockOut Reasons
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.ClockInModel.ReasonClockOut>> GetClockOutReasons<T>()
        {
            // Same shape as the other lookups, with no filter sent to the server.
            DataResponseList<Data.Models.ClockInModel.ReasonClockOut> result = Tools.GetDefaultResponseList<Data.Models.ClockInModel.ReasonClockOut>();
            // Same try coverage as the other lookups: request, refresh and retry.
            try
            {
                // No filter is sent, so the reasons returned are not narrowed to any clock-out
                // type by this method.
                DataResponseList<Data.Models.ClockInModel.ReasonClockOut> employeesResult = await GetDataList<Data.Models.ClockInModel.ReasonClockOut>("ClockIn", "GetClockOutReasons", "", "");
                if (employeesResult != null)
                {
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        var isRefreshed = await RefreshAuthToken();
                        // A failed refresh means no retry, and the first reply goes on to the
                        // assignment below.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // Only one retry is made, so a second expired-token reply is returned
                            // to the caller as is.
                            employeesResult = await GetDataList<Data.Models.ClockInModel.ReasonClockOut>("ClockIn", "GetClockOutReasons", "", "");
                            if (employeesResult == null)
                            {
                                // Early return keeps the default list rather than letting a null
                                // reply reach the caller.
                                Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockOut>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockOut>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // The caller receives the server's reply object as received.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockOut>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // Exceptions are turned into the network code and then posted, and nothing is
                // rethrown.
                Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockOut>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }

        /// <summary>
        /// Get All ClockInTypes
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.ClockInModel.ClockInTypes>> GetClockInTypes<T>()
        {
            // Clock-in types, with no arguments. GetClockInReasons is filtered by one of these
            // type sequences.
            DataResponseList<Data.Models.ClockInModel.ClockInTypes> result = Tools.GetDefaultResponseList<Data.Models.ClockInModel.ClockInTypes>();
            // Request, refresh and retry all run inside this try.
            try
            {
                // Like the other type lookups, the request carries no arguments, so the full set
                // of clock-in types is requested each time.
                DataResponseList<Data.Models.ClockInModel.ClockInTypes> employeesResult = await GetDataList<Data.Models.ClockInModel.ClockInTypes>("ClockIn", "GetClockInTypes", "", "");
                if (employeesResult != null)
                {
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        var isRefreshed = await RefreshAuthToken();
                        // The retry runs only when the refresh returned a response holding a Guid.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // Same request again, with no change to controller, action or
                            // arguments.
                            employeesResult = await GetDataList<Data.Models.ClockInModel.ClockInTypes>("ClockIn", "GetClockInTypes", "", "");
                            if (employeesResult == null)
                            {
                                // No server code is available from a null retry, so the network
                                // code is set before returning.
                                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockInTypes>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.ClockInModel.ClockInTypes>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // The reply object is handed back unchanged, error code included.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.ClockInModel.ClockInTypes>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // A thrown exception is reported only through the network code and
                // Tools.PostError; the caller sees no exception.
                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockInTypes>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }
        /// <summary>
        /// Get All Reasons for a clock in type. if 0.
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.ClockInModel.ReasonClockIn>> GetClockInReasons<T>(int pClockInTypeSeq)
        {
            // Default response set before the try, so a failure anywhere below still returns a
            // non-null object.
            DataResponseList<Data.Models.ClockInModel.ReasonClockIn> result = Tools.GetDefaultResponseList<Data.Models.ClockInModel.ReasonClockIn>();
            try
            {
                // The type sequence is sent unchanged, so a value of zero is passed through to the
                // server as zero. Its meaning there is decided by the server.
                DataResponseList<Data.Models.ClockInModel.ReasonClockIn> employeesResult = await GetDataList<Data.Models.ClockInModel.ReasonClockIn>("ClockIn", "GetClockInReasons", "ClockInTypeSeq=" + pClockInTypeSeq, "");
                // A null first reply skips both the refresh and the retry.
                if (employeesResult != null)
                {
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        var isRefreshed = await RefreshAuthToken();
                        // A failed refresh sends no second request.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // The query is built again from the unchanged pClockInTypeSeq, so the
                            // retry asks for the same type as the first request.
                            employeesResult = await GetDataList<Data.Models.ClockInModel.ReasonClockIn>("ClockIn", "GetClockInReasons", "ClockInTypeSeq=" + pClockInTypeSeq, "");
                            if (employeesResult == null)
                            {
                                // Returning here stops a null retry from replacing the default
                                // list.
                                Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockIn>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockIn>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // The caller receives the server's reply, whatever list and error code it
                    // holds.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockIn>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // Any exception, including one from the refresh, becomes the network code before
                // being posted.
                Tools.SetDataResponseList<Data.Models.ClockInModel.ReasonClockIn>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            return result;
        }

        /// <summary>
        /// Get All Exception notes
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<Data.Models.ClockInModel.ClockException>> GetExceptionsForEmployee<T>(DateTime pDateFrom, DateTime pDateTo)
        {
            // Default response set before the try, so the catch can mark it with an error and
            // return it.
            DataResponseList<Data.Models.ClockInModel.ClockException> result = Tools.GetDefaultResponseList<Data.Models.ClockInModel.ClockException>();
            // The dates are written with InvariantCulture, so the time separators and Gregorian
            // year digits do not follow the device's culture settings; the order of the two dates
            // is not checked, and a reversed range is sent as given.
            try
            {

                // Only the date part of each argument is used. The range is padded to start at
                // midnight on the first day and end at 23:59:59.9999 on the last, so any time part
                // of the DateTime values is ignored and both days are fully included.
                string credentials = string.Format("?p_date_from={0}&p_date_to={1}", pDateFrom.ToString("yyyy-MM-ddT00:00:00.0000", CultureInfo.InvariantCulture), pDateTo.ToString("yyyy-MM-ddT23:59:59.9999", CultureInfo.InvariantCulture));
                // The query string is appended to the action name rather than passed as the third
                // argument, so it must keep its leading question mark.
                DataResponseList<Data.Models.ClockInModel.ClockException> employeesResult = await GetDataList<Data.Models.ClockInModel.ClockException>("ClockIn", "GetExceptionsForEmployee" + credentials, "", "");
                // A null first reply is reported as a network error without trying a token
                // refresh.
                if (employeesResult != null)
                {
                    if (employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired || employeesResult._errorCode == Data.Enumerations.ErrorCodes.AuthorisationTokenExpired)
                    {
                        // The refresh runs only after an expired-token reply, and the range text
                        // built above is reused rather than rebuilt.
                        var isRefreshed = await RefreshAuthToken();
                        // The retry sends the same day-bounded range once more.
                        if (isRefreshed != null && isRefreshed.Data.HasValue)
                        {
                            // Because credentials is a single string built once, this retry cannot
                            // differ from the first request even if the time of day has moved on
                            // meanwhile.
                            employeesResult = await GetDataList<Data.Models.ClockInModel.ClockException>("ClockIn", "GetExceptionsForEmployee" + credentials, "", "");
                            if (employeesResult == null)
                            {
                                // Early return keeps the default list when the retry yields no
                                // reply.
                                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockException>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                                return result;
                            }
                        }
                        else
                            Tools.SetDataResponseList<Data.Models.ClockInModel.ClockException>(ref result, employeesResult._errorCode, Data.Enumerations.Interfaces.ClassNameServerAccess);
                    }
                    // The caller receives the server's reply object with its own list and error
                    // code.
                    result = employeesResult;
                }
                else
                    Tools.SetDataResponseList<Data.Models.ClockInModel.ClockException>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);

            }
            catch (Exception ex)
            {
                // Exceptions from building the range text, the requests or the refresh all end
                // here with the network code.
                Tools.SetDataResponseList<Data.Models.ClockInModel.ClockException>(ref result, Data.Enumerations.ErrorCodes.ErrorPageNotFoundNetwork, Data.Enumerations.Interfaces.ClassNameServerAccess);
                Tools.PostError(ex);
            }
            // Every path except the early return after a null retry ends here with a non-null
            // response.
            return result;
        }
    }

#pragma warning restore CS1591, CS1573, CS0419, CS1658, CS0168, CA1416
}
