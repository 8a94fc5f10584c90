/*
 * Wraps web API calls for FMLA rules, timesheets, shifts, pay policy overtime, group values, the
 * ABC flag, the app version, warm-up pings, timesheet fields, the employee directory, paychecks
 * and company settings, and also reads the clock from an NTP server over UDP. Each wrapper builds
 * an array of route segments and passes it, sometimes with a body, to GetAsyncResponse or
 * PostAsyncResponse. It then copies the reply into a DataResponse, or for arrays into a
 * DataResponseList filled by DeserializeArrayToList. Most failures come back as error responses
 * with InternalServerError instead of exceptions, but some methods catch only
 * ArgumentNullException. Several calls read CurrentSession for the employee or access sequence.
 */
#region Using Directives
using System;
using Sockets.Plugin;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using FenteRio.Data;
using System.Text.RegularExpressions;
using System.Globalization;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.MyCompanyModel;
using FenteRio.Data.Models.PersonalInformationModel;

#endregion Using Directives

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {

        /// <summary>
        /// Sends the employee sequence as a route segment and the whole request object as the body;
        /// a null FMLARequestObj throws on the iEmpSeq read and comes back through the catch as an
        /// error response.
        /// </summary>
        public async Task<DataResponse<FMLARuleSearchResult>> GetReasonCode(FMLARequestFields FMLARequestObj)
        {
            try
            {
                var response = await this.GetAsyncResponse
                    <DataResponse<FMLARuleSearchResult>>(new string[] { Config.API.URL.FMLAGetReasonCode, FMLARequestObj.iEmpSeq.ToString() }, body: FMLARequestObj);

                // The OK case and the fall-through both return the server's body unchanged, so
                // callers must read statusCode and status themselves to tell success from failure.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return response.genericObj;

                }

                return response.genericObj;
            }
            catch (Exception e)
            {
                return new DataResponse<FMLARuleSearchResult>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// Unlike GetReasonCode, no employee segment is added to the route; everything the server
        /// needs travels in the request body.
        /// </summary>
        public async Task<DataResponse<FMLARequestEligibilityInfo>>
            GetFMLARequestEligibility(FMLARequestFields FMLARequestObj)
        {
            try
            {
                var response = await this.GetAsyncResponse
                    <DataResponse<FMLARequestEligibilityInfo>>(new string[] { Config.API.URL.FMLARequestEligibility }, body: FMLARequestObj);

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return response.genericObj;
                }

                return response.genericObj;
            }
            catch (Exception e)
            {
                return new DataResponse<FMLARequestEligibilityInfo>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode= HttpStatusCode.InternalServerError
                };
            }
        }

        #region Timesheet
        /// <summary>
        /// Fetches the timesheet details for one employee over a date range and turns the array in
        /// data into a typed list, keeping the server's error, links, meta and status alongside it.
        /// </summary>
        public async Task<DataResponseList<TimesheetDetailV2>> GetTimesheetDetailList(int iAccessSeq, int EmpSeq, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                // The dates are sent as MM/dd/yyyy in the invariant culture, as in
                // GetCurrentTimesheetSchedule.
                var response = await this.PostAsyncResponse<DataResponse<IEnumerable<TimesheetDetailV2>>>(
                    new string[]
                    {
                        Config.API.URL.GetEmployeeTimesheetDetails,
                        iAccessSeq.ToString(),
                        EmpSeq.ToString(),
                        StartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)
                    });

                // OK and BadRequest are mapped here, and every other code gets the same mapping
                // below; if the body is null, reading its fields throws and the catch returns an
                // InternalServerError response instead.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.BadRequest:
                        return new DataResponseList<TimesheetDetailV2>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = DeserializeArrayToList<TimesheetDetailV2>(response.genericObj.data)
                        };
                }

                // Because every branch builds the same object, the returned statusCode is the only
                // signal of which case occurred.
                return new DataResponseList<TimesheetDetailV2>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<TimesheetDetailV2>(response.genericObj.data)
                };
            }
            catch (Exception e)
            {
                return new DataResponseList<TimesheetDetailV2>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        public async Task<DataResponse<TimesheetDetailV2>> GetCurrentTimesheetSchedule(int EmpSeq, DateTime CurrentDate, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                // InvariantCulture matters because '/' in a custom format stands for the culture's
                // date separator; under a culture that uses dots, the segments would carry dots
                // instead of slashes.
                var response = await this.PostAsyncResponse<DataResponse<TimesheetDetailV2>>(
                    new string[] { Config.API.URL.GetCurrentTimesheetSchedule,EmpSeq.ToString(),CurrentDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), StartDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),EndDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) }
                );

                // Only OK and BadRequest hand back the server's body; any other code yields a new
                // error response built from the outer response's own error and a null genericObj,
                // so here a non-OK reply never carries a timesheet.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.BadRequest:
                        return response.genericObj;
                    default:
                        {
                            return new DataResponse<TimesheetDetailV2>()
                            {
                                error = response.error,
                                status="error",
                                statusCode=response.statusCode,
                                genericObj=null
                            };
                        }
                }
            }
            catch (Exception e)
            {
                return new DataResponse<TimesheetDetailV2>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// shiftNum.ToString() follows the current culture, so a fractional shift number such as
        /// 1.5 is sent as 1,5 under a culture that uses a decimal comma.
        /// </summary>
        public async Task<DataResponseList<ShiftSettingV2>> GetShiftByShiftNum(decimal shiftNum)
        {
            try
            {
                var response = await this.GetAsyncResponse<DataResponse<IEnumerable<ShiftSettingV2>>>(new string[] { Config.API.URL.GetShiftByShiftNum, shiftNum.ToString() });

                // Only OK is named, but the fall-through builds the same list, so non-OK replies
                // are still deserialized.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return new DataResponseList<ShiftSettingV2>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = DeserializeArrayToList<ShiftSettingV2>(response.genericObj.data)
                        };
                }

                return new DataResponseList<ShiftSettingV2>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<ShiftSettingV2>(response.genericObj.data)
                };
            }
            catch (ArgumentNullException e)
            {
                // Only ArgumentNullException is caught, so any other exception, including the
                // NullReferenceException from reading a null body, reaches the caller instead of
                // becoming an error response.
                return new DataResponseList<ShiftSettingV2>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// Lists the overtime rules of one pay policy, identified by nPayPolicy in the route, with
        /// the same array-to-list mapping and the same narrow catch as the shift lookup.
        /// </summary>
        public async Task<DataResponseList<PayPolicyV2>> GetPolicyOvertimeList(int nPayPolicy)
        {
            try
            {
                var response = await this.GetAsyncResponse<DataResponse<IEnumerable<PayPolicyV2>>>(new string[] { Config.API.URL.GetPolicyOvertimeList,nPayPolicy.ToString() });

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return new DataResponseList<PayPolicyV2>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = DeserializeArrayToList<PayPolicyV2>(response.genericObj.data)
                        };
                }
                return new DataResponseList<PayPolicyV2>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<PayPolicyV2>(response.genericObj.data)
                };
            }
            catch (ArgumentNullException e)
            {
                return new DataResponseList<PayPolicyV2>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        public async Task<DataResponseList<GroupValue>> GetSecondaryGroupValues(int SelectedGroupNumber, int SelectedGroupValueSeq, string GroupValueListString, int UserAccessSeq, int EmployeeAccessSeq, int UserSeq, int EmployeeSeq, int SelectedEmployeeSeq)
        {
            try
            {
                // Route segments go in a fixed order: group number, group value sequence, the
                // value list string, then the literals "0" and "DUMMY", then the user, employee
                // and selected employee sequences; inserting or moving one shifts every later
                // position.
                var response = await this.PostAsyncResponse
                    <DataResponse<IEnumerable<GroupValue>>>(
                    new string[] { Config.API.URL.GetSecondaryGroupValues, SelectedGroupNumber.ToString(), SelectedGroupValueSeq.ToString(), GroupValueListString,
                                   "0", "DUMMY",  UserSeq.ToString(), EmployeeSeq.ToString(), SelectedEmployeeSeq.ToString() });

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return new DataResponseList<GroupValue>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = DeserializeArrayToList<GroupValue>(response.genericObj.data)
                        };
                }

                return new DataResponseList<GroupValue>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<GroupValue>(response.genericObj.data)
                };
            }
            catch (ArgumentNullException e)
            {
                return new DataResponseList<GroupValue>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// The query string built here is appended to the route that is posted.
        /// </summary>
        public async Task<DataResponseList<GroupValue>> GetAllGroupSecondaryValues(int PrimaryGroupNumber, int PrimaryGroupValueSeq, string GroupValueListString, int UserAccessSeq, int EmployeeAccessSeq, int UserSeq, int EmployeeSeq, int SelectedEmployeeSeq, bool isChangeUserSelectedGrp = false)
        {
            try
            {
                var parameters = "";
                // The access sequences are read from CurrentSession.MyInfo. With
                // PrimaryGroupNumber 2, PrimaryGroupValueSeq 15, UserSeq 7, EmployeeSeq 7,
                // SelectedEmployeeSeq 9 and the default flag, the string ends
                // "&userSeq=7&employeeSeq=7&SelectedEmployeeSeq=9&isMyTeam=0&isCostLocationUpload=0&isMyHR=0&isChangeUserSelectedGrp=False",
                // since concatenating a bool yields True or False.
                parameters = "?PrimaryGroupNumber=" + PrimaryGroupNumber + "&PrimaryGroupValueSeq=" + PrimaryGroupValueSeq
                        + "&GroupValueListString=" + GroupValueListString + "&userAccessSeq=" + CurrentSession.MyInfo.iUserAccessSeq
                        + "&employeeAccessSeq=" + CurrentSession.MyInfo.iEmployeeAccessSeq + "&userSeq=" + UserSeq
                        + "&employeeSeq=" + EmployeeSeq + "&SelectedEmployeeSeq=" + SelectedEmployeeSeq
                        + "&isMyTeam=" + 0 + "&isCostLocationUpload=" + 0 + "&isMyHR=" + 0 + "&isChangeUserSelectedGrp=" + isChangeUserSelectedGrp;

                // The query string is glued onto the first route element, so the whole address
                // travels as a single array entry rather than as separate segments.
                var response = await this.PostAsyncResponse
                    <DataResponse<IEnumerable<GroupValue>>>(new string[] { Config.API.URL.GetAllGroupSecondaryValues + parameters });

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return new DataResponseList<GroupValue>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = DeserializeArrayToList<GroupValue>(response.genericObj.data)
                        };
                }

                return new DataResponseList<GroupValue>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<GroupValue>(response.genericObj.data)
                };
            }
            catch (ArgumentNullException e)
            {
                return new DataResponseList<GroupValue>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// Asks whether the signed-in employee has ABC, sending only the employee access sequence
        /// from CurrentSession.MyInfo. A null MyInfo raises NullReferenceException, which the
        /// ArgumentNullException catch does not handle.
        /// </summary>
        public async Task<DataResponse<bool>> HasABC()
        {
            try
            {
                var response = await this.GetAsyncResponse
                    <DataResponse<bool>>(
                    new string[] { Config.API.URL.HasABC, CurrentSession.MyInfo.iEmployeeAccessSeq.ToString() });

                // OK, BadRequest and every other code all return the body as it arrived.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.BadRequest:
                        return response.genericObj;
                }

                return response.genericObj;
            }
            catch (ArgumentNullException e)
            {
                return new DataResponse<bool>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        public async Task<DataResponseList<GroupValue>> GetAbcGroupValues(int GroupNumber, string GroupValueListString, int EmployeeAccessSeq, string Date)
        {
            try
            {
                // The third segment is always "0" and the fourth is the session's employee access
                // sequence; Date is sent verbatim, so the caller chooses its format.
                var response = await this.GetAsyncResponse
                    <DataResponse<IEnumerable<GroupValue>>>(
                     new string[] { Config.API.URL.GetABCGroupValues, GroupNumber.ToString(), GroupValueListString, "0", CurrentSession.MyInfo.iEmployeeAccessSeq.ToString(), Date });

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return new DataResponseList<GroupValue>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = DeserializeArrayToList<GroupValue>(response.genericObj.data)
                        };
                }

                return new DataResponseList<GroupValue>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<GroupValue>(response.genericObj.data)
                };
            }
            catch (ArgumentNullException e)
            {
                return new DataResponseList<GroupValue>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        #endregion

        /// <summary>
        /// Fetches a single string from the mobile version route; whatever the status, the body is
        /// returned, and an exception of any type becomes an error response.
        /// </summary>
        public async Task<DataResponse<string>> GetMobileVersionReg()
        {
            try
            {
                var response = await this.GetAsyncResponse<DataResponse<string>>(
                    new string[] { Config.API.URL.GetMobileVersionReg });

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.BadRequest:
                        return response.genericObj;
                }

                return response.genericObj;

            }
            catch (Exception e)
            {
                return new DataResponse<string>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// Dummy call to Web API. 
        /// Call to make connection with webapi server and warm up the webapi
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponse<string>> PingWebAPI()
        {
            try
            {
                var response = await this.GetAsyncResponse<DataResponse<string>>(
                    new string[] { Config.API.URL.Ping }
                );

                // Whatever the status, the body is returned, and a thrown exception becomes an
                // InternalServerError response, so callers can make this call without their own
                // try block.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.BadRequest:
                        return response.genericObj;
                }

                return response.genericObj;
            }
            catch (Exception e)
            {
                return new DataResponse<string>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }

        }

        /// <summary>
        /// Dummy call to Web API. 
        /// Call to make connection with webapi server and warm up the webapi
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponse<string>> ResetPingWebAPI()
        {
            try
            {
                // Same shape as PingWebAPI, aimed at the ResetPing route instead of Ping.
                var response = await this.GetAsyncResponse<DataResponse<string>>(
                    new string[] { Config.API.URL.ResetPing }
                );

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.BadRequest:
                        return response.genericObj;
                }

                return response.genericObj;
            }
            catch (Exception e)
            {
                return new DataResponse<string>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }

        /// <summary>
        /// Tries the global NTP pool first and, only when that yields null, the North America pool;
        /// returns null when both fail.
        /// </summary>
        public async Task<DateTime?> GetNetworkTime()
        {
            DateTime? networkTime = null;
            try
            {
                // GetNetworkTimeAsync catches its own exceptions and returns null, so any failure
                // that throws inside it on the first server still lets the second attempt run.
                networkTime = await GetNetworkTimeAsync("pool.ntp.org");
                if (networkTime != null)
                    return networkTime;

                networkTime = await GetNetworkTimeAsync("north-america.pool.ntp.org");
            }
            catch (Exception ex) { }

            return networkTime;
        }

        /// <summary>
        /// Sends one NTP client request over UDP and converts the server's transmit timestamp to
        /// local time; returns null if any step throws.
        /// </summary>
        public static async Task<DateTime?> GetNetworkTimeAsync(string ntpServer)
        {
            DateTime? dateTime = null;
            // An NTP packet is 48 bytes; apart from the first, every byte of the request stays
            // zero.
            var ntpData = new byte[48];

            ntpData[0] = 0x1B; //LeapIndicator = 0 (no warning), VersionNum = 3 (IPv4 only), Mode = 3 (Client Mode)            

            try
            {
                // The completion source turns the event-based receiver into something awaitable:
                // the handler completes it with the bytes of the reply.
                var tcs = new TaskCompletionSource<byte[]>();

                var socket = new UdpSocketReceiver();
                try
                {
                    // The handler stops listening before completing the task, so the socket is no
                    // longer receiving once the awaiting code resumes and disposes it.
                    socket.MessageReceived += async (sender, args) =>
                    {
                        await socket.StopListeningAsync();
                        tcs.SetResult(args.ByteData);
                    };

                    // Listening starts before the request is sent so a fast reply cannot arrive
                    // before the handler is attached; port 123 is the standard NTP port.
                    await socket.StartListeningAsync();
                    await socket.SendToAsync(ntpData, ntpServer, 123);

                    // The reply replaces the request buffer, and TimeoutAfter limits the wait to
                    // three seconds.
                    ntpData = await tcs.Task.TimeoutAfter(TimeSpan.FromSeconds(3));
                }
                finally
                {
                    // Disposing in finally releases the UDP socket whether the reply arrived or
                    // the wait failed.
                    socket?.Dispose();
                }

                //Offset to get to the "Transmit Timestamp" field (time at which the reply 
                //departed the server for the client, in 64-bit timestamp format."
                ulong millisSinceEpoch1900 = BitConverter.ToUInt32(ntpData, 40);
                // Bytes 44 to 47 hold the fractional part of the timestamp in units of 1/2^32
                // second; going by the arithmetic below, millisSinceEpoch1900 holds whole seconds
                // since the 1900 epoch.
                ulong millisSinceEpoch1900_fraction = BitConverter.ToUInt32(ntpData, 44);

                // NTP fields are big-endian while BitConverter reads in machine order, so on a
                // little-endian machine each 32-bit value needs its bytes reversed before use.
                millisSinceEpoch1900 = SwapEndianness(millisSinceEpoch1900);
                millisSinceEpoch1900_fraction = SwapEndianness(millisSinceEpoch1900_fraction);

                // Seconds times 1000 plus the fraction scaled to milliseconds. A fraction of
                // 0x80000000 gives 0x80000000 * 1000 / 0x100000000 = 500, so 3 seconds with that
                // fraction yields 3500. Multiplying before dividing keeps precision until the
                // final truncation, and the product stays below 2^42, well inside ulong.
                var epoch_millis = millisSinceEpoch1900 * 1000 + millisSinceEpoch1900_fraction * 1000ul / 0x100000000L;

                //**UTC** time
                dateTime = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds((long)epoch_millis);
                // Converts from UTC to the device's local zone, so callers receive a local
                // DateTime.
                dateTime = dateTime.Value.ToLocalTime();
            }
            catch (Exception e) { }

            return dateTime;
        }

        /// <summary>
        /// Reverses the order of the four low bytes of x and drops any higher bits: 0x11223344
        /// becomes 0x44332211. Both callers pass values from a 32-bit read, so no bits are lost.
        /// </summary>
        static uint SwapEndianness(ulong x)
        {
            return (uint)(((x & 0x000000ff) << 24) +
                           ((x & 0x0000ff00) << 8) +
                           ((x & 0x00ff0000) >> 8) +
                           ((x & 0xff000000) >> 24));
        }

        #region Employee Payroll attributes
        /// <summary>
        /// Get the comma-separated list of attribute flags for the given employee.
        /// Used to determine what fields display on the employee's Time Entry screen
        /// </summary>
        /// <param name="EmpSeq"></param>
        /// <returns></returns>
        public async Task<DataResponse<string>> GetEmpTimesheetFields(int EmpSeq)
        {
            try
            {
                var response = await this.GetAsyncResponse<DataResponse<string>>(
                    new string[] { Config.API.URL.GetEmployeeTimesheetFields, EmpSeq.ToString() }
                );

                // OK and every other status return the body unchanged.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return response.genericObj;
                }

                return response.genericObj;
            }
            catch (Exception)
            {
                // This catch leaves error unset, so the caller gets only the status and the code,
                // with no exception text.
                return new DataResponse<string>()
                {
                    status = "error",
                    statusCode = HttpStatusCode.InternalServerError
                };
            }

        }
        #endregion

        #region Employee Directory
        /// <summary>
        /// Searches the employee directory one page at a time and wraps the list with the page
        /// number, page size and the search text as it was actually sent.
        /// </summary>
        public async Task<DataResponse<PagedResponse<EmployeeHRProfile>>> GetEmployeeDirectory(int CurrentPage, int PageSize, string SearchText)
        {
            try
            {   
                if (string.IsNullOrEmpty(SearchText))
                {
                    // A null or empty search is sent as the literal text "null", and the returned
                    // PagedResponse reports that same text as SearchText.
                    SearchText = "null";
                }
                else
                {
                    // Every character that is not a word character, whitespace or period becomes a
                    // space before the trim and the trailing wildcard, so "O'Neil, J." is sent as
                    // "O Neil  J.*". Whitespace-only input passes the empty check, trims to
                    // nothing and goes out as just "*".
                    SearchText = Regex.Replace(SearchText, @"[^\w\d\s\.]", " ").Trim()+ "*"; // like or * - whatever you want to put.
                }
               
                var response = await this.GetAsyncResponse<DataResponse<IEnumerable<EmployeeHRProfile>>>(
                    new string[] { Config.API.URL.EmployeeDirectory,
                        CurrentPage.ToString(), PageSize.ToString(), SearchText }
                );

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        // Page number and size are echoed from the arguments, not read from the
                        // reply's meta.
                        return new DataResponse<PagedResponse<EmployeeHRProfile>>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = new PagedResponse<EmployeeHRProfile>
                            {
                                CurrentPage = CurrentPage,
                                PageSize = PageSize,
                                SearchText = SearchText,
                                Data = DeserializeArrayToList<EmployeeHRProfile>(response.genericObj.data)
                            }
                        };
                }
                return new DataResponse<PagedResponse<EmployeeHRProfile>>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = new PagedResponse<EmployeeHRProfile>
                    {
                        CurrentPage = CurrentPage,
                        PageSize = PageSize,
                        SearchText = SearchText,
                        Data = DeserializeArrayToList<EmployeeHRProfile>(response.genericObj.data)
                    }
                };
            }
            catch (Exception e)
            {
                return new DataResponse<PagedResponse<EmployeeHRProfile>>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }

        }
        #endregion

        #region Paycheck
        /// <summary>
        /// Pages through the paychecks of the employee in CurrentSession.SelectedEmpSeq, sorted and
        /// date-filtered by pFilter. Dates use MM-dd-yyyy with dashes, unlike the slashed timesheet
        /// dates, and an unset date puts null into the segment array. A null pFilter throws and
        /// returns through the catch as an error response.
        /// </summary>
        public async Task<DataResponse<PagedResponse<Paycheck>>> GetPaycheckList(int CurrentPage, int PageSize, PaycheckFilter pFilter)
        {
            try
            {
                var response = await this.GetAsyncResponse<DataResponse<IEnumerable<Paycheck>>>(
                    new string[] { Config.API.URL.PaycheckList,
                        CurrentPage.ToString(), PageSize.ToString(), CurrentSession.SelectedEmpSeq.ToString(),
                        pFilter.SortColumn, pFilter.SortDirection, pFilter.PaycheckDateFrom?.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture), pFilter.PaycheckDateTo?.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture)}
                );

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return new DataResponse<PagedResponse<Paycheck>>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = new PagedResponse<Paycheck>
                            {
                                CurrentPage = CurrentPage,
                                PageSize = PageSize,
                                Data = DeserializeArrayToList<Paycheck>(response.genericObj.data)
                            }
                        };
                }

                return new DataResponse<PagedResponse<Paycheck>>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = new PagedResponse<Paycheck>
                    {
                        CurrentPage = CurrentPage,
                        PageSize = PageSize,
                        Data = DeserializeArrayToList<Paycheck>(response.genericObj.data)
                    }
                };
            }
            catch (Exception e)
            {
                return new DataResponse<PagedResponse<Paycheck>>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }
        #endregion
        #region Pay Check Details from HCM
        /// <summary>
        /// Fetches one paycheck's detail; the server sends an array and only its first element is
        /// kept.
        /// </summary>
        public async Task<DataResponse<PaycheckDetailFromHCM>> GetPaycheckDetails(int PaycheckSeq)
        {

            try
            {
                var response = await this.GetAsyncResponse<DataResponse<IEnumerable<PaycheckDetailFromHCM>>>(new string[] { Config.API.URL.PaycheckDetails, PaycheckSeq.ToString() });

                // First() throws InvalidOperationException on an empty array; the general catch
                // turns that into an InternalServerError response carrying the exception message,
                // so to callers an empty reply looks like a server failure.
                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        return new DataResponse<PaycheckDetailFromHCM>
                        {
                            error = response.genericObj.error,
                            links = response.genericObj.links,
                            meta = response.genericObj.meta,
                            status = response.genericObj.status,
                            statusCode = response.statusCode,
                            genericObj = DeserializeArrayToList<PaycheckDetailFromHCM>(response.genericObj.data).First()
                        };
                }

                return new DataResponse<PaycheckDetailFromHCM>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<PaycheckDetailFromHCM>(response.genericObj.data).First()
                };

            }
            catch (Exception e)
            {
                return new DataResponse<PaycheckDetailFromHCM>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }
        #endregion
        #region Get YTD Values
        #endregion
        #region GetAvailabilityBalance
        #endregion
        #region GetNetPayAccounts
        #endregion
        #region GetEarnings
        #endregion
        #region GetNonEarningsPay
        #endregion
        #region GetDeductions
        #endregion
        #region "My Company API calls"
        #region GetMyCompanyConfig
        /// <summary>
        /// Reads the company configuration; like GetPaycheckDetails, it keeps only the first
        /// element of the returned array, and an empty array ends in the catch.
        /// </summary>
        public async Task<DataResponse<MyCompanyConfig>> GetMyCompanyConfig()
        {
            try
            {
                var response = await this.GetAsyncResponse
                    <DataResponse<IEnumerable<MyCompanyConfig>>>(new string[] { Config.API.URL.MyCompanyConfig });

                switch (response.statusCode)
                {
                    case HttpStatusCode.OK:
                        {
                            return new DataResponse<MyCompanyConfig>
                            {
                                error = response.genericObj.error,
                                links = response.genericObj.links,
                                meta = response.genericObj.meta,
                                status = response.genericObj.status,
                                statusCode = response.statusCode,
                                genericObj = DeserializeArrayToList<MyCompanyConfig>(response.genericObj.data).First()
                            };
                        }
                }

                return new DataResponse<MyCompanyConfig>
                {
                    error = response.genericObj.error,
                    links = response.genericObj.links,
                    meta = response.genericObj.meta,
                    status = response.genericObj.status,
                    statusCode = response.statusCode,
                    genericObj = DeserializeArrayToList<MyCompanyConfig>(response.genericObj.data).First()
                };
            }
            catch (Exception e)
            {
                // Any exception, including a null body or an empty array, produces this response,
                // so statusCode alone cannot tell a transport failure from a reply with no
                // configuration.
                return new DataResponse<MyCompanyConfig>()
                {
                    status = "error",
                    error = e.Message,
                    statusCode = HttpStatusCode.InternalServerError
                };
            }
        }
        #endregion
        #region GetPersonalInformation
        #endregion
        #endregion
    }
}
