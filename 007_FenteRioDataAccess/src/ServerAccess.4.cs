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
            return await HttpService.Client.GetObject<DataResponse<ExpensePeriod>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Expense/GetExpSummaryDateRange?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&ExpnStartDate={ExpnStartDate}&ExpnEndDate={ExpnEndDate}");
        }

        /// <summary>
        /// ExpnDate goes into the query unchanged, so its format is the caller's choice.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetExpPeriod(string ExpnDate)
        {
            return await HttpService.Client.GetObject<DataResponse<ExpensePeriod>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Miscellaneous/GetExpPeriod?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&ExpnDate={ExpnDate}");
        }


        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<TimeOffRequest>)</returns>
        public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequests<T>(DateTime? pStartDate, DateTime? pEndDate, int? pEmployeeSeq, bool WithFMLA = false, int pUserSeq = 0)
        {
            // A null pStartDate, pEndDate or pEmployeeSeq becomes an empty value in the query, for
            // example "&pStartDate=&", because a null interpolates as an empty string. Non-null
            // dates use the culture-dependent default DateTime text.
            return await HttpService.Client.GetCollection<DataResponseList<TimeOffRequest>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Schedule/GetTimeOffRequests?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pWithFMLA={WithFMLA}&pStartDate={pStartDate}&pEndDate={pEndDate}&pEmployeeSeq={pEmployeeSeq}&pUserSeq={pUserSeq}");
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<TimeOffRequest>)</returns>
        public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequestById<T>(int pScheduleSeq)
        {
            // Despite the method name, the id is sent as pScheduleSeq, and the result is a list.
            return await HttpService.Client.GetCollection<DataResponseList<TimeOffRequest>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Schedule/GetTimeOffRequestById?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pScheduleSeq={pScheduleSeq}");
        }
        
    }
}
