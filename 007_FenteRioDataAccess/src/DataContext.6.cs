using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net;
using NLog;
using FenteRio.Data.Models.RESTModels;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.Common;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.DependentModel;
using FenteRio.Data.Models.PersonalInformationModel;
using FenteRio.Data.Models.JobInformationModel;
using FenteRio.Data.Models.CompensationInformationModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.FieldConfigurationModel;
using FenteRio.Data.Models.MyCompanyModel;
using FenteRio.Data.Interfaces;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.AnnouncementModel;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.EmergencyContactModel;
using FenteRio.Data.Models.Mobile;
using FenteRio.Data.Models.Services;
using System.Globalization;
using FenteRio.Data.Interfaces.DataAccess;
using FenteRio.Data.Models.EmploymentInformationModel;
using PrivateSQLite.PreCode;
using FenteRio.Data.Enumerations;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        /// <summary>
        /// Each paycheck call passes the sequence straight to its route builder; what a missing
        /// sequence returns depends on the server.
        /// </summary>
        public async Task<DataResponse<Paycheck>> GetYTDPaycheckDetails(int pPaycheckSeq)
        {
            DataResponse<Paycheck> returnObject = await GetAsync<Paycheck>(PaycheckApi.GetPaycheckDetailApi(pPaycheckSeq));
            return returnObject;
        }

        public async Task<DataResponse<AvailableBalance>> GetAvailableBalances(int pPaycheckSeq)
        {
            DataResponse<AvailableBalance> returnObject = await GetAsync<AvailableBalance>(PaycheckApi.GetAvailBalancesApi(pPaycheckSeq));
            return returnObject;
        }

        public async Task<DataResponseList<NetPayAccount>> GetNetPayAccounts(int pPaycheckSeq)
        {
            DataResponseList<NetPayAccount> returnObject = await GetListAsync<NetPayAccount>(PaycheckApi.GetNetPayAccountsApi(pPaycheckSeq));
            return returnObject;
        }

        public async Task<DataResponseList<Earnings>> GetEarnings(int pPaycheckSeq)
        {
            DataResponseList<Earnings> returnObject = await GetListAsync<Earnings>(PaycheckApi.GetEarnsApi(pPaycheckSeq));
            return returnObject;
        }

        public async Task<DataResponseList<NonEarningsPay>> GetNonEarningsPay(int pPaycheckSeq)
        {
            DataResponseList<NonEarningsPay> returnObject = await GetListAsync<NonEarningsPay>(PaycheckApi.GetNonErrPayApi(pPaycheckSeq));
            return returnObject;
        }

        public async Task<DataResponseList<Deduction>> GetDeductions(int pPaycheckSeq)
        {
            DataResponseList<Deduction> returnObject = await GetListAsync<Deduction>(PaycheckApi.GetDeductionsApi(pPaycheckSeq));
            return returnObject;
        }

        public async Task<DataResponse<MyCompanyConfig>> GetMyCompanyConfig()
        {
            DataResponse<MyCompanyConfig> returnObject = await GetAsync<MyCompanyConfig>(MyCompanyApi.GetMyCompanyConfigApi());
            return returnObject;
        }

        public async Task<DataResponse<PersonalInformationResponse>> GetPersonalInformation()
        {
            return await GetAsync<PersonalInformationResponse>(MyPersonalInformationApi.GetMyPersonalInformation());
        }

        public async Task<DataResponse<PersonalInformationResponse>> GetPersonalInformationByEmpUID(int empUID)
        {
            return await GetAsync<PersonalInformationResponse>(MyPersonalInformationApi.GetPersonalInformationByEmpUID(empUID));
        }

        /// <summary>
        /// The post model mirrors PostObj field for field, with a p prefix; nullable ids stay null
        /// when they have no value.
        /// </summary>
        public async Task<DataResponse<bool>> SavePersonalInformation(PersonalInformationPost pPostObj)
        {
            try
            {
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
                // Every failure while building or posting the model, including a date parse
                // failure, comes back as a failed response with code 500 and the full exception
                // text in sMessage, so callers never see an exception from this method.
                return new DataResponse<bool>
                {
                    bResult = false,
                    oData = false,
                    nCode = 500,
                    sMessage = ex.ToString()
                };
            }

        }

        /// <summary>
        /// Plain pass-throughs such as this one return the helper's response unchanged and add no
        /// handling of their own.
        /// </summary>
        public async Task<DataResponse<DependentResponseList>> GetDependentList()
        {
            return await GetAsync<DependentResponseList>(DependentsApi.GetDependentList());
        }

        public async Task<DataResponse<DependentResponse>> GetDependentDetail(string pIDToken)
        {
            return await GetAsync<DependentResponse>(DependentsApi.GetDependentDetail(pIDToken));
        }

        public async Task<DataResponse<bool>> SaveDependentDetail(DependentPost pPostObj)
        {
            try
            {
                WebApiDependentModel weApiModel = new WebApiDependentModel()
                {
                    pDependentIDToken = pPostObj.IDToken,
                    pJobRelationshipType = pPostObj.JobRelationshipType,
                    pGenderType = pPostObj.GenderType,
                    pDateOfBirth = pPostObj.DateOfBirth.HasValue ? DateTime.ParseExact(pPostObj.DateOfBirth.Value, "yyyy-MM-dd'T'HH:mm:ss'.'fffffff", CultureInfo.InvariantCulture) : (DateTime?)null,
                    pSocialSecurityNumber = pPostObj.SocialSecurityNumber,
                    pPrimaryBeneficiaryPercentage = pPostObj.PrimaryBeneficiaryPercentage,
                    pContingentBeneficiaryPercentage = pPostObj.ContingentBeneficiaryPercentage,
                    pDisabledFlag = pPostObj.DisabledFlag,
                    pFirstName = pPostObj.FirstName,
                    pMiddleName = pPostObj.MiddleName,
                    pLastName = pPostObj.LastName,
                    pSuffix = pPostObj.Suffix
                };
                return await PostAsync<bool>(DependentsApi.SaveDependentDetail(), weApiModel);
            }
            catch (Exception ex)
            {
                // As with the personal information save, any exception becomes a failed response
                // with code 500 and the exception text as the message.
                return new DataResponse<bool>
                {
                    bResult = false,
                    oData = false,
                    nCode = 500,
                    sMessage = ex.ToString()
                };
            }
        }

        /// <summary>
        /// Deletion goes through an HTTP DELETE keyed by the dependent's id token.
        /// </summary>
        public async Task<DataResponse<bool>> DeleteDependent(string pIDToken)
        {
            return await DeleteAsync<bool>(DependentsApi.DeleteDependent(pIDToken));
        }

        public async Task<DataResponse<EmergencyContactListDto>> GetEmergencyContactList()
        {
            return await GetAsync<EmergencyContactListDto>(EmergencyContactApi.GetEmergencyContactList());
        }

        /// <summary>
        /// The fully qualified type names are needed because two imported namespaces each define
        /// EmergencyContact and FieldConfiguration.
        /// </summary>
        public async Task<DataResponseList<Data.Models.EmergencyContactModel.EmergencyContact>> GetEmergencyContactListByEmpUID(int empUID)
        {
            return await GetListAsync<Data.Models.EmergencyContactModel.EmergencyContact>(EmergencyContactApi.GetEmergencyContactListByEmpUID(empUID));
        }

        /// <summary>
        /// The section string is passed to the route builder without checking.
        /// </summary>
        public async Task<DataResponseList<Data.Models.FieldConfigurationModel.FieldConfiguration>> GetMyTeamFieldConfiguration(string section)
        {
            return await GetListAsync<Data.Models.FieldConfigurationModel.FieldConfiguration>(MyTeamApi.GetMyTeamFieldConfiguration(section));
        }

        public async Task<DataResponseList<Data.Models.EmergencyContactModel.FieldConfiguration>> GetEmergencyContactFieldConfiguration()
        {
            return await GetListAsync<Data.Models.EmergencyContactModel.FieldConfiguration>(EmergencyContactApi.GetEmergencyContactFieldConfiguration());
        }

        /// <summary>
        /// Save and delete both return an EmergencyContactListDto, so the caller receives the list
        /// shape after the change.
        /// </summary>
        public async Task<DataResponse<EmergencyContactListDto>> SaveMyEmergencyContact(Data.Models.EmergencyContactModel.EmergencyContact emergencyContact)
        {
            return await PostAsync<EmergencyContactListDto>(EmergencyContactApi.SaveMyEmergencyContact(), emergencyContact);
        }

        /// <summary>
        /// Removing an emergency contact posts the whole contact to the delete route instead of
        /// sending an HTTP DELETE, and returns the updated list type.
        /// </summary>
        public async Task<DataResponse<EmergencyContactListDto>> DeleteMyEmergencyContact(Data.Models.EmergencyContactModel.EmergencyContact emergencyContact)
        {
            return await PostAsync<EmergencyContactListDto>(EmergencyContactApi.DeleteMyEmergencyContact(), emergencyContact);
        }

        public async Task<DataResponse<EmployeeEmploymentInformation>> GetEmploymentInformation(int empUID)
        {
            return await GetAsync<EmployeeEmploymentInformation>(MyEmploymentInformationApi.GetMyEmploymentInformation(empUID));
        }

        public async Task<DataResponseList<CompensationInformation>> GetCompensationInformation(int empUID)
        {
            return await GetListAsync<CompensationInformation>(CompensationInformationApi.GetMyCompensationInformation(empUID));
        }

        public async Task<DataResponse<JobInformation>> GetJobInformation(int empUID)
        {
            return await GetAsync<JobInformation>(JobInformationApi.GetJobInformation(empUID));
        }

        /// <summary>
        /// The as-of date is handed to the route builder; how it is formatted into the request is
        /// decided there.
        /// </summary>
        public async Task<DataResponse<TimeOffModelHR>> GetHRTimeOffAvailableList(DateTime pAsOfDate)
        {
            return await GetAsync<TimeOffModelHR>(LeaveRequestApi.GetLeaveRequestCBPByDate(pAsOfDate));
        }

        /// <summary>
        /// Cancellation is an HTTP DELETE keyed by the leave token.
        /// </summary>
        public async Task<DataResponse<bool>> CancelLeaveRequest(string pLeaveToken)
        {
            return await DeleteAsync<bool>(LeaveRequestApi.CancelLeaveRequest(pLeaveToken));
        }

        public async Task<DataResponse<LeaveRequestHR>> GetRequestHRTimeOff()
        {
            return await GetAsync<LeaveRequestHR>(LeaveRequestApi.GetRequestHR());
        }

        public async Task<DataResponse<LeaveRequestHR>> SaveLeaveRequest(LeaveRequestHR pLeaveRequest)
        {
            return await PostAsync<LeaveRequestHR>(LeaveRequestApi.SaveLeaveRequest(), pLeaveRequest);
        }

        /// <summary>
        /// Calculation posts the whole request and receives a LeaveRequestHR back, presumably
        /// carrying the computed amount; this method itself saves nothing.
        /// </summary>
        public async Task<DataResponse<LeaveRequestHR>> CalculateLeaveAmount(LeaveRequestHR pLeaveRequest)
        {
            return await PostAsync<LeaveRequestHR>(LeaveRequestApi.CalculateLeaveAmount(), pLeaveRequest);
        }

        public async Task<DataResponse<Announcement>> GetAnnouncement()
        {
            return await GetAsync<Announcement>(AnnouncementApi.Get());
        }

        public async Task<DataResponseList<DirectDeposit>> GetDirectDeposits(int pEmployeeSeq)
        {
            return await GetListAsync<DirectDeposit>(DirectDepositApi.GetDirectDepositListAPIEmployeeSeq(pEmployeeSeq));
        }

        public async Task<DataResponseList<SubmitRule>> GetSubmitRuleQuestions()
        {
            return await GetListAsync<SubmitRule>(TeamTimesheetApi.GetSubmitRuleQuestions());
        }

        public async Task<DataResponseList<PostResponseObject>> ApproveTimesheets(string pTimesheetSeqs, bool pConnected, string pApproveComment = "")
        {
            // The work runs on a thread-pool task; the try/catch inside the lambda ensures the
            // caller always receives a response object rather than an exception.
            return await Task.Run(async () => 
            {
                try
                {
                    // pConnected is supplied by the caller; this method does not check the network
                    // itself, and when it is false no request is made.
                    if (pConnected)
                    {
                        TeamTimesheetModel breezeTimesheetModel = new TeamTimesheetModel();
                        // The timesheet sequences travel as a single string; this method does not
                        // split or validate them.
                        breezeTimesheetModel.pTimeSeqsString = pTimesheetSeqs;
                        breezeTimesheetModel.pApprovalComment = pApproveComment;
                        return await PostListAsync<PostResponseObject>(TeamTimesheetApi.ApproveTimesheets(), breezeTimesheetModel);
                    }
                    else
                    {
                        // The offline response uses code 503 with the phone-status text for no
                        // network access, so the UI can tell it apart from a server failure, which
                        // gets the status name as its message.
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
                    // Exceptions are logged at error level and reported as 503 with data set to
                    // null, so callers must check bResult before reading oData.
                    GlobalLogger.LogDebug("ex: ApproveTimesheets()", LogLevel.Error, ex);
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

        public async Task<DataResponseList<PostResponseObject>> RejectTimesheets(string pTimesheetSeqs, bool pConnected, string pRejectComment = "")
        {
            // Same flow as approval, except that the comment goes into the decline field and the
            // request posts to the reject endpoint.
            return await Task.Run(async () =>
            {
                try
                {
                    if (pConnected)
                    {
                        TeamTimesheetModel breezeTimesheetModel = new TeamTimesheetModel();
                        breezeTimesheetModel.pTimeSeqsString = pTimesheetSeqs;
                        // The reject comment is stored as pDeclineComment; the approval comment
                        // field is left unset.
                        breezeTimesheetModel.pDeclineComment = pRejectComment;
                        return await PostListAsync<PostResponseObject>(TeamTimesheetApi.RejectTimesheets(), breezeTimesheetModel);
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

        public async Task<DataResponseList<PostResponseObject>> DailyApproveSubmitTimesheets(string pTimesheetSeqs, string pTimeSeqs, bool pConnected, string pApproveComment = "", string pMultiTimesheetSeqs = "")
        {
            // This runs the same connected/offline/exception flow as ApproveTimesheets, including
            // its log label.
            return await Task.Run(async () =>
            {
                try
                {
                    if (pConnected)
                    {
                        TeamTimesheetModel breezeTimesheetModel = new TeamTimesheetModel();
                        // The request carries pTimeSeqs and the multi-timesheet string, not
                        // pTimesheetSeqs, and it posts to the same approve endpoint as
                        // ApproveTimesheets.
                        breezeTimesheetModel.pTimeSeqsString = pTimeSeqs;
                        breezeTimesheetModel.pApprovalComment = pApproveComment;
                        // The multi-timesheet string defaults to empty, so a caller that omits it
                        // sends an empty value rather than leaving the field out.
                        breezeTimesheetModel.pTimesheetMultiSeqsString = pMultiTimesheetSeqs;
                        return await PostListAsync<PostResponseObject>(TeamTimesheetApi.ApproveTimesheets(), breezeTimesheetModel);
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
                    GlobalLogger.LogDebug("ex: ApproveTimesheets()", LogLevel.Error, ex);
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

        public async Task<DataResponse<int>> SubmitTimesheet(string pTimesheetSeq, bool pConnected, string pSubmitComment = "")
        {
            // The flow matches the other timesheet posts: the model is built, the post is made
            // only when connected, and any exception is mapped to 503.
            return await Task.Run(async () =>
            {
                try
                {
                    // rValue starts as a default response; on the offline path only nCode,
                    // sMessage and oData are set, so bResult keeps its default value.
                    DataResponse<int> rValue = new DataResponse<int>();

                    TeamTimesheetModel breezeTimesheetModel = new TeamTimesheetModel();
                    // ToInteger(0) turns the sequence string into an int and falls back to 0, so a
                    // non-numeric or empty value posts timesheet sequence 0 instead of failing
                    // here.
                    breezeTimesheetModel.pTimesheetSeq = pTimesheetSeq.ToInteger(0);
                    breezeTimesheetModel.pSubmissionComment = pSubmitComment;

                    if (pConnected)
                    {
                        // The submit request posts to the save-timesheet endpoint, carrying the
                        // submission comment, and returns the server's int result.
                        rValue = await PostAsync<int>(TeamTimesheetApi.SaveTimesheet(), breezeTimesheetModel);
                    }
                    else
                    {
                        rValue.nCode = (int)HttpStatusCode.ServiceUnavailable;
                        rValue.sMessage = NovaUtilities.GetPhoneStatus(false, NetworkAccess.None);
                        rValue.oData = 0;
                    }

                    return rValue;
                }
                catch (Exception ex)
                {
                    GlobalLogger.LogDebug("ex: SubmitTimesheet()", LogLevel.Error, ex);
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

        public async Task<DataResponse<int>> SendTimesheetSubmitEmail(int pEmployeeSeq, int pTimesheetSeq, bool pIsAccepted, string pDeclineComment = "")
        {
            // No connectivity flag is taken here; the post is always attempted, and exceptions
            // become a 503 response with zero data.
            return await Task.Run(async () =>
            {
                try
                {
                    TeamSubmitTimesheetModel emailPostModel = new TeamSubmitTimesheetModel();
                    emailPostModel.pEmployeeSeq = pEmployeeSeq;
                    emailPostModel.pTimesheetSeq = pTimesheetSeq;
                    emailPostModel.pIsAccepted = pIsAccepted;
                    emailPostModel.pDeclineComment = pDeclineComment;

                    return await PostAsync<int>(TeamTimesheetApi.SendTimesheetSubmitEmail(), emailPostModel);
                }
                catch (Exception ex) 
                {
                    GlobalLogger.LogDebug("ex: SendTimesheetSubmitEmail()", LogLevel.Error, ex);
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

        public async Task<DataResponse<int>> SaveTimesheetDetail(TimesheetDetail pTimesheetDetailObject, bool pConnected)
        {
            // The detail object is posted exactly as given; no fields are copied or changed before
            // sending.
            return await Task.Run(async () =>
            {
                try
                {
                    // Offline callers get this default response with code 503 and a phone-status
                    // message; bResult is never set on that path, so it keeps the type's default.
                    DataResponse<int> rValue = new DataResponse<int>();

                    if (pConnected)
                    {
                        rValue = await PostAsync<int>(TeamTimesheetApi.SaveTimesheetDetail(), pTimesheetDetailObject);
                    }
                    else
                    {
                        rValue.nCode = (int)HttpStatusCode.ServiceUnavailable;
                        rValue.sMessage = NovaUtilities.GetPhoneStatus(false, NetworkAccess.None);
                        rValue.oData = 0;
                    }

                    return rValue;
                }
                catch (Exception ex)
                {
                    GlobalLogger.LogDebug("ex: SaveTimesheetDetail()", LogLevel.Error, ex);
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

        public async Task<DataResponse<int>> DeleteTimesheetDetail(string pTimeSeqs, bool pConnected)
        {
            // The time sequences are sent as one string, the same as for approve and reject.
            return await Task.Run(async () =>
            {
                try
                {
                    // As in the other offline branches, only the code, message and zero data are
                    // set here; bResult is left at its default.
                    DataResponse<int> rValue = new DataResponse<int>();

                    TeamTimesheetModel breezeTimesheetModel = new TeamTimesheetModel();
                    breezeTimesheetModel.pTimeSeqsString = pTimeSeqs;

                    if (pConnected)
                    {
                        rValue = await PostAsync<int>(TeamTimesheetApi.DeleteTimesheetDetail(), breezeTimesheetModel);
                    }
                    else
                    {
                        rValue.nCode = (int)HttpStatusCode.ServiceUnavailable;
                        rValue.sMessage = NovaUtilities.GetPhoneStatus(false, NetworkAccess.None);
                        rValue.oData = 0;
                    }

                    return rValue;
                }
                catch (Exception ex)
                {
                    GlobalLogger.LogDebug("ex: DeleteTimesheetDetail()", LogLevel.Error, ex);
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

        public async Task<DataResponse<int>> OpenTimesheet(int pEmployeeSeq, DateTime pStartDate, DateTime pEndDate, bool pConnected)
        {
            // The start and end dates are posted as given; this method does not check their order
            // or range.
            return await Task.Run(async () =>
            {
                try
                {
                    // The request object is built before the connectivity check, but it is only
                    // posted when pConnected is true.
                    DataResponse<int> rValue = new DataResponse<int>();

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
                        rValue.nCode = (int)HttpStatusCode.ServiceUnavailable;
                        rValue.sMessage = NovaUtilities.GetPhoneStatus(false, NetworkAccess.None);
                        rValue.oData = 0;
                    }

                    return rValue;
                }
                catch (Exception ex)
                {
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

        /// <summary>
        /// Dates and the adjustment type are serialized by the JSON post; the enum's serialized
        /// form follows the serializer settings used by PostAsync.
        /// </summary>
        public async Task<DataResponse<int>> AdjustCompTime(CompTimeDto compTimeDto, int employeeSeq, int timeSeq, CompAdjustmentType compAdjustmentType, DateTime startDate, DateTime endDate)
        {
            return await Task.Run(async () =>
            {
                try
                {
                    DataResponse<int> rValue = new DataResponse<int>();
                    // This anonymous object's property names become the JSON field names the
                    // endpoint receives, so renaming one changes the request body.
                    var postParam = new
                    {
                        pCompTimeDTO = compTimeDto,
                        pAdjustmentType = compAdjustmentType,
                        pTimeSeq = timeSeq,
                        pEmployeeSeq = employeeSeq,
                        pStartDate = startDate,
                        pEndDate = endDate
                    };

                    // No pConnected check is made here, unlike the other timesheet calls, so the
                    // post is always attempted and any exception falls into the catch.
                    rValue = await PostAsync<int>(TeamTimesheetApi.AdjustCompTime(), postParam);

                    return rValue;
                }
                catch (Exception ex)
                {
                    // Failures are logged and returned as a failed response with code 503 and zero
                    // data.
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
