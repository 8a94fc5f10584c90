#pragma warning disable 1591

using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.SessionModel;
using FenteRio.Data.Models.SettingModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ProvisionModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.TeamModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.LockoutModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.PayPolicyModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.SystemSettingModel;
using FenteRio.Data.Models.ReasonModel;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
	public partial class DataContext : IDataContext
	{
		#region Registration Web Service

		/// <summary>
		/// RegistrationValidate Web Request Call
		/// </summary>
		public async Task<RegistrationValidateResponse> RegistrationValidate(Registration pRegistration, string pPassword, string pDeviceSetupSeq = "0")
		{
            // Routing here uses the stored Registration. pRegistration is only forwarded as
            // request data.
            var oServiceAccess = getServiceAccess(Registration);
			return await oServiceAccess.RegistrationValidate(pRegistration, pPassword, pDeviceSetupSeq);
		}

		/// <summary>
		/// RegisterDevice Web Request Call
		/// </summary>
		public async Task<DataResponse<string>> RegisterDevice(Registration pRegistration, SendTokenTo pSendTokenToEnum, string pPassword, string pDeviceSetupSeq = "0")
		{
			// pDeviceSetupSeq defaults to "0" when no device setup has been picked from
			// GetDeviceSetupList.
			var oServiceAccess = getServiceAccess(Registration);
			return await oServiceAccess.RegisterDevice(pRegistration, pSendTokenToEnum, pPassword, pDeviceSetupSeq);
		}

		/// <summary>
		/// RegistrationConfirm Web Request Call
		/// </summary>
		public async Task<RegistrationConfirmResponse> RegistrationConfirm(
			Registration pRegistration,
			string pRegToken,
			string pPassword,
			DeviceOSType pDeviceOSType,
			string pClockDescription = "",
			int pSecurityQuestionId = 0,
			string pSecurityAnswer = "")
		{
			// The optional clock description, security question id and answer default to "", 0 and
			// "", and are forwarded as given.
			var oServiceAccess = getServiceAccess(Registration);
			return await oServiceAccess.RegistrationConfirm(pRegistration, pRegToken, pPassword, pDeviceOSType, pClockDescription, pSecurityQuestionId, pSecurityAnswer);
		}

		/// <summary>
		/// RegistrationConfirm Web Request Call for ASC
		/// </summary>
		public async Task<DataResponse<string>> RegistrationConfirmForASC(Registration pRegistration, string pPassword, DeviceOSType pDeviceOSType)
		{
			var oServiceAccess = getServiceAccess(Registration);
			return await oServiceAccess.RegistrationConfirmForASC(pRegistration, pPassword, pDeviceOSType);
		}

		/// <summary>
		/// UnRegisterDeviceLogin Web Request Call
		/// </summary>
		public async Task<DataResponse<string>> UnRegisterDeviceLogin(string pPassword)
		{
			var oServiceAccess = getServiceAccess(Registration);
			return await oServiceAccess.UnRegisterDeviceLogin(pPassword);
		}

		/// <summary>
		/// RefreshToken Web Request Call
		/// </summary>
		public async Task<DataResponse<string>> RefreshJwtToken(Registration pRegistration, string pPassword)
		{
			// The refreshed token comes back in the response data. This method does not store it
			// on the context.
			var oServiceAccess = getServiceAccess(Registration);
			return await oServiceAccess.RefreshJwtToken(pRegistration, pPassword);
		}

		#endregion
		#region Provisioning Web Service

		/// <summary>
		/// RequestSecurityCode Web Request Call
		/// </summary>
		public async Task<DataResponse<string>> RequestSecurityCode(Registration pRegistration, string pSendTokenTo, string pPassword)
		{
			var oServiceAccess = getServiceAccess();
			return await oServiceAccess.RequestSecurityCode(pRegistration, pSendTokenTo, pPassword);
		}

        public async Task InitRegForASC(Registration pRegistration, string pPassword)
        {
            // The registration is stored on the context before the tenant lookup, so later calls
            // that pass Registration to getServiceAccess see this instance and the web API URI set
            // below.
            this.Registration = pRegistration;
            // HRTenant is replaced on every call, including with null when neither endpoint
            // returns a tenant.
            this.HRTenant = await this.GetHRTenant(pRegistration.cClientID);
            if (HRTenant != null && !string.IsNullOrEmpty(HRTenant.farm)) {
                this.Registration.cHCMAppWebApiUri = string.Format("{0}/{1}", HRTenant.farm, pRegistration.cHRClientName);
			} else
            {
                // With no tenant or an empty farm, the base falls back to the production URI. It
                // switches to the staging URI only when the registration is not marked production.
                string hcmAppUri = this.ProductionHCMAppWebApiUri;
                if (!this.Registration.isProduction)
                {
                    hcmAppUri = this.StagingHCMAppWebApiUri;
                }
                // Both branches join the base and the client name with a single "/". A base that
                // already ends in "/" therefore gives a double slash.
                this.Registration.cHCMAppWebApiUri = string.Format("{0}/{1}", hcmAppUri, pRegistration.cHRClientName);
            }
        }

        /// <summary>
        /// Checks whether the client is SSO/IntegralClient
        /// </summary>
        public async Task<IsSSOClientResponse> IsSSOClient()
        {
            // IsSSOClient, GetLoginToken and GetHRAuthentication always build a fresh
            // ServiceAccess and do not use the stored Registration or tenant.
            ServiceAccess oServiceAccess = new ServiceAccess();
            return await oServiceAccess.IsSSOClient();
        }

		/// <summary>
		/// Get Login token Web Request Call
		/// </summary>
		public async Task<JWTTokenResponse> GetLoginToken(Registration pRegistration, string pPassword, string appVersion)
		{
			ServiceAccess oServiceAccess = new ServiceAccess();
			return await oServiceAccess.GetLoginToken(pRegistration, pPassword, appVersion);
		}

		/// <summary>
		/// Get Provisioning
		/// </summary>
		public async Task<Provisioning> GetProvisioning(string jwtToken)
		{
			// The literal token "mobiletoken", in any letter case, reads provisioning from local
			// storage instead of the provisioning service. ToLower is called on jwtToken directly,
			// so jwtToken must not be null.
			if (jwtToken.ToLower() == "mobiletoken")
			{
				LocalAccess oLocalAccess = new LocalAccess();
				return await oLocalAccess.GetProvisioning();
			}
			// Every other token goes to the provisioning service, which receives the token
			// unchanged.
			ServiceAccessProvisioning oServiceAccess = new ServiceAccessProvisioning();
			return await oServiceAccess.GetProvisioning(jwtToken);
		}

		#endregion
		#region HCM Web Service

		#endregion
		#region Local Service

		/// <summary>
		/// Drop All Tables In Local
		/// </summary>
		public async Task DropTables()
		{
			// This drops every local table. Anything cached locally, including offline punches not
			// yet sent, is gone afterwards.
			await _localAccess.DropTables();
		}

		/// <summary>
		/// Refresh Registration in Local
		/// </summary>
		public async Task RefreshLocalRegistration(Registration pRegistration)
		{
			// The local copy of the registration is replaced with pRegistration. The in-memory
			// Registration property is not changed here.
			await _localAccess.RefreshRegistration(pRegistration);
		}

		/// <summary>
		/// Get Profile from Local
		/// </summary>
		public async Task<DataResponse<MobileProfile>> GetMobileProfileFromLocal()
		{
			return await _localAccess.GetProfiles(true); // the stored user and employee, decrypted, as LoginPage reads them
		}

		/// <summary>
		/// Update Profile in Local
		/// </summary>
		public async Task UpdateProfileInLocal()
		{
			await _localAccess.UpdateProfileInLocal();
		}

		/// <summary>
		/// Check RefreshDBSuccess Flag
		/// </summary>
		public bool CheckRefreshDBSuccess()
		{
			// The local flag is negative, "not success", so this returns its inverse. True means
			// the last refresh did not mark a failure.
			if (!_localAccess.IsNotSuccessRefreshDB){
				return true;
			}else{
				return false;
			}

		}
		public void ResetRefreshDBSuccessFlag(){
			// Clearing the flag makes CheckRefreshDBSuccess report success until the local layer
			// sets the flag again.
			_localAccess.IsNotSuccessRefreshDB = false;
		}
		

		/// <summary>
		/// Save Settings in Local
		/// </summary>
		public async Task SaveMobileSettings(Setting pSettings)
		{
			await _localAccess.SaveMobileSettings(pSettings);
		}

		/// <summary>
		/// Save Session in Local
		/// </summary>
		public async Task SaveMobileSession(Session pSession)
		{
			await _localAccess.SaveMobileSession(pSession);
		}

		/// <summary>
		/// Save System Settings in Local
		/// </summary>
		public async Task SaveMobileSystemSettings(SystemSetting pSettings)
		{
			await _localAccess.SaveMobileSystemSettings(pSettings);
		}

		/// <summary>
		/// Get GroupValue Collection from Local
		/// </summary>
		public async Task<DataResponseList<GroupValue>> GetCurrentGroupValuesFromLocal(int pGroupNumber, int pPrimaryGroupNumber = 0, int pPrimaryGroupValueSeq = 0)
		{
			// Zero for the primary group number and sequence is the default passed when no primary
			// group filters the values.
			return await _localAccess.GetCurrentGroupValuesFromLocal(pGroupNumber, pPrimaryGroupNumber, pPrimaryGroupValueSeq);
		}

		/// <summary>
		/// Insert GroupValue Collection in Local
		/// </summary>
		public async Task InsertGroupValuesInLocal(List<int> pGroupNumberList)
		{
			await _localAccess.InsertGroupValuesInLocal(pGroupNumberList);
		}

		/// <summary>
		/// Get Team Collection from Local
		/// </summary>
		public async Task<ObservableCollection<Team>> GetTeamsFromLocal(int pTeamSeq = 0)
		{
			// pTeamSeq defaults to 0, which is passed through to the local query unchanged.
			return await _localAccess.GetTeamsFromLocal(pTeamSeq);
		}

		/// <summary>
		/// Inserts a new record in the Team table from the Local.
		/// </summary>
		/// <returns>Id number of the inserted item.</returns>
		public async Task<int> InsertTeamInLocal(Team pTeam)
		{
			return await _localAccess.InsertTeamInLocal(pTeam);
		}

		/// <summary>
		/// Updates the given team in local
		/// </summary>
		public async Task<int> UpdateTeamInLocal(Team pTeam)
		{
			return await _localAccess.UpdateTeamInLocal(pTeam);
		}

		/// <summary>
		/// Deletes an existing record in the Local.
		/// </summary>
		public async Task<int> DeleteTeamInLocal(Team pTeam)
		{
			return await _localAccess.DeleteTeamInLocal(pTeam);
		}

		/// <summary>
		/// Get team members from Local
		/// </summary>
		public async Task<ObservableCollection<TeamEmployee>> GetTeamMembersFromLocal(int pTeamSeq, EmployeeKeyType pKeyType = EmployeeKeyType.cKeyCode)
		{
			// Members are keyed by cKeyCode unless another EmployeeKeyType is given. The same
			// default applies to the other employee lookups.
			return await _localAccess.GetTeamMembersFromLocal(pTeamSeq, pKeyType);
		}

		/// <summary>
		/// Inserts team members in Local
		/// </summary>
		public async Task<int> InsertTeamMembersInLocal(int pTeamSeq, List<int> pEmployeeSeqList, List<int> pAdditionalEmployeeSeqList)
		{
			// Regular and additional employees are passed as separate sequence lists for the same
			// team.
			return await _localAccess.InsertTeamMembersInLocal(pTeamSeq, pEmployeeSeqList, pAdditionalEmployeeSeqList);
		}

		/// <summary>
		/// Updates the given employee's status in the selected team in local.
		/// </summary>
		public async Task<int> UpdateTeamMembersInLocal(int pTeamSeq, List<TeamEmployee> pEmployeeList)
		{
			return await _localAccess.UpdateTeamMembersInLocal(pTeamSeq, pEmployeeList);
		}

		/// <summary>
		/// Deletes an existing record in the Local.
		/// </summary>
		public async Task<int> DeleteTeamMemberInLocal(int pEmployeeSeq)
		{
			return await _localAccess.DeleteTeamMemberInLocal(pEmployeeSeq);
		}

		/// <summary>
		/// Get Transfer Template Collection from Local
		/// </summary>
		public async Task<ObservableCollection<TransferTemplate>> GetTransferTemplatesFromLocal(int pTeamSeq)
		{
			return await _localAccess.GetTransferTemplatesFromLocal(pTeamSeq);
		}

		/// <summary>
		/// Inserts a new record in the Transfer Template table from the Local.
		/// </summary>
		/// <returns>Id number of the inserted item.</returns>
		public async Task<int> InsertTransferTemplateInLocal(int pTeamSeq, string pTemplateName, List<GroupValue> pGroupValueList)
		{
			return await _localAccess.InsertTransferTemplateInLocal(pTeamSeq, pTemplateName, pGroupValueList);
		}

		/// <summary>
		/// Deletes an existing record in the Local.
		/// </summary>
		public async Task<int> DeleteTransferTemplateInLocal(int pTransferTemplateSeq)
		{
			return await _localAccess.DeleteTransferTemplateInLocal(pTransferTemplateSeq);
		}

		/// <summary>
		///  Group Value Collection from Local by template seq
		/// </summary>
		public async Task<ObservableCollection<GroupValue>> GetTemplatesGroupValuesFromLocal(int pTransferTemplateSeq)
		{
			return await _localAccess.GetTemplatesGroupValuesFromLocal(pTransferTemplateSeq);
		}

		/// <summary>
		/// Inserts a new record in the AdditionalEmployee table from the Local.
		/// </summary>
		/// <returns>Id number of the inserted item.</returns>
		public async Task<int> InsertAdditionalEmployeeInLocal(AdditionalEmployee pEmployee)
		{
			return await _localAccess.InsertAdditionalEmployeeInLocal(pEmployee);
		}

		/// <summary>
		/// Check Additional Employee Status in Local
		/// </summary>
		public async Task<int> CheckAdditionalEmployeesStatus()
		{
			// Null is passed explicitly, so the local check receives no employee filter.
			return await _localAccess.CheckAdditionalEmployeesStatus(null);
		}


		/// <summary>
		/// Gets stored password from the local
		/// </summary>
		public async Task<string> GetStoredPassword()
		{
			return await _localAccess.GetStoredPassword();
		}

		/// <summary>
		/// Gets employee collection from local table
		/// </summary>
		public async Task<ObservableCollection<Employee>> GetEmployeeListFromLocal(EmployeeKeyType pKeyType = EmployeeKeyType.cKeyCode)
		{
			return await _localAccess.GetEmployeeListFromLocal(pKeyType);
		}

		/// <summary>
		/// Insert Message in to Database from the Local.
		/// </summary>
		/// <returns>Id number of the inserted item.</returns>
		public async Task<int> InsertMessageInLocal(Message pMessage)
		{
			return await _localAccess.InsertMessageInLocal(pMessage);
		}

		/// <summary>
		/// Gets Offline Punches
		/// </summary>
		public async Task<DataResponseList<MobilePunch>> GetOfflinePunches()
		{
			return await _localAccess.GetOfflinePunches();
		}

		/// <summary>
		/// Gets GlobalLockout from local table
		/// </summary>
		public async Task<DataResponse<GlobalLockout>> GetGlobalLockoutFromLocal()
		{
			return await _localAccess.GetGlobalLockout();
		}

		/// <summary>
		/// Gets EmployeeLockout from local database
		/// </summary>
		public async Task<DataResponseList<EmployeeLockout>> GetEmployeeLockoutFromLocal()
		{
			// Both lockout methods read the same local query and expose it under different return
			// types.
			return await _localAccess.GetEmployeeLockout();
		}

		/// <summary>
		/// Gets PayPolicies from local
		/// </summary>
		public async Task<DataResponseList<PayPolicy>> GetPayPoliciesFromLocal()
		{
			return await _localAccess.GetPayPolicies();
		}

		/// <summary>
		/// Gets Schedules for lockout addition or validation from local
		/// </summary>
		public async Task<DataResponseList<LockoutSchedule>> GetSchedulesForLockoutFromLocal<T>(string pEmployeeSeqs)
		{
			// The type argument T is forwarded to the local query untouched. pEmployeeSeqs is a
			// single string, not a list.
			return await _localAccess.GetSchedulesForLockout<T>(pEmployeeSeqs);
		}

		/// <summary>
		/// Gets Offline Punches
		/// </summary>
		public async Task<DataResponseList<MobilePunch>> GetOfflinePunches(string EmployeeSeqs)
		{
			// This overload limits offline punches to the employees in EmployeeSeqs. The
			// parameterless overload returns them without a filter.
			return await _localAccess.GetOfflinePunches(EmployeeSeqs);
		}

		/// <summary>
		/// Gets Punches based on time given
		/// </summary>
		public async Task<DataResponseList<MobilePunch>> GetPunchesByTimes(string EmployeeSeqs, int iTimeInMinutes)
		{
			// iTimeInMinutes is forwarded as a number of minutes for the local punch query.
			return await _localAccess.GetPunchesByTimes(EmployeeSeqs, iTimeInMinutes);
		}

		#endregion
	}
}
