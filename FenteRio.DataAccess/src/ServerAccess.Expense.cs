/*
 * Fetches expense data from the Expense controller of the reporting web API through GetDataList,
 * and the caller chooses the model type T. GetExpenseSheet first reads sequence numbers from the
 * signed-in profile in _context and builds a query string. GetExpenseTypes sends no parameters.
 * Both handle the response the same way: an expired token or profile triggers RefreshAuthToken and
 * one resend, and a null result becomes ErrorCodes.Unknown. Any exception is also turned into
 * ErrorCodes.Unknown and passed to Tools.PostError, so callers always get a response object rather
 * than an exception.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ExpenseModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// The date strings go into the query exactly as passed, so the caller sets their format
        /// and nothing here checks it.
        /// </summary>
        public async Task<DataResponseList<T>> GetExpenseSheet<T>(String pFromDate, String pToDate)
        {
            DataResponseList<T> retval = Tools.GetDefaultResponseList<T>();
            // Sequences that the profile branch below does not set stay 0, so an admin sends
            // EmployeeSeq=0 and an employee sends UserSeq=0.
            Int32 lEmployeeSeq = 0;
            Int32 lUserSeq = 0;
            Int32 lAccessSeq = 0;
            if (this._context.CurrentProfileType == ProfileType.Admin && this._context.Profile != null && this._context.Profile.User != null)
            {
                lAccessSeq = this._context.Profile.User.iAccessSeq;
                lUserSeq = this._context.Profile.User.iSeq;
            }
            else if (this._context.CurrentProfileType == ProfileType.Employee && this._context.Profile != null && this._context.Profile.Employee != null)
            {
                lAccessSeq = this._context.Profile.Employee.iAccessSeq;
                lEmployeeSeq = this._context.Profile.Employee.iSeq;
            }
            else
            {
                // Any other profile type, or a missing Profile, User or Employee object, ends here
                // with MissingInputParameters before any request is made.
                Tools.SetDataResponseList<T>(ref retval, ErrorCodes.MissingInputParameters, Interfaces.ServerAccess);
                return retval;
            }
            try
            {
                // For an employee with iSeq 42 and iAccessSeq 7 this yields
                // FromDate=<from>&ToDate=<to>&EmployeeSeq=42&UserSeq=0&AccessSeq=7.
                String sParams = "FromDate=" + pFromDate + "&ToDate=" + pToDate  + "&EmployeeSeq=" + lEmployeeSeq.ToString() + "&UserSeq=" + lUserSeq.ToString() + "&AccessSeq=" + lAccessSeq.ToString();

                DataResponseList<T> lhResult = await GetDataList<T>("Expense", "GetExpenseSheet", sParams, "",WebApiUri.Reporting);
                if (lhResult != null)
                {
                    // On an expired token or profile, the login is renewed once and the request is
                    // sent once more with the same parameters.
                    if (lhResult._errorCode == ErrorCodes.ExpiredToken || lhResult._errorCode == ErrorCodes.ExpiredProfile)
                    {
                        // The refresh counts as successful only when it returns a non-null Guid in
                        // Data.
                        DataResponse<Guid?> lhTokenResult = await RefreshAuthToken("");
                        if (lhTokenResult != null && lhTokenResult.Data != null)
                        {
                            lhResult = await GetDataList<T>("Expense", "GetExpenseSheet", sParams, "",WebApiUri.Reporting);
                            if (lhResult == null)
                            {
                                Tools.SetDataResponseList<T>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                                return retval;
                            }
                        }
                        else
                        {
                            // When the refresh fails, the caller receives the original expiry code
                            // rather than an error from the refresh.
                            Tools.SetDataResponseList<T>(ref retval, lhResult._errorCode, Interfaces.ServerAccess);
                            return retval;
                        }
                    }
                    // Reached with either the first result or the retried one; any server error
                    // code, including a second expiry, is passed back as is with no further
                    // refresh.
                    retval = lhResult;
                }
                else
                    Tools.SetDataResponseList<T>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
            }
            catch (Exception hEx)
            {
                // Exceptions from either request or from the refresh end here, so the caller sees
                // only ErrorCodes.Unknown and the details go to PostError.
                Tools.SetDataResponseList<T>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                Tools.PostError(hEx);
            }
            return retval;
        }

        /// <summary>
        /// No profile check is made here, so the request is sent for any profile type with an empty
        /// parameter string.
        /// </summary>
        public async Task<DataResponseList<T>> GetExpenseTypes<T>()
        {
            DataResponseList<T> retval = Tools.GetDefaultResponseList<T>();

            try
            {
                DataResponseList<T> lhResult = await GetDataList<T>("Expense", "GetExpenseTypes", "","",WebApiUri.Reporting);
                if (lhResult != null)
                {
                    if (lhResult._errorCode == ErrorCodes.ExpiredToken || lhResult._errorCode == ErrorCodes.ExpiredProfile)
                    {
                        DataResponse<Guid?> lhTokenResult = await RefreshAuthToken("");
                        // The retry follows the same rules as GetExpenseSheet: it runs only after
                        // a new token is returned, and it is sent only once.
                        if (lhTokenResult != null && lhTokenResult.Data != null)
                        {
                            lhResult = await GetDataList<T>("Expense", "GetExpenseTypes", "","",WebApiUri.Reporting);
                            if (lhResult == null)
                            {
                                Tools.SetDataResponseList<T>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                                return retval;
                            }
                        }
                        else
                        {
                            Tools.SetDataResponseList<T>(ref retval, lhResult._errorCode, Interfaces.ServerAccess);
                            return retval;
                        }
                    }
                    retval = lhResult;
                }
                else
                    Tools.SetDataResponseList<T>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
            }
            catch (Exception hEx)
            {
                Tools.SetDataResponseList<T>(ref retval, ErrorCodes.Unknown, Interfaces.ServerAccess);
                Tools.PostError(hEx);
            }
            return retval;
        }
    }
}
