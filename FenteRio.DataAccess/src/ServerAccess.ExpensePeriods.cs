/*
 * Builds expense-period GET requests directly against ApplicationGlobals.ApiEndpoint through
 * HttpService.Client, taking userSeq from ApplicationGlobals.LoginResponse rather than the
 * context. GetExpensePeriod and GetExpenseSummary call these methods as their retry after a token
 * refresh and return the result to their own callers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;

using FenteRio.Data.Models.Base.AccrualModel;
using FenteRio.Data.Models.Base.ExpenseModel;
using FenteRio.Data.Models.PayCodeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.Base.PayCodeModel;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using ExpensePeriod = FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod;
using ExpenseDetail = FenteRio.Data.Models.ExpenseModel.ExpenseDetail;
using ExpenseSheet = FenteRio.Data.Models.ExpenseModel.ExpenseSheet;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /// <summary>
        /// ExpnStartDate and ExpnEndDate are appended as given, so the caller decides their text
        /// format and the server must be able to parse it.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetExpSummaryDateRange(string ExpnStartDate, string ExpnEndDate)
        {
            // Unlike the first request in GetExpenseSummary, this one sends userSeq and no
            // AccessSeq. Exceptions are not caught here, so a failure surfaces in the caller's
            // catch block.
            return await HttpService.Client.GetObject<DataResponse<ExpensePeriod>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Expense/GetExpSummaryDateRange?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&ExpnStartDate={ExpnStartDate}&ExpnEndDate={ExpnEndDate}");
        }

        /// <summary>
        /// ExpnDate goes into the query unchanged, so its format is the caller's choice.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetExpPeriod(string ExpnDate)
        {
            // This request goes to the Miscellaneous controller, while GetExpensePeriod's first
            // attempt calls GetExpPeriod on the Expense controller. Both send the same date text.
            return await HttpService.Client.GetObject<DataResponse<ExpensePeriod>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Miscellaneous/GetExpPeriod?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&ExpnDate={ExpnDate}");
        }


    }
}
