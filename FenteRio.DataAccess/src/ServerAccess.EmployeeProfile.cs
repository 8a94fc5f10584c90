/*
 * Fetches employee-related data (profile, employment information, forecast flag and expense
 * period) from web API endpoints and wraps each result in a DataResponse. Each method starts from
 * Tools.GetDefaultResponse and checks state held in _context, such as auth tokens, profile or
 * access. It then builds a query string and calls GetData or GetHCMJsonData. A null result or an
 * exception is turned into an error code through Tools.SetDataResponse, and exceptions are posted
 * with Tools.PostError. The profile and expense-period methods treat NotLoggedInCSeq or
 * NotLoggedInHSeq as a cue to call RefreshAuthToken and then retry through another method.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using PCLCrypto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Asn1.X509;
using FenteRio.Data;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using Org.BouncyCastle.Crypto.Digests;
using FenteRio.Data.Models.EmploymentInformationModel;
using FenteRio.Data.Models.LockoutModel;
using System.Security.Authentication;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Lockout

        #endregion

        #region Employee Info

        /// <summary>
        /// Reads the signed-in employee's sequence numbers from _context.Profile and requests the
        /// profile by them. If a NotLoggedIn code comes back, it refreshes the token once and takes
        /// its result from GetEmployeeProfileBySeq.
        /// </summary>
        public async Task<DataResponse<EmployeeProfile>> GetEmployeeProfile()
        {
            DataResponse<EmployeeProfile> dr;

            dr = Tools.GetDefaultResponse<EmployeeProfile>();

            // Either token is enough. With both null, no request is sent and the result carries
            // AuthenticationTokenInvalid.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                int empSeq = 0, accessSeq = 0;

                if (_context.Profile != null)
                {
                    // When Profile exists but Employee is null, the default response is returned
                    // as it came from GetDefaultResponse, with no error code set here.
                    if (_context.Profile.Employee != null)
                    {
                        empSeq = _context.Profile.Employee.iSeq;
                        accessSeq = _context.Profile.Employee.iAccessSeq;
                    }
                    else
                        return dr;

                    try
                    {
                        // For example, empSeq 12 and accessSeq 3 give
                        // "EmpSeq=12&AccessSeq=3&pValidateAuthToken=true".
                        string sSearch = "EmpSeq=" + empSeq.ToString() + "&" + "AccessSeq=" + accessSeq.ToString()
                            + "&" + "pValidateAuthToken=true";

                        DataResponse<EmployeeProfile> drTemp = await GetData<EmployeeProfile>("EmployeeList", "GetEmployeeProfileBySeq", sSearch);

                        // Only these two codes trigger a token refresh; any other code in drTemp
                        // is passed back unchanged.
                        if (drTemp != null && (drTemp._errorCode == ErrorCodes.NotLoggedInCSeq || drTemp._errorCode == ErrorCodes.NotLoggedInHSeq))
                        {
                            DataResponse<Guid?> refreshResult = await RefreshAuthToken("");

                            // The refresh counts only when it returns a non-null response holding
                            // a Guid; otherwise the original NotLoggedIn code from drTemp is
                            // reported.
                            if (refreshResult != null && refreshResult.Data.HasValue)
                                dr = await GetEmployeeProfileBySeq();
                            else
                                Tools.SetDataResponse(ref dr, drTemp._errorCode, Interfaces.EMPLOYEE);
                        }
                        else if (drTemp != null)
                            dr = drTemp;
                        else
                            Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including one from the refresh or the retry, ends as
                        // Unknown and is posted.
                        Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
                        Tools.PostError(ex);
                    }
                }
                else
                    Tools.SetDataResponse(ref dr, ErrorCodes.NoInfoFound, Interfaces.EMPLOYEE);
            }
            else
                Tools.SetDataResponse(ref dr, ErrorCodes.AuthenticationTokenInvalid, Interfaces.EMPLOYEE);

            return dr;
        }

        #endregion

        #region Employee Information

        /// <summary>
        /// Fetches employment information through the HCM access URI instead of GetData and
        /// deserializes the raw JSON here. No token or profile check is made first.
        /// </summary>
        public async Task<DataResponse<EmployeeEmploymentInformation>> GetEmployeeInformation(int empUID)
        {
            DataResponse<EmployeeEmploymentInformation> dr;

            dr = Tools.GetDefaultResponse<EmployeeEmploymentInformation>();

            try
            {
                string sSearch = "empUID=" + empUID;

                String json = await GetHCMJsonData(_context.GetWebApiUri("EmploymentInformation", "GetEmploymentInformation", sSearch, WebApiUri.HCMAccess), "");
                // An empty string from GetHCMJsonData is treated as failure and reported as
                // Unknown.
                if (json != "")
                {
                    EmployeeEmploymentInformation employeeInformation = JsonConvert.DeserializeObject<EmployeeEmploymentInformation>(json);
                    dr.Data = employeeInformation;
                    // The success fields are set by hand because this response is not built by
                    // GetData.
                    dr._errorCode = ErrorCodes.Success;
                    dr._interfaceID = Interfaces.None;
                }
                else
                    Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
                Tools.PostError(ex);
            }

            return dr;
        }

        #endregion

        #region Accrual

        /// <summary>
        /// Asks the Accrual endpoint whether forecasting is enabled for the given user and employee
        /// pair. Both sequence numbers come from the caller, not from _context.
        /// </summary>
        public async Task<DataResponse<bool>> GetEnabledForecast(int userSeq, int employeeSeq)
        {
            DataResponse<bool> dr;

            dr = Tools.GetDefaultResponse<bool>();

            // Without either token the result is Unknown, not the AuthenticationTokenInvalid that
            // GetEmployeeProfile uses.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // Passes when Profile has an Employee or, failing that, ClockProfile is non-null.
                // A null Profile always gives NoInfoFound.
                if (_context.Profile != null && (_context.Profile.Employee != null ||
                    _context.ClockProfile != null))
                {
                    try
                    {
                        // For example, userSeq 5 and employeeSeq 9 give "userSeq=5&employeeSeq=9".
                        string sSearch = "userSeq=" + userSeq.ToString() + "&" + "employeeSeq=" + employeeSeq.ToString();
                        DataResponse<bool> drTemp = await GetData<bool>("Accrual", "GetEnabledForecastUser", sSearch);
                        if (drTemp != null)
                            dr = drTemp;
                        else
                            Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
                        Tools.PostError(ex);
                    }
                }
                else
                    Tools.SetDataResponse(ref dr, ErrorCodes.NoInfoFound, Interfaces.EMPLOYEE);
            }
            else
                Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);

            return dr;
        }

        #endregion

        #region Expense

        /// <summary>
        /// Looks up the expense period for ExpnDate, which is placed into the query string exactly
        /// as passed.
        /// </summary>
        public async Task<DataResponse<FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod>> GetExpensePeriod(string ExpnDate)
        {
            DataResponse<FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod> dr;

            dr = Tools.GetDefaultResponse<FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod>();

            // Stays 0 when the matching access record is null, and the request is still sent with
            // AccessSeq=0.
            int accessSeq = 0;

            // A null _context.Access gives InvalidUserOrEmployeeType and no request is made.
            if (_context.Access != null)
            {
                // The User profile type takes the user's access sequence; every other profile type
                // takes the employee's.
                if (_context.CurrentProfileType == ProfileType.User)
                {
                    if (_context.Access.User != null)
                        accessSeq = _context.Access.User.iAccessSeq;
                }
                else
                {
                    if (_context.Access.Employee != null)
                        accessSeq = _context.Access.Employee.iAccessSeq;
                }

                try
                {
                    string sSearch = "ExpnDate=" + ExpnDate + "&" + "AccessSeq=" + accessSeq.ToString();

                    DataResponse<FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod> drTemp = await GetData<FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod>("Expense", "GetExpPeriod", sSearch);

                    // Follows the same refresh-and-retry pattern as GetEmployeeProfile, retrying
                    // through GetExpPeriod with the same date.
                    if (drTemp != null && (drTemp._errorCode == ErrorCodes.NotLoggedInCSeq || drTemp._errorCode == ErrorCodes.NotLoggedInHSeq))
                    {
                        DataResponse<Guid?> refreshResult = await RefreshAuthToken("");

                        if (refreshResult != null && refreshResult.Data.HasValue)
                            dr = await GetExpPeriod(ExpnDate);
                        else
                            Tools.SetDataResponse(ref dr, drTemp._errorCode, Interfaces.EMPLOYEE);
                    }
                    else if (drTemp != null)
                        dr = drTemp;
                    else
                        Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
                }
                catch (Exception ex)
                {
                    // Exceptions from the request, the refresh or the retry all become Unknown.
                    Tools.SetDataResponse(ref dr, ErrorCodes.Unknown, Interfaces.EMPLOYEE);
                    Tools.PostError(ex);
                }
            }
            else
                Tools.SetDataResponse(ref dr, ErrorCodes.InvalidUserOrEmployeeType, Interfaces.EMPLOYEE);

            return dr;
        }

        #endregion
    }
}
