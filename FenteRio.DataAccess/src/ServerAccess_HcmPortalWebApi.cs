/*
 * Calls the HCM portal web API and turns its JSON replies into typed models. Each public method
 * builds an endpoint address with _context.GetWebApiUri from a server API name, an operation and
 * sometimes a path argument. Reads go through GetJsonData. Writes serialize a model with
 * Newtonsoft.Json, post it with RestHelper.PostMessageAsync and read the reply with DecodeBody;
 * some first pass the serialized text through GetPostJsonData. Most results are wrapped in a new
 * DataResponse, but several methods return the server's own envelope as deserialized, so they
 * yield null when no body comes back. The private trace helpers share the ComCount counter and
 * write only when the registered app type is HOST1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using System.Xml;
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.AnnouncementModel;
using FenteRio.Data.Models.CompensationInformationModel;
using FenteRio.Data.Models.DependentModel;
using FenteRio.Data.Models.EmergencyContactModel;
using FenteRio.Data.Models.EmploymentInformationModel;
using FenteRio.Data.Models.JobInformationModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.PersonalInformationModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.SignUpModel;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using System.Net.Sockets;
using System.Net.Http.Headers;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Personal Information
        /// <summary>
        /// Fetches one employee's personal information, with the employee UID appended to the
        /// Member operation path as its text form.
        /// </summary>
        public async Task<DataResponse<PersonalInformationResponse>> GetPersonalInformationByEmpUID(int empUID)
        {
            PersonalInformationResponse result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Member, "GetPersonalInformationByEmpUID", empUID.ToString());
            // An empty or null string from GetJsonData skips deserialization, so the wrapper below
            // then carries a null value instead of throwing.
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<PersonalInformationResponse>(jsonData);
            }

            // Always returns a wrapper, even when result is still null, so callers must check the
            // wrapped value rather than the response itself.
            return new DataResponse<PersonalInformationResponse>(result);
        }
        /// <summary>
        /// Posts a personal information record and reads back a single boolean; any missing step
        /// ends in a wrapper holding false.
        /// </summary>
        public async Task<DataResponse<bool>> SavePersonalInformation(PersonalInformationPost pPostObj)
        {
            // The serialized model is passed through GetPostJsonData, and its output, not the raw
            // serialization, is what gets posted.
            string jsonData = await GetPostJsonData(JsonConvert.SerializeObject(pPostObj));

            string resultStr = "";
            // make sure we have data to process
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Provide the post data and address to the Helper
                HttpResponseMessage response = await RestHelper.PostMessageAsync(this._context.GetWebApiUri(
                    ServerApiName.Member, "SavePersonalInformation"), jsonData);
                // A null response or null content skips decoding entirely and falls through to the
                // false result.
                if (response != null && response.Content != null)
                {
                    // if it is send successfully, we can convert the response to object
                    resultStr = await DecodeBody(response);
                    if (!string.IsNullOrEmpty(resultStr))
                    {
                        // The decoded body is expected to be a bare JSON boolean such as true or
                        // false, not an envelope object.
                        var result = JsonConvert.DeserializeObject<bool>(resultStr);
                        return new DataResponse<bool>(result);
                    }
                }
            }

            // Reached when the prepared post data is empty, the response or its content is null,
            // or the decoded body is empty; all of these read as false.
            return new DataResponse<bool>(false);
        }
        #endregion Personal Information

        #region Dependent
        /// <summary>
        /// Gets the current user's dependent list; no employee argument is passed, so the Member
        /// operation path has no trailing segment.
        /// </summary>
        public async Task<DataResponse<DependentResponseList>> GetDependentList()
        {
            DependentResponseList result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Member,
                "GetDependentList");
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<DependentResponseList>(jsonData);
            }
            return new DataResponse<DependentResponseList>(result);
        }

        /// <summary>
        /// Fetches one dependent, with pIDToken appended unchanged as the path argument of
        /// GetDependentDetail.
        /// </summary>
        public async Task<DataResponse<DependentResponse>> GetDependentDetail(string pIDToken)
        {
            DependentResponse result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Member,
                "GetDependentDetail", pIDToken);
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<DependentResponse>(jsonData);
            }

            return new DataResponse<DependentResponse>(result);
        }

        /// <summary>
        /// Same post-then-bool flow as SavePersonalInformation, aimed at the SaveDependentDetail
        /// operation; every failure path yields false.
        /// </summary>
        public async Task<DataResponse<bool>> SaveDependentDetail(DependentPost pPostObj)
        {
            string jsonData = await GetPostJsonData(JsonConvert.SerializeObject(pPostObj));

            string resultStr = "";
            // make sure we have data to process
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Provide the post data and address to the Helper
                HttpResponseMessage response = await RestHelper.PostMessageAsync(this._context.GetWebApiUri(
                    ServerApiName.Member, "SaveDependentDetail"), jsonData);
                if (response != null && response.Content != null)
                {
                    // if it is send successfully, we can convert the response to object
                    resultStr = await DecodeBody(response);
                    if (!string.IsNullOrEmpty(resultStr))
                    {
                        var result = JsonConvert.DeserializeObject<bool>(resultStr);
                        return new DataResponse<bool>(result);
                    }
                }
            }

            return new DataResponse<bool>(false);
        }

        #endregion Dependent

        #region EmergencyContact
        /// <summary>
        /// Gets the current user's emergency contacts and wraps the list DTO in a new DataResponse,
        /// with a null value when nothing comes back.
        /// </summary>
        public async Task<DataResponse<EmergencyContactListDto>> GetEmergencyContactList()
        {
            EmergencyContactListDto result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Member, "GetEmergencyContactList");
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<EmergencyContactListDto>(jsonData);
            }
            return new DataResponse<EmergencyContactListDto>(result);
        }

        /// <summary>
        /// Get the employee's emergency contact list for [HCM] My TEAM -> View Employee [...] button.
        /// </summary>
        /// <param name="empUID">EmpUID could be FlexSeq or EmpSeq</param>
        /// <returns></returns>
        public async Task<DataResponseList<EmergencyContact>> GetEmergencyContactListByEmpUID(int empUID)
        {
            // The server already returns a DataResponseList envelope, so it is deserialized as is
            // rather than wrapped here.
            DataResponseList<EmergencyContact> result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Member, "GetEmergencyContactListByEmpUID", empUID.ToString());
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<DataResponseList<EmergencyContact>>(jsonData);
            }
            // Null when GetJsonData returns an empty or null string, so callers receive null
            // instead of an empty list wrapper.
            return result;
        }

        /// <summary>
        /// Asks the Registration API for field configuration of the given section; section is
        /// inserted as the path argument through string interpolation, so a null section becomes an
        /// empty segment.
        /// </summary>
        public async Task<DataResponseList<FenteRio.Data.Models.FieldConfigurationModel.FieldConfiguration>> GetMyTeamFieldConfiguration(string section)
        {
            DataResponseList<FenteRio.Data.Models.FieldConfigurationModel.FieldConfiguration> result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Registration,
                ServerApiOperation.GetMyTeamFieldConfiguration, $"{section}");
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<DataResponseList<FenteRio.Data.Models.FieldConfigurationModel.FieldConfiguration>>(jsonData);
            }
            return result;
        }

        /// <summary>
        /// Same read pattern for emergency contact fields; the unqualified FieldConfiguration type
        /// here is resolved through this file's using directives.
        /// </summary>
        public async Task<DataResponseList<FieldConfiguration>> GetEmergencyContactFieldConfiguration()
        {
            DataResponseList<FieldConfiguration> result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Registration,
                "GetEmergencyContactFieldConfiguration");
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<DataResponseList<FieldConfiguration>>(jsonData);
            }
            return result;
        }
        /// <summary>
        /// Posts the contact straight to the MemberEmergencyContact save operation, without
        /// GetPostJsonData, and returns the server's DataResponse envelope as deserialized.
        /// </summary>
        public async Task<DataResponse<EmergencyContactListDto>> SaveMyEmergencyContact(EmergencyContact emergencyContact)
        {
            DataResponse<EmergencyContactListDto> result = null;
            string jsonData = JsonConvert.SerializeObject(emergencyContact);
            // Serializing a null contact gives the text null, not an empty string, so this early
            // exit does not catch a null argument.
            if (string.IsNullOrEmpty(jsonData))
            {
                return null;
            }

            HttpResponseMessage? response = await RestHelper.PostMessageAsync(
                this._context.GetWebApiUri(ServerApiName.MemberEmergencyContact, ServerApiOperation.SaveMyEmergencyContact), jsonData);

            string resultStr = "";
            if (response != null && response.Content != null)
            {
                resultStr = await DecodeBody(response);
                if (!string.IsNullOrEmpty(resultStr))
                {
                    // The reply carries the full contact list DTO inside the server's own
                    // DataResponse envelope.
                    result = JsonConvert.DeserializeObject<DataResponse<EmergencyContactListDto>>(resultStr);
                }
            }

            // Null when the response, its content or its decoded body is missing, so callers must
            // handle a null result.
            return result;
        }

        /// <summary>
        /// Mirrors SaveMyEmergencyContact but calls the DeleteMyEmergencyContact operation; the
        /// whole contact object is posted, and the reply holds the resulting list.
        /// </summary>
        public async Task<DataResponse<EmergencyContactListDto>> DeleteMyEmergencyContact(EmergencyContact emergencyContact)
        {
            DataResponse<EmergencyContactListDto> result = null;

            string jsonData = JsonConvert.SerializeObject(emergencyContact);
            if (string.IsNullOrEmpty(jsonData))
            {
                return null;
            }

            HttpResponseMessage? response = await RestHelper.PostMessageAsync(
                this._context.GetWebApiUri(ServerApiName.MemberEmergencyContact, ServerApiOperation.DeleteMyEmergencyContact), jsonData);

            string resultStr = "";
            if (response != null && response.Content != null)
            {
                resultStr = await DecodeBody(response);
                if (!string.IsNullOrEmpty(resultStr))
                {
                    result = JsonConvert.DeserializeObject<DataResponse<EmergencyContactListDto>>(resultStr);
                }
            }

            return result;
        }
        #endregion EmergencyContact

        #region EmployeeEmploymentInformation
        /// <summary>
        /// Fetches employment information for one employee UID and wraps the deserialized model in
        /// a new DataResponse.
        /// </summary>
        public async Task<DataResponse<EmployeeEmploymentInformation>> GetEmploymentInformation(int empUID)
        {
            EmployeeEmploymentInformation result = null;

            // Make HTTP GET call
            string getUri = _context.GetWebApiUri(ServerApiName.EmployeeEmploymentInformation, ServerApiOperation.GetEmploymentInformation, $"{empUID}");
            string jsonData = await GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<EmployeeEmploymentInformation>(jsonData);
            }

            return new DataResponse<EmployeeEmploymentInformation>(result);
        }
        #endregion EmployeeEmploymentInformation

        #region EmployeeCompensationInformation
        /// <summary>
        /// Returns the server's DataResponseList envelope of compensation records directly, so the
        /// result is null when no data comes back.
        /// </summary>
        public async Task<DataResponseList<CompensationInformation>> GetCompensationInformation(int empUID)
        {
            DataResponseList<CompensationInformation> result = null;

            // Make HTTP GET call
            string getUri = _context.GetWebApiUri(ServerApiName.EmployeeCompensationInformation, ServerApiOperation.GetCompensationInformation, $"{empUID}");
            string jsonData = await GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<DataResponseList<CompensationInformation>>(jsonData);
            }

            return result;
        }
        /// <summary>
        /// Although grouped under compensation, this reads job information from the
        /// EmployeeJobInformation API and wraps it in a new DataResponse like the employment call.
        /// </summary>
        public async Task<DataResponse<JobInformation>> GetJobInformation(int empUID)
        {
            JobInformation result = null;

            // Make HTTP GET call
            string getUri = _context.GetWebApiUri(ServerApiName.EmployeeJobInformation, ServerApiOperation.GetJobInformation, $"{empUID}");
            string jsonData = await GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<JobInformation>(jsonData);
            }

            return new DataResponse<JobInformation>(result);
        }
        #endregion EmployeeCompensationInformation

        #region HR TimeOff
        /// <summary>
        /// Return HR Time off Available List for a specific date
        /// </summary>
        /// <param name="pAsOfDate">Date time the list belongs to</param>
        /// <returns></returns>
        public async Task<DataResponse<TimeOffModelHR>> GetHRTimeOffAvailableList(DateTime pAsOfDate)
        {
            // Starts from the string-argument wrapper, which stays the result unless a body is
            // decoded or an exception replaces its message.
            var result = new DataResponse<TimeOffModelHR>(String.Empty);
            TimeOffModelHR? responseContent = null;

            // The as-of date travels in a posted TimeOffPostData body, so the address built below
            // has no path argument even though the request is a POST.
            var hrTimeOffPostData = new TimeOffPostData(pAsOfDate);
            string getUri = _context.GetWebApiUri(ServerApiName.TimeOffRequestHR, ServerApiOperation.GetHRTimeOffAvailableList);

            // Serialization, posting, decoding and deserializing all sit inside one try, so any
            // thrown exception ends in the connection-fail message.
            try
            {
                string jsonData = await GetPostJsonData(JsonConvert.SerializeObject(hrTimeOffPostData));
                if (!string.IsNullOrEmpty(jsonData))
                {
                    string resultStr = "";
                    HttpResponseMessage? response = await RestHelper.PostMessageAsync(getUri, jsonData);

                    if (response != null && response.Content != null)
                    {
                        // if it is send successfully, we can convert the response to object
                        resultStr = await DecodeBody(response);
                        if (!string.IsNullOrEmpty(resultStr))
                        {
                            responseContent = JsonConvert.DeserializeObject<TimeOffModelHR>(resultStr);
                            // Only a non-empty decoded body replaces the initial wrapper; null
                            // responses or empty bodies keep it unchanged.
                            result = new DataResponse<TimeOffModelHR>(responseContent);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is reported through Tools.PostError with an empty extra text, and the
                // caller sees Tools.MessageConnectionFail on the returned wrapper.
                Tools.PostError(e, "");
                result.Message = Tools.MessageConnectionFail;
            }

            return result;
        }

        /// <summary>
        /// Reads the HR time-off list used by the request screen and wraps it in a new
        /// DataResponse, with a null value when nothing comes back.
        /// </summary>
        public async Task<DataResponse<LeaveRequestHR>> GetRequestHRTimeOff()
        {
            LeaveRequestHR result = null;
            // Make HTTP GET call
            string getUri = _context.GetWebApiUri(ServerApiName.TimeOffRequestHR,
                ServerApiOperation.GetHRTimeOffListForRequestScreen);
            string jsonData = await GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<LeaveRequestHR>(jsonData);
            }
            return new DataResponse<LeaveRequestHR>(result);
        }
        /// <summary>
        /// Posts a leave request to the HR save operation and returns the server's returned
        /// LeaveRequestHR, serialized directly without GetPostJsonData.
        /// </summary>
        public async Task<DataResponse<LeaveRequestHR>> SaveLeaveRequest(LeaveRequestHR pLeaveRequest)
        {
            LeaveRequestHR result = null;

            // An empty serialization returns the string-argument wrapper before any network call
            // is made.
            string jsonData = JsonConvert.SerializeObject(pLeaveRequest);
            if (string.IsNullOrEmpty(jsonData))
            {
                return new DataResponse<LeaveRequestHR>(string.Empty);
            }

            string resultStr = "";
            HttpResponseMessage response = await RestHelper.PostMessageAsync(_context.GetWebApiUri(
                ServerApiName.TimeOffRequestHR, ServerApiOperation.SaveHRTimeOffRequest), jsonData);
            if (response != null && response.Content != null)
            {
                // if it is send successfully, we can convert the response to object
                resultStr = await DecodeBody(response);
                if (!string.IsNullOrEmpty(resultStr))
                {
                    result = JsonConvert.DeserializeObject<LeaveRequestHR>(resultStr);
                    // The returned object is the server's version of the request, not the argument
                    // passed in.
                    return new DataResponse<LeaveRequestHR>(result);
                }
            }

            // A missing response or empty body reaches here with result still null, so the wrapper
            // holds null.
            return new DataResponse<LeaveRequestHR>(result);
        }
        /// <summary>
        /// Same flow as SaveLeaveRequest against the CalculateLeaveAmount operation; the server's
        /// reply is expected to be the request with its amount worked out.
        /// </summary>
        public async Task<DataResponse<LeaveRequestHR>> CalculateLeaveAmount(LeaveRequestHR pLeaveRequest)
        {
            LeaveRequestHR result = null;

            string jsonData = JsonConvert.SerializeObject(pLeaveRequest);
            if (string.IsNullOrEmpty(jsonData))
            {
                return new DataResponse<LeaveRequestHR>(string.Empty);
            }

            string resultStr = "";
            HttpResponseMessage response = await RestHelper.PostMessageAsync(_context.GetWebApiUri(
                ServerApiName.TimeOffRequestHR, ServerApiOperation.CalculateLeaveAmount), jsonData);
            if (response != null && response.Content != null)
            {
                // if it is send successfully, we can convert the response to object
                resultStr = await DecodeBody(response);
                if (!string.IsNullOrEmpty(resultStr))
                {
                    result = JsonConvert.DeserializeObject<LeaveRequestHR>(resultStr);
                    return new DataResponse<LeaveRequestHR>(result);
                }
            }

            return new DataResponse<LeaveRequestHR>(result);
        }
        #endregion HR TimeOff

        #region Announcement
        /// <summary>
        /// Reads the current announcement; unlike most reads here, the call is guarded by a try so
        /// network or parse errors do not reach the caller.
        /// </summary>
        public async Task<DataResponse<Announcement>> GetAnnouncement()
        {
            Announcement result = null;

            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.Announcement, ServerApiOperation.GetAnnouncement);
            try
            {
                string jsonData = await this.GetJsonData(getUri);

                if (!string.IsNullOrEmpty(jsonData))
                {
                    // Convert the returned data into actual object
                    result = JsonConvert.DeserializeObject<Announcement>(jsonData);
                }
                return new DataResponse<Announcement>(result);
            }
            catch (Exception e)
            {
                // After reporting the error, the string-argument wrapper is returned, so callers
                // can tell this case from a null announcement value.
                Tools.PostError(e, "");
                return new DataResponse<Announcement>(string.Empty);
            }
        }
        #endregion Announcement

        #region DirectDeposits
        /// <summary>
        /// Reads the direct deposit list, returning the server's DataResponseList envelope when
        /// data arrives.
        /// </summary>
        public async Task<DataResponseList<DirectDeposit>> GetDirectDeposits(int EmployeeSeq)
        {
            DataResponseList<DirectDeposit> result = null;
            // Preset so an empty reply from GetJsonData still returns a non-null list wrapper
            // instead of null.
            result = new DataResponseList<DirectDeposit>(string.Empty);

            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.DirectDeposits, ServerApiOperation.GetDirectDeposits);
            try
            {
                string jsonData = await this.GetJsonData(getUri);

                if (!string.IsNullOrEmpty(jsonData))
                {
                    // Convert the returned data into actual object
                    result = JsonConvert.DeserializeObject<DataResponseList<DirectDeposit>>(jsonData);
                }
                return result;
            }
            catch (Exception e)
            {
                // A thrown exception is reported and replaced by a fresh empty-message wrapper,
                // matching the empty-reply case.
                Tools.PostError(e, "");
                return new DataResponseList<DirectDeposit>(string.Empty);
            }
        }
        #endregion DirectDeposits

        #region SubmitRule

        #endregion SubmitRule

        #region Open Schedules
        #endregion Open Schedules

        #region Log File
        /// <summary>
        /// Upload log file
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponse<int>> UploadLogFile(string ClientId, string cDeviceID, string cDeviceVersion,
            List<LogFile> LogFileList)
        {
            // The client ID is spliced between the prefix and postfix fragments to form one
            // template string for the request body.
            string uploadLogFile = UploadLogFilePrefix + ClientId + UploadLogFilePostfix;
            // String.Format fills that template with the device ID as argument 0, the device
            // version as argument 1 and the JSON array of log files as argument 2.
            String content = String.Format(uploadLogFile, cDeviceID, cDeviceVersion,
                JsonConvert.SerializeObject(LogFileList));

            // Posted with RestHelper.RestType.BasicHttpBinding, because this endpoint takes a
            // SOAP-style body rather than plain JSON.
            HttpResponseMessage response = await RestHelper.PostMessageAsync(
                this._context.GetWebApiUri(ServerApiName.LogFile, ServerApiOperation.UploadLogFile), content,
                RestHelper.RestType.BasicHttpBinding);
            if (response != null && response.Content != null)
            {
                string resultStr = await DecodeBody(response);
                // The reply is SOAP XML, so the value is taken from between the opening and
                // closing UploadLogFileResult tags handed to Tools.CleanString before it is
                // wrapped.
                if (!string.IsNullOrEmpty(resultStr))
                {
                    // SOAP xml data -- the value is wrapped in an UploadLogFileResult element
                    return new DataResponse<int>(Tools.CleanString(resultStr, "<UploadLogFileResult xmlns=\"http://www.vendor.example/\">", "</UploadLogFileResult>"));
                }
            }

            // A null response, null content or empty body gives the string-argument wrapper.
            return new DataResponse<int>(string.Empty);
        }

        #endregion Log File

        #region Enabled Forecast User
        /// <summary>
        /// Enable forecast screen to observer user via lead array seq. If observer user can only see its observerees.
        /// </summary>
        /// <returns></returns>
        public async Task<DataResponse<bool>> GetEnabledForecastUser(int userSeq, int employeeSeq)
        {
            // The two sequence numbers are joined into the operation path; for userSeq 12 and
            // employeeSeq 34 the operation becomes GetEnabledForecastUser/12/34.
            string getEnabled = "GetEnabledForecastUser" + "/" + userSeq + "/" + employeeSeq;
            string getUri = this._context.GetWebApiUri(ServerApiName.Member, getEnabled);
            // Uses RestHelper.GetMessageAsync and ReadAsStringAsync directly instead of
            // GetJsonData and DecodeBody, so this call skips whatever those helpers add.
            HttpResponseMessage? response = await RestHelper.GetMessageAsync(getUri);
            if (response != null && response.Content != null)
            {
                // if it is send successfully, we can convert the response to string
                string resultStr = await response.Content.ReadAsStringAsync();
                // A non-empty body is read as the server's own DataResponse<bool> envelope and
                // returned as is.
                if (!string.IsNullOrEmpty(resultStr))
                {
                    // Convert the returned data into actual object
                    return JsonConvert.DeserializeObject<DataResponse<bool>>(resultStr);
                }
            }

            // A missing response or empty body reads as not enabled.
            return new DataResponse<bool>(false);
        }
        #endregion Enabled Forecast User

        #region Log Response
        /// <summary>
        /// Fetches the security questions for an employee device registration as pairs of numeric
        /// key and question text.
        /// </summary>
        public async Task<List<KeyValuePair<int, string>>> GetSecurityQuestionList(Registration pRegistration,
            string pPassword)
        {
            try
            {
                // The registration's user ID and device ID, the given password and the tool's
                // clock app and OS versions go into the posted object, with UserType fixed to the
                // Employee value.
                var obj = new FenteRio.Data.Models.Base.RegistrationModel.RegistrationPostObject
                {
                    UserType = (int)DeviceRegistrationUserType.Employee,
                    UserID = pRegistration.cRegisterUserID,
                    Password = pPassword,
                    DeviceID = pRegistration.cDeviceID,
                    ClockAppVersion = Tools.ClockAppVersion,
                    ClockOSVersion = Tools.ClockOSVersion,
                };
                string objStr = JsonConvert.SerializeObject(obj);

                var content = "";
                // The address is built from plain string names with an empty path argument and the
                // WebApiUri.Api base, and the JSON is sent with PostJsonData.
                if (!string.IsNullOrEmpty(objStr))
                {
                    //conversion #1
                    // Make HTTP POST call
                     var uri = this._context.GetWebApiUri("DeviceRegistration", 
                         "GetSecurityQuestionList", 
                         "", 
                         WebApiUri.Api);
                    content = await PostJsonData(uri, objStr);
                }

                // An empty reply gives an empty list, so callers can iterate the result without a
                // null check in this case.
                if (!string.IsNullOrEmpty(content))
                {
                    //conversion #2
                    return JsonConvert.DeserializeObject<List<KeyValuePair<int, string>>>(content);
                }

                return new List<KeyValuePair<int, string>>();
            }
            catch (Exception e)
            {
                // Any exception from building, posting or parsing is reported and also ends in an
                // empty list.
                Tools.PostError(e, "");
                return new List<KeyValuePair<int, string>>();
            }
        }
        /// <summary>
        /// Insert Post Data Into ClockLog File.
        /// </summary>
        /// <param name="pPostJsonData"></param>
        private void InsertPostDataIntoClockLogFile(string pPostJsonData, string pUri, Guid? authToken)
        {
            // Tracing of posts only runs for the HOST1 app type; every other type returns before
            // the counter moves.
            if (this._context.Registration.nAppType != (int)ClockType.HOST1)
            {
                return;
            }

            // The counter is bumped before the filter below, so filtered-out posts still use up a
            // sequence number.
            SetComCount();

            // Log communication data
            if (pPostJsonData.IndexOf("\"Password\"") < 0 && pPostJsonData.IndexOf("\"CIMAGE\"") < 0
                && pUri.IndexOf("PostOnDemand") < 0 && pUri.IndexOf("PostLogFile") < 0
                )
            {
                // Bodies holding a Password or CIMAGE property, and URIs naming PostOnDemand or
                // PostLogFile, are not written; a token shows only as *** and never as its value.
                Tools.SaveText(string.Format("PostJsonData{0}={1} AuthToken={2}       content={3}",
                    ComCount.ToString(), pUri, authToken.HasValue ? "***" : string.Empty, pPostJsonData));
            }
        }

        /// <summary>
        /// Insert Get Data Into Clock Log File.
        /// </summary>
        /// <param name="pUri"></param>
        private void InsertGetDataIntoClockLogFile(string pUri, Guid? authToken)
        {
            // As with posts, only HOST1 apps trace GET calls.
            if (this._context.Registration.nAppType != (int)ClockType.HOST1)
            {
                return;
            }

            SetComCount();

            // A call with no auth token is always traced, including ping.html.
            if (!authToken.HasValue)
            {
                Tools.SaveText("GetJsonData" + ComCount.ToString() + "=" + pUri + " AuthToken=Null");
            }

            // A call with a token is traced unless the URI contains ping.html, so ping requests
            // with a token leave no trace.
            if (pUri.IndexOf("ping.html") < 0 && authToken.HasValue)
            {
                Tools.SaveText("GetJsonData" + ComCount.ToString() + "=" + pUri + " AuthToken=***");
            }
        }

        /// <summary>
        /// Records failed or suspicious replies: a null response, a non-success status, or a JSON
        /// body that signals an error.
        /// </summary>
        public void LogResonseInfo(HttpResponseMessage response, string jsonData, string responseType)
        {
            // HOST1 apps write plain text through Tools.SaveText; every other app type sends
            // warnings to DataContext.Logger when one is set.
            if (this._context.Registration.nAppType == (int)ClockType.HOST1) //NLog
            {
                if (response == null)
                {
                    Tools.SaveText(responseType + " response=null");
                }
                else if (!response.IsSuccessStatusCode)
                {
                    Tools.SaveText(responseType + " response= " + response.ToString());
                }
                // For HOST1 the body counts as failed when it contains the exact text
                // "Success":false with no space after the colon.
                if (!string.IsNullOrEmpty(jsonData) && jsonData.Length > 0 &&
                    jsonData.IndexOf("\"Success\":false") >= 0)
                {
                    Tools.SaveText(responseType + " jsonData = " + jsonData);
                }
            }
            else //NLog
            {
                if (response == null)
                {
                    DataContext.Logger?.Warn(string.Format("ServerAccess-LogResonseInfo-{0} url= {1} response=null", responseType, response?.RequestMessage?.RequestUri?.AbsoluteUri));
                }
                else if (!response.IsSuccessStatusCode)
                {
                    DataContext.Logger?.Warn(string.Format("ServerAccess-LogResonseInfo-{0} url= {1} response={2}", responseType, response.RequestMessage?.RequestUri?.AbsoluteUri, response));
                }
                // Elsewhere a body counts as failed when it has an _errorCode property whose text
                // is not exactly 1 followed by a comma; for example "_errorCode":1, is skipped
                // while "_errorCode":5, is logged.
                if (!string.IsNullOrEmpty(jsonData) && jsonData.Length > 0 &&
                    (jsonData.IndexOf("\"_errorCode\":") >= 0 && jsonData.IndexOf("\"_errorCode\":1,") < 0))
                {
                    DataContext.Logger?.Warn(string.Format("ServerAccess-LogResonseInfo-{0} url= {1} jsonData = {2}", responseType, response?.RequestMessage?.RequestUri?.AbsoluteUri, jsonData));
                }
            }

        }

        /// <summary>
        /// Keeps ComCount cycling from 1 to 1001: at 1000 it rises to 1001, and on the next call it
        /// is reset to 0 and raised to 1.
        /// </summary>
        private void SetComCount()
        {
            if (ComCount > 1000)
            {
                ComCount = 0;
            }
            ComCount++;
        }
        #endregion Log Response

        #region SignUpInformation
        /// <summary>
        /// Reads sign-up information for a client from the HRAPPSTORE base, with the client ID as
        /// the path argument.
        /// </summary>
        public async Task<DataResponse<SignUpInfoResponse>> GetSignUpInformation(string clientID)
        {
            SignUpInfoResponse result = null;
            // Make HTTP GET call
            string getUri = this._context.GetWebApiUri(ServerApiName.SignUpInformation, ServerApiOperation.GetSignUpInformation, clientID, WebApiUri.HRAPPSTORE);
            string jsonData = await this.GetJsonData(getUri);
            if (!string.IsNullOrEmpty(jsonData))
            {
                // Convert the returned data into actual object
                result = JsonConvert.DeserializeObject<SignUpInfoResponse>(jsonData);
            }
            return new DataResponse<SignUpInfoResponse>(result);
        }

        public async Task<DataResponse<SignUpVerifyResponse>> SaveSignUpInformation(string clientID, LoginVerificationInfo pPostObj)
        {
            // The posted body is indented JSON; the client ID goes into the SaveSignUpInformation
            // path on the HRAPPSTORE base.
            string resultStr = "";
            // Provide the post data and address to the Helper
            var postContent = JsonConvert.SerializeObject(pPostObj, Newtonsoft.Json.Formatting.Indented);
            HttpResponseMessage response =
                await RestHelper.PostMessageAsync(
                    this._context.GetWebApiUri(ServerApiName.SignUpInformation, ServerApiOperation.SaveSignUpInformation, clientID, WebApiUri.HRAPPSTORE),
                    postContent);
            if (response != null && response.Content != null)
            {
                // if it is send successfully, we can convert the response to object
                resultStr = await DecodeBody(response);
                if (!string.IsNullOrEmpty(resultStr))
                {
                    var result = JsonConvert.DeserializeObject<SignUpVerifyResponse>(resultStr);
                    return new DataResponse<SignUpVerifyResponse>(result);
                }
            }

            // Only reached with resultStr still empty, either because no response came back or
            // because the decoded body was empty, so the string-argument wrapper always gets an
            // empty string here.
            return new DataResponse<SignUpVerifyResponse>(resultStr);
        }

        /// <summary>
        /// Posts the sign-up password registration to the SignUpRegisterUser API on the HRAPPSTORE
        /// base, using compact JSON.
        /// </summary>
        public async Task<DataResponse<SignUpVerifyResponse>> SaveSignUpPassword(string clientID, SignUpRegisterUserPost pPostObj)
        {
            string resultStr = "";
            // Provide the post data and address to the Helper
            HttpResponseMessage response =
                await RestHelper.PostMessageAsync(
                    this._context.GetWebApiUri(ServerApiName.SignUpRegisterUser, ServerApiOperation.SaveSignUpPassword, clientID, WebApiUri.HRAPPSTORE),
                    JsonConvert.SerializeObject(pPostObj));
            if (response != null && response.Content != null)
            {
                // if it is send successfully, we can convert the response to object
                resultStr = await DecodeBody(response);
                if (!string.IsNullOrEmpty(resultStr))
                {
                    var result = JsonConvert.DeserializeObject<SignUpVerifyResponse>(resultStr);
                    return new DataResponse<SignUpVerifyResponse>(result);
                }
            }

            // As in SaveSignUpInformation, resultStr is always empty when this fallback is
            // reached.
            return new DataResponse<SignUpVerifyResponse>(resultStr);
        }
        #endregion SignUpInformation
    }
}
