/*
 * Builds the HR (HCM) web API routes and sends them to the HCM host. Each nested static class
 * turns its arguments into a route string. HcmApiUri puts that route under the registration's HCM
 * URI. The four Get/Post helpers then call _serverAccess with the apiGatewayToken of HRAuth and
 * read the JSON into a DataResponse or DataResponseList. The internal model classes are the post
 * objects these helpers serialize.
 */
using System;
using System.Threading.Tasks;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        // Routes of the HR (HCM) web API calls of DataContext.HrInformation.cs, relative to the HCM app URI.

        private static class PaycheckApi
        {
            /// <summary>
            /// Integer sequence numbers are appended without escaping, since an int has no reserved
            /// URL characters: a paycheckSeq of 42 gives
            /// "api/Paycheck/GetPaycheckDetail?paycheckSeq=42".
            /// </summary>
            public static string GetPaycheckDetailApi(int pPaycheckSeq) { return "api/Paycheck/GetPaycheckDetail?paycheckSeq=" + pPaycheckSeq; }
            public static string GetDeductionsApi(int pPaycheckSeq) { return "api/Paycheck/GetDeductions?paycheckSeq=" + pPaycheckSeq; }
        }

        private static class MyPersonalInformationApi
        {
            public static string SavePersonalInformation() { return "api/PersonalInformation/SavePersonalInformation"; }
        }

        private static class DependentsApi
        {
            /// <summary>
            /// The token is escaped with Uri.EscapeDataString, so "a b" is sent as "a%20b". A null
            /// token becomes an empty value, giving "api/Dependents/Details?idToken=".
            /// </summary>
            public static string GetDependentDetail(string pIDToken) { return "api/Dependents/Details?idToken=" + Uri.EscapeDataString(pIDToken ?? ""); }
            public static string SaveDependentDetail() { return "api/Dependents/SaveDependentDetail"; }
        }

        private static class MyTeamApi
        {
            /// <summary>
            /// The section text is escaped the same way, and null gives an empty section value.
            /// </summary>
            public static string GetMyTeamFieldConfiguration(string pSection) { return "api/MyTeam/GetMyTeamFieldConfiguration?section=" + Uri.EscapeDataString(pSection ?? ""); }
            public static string OpenTimesheet() { return "api/MyTeam/OpenTimesheet"; }
        }

        private static class EmergencyContactApi
        {
            public static string SaveMyEmergencyContact() { return "api/EmergencyContact/SaveMyEmergencyContact"; }
        }

        private static class MyEmploymentInformationApi
        {
            public static string GetMyEmploymentInformation(int pEmpUID) { return "api/EmploymentInformation/GetMyEmploymentInformation?empUID=" + pEmpUID; }
        }

        private static class CompensationInformationApi
        {
            public static string GetMyCompensationInformation(int pEmpUID) { return "api/CompensationInformation/GetMyCompensationInformation?empUID=" + pEmpUID; }
        }

        private static class JobInformationApi
        {
            public static string GetJobInformation(int pEmpUID) { return "api/JobInformation/GetJobInformation?empUID=" + pEmpUID; }
        }

        private static class LeaveRequestApi
        {
            /// <summary>
            /// These routes carry no query string, so anything the server needs must travel in the
            /// body of the call.
            /// </summary>
            public static string GetRequestHR() { return "api/LeaveRequest/GetRequestHR"; }
            public static string SaveLeaveRequest() { return "api/LeaveRequest/SaveLeaveRequest"; }
            public static string CalculateLeaveAmount() { return "api/LeaveRequest/CalculateLeaveAmount"; }
        }

        private static class TeamTimesheetApi
        {
            public static string GetSubmitRuleQuestions() { return "api/TeamTimesheet/GetSubmitRuleQuestions"; }
            public static string ApproveTimesheets() { return "api/TeamTimesheet/ApproveTimesheets"; }
            public static string RejectTimesheets() { return "api/TeamTimesheet/RejectTimesheets"; }
            public static string AdjustCompTime() { return "api/TeamTimesheet/AdjustCompTime"; }
        }

        /// <summary>
        /// The HCM app URI the routes are under.
        /// </summary>
        private string HcmApiUri(string pRoute)
        {
            return Registration.cHCMAppWebApiUri + "/" + pRoute;
        }

        private async Task<DataResponse<T>> GetAsync<T>(string pRoute)
        {
            // When HRAuth or its token is null, an empty token is passed instead of failing. An
            // empty reply yields a new DataResponse rather than null, so callers can always read
            // its fields.
            string data = await _serverAccess.GetHCMJsonData(HcmApiUri(pRoute), HRAuth?.apiGatewayToken ?? "");
            return string.IsNullOrEmpty(data) ? new DataResponse<T>() : JsonConvert.DeserializeObject<DataResponse<T>>(data);
        }

        private async Task<DataResponseList<T>> GetListAsync<T>(string pRoute)
        {
            string data = await _serverAccess.GetHCMJsonData(HcmApiUri(pRoute), HRAuth?.apiGatewayToken ?? "");
            // Same as GetAsync, but the reply is read as a list response, and an empty reply gives
            // an empty DataResponseList.
            return string.IsNullOrEmpty(data) ? new DataResponseList<T>() : JsonConvert.DeserializeObject<DataResponseList<T>>(data);
        }

        private async Task<DataResponse<T>> PostAsync<T>(string pRoute, object pPostObject)
        {
            // Json.NET serializes the post object as it stands, so a null object is sent as the
            // JSON text "null".
            string data = await _serverAccess.PostHCMJsonData(HcmApiUri(pRoute), JsonConvert.SerializeObject(pPostObject), HRAuth?.apiGatewayToken ?? "");
            return string.IsNullOrEmpty(data) ? new DataResponse<T>() : JsonConvert.DeserializeObject<DataResponse<T>>(data);
        }

        private async Task<DataResponseList<T>> PostListAsync<T>(string pRoute, object pPostObject)
        {
            string data = await _serverAccess.PostHCMJsonData(HcmApiUri(pRoute), JsonConvert.SerializeObject(pPostObject), HRAuth?.apiGatewayToken ?? "");
            return string.IsNullOrEmpty(data) ? new DataResponseList<T>() : JsonConvert.DeserializeObject<DataResponseList<T>>(data);
        }

        /// <summary>
        /// Text of the phone's network state for a failed call.
        /// </summary>
        private static class NovaUtilities
        {
            public static string GetPhoneStatus(bool pConnected, NetworkAccess pAccess)
            {
                // Builds the status text from the flag: true gives "Connected", while false with
                // NetworkAccess.None gives "No network access (None)".
                return pConnected ? "Connected" : "No network access (" + pAccess + ")";
            }
        }

        private static class GlobalLogger
        {
            public static void LogDebug(string pMessage, NLog.LogLevel pLevel, Exception pException)
            {
                // pLevel is not used, so every message goes to the shared Logger at Error level,
                // and nothing is written while Logger is null.
                Logger?.Error(pException, pMessage);
            }
        }
    }

    /// <summary>
    /// The approval or rejection of team timesheets posted to the HCM API.
    /// </summary>
    internal class TeamTimesheetModel
    {
        /// <summary>
        /// With no JSON attributes, Json.NET writes these property names, "p" prefix included, as
        /// the field names of the posted JSON.
        /// </summary>
        public string pTimeSeqsString { get; set; }
        public string pApprovalComment { get; set; }
        public string pDeclineComment { get; set; }
        public string pTimesheetMultiSeqsString { get; set; }
        public int pTimesheetSeq { get; set; }
        public string pSubmissionComment { get; set; }
    }

    /// <summary>
    /// The timesheet of a team member to open.
    /// </summary>
    internal class MyTeamTimesheet
    {
        /// <summary>
        /// Json.NET writes these dates in ISO 8601 form by default.
        /// </summary>
        public int pEmployeeSeq { get; set; }
        public DateTime pStartDate { get; set; }
        public DateTime pEndDate { get; set; }
    }

    /// <summary>
    /// The personal information posted to the HCM API; the values as the post object carries them.
    /// </summary>
    internal class WebApiPersonalInformationModel
    {
        /// <summary>
        /// A null id is written as JSON null under default serializer settings.
        /// </summary>
        public int? pSystemEntityId { get; set; }
        public int? pEmployeeSeq { get; set; }
        /// <summary>
        /// Object-typed values are serialized by their runtime type, so a string goes out as a JSON
        /// string and a number as a JSON number.
        /// </summary>
        public object pGenderType { get; set; }
        public object pMaritalStatusType { get; set; }
        /// <summary>
        /// Being non-nullable, this date is always sent; left unset it goes out as
        /// 0001-01-01T00:00:00.
        /// </summary>
        public DateTime pDateOfBirth { get; set; }
        public object pSocialSecurityNumber { get; set; }
        public object pEthnicOriginType { get; set; }
        public object pEmailAddress { get; set; }
        public object pAlternateEmailAddress { get; set; }
        public object pCellularPhoneNumber { get; set; }
        public object pHomePhoneNumber { get; set; }
        public object pBusinessPhoneNumber { get; set; }
        public object pBusinessPhoneNumberExt { get; set; }
        public object pWebsiteUrl { get; set; }
        public object pAddress1 { get; set; }
        public object pAddress2 { get; set; }
        public object pAddress3 { get; set; }
        public object pAddress4 { get; set; }
        public object pCity { get; set; }
        public object pState { get; set; }
        public object pPostCode { get; set; }
        public object pCountryCode { get; set; }
    }

    /// <summary>
    /// A dependent posted to the HCM API; the values as the post object carries them.
    /// </summary>
    internal class WebApiDependentModel
    {
        public object pDependentIDToken { get; set; }
        public object pJobRelationshipType { get; set; }
        public object pGenderType { get; set; }
        /// <summary>
        /// Nullable here, unlike the personal information model, so an unknown birth date can be
        /// posted as null.
        /// </summary>
        public DateTime? pDateOfBirth { get; set; }
        public object pSocialSecurityNumber { get; set; }
        public object pPrimaryBeneficiaryPercentage { get; set; }
        public object pContingentBeneficiaryPercentage { get; set; }
        public object pDisabledFlag { get; set; }
        public object pFirstName { get; set; }
        public object pMiddleName { get; set; }
        public object pLastName { get; set; }
        public object pSuffix { get; set; }
    }
}
