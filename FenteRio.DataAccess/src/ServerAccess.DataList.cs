/*
 * Fetches data from the web API for a partial server-access class. GetTimesheetSchedule checks
 * that a token and a profile are present, builds a query string for one employee's schedule and
 * passes it to GetData, turning a missing login, a null result or an exception into an error code
 * on the response. The two private GetDataList overloads build a request URI, send a POST when
 * JSON body text is given and a GET otherwise, and deserialize the reply into a list response.
 * Neither overload throws; every failure comes back as an error code.
 */
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {


        public async Task<DataResponse<TimesheetDetailV2>> GetTimesheetSchedule(int EmpSeq, DateTime CurrentDate, DateTime StartDate, DateTime EndDate)
        {
            // Starting from the default response means each failure branch only has to set an
            // error code with SetDataResponse before the single return.
            DataResponse<TimesheetDetailV2> tResponse = Tools.GetDefaultResponse<TimesheetDetailV2>();
            // Either token alone is enough to continue; with both null the result is
            // ServerProcessingError, not NotLogin.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // A profile is required, and it must have a User unless a ClockProfile is set;
                // otherwise the result is NotLogin.
                if (_context.Profile != null
                        && (_context.Profile.User != null || _context.ClockProfile != null))
                {
                    try
                    {
                        // Every parameter, the first included, starts with "&".
                        string ParameterList = "";
                        ParameterList += "&pEmployeeSeq=" + EmpSeq;
                        // The dates are formatted with the invariant culture, so the separator is "/"
                        // whatever the device culture. For example, 3 Feb 2024 gives "02/03/2024".
                        ParameterList += "&pCurrentDate=" + CurrentDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                                    + "&pPeriodStart=" + StartDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                                    + "&pPeriodEnd=" + EndDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        DataResponse<TimesheetDetailV2> tDataResponse = await GetData<TimesheetDetailV2>("TimesheetDetail", "GetCurrentTimesheetSchedule", ParameterList, "");
                        // A null result from GetData is reported as a server processing error.
                        if (tDataResponse != null)
                            tResponse = tDataResponse;
                        else
                            Tools.SetDataResponse(ref tResponse, ErrorCodes.ServerProcessingError, Interfaces.ServerAccess);
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse(ref tResponse, ErrorCodes.ServerProcessingError, Interfaces.ServerAccess);
                        // The error is posted after the error code is set, so the response carries
                        // the code either way.
                        Tools.PostError(ex);
                    }
                }
                else
                    Tools.SetDataResponse(ref tResponse, ErrorCodes.NotLogin, Interfaces.ServerAccess);
            }
            else
                Tools.SetDataResponse(ref tResponse, ErrorCodes.ServerProcessingError, Interfaces.ServerAccess);

            return tResponse;
        }
        
        /// <summary>
        /// Get Web API Data List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pController"></param>
        /// <param name="pAction"></param>
        /// <param name="pParameterList"></param>
        /// <param name="pWebApiUri"></param>
        /// <param name="pPostJsonData"></param>
        /// <returns></returns>
        private async Task<DataResponseList<T>> GetDataList<T>(string pController, string pAction, string pParameterList, string pPostJsonData, WebApiUri pWebApiUri, int timeoutSeconds)
        {
            string response = "",path="";
            try
            {
                // build Uri
                path = _context.GetWebApiUri(pController, pAction, pParameterList, pWebApiUri);

                // A null or empty body selects GET; any other text is sent as a POST.
                if (pPostJsonData != null && pPostJsonData != "")
                {
                    // A timeout above zero uses the timeout-aware post; zero or a negative value
                    // uses the plain post, and a GET never uses the timeout.
                    if (timeoutSeconds > 0)
                        response = await PostJsonDataWithTimeout(path, pPostJsonData, timeoutSeconds);
                    else
                        response = await PostJsonData(path, pPostJsonData);
                }
                else
                {
                    response = await GetJsonData(path);
                }
                // A non-empty reply is read as the whole list envelope; if it does not parse, the
                // catch returns WebApiContainError.
                if (response != "")
                    return JsonConvert.DeserializeObject<DataResponseList<T>>(response);
                else
                {
                    var tRes = new DataResponseList<T>();
                    tRes.ErrorCode = ErrorCodes.WebApiEmptyResponse;
                    return tRes;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                var tRes = new DataResponseList<T>();
                // The type is compared exactly, so only a TaskCanceledException itself maps to
                // WebApiEmptyResponse, the same code as an empty reply; any other exception,
                // including a subclass, gives WebApiContainError.
                if (ex.GetType() == typeof(TaskCanceledException))
                {
                    tRes.ErrorCode = ErrorCodes.WebApiEmptyResponse;
                }
                else
                    tRes.ErrorCode = ErrorCodes.WebApiContainError;
                return tRes;
            }
        }

        /// <summary>
        /// Unlike the overload above, this one builds its URI with GetWebApiUriV2, has no timeout,
        /// and maps every exception to WebApiContainError.
        /// </summary>
        private async Task<DataResponseList<T>> GetDataList<T>(string pController, string pAction, string pParameterList = "", string pPostJsonData = "", WebApiUri pWebApiUri = WebApiUri.DomainClockApi)
        {
            string response = "", path = "";
            try
            {
                // build Uri
                path = _context.GetWebApiUriV2(pController, pAction, pParameterList, pWebApiUri);

                if (pPostJsonData != null && pPostJsonData != "")
                {
                    response = await PostJsonData(path, pPostJsonData);
                }
                else
                {
                    response = await GetJsonData(path);
                }
                if (response != "")
                {
                    // For these two actions the reply is read as a bare JSON array and not as an
                    // envelope, so the wrapper is built here with ErrorCode None.
                    if (pAction == "GetShiftByShiftNum" || pAction == "GetPolicyOvertimeList")
                    {
                        var items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(response);
                        var tRes = new DataResponseList<T>();
                        var tdata = new ObservableCollection<T>();
                        // If the array text is "null", items is null, the loop throws, and the
                        // catch returns WebApiContainError.
                        foreach (var item in items) tdata.Add(item);
                        tRes.DataList = tdata;
                        tRes.ErrorCode = ErrorCodes.None;
                        return tRes;
                    }
                    else
                        return JsonConvert.DeserializeObject<DataResponseList<T>>(response);
                }
                else
                {
                    var tRes = new DataResponseList<T>();
                    tRes.ErrorCode = ErrorCodes.WebApiEmptyResponse;
                    return tRes;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                var tRes = new DataResponseList<T>();
                tRes.ErrorCode = ErrorCodes.WebApiContainError;
                return tRes;
            }
        }

    }
}
