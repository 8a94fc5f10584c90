/*
 * Declares one contract for reaching the app's data. It covers change events, the in-memory
 * session state (password, authentication, provisioning, configuration, profile, access and
 * settings), web API calls, reads and writes against a local store, and operations that take a
 * pConnected flag so one call covers both connected and offline use. Most results are wrapped in
 * DataResponse or DataResponseList; some come back as ObservableCollection, which raises change
 * notifications when the collection changes. Many methods take a type argument T that appears in
 * none of their parameters, so C# cannot infer it and each caller must name it.
 */
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AnnouncementModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.Base.AccessModel;
using FenteRio.Data.Models.Base.ConfigModel;
using FenteRio.Data.Models.Base.ExpenseModel;
using FenteRio.Data.Models.Base.FunctionKeyModel;
using FenteRio.Data.Models.Base.MyCompanyModel;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.Base.ProvisionModel;
using FenteRio.Data.Models.Base.SettingModel;
using FenteRio.Data.Models.Base.SystemSettingModel;
using FenteRio.Data.Models.BenefitSummaryModel;
using FenteRio.Data.Models.CompensationInformationModel;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.DependentModel;
using FenteRio.Data.Models.DocLibraryFileModel;
using FenteRio.Data.Models.EmergencyContactModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.EmploymentInformationModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.FieldConfigurationModel;
using FenteRio.Data.Models.FMLAModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.HRFieldsModel;
using FenteRio.Data.Models.HRUserOptionsModel;
using FenteRio.Data.Models.JobInformationModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.LogModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.MyCompanyModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.PayCodeModel;
using FenteRio.Data.Models.PayInformationModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.PersonalInformationModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.ReasonModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.SessionModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.SSOModel;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.TimesheetModel;
using FenteRio.Data.Models.W2Model;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;
using TimesheetField = FenteRio.Data.Models.TimesheetModel.TimesheetField;
using PayPeriod = FenteRio.Data.Enumerations.PayPeriod;
using ExpensePeriod = FenteRio.Data.Models.Base.ExpenseModel.ExpensePeriod;
using ExpenseSheet = FenteRio.Data.Models.ExpenseModel.ExpenseSheet;
using ExpenseDetail = FenteRio.Data.Models.ExpenseModel.ExpenseDetail;
using ClockProfile = FenteRio.Data.Models.ProfileModel.ClockProfile;
using AvailableBalance = FenteRio.Data.Models.PaycheckModel.AvailableBalance;
using MobileFunctionKey = FenteRio.Data.Models.Base.FunctionKeyModel.MobileFunctionKey;

namespace FenteRio.DataAccess
{
    public interface IDataContext
    {
        /// <summary>
        /// All six events use the plain EventHandler delegate, so the signature promises
        /// subscribers only a sender and EventArgs. Any changed value must be read from the
        /// properties or taken from a cast of the arguments.
        /// </summary>
        event EventHandler PropertyChange;
        event EventHandler SettingChange;
        event EventHandler ConnAuthChange;
        /// <summary>
        /// The three scanning events match by suffix (none, _MEMPGRPX and _PUNCH) the three
        /// OnScannerReceivedData methods near the end, which each take the scanned data as a
        /// string.
        /// </summary>
        event EventHandler ScanningCapture;
        event EventHandler ScanningCapture_MEMPGRPX;
        event EventHandler ScanningCapture_PUNCH;

        /// <summary>
        /// A plain read-write string, separate from GetStoredPassword, which reads a stored value
        /// asynchronously. The contract does not tie the two together.
        /// </summary>
        string Password { get; set; }
        /// <summary>
        /// Typed with the Base MobileAuthentication, while GetMobileAuthentication returns the
        /// non-Base AuthenticationModel variant. These are different types, so a result cannot be
        /// assigned here without converting it.
        /// </summary>
        FenteRio.Data.Models.Base.AuthenticationModel.MobileAuthentication Auth { get; set; }
        MobileFunctionKey FunctionKeyList { get; set; }
        /// <summary>
        /// Same HRAuthentication type that GetHRAuthentication returns, so that result can be
        /// assigned here directly.
        /// </summary>
        HRAuthentication HRAuth { get; set; }
        /// <summary>
        /// The Base Provisioning type, while GetProvisioning returns the non-Base ProvisionModel
        /// variant, so the two are not interchangeable.
        /// </summary>
        FenteRio.Data.Models.Base.ProvisionModel.Provisioning Provisioning { get; set; }
        HRConfig HRConfig { get; set; }
        /// <summary>
        /// Same SystemSetting type that GetSystemSetting returns and SaveMobileSystemSettings
        /// accepts.
        /// </summary>
        SystemSetting SystemSettings { get; set; }
        /// <summary>
        /// The Base MyCompanyConfig, while GetMyCompanyConfig returns the MyCompanyModel variant of
        /// the same name.
        /// </summary>
        FenteRio.Data.Models.Base.MyCompanyModel.MyCompanyConfig MyCompanyConfig { get; set; }
        /// <summary>
        /// Holds the aliased TimesheetModel.TimesheetField, the same element type
        /// GetTimesheetFields returns in a DataResponseList.
        /// </summary>
        ObservableCollection<TimesheetField> TimesheetFields { get; set; }
        /// <summary>
        /// The Base MobileProfile, while GetMobileProfileFromLocal returns the ProfileModel
        /// variant, so the two cannot be swapped without conversion.
        /// </summary>
        FenteRio.Data.Models.Base.ProfileModel.MobileProfile Profile { get; set; }
        /// <summary>
        /// MobileAccess here resolves through the imported Base.AccessModel namespace, while
        /// GetMobileAccess returns the fully qualified AccessModel.MobileAccess.
        /// </summary>
        MobileAccess Access { get; set; }
        /// <summary>
        /// The Base Setting, while SaveMobileSettings takes the SettingModel.Setting variant.
        /// </summary>
        FenteRio.Data.Models.Base.SettingModel.Setting Settings { get; set; }
        /// <summary>
        /// Same ProfileType enum that GetTimesheetFields takes as its argument.
        /// </summary>
        ProfileType CurrentProfileType { get; set; }


        Task<string> GetProfileEmployeeFullName();
        /// <summary>
        /// InitializeContext, InitRegistrationContext, InitSettingsContext and
        /// InitializingDataContext all return a bare Task with no data, so their effects can be
        /// seen only through the properties and events above.
        /// </summary>
        Task InitializeContext();
        Task InitRegistrationContext();
        Task InitSettingsContext();

        /// <summary>
        /// Synchronous and takes no profile type, unlike GetTimesheetFields. Any result can be seen
        /// only through the TimesheetFields property.
        /// </summary>
        void SetTimesheetFieldsInContext();
        Task<SystemSetting> GetSystemSetting();
        Task InitializingDataContext();
        /// <summary>
        /// Synchronous despite sitting among async members, and it takes the profile type as an
        /// explicit argument.
        /// </summary>
        DataResponseList<TimesheetField> GetTimesheetFields(ProfileType pProfileType);

        Task<DataResponse<PayrollUserOptions>> GetPayrollUserOptions();

        /// <summary>
        /// The dialogName string is the only input that selects which HR field configuration is
        /// returned.
        /// </summary>
        Task<DataResponse<HRFields>> GetHRFieldsConfig(string dialogName);
        Task<DataResponse<HRUserOptions>> GetHRUserOptions();

        /// <summary>
        /// The recipient sequence is passed with a UserType, so the same number is read together
        /// with its recipient type. The int result is wrapped in DataResponse.
        /// </summary>
        Task<DataResponse<int>> SendNotification(string pTitle, string pMessage, int pRecipientSeq, UserType pRecipientType);

        #region Location
        /// <summary>
        /// InitializeGPS and SetGPSLocationTracking are synchronous void members.
        /// SetGPSLocationInContext is asynchronous and takes a retry count.
        /// </summary>
        void InitializeGPS();
        void SetGPSLocationTracking();
        Task SetGPSLocationInContext(int RetryCount);
        /// <summary>
        /// Both location-group lookups take pConnected, following the online/offline flag pattern
        /// used across this contract.
        /// </summary>
        Task<GroupValue> GetNearestLocationGroup(bool pConnected);
        /// <summary>
        /// The optional access group list defaults to null, not an empty collection.
        /// </summary>
        Task<ObservableCollection<GroupValue>> GetCurrentLocationGroupList(bool pConnected, ObservableCollection<GroupValue> pAcceessGroupList = null);
        #endregion

        /// <summary>
        /// The token comes back as Guid? inside DataResponse, so a successful wrapper can still
        /// hold null. BeaconMajor defaults to an empty string.
        /// </summary>
        Task<DataResponse<Guid?>> RefreshAuthToken<T>(string BeaconMajor = "");

        #region Online Access DataService

        #region General
        /// <summary>
        /// GetWebApiUri and GetWebApiUriV2 have identical parameter lists and both default to
        /// WebApiUri.V2. They differ only by name and synchronous string result.
        /// </summary>
        string GetWebApiUri(string pController, string pAction, string pParameterList = "", WebApiUri pWebApiUri = WebApiUri.V2);
        string GetWebApiUriV2(string pController, string pAction, string pParameterList = "", WebApiUri pWebApiUri = WebApiUri.V2);

        #endregion

        #region Timesheet
        /// <summary>
        /// T appears in none of the four timesheet lookups below; each returns a fixed V2 type, so
        /// callers supply T explicitly.
        /// </summary>
        Task<DataResponseList<TimesheetDetailV2>> GetTimesheetDetailList<T>(int iAccessSeq, int EmpSeq, DateTime StartDate, DateTime EndDate);
        Task<DataResponse<TimesheetDetailV2>> GetTimesheetSchedule<T>(int EmpSeq, DateTime CurrentDate, DateTime StartDate, DateTime EndDate);
        /// <summary>
        /// The shift number is a decimal, not the int used for most sequence values in this
        /// contract.
        /// </summary>
        Task<DataResponseList<ShiftSettingV2>> GetShiftByShiftNum<T>(decimal shiftNum);
        Task<DataResponseList<PayPolicyV2>> GetPolicyOvertimeList<T>(int nPayPolicy);
        #endregion

        /// <summary>
        /// Both secondary-group lookups share the same eight leading parameters in the same order,
        /// and seven of them are int. Swapped arguments still compile, so named arguments guard
        /// against mix-ups.
        /// </summary>
        Task<DataResponseList<GroupValue>> GetSecondaryGroupValues<T>(int PrimaryGroupNumber, int PrimaryGroupValueSeq, string GroupValueListString, int UserAccessSeq, int EmployeeAccessSeq, int UserSeq, int EmployeeSeq, int SelectedEmployeeSeq);
        /// <summary>
        /// Adds isChangeUserSelectedGrp, defaulting to false, and needs no type argument, unlike
        /// GetSecondaryGroupValues.
        /// </summary>
        Task<DataResponseList<GroupValue>> GetAllGroupSecondaryValues(int PrimaryGroupNumber, int PrimaryGroupValueSeq, string GroupValueListString, int UserAccessSeq, int EmployeeAccessSeq, int UserSeq, int EmployeeSeq, int SelectedEmployeeSeq, bool isChangeUserSelectedGrp = false);

        #region Apollo Clock Setup
        /// <summary>
        /// The alias Registration and the fully qualified Base.RegistrationModel.Registration used
        /// by some members in this region are the same type, so either spelling accepts the same
        /// object.
        /// </summary>
        Task<DataResponse<string>> DeviceLookup(Registration pRegistration);
        Task<DataResponse<string>> GetProvisionClientFarm(Registration pRegistration);
        Task<DataResponse<string>> GetHRClientFarm(Registration pRegistration);
        Task<DataResponse<string>> GetClientFarmForASC(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration);
        /// <summary>
        /// GetClientFarm and UpdateClientFarm take a passKey string in addition to the
        /// registration. UpdateClientFarm also takes a product code.
        /// </summary>
        Task<DataResponse<string>> GetClientFarm(Registration pRegistration, string passKey);
        Task<DataResponse<string>> UpdateClientFarm(Registration pRegistration, string pProductCode, string passKey);
        Task<DataResponse<string>> GetSSOURL(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration);
        Task<DataResponse<SSOInfo>> GetVerificationToken(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pSAMLResponse);
        Task<DataResponseList<RegistrationDeviceSetup>> GetDeviceSetupList(Registration pRegistration, string pPassword, string pModelType);
        /// <summary>
        /// pDeviceSetupSeq is a string defaulting to "0", not an int, here and in RegisterDevice.
        /// </summary>
        Task<RegistrationValidateResponse> RegistrationValidate(Registration pRegistration, string pPassword, string pDeviceSetupSeq = "0");
        /// <summary>
        /// RegisterDevice takes the SendTokenTo enum, whereas RequestSecurityCode takes the same
        /// choice as a plain string.
        /// </summary>
        Task<DataResponse<string>> RegisterDevice(Registration pRegistration, SendTokenTo pSendTokenToEnum, string pPassword, string pDeviceSetupSeq = "0");
        /// <summary>
        /// Clock description, security question id and answer are optional, defaulting to an empty
        /// string, 0 and an empty string.
        /// </summary>
        Task<RegistrationConfirmResponse> RegistrationConfirm(Registration pRegistration, string pRegToken, string pPassword, DeviceOSType pDeviceOSType, string pClockDescription = "", int pSecurityQuestionId = 0, string pSecurityAnswer = "");
        Task<DataResponse<string>> RegistrationConfirmForASC(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword, DeviceOSType pDeviceOSType);
        Task<DataResponse<string>> UnRegisterDevice(string pPassword);
        Task RefreshLocalRegistration(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration);
        /// <summary>
        /// CheckRefreshDBSuccess and ResetRefreshDBSuccessFlag are a synchronous read-and-clear
        /// pair for a success flag that sits beside RefreshDB near the end.
        /// </summary>
        bool CheckRefreshDBSuccess();
        void ResetRefreshDBSuccessFlag();
        Task<DataResponse<string>> UnRegisterDeviceLogin(string pPassword);
        Task<DataResponse<string>> RefreshJwtToken(Registration pRegistration, string pPassword);
        /// <summary>
        /// Returns the ProvisionModel HrTenant unwrapped, so no DataResponse status comes with it.
        /// </summary>
        Task<FenteRio.Data.Models.ProvisionModel.HrTenant> GetHRTenant(string pClientID);
        Task<RegistrationValidateResponse> EmployeeContactInfo(Registration pRegistration, string pPassword);
        Task<DataResponse<string>> RequestSecurityCode(Registration pRegistration, string pSendTokenTo, string pPassword);
        /// <summary>
        /// Takes the OS type as a string, whereas RegistrationConfirm takes the DeviceOSType enum,
        /// so callers convert between them.
        /// </summary>
        Task<RegistrationConfirmResponse> ValidateSecurityCode(Registration pRegistration, string pRegToken, string pPassword, string pDeviceOSType);
        Task InitRegForASC(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword);
        /// <summary>
        /// GetLoginToken and GetHCMAuthentication have identical parameter lists and both return an
        /// unwrapped JWTTokenResponse.
        /// </summary>
        Task<JWTTokenResponse> GetLoginToken(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword, string appVersion);
        Task<FenteRio.Data.Models.ProvisionModel.Provisioning> GetProvisioning(string jwtToken);
        /// <summary>
        /// jwtToken defaults to an empty string, unlike GetProvisioning, where the token is
        /// required.
        /// </summary>
        Task<HRAuthentication> GetHRAuthentication(string jwtToken = "");
        Task<DataResponse<string>> UnRegisterHCMDevice(string pDeviceId);
        #endregion

        #endregion // Access DataService

        #region Offline DataService
        /// <summary>
        /// Parameterless and returns only a Task, so the call itself reports no success or failure.
        /// </summary>
        Task DropTables();
        #region Profile
        Task<DataResponse<FenteRio.Data.Models.ProfileModel.MobileProfile>> GetMobileProfileFromLocal();
        Task UpdateProfileInLocal();
        #endregion

        #region Setting
        Task SaveMobileSettings(FenteRio.Data.Models.SettingModel.Setting pSettings);
        Task SaveMobileSession(Session pSession);
        Task SaveMobileSystemSettings(SystemSetting pSettings);
        #endregion

        #region Group
        /// <summary>
        /// Same group, primary group and primary value parameters as GetGroupValues&lt;T&gt;,
        /// including the 0 defaults, but with no type argument.
        /// </summary>
        Task<DataResponseList<GroupValue>> GetCurrentGroupValuesFromLocal(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0);
        Task InsertGroupValuesInLocal(List<int> pGroupNumberList);
        #endregion

        #region Team
        /// <summary>
        /// pTeamSeq defaults to 0. Insert, update and delete below return Task&lt;int&gt; without a
        /// DataResponse wrapper.
        /// </summary>
        Task<ObservableCollection<Team>> GetTeamsFromLocal(int pTeamSeq = 0);
        Task<int> InsertTeamInLocal(Team pTeam);
        Task<int> UpdateTeamInLocal(Team pTeam);
        Task<int> DeleteTeamInLocal(Team pTeam);

        /// <summary>
        /// Defaults to EmployeeKeyType.Both. GetAdditionalEmployeesFromLocal and
        /// GetEmployeeListFromLocal use the same default.
        /// </summary>
        Task<ObservableCollection<TeamEmployee>> GetTeamMembersFromLocal(int pTeamSeq, EmployeeKeyType pKeyType = EmployeeKeyType.Both);
        /// <summary>
        /// Takes two parallel id lists, regular employees and additional employees, for one team.
        /// </summary>
        Task<int> InsertTeamMembersInLocal(int pTeamSeq, List<int> pEmployeeSeqList, List<int> pAdditionalEmployeeSeqList);
        Task<int> UpdateTeamMembersInLocal(int pTeamSeq, List<TeamEmployee> pEmployeeList);
        /// <summary>
        /// Identified by employee sequence alone, with no team sequence in the signature.
        /// </summary>
        Task<int> DeleteTeamMemberInLocal(int pEmployeeSeq);

        Task<ObservableCollection<TransferTemplate>> GetTransferTemplatesFromLocal(int pTeamSeq);
        /// <summary>
        /// A template is named and stored with a list of group values that
        /// GetTemplatesGroupValuesFromLocal later reads back by template sequence.
        /// </summary>
        Task<int> InsertTransferTemplateInLocal(int pTeamSeq, string pTemplateName, List<GroupValue> pGroupValueList);
        Task<int> DeleteTransferTemplateInLocal(int pTransferTemplateSeq);

        Task<ObservableCollection<GroupValue>> GetTemplatesGroupValuesFromLocal(int pTransferTemplateSeq);

        Task<ObservableCollection<AdditionalEmployee>> GetAdditionalEmployeesFromLocal(EmployeeKeyType pKeyType = EmployeeKeyType.Both);
        Task<int> InsertAdditionalEmployeeInLocal(AdditionalEmployee pEmployee);
        Task<int> CheckAdditionalEmployeesStatus();

        /// <summary>
        /// Sits in the Team region but returns the stored password string, separate from the
        /// Password property.
        /// </summary>
        Task<string> GetStoredPassword();
        #endregion

        #region Employee
        Task<ObservableCollection<Employee>> GetEmployeeListFromLocal(EmployeeKeyType pKeyType = EmployeeKeyType.Both);
        #endregion

        #region Message
        Task<int> InsertMessageInLocal(Message pMessage);
        #endregion

        #region Punch
        /// <summary>
        /// Two overloads: one without arguments and one filtered by a string of employee sequences
        /// whose format the signature does not fix.
        /// </summary>
        Task<DataResponseList<MobilePunch>> GetOfflinePunches();
        Task<DataResponseList<MobilePunch>> GetOfflinePunches(string EmployeeSeqs);
        #endregion

        #region Lockout
        /// <summary>
        /// GetGlobalLockoutFromLocal wraps its result in DataResponse, while GetGlobalLockout
        /// returns the bare GlobalLockout.
        /// </summary>
        Task<DataResponse<GlobalLockout>> GetGlobalLockoutFromLocal();
        Task<GlobalLockout> GetGlobalLockout();
        Task<DataResponseList<EmployeeLockout>> GetEmployeeLockout();
        Task<DataResponseList<EmployeeLockout>> GetEmployeeLockoutFromLocal();
        Task<DataResponseList<PayPolicy>> GetPayPoliciesFromLocal();
        /// <summary>
        /// Employee sequences are passed as one string. GetSchedulesForLockout&lt;T&gt; further
        /// down takes the same argument without the local suffix.
        /// </summary>
        Task<DataResponseList<LockoutSchedule>> GetSchedulesForLockoutFromLocal<T>(string pEmployeeSeqs);
        /// <summary>
        /// iTimeInMinutes is an int count of minutes, and employees are again passed as one string.
        /// </summary>
        Task<DataResponseList<MobilePunch>> GetPunchesByTimes(string EmployeeSeqs, int iTimeInMinutes);
        Task ClearSchedulesForLockoutFromLocal();
        #endregion
        #endregion // Offline DataService

        #region Online and Offline DataService
        /// <summary>
        /// Synchronous and returns nothing, though it sits in the online and offline region.
        /// </summary>
        void UpdateRegistration();
        #region Profile
        /// <summary>
        /// pClearToken defaults to false and pSource to AppType.Phone. Both are optional, so a call
        /// with only the token uses these values.
        /// </summary>
        Task<DataResponse<int>> UpdateNotificationToken(string pNotificationToken, bool pClearToken = false, AppType pSource = AppType.Phone);
        #endregion

        #region Employee
        /// <summary>
        /// GetEmployeeListWithMonkeys&lt;T&gt; returns a bare ObservableCollection, while the other
        /// list calls wrap results in DataResponseList.
        /// </summary>
        Task<ObservableCollection<Employee>> GetEmployeeListWithMonkeys<T>();
        Task<DataResponseList<Employee>> GetEmployeeList<T>();
        Task<DataResponseList<Employee>> GetPagedEmployeeList();
        Task<DataResponseList<Employee>> GetWinEmployeeList<T>();
        Task<DataResponseList<Employee>> SyncEmployee();
        #endregion

        #region Reason Code
        Task<DataResponseList<Reason>> SyncReasonCode();
        #endregion

        #region Employee Image
        Task<DataResponseList<EmployeeImage>> GetEmployeeImages();
        Task<DataResponseList<EmployeeImage>> GetSingleEmployeeImage(int EmpSeq);
        #endregion

        #region Employee Profile
        /// <summary>
        /// Takes no parameter despite the BySeq name, while the HR variant below takes an explicit
        /// employee sequence or string ID.
        /// </summary>
        Task<DataResponse<EmployeeProfile>> GetEmployeeProfileBySeq();
        Task<DataResponse<EmployeeHRProfile>> GetEmployeeHRProfileBySeq(int pEmployeeSeq);
        Task<DataResponse<EmployeeHRProfile>> GetEmployeeHRProfileByID(string pEmployeeID);
        #endregion

        #region Punch
        Task<DataResponse<int>> SendPunchNotification(int pRecipientSeq, UserType pRecipientType, PunchType PunchType);

        #endregion

        #region Lockout
        Task<DataResponse<GlobalLockout>> SyncGlobalLockout();
        Task<DataResponseList<EmployeeLockout>> SyncEmployeeLockout();
        #endregion

        #region Pay Policy
        Task<ObservableCollection<PayPolicy>> GetPayPolicy();
        Task<DataResponseList<PayPolicy>> GetPayPolicies();
        #endregion

        #region Timesheet
        /// <summary>
        /// Every filter is optional: PayPeriod.Current, empty pay cycle, employee 0, null group
        /// list and access 0.
        /// </summary>
        Task<DataResponseList<TimesheetSummary>> GetTimesheetSummary<T>(
            PayPeriod pPayPeriod = PayPeriod.Current,
            string pPayCycleDescription = "",
            int pEmployeeSeq = 0,
            List<GroupValue> pGroupValueList = null,
            int pAccessSeq = 0);
        /// <summary>
        /// Page number, page size and sort key are required ints. The five exception filters are
        /// bool? defaulting to null, which gives a third state besides true and false, and
        /// pPayTypeFilter defaults to null.
        /// </summary>
        Task<DataResponse<PagedResponse<TimesheetSummary>>> GetPagedTimesheetSummary<T>(
            int pPageNumber,
            int pPageSize,
            int pSortBy,
            PayPeriod pPayPeriod = PayPeriod.Current,
            string pPayCycleDescription = "",
            int pEmployeeSeq = 0,
            List<GroupValue> pGroupValueList = null,
            int pAccessSeq = 0,
            string pFirstNameFilter = "",
            string pLastNameFilter = "",
            List<int> pPayTypeFilter = null,
            bool? pTardyException = null,
            bool? pAbsentException = null,
            bool? pMissingPunchException = null,
            bool? pOvertimeException = null,
            bool? pEarlyOutException = null);

        /// <summary>
        /// T appears only in the return type of these timesheet detail calls, so the compiler
        /// cannot infer it and every call names it.
        /// </summary>
        Task<DataResponseList<T>> GetTimesheetApprovals<T>(DateTime pPayPeriodStart, DateTime pPayPeriodEnd, int pEmployeeSeq);
        Task<DataResponseList<T>> GetTimesheetDetail<T>(int pEmployeeSeq, PayPeriod pPayPeriod = PayPeriod.Current, DateTime? pLastPunchDate = null);
        Task<DataResponseList<T>> GetTimesheetDetailWithDateRange<T>(int iAccessSeq, int pEmployeeSeq, DateTime StartDate, DateTime EndDate);
        Task<DataResponseList<T>> GetTimesheetDetailWithoutGroup<T>(int pEmployeeSeq, PayPeriod pPayPeriod = PayPeriod.Current);
        /// <summary>
        /// nStatus is a plain int and the three pay-type flags are separate bools, all false by
        /// default.
        /// </summary>
        Task<DataResponseList<T>> GetAllEmpTimesheetDetail<T>(int pUserSeq, int nStatus,
            List<GroupValue> pGroupValueList = null,
            PayPeriod pPayPeriod = PayPeriod.Current,
            string pPayCycle = "",
            string pFirstName = "",
            string pLastName = "",
            bool pPayType1 = false,
            bool pPayType2 = false,
            bool pPayType3 = false);
        Task<DataResponse<T>> GetTimesheetDetailById<T>(int pTimeSeq);
        Task<DataResponse<TimesheetDetailGroup>> GetTimesheetDetailGroup<T>(int pTimeSeq);
        /// <summary>
        /// Comp time is keyed by both employee and time sequence.
        /// </summary>
        Task<DataResponse<CompTimeDto>> GetCompTime(int pEmpSeq, int pTimeSeq);
        #endregion

        #region Expense
        /// <summary>
        /// Date bounds are strings defaulting to empty, not DateTime; GetExpSummaryDateRange and
        /// GetExpPeriod also take dates as strings.
        /// </summary>
        Task<DataResponseList<T>> GetExpenseSheet<T>(string pFromDate = "", string pToDate = "");
        Task<DataResponseList<T>> GetExpenseDetail<T>(int pExpenseSheetSeq);
        Task<DataResponseList<T>> GetExpenseCategories<T>();
        Task<DataResponseList<T>> GetExpenseTypes<T>();
        Task<DataResponseList<T>> GetExpenseChargeSources<T>();
        Task<DataResponse<ExpensePeriod>> GetInitExpensePeriodDates<T>();
        Task<DataResponse<ExpensePeriod>> GetExpSummaryDateRange<T>(string ExpnStartDate, string ExpnEndDate);
        Task<DataResponse<ExpensePeriod>> GetExpPeriod<T>(string ExpnDate);
        #endregion

        #region Pay Code
        Task<DataResponseList<T>> GetPayCodes<T>(int pEmployeeSeq = 0);
        /// <summary>
        /// Not generic, unlike the other pay-code calls, and returns a single PayCode.
        /// </summary>
        Task<DataResponse<PayCode>> GetSinglePayCode(int nPayCode);
        Task<DataResponseList<T>> GetScheduleRequestPayCodes<T>();
        Task<DataResponseList<T>> GetPayTypes<T>();
        #endregion

        #region Reason Code
        Task<DataResponseList<Reason>> GetReasonCodes();
        #endregion

        #region Pay Period
        Task<DataResponseList<T>> GetPayPeriods<T>(int pEmployeeSeq);
        Task<DataResponse<T>> GetPayPeriodDateRange<T>(int pTimesheetSeq);
        #endregion

        #region Schedule
        Task<DataResponseList<Schedule>> GetSchedulesByDate<T>(
            DateTime pWorkDate,
            List<GroupValue> pGroupValueList = null);

        Task<ObservableCollection<LockoutSchedule>> GetLockoutSchedule();
        /// <summary>
        /// Takes an explicit date range and clock sequence, while GetLockoutSchedule takes no
        /// arguments and returns a bare collection.
        /// </summary>
        Task<DataResponseList<LockoutSchedule>> SyncLockoutSchedules(DateTime pStartDate, DateTime pEndDate, int pClockSeq);
        /// <summary>
        /// Three bool switches default to false and pScheduleListType to 1. Only the date range and
        /// employee are required.
        /// </summary>
        Task<DataResponseList<Schedule>> GetSchedulesByEmployee<T>(
            DateTime pStartDate,
            DateTime pEndDate,
            int pEmployeeSeq,
            bool WithGroup = false,
            bool isEmployee = false,
            bool isBypassHideShift = false,
            List<GroupValue> pGroupValueList = null,
            int pScheduleListType = 1);
        Task<DataResponseList<Schedule>> GetSchedulesById<T>(int pScheduleSeq);
        Task<DataResponse<Schedule>> GetOpenSchedulesById<T>(int pOpenScheduleSeq);
        #endregion

        #region Time Off
        /// <summary>
        /// Start, end and employee are nullable and required, so callers pass null explicitly when
        /// a bound is not given. pUserSeq defaults to 0.
        /// </summary>
        Task<DataResponseList<TimeOffRequest>> GetTimeOffRequests<T>(DateTime? pStartDate, DateTime? pEndDate, int? pEmployeeSeq, bool WithFMLA = false, int pUserSeq = 0);
        Task<DataResponseList<TimeOffRequest>> GetTimeOffRequestById<T>(int pScheduleSeq);
        /// <summary>
        /// userSeq defaults to -1, unlike the 0 defaults used for sequences elsewhere in this
        /// contract.
        /// </summary>
        Task<DataResponseList<T>> GetAccrualSummary<T>(int pEmployeeSeq, int pAccessSeq, bool pIncludeForecast, int userSeq = -1);
        Task<DataResponseList<T>> GetAccrualDetails<T>(int pEmployeeSeq, int pPayCode);
        Task<DataResponseList<T>> GetPointSummary<T>(int pEmployeeSeq);
        Task<DataResponseList<T>> GetPointDetails<T>(int pEmployeeSeq, string pPointRule);
        #endregion

        Task<DataResponseList<T>> GetScheduleTemplates<T>();
        Task<DataResponseList<T>> GetEmployeeGroups<T>(int pEmployeeSeq);
        Task<DataResponseList<Group>> GetTransferGroups<T>(int pFunctionKeySeq);
        /// <summary>
        /// GetAccessTime, GetClockTime and GetNetworkTime all return DateTime?, so a caller must
        /// handle null. Only GetAccessTime takes an optional input time.
        /// </summary>
        Task<DateTime?> GetAccessTime(DateTime? pTime = null);
        Task<DateTime?> GetClockTime();
        Task<DataResponse<int>> MarkAsRead(int pMessageSeq);
        Task<DataResponse<string>> GetEmpTimesheetFields(int pEmployeeSeq);
        /// <summary>
        /// Paged by current page and page size, filtered by one search string.
        /// </summary>
        Task<DataResponse<PagedResponse<EmployeeHRProfile>>> GetEmployeeDirectory(int pCurrentPage, int pPageSize, string pSearchText);
        Task<DataResponse<PayInformation>> GetPayInformation();

        Task<DataResponseList<W2Years>> GetW2Years();
        Task<DataResponse<W2Details>> GetW2Details(int year);

        Task<DataResponse<BenefitSummary>> GetBenefitSummary();

        /// <summary>
        /// Feed posts are read by id or in pages. Save returns the post, while delete and the like
        /// calls return a bool in DataResponse.
        /// </summary>
        Task<DataResponse<FeedPost>> GetFeed(int feedId);
        Task<DataResponse<PagedResponse<FeedPost>>> GetFeedList(int PageNumber, int PageSize);
        Task<DataResponse<FeedPost>> SaveFeedPost(FeedPost pPostObj);
        Task<DataResponse<bool>> DeleteFeedPost(FeedPost pPostObj);
        Task<DataResponse<bool>> PostLike(int postId);
        Task<DataResponse<bool>> DeleteLike(int postId, int likeId);

        /// <summary>
        /// Files are addressed by Guid, unlike the int sequences used elsewhere. GetFile hands back
        /// a Stream inside DataResponse, and UploadFile takes a Stream plus a file name.
        /// </summary>
        Task<DataResponse<Stream>> GetFile(Guid fileId);
        Task<DataResponse<bool>> DeleteFile(Guid fileId);
        Task<DataResponse<DocLibraryFile>> UploadFile(Stream image, string filename);

        Task<DataResponse<PayrollAccountOptions>> GetPayrollAccountOptions();
        Task<DataResponse<string>> SavePayrollAccountOptions(PayrollAccountOptions payrollAccountOptions);

        #region Paycheck
        /// <summary>
        /// Paged like the directory, with a PaycheckFilter object.
        /// </summary>
        Task<DataResponse<PagedResponse<Paycheck>>> GetPaycheckList(int pCurrentPage, int pPageSize, PaycheckFilter pFilter);

        /// <summary>
        /// Every paycheck detail call below is keyed by the same int pPaycheckSeq.
        /// </summary>
        Task<DataResponse<PaycheckDetailFromHCM>> GetPaycheckDetails(int pPaycheckSeq);
        Task<DataResponse<Paycheck>> GetYTDPaycheckDetails(int pPaycheckSeq);
        Task<DataResponse<AvailableBalance>> GetAvailableBalances(int pPaycheckSeq);
        Task<DataResponseList<NetPayAccount>> GetNetPayAccounts(int pPaycheckSeq);
        Task<DataResponseList<Earnings>> GetEarnings(int pPaycheckSeq);
        Task<DataResponseList<NonEarningsPay>> GetNonEarningsPay(int pPaycheckSeq);
        Task<DataResponseList<Deduction>> GetDeductions(int pPaycheckSeq);
        #endregion

        Task<DataResponse<FenteRio.Data.Models.MyCompanyModel.MyCompanyConfig>> GetMyCompanyConfig();

        Task<DataResponse<PersonalInformationResponse>> GetPersonalInformation();
        /// <summary>
        /// Personal information, emergency contacts, employment, compensation and job calls that
        /// take empUID address another employee. The parameterless forms take no employee id.
        /// </summary>
        Task<DataResponse<PersonalInformationResponse>> GetPersonalInformationByEmpUID(int empUID);
        Task<DataResponse<bool>> SavePersonalInformation(PersonalInformationPost pPostObj);

        /// <summary>
        /// Dependents are addressed by a string pIDToken, not an int sequence.
        /// </summary>
        Task<DataResponse<DependentResponseList>> GetDependentList();
        Task<DataResponse<DependentResponse>> GetDependentDetail(string pIDToken);
        Task<DataResponse<bool>> SaveDependentDetail(DependentPost pPostObj);
        Task<DataResponse<bool>> DeleteDependent(string pIDToken);

        /// <summary>
        /// GetEmergencyContactList returns a DTO, while the by-employee form returns a
        /// DataResponseList; save and delete both return the DTO.
        /// </summary>
        Task<DataResponse<EmergencyContactListDto>> GetEmergencyContactList();
        Task<DataResponseList<EmergencyContact>> GetEmergencyContactListByEmpUID(int empUID);
        /// <summary>
        /// The two field configuration calls return different FieldConfiguration types from two
        /// namespaces, hence the full names.
        /// </summary>
        Task<DataResponseList<FenteRio.Data.Models.FieldConfigurationModel.FieldConfiguration>> GetMyTeamFieldConfiguration(string section);
        Task<DataResponseList<FenteRio.Data.Models.EmergencyContactModel.FieldConfiguration>> GetEmergencyContactFieldConfiguration();
        Task<DataResponse<EmergencyContactListDto>> SaveMyEmergencyContact(EmergencyContact emergencyContact);
        Task<DataResponse<EmergencyContactListDto>> DeleteMyEmergencyContact(EmergencyContact emergencyContact);

        Task<DataResponse<EmployeeEmploymentInformation>> GetEmploymentInformation(int empUID);
        Task<DataResponseList<CompensationInformation>> GetCompensationInformation(int empUID);
        Task<DataResponse<JobInformation>> GetJobInformation(int empUID);

        Task<DataResponse<TimeOffModelHR>> GetHRTimeOffAvailableList(DateTime pAsOfDate);
        /// <summary>
        /// Leave requests are cancelled by a string token. Save and CalculateLeaveAmount both take
        /// and return LeaveRequestHR.
        /// </summary>
        Task<DataResponse<bool>> CancelLeaveRequest(string pLeaveToken);
        Task<DataResponse<LeaveRequestHR>> GetRequestHRTimeOff();
        Task<DataResponse<LeaveRequestHR>> SaveLeaveRequest(LeaveRequestHR pLeaveRequest);
        Task<DataResponse<LeaveRequestHR>> CalculateLeaveAmount(LeaveRequestHR pLeaveRequest);

        #region Announcement
        Task<DataResponse<Announcement>> GetAnnouncement();
        #endregion

        #region Direct Deposit
        Task<DataResponseList<DirectDeposit>> GetDirectDeposits(int pEmployeeSeq);
        #endregion

        #region Submit Rule
        Task<DataResponseList<SubmitRule>> GetSubmitRuleQuestions();
        #endregion

        #endregion // Online and Offline DataService

        #region Only Offline and Online Has Different

        #region Timesheet Controller

        /// <summary>
        /// Timesheet sequences go in as one string, and each call takes pConnected to mark whether
        /// it runs online or offline. Comments default to empty.
        /// </summary>
        Task<DataResponseList<PostResponseObject>> ApproveTimesheets(string pTimesheetSeqs, bool pConnected, string pApproveComment = "");
        Task<DataResponseList<PostResponseObject>> RejectTimesheets(string pTimesheetSeqs, bool pConnected, string pRejectComment = "");
        /// <summary>
        /// Takes timesheet and time sequences as separate strings, plus an optional multi-timesheet
        /// sequence string.
        /// </summary>
        Task<DataResponseList<PostResponseObject>> DailyApproveSubmitTimesheets(string pTimesheetSeqs, string pTimeSeqs, bool pConnected, string pApproveComment = "", string pMultiTimesheetSeqs = "");
        Task<DataResponse<int>> SubmitTimesheet(string pTimesheetSeq, bool pConnected, string pSubmitComment = "");
        Task<DataResponse<int>> SendTimesheetSubmitEmail(int pEmployeeSeq, int pTimesheetSeq, bool pIsAccepted, string pDeclineComment = "");
        Task<DataResponse<int>> SaveTimesheetDetail(TimesheetDetail pTimesheetDetailObject, bool pConnected);
        Task<DataResponse<int>> DeleteTimesheetDetail(string pTimeSeqs, bool pConnected);
        Task<DataResponse<int>> OpenTimesheet(int pEmployeeSeq, DateTime pStartDate, DateTime pEndDate, bool pConnected);

        #endregion

        #region Comp Controller
        /// <summary>
        /// Comp adjustment needs the DTO, employee and time sequences, an adjustment type and a
        /// date range, with no defaults.
        /// </summary>
        Task<DataResponse<int>> AdjustCompTime(
            CompTimeDto compTimeDto,
            int employeeSeq,
            int timeSeq,
            CompAdjustmentType compAdjustmentType,
            DateTime startDate,
            DateTime endDate);
        #endregion

        #region Expense Controller
        /// <summary>
        /// Takes both the sheet and the detail, and returns the sheet rather than a count.
        /// </summary>
        Task<DataResponse<ExpenseSheet>> SaveExpenseDetail(ExpenseSheet pExpenseSheetObject, ExpenseDetail pExpenseDetailObject, bool pConnected);
        Task<DataResponse<int>> DeleteExpenseDetail(string pExpenseSeqs, bool pConnected);
        Task<DataResponse<int>> SubmitExpenseSheet(int pExpenseSheetSeq, GroupValue pGroupValue, bool pConnected);
        Task<DataResponse<int>> ApproveExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq, bool pConnected);
        Task<DataResponse<int>> RejectExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq, bool pConnected);
        #endregion

        #region Time Off Offline & Online
        Task<DataResponse<int>> AddTimeOffRequest(TimeOffRequest pTimeOffRequestObject, bool pConnected);
        /// <summary>
        /// Takes an array of requests, while AddTimeOffRequest takes a single request.
        /// </summary>
        Task<DataResponse<int>> AddTimeOffRequestMulti(TimeOffRequest[] pTimeOffRequestObject, bool pConnected);

        /// <summary>
        /// pStatus defaults to 1 and pApprvLvl to -1. isSaveCommentOnly defaults to false.
        /// </summary>
        Task<DataResponseList<PostResponseObject>> SaveTimeOffRequest(string pScheduleSeqs, bool pConnected, int pStatus = 1, string pComment = "", int pApprvLvl = -1, bool isSaveCommentOnly = false);
        Task<DataResponseList<PostResponseObject>> UndoMultiLevelTimeOffRequests(string pScheduleSeqs, bool pConnected, int pStatus = 1, int pApprvLvl = -1);
        #endregion

        #region Employee Profile
        Task<DataResponse<EmployeeProfile>> SaveEmployeeProfile(EmployeeProfile pEmployeeProfile, bool pConnected);

        #endregion

        #region Submit Rule Controller
        Task<DataResponse<int>> PostSubmitRuleAnswers(List<SubmitRule> pAnswerList);
        Task<DataResponse<int>> SendSubmitRuleEmail(List<SubmitRule> pEmailList);
        #endregion

        #region Employee Unscheduled Time Off
        Task<DataResponse<int>> SubmitOpenSchedulePickupRequest(int OpenScheduleSeq);
        #endregion
        #endregion

        /// <summary>
        /// Only username, password and pConnected are required. The rest default to empty strings,
        /// AppType.Phone, DeviceOSType.None and pFromReg false.
        /// </summary>
        Task<DataResponse<FenteRio.Data.Models.AuthenticationModel.MobileAuthentication>> GetMobileAuthentication<T>(
            string pUsername,
            string pPassword,
            bool pConnected,
            string pNotificationToken = "",
            string pPin = "",
            string UpdateVersionStr = "",
            string pDefaultLanguage = "",
            AppType pSource = AppType.Phone,
            DeviceOSType pDeviceOSType = DeviceOSType.None,
            bool pFromReg = false);
        /// <summary>
        /// With every parameter optional, a call with no arguments binds only to this overload. The
        /// generic one needs its first three arguments and an explicit T.
        /// </summary>
        Task<DataResponse<ClockAuthentication>> GetClockAuthentication(string pUsername = "", string pPassword = "", bool pConnected = true, string pNotificationToken = "");
        Task<DataResponse<ClockAuthentication>> GetClockAuthentication<T>(string pUsername, string pPassword, bool pConnected, string pNotificationToken = "");
        Task<JWTTokenResponse> GetHCMAuthentication(FenteRio.Data.Models.Base.RegistrationModel.Registration pRegistration, string pPassword, string appVersion);

        #region Message
        Task<DataResponseList<PrivateMessage>> SyncPrivateMessages();
        Task<DataResponseList<PublicMessage>> SyncPublicMessage();
        Task<DataResponseList<Message>> GetMessages<T>(UserType pUserType);
        #endregion

        #region Group
        Task<ObservableCollection<Group>> GetGroup();
        Task<DataResponseList<Group>> GetGroups<T>();
        Task<DataResponseList<Group>> SyncGroups();

        /// <summary>
        /// Overloads of GetGroupValues: the non-generic one returns a bare ObservableCollection
        /// with pGroupNumber defaulting to 0, and the generic one returns a DataResponseList and
        /// requires the group number.
        /// </summary>
        Task<ObservableCollection<GroupValue>> GetGroupValues(int pGroupNumber = 0);
        Task<DataResponseList<GroupValue>> GetGroupValues<T>(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0);
        Task<DataResponseList<GroupValue>> GetPagedGroupValues(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0);

        /// <summary>
        /// SyncGroupValues is overloaded on a list of group numbers and a single number.
        /// </summary>
        Task<DataResponseList<GroupValue>> SyncGroupValues(List<int> pGroupNumberList);
        Task<DataResponseList<GroupValue>> SyncGroupValues(int GroupNumber);

        /// <summary>
        /// The group value to look up is given as a string, along with group number, connection
        /// flag and optional primary group.
        /// </summary>
        Task<GroupValue> GetGroupByGroupValue(int pGroupNumber, bool pConnected, string GroupVal, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0);
        /// <summary>
        /// Four trailing options: isBypassAccess and isFirstGroupGrpLinkage default to false and
        /// pEmployeeSeq to 0.
        /// </summary>
        Task<DataResponseList<GroupValue>> GetCurrentGroupValues<T>(int pGroupNumber, bool pConnected, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0, bool isBypassAccess = false, bool isFirstGroupGrpLinkage = false, int pEmployeeSeq = 0);

        Task<DataResponseList<GroupLinkage>> GetGroupLinkages<T>();
        Task<DataResponseList<GroupLinkage>> GetCascadeGroupLinkages<T>();
        Task<DataResponseList<GroupLinkageDetails>> GetGroupLinkageDetails<T>();
        Task<DataResponse<string>> GetCascadingGroupValue<T>(int pPrimaryGroupNumber, string pPrimaryGroupValue, int pSecondaryGroupNumber);
        Task<DataResponseList<GroupLinkage>> GetGroupLinkages_Offline<T>();
        #endregion

        #region Group Access
        /// <summary>
        /// Both group syncs take an optional group number defaulting to 0.
        /// </summary>
        Task<DataResponseList<GroupAccess>> SyncGroupAccesses(int iGroupNumber = 0);
        #endregion

        Task<DataResponseList<GroupEmployee>> SyncGroupEmployee(int iGroupNumber = 0);
        /// <summary>
        /// Returns the Base FunctionKey, while SyncClockFunctionKey returns the FunctionKeyModel
        /// variant.
        /// </summary>
        Task<ObservableCollection<FenteRio.Data.Models.Base.FunctionKeyModel.FunctionKey>> GetFunctionKey();
        Task<ObservableCollection<Reason>> GetReasonCodeList();

        #region Access
        Task<DataResponse<FenteRio.Data.Models.AccessModel.MobileAccess>> GetMobileAccess<T>();
        #endregion

        #region FMLA
        Task<DataResponse<FMLARequestFormData>> GetFMLAInitialValue(bool isUser);
        /// <summary>
        /// The parameter is named after its own type, FMLARequestFields, which C# allows; here and
        /// in the other FMLA calls the name refers to the argument.
        /// </summary>
        Task<DataResponse<FMLARuleSearchResult>> GetReasonCode<T>(FMLARequestFields FMLARequestFields);
        Task<DataResponseList<FMLACases>> GetFMLACases();
        Task<DataResponse<FMLARequestEligibilityInfo>> GetFMLARequestEligibility(FMLARequestFields FMLARequestFields);
        /// <summary>
        /// Takes the request fields and an int activefmlaPC, and returns an int result in
        /// DataResponse.
        /// </summary>
        Task<DataResponse<int>> SubmitFMLARequest<T>(FMLARequestFields FMLARequestFields, int activefmlaPC);
        Task<DataResponseList<ScheduleTemplate>> GetFMLAScheduleTemplates();
        Task<DataResponseList<FMLACasesSummary>> GetFMLACasesSummary();
        Task<DataResponseList<FMLACasesDetail>> GetFMLACasesDetail(int iReqID, int iCaseID);
        #endregion

        /// <summary>
        /// GetClockProfile returns a bare ClockProfile, while SyncClockProfile&lt;T&gt; wraps it in
        /// DataResponse.
        /// </summary>
        Task<ClockProfile> GetClockProfile();
        Task<DataResponse<string>> GetMobileVersion();
        Task<DataResponse<string>> GetMobileVersionReg();
        Task<DataResponse<ClockProfile>> SyncClockProfile<T>();
        Task<DataResponseList<FenteRio.Data.Models.FunctionKeyModel.FunctionKey>> SyncClockFunctionKey();
        /// <summary>
        /// Synchronous and returns nothing. Any effect shows through the function key state above.
        /// </summary>
        void UpdateFunctionKeyWithGroupInfo();

        /// <summary>
        /// Adds one punch and returns a bare int, unlike the DataResponse results of PostPunches.
        /// </summary>
        Task<int> AddPunch(MobilePunch oPunch);

        #region Punch

        /// <summary>
        /// pEmployeeKeyType is a plain int defaulting to 3, not the EmployeeKeyType enum used
        /// elsewhere, so enum values need a cast. timeoutSeconds defaults to 20 and nPayCode is a
        /// short defaulting to 0.
        /// </summary>
        Task<DataResponseList<PostResponseObject>> PostPunches(string pEmployeeSeqs, string pAdditionalIdNumbers, bool pIsTransfer,
            string pPunchType = "", string pGroups = "", string pPunchDate = "", string pGPS = "",
            string pMealLockoutEnabled = "", int pEmployeeKeyType = 3, string[] CellTowerData = null,
            string PunchException = "", string QuantityGood = "", string QuantityScrap = "", string ReasonCode = "", bool isCheckPayCodeSchedule = false, short nPayCode = 0, string PunchFrom = "", string pTransferNotes = "", int timeoutSeconds = 20);

        /// <summary>
        /// InsertUnconfirmedPunch takes UnconfirmedPunchObj, while PostUnconfirmedPunchProcess
        /// takes UnconfirmedPunch plus an employee sequence. They are distinct TimesheetModel
        /// types.
        /// </summary>
        Task<DataResponseList<PostResponseObject>> InsertUnconfirmedPunch(List<FenteRio.Data.Models.TimesheetModel.UnconfirmedPunchObj> pUnconfirmedPunchList);
        Task<DataResponseList<PostResponseObject>> PostUnconfirmedPunchProcess(List<FenteRio.Data.Models.TimesheetModel.UnconfirmedPunch> pUnconfirmedPunchList,
           int pEmployeeSeq);

        /// <summary>
        /// Takes UUID and MajorSeq strings and a single int employee sequence, while PostPunches
        /// takes employees as a string.
        /// </summary>
        Task<DataResponseList<PostResponseObject>> AutoPostPunch(string UUID, string MajorSeq, int pEmployeeSeq, bool pIsTransfer, string pPunchType = "", string pGroups = "",
            string pPunchDate = "", string pGPS = "", string pMealLockoutEnabled = "", int pEmployeeKeyType = 3,
            string[] CellTowerData = null, string PunchException = "");

        /// <summary>
        /// Counts punches of one PunchDataType. GetPunches returns them as a plain List and
        /// defaults EmployeeSequence to 0.
        /// </summary>
        Task<int> GetPunchCount(PunchDataType PunchDataType);
        /// <summary>
        /// PostOfflinePunches and UploadPunches both take no arguments and return
        /// DataResponse&lt;int&gt;.
        /// </summary>
        Task<DataResponse<int>> PostOfflinePunches();
        #endregion

        Task<List<MobilePunch>> GetPunches(PunchDataType punchDataType, int EmployeeSequence = 0);
        Task<DataResponse<int>> UploadPunches();


        Task<DataResponseList<PayCycleDescription>> GetPayCycleDescriptions<T>();

        // For Lockout

        Task<DataResponseList<LockoutSchedule>> GetSchedulesForLockout<T>(string pEmployeeSeqs);

        #region Sync Data
        /// <summary>
        /// IsWebConnected and IsResetConnection return bare bools with no DataResponse status.
        /// </summary>
        Task<bool> IsWebConnected();
        Task<bool> IsResetConnection();

        Task SyncAllData();
        Task RecoveringFailSyncData();
        Task UploadAllData();
        /// <summary>
        /// UploadToServer and DownloadFromServer each take one enum value naming the dataset, while
        /// SyncAllData and UploadAllData take nothing.
        /// </summary>
        Task UploadToServer(UploadData UploadName);
        Task DownloadFromServer(DownloadData DownloadName);
        /// <summary>
        /// The three scanner handlers are synchronous void members, each taking the received data
        /// as a string.
        /// </summary>
        void OnScannerReceivedData_PUNCH(string ReceivedData);
        void OnScannerReceivedData_MEMPGRPX(string ReceivedData);
        void OnScannerReceivedData(string ReceivedData);
        /// <summary>
        /// Tables to sync are named in one string, whose format the signature does not fix.
        /// </summary>
        Task SyncRequestedTables(string RequestedSyncTableList);
        #endregion
        /// <summary>
        /// The parameter is an int named EmployeeID, and the result is a bare collection of images.
        /// </summary>
        Task<ObservableCollection<EmployeeImage>> GetEmployeeImageFromLocal(int EmployeeID);
        /// <summary>
        /// Returns a bool and takes the app version and device type. CheckRefreshDBSuccess and
        /// ResetRefreshDBSuccessFlag read and clear a separate flag.
        /// </summary>
        Task<bool> RefreshDB(string AppVersion, DeviceType DeviceType);
        void ClearMemoryObjects();
        /// <summary>
        /// The four lock releases are synchronous void members with no arguments, so they report
        /// nothing back to the caller.
        /// </summary>
        void ReleaseDBLock();
        void ReleaseSyncAllLock();
        void ReleaseSyncOneLock();
        void ReleaseAuthenticationLock();
        void ProcessGroupLocationInfo(bool pConnected);
        Task<DateTime?> GetNetworkTime();
        Task<IsSSOClientResponse> IsSSOClient();
        /// <summary>
        /// Takes client and device identifiers plus a list of LogFile entries, and returns an int
        /// in DataResponse.
        /// </summary>
        Task<DataResponse<int>> UploadLogFile(string ClientId, string cDeviceID, string cDeviceVersion, List<LogFile> LogFileList);
    }
}
