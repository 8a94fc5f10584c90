using Newtonsoft.Json;
using NLog;
using FenteRio.Data.Models.BenefitSummaryModel;
using FenteRio.Data.Models.DocLibraryFileModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.MessageCenter;
using FenteRio.Data.Models.PayInformationModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.UserModel;
using FenteRio.Data.Models.W2Model;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.PaycheckModel;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Handles initialization and communication between the application and the backend server
    /// </summary>
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Every request method in this class follows the same contract. It re-reads the server
        /// access object, issues one call, and returns the server's response as is. Any exception
        /// is logged and turned into a null result, so callers must check for null before using the
        /// response or its payload.
        /// </summary>
        public async Task<DataResponseList<T>> GetScheduleRequestPayCodes<T>()
        {
            string Qry = string.Empty;
            try
            {
                // The server access object is taken from ApplicationData on every call rather than
                // held from construction. A replaced instance, such as one created after a new
                // sign-in or server change, is therefore picked up on the next request.
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetScheduleRequestPayCodes"
                });
                return _response;
            }
            catch (Exception ex)
            {
                // Failures are not rethrown. The caller sees only a null result, and the cause is
                // recorded only in the application log.
                ApplicationLog.Log(string.Format("Get ScheduleRequest PayCode Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        public async Task<DataResponseList<T>> GetPayTypes<T>()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetPayTypes"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get PayTypes Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }
        public async Task<DataResponseList<Reason>> GetReasonCodes()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<Reason>();
                _response = await _serverAccess.CallWebApi<DataResponseList<Reason>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetReasonCodes"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Reason Codes Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// The employee key goes in the query string, e.g. pEmployeeSeq=42. No request body is
        /// sent.
        /// </summary>
        public async Task<DataResponseList<T>> GetPayPeriods<T>(int pEmployeeSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pEmployeeSeq={0}", pEmployeeSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetPayPeriods",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Pay Periods Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// This returns a single DataResponse rather than a list, because one timesheet maps to one
        /// pay period range.
        /// </summary>
        public async Task<DataResponse<T>> GetPayPeriodDateRange<T>(int pTimesheetSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pTimesheetSeq={0}", pTimesheetSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<T>();
                _response = await _serverAccess.CallWebApi<DataResponse<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetPayPeriodDateRange",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Pay Period Date Range Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// A null group filter is replaced with an empty list before the call. The request body is
        /// then always a list and never null, and the server sees no group restriction.
        /// </summary>
        public async Task<DataResponseList<Schedule>> GetSchedulesByDate<T>(DateTime pWorkDate, List<GroupValue> pGroupValueList = null)
        {
            if (pGroupValueList == null)
                pGroupValueList = new List<GroupValue>();
            string Qry = string.Empty;
            // Only the date part is formatted with the MM/dd/yyyy pattern. For example, 2 March at
            // 14:30 becomes pWorkDate=03/02/… and the time of day is dropped.
            string Params = string.Format("pWorkDate={0}", pWorkDate.ToString("MM/dd/yyyy"));
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<Schedule>();
                _response = await _serverAccess.CallWebApi<DataResponseList<Schedule>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetSchedulesByDate",
                    ApiParameter = Params,
                    PostParameters = pGroupValueList
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Schedules by Date Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Unlike the other methods here, this deserializes straight into an ObservableCollection
        /// with no DataResponse wrapper. The result can bind directly to a list view, but it
        /// carries no status fields.
        /// </summary>
        public async Task<ObservableCollection<LockoutSchedule>> GetLockoutSchedule()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new ObservableCollection<LockoutSchedule>();
                _response = await _serverAccess.CallWebApi<ObservableCollection<LockoutSchedule>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetLockoutSchedule"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Lockout Schedule Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }
        public async Task<DataResponseList<LockoutSchedule>> SyncLockoutSchedules(DateTime pStartDate, DateTime pEndDate, int pClockSeq)
        {
            string Qry = string.Empty;
            // Start and end are sent as dates only, together with the clock key, e.g.
            // pStartDate=03/01/…&pEndDate=03/07/…&pClockSeq=5.
            string Params = string.Format("pStartDate={0}&pEndDate={1}&pClockSeq={2}", pStartDate.ToString("MM/dd/yyyy"), pEndDate.ToString("MM/dd/yyyy"), pClockSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<LockoutSchedule>();
                _response = await _serverAccess.CallWebApi<DataResponseList<LockoutSchedule>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/SyncLockoutSchedules",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Lockoutschedule Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// The query string depends on pScheduleListType. List type 1 sends WithGroup. Every other
        /// type sends isEmployee and isBypassHideShift instead, so those two flags are ignored when
        /// the type is 1, and WithGroup is ignored otherwise.
        /// </summary>
        public async Task<DataResponseList<Schedule>> GetSchedulesByEmployee<T>(DateTime pStartDate, DateTime pEndDate, int pEmployeeSeq, bool WithGroup = false, bool isEmployee = false, bool isBypassHideShift = false, List<GroupValue> pGroupValueList = null, int pScheduleListType = 1)
        {
            // A null filter list becomes an empty list, so the posted body is always a JSON array.
            if (pGroupValueList == null)
                pGroupValueList = new List<GroupValue>();
            string Qry = string.Empty;
            string Params = "";
            // Booleans format as True or False, e.g.
            // pStartDate=03/01/…&pEndDate=03/07/…&pEmployeeSeq=42&WithGroup=False&pScheduleListType=1.
            // Calling .Date first strips any time component before formatting.
            if (pScheduleListType == 1)
                Params = string.Format("pStartDate={0}&pEndDate={1}&pEmployeeSeq={2}&WithGroup={3}&pScheduleListType={4}", pStartDate.Date.ToString("MM/dd/yyyy"), pEndDate.Date.ToString("MM/dd/yyyy"), pEmployeeSeq, WithGroup, pScheduleListType);
            else
                Params = string.Format("pStartDate={0}&pEndDate={1}&pEmployeeSeq={2}&isEmployee={3}&isBypassHideShift={4}&pScheduleListType={5}", pStartDate.Date.ToString("MM/dd/yyyy"), pEndDate.Date.ToString("MM/dd/yyyy"), pEmployeeSeq, isEmployee, isBypassHideShift, pScheduleListType);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<Schedule>();
                _response = await _serverAccess.CallWebApi<DataResponseList<Schedule>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetSchedulesByEmployee",
                    ApiParameter = Params,
                    PostParameters = pGroupValueList
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Schedules by Employee Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        public async Task<DataResponseList<Schedule>> GetSchedulesById<T>(int pScheduleSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pScheduleSeq={0}", pScheduleSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<Schedule>();
                _response = await _serverAccess.CallWebApi<DataResponseList<Schedule>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetSchedulesById",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Schedules by Id Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Open schedules are fetched by their own key, pOpenScheduleSeq, not the regular schedule
        /// key. A single DataResponse is returned, not a list.
        /// </summary>
        public async Task<DataResponse<Schedule>> GetOpenSchedulesById<T>(int pOpenScheduleSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pOpenScheduleSeq={0}", pOpenScheduleSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<Schedule>();
                _response = await _serverAccess.CallWebApi<DataResponse<Schedule>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetOpenSchedulesById",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Open Schedules by Id Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// The dates and the employee key are nullable, but all of them are still written into the
        /// query string.
        /// </summary>
        public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequests<T>(DateTime? pStartDate, DateTime? pEndDate, int? pEmployeeSeq, bool WithFMLA = false, int pUserSeq = 0)
        {
            string Qry = string.Empty;
            // Convert.ToDateTime on a null DateTime? yields DateTime.MinValue, so a missing start
            // or end date is sent as 01/01/0001. A null pEmployeeSeq formats as an empty value,
            // e.g. pEmployeeSeq=&WithFMLA=False&pUserSeq=0.
            string Params = string.Format("pStartDate={0}&pEndDate={1}&pEmployeeSeq={2}&WithFMLA={3}&pUserSeq={4}", Convert.ToDateTime(pStartDate).Date.ToString("MM/dd/yyyy"), Convert.ToDateTime(pEndDate).Date.ToString("MM/dd/yyyy"), pEmployeeSeq, WithFMLA, pUserSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<TimeOffRequest>();
                _response = await _serverAccess.CallWebApi<DataResponseList<TimeOffRequest>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetTimeOffRequests",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get TimeOffRequests Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// The lookup key is pScheduleSeq, the same key used for schedules. The result is still a
        /// list of TimeOffRequest.
        /// </summary>
        public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequestById<T>(int pScheduleSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pScheduleSeq={0}", pScheduleSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<TimeOffRequest>();
                _response = await _serverAccess.CallWebApi<DataResponseList<TimeOffRequest>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetTimeOffRequestById",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get TimeOffRequest by Id Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// userSeq defaults to -1 and is always sent. An example query is
        /// pEmployeeSeq=42&amp;pAccessSeq=3&amp;pIncludeForecast=True&amp;userSeq=-1.
        /// </summary>
        public async Task<DataResponseList<T>> GetAccrualSummary<T>(int pEmployeeSeq, int pAccessSeq, bool pIncludeForecast, int userSeq = -1)
        {
            string Qry = string.Empty;
            string Params = string.Format("pEmployeeSeq={0}&pAccessSeq={1}&pIncludeForecast={2}&userSeq={3}", pEmployeeSeq, pAccessSeq, pIncludeForecast, userSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetAccrualSummary",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Acrual Summary Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }
        /// <summary>
        /// pPayCode selects which accrual bucket the details are for, e.g.
        /// pEmployeeSeq=42&amp;pPayCode=7.
        /// </summary>
        public async Task<DataResponseList<T>> GetAccrualDetails<T>(int pEmployeeSeq, int pPayCode)
        {
            string Qry = string.Empty;
            string Params = string.Format("pEmployeeSeq={0}&pPayCode={1}", pEmployeeSeq, pPayCode);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetAccrualDetails",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("GetAccrualDetails Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }
        public async Task<DataResponseList<T>> GetPointSummary<T>(int pEmployeeSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pEmployeeSeq={0}", pEmployeeSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetPointSummary",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Point Summary Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }
        /// <summary>
        /// pPointRule is inserted into the query string exactly as given, with no escaping applied
        /// here.
        /// </summary>
        public async Task<DataResponseList<T>> GetPointDetails<T>(int pEmployeeSeq, string pPointRule)
        {
            string Qry = string.Empty;
            string Params = string.Format("pEmployeeSeq={0}&pPointRule={1}", pEmployeeSeq, pPointRule);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetPointDetails",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("GetPointDetails Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        public async Task<DataResponseList<T>> GetScheduleTemplates<T>()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetScheduleTemplates"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Schedule Templates Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        public async Task<DataResponseList<T>> GetEmployeeGroups<T>(int pEmployeeSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pEmployeeSeq={0}", pEmployeeSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<T>();
                _response = await _serverAccess.CallWebApi<DataResponseList<T>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetEmployeeGroups",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Employee Group Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// pFunctionKeySeq selects which transfer groups apply. The result type is fixed to Group,
        /// whatever T is.
        /// </summary>
        public async Task<DataResponseList<Group>> GetTransferGroups<T>(int pFunctionKeySeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pFunctionKeySeq={0}", pFunctionKeySeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<Group>();
                _response = await _serverAccess.CallWebApi<DataResponseList<Group>>(new ServerParameters
                {
                    ApiCall = "api/Schedule/GetTransferGroups",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Group Transfers Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// This does not refresh _serverAccess from ApplicationData. It uses whatever instance the
        /// last request method assigned, or the one set at construction. Exceptions are not caught
        /// here, so they reach the caller.
        /// </summary>
        public async Task<DateTime?> GetAccessTime(DateTime? pTime = null)
        {
            return await _serverAccess.GetAccessTime(pTime);
        }

        /// <summary>
        /// Like GetAccessTime, this neither re-reads the server access object nor catches
        /// exceptions.
        /// </summary>
        public async Task<DateTime?> GetClockTime()
        {
            return await _serverAccess.GetClockTime();
        }

        /// <summary>
        /// This marks a single message as read. The server's integer result comes back in the
        /// DataResponse.
        /// </summary>
        public async Task<DataResponse<int>> MarkAsRead(int pMessageSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pMessageSeq={0}", pMessageSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<int>();
                _response = await _serverAccess.CallWebApi<DataResponse<int>>(new ServerParameters
                {
                    ApiCall = "api/MessageCenter/MarkAsRead",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Update Message Status Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// The timesheet field configuration comes back as one string in the DataResponse, not as a
        /// typed list.
        /// </summary>
        public async Task<DataResponse<string>> GetEmpTimesheetFields(int pEmployeeSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pEmployeeSeq={0}", pEmployeeSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<string>();
                _response = await _serverAccess.CallWebApi<DataResponse<string>>(new ServerParameters
                {
                    ApiCall = "api/EmployeeDirectory/GetEmpTimesheetFields",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("GetEmpTimesheetFields Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Paging is 1 request per page. pSearchText is placed into the query string exactly as
        /// given, e.g. pCurrentPage=1&amp;pPageSize=20&amp;pSearchText=smith.
        /// </summary>
        public async Task<DataResponse<PagedResponse<EmployeeHRProfile>>> GetEmployeeDirectory(int pCurrentPage, int pPageSize, string pSearchText)
        {
            string Qry = string.Empty;
            string Params = $"pCurrentPage={pCurrentPage}&pPageSize={pPageSize}&pSearchText={pSearchText}";
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<PagedResponse<EmployeeHRProfile>>();
                _response = await _serverAccess.CallWebApi<DataResponse<PagedResponse<EmployeeHRProfile>>>(new ServerParameters
                {
                    ApiCall = "api/EmployeeDirectory/GetEmployeeDirectory",
                    ApiParameter = Params
                });

                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"GetEmployeeDirectory Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }

        /// <summary>
        /// No employee key is sent. The server decides whose pay information to return, so the
        /// result belongs to the caller's session.
        /// </summary>
        public async Task<DataResponse<PayInformation>> GetPayInformation()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<PayInformation>();
                _response = await _serverAccess.CallWebApi<DataResponse<PayInformation>>(new ServerParameters
                {
                    ApiCall = "api/EmployeeDirectory/GetPayInformation"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Employee Details Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }
        /// <summary>
        /// This lists the years for which tax-form data exists. Pass one of them to GetW2Details.
        /// </summary>
        public async Task<DataResponseList<W2Years>> GetW2Years()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<W2Years>();
                _response = await _serverAccess.CallWebApi<DataResponseList<W2Years>>(new ServerParameters
                {
                    ApiCall = "api/EmployeeDirectory/GetW2Years"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get W2 Years Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }
        /// <summary>
        /// year is sent as a plain integer, e.g. year=2023 is the query year=2023.
        /// </summary>
        public async Task<DataResponse<W2Details>> GetW2Details(int year)
        {
            string Qry = string.Empty;
            string Params = string.Format("year={0}", year);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<W2Details>();
                _response = await _serverAccess.CallWebApi<DataResponse<W2Details>>(new ServerParameters
                {
                    ApiCall = "api/EmployeeDirectory/GetW2Details",
                    ApiParameter = Params
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get W2 Details Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// No parameters are sent. The benefit summary is resolved on the server for the session
        /// user.
        /// </summary>
        public async Task<DataResponse<BenefitSummary>> GetBenefitSummary()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<BenefitSummary>();
                _response = await _serverAccess.CallWebApi<DataResponse<BenefitSummary>>(new ServerParameters
                {
                    ApiCall = "api/EmployeeDirectory/GetBenefitSummary"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Benefit Summary Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        public async Task<DataResponse<FeedPost>> GetFeed(int feedId)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<FeedPost>();
                _response = await _serverAccess.CallWebApi<DataResponse<FeedPost>>(new ServerParameters
                {
                    ApiCall = "api/Feed/GetFeed",
                    ApiParameter = $"feedId={feedId}"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->GetFeed->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// The server names here are currentPage and pageSize, not the pCurrentPage style used by
        /// the directory and paycheck calls.
        /// </summary>
        public async Task<DataResponse<PagedResponse<FeedPost>>> GetFeedList(int PageNumber, int PageSize)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<PagedResponse<FeedPost>>();
                _response = await _serverAccess.CallWebApi<DataResponse<PagedResponse<FeedPost>>>(new ServerParameters
                {
                    ApiCall = "api/Feed/GetFeedList",
                    ApiParameter = $"currentPage={PageNumber}&pageSize={PageSize}"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->GetFeedList->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// The whole post object is serialized as the request body. The returned FeedPost is the
        /// server's saved copy, so use it in place of the local one to pick up server-assigned
        /// values.
        /// </summary>
        public async Task<DataResponse<FeedPost>> SaveFeedPost(FeedPost pPostObj)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<FeedPost>();
                _response = await _serverAccess.CallWebApi<DataResponse<FeedPost>>(new ServerParameters
                {
                    ApiCall = "api/Feed/SaveFeedPost",
                    PostParameters = pPostObj
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->SavePost->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// Deletion also posts the full post object rather than just its key.
        /// </summary>
        public async Task<DataResponse<bool>> DeleteFeedPost(FeedPost pPostObj)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<bool>();
                _response = await _serverAccess.CallWebApi<DataResponse<bool>>(new ServerParameters
                {
                    ApiCall = "api/Feed/DeleteFeedPost",
                    PostParameters = pPostObj
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->DeleteFeedPost->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// The post id alone is the request body, serialized as a bare JSON number.
        /// </summary>
        public async Task<DataResponse<bool>> PostLike(int postId)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<bool>();
                _response = await _serverAccess.CallWebApi<DataResponse<bool>>(new ServerParameters
                {
                    ApiCall = "api/Feed/PostLike",
                    PostParameters = postId
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->PostLike->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// Both ids travel in the query string, e.g. postId=10&amp;likeId=55. No body is sent.
        /// </summary>
        public async Task<DataResponse<bool>> DeleteLike(int postId, int likeId)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<bool>();
                _response = await _serverAccess.CallWebApi<DataResponse<bool>>(new ServerParameters
                {
                    ApiCall = "api/Feed/DeleteLike",
                    ApiParameter = $"postId={postId}&likeId={likeId}"
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->DeleteLike->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// Guid concatenation uses its default hyphenated format, e.g.
        /// guid=xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx. The payload is a Stream, which the caller is
        /// responsible for reading and disposing.
        /// </summary>
        public async Task<DataResponse<Stream>> GetFile(Guid fileId)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<Stream>();
                _response = await _serverAccess.CallWebApi<DataResponse<Stream>>(new ServerParameters
                {
                    ApiCall = "api/Feed/DownloadAttachmentFile",
                    ApiParameter = "guid=" + fileId
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->GetFile->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// The query name here is fileId, while the download call uses guid.
        /// </summary>
        public async Task<DataResponse<bool>> DeleteFile(Guid fileId)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = await _serverAccess.CallWebApi<DataResponse<bool>>(new ServerParameters
                {
                    ApiCall = "api/Feed/DeleteFile",
                    ApiParameter = "fileId=" + fileId
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->DeleteFile->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        /// <summary>
        /// This goes through PostStream instead of CallWebApi, so the image bytes are the request
        /// body and the file name rides in the query string. The stream is not disposed here, so
        /// the caller still owns it after the upload.
        /// </summary>
        public async Task<DataResponse<DocLibraryFile>> UploadFile(Stream image, string filename)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<DocLibraryFile>();
                _response = await _serverAccess.PostStream<DataResponse<DocLibraryFile>>(new ServerParameters
                {
                    ApiCall = "api/Feed/UploadAttachmentFile",
                    ApiParameter = string.Format("filename={0}", filename),
                    PostParameters = image
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->UploadAttachment->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }

        public async Task<DataResponse<PayrollAccountOptions>> GetPayrollAccountOptions()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<PayrollAccountOptions>();

                _response = await _serverAccess.CallWebApi<DataResponse<PayrollAccountOptions>>(new ServerParameters
                {
                    ApiCall = "api/AccountSettings/GetPayrollAccountOptions"
                });
                return _response;

            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->GetPayrollAccountOption->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }

        /// <summary>
        /// The options are wrapped in an anonymous object. The JSON body is therefore
        /// {"payrollAccountOptions": {...}} rather than the bare options object, and renaming that
        /// property changes the field name the server receives.
        /// </summary>
        public async Task<DataResponse<String>> SavePayrollAccountOptions(PayrollAccountOptions payrollAccountOptions)
        {
            string Qry = string.Empty;


            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<String>();

                    _response = await _serverAccess.CallWebApi<DataResponse<String>>(new ServerParameters
                    {
                        ApiCall = "api/AccountSettings/SavePayrollAccountOptions",
                        PostParameters = new { payrollAccountOptions = payrollAccountOptions }
                    });

                    return _response;
               

            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->SavePayrollAccountOptions->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }

        }

        /// <summary>
        /// Paging values go in the query string and the filter goes in the body, e.g.
        /// pCurrentPage=1&amp;pPageSize=25 with the PaycheckFilter serialized as JSON.
        /// </summary>
        public async Task<DataResponse<PagedResponse<Paycheck>>> GetPaycheckList(int pCurrentPage, int pPageSize, PaycheckFilter pFilter)
        {
            string Qry = string.Empty;
            string Params = $"pCurrentPage={pCurrentPage}&pPageSize={pPageSize}";
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<PagedResponse<Paycheck>>();

                _response = await _serverAccess.CallWebApi<DataResponse<PagedResponse<Paycheck>>>(new ServerParameters
                {
                    ApiCall = "api/Paycheck/GetPaycheckList",
                    ApiParameter = Params,
                    PostParameters = pFilter
                });

                return _response;

            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext.GetPaycheskList->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }

        /// <summary>
        /// The paycheck key is posted as a bare JSON number in the body, not placed in the query
        /// string.
        /// </summary>
        public async Task<DataResponse<PaycheckDetailFromHCM>> GetPaycheckDetails(int pPaycheckSeq)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<PaycheckDetailFromHCM>();

                _response = await _serverAccess.CallWebApi<DataResponse<PaycheckDetailFromHCM>>(new ServerParameters
                {
                    ApiCall = "api/Paycheck/GetPaycheckDetails",
                    PostParameters = pPaycheckSeq,
                });
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log($"DataContext->GetPaycheckDetails->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }

        }
    }
}
