/*
 * Forwards HR requests from the app to the web API and returns every outcome as a DataResponse or
 * DataResponseList. Most methods build an endpoint with an Api helper class and pass it to the
 * shared GetAsync, GetListAsync or PostAsync helpers. The two save methods first copy a post
 * object into a web-API model, parsing date-of-birth strings on the way, and turn any exception
 * into a failed response with code 500. The timesheet methods run on the thread pool and check a
 * connectivity flag from the caller. They report being offline, or any exception, as code 503.
 * Submit-rule questions and timesheet rejection go through _serverAccess rather than the local
 * HTTP helpers.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net;
using NLog;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.DependentModel;
using FenteRio.Data.Models.PersonalInformationModel;
using FenteRio.Data.Models.JobInformationModel;
using FenteRio.Data.Models.CompensationInformationModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.FieldConfigurationModel;
using FenteRio.Data.Models.MyCompanyModel;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.AnnouncementModel;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.EmergencyContactModel;
using System.Globalization;
using FenteRio.Data.Models.EmploymentInformationModel;
using FenteRio.Data.Enumerations;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Fetches one paycheck's details through GetAsync, with the endpoint built by
        /// PaycheckApi.GetPaycheckDetailApi from the paycheck sequence number.
        /// </summary>
        public async Task<DataResponse<Paycheck>> GetYTDPaycheckDetails(int pPaycheckSeq)
        {
            return await GetAsync<Paycheck>(PaycheckApi.GetPaycheckDetailApi(pPaycheckSeq));
        }

        /// <summary>
        /// Lists the deductions for the same paycheck sequence that the detail call above takes.
        /// </summary>
        public async Task<DataResponseList<Deduction>> GetDeductions(int pPaycheckSeq)
        {
            return await GetListAsync<Deduction>(PaycheckApi.GetDeductionsApi(pPaycheckSeq));
        }

        public async Task<DataResponse<bool>> SavePersonalInformation(PersonalInformationPost pPostObj)
        {
            try
            {
                // The mapping sits inside the try, so a failure while building the model ends in
                // the catch below, as does one from PostAsync. DateOfBirth must match the format
                // exactly, with seven fractional-second digits. For example,
                // "1990-05-17T00:00:00.0000000" parses to midnight on 17 May 1990, while
                // "1990-05-17" or a null value throws. Unlike the dependent save, a missing birth
                // date therefore fails here.
                WebApiPersonalInformationModel weApiModel = new WebApiPersonalInformationModel()
                {
                    pSystemEntityId = pPostObj.SystemEntityId.HasValue ? pPostObj.SystemEntityId.Value : (int?)null,
                    pEmployeeSeq = pPostObj.EmployeeSeq.HasValue ? pPostObj.EmployeeSeq.Value : (int?)null,
                    pGenderType = pPostObj.GenderType,
                    pMaritalStatusType = pPostObj.MaritalStatusType,
                    pDateOfBirth = DateTime.ParseExact(pPostObj.DateOfBirth, "yyyy-MM-dd'T'HH:mm:ss'.'fffffff", CultureInfo.InvariantCulture),
                    pSocialSecurityNumber = pPostObj.SocialSecurityNumber,
                    pEthnicOriginType = pPostObj.EthnicOriginType,
                    pEmailAddress = pPostObj.EmailAddress,
                    pAlternateEmailAddress = pPostObj.AlternateEmailAddress,
                    pCellularPhoneNumber = pPostObj.CellularPhoneNumber,
                    pHomePhoneNumber = pPostObj.HomePhoneNumber,
                    pBusinessPhoneNumber = pPostObj.BusinessPhoneNumber,
                    pBusinessPhoneNumberExt = pPostObj.BusinessPhoneNumberExt,
                    pWebsiteUrl = pPostObj.WebsiteUrl,
                    pAddress1 = pPostObj.Address1,
                    pAddress2 = pPostObj.Address2,
                    pAddress3 = pPostObj.Address3,
                    pAddress4 = pPostObj.Address4,
                    pCity = pPostObj.City,
                    pState = pPostObj.State,
                    pPostCode = pPostObj.PostCode,
                    pCountryCode = pPostObj.CountryCode
                };
                return await PostAsync<bool>(MyPersonalInformationApi.SavePersonalInformation(), weApiModel);
            }
            catch (Exception ex)
            {
                // The exception becomes a failed response instead of propagating: code 500, data
                // false, and the exception's full ToString text as the message.
                return new DataResponse<bool>
                {
                    bResult = false,
                    oData = false,
                    nCode = (int)HttpStatusCode.InternalServerError,
                    sMessage = ex.ToString()
                };
            }

        }

        /// <summary>
        /// Looks up a single dependent by its ID token string, not by a numeric sequence.
        /// </summary>
        public async Task<DataResponse<DependentResponse>> GetDependentDetail(string pIDToken)
        {
            return await GetAsync<DependentResponse>(DependentsApi.GetDependentDetail(pIDToken));
        }

        public async Task<DataResponse<bool>> SaveDependentDetail(DependentPost pPostObj)
        {
            try
            {
                // A null DateOfBirth is allowed and sent as null. Any other value must match the
                // same seven-digit fractional format, or the parse throws and the catch below
                // answers.
                WebApiDependentModel weApiModel = new WebApiDependentModel()
                {
                    pDependentIDToken = pPostObj.IDToken,
                    pJobRelationshipType = pPostObj.JobRelationshipType,
                    pGenderType = pPostObj.GenderType,
                    pDateOfBirth = pPostObj.DateOfBirth != null ? DateTime.ParseExact(pPostObj.DateOfBirth, "yyyy-MM-dd'T'HH:mm:ss'.'fffffff", CultureInfo.InvariantCulture) : (DateTime?)null,
                    pSocialSecurityNumber = pPostObj.SocialSecurityNumber,
                    pPrimaryBeneficiaryPercentage = pPostObj.PrimaryBeneficiaryPercentage,
                    pContingentBeneficiaryPercentage = pPostObj.ContingentBeneficiaryPercentage,
                    pDisabledFlag = pPostObj.DisabledFlag,
                    pFirstName = pPostObj.FirstName,
                    pMiddleName = pPostObj.MiddleName,
                    pLastName = pPostObj.LastName,
                    pSuffix = pPostObj.Suffix
                };
                // Sends the mapped model and expects a bool back.
                return await PostAsync<bool>(DependentsApi.SaveDependentDetail(), weApiModel);
            }
            catch (Exception ex)
            {
                // Same failure shape as the personal-information save: code 500 with the full
                // exception text.
                return new DataResponse<bool>
                {
                    bResult = false,
                    oData = false,
                    nCode = (int)HttpStatusCode.InternalServerError,
                    sMessage = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Reads the field configuration for one named section of the team screens.
        /// </summary>
        public async Task<DataResponseList<Data.Models.FieldConfigurationModel.FieldConfiguration>> GetMyTeamFieldConfiguration(string section)
        {
            return await GetListAsync<Data.Models.FieldConfigurationModel.FieldConfiguration>(MyTeamApi.GetMyTeamFieldConfiguration(section));
        }

        /// <summary>
        /// Posts the emergency contact object exactly as received, with no mapping and no local
        /// try. Any exception handling is left to PostAsync.
        /// </summary>
        public async Task<DataResponse<EmergencyContactListDto>> SaveMyEmergencyContact(Data.Models.EmergencyContactModel.EmergencyContact emergencyContact)
        {
            return await PostAsync<EmergencyContactListDto>(EmergencyContactApi.SaveMyEmergencyContact(), emergencyContact);
        }

        /// <summary>
        /// The employment, compensation and job lookups below all take the employee's empUID and
        /// differ only in endpoint and result shape.
        /// </summary>
        public async Task<DataResponse<EmployeeEmploymentInformation>> GetEmploymentInformation(int empUID)
        {
            return await GetAsync<EmployeeEmploymentInformation>(MyEmploymentInformationApi.GetMyEmploymentInformation(empUID));
        }

        public async Task<DataResponseList<CompensationInformation>> GetCompensationInformation(int empUID)
        {
            // Compensation comes back as a list, whereas employment and job information are single
            // objects.
            return await GetListAsync<CompensationInformation>(CompensationInformationApi.GetMyCompensationInformation(empUID));
        }

        public async Task<DataResponse<JobInformation>> GetJobInformation(int empUID)
        {
            return await GetAsync<JobInformation>(JobInformationApi.GetJobInformation(empUID));
        }

        /// <summary>
        /// Loads the HR time-off request data through GetAsync.
        /// </summary>
        public async Task<DataResponse<LeaveRequestHR>> GetRequestHRTimeOff()
        {
            return await GetAsync<LeaveRequestHR>(LeaveRequestApi.GetRequestHR());
        }

        /// <summary>
        /// Posts the leave request and receives a LeaveRequestHR back rather than a bool.
        /// </summary>
        public async Task<DataResponse<LeaveRequestHR>> SaveLeaveRequest(LeaveRequestHR pLeaveRequest)
        {
            return await PostAsync<LeaveRequestHR>(LeaveRequestApi.SaveLeaveRequest(), pLeaveRequest);
        }

        public async Task<DataResponseList<SubmitRule>> GetSubmitRuleQuestions()
        {
            // The client web API's Punch/GetSubmitRuleQuestions, through ServerAccess.
            return await _serverAccess.GetSubmitRuleQuestions();
        }

        public async Task<DataResponseList<PostResponseObject>> RejectTimesheets(string pTimesheetSeqs, bool pConnected, string pRejectComment = "")
        {
            // The try sits inside the Task.Run lambda, so an exception, including one from the
            // awaited server call, is turned into a response instead of faulting the returned
            // task.
            return await Task.Run(async () =>
            {
                try
                {
                    // pConnected comes from the caller, and this method does not probe the network
                    // itself. When it is false, no request is made and the method answers 503 with
                    // the phone-status message for NetworkAccess.None.
                    if (pConnected)
                    {
                        TeamTimesheetModel breezeTimesheetModel = new TeamTimesheetModel();
                        breezeTimesheetModel.pTimeSeqsString = pTimesheetSeqs;
                        breezeTimesheetModel.pDeclineComment = pRejectComment;
                        // The client web API's Timesheet/RejectTimesheets, through ServerAccess.
                        return await _serverAccess.RejectTimesheets(pTimesheetSeqs, pConnected, pRejectComment);
                    }
                    else
                    {
                        return new DataResponseList<PostResponseObject>
                        {
                            bResult = false,
                            oData = null,
                            nCode = (int)HttpStatusCode.ServiceUnavailable,
                            sMessage = NovaUtilities.GetPhoneStatus(false, NetworkAccess.None)
                        };
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and reported as 503 with the message
                    // "ServiceUnavailable", not as 500 with the exception text like the save
                    // methods. Callers therefore cannot tell a crash from being offline by code
                    // alone.
                    GlobalLogger.LogDebug("ex: RejectTimesheets()", LogLevel.Error, ex);
                    return new DataResponseList<PostResponseObject>
                    {
                        bResult = false,
                        oData = null,
                        nCode = (int)HttpStatusCode.ServiceUnavailable,
                        sMessage = HttpStatusCode.ServiceUnavailable.ToString()
                    };
                }
            });
        }

        public async Task<DataResponse<int>> OpenTimesheet(int pEmployeeSeq, DateTime pStartDate, DateTime pEndDate, bool pConnected)
        {
            // Runs on the thread pool like RejectTimesheets, and exceptions are caught inside the
            // lambda.
            return await Task.Run(async () =>
            {
                try
                {
                    // On the connected path, the PostAsync result replaces this object entirely.
                    // On the offline path, only the code, message and data are filled in.
                    DataResponse<int> rValue = new DataResponse<int>();

                    // The request body carries the employee sequence and the start and end dates
                    // of the period to open.
                    MyTeamTimesheet openTimesheetObject = new MyTeamTimesheet();
                    openTimesheetObject.pEmployeeSeq = pEmployeeSeq;
                    openTimesheetObject.pStartDate = pStartDate;
                    openTimesheetObject.pEndDate = pEndDate;

                    if (pConnected)
                    {
                        rValue = await PostAsync<int>(MyTeamApi.OpenTimesheet(), openTimesheetObject);
                    }
                    else
                    {
                        // bResult is not set on this path, so callers should look for nCode 503
                        // and oData 0 to detect that no request was sent.
                        rValue.nCode = (int)HttpStatusCode.ServiceUnavailable;
                        rValue.sMessage = NovaUtilities.GetPhoneStatus(false, NetworkAccess.None);
                        rValue.oData = 0;
                    }

                    return rValue;
                }
                catch (Exception ex)
                {
                    // Same logging and 503 mapping as RejectTimesheets, with oData set to 0.
                    GlobalLogger.LogDebug("ex: OpenTimesheet()", LogLevel.Error, ex);
                    return new DataResponse<int>
                    {
                        bResult = false,
                        oData = 0,
                        nCode = (int)HttpStatusCode.ServiceUnavailable,
                        sMessage = HttpStatusCode.ServiceUnavailable.ToString()
                    };
                }
            });
        }

    }
}
