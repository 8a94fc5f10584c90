/*
 * Two generic web API reads on the shared ServerAccess partial: the pay codes for one employee,
 * and a printable timesheet. Each method builds a query string around the caller's AccessSeq from
 * the shared _context and sends it to WebApiUri2 through GetDataList or GetData. If the reply
 * reports an expired or invalid auth token, the method calls RefreshAuthToken once and repeats the
 * identical request. Problems inside the request are not thrown to the caller: the error code is
 * written into the returned response, tagged ServerAccess_207, and any caught exception is also
 * passed to Tools.PostError.
 */
#region Using Statements

using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Xamarin.Essentials;
using FenteRio.Data.Models;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayInformationModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using Newtonsoft.Json;

using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using PayPeriod = FenteRio.Data.Enumerations.PayPeriod;

#endregion

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Get Data Methods

        /// <summary>
        /// Returns the server's list unchanged on success. Otherwise it returns the default list
        /// from Tools with an error code set. The AccessSeq comes from _context.Access; if the
        /// matching User or Employee is null it stays 0, and the request is still sent with
        /// AccessSeq=0.
        /// </summary>
        public async Task<DataResponseList<T>> GetPayCodes<T>(int pEmployeeSeq)
        {
            DataResponseList<T> tDataResponseList = Tools.GetDefaultResponseList<T>();
            int tAccessSeq = 0;

            if (_context.Access != null)
            {
                #region Get required parmeters

                // Any profile type other than User falls through to the Employee access record.
                if (_context.CurrentProfileType == ProfileType.User)
                {
                    if (_context.Access.User != null)
                    {
                        tAccessSeq = _context.Access.User.iAccessSeq;
                    }
                }
                else
                {
                    if (_context.Access.Employee != null)
                    {
                        tAccessSeq = _context.Access.Employee.iAccessSeq;
                    }
                }

                #endregion

                try
                {
                    // For example, access seq 12 and employee 345 give
                    // "AccessSeq=12&EmployeeSeq=345".
                    string queryData = String.Concat("AccessSeq=", tAccessSeq.ToString(),
                                                     "&EmployeeSeq=", pEmployeeSeq.ToString());

                    // The retry below repeats these exact arguments, so a change here must be made
                    // in both calls.
                    DataResponseList<T> tData = await GetDataList<T>
                                                    (WebApiObjectType.PayCode.ToString(),
                                                     WebApiMethodType.GetPayCodes.ToString(),
                                                     queryData,
                                                     "",
                                                     WebApiUri.WebApiUri2,
                                                     0);

                    if (tData != null)
                    {
                        // Only these two codes trigger the refresh-and-retry. Any other error code
                        // in tData passes straight through as the returned response.
                        if ((tData._errorCode == ErrorCodes.AuthTokenExpired) ||
                            (tData._errorCode == ErrorCodes.AuthTokenInvalid))
                        {
                            DataResponse<Guid?> tResponse = await RefreshAuthToken("");

                            // A refresh counts as successful only when it returns an actual Guid
                            // value.
                            if ((tResponse != null) &&
                                (tResponse.Data != null) &&
                                (tResponse.Data.HasValue))
                            {
                                tData = await GetDataList<T>
                                                (WebApiObjectType.PayCode.ToString(),
                                                 WebApiMethodType.GetPayCodes.ToString(),
                                                 queryData,
                                                 "",
                                                 WebApiUri.WebApiUri2,
                                                 0);
                                // A retry that returns null becomes 501. A retry that comes back
                                // with another auth error is not refreshed again and is returned
                                // as it is.
                                if (tData == null)
                                {
                                    Tools.SetDataResponseList(ref tDataResponseList, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                                    return tDataResponseList;
                                }
                            }
                            else
                            {
                                // The refresh failed, so the original auth error code is reported
                                // rather than a request failure.
                                Tools.SetDataResponseList(ref tDataResponseList, tData._errorCode, Interfaces.ServerAccess_207);
                                return tDataResponseList;
                            }
                        }
                        tDataResponseList = tData;
                    }
                    else
                    {
                        Tools.SetDataResponseList(ref tDataResponseList, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    }
                }
                catch (Exception ex)
                {
                    // An exception is reported with the same 501 code as a null reply, and is also
                    // logged.
                    Tools.SetDataResponseList(ref tDataResponseList, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                // Without Access no request is made, and code 304 tells the caller why.
                Tools.SetDataResponseList(ref tDataResponseList, ErrorCodes.AccessIsNull_304, Interfaces.ServerAccess_207);
            }

            return tDataResponseList;
        }


        /// <summary>
        /// Follows the same request, refresh and retry flow as GetPayCodes, but for a single
        /// object. It requires _context.Profile rather than Access and also sends the device GUID.
        /// The AccessSeq is set only when the profile type matches a non-null User or Employee;
        /// otherwise it stays 0.
        /// </summary>
        public async Task<DataResponse<T>> GetPrintTimesheet<T>(int pTimesheetSeq)
        {
            DataResponse<T> tDataResponse = Tools.GetDefaultResponse<T>();
            int tAccessSeq = 0;
            Guid? tDeviceGuid = null;

            if (_context.Profile != null)
            {
                #region Get required parmeters

                // Both conditions are checked here, so a Profile whose type is Employee but whose
                // Employee is null leaves AccessSeq at 0.
                if ((_context.Profile.User != null) &&
                    (_context.CurrentProfileType == ProfileType.User))
                {
                    tAccessSeq = _context.Profile.User.iAccessSeq;
                }
                else if ((_context.Profile.Employee != null) &&
                         (_context.CurrentProfileType == ProfileType.Employee))
                {
                    tAccessSeq = _context.Profile.Employee.iAccessSeq;
                }
                // The device GUID comes from _context.Access, not Profile. An empty or null value
                // becomes null and is sent as an empty parameter. Guid.Parse runs before the try
                // block, so text that is not a GUID throws a FormatException to the caller instead
                // of producing an error response.
                tDeviceGuid = string.IsNullOrEmpty(_context.Access.DeviceGuid) ? (Guid?)null : Guid.Parse(_context.Access.DeviceGuid);

                #endregion

                try
                {
                    // For example, seq 12, no device GUID and timesheet 7 give
                    // "AccessSeq=12&DeviceGuid=&TimesheetSeq=7". When a GUID is present it appears
                    // in the default hyphenated form.
                    string queryData = String.Concat("AccessSeq=", tAccessSeq.ToString(),
                                                     "&DeviceGuid=", tDeviceGuid == null ? "" : tDeviceGuid.ToString(),
                                                     "&TimesheetSeq=", pTimesheetSeq.ToString());

                    DataResponse<T> tData = await GetData<T>
                                               (WebApiObjectType.PrintTimesheet.ToString(),
                                                WebApiMethodType.GetPrintTimesheet.ToString(),
                                                queryData,
                                                "",
                                                WebApiUri.WebApiUri2);

                    if (tData != null)
                    {
                        if ((tData._errorCode == ErrorCodes.AuthTokenExpired) ||
                            (tData._errorCode == ErrorCodes.AuthTokenInvalid))
                        {
                            DataResponse<Guid?> tResponse = await RefreshAuthToken("");

                            if ((tResponse != null) &&
                                (tResponse.Data != null) &&
                                (tResponse.Data.HasValue))
                            {
                                // Same arguments as the first call, so the retry asks for the same
                                // timesheet.
                                tData = await GetData<T>
                                           (WebApiObjectType.PrintTimesheet.ToString(),
                                            WebApiMethodType.GetPrintTimesheet.ToString(),
                                            queryData,
                                            "",
                                            WebApiUri.WebApiUri2);
                                if (tData == null)
                                {
                                    Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                                    return tDataResponse;
                                }
                            }
                            else
                            {
                                // The refresh gave no GUID, so the caller receives the original
                                // auth error code.
                                Tools.SetDataResponse(ref tDataResponse, tData._errorCode, Interfaces.ServerAccess_207);
                                return tDataResponse;
                            }
                        }
                        tDataResponse = tData;
                    }
                    else
                    {
                        Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    }
                }
                catch (Exception ex)
                {
                    // Caught exceptions are mapped to 501 and logged, matching the null-reply
                    // case.
                    Tools.SetDataResponse(ref tDataResponse, ErrorCodes.WebRequestFailed_501, Interfaces.ServerAccess_207);
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                // A missing Profile stops the call before any request, with code 303.
                Tools.SetDataResponse(ref tDataResponse, ErrorCodes.ProfileIsNull_303, Interfaces.ServerAccess_207);
            }

            return tDataResponse;
        }

        #endregion
    }
}
