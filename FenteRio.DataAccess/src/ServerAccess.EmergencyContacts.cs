/*
 * Reads emergency contact field settings and contact lists from the HR web API, posts contact data
 * back to it, and pages through an employee lookup. Each method asks _context for an HR10 address
 * built from a controller, an action and an optional query string, then fetches or posts JSON and
 * deserializes it with Json.NET into a response wrapper. The read methods start from a default
 * response from Tools and overwrite its error code and interface only on success. An empty body or
 * any exception is turned into an error code, and exceptions also go to Tools.PostError rather
 * than being rethrown. Only the paged lookup refreshes the auth token and repeats its request
 * once, when the first answer looks like a credential failure or an empty result.
 */
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenteRio.Data.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FenteRio.Data.Models.EmployeeModel;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {

        /// <summary>
        /// Returns the current ESS configuration options relevant to the current signin employee ESS Privileges.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponseList<Data.Models.EmergencyContactModel.FieldConfiguration>> GetEmergencyContactFields()
        {
            // The default wrapper is created before the try, so the catch always has a response to
            // set the error on and return.
            var result = Tools.GetDefaultResponseList<Data.Models.EmergencyContactModel.FieldConfiguration>();
            try
            {
                //Get configuration options
                string jsonResultData = await GetHCMJsonData(_context.GetWebApiUri("EmergencyContact", "MyFieldsConfiguration", "", WebApiUri.HR10));
                // An empty body is the only case treated as no data here; any other text goes to
                // the deserializer, and text that is not a JSON array of field settings throws and
                // lands in the catch.
                if (jsonResultData != "")
                {
                    var data = JsonConvert.DeserializeObject<List<Data.Models.EmergencyContactModel.FieldConfiguration>>(jsonResultData);
                    // If the body is the JSON literal null, data is null and the collection
                    // constructor throws ArgumentNullException, which the catch reports the same
                    // way as an empty body.
                    result.DataList = new ObservableCollection<Data.Models.EmergencyContactModel.FieldConfiguration>(data);
                    // Both fields are set only after the list is built, so a failure partway
                    // through leaves the default values in place.
                    result._errorCode = ErrorCodes.OK;
                    result._interfaceID = Interfaces.NoInterface;
                }
                else
                    Tools.SetDataResponseList<Data.Models.EmergencyContactModel.FieldConfiguration>(ref result, ErrorCodes.ES_NoEmployeeData, Interfaces.ESS_InjuryIllnessReporting);
            }
            catch (Exception excep)
            {
                // Empty bodies and failures get the same code and interface, so callers can't tell
                // a network or parse error from an employee with no settings; the exception itself
                // only reaches Tools.PostError.
                Tools.SetDataResponseList<Data.Models.EmergencyContactModel.FieldConfiguration>(ref result, ErrorCodes.ES_NoEmployeeData, Interfaces.ESS_InjuryIllnessReporting);
                Tools.PostError(excep);
            }
            return result;
        }

        /// <summary>
        /// Returns an EmergencyContactListDto type containing the current employees relevant contact info.
        /// </summary>
        /// <returns>EmergencyContactListDto</returns>
        public async Task<Data.Models.WebApiModel.DataResponse<Data.Models.EmergencyContactModel.EmergencyContactListDto>> GetEmployeeContacts()
        {
            var result = Tools.GetDefaultResponse<Data.Models.EmergencyContactModel.EmergencyContactListDto>();
            try
            {
                //Get contacts
                string jsonResultData = await GetHCMJsonData(_context.GetWebApiUri("EmergencyContact", "GetMyEmergencyContacts", "", WebApiUri.HR10));
                // Uses the same empty-body test as the field settings call; a body that does not
                // parse as the list object throws into the catch.
                if (jsonResultData != "")
                {
                    // The body is a single object, not a list, so this fills Data rather than
                    // DataList.
                    var data = JsonConvert.DeserializeObject<Data.Models.EmergencyContactModel.EmergencyContactListDto>(jsonResultData);
                    result.Data = data;
                    result._errorCode = ErrorCodes.OK;
                    result._interfaceID = Interfaces.NoInterface;
                }
                else
                    Tools.SetDataResponse<Data.Models.EmergencyContactModel.EmergencyContactListDto>(ref result, ErrorCodes.ES_NoEmployeeData, Interfaces.ESS_InjuryIllnessReporting);
            }
            catch (Exception excep)
            {
                Tools.SetDataResponse<Data.Models.EmergencyContactModel.EmergencyContactListDto>(ref result, ErrorCodes.ES_NoEmployeeData, Interfaces.ESS_InjuryIllnessReporting);
                Tools.PostError(excep);
            }
            return result;
        }

        /// <summary>
        /// Returns a response containing a list of emergency contacts for the specified emp secondary number / UID.
        /// </summary>
        /// <returns>DataResponseList of EmergencyContact</returns>
        public async Task<Data.Models.WebApiModel.DataResponseList<Data.Models.EmergencyContactModel.EmergencyContact>> GetEmployeeEmergencyContact(int empUID)
        {
            var result = Tools.GetDefaultResponseList<Data.Models.EmergencyContactModel.EmergencyContact>();
            try
            {
                //Get contacts
                string paramList = $"id={empUID.ToString()}";
                // The UID goes into the query as id; for example, empUID 1042 gives the parameter
                // string id=1042 for the FindEmergencyContacts action.
                string jsonResultData = await GetHCMJsonData(_context.GetWebApiUri("EmergencyContact", "FindEmergencyContacts", paramList, WebApiUri.HR10));
                if (jsonResultData != "")
                {
                    var data = JsonConvert.DeserializeObject<List<Data.Models.EmergencyContactModel.EmergencyContact>>(jsonResultData);
                    result.DataList = new ObservableCollection<Data.Models.EmergencyContactModel.EmergencyContact>(data);
                    result._errorCode = ErrorCodes.OK;
                    result._interfaceID = Interfaces.NoInterface;
                }
                else
                    Tools.SetDataResponseList<Data.Models.EmergencyContactModel.EmergencyContact>(ref result, ErrorCodes.ES_NoEmployeeData, Interfaces.ESS_InjuryIllnessReporting);
            }
            catch (Exception excep)
            {
                Tools.SetDataResponseList<Data.Models.EmergencyContactModel.EmergencyContact>(ref result, ErrorCodes.ES_NoEmployeeData, Interfaces.ESS_InjuryIllnessReporting);
                Tools.PostError(excep);
            }
            return result;
        }

        /// <summary>
        /// Used to call a Web Api Post Controller.
        /// </summary>
        /// <param name="pController">The Web Api controller to call.</param>
        /// <param name="pAction">The action to execute.</param>
        /// <param name="pParameterList">The params to append to the request uri.</param>
        /// <param name="pPostJsonData">The body of the request.</param>
        /// <param name="pJWT">The authentication token to use. If blank then the token on file will be used.</param>
        public async Task<Data.Models.WebApiModel.EmployeeContactInfoResponse> PostHCMData(string pController, string pAction, string pParameterList, string pPostJsonData, string pJWT)
        {

            // Unlike the read methods, this one reports failure only through the success flag of a
            // fresh response, with no error code or interface.
            var result = new Data.Models.WebApiModel.EmployeeContactInfoResponse();
            string jsonResultData = "";
            try
            {
                //Get the URI for the call
                string uri = _context.GetWebApiUri(pController, pAction, pParameterList, WebApiUri.HR10);

                // With a null or empty body no request is sent at all. jsonResultData stays empty
                // and the method returns success false, the same result as when the server answers
                // with an empty body.
                if (pPostJsonData != null && pPostJsonData != "")
                    jsonResultData = await PostRegHCMJsonData(uri, pPostJsonData, pJWT);
                if (jsonResultData != "")
                {
                    // The server's JSON becomes the whole response, so success and every other
                    // field come from the server rather than being set here.
                    result = JsonConvert.DeserializeObject<Data.Models.WebApiModel.EmployeeContactInfoResponse>(jsonResultData);
                }
                else
                    result = new Data.Models.WebApiModel.EmployeeContactInfoResponse { success = false };
            }
            catch (Exception excep)
            {
                Tools.PostError(excep);
                result = new Data.Models.WebApiModel.EmployeeContactInfoResponse { success = false };
            }
            return result;
        }

        /// <summary>
        /// Fetches one page of HR profiles matching SearchText and, after a token refresh, retries
        /// once if the answer signals a credential failure or no rows.
        /// </summary>
        public async Task<Data.Models.WebApiModel.DataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>> GetPagedHCMEmployeeLookup(int CurrentPage, int PageSize, string SearchText)
        {
            var result = Tools.GetDefaultResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>();
            try
            {
                // Parameters are inserted as they are; for example, page 2 of size 20 searching
                // smith gives CurrentPage=2&PageSize=20&SearchText=smith. The same uri string is
                // reused unchanged for the retry below.
                string uri = _context.GetWebApiUri("Employee", "GetPagedHRProfilesLookup", $"CurrentPage={CurrentPage}&PageSize={PageSize}&SearchText={SearchText}", WebApiUri.HR10);
                string jsonResultData = await GetHCMJsonData(uri);
                // There are three outcomes: an empty body becomes E_ADO_NoRowsAffected, a body
                // containing the text Invalid Token becomes E_ADO_Exception, and anything else is
                // parsed as the full response wrapper.
                if (jsonResultData == "")
                    Tools.SetDataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>(ref result, Data.Enumerations.ErrorCodes.E_ADO_NoRowsAffected, Interfaces.CON_NetworkAccess);
                else if (jsonResultData.Contains("Invalid Token") == true)
                    Tools.SetDataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>(ref result, Data.Enumerations.ErrorCodes.E_ADO_Exception, Interfaces.CON_NetworkAccess);
                else
                {
                    // Here result is replaced by the server's own wrapper, so its _errorCode comes
                    // from the server; if that code is one of the two checked below, the refresh
                    // and retry run as well.
                    result = JsonConvert.DeserializeObject<Data.Models.WebApiModel.DataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>>(jsonResultData);
                }
                //Check if JWT credentials failure has occurred. Get a new JWT and try again.
                if (result != null)
                {
                    // Both branches above feed this check. An empty body was mapped to
                    // E_ADO_NoRowsAffected and an "Invalid Token" body to E_ADO_Exception, so
                    // either one starts a token refresh and one repeat of the lookup with the same
                    // page and search text.
                    if (result._errorCode == ErrorCodes.E_ADO_Exception || result._errorCode == ErrorCodes.E_ADO_NoRowsAffected)
                    {
                        //Update credentials
                        var respCred = await RefreshAuthToken("");
                        // If the refresh returns null or carries no Data, no retry is made and the
                        // first result is returned as it stands.
                        if (respCred != null && respCred.Data != null)
                        {
                            // The same lookup is sent once more and its body is mapped as
                            // above; a second credential failure is passed on as is.
                            jsonResultData = await GetHCMJsonData(uri);
                            if (jsonResultData == "")
                                Tools.SetDataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>(ref result, Data.Enumerations.ErrorCodes.E_ADO_NoRowsAffected, Interfaces.CON_NetworkAccess);
                            else if (jsonResultData.Contains("Invalid Token") == true)
                                Tools.SetDataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>(ref result, Data.Enumerations.ErrorCodes.E_ADO_Exception, Interfaces.CON_NetworkAccess);
                            else
                                result = JsonConvert.DeserializeObject<Data.Models.WebApiModel.DataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>>(jsonResultData);
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                // Any exception in this method, including one thrown by the refresh or the retry,
                // ends with E_ADO_Exception on the network access interface.
                Tools.SetDataResponse<Data.Models.WebApiModel.PagedResponse<Data.Models.EmployeeModel.EmployeeHRProfile>>(ref result, Data.Enumerations.ErrorCodes.E_ADO_Exception, Interfaces.CON_NetworkAccess);
                Tools.PostError(excep);
            }
            return result;
        }
    }
}
