/*
 * Fetches configuration, paycheck detail lists and open schedules from web API endpoints and wraps
 * each answer in a DataResponse or DataResponseList. Every method starts from a default response
 * from Tools. On success it replaces that response with the fetched data, and otherwise marks it
 * through Tools.SetDataResponse or SetDataResponseList with an error code and interface.
 * Exceptions raised inside the try blocks are posted through Tools.PostError and returned as an
 * error response rather than rethrown. The directory method turns per-column display options into
 * flags and a column order, and the paycheck list methods check the auth token and profile before
 * calling GetDataList. The open schedule lookup retries once after a token refresh and fills in an
 * employee display name.
 */
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FieldConfigurationModel;
using FenteRio.Data.Models.MyCompanyModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CompanyDirectoryColumnFromHCM = FenteRio.Data.Models.Base.MyCompanyModel.CompanyDirectoryColumnFromHCM;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Get the Company Direcory configuration based on the Session User
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponse<MyCompanyConfig>> GetCompanyDirectoryConfig()
        {
            // Every path returns this one object, which is either filled in directly or updated
            // through SetDataResponse.
            DataResponse<MyCompanyConfig> result = Tools.GetDefaultResponse<MyCompanyConfig>();

            try
            {
                string jsondata = await GetHCMJsonData(_context.GetWebApiUri("CompanyDirectoryConfig", "Get", "", WebApiUri.HCM), "");
                // An empty reply means nothing came back from the HCM endpoint, and the else
                // branch reports it as WebApiMissingProfile.
                if (jsondata != "")
                {
                    MyCompanyConfig config = new MyCompanyConfig();
                    config.CompanyDirectory = new CompanyDirectoryConfig();
                    config.EmployeeHRProfile = new EmployeeHRProfileConfig();
                    // Order starts empty so that the separator step in the loop puts commas only
                    // between column names and never in front of the first one.
                    config.EmployeeHRProfile.Order = "";

                    CompanyDirectoryConfigFromHCM columnlist = JsonConvert.DeserializeObject<CompanyDirectoryConfigFromHCM>(jsondata);
                    // When deserialization yields null, the loop is skipped and a config with no
                    // flags set here and an empty Order is still returned as Success.
                    if (columnlist != null)
                    {
                        // If companyDirectoryColumnList is null, the foreach throws, and the catch
                        // block turns that into a WebApiMissingProfile response.
                        foreach (CompanyDirectoryColumnFromHCM item in columnlist.companyDirectoryColumnList)
                        {
                            // Upper-casing makes the name match case-insensitive. A name that
                            // matches no case sets no flag but is still appended to Order below.
                            switch (item.columnName.ToUpper())
                            {
                                case "DEPARTMENT":
                                    // displayOption is tested by substring, not equality. For
                                    // example, "ListAndDetail" becomes "LISTANDDETAIL", which
                                    // contains both "DETAIL" and "LIST".
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowDepartment = true;
                                    break;
                                case "DIVISION":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowDivision = true;
                                    break;
                                case "EMPLOYEEID":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowEmployeeID = true;
                                    break;
                                // JOBTITLE, LOCATION and PICTURE are the only columns that can
                                // also set CompanyDirectory (list) flags. The other columns only
                                // set EmployeeHRProfile (detail) flags.
                                case "JOBTITLE":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowJobTitle = true;
                                    if (item.displayOption.ToUpper().Contains("LIST"))
                                        config.CompanyDirectory.ShowJobTitle = true;
                                    break;
                                case "LOCATION":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowLocation = true;
                                    if (item.displayOption.ToUpper().Contains("LIST"))
                                        config.CompanyDirectory.ShowLocation = true;
                                    break;
                                case "PICTURE":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowPicture = true;
                                    if (item.displayOption.ToUpper().Contains("LIST"))
                                        config.CompanyDirectory.ShowPicture = true;
                                    break;
                                case "SUPERVISOR":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowSupervisor = true;
                                    break;
                                case "EMAILADDRESS":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowWorkEmail = true;
                                    break;
                                case "WORKPHONE":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowWorkPhone = true;
                                    break;
                                // The ACI_CELL column controls ShowCellPhone on the detail
                                // profile.
                                case "ACI_CELL":
                                    if (item.displayOption.ToUpper().Contains("DETAIL"))
                                        config.EmployeeHRProfile.ShowCellPhone = true;
                                    break;
                            }
                            // Every column is appended in the order received, whatever its display
                            // option, and repeated names are kept. For example, "Picture",
                            // "jobTitle" and "Extra" give "PICTURE,JOBTITLE,EXTRA".
                            if (config.EmployeeHRProfile.Order != "")
                                config.EmployeeHRProfile.Order += ",";
                            config.EmployeeHRProfile.Order += item.columnName.ToUpper();
                        }
                    }

                    // Success and Interfaces.None are set only on this path, after the whole
                    // column list has been processed.
                    result.Data = config;
                    result._errorCode = ErrorCodes.Success;
                    result._interfaceID = Interfaces.None;
                }
                else
                    Tools.SetDataResponse<MyCompanyConfig>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
            }
            catch (Exception ex)
            {
                // An exception gets the same code and interface as an empty reply, so callers see
                // one error code for both cases. The exception itself goes to PostError with an
                // empty message.
                Tools.SetDataResponse<MyCompanyConfig>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                Tools.PostError(ex, "");
            }

            return result;
        }

        /// <summary>
        /// Get the field configuration from HCM
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponseList<FieldConfiguration>> GetFieldsConfiguration(string section)
        {
            // This method follows the same default, fill or mark, catch-and-post pattern as
            // GetCompanyDirectoryConfig.
            DataResponseList<FieldConfiguration> result = Tools.GetDefaultResponseList<FieldConfiguration>();

            try
            {
                // With an empty parameter, the URI is built only from section,
                // "FieldsConfiguration" and the HCM target.
                string param = "";
                // section takes the place of the fixed name "CompanyDirectoryConfig" used by
                // GetCompanyDirectoryConfig, so the caller chooses which configuration set is
                // requested.
                string jsondata = await GetHCMJsonData(_context.GetWebApiUri(section, "FieldsConfiguration", param, WebApiUri.HCM), "");
                if (jsondata != "")
                {
                    // A JSON reply of "null" deserializes to null, and the ObservableCollection
                    // constructor then throws, which ends in the catch block.
                    var fieldlist = JsonConvert.DeserializeObject<List<FieldConfiguration>>(jsondata);
                    result.DataList = new ObservableCollection<FieldConfiguration>(fieldlist);
                    // Success is set only after DataList has been assigned.
                    result._errorCode = ErrorCodes.Success;
                    result._interfaceID = Interfaces.None;
                }
                else
                    Tools.SetDataResponseList<FieldConfiguration>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList<FieldConfiguration>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                Tools.PostError(ex, "");
            }

            return result;
        }
        
        /// <summary>
        /// Return the NetPayAccounts based on Paycheck Sequence passed in
        /// Used in Paycheck request object to get all associated NetPayAccounts
        /// </summary>
        /// <param name="PaycheckSeq">Pay Check Sequence</param>
        /// <returns></returns>
        public async Task<DataResponseList<NetPayAccount>> GetNetPayAccounts(int PaycheckSeq)
        {
            // Any early failure leaves this default response, marked with an error code, as the
            // return value.
            DataResponseList<NetPayAccount> result = Tools.GetDefaultResponseList<NetPayAccount>();

            // Either a regular or a clock auth token is enough. When both are null, the result is
            // WebApiMissingProfile rather than an unauthorized code.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // A profile must exist and must carry an Employee or a User, or a ClockProfile
                // must be set. ClockProfile is only checked when Profile itself is non-null, and
                // failing this test gives WebApiUnauthorizedRequest.
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.Profile.User != null || _context.ClockProfile != null))
                {
                    try
                    {
                        // For a PaycheckSeq of 42, this builds "PaycheckSeq=42".
                        var parameter = "PaycheckSeq=" + PaycheckSeq.ToString();
                        // GetDataList returns a complete DataResponseList, which replaces result
                        // wholesale, including its error code and interface.
                        var productList = await GetDataList<NetPayAccount>("Paycheck", "GetNetPayAccounts", parameter, "", WebApiUri.Project, 0);

                        // Only a null list is treated as a failure here. Any error already set
                        // inside a non-null response is passed through unchanged.
                        if (productList != null)
                            result = productList;
                        else
                            Tools.SetDataResponseList<NetPayAccount>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponseList<NetPayAccount>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                        Tools.PostError(ex, "");
                    }
                }
                else
                    Tools.SetDataResponseList<NetPayAccount>(ref result, ErrorCodes.WebApiUnauthorizedRequest, Interfaces.WebApiFoundationEDT);
            }
            else
                Tools.SetDataResponseList<NetPayAccount>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);

            return result;
        }

        /// <summary>
        /// Return the NonEarningsPay based on Paycheck Sequence passed in
        /// Used in Paycheck request object to get all associated NonEarningsPay
        /// </summary>
        /// <param name="PaycheckSeq">Pay Check Sequence</param>
        /// <returns></returns>
        public async Task<DataResponseList<NonEarningsPay>> GetNonEarningsPay(int PaycheckSeq)
        {
            DataResponseList<NonEarningsPay> result = Tools.GetDefaultResponseList<NonEarningsPay>();

            // The same token and profile gate as GetNetPayAccounts is used, with the same error
            // codes for each failing branch.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.Profile.User != null || _context.ClockProfile != null))
                {
                    try
                    {
                        // The query string has the same shape as in GetNetPayAccounts, for example
                        // "PaycheckSeq=42".
                        var parameter = "PaycheckSeq=" + PaycheckSeq.ToString();
                        var nonEarningsList = await GetDataList<NonEarningsPay>("Paycheck", "GetNonEarningsPay", parameter, "", WebApiUri.Project, 0);

                        // A non-null response, including its own error code, becomes the returned
                        // result.
                        if (nonEarningsList != null)
                            result = nonEarningsList;
                        else
                            Tools.SetDataResponseList<NonEarningsPay>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponseList<NonEarningsPay>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                        Tools.PostError(ex, "");
                    }
                }
                else
                    Tools.SetDataResponseList<NonEarningsPay>(ref result, ErrorCodes.WebApiUnauthorizedRequest, Interfaces.WebApiFoundationEDT);
            }
            else
                Tools.SetDataResponseList<NonEarningsPay>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);

            return result;
        }

        /// <summary>
        /// Return the Open Schedules by Open Schedule Sequence, including Shifts and Shift Positions jobs
        /// </summary>
        /// <param name="pOpenScheduleSeq">Open Schedule Sequence</param>
        /// <returns></returns>
        public async Task<DataResponse<Schedule>> GetOpenSchedulesById<T>(int pOpenScheduleSeq)
        {
            // result is what the method returns, while response holds the raw reply from GetData.
            DataResponse<Schedule> result = Tools.GetDefaultResponse<Schedule>();
            DataResponse<Schedule> response = null;

            try
            {
                // Without an employee profile, EmployeeSeq is sent as 0.
                int iEmployee = 0;
                if (_context.Profile != null && _context.Profile.Employee != null)
                {
                    iEmployee = _context.Profile.Employee.iSeq;
                    int iAccess = _context.Profile.Employee.iAccessSeq;
                }

                // For schedule 7 and employee 15, this builds "OpenScheduleSeq=7&EmployeeSeq=15".
                var parameter = "OpenScheduleSeq=" + pOpenScheduleSeq.ToString()
                                + "&EmployeeSeq=" + iEmployee.ToString();

                response = await GetData<Schedule>("Schedule", "GetOpenSchedulesById", parameter, "", WebApiUri.Project);
                if (response != null)
                {
                    // Only an invalid or expired token triggers a refresh. Any other error code
                    // falls through to the Data check below.
                    if (response._errorCode == ErrorCodes.WebApiInvalidToken || response._errorCode == ErrorCodes.WebApiTokenExpired)
                    {
                        // A refresh counts as successful only when the returned response and its
                        // Data are both non-null.
                        DataResponse<Guid?> newvalue = await RefreshAuthToken("");
                        if (newvalue != null && newvalue.Data != null)
                        {
                            // After a token renewal the same request is sent once more, and its
                            // result goes through the Data check below.
                            response = await GetData<Schedule>("Schedule", "GetOpenSchedulesById", parameter, "", WebApiUri.Project);
                            // A null reply to the retried request ends the method at once with
                            // WebApiMissingProfile.
                            if (response == null)
                            {
                                Tools.SetDataResponse<Schedule>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                                return result;
                            }
                        }
                        else
                        {
                            // When the refresh fails, the original token error code from the first
                            // reply is passed on to the caller.
                            Tools.SetDataResponse<Schedule>(ref result, response._errorCode, Interfaces.WebApiFoundationEDT);
                            return result;
                        }
                    }

                    // A reply without Data is reported as WebApiMissingProfile, which replaces any
                    // other code the reply carried.
                    if (response.Data != null)
                    {
                        // The full name is built from ID, first name and last name according to
                        // the display setting and language in _context.Settings. It is written
                        // into response.Data before that object is returned.
                        response.Data.cEmployeeFullName = Tools.GetEmployeeDisplayString(response.Data.cEmployeeID, response.Data.cEmployeeFirstName, response.Data.cEmployeeLastName, _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);

                        // result now refers to the server's response object, together with its
                        // error code and interface.
                        result = response;
                    }
                    else
                        Tools.SetDataResponse<Schedule>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                }
                else
                    Tools.SetDataResponse<Schedule>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);

                response = null;

            }
            catch (Exception ex)
            {
                // An exception anywhere in the lookup, including in the retry or the name
                // formatting, yields WebApiMissingProfile.
                Tools.SetDataResponse<Schedule>(ref result, ErrorCodes.WebApiMissingProfile, Interfaces.WebApiFoundationEDT);
                Tools.PostError(ex, "");
            }

            return result;
        }

    }
}
