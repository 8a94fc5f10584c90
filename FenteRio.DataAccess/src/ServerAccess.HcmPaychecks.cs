/*
 * Fetches payroll, personal information and point data from web API endpoints and wraps each
 * result in a DataResponse. The four HCM methods call GetHCMJsonData with a URI built by
 * _context.GetWebApiUri and deserialize the JSON with Newtonsoft. On success they set NOERROR with
 * Interfaces.Authorization. An empty reply or any exception gives AccessNotAllowed under
 * Interfaces.DataManager, and exceptions are also passed to Tools.PostError. GetPointDetails
 * instead calls GetDataList, and when the first reply is NOT_AUTH or USER_BLOCKED it calls
 * RefreshAuthToken before repeating the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.PayTypeModel;
using FenteRio.Data.Models.PersonalInformationModel;
using FenteRio.Data.Models.PointModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using PCLCrypto;

namespace FenteRio.DataAccess
{
    /// <summary>
    ///  Routines for communicating with FenteRio API server
    /// </summary>
    internal partial class ServerAccess
    {

        /// <summary>
        /// Get paginated paycheck list
        /// </summary>
        internal async Task<DataResponse<PagedResponse<Paycheck>>> GetHCMPagedPaychecks(PaycheckFilter pFilter, int CurrentPage = 0, int PageSize = 25)
        {
            // Every branch below fills in or overwrites this default, and it is returned from the
            // single exit at the end.
            var output = Tools.GetDefaultResponse<PagedResponse<Paycheck>>();

            try
            {
                // Both keys are always sent. A missing filter or date leaves an empty value, for
                // example "fromDate=&toDate=&currentPage=0&pageSize=25".
                StringBuilder sbFromDate = new StringBuilder("fromDate=");
                StringBuilder sbToDate = new StringBuilder("toDate=");
                if (pFilter != null)
                {
                    // Dates are written as year-month-day with the invariant culture, so the
                    // device's calendar or separator settings cannot change the query text.
                    if (pFilter.dCheckFromDate != null)
                        sbFromDate.Append(pFilter.dCheckFromDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                    if (pFilter.dCheckToDate != null)
                        sbToDate.Append(pFilter.dCheckToDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                }
                // The paging values are passed through without range checks, so a zero or negative
                // PageSize reaches the server unchanged.
                string addPar = $"{sbFromDate}&{sbToDate}&currentPage={CurrentPage.ToString()}&pageSize={PageSize.ToString()}";

                // An empty string back from GetHCMJsonData is treated below as refused access, not
                // as an empty page.
                string json = await GetHCMJsonData(_context.GetWebApiUri("payroll_paystub/client/payroll", "pagedpaystubs", addPar, WebApiUri.NATuration), "");

                if (json != "")
                {
                    var responseData = JsonConvert.DeserializeObject<PagedResponse<PaycheckFromHCM>>(json);
                    List<Paycheck> payChecks = new List<Paycheck>();
                    // A null PagedList gives an empty Paycheck list, but the paging counters are
                    // still copied, so ItemTotal can be nonzero with no items.
                    if (responseData.PagedList != null)
                    {
                        // Sorting covers only the items on this page. Checks with the same
                        // checkDate are ordered by checkNumber, so checks 101 and 102 on one date
                        // come out as 102, then 101.
                        foreach (PaycheckFromHCM pc in responseData.PagedList
                            .OrderByDescending(pc => pc.checkDate)
                            .ThenByDescending(pc => pc.checkNumber))
                        {
                            Paycheck paycheck = new Paycheck();
                            paycheck.iPaycheckSeq = pc.id;
                            // The numeric check number becomes text, and only the DateTime part of
                            // checkDate is kept on the next line.
                            paycheck.cPaycheckNumber = pc.checkNumber.ToString();
                            paycheck.dPaycheckDate = pc.checkDate.DateTime;
                            paycheck.nAmount = pc.amount;
                            payChecks.Add(paycheck);
                        }
                    }
                    // A new response is built because the item type changes from PaycheckFromHCM
                    // to Paycheck, and only CurrentPage and ItemTotal are carried over.
                    PagedResponse<Paycheck> newResponse = new PagedResponse<Paycheck>();
                    newResponse.CurrentPage = responseData.CurrentPage;
                    newResponse.ItemTotal = responseData.ItemTotal;
                    newResponse.PagedList = payChecks;

                    output.Data = newResponse;
                    output._errorCode = ErrorCodes.NOERROR;
                    // Success is tagged with Interfaces.Authorization, while every failure path in
                    // these methods uses Interfaces.DataManager.
                    output._interfaceID = Interfaces.Authorization;
                }
                else
                    Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
            }
            catch (Exception ex)
            {
                // Parse and network failures get the same code as an empty reply, so callers see
                // only AccessNotAllowed, and the exception itself goes to PostError.
                Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
                Tools.PostError(ex);
            }

            return output;
        }

        /// <summary>
        /// Get paystub Account options list from HCM
        /// </summary>
        internal async Task<DataResponse<PayrollAccountOptions>> GetHCMPaystubAccountOptions()
        {
            var output = Tools.GetDefaultResponse<PayrollAccountOptions>();

            try
            {
                // No query string is sent, and the deserialized options are returned as they are,
                // without mapping.
                string json = await GetHCMJsonData(_context.GetWebApiUri("payroll_paystub/client/payroll", "accountOptions", "", WebApiUri.NATuration), "");

                if (json != "")
                {
                    var responseData = JsonConvert.DeserializeObject<PayrollAccountOptions>(json);
                    output.Data = responseData;
                    output._errorCode = ErrorCodes.NOERROR;
                    output._interfaceID = Interfaces.Authorization;
                }
                else
                    Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
                Tools.PostError(ex);
            }

            return output;
        }

        /// <summary>
        /// Get paystub User options list from HCM
        /// </summary>
        internal async Task<DataResponse<PayrollUserOptions>> GetHCMPaystubUserOptions()
        {
            var output = Tools.GetDefaultResponse<PayrollUserOptions>();

            try
            {
                // Works the same way as the account options call, apart from the action name and
                // the result type.
                string json = await GetHCMJsonData(_context.GetWebApiUri("payroll_paystub/client/payroll", "userOptions", "", WebApiUri.NATuration), "");

                if (json != "")
                {
                    var responseData = JsonConvert.DeserializeObject<PayrollUserOptions>(json);
                    output.Data = responseData;
                    output._errorCode = ErrorCodes.NOERROR;
                    output._interfaceID = Interfaces.Authorization;
                }
                else
                    Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
                Tools.PostError(ex);
            }

            return output;
        }

        /// <summary>
        /// Get Personal Information data from HCM
        /// </summary>
        internal async Task<DataResponse<PersonalInformationResponse>> GetPersonalInformation()
        {
            var output = Tools.GetDefaultResponse<PersonalInformationResponse>();

            try
            {
                // Unlike the payroll calls, this endpoint is resolved against the WebApiUri.HCM
                // base.
                string json = await GetHCMJsonData(_context.GetWebApiUri(
                    "PersonalInformation", 
                    "Get", 
                    "", 
                    WebApiUri.HCM), "");

                if (json != "")
                {
                    // The object is handed back without mapping. A JSON body of null would leave
                    // Data null while the code is still NOERROR.
                    var responseData = JsonConvert.DeserializeObject<PersonalInformationResponse>(json);
                    output.Data = responseData;
                    output._errorCode = ErrorCodes.NOERROR;
                    output._interfaceID = Interfaces.Authorization;
                }
                else
                    Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
                Tools.PostError(ex);
            }

            return output;
        }

        /// <summary>
        /// Get the point details of an employee for a point rule, refreshing the auth token once when it is rejected
        /// </summary>
        internal async Task<DataResponseList<T>> GetPointDetails<T>(int pEmployeeSeq, string cPointRule)
        {
            var output = Tools.GetDefaultResponseList<T>();

            try
            {
                // For employee 42 and rule X the query is "iEmployeeSeq=42&cPointRule=X".
                string addPar = "iEmployeeSeq=" + pEmployeeSeq.ToString() + "&cPointRule=" + cPointRule;

                DataResponseList<T> response = await GetDataList<T>("Point", "GetPointDetails", addPar, "", WebApiUri.Unity, 0);

                // Only these two codes start a token refresh. Any other error from the first call
                // falls to the later branch and is returned unchanged.
                if (response != null && (response._errorCode == ErrorCodes.NOT_AUTH || response._errorCode == ErrorCodes.USER_BLOCKED))
                {
                    // The refresh counts as successful only when its Data holds a Guid, whatever
                    // its error code.
                    DataResponse<Guid?> responseAuth = await RefreshAuthToken();
                    if (responseAuth != null && responseAuth.Data != null)
                    {
                        // After a successful refresh the request is sent once more with the same
                        // arguments, without another refresh step. The new result replaces
                        // output as it is, whatever its error code.
                        response = await GetDataList<T>("Point", "GetPointDetails", addPar, "", WebApiUri.Unity, 0);
                        output = response;
                    }
                    else
                        Tools.SetDataResponseList(ref output, response._errorCode, Interfaces.DataManager);
                }
                else if (response != null)
                    output = response;
                else
                    Tools.SetDataResponseList(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
            }
            catch (Exception ex)
            {
                // An exception, including one thrown by the refresh or by the retry, is
                // reported as AccessNotAllowed and also posted through Tools.PostError.
                Tools.SetDataResponseList(ref output, ErrorCodes.AccessNotAllowed, Interfaces.DataManager);
                Tools.PostError(ex);
            }

            // Returns the response from the first or repeated call, or the default output with the
            // error code set on it.
            return output;
        }

    }
}
