using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Globals;
using FenteRio.Data.Models.Base.HelperModel;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess.Extensions;
using FenteRio.Models.Base.AccrualModel;
using FenteRio.Models.Base.GroupModel;
using FenteRio.Models.Base.PointModel;
using FenteRio.Models.Base.ScheduleTemplateModel;
using FenteRio.Models.Base.SettingModel;
using FenteRio.Models.Base.EmployeeAccessModel;
using FenteRio.Models.Base.GeneralModel;
using FenteRio.Models.Base.OrganizationModel;
using FenteRio.Models.Base.PayrollProcessInfoModel;
using Newtonsoft.Json;

using FenteRio.Data.Models.Base.LocationModel;
using FenteRio.Models.Base.LocationModel;
using FenteRio.Data.Models.BadgeModel;
using FenteRio.Data.Models.Base.AccrualModel;
using FenteRio.Models.Base.DateRangeModel;
using FenteRio.Data.Models.Base.ExpenseModel;
using FenteRio.Models.Base.PaymentDetailModel;
using FenteRio.Data.Models.PayCodeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.Base.PayCodeModel;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /// <summary>
        /// Every call here reads ApplicationGlobals.LoginResponse.UserSeq while building its URL,
        /// so if LoginResponse is null a NullReferenceException is thrown before any request is
        /// sent. Call these only after login has filled that global.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetInitExpensePeriodDates()
        {
            return await HttpService.Client.GetObject<DataResponse<ExpensePeriod>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Expense/GetInitExpensePeriodDates?userSeq={ApplicationGlobals.LoginResponse.UserSeq}");
        }
        /// <summary>
        /// ExpnStartDate and ExpnEndDate are appended as given, so the caller decides their text
        /// format and the server must be able to parse it.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetExpSummaryDateRange(string ExpnStartDate, string ExpnEndDate)
        {
            return await HttpService.Client.GetObject<DataResponse<ExpensePeriod>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Expense/GetExpSummaryDateRange?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&ExpnStartDate={ExpnStartDate}&ExpnEndDate={ExpnEndDate}");
        }

        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(T)</returns>
        public async Task<DataResponse<T>> GetPayPeriodDateRange<T>(int pTimesheetSeq)
        {
            // The employee comes from ApplicationGlobals.BaseSelectedEmployeeSeq, not from a
            // parameter. Set the selected employee before calling, or the range returned belongs
            // to whoever was selected last.
            return await HttpService.Client.GetObject<DataResponse<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Miscellaneous/GetPayPeriodDateRange?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={ApplicationGlobals.BaseSelectedEmployeeSeq}&pTimesheetSeq={pTimesheetSeq}");
        }

        /// <summary>
        /// ExpnDate goes into the query unchanged, so its format is the caller's choice.
        /// </summary>
        public async Task<DataResponse<ExpensePeriod>> GetExpPeriod(string ExpnDate)
        {
            return await HttpService.Client.GetObject<DataResponse<ExpensePeriod>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Miscellaneous/GetExpPeriod?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&ExpnDate={ExpnDate}");
        }

        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<T>)</returns>
        public async Task<DataResponseList<T>> GetPayCodes<T>(int pEmployeeSeq = 0)
        {
            // When no employee is passed, the default of 0 is still sent as pEmployeeSeq=0.
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Miscellaneous/GetPayCodes?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}");
        }
		
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(PayCode)</returns>
        public async Task<DataResponse<PayCode>> GetSinglePayCode(int nPayCode)
        {
            // The argument is named nPayCode here but is sent to the server as pPayCode.
            return await HttpService.Client.GetObject<DataResponse<PayCode>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Miscellaneous/GetSinglePayCode?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pPayCode={nPayCode}");
        }


        //Schedule Requests
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<T>)</returns>
        public async Task<DataResponseList<T>> GetScheduleRequestPayCodes<T>()
        {
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Miscellaneous/GetScheduleRequestPayCodes?userSeq={ApplicationGlobals.LoginResponse.UserSeq}");
        }

        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<T>)</returns>
        public async Task<DataResponseList<T>> GetPayTypes<T>()
        {
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Employee/GetPayTypes?userSeq={ApplicationGlobals.LoginResponse.UserSeq}");
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<T>)</returns>
        public async Task<DataResponseList<T>> GetReasonCodes<T>()
        {
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Employee/GetReasonCodes?userSeq={ApplicationGlobals.LoginResponse.UserSeq}");
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<T>)</returns>
        public async Task<DataResponseList<T>> GetPayPeriods<T>(int pEmployeeSeq)
        {
            // Unlike GetPayPeriodDateRange, the employee is passed in explicitly rather than read
            // from the selected-employee global.
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Timesheet/GetPayPeriods?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}");
        }

        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<Schedule>)</returns>
        public async Task<DataResponseList<Schedule>> GetSchedulesByDate<T>(DateTime pWorkDate, List<GroupValue> pGroupValueList = null)
        {
            // A null pGroupValueList is still wrapped, so the body is always a RequestListContent
            // object, with ListDataToPost null when no groups are given.
            var requestContent = new RequestListContent<GroupValue> { ListDataToPost = pGroupValueList };
            var stringContent = new StringContent(JsonConvert.SerializeObject(requestContent), Encoding.UTF8, "application/json");
            // ToShortDateString drops the time of day and uses the current culture's short date
            // pattern. For example, 3 Feb 2024 becomes "2/3/2024" under en-US and "03/02/2024"
            // under en-GB, so the text sent depends on the device culture.
            var url = $"{ApplicationGlobals.ApiEndpoint}api/Schedule/GetSchedulesByDate?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={ApplicationGlobals.BaseSelectedEmployeeSeq}&pWorkDate={pWorkDate.ToShortDateString()}&pPayrollProcessGroupSeq={ApplicationGlobals.Tenant.PayrollProcessGroupSeq}";
            // POST is used so the group list can travel in the body. The filters still go in the
            // query string.
            return await HttpService.Client.PostObject<DataResponseList<Schedule>>(url, stringContent);
        }

        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<LockoutSchedule>)</returns>
        public async Task<DataResponseList<LockoutSchedule>> GetLockoutSchedules(DateTime pStartDate, DateTime pEndDate, int pClockSeq)
        {
            // pStartDate and pEndDate are interpolated with DateTime's default ToString. That
            // keeps the time of day and follows the current culture, unlike the ToShortDateString
            // form used by the other schedule calls.
            return await HttpService.Client.GetCollection<DataResponseList<LockoutSchedule>>(ApplicationGlobals.ApiEndpoint +
                                                            $"api/Schedule/GetLockoutSchedules?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={ApplicationGlobals.BaseSelectedEmployeeSeq}&pStartDate={pStartDate}&pEndDate={pEndDate}&pClockSeq={pClockSeq}");
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<Schedule>)</returns>
        public async Task<DataResponseList<Schedule>> GetSchedulesByEmployee<T>(DateTime pStartDate, DateTime pEndDate, int pEmployeeSeq, bool WithGroup = false, bool isEmployee = false, bool isBypassHideShift = false, List<GroupValue> pGroupValueList = null, int pScheduleListType = 1)
        {
            // As in GetSchedulesByDate, the body is always the wrapper object, even when no group
            // list is passed.
            var content = new StringContent(JsonConvert.SerializeObject(new RequestListContent<GroupValue> { ListDataToPost = pGroupValueList }), Encoding.UTF8, "application/json");
            // The bool flags are sent as "True" or "False", since that is how bool converts to
            // text. The client name isBypassHideShift is sent as pIsBypasHideShift, with one s,
            // and that exact key is what goes on the wire.
            return await HttpService.Client.PostObject<DataResponseList<Schedule>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Schedule/GetSchedulesByEmployee?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}&pStartDate={pStartDate.ToShortDateString()}&pEndDate={pEndDate.ToShortDateString()}&pWithGroup={WithGroup}&pPayrollProcessGroupSeq={ApplicationGlobals.Tenant.PayrollProcessGroupSeq}&pIsEmployee={isEmployee}&pIsBypasHideShift={isBypassHideShift}&pScheduleListType={pScheduleListType}", content);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<Schedule>)</returns>
        public async Task<DataResponseList<Schedule>> GetSchedulesById<T>(int pScheduleSeq)
        {
            // The server replies with a list even though a single id is asked for.
            return await HttpService.Client.GetObject<DataResponseList<Schedule>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Schedule/GetSchedulesById?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={ApplicationGlobals.BaseSelectedEmployeeSeq}&pScheduleSeq={pScheduleSeq}");
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(Schedule)</returns>
        public async Task<DataResponse<Schedule>> GetOpenSchedulesById<T>(int pOpenScheduleSeq)
        {
            // This call sends only the user and the open schedule id, with no employee.
            return await HttpService.Client.GetObject<DataResponse<Schedule>>(ApplicationGlobals.ApiEndpoint +
                $"api/Schedule/GetOpenSchedulesById?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pOpenScheduleSeq={pOpenScheduleSeq}");
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<LockoutSchedule>)</returns>
        public async Task<DataResponseList<LockoutSchedule>> GetSchedulesForLockout<T>(string pEmployeeSeqs)
        {
            // The lockout window is not a parameter. It comes from
            // ApplicationGlobals.Tenant.LockoutStartDate and LockoutEndDate, so those must be
            // loaded first. pEmployeeSeqs is passed as one string, and its separators are up to
            // the caller.
            return await HttpService.Client.GetObject<DataResponseList<LockoutSchedule>>(ApplicationGlobals.ApiEndpoint +
                $"api/Schedule/GetSchedulesForLockout?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeqs={pEmployeeSeqs}&pStartDate={ApplicationGlobals.Tenant.LockoutStartDate}&pEndDate={ApplicationGlobals.Tenant.LockoutEndDate}");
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
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<T>)</returns>
        public async Task<DataResponseList<T>> GetScheduleTemplates<T>()
        {
            // The templates are for the globally selected employee, not a passed-in one.
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Employee/GetScheduleTemplates?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={ApplicationGlobals.BaseSelectedEmployeeSeq}");
        }
        
        /// AccrualM, TimeOffM
        public async Task<DataResponseList<T>> GetAccrualSummary<T>(int pEmployeeSeq, int pAccessSeq, bool pIncludeForecast, int userSeq = -1)
        {
            // Two user values are sent: userSeq is always the logged-in user, and queryUserSeq is
            // the optional argument, which defaults to -1. pIncludeForecast is sent as "True" or
            // "False".
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Employee/GetAccrualSummary?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}&pAccessSeq={pAccessSeq}&pIncludeForecast={pIncludeForecast}&pPayrollProcessGroupSeq={ApplicationGlobals.Tenant.PayrollProcessGroupSeq}&queryUserSeq={userSeq}");
        }

        public async Task<DataResponseList<T>> GetAccrualDetails<T>(int pEmployeeSeq, int pPayCode)
        {
            // pPayCode is the numeric pay code whose accrual history is requested for the
            // employee.
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Employee/GetAccrualDetails?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}&pPayCode={pPayCode}");
        }

        /// Point
        public async Task<DataResponseList<T>> GetPointSummary<T>(int pEmployeeSeq)
        {
            // The point balances are for the given employee, not the selected-employee global.
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Employee/GetPointSummary?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}");
        }
        public async Task<DataResponseList<T>> GetPointDetails<T>(int pEmployeeSeq, string cPointRule)
        {
            // cPointRule is appended as given. Its text is whatever the caller got from the point
            // summary.
            return await HttpService.Client.GetObject<DataResponseList<T>>(ApplicationGlobals.ApiEndpoint +
                                                                                          $"api/Employee/GetPointDetails?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}&cPointRule={cPointRule}");
        }

        /// TimsheetM
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<PostResponseObject>)</returns>
        public async Task<DataResponseList<PostResponseObject>> ApproveTimesheets(string pTimesheetSeqs, bool pConnected, string pApproveComment = "")
        {
            // There is no request body; every value, including the free-text comment, goes in the
            // query string. pTimesheetSeqs is one string holding all the ids to approve.
            return await HttpService.Client.PostObject<DataResponseList<PostResponseObject>>(ApplicationGlobals.ApiEndpoint +
                                            $"api/Timesheet/ApproveTimesheets?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pTimesheetSeqs={pTimesheetSeqs}&pPayrollProcessGroupSeq={ApplicationGlobals.Tenant.PayrollProcessGroupSeq}&pApproveComment={pApproveComment}", null, pConnected);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), CollectionData(List<PostResponseObject>)</returns>
        public async Task<DataResponseList<PostResponseObject>> RejectTimesheets(string pTimesheetSeqs, bool pConnected, string pRejectComment = "")
        {
            // This has the same shape as ApproveTimesheets, with the rejection comment carried in
            // the query.
            return await HttpService.Client.PostObject<DataResponseList<PostResponseObject>>(ApplicationGlobals.ApiEndpoint +
                                            $"api/Timesheet/RejectTimesheets?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pTimesheetSeqs={pTimesheetSeqs}&pPayrollProcessGroupSeq={ApplicationGlobals.Tenant.PayrollProcessGroupSeq}&pRejectComment={pRejectComment}", null, pConnected);
        }

        /// <summary>
        /// This builds the ApproveSubmitTimesheets URL one parameter at a time. It sends timesheet
        /// ids, time-entry ids and an optional multi-timesheet list together, and an empty string
        /// is still sent as an empty value.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> DailyApproveSubmitTimesheets(string pTimesheetSeqs, string pTimeSeqs, bool pConnected, string pApproveComment = "", string MultiTimesheetSeqs = "")
        {
            var urlSB = new StringBuilder();
            // This segment must stay first because it carries the "?" that starts the query. Every
            // later segment begins with "&".
            urlSB.AppendFormat("{0}api/Timesheet/ApproveSubmitTimesheets?userSeq={1}", ApplicationGlobals.ApiEndpoint, ApplicationGlobals.LoginResponse.UserSeq);
            urlSB.AppendFormat("&pTimesheetSeqs={0}", pTimesheetSeqs);
            urlSB.AppendFormat("&pTimeSeqs={0}", pTimeSeqs);
            urlSB.AppendFormat("&pPayrollProcessGroupSeq={0}", ApplicationGlobals.Tenant.PayrollProcessGroupSeq);
            urlSB.AppendFormat("&pApproveComment={0}", pApproveComment);
            urlSB.AppendFormat("&pMultiTimesheetSeqs={0}", MultiTimesheetSeqs);

            // The body is null. pConnected is passed through to the HTTP helper as with the other
            // write calls.
            return await HttpService.Client.PostObject<DataResponseList<PostResponseObject>>(urlSB.ToString(), null, pConnected);
        }

        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> SubmitTimesheet(string pTimesheetSeq, bool pConnected, string pSubmitComment = "")
        {
            // A single id is sent under the plural key pTimesheetSeqs, the same key
            // ApproveTimesheets uses.
            return await HttpService.Client.PostObject<DataResponse<int>>(ApplicationGlobals.ApiEndpoint +
                                            $"api/Timesheet/SubmitTimesheet?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pTimesheetSeqs={pTimesheetSeq}&pPayrollProcessGroupSeq={ApplicationGlobals.Tenant.PayrollProcessGroupSeq}&pSubmitComment={pSubmitComment}", null, pConnected);

        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> SendTimesheetSubmitEmail(int pEmployeeSeq, int pTimesheetSeq, bool pIsAccepted, string pDeclineComment = "")
        {
            // No pConnected argument is passed here, so PostObject's remaining parameters take
            // their defaults. pIsAccepted is sent as "True" or "False".
            return await HttpService.Client.PostObject<DataResponse<int>>(ApplicationGlobals.ApiEndpoint +
                $"api/Timesheet/SendTimesheetSubmitEmail?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}&pTimesheetSeq={pTimesheetSeq}&pIsAccepted={pIsAccepted}&pDeclineComment={pDeclineComment}");
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> SaveTimesheetDetail(TimesheetDetail pTimesheetDetailObject, bool pConnected)
        {
            // The timesheet detail goes in the body. Only the user is in the query.
            return await HttpService.Client.PostObject<DataResponse<int>>(ApplicationGlobals.ApiEndpoint +
                $"api/Timesheet/SaveTimesheetDetail?userSeq={ApplicationGlobals.LoginResponse.UserSeq}", pTimesheetDetailObject, pConnected);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(ExpenseSheet)</returns>
        public async Task<DataResponse<ExpenseSheet>> SaveExpenseDetail(ExpenseSheet pExpenseSheetObject, ExpenseDetail pExpenseDetailObject, bool pConnected)
        {
            // pExpenseDetailObject.EmployeeSeq is read while the URL is built, so a null detail
            // throws a NullReferenceException before any request. The sheet and the detail are
            // posted together in one ExpenseSheetContainer, and the saved ExpenseSheet comes back
            // in ReturnValue.
            return await HttpService.Client.PostObject<DataResponse<ExpenseSheet>>(ApplicationGlobals.ApiEndpoint +
                $"api/Expense/SaveExpenseDetail?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pExpenseDetailObject.EmployeeSeq}", new ExpenseSheetContainer { ExpenseSheetObject = pExpenseSheetObject, ExpenseDetailObject = pExpenseDetailObject }, pConnected);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> DeleteTimesheetDetail(string pTimeSeqs, bool pConnected)
        {
            // This sends an HTTP DELETE. pTimeSeqs carries every time entry to remove in one
            // string.
            return await HttpService.Client.DeleteObject<DataResponse<int>>(
               $"{ApplicationGlobals.ApiEndpoint}api/Timesheet/DeleteTimesheetDetail?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pTimeSeqs={pTimeSeqs}",pConnected);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> OpenTimesheet(int pEmployeeSeq, DateTime pStartDate, DateTime pEndDate, bool pConnected)
        {
            // The start and end dates use the default DateTime text, which includes the time and
            // follows the current culture.
            return await HttpService.Client.PostObject<DataResponse<int>>(ApplicationGlobals.ApiEndpoint +
            $"api/Timesheet/OpenTimesheet?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pEmployeeSeq={pEmployeeSeq}&pStartDate={pStartDate}&pEndDate={pEndDate}", null, pConnected);
        }

        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> AdjustCompTime(CompTimeDto compTimeDto, int employeeSeq, int timeSeq, CompAdjustmentType compAdjustmentType, DateTime startDate, DateTime endDate)
        {
            // Parameter names come from QueryParam rather than literals, so renaming a key there
            // changes what the server receives.
            var urlSb = new StringBuilder();
            urlSb.AppendFormat($"{ApplicationGlobals.ApiEndpoint}api/Accrual/AdjustCompTime");
            // This segment holds the "?" and must stay ahead of the "&" segments.
            urlSb.AppendFormat($"?{QueryParam.UserSeq}={ApplicationGlobals.LoginResponse.UserSeq}");
            urlSb.AppendFormat($"&{QueryParam.EmployeeSeq}={employeeSeq}");
            urlSb.AppendFormat($"&{QueryParam.TimeSeq}={timeSeq}");
            // An enum interpolates as its member name, not its number, so the server receives the
            // name text.
            urlSb.AppendFormat($"&{QueryParam.CompAdjustmentType}={compAdjustmentType}");
            // startDate and endDate use the default culture-dependent DateTime text, including the
            // time.
            urlSb.AppendFormat($"&{QueryParam.StartDate}={startDate}");
            urlSb.AppendFormat($"&{QueryParam.EndDate}={endDate}");

            // The comp-time data goes in the body, and no pConnected is passed, so the helper's
            // defaults apply.
            return await HttpService.Client.PostObject<DataResponse<int>>(urlSb.ToString(), compTimeDto);
        }

        /// <summary>
        /// The GroupValue is posted as the body alongside the sheet id in the query.
        /// </summary>
        public async Task<DataResponse<int>> SubmitExpenseSheet(int pExpenseSheetSeq, GroupValue pGroupValue, bool pConnected)
        {
            return await HttpService.Client.PostObject<DataResponse<int>>(ApplicationGlobals.ApiEndpoint +
                $"api/Expense/SubmitExpenseSheet?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pExpenseSheetSeq={pExpenseSheetSeq}", pGroupValue, pConnected);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> ApproveExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq, bool pConnected)
        {
            // There is no body; the sheet and the employee are identified in the query only.
            return await HttpService.Client.PostObject<DataResponse<int>>(ApplicationGlobals.ApiEndpoint +
                $"api/Expense/ApproveExpenseSheet?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pExpenseSheetSeq={pExpenseSheetSeq}&pEmployeeSeq={pEmployeeSeq}", null, pConnected);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> RejectExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq, bool pConnected)
        {
            // This is the counterpart of ApproveExpenseSheet, with the same parameters and no
            // body.
            return await HttpService.Client.PostObject<DataResponse<int>>(ApplicationGlobals.ApiEndpoint +
                $"api/Expense/RejectExpenseSheet?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pExpenseSheetSeq={pExpenseSheetSeq}&pEmployeeSeq={pEmployeeSeq}", null, pConnected);
        }
        /// <returns>IsValid(bool), MessageCode(string), MessageText(string), ReturnValue(0 or 1 to indicate success or failure)</returns>
        public async Task<DataResponse<int>> DeleteExpenseDetail(string pExpenseSeqs, bool pConnected)
        {
            // This sends a DELETE with all expense ids in the single pExpenseSeqs string.
            return await HttpService.Client.DeleteObject<DataResponse<int>>(
               $"{ApplicationGlobals.ApiEndpoint}api/Expense/DeleteExpenseDetail?userSeq={ApplicationGlobals.LoginResponse.UserSeq}&pExpenseSeqs={pExpenseSeqs}", pConnected);
        }
    }
}
