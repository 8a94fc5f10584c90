/*
 * Fetches pay periods, a pay period's date range and pay types through the generic
 * GetDataList/GetData calls, and fetches paycheck detail and paged paycheck lists as JSON from the
 * payroll paystub web API. The first three methods share one pattern. They call once, and if the
 * result carries UserNotSetup or UserNotActive they call RefreshAuthToken and retry once when a
 * token comes back; otherwise they return that error code. Every method starts from a default
 * response and turns a null result, empty JSON output or any exception into InternalException,
 * posting exceptions through Tools.PostError. The two HCM methods make no token refresh or retry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.DataAccess;
using FenteRio.Data.Models.WebApiModel;


namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Sends the employee as a query-style parameter, so 42 becomes "EmployeeSeq=42". The retry
        /// happens at most once, and the retried result is not checked for auth errors again, so a
        /// second UserNotSetup reaches the caller unchanged.
        /// </summary>
        internal async Task<DataResponseList<T>> GetPayPeriods<T>(Int32 pEmployeeSeq)
        {
            DataResponseList<T> lResponse = Tools.GetDefaultResponseList<T>();

            try
            {
                string lParams = "EmployeeSeq=" + pEmployeeSeq.ToString();
                DataResponseList<T> lResult = await GetDataList<T>("TimesheetDetail", "GetPayPeriods", lParams, "");
                
                // The auth check runs only on a non-null result; a null result falls through to
                // the InternalException branch below.
                if (lResult != null && (lResult._errorCode == ErrorCodes.UserNotSetup || lResult._errorCode == ErrorCodes.UserNotActive))
                {
                    // attempt login to get a refreshed auth token
                    DataResponse<Guid?> lToken = await RefreshAuthToken("");
                    // A refresh counts as successful only when it returns a response whose Data
                    // holds a Guid value.
                    if (lToken != null && lToken.Data.HasValue)
                    {
                        // request retry
                        lResult = await GetDataList<T>("TimesheetDetail", "GetPayPeriods", lParams, "");
                    }
                    else
                    {
                        // When the refresh fails, the caller gets the original request's error
                        // code, not the token call's, and the request is not retried.
                        Tools.SetDataResponseList<T>(ref lResponse, lResult._errorCode, Interfaces.ServerAccess);
                        return lResponse;
                    }
                }
                
                if (lResult != null)
                {
                    // The whole server response is passed back as is, including any error code
                    // other than the two auth codes handled above.
                    lResponse = lResult;
                }
                else
                {
                    Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                }
            }
            catch (Exception lEx)
            {
                Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                Tools.PostError(lEx);
            }

            return lResponse;
        }

        /// <summary>
        /// Works like GetPayPeriods, but for a single item keyed by timesheet, for example
        /// "TimesheetSeq=7", using GetData instead of GetDataList.
        /// </summary>
        internal async Task<DataResponse<T>> GetPayPeriodDateRange<T>(Int32 pTimesheetSeq)
        {
            DataResponse<T> lResponse = Tools.GetDefaultResponse<T>();

            try
            {
                string lParams = "TimesheetSeq=" + pTimesheetSeq.ToString();
                DataResponse<T> lResult = await GetData<T>("TimesheetDetail", "GetPayPeriodDateRange", lParams, "");

                if (lResult != null && (lResult._errorCode == ErrorCodes.UserNotSetup || lResult._errorCode == ErrorCodes.UserNotActive))
                {
                    // attempt login to get a refreshed auth token
                    DataResponse<Guid?> lToken = await RefreshAuthToken("");
                    if (lToken != null && lToken.Data.HasValue)
                    {
                        // request retry
                        lResult = await GetData<T>("TimesheetDetail", "GetPayPeriodDateRange", lParams, "");
                    }
                    else
                    {
                        // lResult is known to be non-null here because the branch above required
                        // it, so reading its error code cannot throw.
                        Tools.SetDataResponse<T>(ref lResponse, lResult._errorCode, Interfaces.ServerAccess);
                        return lResponse;
                    }
                }

                if (lResult != null)
                {
                    lResponse = lResult;
                }
                else
                {
                    Tools.SetDataResponse<T>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                }
            }
            catch (Exception lEx)
            {
                Tools.SetDataResponse<T>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                Tools.PostError(lEx);
            }

            return lResponse;
        }

        /// <summary>
        /// Same refresh-and-retry pattern as above, for the PayType controller with no parameters.
        /// </summary>
        internal async Task<DataResponseList<T>> GetPayTypes<T>()
        {
            DataResponseList<T> lResponse = Tools.GetDefaultResponseList<T>();

            try
            {

                // call the base getdatalist method and return
                DataResponseList<T> lResult = await GetDataList<T>("PayType", "GetPayTypes", "", "");

                if (lResult != null && (lResult._errorCode == ErrorCodes.UserNotSetup || lResult._errorCode == ErrorCodes.UserNotActive))
                {
                    // attempt login to get a refreshed auth token
                    DataResponse<Guid?> lToken = await RefreshAuthToken("");
                    if (lToken != null && lToken.Data.HasValue)
                    {
                        // request retry
                        lResult = await GetDataList<T>("PayType", "GetPayTypes", "", "");
                    }
                    else
                    {
                        Tools.SetDataResponseList<T>(ref lResponse, lResult._errorCode, Interfaces.ServerAccess);
                        return lResponse;
                    }
                }

                if (lResult != null)
                {
                    lResponse = lResult;
                }
                else
                {
                    Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                }

            }
            catch (Exception lEx)
            {
                Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                Tools.PostError(lEx);
            }

            return lResponse;

        }



        /// <summary>
        /// Requests one paystub from the HCM payroll API by sequence number and deserializes the
        /// JSON body directly into PaycheckDetailFromHCM.
        /// </summary>
        internal async Task<DataResponse<PaycheckDetailFromHCM>> GetPaycheckDetail(int PaycheckSeq)
        {

            DataResponse<PaycheckDetailFromHCM> lResponse = Tools.GetDefaultResponse<PaycheckDetailFromHCM>();
            
            try
            {

                System.Text.StringBuilder lSeq = new System.Text.StringBuilder("");
                
                // A zero or negative sequence leaves the builder empty, so the path becomes
                // "paystubdetail/" with no id; a value of 15 gives "paystubdetail/15".
                if (PaycheckSeq > 0)
                {
                    lSeq.Append(PaycheckSeq.ToString());
                }

                string loutput = await GetHCMJsonData(_context.GetWebApiUri("payroll_paystub/client/payroll",string.Format("paystubdetail/{0}", lSeq),"",WebApiUri.Payroll_Paystub), "");

                // An empty string from GetHCMJsonData is treated as a failed call; any other
                // output is handed to the JSON deserializer.
                if (loutput != "")
                {
                    PaycheckDetailFromHCM results = Newtonsoft.Json.JsonConvert.DeserializeObject<PaycheckDetailFromHCM>(loutput);

                    lResponse.Data = results;
                    lResponse._errorCode = ErrorCodes.NoError;
                    lResponse._interfaceID = Interfaces.Tools;
                }
                else
                {
                    Tools.SetDataResponse<PaycheckDetailFromHCM>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                }
 
            }
            catch (Exception lEx)
            {
                Tools.SetDataResponse<PaycheckDetailFromHCM>(ref lResponse, ErrorCodes.InternalException, Interfaces.ServerAccess);
                Tools.PostError(lEx);
            }

            return lResponse;
        }

        /// <summary>
        /// Requests one page of paystubs between the filter's dates from the HCM payroll API and
        /// maps each record into a Paycheck along with the total record count. CurrentPage is sent
        /// as PageNumber, and the sort field and order are passed through without encoding.
        /// </summary>
        internal async Task<DataResponse<PagedResponse<Paycheck>>> GetPaychecksHCM(PaycheckFilter pFilter, int CurrentPage, int PageSize)
        {
            DataResponse<PagedResponse<Paycheck>> lResponse = Tools.GetDefaultResponse<PagedResponse<Paycheck>>();

            try
            {
                // Dates are sent with their time in the invariant culture and URL-encoded, e.g.
                // 03/05/2024 00:00:00, whatever the device culture.
                string lParams = string.Format("PageSize={0}&PageNumber={1}&FromDate={2}&ToDate={3}&SortField={4}&SortOrder={5}",
                                                    PageSize,
                                                    CurrentPage,
                                                    Uri.EscapeDataString(pFilter.FromDate.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                                                    Uri.EscapeDataString(pFilter.ToDate.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                                                    pFilter.SortField,
                                                    pFilter.SortOrder);
                string loutput = await GetHCMJsonData(_context.GetWebApiUri("payroll_paystub/client/payroll", string.Format("paystubsfromdates?{0}", lParams), "", WebApiUri.Payroll_Paystub), "");
                if (loutput != "")
                {
                    // Parses into a dynamic object, so the fields TotalRecords, Records, PayDate
                    // and PaystubLink are resolved only at runtime; a failure there throws and is
                    // handled by the catch block.
                    dynamic page = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(loutput);
                    List<Paycheck> lModel = new List<Paycheck>();
                    int lTotalRecords = Convert.ToInt32(page.TotalRecords);

                    foreach (var item in page.Records)
                    {
                        Paycheck lPaycheck = new Paycheck();
                        // Derives a numeric key from the pay date, so a paycheck paid on 5 March
                        // 2024 gets 20240305; two paychecks on the same day get the same key.
                        lPaycheck.iSeq = int.Parse(item.PayDate.ToString("yyyyMMdd"));
                        lPaycheck.tPayDate = item.PayDate;
                        // The paystub link is stored in the lsjobcode field, which is where
                        // callers must read it from.
                        lPaycheck.lsjobcode = item.PaystubLink.ToString();

                        lModel.Add(lPaycheck);
                    }
                    // TotalRecords comes from the server, not from this page's count, so it covers
                    // every page for paging.
                    lResponse.Data = new PagedResponse<Paycheck> { PagedList = lModel, TotalRecords = lTotalRecords };
                    lResponse._errorCode = ErrorCodes.NoError;
                    lResponse._interfaceID = Interfaces.ServerAccess;
                }
                else
                {
                    // On failure Data is an empty PagedResponse rather than null, so callers can
                    // read it without a null check.
                    lResponse.Data = new PagedResponse<Paycheck>();
                    lResponse._errorCode = ErrorCodes.InternalException;
                    lResponse._interfaceID = Interfaces.ServerAccess;
                }
            }
            catch (Exception lEx)
            {
                lResponse.Data = new PagedResponse<Paycheck>();
                lResponse._errorCode = ErrorCodes.InternalException;
                lResponse._interfaceID = Interfaces.ServerAccess;
                Tools.PostError(lEx);
            }

            return lResponse;
        }

    }
}
