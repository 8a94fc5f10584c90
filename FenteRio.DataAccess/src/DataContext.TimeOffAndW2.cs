/*
 * Forwards the app's requests to the backend web API for reason codes, lockout schedules, time-off
 * requests, transfer groups, message read status, W2 years and details, feed posts, post likes and
 * payroll account options. Every method except GetAccessTime and GetClockTime first reloads the
 * shared _serverAccess field from ApplicationData.serverAccess. It then calls either a dedicated
 * ServerAccess method or CallWebApi, with a ServerParameters naming the route and a query string
 * or post body. Those methods catch any exception, log it through ApplicationLog and return null,
 * so callers must treat null as failure. GetAccessTime and GetClockTime have no catch, so their
 * exceptions reach the caller.
 */
using Newtonsoft.Json;
using NLog;
using FenteRio.Data.Models.BenefitSummaryModel;
using FenteRio.Data.Models.DocLibraryFileModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.PayInformationModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.TimesheetModel;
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

        public async Task<DataResponseList<Reason>> GetReasonCodes()
        {
            // Qry is never assigned here; it only fills the first slot of the log format, so the
            // logged text is just the exception message.
            string Qry = string.Empty;
            try
            {
                // Reloading the shared field before each call means a ServerAccess instance
                // replaced in ApplicationData is used from the next call on.
                _serverAccess = ApplicationData.serverAccess;
                // This empty list is discarded when the awaited result is assigned, so a null
                // result from ServerAccess is returned as null, not as an empty list.
                var _response = new DataResponseList<Reason>();
                // The client web API's Reason/GetReasonCodes, through ServerAccess.
                _response = await _serverAccess.GetReasonCodes<Reason>();
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get Reason Codes Errors: {0}{1}\r\n", Qry, ex.Message));
                // Returning null instead of rethrowing hides the exception type from the caller;
                // the message survives only in the log.
                return null;
            }
        }

        public async Task<ObservableCollection<LockoutSchedule>> GetLockoutSchedule()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new ObservableCollection<LockoutSchedule>();
                // Unlike the other list calls, the result is deserialized as a bare collection,
                // not a DataResponseList wrapper, and no query string is sent.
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
            // Both dates use the invariant culture with a MM/dd/yyyy pattern, so the query text is
            // the same whatever the device's regional settings are. Only the date part is written,
            // so any time of day is dropped. The string is built before the try block.
            string Params = string.Format("pStartDate={0}&pEndDate={1}&pClockSeq={2}", pStartDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), pEndDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), pClockSeq);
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

        public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequests<T>(DateTime? pStartDate, DateTime? pEndDate, int? pEmployeeSeq, bool WithFMLA = false, int pUserSeq = 0)
        {
            string Qry = string.Empty;
            string Params = string.Format("pStartDate={0}&pEndDate={1}&pEmployeeSeq={2}&WithFMLA={3}&pUserSeq={4}", Convert.ToDateTime(pStartDate).Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), Convert.ToDateTime(pEndDate).Date.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), pEmployeeSeq, WithFMLA, pUserSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<TimeOffRequest>();
                // The client web API's TimeOff/GetTimeOffRequests, through ServerAccess.
                _response = await _serverAccess.GetTimeOffRequests<T>(pStartDate, pEndDate, pEmployeeSeq, WithFMLA, pUserSeq);
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get TimeOffRequests Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequestById<T>(int pScheduleSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pScheduleSeq={0}", pScheduleSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<TimeOffRequest>();
                // The client web API's TimeOff/GetTimeOffRequestById, through ServerAccess.
                _response = await _serverAccess.GetTimeOffRequestById<T>(pScheduleSeq);
                return _response;
            }
            catch (Exception ex)
            {
                ApplicationLog.Log(string.Format("Get TimeOffRequest by Id Errors: {0}{1}\r\n", Qry, ex.Message));
                return null;
            }
        }

        public async Task<DataResponseList<Group>> GetTransferGroups<T>(int pFunctionKeySeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pFunctionKeySeq={0}", pFunctionKeySeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<Group>();
                // Although the method is generic, T is not used here; the response is always
                // deserialized as a list of Group. The function key is sent as the pFunctionKeySeq
                // query value.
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

        public async Task<DateTime?> GetAccessTime(DateTime? pTime = null)
        {
            // Uses whatever instance _serverAccess holds at the time, without reloading it from
            // ApplicationData, so it depends on an earlier call having set the field. pTime
            // defaults to null and is passed through as is.
            return await _serverAccess.GetAccessTime(pTime);
        }

        public async Task<DateTime?> GetClockTime()
        {
            // Like GetAccessTime, this skips the field reload and has no catch, so exceptions from
            // ServerAccess propagate to the caller.
            return await _serverAccess.GetClockTime();
        }

        public async Task<DataResponse<int>> MarkAsRead(int pMessageSeq)
        {
            string Qry = string.Empty;
            string Params = string.Format("pMessageSeq={0}", pMessageSeq);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<int>();
                // The message key travels as a query value, and the server's integer result comes
                // back wrapped in DataResponse.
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

        public async Task<DataResponseList<W2Years>> GetW2Years()
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponseList<W2Years>();
                // No parameters are sent; the server decides which years to list.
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
        public async Task<DataResponse<W2Details>> GetW2Details(int year)
        {
            string Qry = string.Empty;
            // The year goes into the query as a plain integer, with no range check on this side.
            string Params = string.Format("year={0}", year);
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<W2Details>();
                // A single W2Details wrapped in DataResponse is expected rather than a list.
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

        public async Task<DataResponse<FeedPost>> SaveFeedPost(FeedPost pPostObj)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<FeedPost>();
                // The whole FeedPost object is sent as the request body through PostParameters
                // rather than as a query string. The saved post comes back in the response.
                _response = await _serverAccess.CallWebApi<DataResponse<FeedPost>>(new ServerParameters
                {
                    ApiCall = "api/Feed/SaveFeedPost",
                    PostParameters = pPostObj
                });
                return _response;
            }
            catch (Exception ex)
            {
                // The log tag reads SavePost, not the method name, so log searches for this method
                // need that tag.
                ApplicationLog.Log($"DataContext->SavePost->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }
        }
        public async Task<DataResponse<bool>> PostLike(int postId)
        {
            string Qry = string.Empty;
            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<bool>();
                // The post id alone is the body, not a query value. The boolean result comes back
                // in DataResponse.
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

        public async Task<DataResponse<String>> SavePayrollAccountOptions(PayrollAccountOptions payrollAccountOptions)
        {
            string Qry = string.Empty;


            try
            {
                _serverAccess = ApplicationData.serverAccess;
                var _response = new DataResponse<String>();

                    // The options are wrapped in an anonymous object whose single property is
                    // named payrollAccountOptions. If serialized by property name, the body
                    // carries that extra level of nesting instead of the option fields at the top.
                    _response = await _serverAccess.CallWebApi<DataResponse<String>>(new ServerParameters
                    {
                        ApiCall = "api/AccountSettings/SavePayrollAccountOptions",
                        PostParameters = new { payrollAccountOptions = payrollAccountOptions }
                    });

                    return _response;
               

            }
            catch (Exception ex)
            {
                // Like the other catch blocks, this one logs the message and returns null, so a
                // failed save cannot be told apart from one the server answered with null.
                ApplicationLog.Log($"DataContext->SavePayrollAccountOptions->Errors: {Qry}{ex.Message}\r\n");
                return null;
            }

        }

    }
}
