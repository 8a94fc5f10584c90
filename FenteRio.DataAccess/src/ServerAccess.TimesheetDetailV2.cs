/*
 * Fetches timesheet detail records for one access sequence and employee over a date range from the
 * Timesheet web API. It first checks the cached session, then builds a query string and hands it
 * to GetDataListV2. The caller always gets a response list, holding either the returned data or an
 * error code.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using System.Collections.ObjectModel;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models;
using FenteRio.Data.Models.GroupModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        public async Task<DataResponseList<TimesheetDetailV2>> GetTimesheetDetailV2WithDateRange(int iAccessSeq, int EmpSeq, DateTime StartDate, DateTime EndDate)
        {
            DataResponseList<TimesheetDetailV2> response = Tools.GetDefaultResponseList<TimesheetDetailV2>();

            // No request is sent unless the standard or clock session holds a token. A profile
            // must also exist, with either a user or a clock profile, or the result is
            // ICCorruption.
            if (!_context.Auth.uAuthToken.HasValue && !_context.ClockAuth.uAuthToken.HasValue)
                Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
            else if (_context.Profile == null || (_context.Profile.User == null && _context.ClockProfile == null))
                Tools.SetDataResponseList(ref response, ErrorCodes.ICCorruption, Interfaces.ServerAccess);
            else
            {
                try
                {
                    string args = "";
                    int tmpAccess = 0, tmpEmp = 0;
                    tmpAccess = iAccessSeq;
                    tmpEmp = EmpSeq;
                    // For example, iAccessSeq 3 and EmpSeq 12 give "AccessSeq=3&EmployeeSeq=12".
                    args += "AccessSeq=" + tmpAccess + "&EmployeeSeq=" + tmpEmp;
                    // Dates are sent as month/day/year with "/", in the invariant culture.
                    args += "&StartDate=" + StartDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "&EndDate=" + EndDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // A null result is treated as a failed request rather than as an empty list.
                    var newResponse = await GetDataListV2<TimesheetDetailV2>("", "TimesheetDetail", args, "", WebApiUri.Timesheet);
                    if (newResponse != null)
                        response = newResponse;
                    else
                        Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
                }
                catch (Exception ex)
                {
                    // An exception is both turned into an error code and reported through
                    // Tools.PostError, so callers never see it thrown.
                    Tools.SetDataResponseList(ref response, ErrorCodes.APIRequestFailed, Interfaces.ServerAccess);
                    Tools.PostError(ex);
                }
            }

            return response;
        }

    }
}
