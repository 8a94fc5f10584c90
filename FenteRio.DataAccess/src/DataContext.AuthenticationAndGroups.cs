using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Plugin.Geolocator;
using FenteRio.Data.Models;
using FenteRio.Data.Enumerations;
using System.Net.Http.Headers;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.Base.ConfigModel;
using FenteRio.Data.Models.Base.ProvisionModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.ProvisionModel;
using System.Net.NetworkInformation;
using Microsoft.AppCenter.Crashes;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.ScheduleModel;

using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using Newtonsoft.Json.Converters;
using FenteRio.Data.Models.SubmitRuleModel;
using ProvisionModel = FenteRio.Data.Models.ProvisionModel;
using Configuration = FenteRio.Data.Models.Base.ProfileModel.Configuration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        public async Task<DataResponse<ExpenseSheet>> SaveExpenseDetail(ExpenseSheet pExpenseSheetObject, ExpenseDetail pExpenseDetailObject, bool pConnected)
        {
            DataResponse<ExpenseSheet> DataResponseObject = new DataResponse<ExpenseSheet>();
            try
            {
                if (true)
                {
                    Dictionary<string, string> ExpenseSheetParams = new Dictionary<string, string>()
                    {
                        {"pExpenseSheet", JsonConvert.SerializeObject(pExpenseSheetObject)},
                        {"pExpenseDetail", JsonConvert.SerializeObject(pExpenseDetailObject)}
                    };

                    DataResponseObject = await GetPostCoreMethodAsync<ExpenseSheet>(WebServiceType.SaveExpenseDetail, ParentServices.ExpenseService, "", Auth.JWTToken.access_token, "YOUR_API_KEY", ExpenseSheetParams);
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogError(ex, "DataContext.SaveExpenseDetail");
                new Data.ViewModels.AlertViewModel().ProcessError(ex, "");
            }
            return DataResponseObject;
        }

        public async Task<DataResponse<int>> RejectExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq, bool pConnected)
        {
            DataResponse<int> DataResponseObject = new DataResponse<int>();
            try
            {
                if (true)
                {
                    var parameters = new Dictionary<string, string>()
                    {
                        {"pExpenseSheetSeq", pExpenseSheetSeq.ToString()}
                    };
                    DataResponseObject = await GetPostCoreMethodAsync<int>(WebServiceType.RejectExpenseSheet, ParentServices.ExpenseService, "", Auth.JWTToken.access_token, "YOUR_API_KEY", parameters);
                    
                }

            }
            catch (Exception ex)
            {
                ErrorLogging.LogError(ex, "DataContext.RejectExpenseSheet");
                new Data.ViewModels.AlertViewModel().ProcessError(ex, "");
            }
            return DataResponseObject;
        }

        public async Task<DataResponse<EmployeeProfile>> SaveEmployeeProfile(EmployeeProfile pEmployeeProfile, bool pConnected)
        {
            DataResponse<EmployeeProfile> DataResponseObject = new DataResponse<EmployeeProfile>();
            try
            {
                if (true)
                {
                    // The client web API's Employees/SaveEmployeeProfile, through ServerAccess.
                    DataResponseObject = await _serverAccess.SaveEmployeeProfile(pEmployeeProfile, pConnected);
                }

            }
            catch (Exception ex)
            {
                ErrorLogging.LogError(ex, "DataContext.SaveEmployeeProfile");
                new Data.ViewModels.AlertViewModel().ProcessError(ex, "");
            }
            return DataResponseObject;
        }


        public async Task<DataResponse<int>> PostSubmitRuleAnswers(List<SubmitRule> pAnswerList)
        {
            DataResponse<int> DataResponseObject = new DataResponse<int>();
            try
            {
                if (true)
                {
                    // The client web API's Answer/PostAnswers, through ServerAccess.
                    DataResponseObject = await _serverAccess.PostAnswers(pAnswerList);
                }

            }
            catch (Exception ex)
            {
                ErrorLogging.LogError(ex, "DataContext.PostSubmitRuleAnswers");
                new Data.ViewModels.AlertViewModel().ProcessError(ex, "");
            }
            return DataResponseObject;
        }

        async Task UpdateProfile(bool? isUser, string localPin, string pPassword)
        {
            try
            {
                if (isUser == true)
                {
                    if (Settings.nLoginMethod == (int)LoginSecurity.PIN)
                    {
                        Auth.MobileProfile.User.cLocalPassPin = localPin;
                    }
                    else
                    {
                        Auth.MobileProfile.User.cLocalPassPin = pPassword;
                    }

                    if (Settings.nLoginMethod == (int)LoginSecurity.Password && !Settings.lUseTouchID)
                    {
                        Auth.MobileProfile.User.cPassword = "";
                    }
                    else
                    {
                        Auth.MobileProfile.User.cPassword = pPassword;
                    }
                }
                else
                {
                    if (Settings.nLoginMethod == (int)LoginSecurity.PIN)
                    {
                        Auth.MobileProfile.Employee.cLocalPassPin = localPin;
                    }
                    else
                    {
                        Auth.MobileProfile.Employee.cLocalPassPin = pPassword;
                    }

                    if (Settings.nLoginMethod == (int)LoginSecurity.Password && !Settings.lUseTouchID)
                    {
                        Auth.MobileProfile.Employee.cPassword = "";
                    }
                    else
                    {
                        Auth.MobileProfile.Employee.cPassword = pPassword;
                    }
                }


                Profile = Auth.MobileProfile;
                await _localAccess.UpdateProfileInLocal();
            }
            catch (Exception)
            {
            }
        }

        public async Task<DataResponse<MobileAuthentication>> GetMobileAuthentication<T>(string pUsername, string pPassword, bool pConnected, string pNotificationToken = "", string pPin = "", string UpdateVersionStr = "",
            string pDefaultLanguage = "", AppType pSource = AppType.EmployeePortal, DeviceOSType pDeviceOSType = DeviceOSType.None, bool pFromReg = false)
        {
            DataResponse<MobileAuthentication> foreignkeycheckError = new DataResponse<MobileAuthentication>();
            Password = pPassword;
            // A passcode is checked against the one kept on this phone, as the sign-in in DataContext.Authentication does.
            var tempProfile = Registration?.lIsUser == true ? Profile?.User : Profile?.Employee;
            if (!string.IsNullOrEmpty(pPin) && pSource != AppType.ClockInOUt && pPin != tempProfile?.cLocalPassPin)
            {
                Tools.SetDataResponse(ref foreignkeycheckError, ErrorCodes.Pin_is_not_match, Interfaces.IMobileResult);
                return foreignkeycheckError;
            }

            DataResponse<MobileAuthentication> DataResponseObject = await GetMobileAuthenticationAsync(WebServiceType.GetMobileProfile, "Login", Profile?.User?.cUserName ?? Auth?.MobileProfile?.Employee?.cUserName ?? "", Profile?.User?.cPassword ?? Auth?.MobileProfile?.Employee?.cPassword ?? "",
                    Auth?.JWTToken?.access_token, "", true, false, "",
                    new Dictionary<string, string>
                    {
                        {"pDatabase", Profile?.Provisioning.cDatabase ?? Auth?.MobileProfile?.Provisioning.cDatabase ?? ""},
                        {"pUsername", pUsername},
                        {"pPassword", pPassword},
                        {"pNotificationToken", (pSource == AppType.ClockInOUt)? (!string.IsNullOrEmpty(pNotificationToken)) ? pNotificationToken : Auth?.MobileProfile?.Employee?.cNotificationToken ?? Profile?.Employee?.cNotificationToken ?? "" : pNotificationToken},
                        {"pLocalPassPin", pPin},
                        {"pAccessModule", pSource.GetHashCode().ToString()},
                        {"UpdateVersionStr", UpdateVersionStr},
                        {"pDefaultLanguage", pDefaultLanguage},
                        {"pAppVersion", GetType().GetTypeInfo().Assembly.GetName().Version.ToString()},
                        {"pDeviceOSType", pDeviceOSType.GetHashCode().ToString()},
                    });

            switch (DataResponseObject.ResponseCode)
            {
                case ResponseCodes.SUCCESS:

                    if(pSource != AppType.ClockInOUt)
                        await UpdateProfile(DataResponseObject?.Data?.MobileProfile?.User?.cUserName == pUsername, string.IsNullOrEmpty(pPin) ? tempProfile?.cLocalPassPin : pPin, pPassword);

                    DataResponseObject.Data.MobileProfile?.Configuration.ForEach(s =>
                    {
                        if (s.cType == SettingCategory.HOME && s.nAttribute == 1 && s.nConfiguration == 1)
                        {
                            AppType = AppType.EmployeePortal;
                        }
                        else if (s.cType == SettingCategory.MANAGER && s.nAttribute == 1 && s.nConfiguration == 1)
                        {
                            AppType = AppType.ManagerPortal;
                        }
                        else if (s.cType == SettingCategory.IT && s.nAttribute == 16 && s.nConfiguration == 1)
                        {
                            AppType = AppType.TabletsAndSMS;
                        }
                    });
                    break;
                default:
                case ResponseCodes.ERROR:
                    return DataResponseObject; // a refusal (its error code and description) goes back to the page as it came
            }

            if (!(Profile is null))
                if (Profile?.Employee?.cUsername == pUsername && pSource == AppType.TabletsAndSMS)
                    return DataResponseObject;

            if (pFromReg)
            {
                try
                {
                    if (Registration is null)
                    {
                        Registration = new Registration();
                        Registration.Provisioning = new ProvisionModel.Provisioning();
                    }

                    Registration.cCustomer = Profile?.Provisioning.cCustomer;
                    Registration.cDatabase = Profile?.Provisioning.cDatabase;
                    Registration.Provisioning.timeOffCategoryCodeEnabled = Profile?.Configuration.Exists(s => s.cType == SettingCategory.TIMEOFF && s.nAttribute == (int)TimeOffConfigAttributes.TIMEOFFCATEGORY) == true;
                    Registration.Provisioning.sSoEnabled = Profile?.Configuration.Exists(s => s.cType == SettingCategory.ADDON && s.nAttribute == 2) == true;
                    Registration.Provisioning.sSoDescription = Profile?.Configuration.Find(s => s.cType == SettingCategory.ADDON && s.nAttribute == 2)?.cDescription;
                    Registration.Provisioning.exchangeCalendarEnabled = Profile?.Configuration.Exists(s => s.cType == SettingCategory.ADDON && s.nAttribute == 5) == true;
                    Registration.Provisioning.securityQuestionExist = Profile?.Configuration.Exists(s => s.cType == SettingCategory.ADDON && s.nAttribute == 6) == true;
                    Registration.Provisioning.securityQuestionDescription = Profile?.Configuration.Find(s => s.cType == SettingCategory.ADDON && s.nAttribute == 6)?.cDescription;
                    Registration.Provisioning.requestTimeOffCalenderTimeEnabled = Profile?.Configuration.Exists(s => s.cType == SettingCategory.TIMEOFF && s.nAttribute == 20) == true;
                    Registration.Provisioning.newClockSmsDisable = ClocksmsDisabled();
                }
                catch (Exception exception)
                {
#if DEBUG
                    Debug.WriteLine($"ERROR: {exception.StackTrace}");
#endif
                }
            }        

            Profile = DataResponseObject.Data.MobileProfile;
            if(pSource != AppType.ClockInOUt)
                await _localAccess.UpdateMobileProfileInLocal(Profile, pUsername);

            if (string.IsNullOrEmpty(pNotificationToken) && pSource == AppType.ClockInOUt)
            {
                foreach (Configuration sModule in Profile?.Configuration)
                {
                    if (sModule.cType == SettingCategory.ADDON && sModule.nAttribute == 2 && sModule.cValue == "1") //SSO
                    {
                        DataResponseObject.Data.MobileProfile.Configuration.ForEach(s =>
                        {
                            if (s.cType == SettingCategory.ADDON && s.nAttribute == 3 && s.cValue == "0")
                            {
                                DataResponseObject._errorCode = ErrorCodes.SSO_SELFSERVEONLY;
                                DataResponseObject._errorMessage = "";
                            }
                        });
                    }

                    if (!string.IsNullOrEmpty(pPin))
                    {
                        if (sModule.cType == SettingCategory.SERVERPROVISION && sModule.nAttribute == (int)ServerProvisionAttribute.Minimum_PIN_Length) //MINIMUM PIN
                        {
                            if (pPin.Length < Convert.ToInt32(sModule.cValue))
                            {
                                DataResponseObject._errorCode = ErrorCodes.PIN_SELFSERVEONLY;
                                DataResponseObject._errorMessage = "The PIN must be at least " + Convert.ToInt32(sModule.cValue) + " characters.";
                            }
                        }
                    }
                }
            }
            else if (pSource != AppType.ClockInOUt)
            {
                foreach (Configuration sModule in Profile?.Configuration)
                {
                    if (sModule.cType == SettingCategory.ADDON && sModule.nAttribute == 2 && sModule.cValue == "1") //SSO
                    {
                        DataResponseObject.Data.MobileProfile.Configuration.ForEach(s =>
                        {
                            if (s.cType == SettingCategory.ADDON && s.nAttribute == 3 && s.cValue == "0")
                            {
                                DataResponseObject._errorCode = ErrorCodes.SSO_SELFSERVEONLY;
                                DataResponseObject._errorMessage = "";
                            }
                        });
                    }
                }
            }

            if (Profile != null)
                _localAccess.SaveMultiHomeProfileLogins(Profile);

            RecordLoginAttempt(pUsername, pPassword);

            // GPS tracking starts with the sign-in, as in the sign-in of DataContext.Authentication.
            SetGPSLocationTracking();
            
            // The client's provisioning, its HR address and the HR and payroll options, read after
            // the phone's sign-in as the HR sign-in of DataContext.Authentication reads them.
            if (pSource != AppType.ClockInOUt)
            {
                await RefreshProvisioning();
                Registration.cHRClientName = Provisioning.clientName;
                await InitRegForASC(Registration, pPassword);
                await GetHrCommonConfig();
                await GetPayrollCommonConfig();
            }
            

            return DataResponseObject;
        }
        private async Task GetHrCommonConfig()
        {

            if (Provisioning.hrEnabled)
            {
                var hrOptionsResult = await GetHRUserOptions();
                if (hrOptionsResult != null && hrOptionsResult._errorCode == ErrorCodes.SUCCESS && hrOptionsResult.Data != null)
                {
                    HRConfig.myCompanyEnabled = hrOptionsResult.Data.MyCompany;
                    HRConfig.personalInformationEnabled = hrOptionsResult.Data.PersonalInformation;
                    HRConfig.dependentsEnabled = hrOptionsResult.Data.Dependents;
                    HRConfig.timeOffEnabled = hrOptionsResult.Data.TimeOff;
                    HRConfig.emergencyContactsEnabled = hrOptionsResult.Data.EmergencyContacts;
                    HRConfig.benefitsSummaryEnabled = hrOptionsResult.Data.BenefitsSummary;
                    HRConfig.myTeamEnabled = hrOptionsResult.Data.MyTeam;
                }
            }

        }
        private async Task GetPayrollCommonConfig()
        {
            if (Provisioning.payrollEnabled)
            {
                var payrollOptionResult = await GetPayrollUserOptions();
                if (payrollOptionResult != null && payrollOptionResult._errorCode == ErrorCodes.SUCCESS && payrollOptionResult.Data != null)
                {
                    PayrollConfig.payCheckEnabled = payrollOptionResult.Data.PayStubs;
                    PayrollConfig.payInfoEnabled = payrollOptionResult.Data.PayInformation;
                }
            }
        }
        public async Task<DataResponse<ClockAuthentication>> GetClockAuthentication(string pUsername = "", string pPassword = "", bool pConnected = true, string pNotificationToken = "")
        {
            DataResponse<ClockAuthentication> DataResponseObject = new DataResponse<ClockAuthentication>();
            try
            {
                DataResponseObject = await GetClockAuthenticationAsync(WebServiceType.GetMobileProfile, "", pUsername, pPassword, "", "", pConnected, false, "",
                new Dictionary<string, string>
                {
                    {"pDatabase", Registration.cDatabase},
                    {"pUsername", pUsername},
                    {"pPassword", pPassword},
                    {"pNotificationToken", (!string.IsNullOrEmpty(pNotificationToken)) ? pNotificationToken : Profile?.Employee?.cNotificationToken},
                    {"pAccessModule", ((int)AppType.ClockInOUt).ToString() },
                    {"pDeviceOSType", ((int)GetOSType()).ToString()  },
                });

                if (DataResponseObject.ResponseCode == ResponseCodes.SUCCESS)
                {
                    await UpdateProfile(DataResponseObject.Data?.Profile?.User?.cUserName == pUsername, pPassword, pPassword);
                }

                AppType = AppType.ClockInOUt;
                Profile = DataResponseObject.Data.Profile;
            }
            catch (Exception ex)
            {
                ErrorLogging.LogError(ex, "DataContext.GetClockAuthentication");
            }
            return DataResponseObject;
        }
        public async Task<DataResponse<ClockAuthentication>> GetClockAuthentication<T>(string pUsername, string pPassword, bool pConnected, string pNotificationToken = "")
        {
            DataResponse<ClockAuthentication> DataResponseObject = new DataResponse<ClockAuthentication>();
            try
            {
                DataResponseObject = await GetClockAuthenticationAsync(WebServiceType.GetMobileProfile, "", pUsername, pPassword, "", "", pConnected, false, "",
                new Dictionary<string, string>
                {
                    {"pDatabase", Registration.cDatabase},
                    {"pUsername", pUsername},
                    {"pPassword", pPassword},
                    {"pNotificationToken", (!string.IsNullOrEmpty(pNotificationToken)) ? pNotificationToken : Profile?.Employee?.cNotificationToken},
                    {"pAccessModule", ((int)AppType.ClockInOUt).ToString() },
                    {"pDeviceOSType", ((int)GetOSType()).ToString()  },
                });

                ErrorLogging.LogError(new Exception("Login URL: " + OnlineAccess.ApiUrl + "GetMobileProfile"), "URL");

                if (DataResponseObject.ResponseCode == ResponseCodes.SUCCESS)
                {
                    await UpdateProfile(DataResponseObject.Data?.Profile?.User?.cUserName == pUsername, pPassword, pPassword);
                }

                AppType = AppType.ClockInOUt;
                Profile = DataResponseObject.Data.Profile;
            }
            catch (Exception ex)
            {
                ErrorLogging.LogError(ex, "DataContext.GetClockAuthentication");
            }
            return DataResponseObject;
        }

        public async Task<JWTTokenResponse> GetHCMAuthentication(Registration pRegistration, string pPassword, string appVersion)
        {
            var credentials = JsonConvert.SerializeObject(new[]
                {
                    new {
                        username = pRegistration.cUsername,
                        password = pPassword,
                        AppVersion = appVersion,
                        DeviceOSType = ((int) GetOSType()).ToString()
                    }
                });

            return await GetJWTTokenAsync(WebServiceType.GetJWTToken, credentials, pRegistration.cApiUrl, pRegistration.cHCMVersion, pRegistration.cUsername, pPassword, "", true, false, "clockinoutapi", HttpMethod.Post);
        }

        public async Task<DataResponseList<PublicMessage>> SyncPublicMessage()
        {
            DataResponseList<PublicMessage> SyncResult = await GetCoreSyncAsync(WebServiceType.GetCompanyNews, ParentServices.MessageService, SyncType.Public_Message);

            return SyncResult;
        }
        
        public async Task<DataResponseList<Message>> GetMessages<T>(UserType pUserType)
        {
            string whereCondition = "";
            if (pUserType == UserType.LEAD)
            {
                int indexMessage = (int)IndexMessage.DeleteItemFlag;
                whereCondition = $" deletedFlag <> {indexMessage}";
            }

            // The client web API's MobileMessage/GetMessages, through ServerAccess.
            var item = await _serverAccess.GetMessages<T>(pUserType);

            if (item != null)
            {
                if (pUserType == UserType.EMPLOYEE)
                {
                    item.ResultSet.RemoveAll(x => x.DeleteFlag == DeleteItemFlag.Yes || x.cSubject?.ToLower() == "complianceemailcondition");
                }
                else if (pUserType == UserType.LEAD)
                {
                    item.ResultSet.RemoveAll(x => x.cSubject?.ToLower() == "complianceemailcondition");
                }
            }

            return item;
        }

        public async Task<ObservableCollection<Group>> GetGroup()
        {
            string whereCondition = "";

            var item = await GetGroupRecordListAsync(whereCondition, "iGroupNumber ASC");
            
            return item;
        }

        public async Task<DataResponseList<Group>> SyncGroups()
        {
            DataResponseList<Group> SyncResult = await GetCoreGroupSyncAsync(WebServiceType.GetGroup, ParentServices.GroupService, SyncType.Group);

            return SyncResult;
        }

        public async Task<ObservableCollection<GroupValue>> GetGroupValues(int pGroupNumber = 0)
        {
            string whereCondition = " iGroupNumber = " + pGroupNumber;

            var item = await GetGroupValueRecordListAsync(whereCondition, "iGroupNumber ASC, cValue ASC");

            return item;
        }

        public async Task<DataResponseList<GroupValue>> GetPagedGroupValues(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
        {
            string whereCondition = $" iGroupNumber = {pGroupNumber} AND iPrimaryGroupNumber = {pPrimaryGroupNumber} AND iPrimaryGroupValueSeq = {pPrimaryGroupValueSeq}";
            /*
             * WARNING: For iGroupNumber = 4, order should be DESC, but setting it generally
             * breaks other logic
             */
            var result = await GetGroupValueRecordList(whereCondition, "iGroupNumber ASC, cValue ASC");

            var item = new DataResponseList<GroupValue>();

            int i = 0;
            foreach (var value in result)
            {

                if (value.iGroupNumber == (int)GroupValueEnum.SecondaryJob)
                {
                    if (value.iSequence == 0)
                        continue;
                }

                item.ResultSet.Add(value);
                i++;
            }

            if (pGroupNumber == (int)GroupValueEnum.SecondaryJob)
            {
                if (i == 0)
                {
                    item.ResultSet.Add(new GroupValue { iGroupNumber = 7, iSequence = 0, iPrimaryGroupNumber = 0, iPrimaryGroupValueSeq = 0, cValue = "None" });
                }
            }
            await NotConnected(item, true, ParentServices.CodeDescService);

            return item;
        }

        public async Task<DataResponseList<GroupValue>> SyncGroupValues(List<int> pGroupNumberList)
        {
            DataResponseList<GroupValue> SyncResult = await GetCoreGroupValueSyncAsync(WebServiceType.GetGroupValue, pGroupNumberList, ParentServices.GroupService, SyncType.GroupValue);

            return SyncResult;
        }
        public async Task<DataResponseList<GroupValue>> SyncGroupValues(int GroupNumber)
        {
            DataResponseList<GroupValue> SyncResult = await GetCoreGroupValueSyncAsync(WebServiceType.GetGroupValue, GroupNumber, ParentServices.GroupService, SyncType.GroupValue);

            return SyncResult;
        }
        public async Task<GroupValue> GetGroupByGroupValue(int pGroupNumber, bool pConnected, string GroupVal, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
        {
            GroupValue Groups = new GroupValue();

            var item = await GetGroupValues<GroupValue>(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);

            if (item != null && item.ResultSet != null && item.ResultSet.Count > 0)
            {
                var GroupValue = item.ResultSet.Where(X => X.cValue == GroupVal).SingleOrDefault();

                if (GroupValue != null)
                {
                    Groups = (GroupValue);
                }
            }


            return Groups;
        }
        public async Task<DataResponseList<GroupValue>> GetCurrentGroupValues<T>(int pGroupNumber, bool pConnected, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0, bool isBypassAccess = false, bool isFirstGroupGrpLinkage = false, int pEmployeeSeq = 0)
        {

            DataResponseList<GroupValue> DataResponseObject = new DataResponseList<GroupValue>();

            #region Online Calls
            if(!isBypassAccess)
            {
                if (pGroupNumber == (int)GroupEnum.Job_Info_By_Terminal 
                    || pGroupNumber == (int)GroupEnum.Job_Info_By_ClockDevice
                    || pGroupNumber == (int)GroupEnum.Job_Info_By_Parent_Job
                    || pGroupNumber == (int)GroupEnum.Job_Info_By_Department
                    || pGroupNumber == (int)GroupEnum.Job_Info_By_Rate_Code
                    ) //By Schedule
                {
                    var requestObject = new GroupByScheduleRequest
                    {
                        IsFirstGroupGrpLinkage = isFirstGroupGrpLinkage,
                        EmpScheduleSeq = Globals.eGlobalVariables.nPayPeriodNumber,
                        EmployeeSeq = pEmployeeSeq,
                        PGroupNumber = pGroupNumber,
                        PPrimaryGroupNumber = pPrimaryGroupNumber,
                        PPrimaryGroupValueSeq = pPrimaryGroupValueSeq
                    };

                    // Onsite call
                    DataResponseObject = await GetDataResponseOnline<DataResponseList<GroupValue>>(WebServiceType.GetGroupValueByRequest,
                        ParentServices.GroupService,
                        JsonConvert.SerializeObject(requestObject));

                }
                else
                {
                    DataResponseObject = await GetDataResponseOnline<DataResponseList<GroupValue>>(WebServiceType.GetGroupValue,
                        ParentServices.GroupService, "", "",
                        new Dictionary<string, string>
                        {
                            {"pGroupNumber", pGroupNumber.ToString()},
                            {"pPrimaryGroupNumber", pPrimaryGroupNumber.ToString()},
                            {"pPrimaryGroupValueSeq", pPrimaryGroupValueSeq.ToString()}
                        });
                }


                string whereCondition = "";

                if (Globals.eGlobalVariables.lFilterLeadGroupValues && Profile.Employee.nApprovalLevel > 0)
                {

                    // Added healthcare Lead - to avoid empty value
                    whereCondition = "nApprovalLevel > 0 AND IFNULL(cApprovalLevelField, '') IN ( Case when cApprovalLevelField = 'cLabel01' Then '" + Profile.Employee.cLabel01?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel02' Then '" + Profile.Employee.cLabel02?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel03' Then '" + Profile.Employee.cLabel03?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel04' Then '" + Profile.Employee.cLabel04?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel05' Then '" + Profile.Employee.cLabel05?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel06' Then '" + Profile.Employee.cLabel06?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel07' Then '" + Profile.Employee.cLabel07?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel08' Then '" + Profile.Employee.cLabel08?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel09' Then '" + Profile.Employee.cLabel09?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel10' Then '" + Profile.Employee.cLabel10?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel11' Then '" + Profile.Employee.cLabel11?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel12' Then '" + Profile.Employee.cLabel12?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel13' Then '" + Profile.Employee.cLabel13?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel14' Then '" + Profile.Employee.cLabel14?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel15' Then '" + Profile.Employee.cLabel15?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel16' Then '" + Profile.Employee.cLabel16?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel17' Then '" + Profile.Employee.cLabel17?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel18' Then '" + Profile.Employee.cLabel18?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel19' Then '" + Profile.Employee.cLabel19?.Replace("'", "''") + "' " +
                    "Else '' End, Case when cApprovalLevelField = 'cLabel20' Then '" + Profile.Employee.cLabel20?.Replace("'", "''") + "' " +
                    "Else '' End) AND iGroupNumber = " + pGroupNumber;
                }
                else
                {
                    whereCondition = "iGroupNumber = " + pGroupNumber;
                }

                if (DataResponseObject != null && DataResponseObject.ResultSet != null && DataResponseObject.ResultSet.Count > 0)
                {
                    await OnlineConnected(DataResponseObject, pConnected, ParentServices.CodeDescService);

                    if (pGroupNumber == 16)
                    {
                        DataResponseObject.ResultSet = DataResponseObject.ResultSet.Where(x => x.isActive == true).ToList();
                    }
                }
                else
                {


                    DataResponseObject = await GetDataResponseNotConnected<DataResponseList<GroupValue>>("", "", whereCondition, "iGroupNumber ASC, cValue ASC");

                    await NotConnected(DataResponseObject, pConnected, ParentServices.CodeDescService);
                }
            }
            else
            {
                DataResponseObject = GroupValueGroupNumberToGroupValues(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);
            }
            #endregion

            var customizedGroupValueList = GetCustomizedGroupValueList(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);
            if (customizedGroupValueList != null)
                DataResponseObject.ResultSet = customizedGroupValueList;
            if (pGroupNumber == (int)GroupEnum.Job_Info_By_Terminal) //by Terminal
            {
                DataResponseObject.ResultSet = DataResponseObject.ResultSet.Where(x => x.isActive == true).ToList();
            }

            return DataResponseObject;
        }

        public async Task<DataResponseList<GroupLinkage>> GetCascadeGroupLinkages<T>()
        {
            var dataResponseObject = await GetDataResponseOnline<DataResponseList<GroupLinkage>>(WebServiceType.GetCascadeGroupLinkages, ParentServices.BaseGroupService);

            return dataResponseObject;
        }
    }
}
