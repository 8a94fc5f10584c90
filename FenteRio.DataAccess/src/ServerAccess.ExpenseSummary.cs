/*
 * Fetches expense data by date range from the Expense controller of the CoreData web API, through
 * the shared GetData and GetDataList helpers. When the first call reports NoResult or Session,
 * each method refreshes the auth token and, if that succeeds, makes the request once more.
 * GetExpenseSummary also sends an access sequence, taken from the user or the employee depending
 * on the current profile type. Both methods start from a default response and report failures as
 * error codes via Tools, posting any exception rather than rethrowing it.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.WebApiModel;
using ExpensePeriod = FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Returns one ExpensePeriod for the two date strings, which go into the query exactly as
        /// given; callers get failures as error codes in the response, never as exceptions.
        /// </summary>
        async Task<DataResponse<ExpensePeriod>> GetExpenseSummary(string ExpnStartDate, string ExpnEndDate)
        {
            DataResponse<ExpensePeriod> response = Tools.GetDefaultResponse<ExpensePeriod>();
            // Stays 0 when the matching profile object is null, and the request is then still sent
            // with AccessSeq=0.
            int iAccessSeq = 0;
            if (this._context.Access != null)
            {
                // Freelancer profiles take the user's access sequence; every other profile type
                // takes the employee's.
                if (this._context.CurrentProfileType == ProfileType.FreeLancer)
                {
                    if (this._context.Access.User != null)
                        iAccessSeq = this._context.Access.User.iAccessSeq;
                }
                else
                {
                    if (this._context.Access.Employee != null)
                        iAccessSeq = this._context.Access.Employee.iAccessSeq;
                }
                try
                {
                    // For example, start "a", end "b" and sequence 7 give
                    // "ExpnStartDate=a&ExpnEndDate=b&AccessSeq=7".
                    var queryString = "ExpnStartDate=" + ExpnStartDate + "&ExpnEndDate=" + ExpnEndDate + "&AccessSeq=" + iAccessSeq;
                    var tResponse = await GetData<ExpensePeriod>("Expense", "GetExpSummaryDateRange", queryString, "", WebApiUri.CoreData);
                    if (tResponse != null)
                    {
                        switch (tResponse._errorCode)
                        {
                            // NoResult is handled the same as an expired session: refresh the
                            // token and retry once if the refresh returns a value.
                            case ErrorCodes.NoResult:
                            case ErrorCodes.Session:
                                var authResponse = await RefreshAuthToken("");
                                if (authResponse != null && authResponse.Data.HasValue)
                                {
                                    // The retry goes through GetExpSummaryDateRange with the same
                                    // dates, and its result replaces the whole response.
                                    tResponse = await this.GetExpSummaryDateRange(ExpnStartDate,ExpnEndDate);
                                    response = tResponse;
                                }
                                else
                                    Tools.SetDataResponse(ref response, tResponse._errorCode, Interfaces.ServerAccess);
                                break;    
                            default:
                                response = tResponse;
                                break;
                        }
                    }
                    else
                        Tools.SetDataResponse(ref response, ErrorCodes.Unknown, Interfaces.ServerAccess);
                 
                }
                catch (Exception ex)
                {
                    // Any exception from the request or the refresh leaves the response with
                    // ErrorCodes.Unknown, and the exception is passed to Tools.PostError.
                    Tools.SetDataResponse(ref response, ErrorCodes.Unknown, Interfaces.ServerAccess);
                    Tools.PostError(ex, "");
                }
            }
            else
                Tools.SetDataResponse(ref response, ErrorCodes.NoResult, Interfaces.ServerAccess);

            return response;
        }

        /// <summary>
        /// Fetches a list of T for the range from GetExpenseDetail; unlike the summary, it sends no
        /// access sequence and does not check the context's access first.
        /// </summary>
        async Task<DataResponseList<T>> UploadAddExpenseDetail<T>(string pFromDate,string pToDate)
        {
            DataResponseList<T> response = Tools.GetDefaultResponseList<T>();
            try
            {
                var tResponse = await GetDataList<T>("Expense", "GetExpenseDetail", "FromDate=" + pFromDate + "&ToDate=" + pToDate, "", WebApiUri.CoreData,0);
                if (tResponse != null)
                {
                    switch (tResponse._errorCode)
                    {
                        case ErrorCodes.NoResult:
                        case ErrorCodes.Session:
                            // After a successful refresh the identical request is repeated once;
                            // if the refresh fails, the first response, still carrying its error
                            // code, is what gets returned.
                            var authResponse = await RefreshAuthToken("");
                            if (authResponse != null && authResponse.Data.HasValue)
                                tResponse = await GetDataList<T>("Expense", "GetExpenseDetail", "FromDate=" + pFromDate + "&ToDate=" + pToDate, "", WebApiUri.CoreData,0);
                            if (tResponse == null)
                                Tools.SetDataResponseList(ref response, tResponse._errorCode, Interfaces.ServerAccess);
                            else
                                response = tResponse;
                            break;    
                        default:
                            response = tResponse;
                            break;
                    }
                }
                else
                    Tools.SetDataResponseList(ref response, ErrorCodes.Unknown, Interfaces.ServerAccess);
            }
            catch (Exception ex)
            {
                // Exceptions are reported the same way as in GetExpenseSummary: Unknown code on
                // the response, exception posted.
                Tools.SetDataResponseList(ref response, ErrorCodes.Unknown, Interfaces.ServerAccess);
                Tools.PostError(ex, "");
            }
            return response;
        }
    }
}
