/*
 * Authenticates the clock against the web API when connected, or against locally cached data when
 * offline, and loads the clock's settings from the result. ClockAuthenticationAsync first resolves
 * the client's API base address from the registration, then calls the server. On success it copies
 * the profile, function keys, groups and system settings into shared context state and into local
 * storage. The other methods read the cached clock profile or pass compensation and comp-time
 * requests to the server. Authentication holds a process-wide lock, so concurrent callers run one
 * after another.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AccrualModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.Base.CompTimeModel;
using FenteRio.Data.Models.Base.CompensationInformationModel;
using FenteRio.Data.Models.Base.EmployeeModel;
using FenteRio.Data.Models.Base.MessageModel;
using FenteRio.Data.Models.Base.PayPeriodModel;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.CompensationInformationModel;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.PayPeriodModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using ClockProfile = FenteRio.Data.Models.ProfileModel.ClockProfile;
using CompensationInformation = FenteRio.Data.Models.CompensationInformationModel.CompensationInformation;
using CompTimeDto = FenteRio.Data.Models.CompTimeModel.CompTimeDto;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
    public partial class DataContext : IDataContext
    {
        public async Task<DataResponse<ClockAuthentication>> ClockAuthenticationAsync<T>(string pUsername, string pPassword, bool pConnected)
		{
			// Only one authentication runs at a time; ReleaseAuthenticationLock in the finally
			// block at the end is the single release point, so the lock is freed on every exit.
			DataContext.Lock_Authen.WaitOne();
			// The default response is what callers receive when no branch below replaces or
			// updates it.
			DataResponse<ClockAuthentication> _retVal = Tools.GetDefaultResponse<ClockAuthentication>();
			try
			{
			OnDataSyncStatusChange("Authenticating...");
			// Stays empty unless the registration carries a device ID, and is sent as the device
			// identifier with the server request.
			string strdeviceIDVal = "";
			
			if (Registration != null)
			{
				// The API address is re-resolved only when both cClientID and cCID are non-empty;
				// otherwise the stored URIs are left unchanged.
				if (Registration.cClientID != null && Registration.cClientID != "" && Registration.cCID != null && Registration.cCID != "")
				{
					Registration _pRegistration = new Registration();
					_pRegistration.cClientID = Registration.cClientID;
					_pRegistration.nAppType = Registration.nAppType;
					// A fresh GUID string is both sent with the farm request and used to build the
					// decryptor for the returned address, so each call uses its own key.
					Guid key = Guid.NewGuid();
					AesGcmEncryption _aesGCMEncryption = new AesGcmEncryption(key.ToString());
					//decrypt
					DataResponse<string> _encryptedRegcAPiUri = await _serverAccess.GetClientFarm(_pRegistration, key.ToString());
					if (_encryptedRegcAPiUri != null && _encryptedRegcAPiUri.Data != null && _encryptedRegcAPiUri.Data != "")
						_encryptedRegcAPiUri.Data = _aesGCMEncryption.Decrypt(_encryptedRegcAPiUri.Data);
					OnPingingWebService(NetworkConnectionStatus.Connected);

					if (_encryptedRegcAPiUri != null && _encryptedRegcAPiUri.Data != null && _encryptedRegcAPiUri.Data != "")
					{
						bool _isDefBaseApi = true;
						string[] _arrApiCompomnent = _encryptedRegcAPiUri.Data.ToString().Split(new string[] { "//" }, StringSplitOptions.None);
						if (_arrApiCompomnent.Length == 2)
						{
							string[] _arrApiBasePath_V2 = _arrApiCompomnent[1].Split('/');
							if (_arrApiBasePath_V2.Length > 1 && _arrApiBasePath_V2[1] != "")
							{
								_isDefBaseApi = false;
							}
						}

						if (_isDefBaseApi)
						{
							// Default base: a fixed services path is appended, and the client and
							// cCID identifiers form the two API URIs.
							Registration.cClientRegWebApiUri = _encryptedRegcAPiUri.Data.ToString() + "/DorneniaServices/api/" + Registration.cClientID;
							Registration.cClientAppWebApiUri = _encryptedRegcAPiUri.Data.ToString() + "/DorneniaServices/api/" + Registration.cCID;
							Registration.cPingUri = _encryptedRegcAPiUri.Data.ToString() + "/DorneniaServices";
						}
						else
						{
							Registration.cClientRegWebApiUri = _encryptedRegcAPiUri.Data.ToString() + "/api/" + Registration.cClientID;
							Registration.cClientAppWebApiUri = _encryptedRegcAPiUri.Data.ToString() + "/api/" + Registration.cCID;
							Registration.cPingUri = _encryptedRegcAPiUri.Data.ToString();
						}

						_localAccess.RefreshRegistration(Registration);
					}
					else
						pConnected = false;
					_aesGCMEncryption = null;
				}
				if (Registration.cDeviceID != null && Registration.cDeviceID != "")
				{
					strdeviceIDVal = Registration.cDeviceID;
				}

				// The password is stored before branching, so it is kept whether authentication
				// succeeds online, offline or not at all.
				Password = pPassword;

				if (pConnected)
				{
					try
					{
						string strclockAppVersion = string.Concat(Tools.ClockAppVersion == "" ? "" : Tools.ClockAppVersion, " - OS ", Tools.ClockOSVersion == "" ? "" : Tools.ClockOSVersion);

						var _respone = await _serverAccess.GetClockAuthentication<T>(pUsername, pPassword, strdeviceIDVal, Registration != null ? Registration.cClientID : "", strclockAppVersion);

						if (_respone != null)
						{
							OnPingingWebService(NetworkConnectionStatus.Connected);
							_retVal = _respone;
							// ClockAuth is replaced by the server response even when its error
							// code is not OK.
							ClockAuth = _retVal.Data;

							if (_respone._errorCode == ErrorCodes.OK)
							{
								OnClockAuthentication(AuthenticationStatus.AuthenticatedWebAPI);

								if (ClockAuth.ClockProfile != null)
								{
									if (ClockAuth.ClockProfile.nKeepMaxUploadedPunchCount == 0)
									{
										// A zero limit from the server is replaced with 500000
										// before the profile is converted and saved.
										ClockAuth.ClockProfile.nKeepMaxUploadedPunchCount = 500000;
									}
									ClockProfile.ConvertFromBase(ClockAuth.ClockProfile);
									await _localAccess.RefreshClockProfile(ClockProfile);
									OnDownloadingSetting("Profile");

									nGroupLinkageType = Convert.ToInt32(ClockAuth.ClockProfile.nEnabledGroupLinkageType);
									// A minimum elapsed time of zero or less falls back to 5
									// minutes.
									nMininumElapsedTimeInMinutes = ClockAuth.ClockProfile.nMinimumElapsedTime > 0 ? Convert.ToDouble(ClockAuth.ClockProfile.nMinimumElapsedTime) : 5;
								}

								if (ClockAuth.ClockFunctionKeyList != null && ClockAuth.ClockFunctionKeyList.Count > 0)
								{
									ObservableCollection<FunctionKey> _clockFunctionKeyList = new ObservableCollection<FunctionKey>();
									for (int i = 0; i < ClockAuth.ClockFunctionKeyList.Count; i++)
									{
										FunctionKey _clockFunctionKey = new FunctionKey();
										_clockFunctionKey.ConvertedFromBase(ClockAuth.ClockFunctionKeyList[i]);
										_clockFunctionKeyList.Add(_clockFunctionKey);
									}
									// The context keeps the server's base key list, while local
									// storage receives the converted FunctionKey copies.
									ClockFunctionKeyList = ClockAuth.ClockFunctionKeyList;
									await _localAccess.RefreshClockFunctionKey(_clockFunctionKeyList);
									DataSyncStatus.FunctionKey_FirstSyncAfterAuthentication = true;
									OnDownloadingSetting("FunctionKey");
								}

								if (ClockAuth.Groups != null && ClockAuth.Groups.Count > 0)
								{
									ObservableCollection<Group> _groups = new ObservableCollection<Group>();
									for (int i = 0; i < ClockAuth.Groups.Count; i++)
									{
										FenteRio.Data.Models.GroupModel.Group _group = new FenteRio.Data.Models.GroupModel.Group();
										_group.ConvertedFromBase(ClockAuth.Groups[i]);
										_groups.Add(_group);
									}

									Groups = _groups;
									
									await _localAccess.RefreshGroups(_groups);
									// GroupList is rebuilt to hold only the group numbers of the
									// freshly downloaded groups.
									GroupList.Clear();
									for (int i = 0; i < Groups.Count; i++)
										GroupList.Add(Groups[i].iGroupNumber);
									DataSyncStatus.Group_FirstSyncAfterAuthentication = true;
								}

								if (ClockAuth.SystemSettings != null)
								{
									SystemSettings = ClockAuth.SystemSettings;
									await _localAccess.RefreshSystemSettings(ClockAuth.SystemSettings);
								}

								// The pending upload count is refreshed from locally stored manual
								// punches of the Manual_WithTimeExcludeBreak type.
								int iPunchCount = await GetPunchCount(PunchDataType.Manual_WithTimeExcludeBreak);
								PendingUploadPunchCount = iPunchCount;

								ProcessGroupLocationInfo(pConnected);

								Registration.IsUploadLogFile = ClockAuth.ClockRegistration.IsUploadLogFile;
								await _localAccess.RefreshRegistration(Registration);
							}
							else
							{
								OnClockAuthentication(AuthenticationStatus.AuthenticatedCacheData);
							}
						}
						else
						{
							// A null response means the server gave no answer. The clock falls
							// back to cached data, rechecks connectivity and reports a
							// synchronisation failure.
							OnClockAuthentication(AuthenticationStatus.AuthenticatedCacheData);
							await IsWebConnected();
							Tools.SetDataResponse(ref _retVal, ErrorCodes.FailedSynchronizeWebApi, Interfaces.A207);
						}

						// Runs after any server response, OK or not, but is skipped when an
						// exception is thrown earlier in this block.
						await _localAccess.InitializeContext();
					}
					catch (Exception ex)
					{
						// Any exception becomes a synchronisation failure, overwriting whatever
						// error code the response had set.
						Tools.SetDataResponse(ref _retVal, ErrorCodes.FailedSynchronizeWebApi, Interfaces.A207);
						Tools.PostError(ex);
					}
				}
				else
				{
					// Offline path: the credentials are checked against locally stored
					// authentication data.
					DataResponse<ClockAuthentication> defaultRepose = await _localAccess.GetClockAuthentication<T>(pUsername, pPassword);
					_retVal = defaultRepose;
				}
			}
			else
			{
				// Without a registration, neither server nor local authentication is attempted.
				Tools.SetDataResponse(ref _retVal, ErrorCodes.NotRegistered, Interfaces.A207);
			}

			if (_retVal._errorCode == ErrorCodes.OK)
				OnDataSyncStatusChange("Authentication was successfully.");
			else
				OnDataSyncStatusChange("Authentication was unsuccessfully.");

            // Group linkages load whatever the authentication result was. A linkage type of 3
            // selects the cascade form, -1 skips loading, and any other value loads the plain
            // form.
            if (nGroupLinkageType == 3)
                await GetCascadeGroupLinkages<GroupLinkage>();
			else if (nGroupLinkageType != -1)
				await GetGroupLinkages<GroupLinkage>();

			// GPS tracking is configured after the linkage type and profile may have changed.
			SetGPSLocationTracking();
			}
			finally
			{
				ReleaseAuthenticationLock();
			}
            // Returned after the lock has been released in the finally block.
            return _retVal;
        }

        /// <summary>
        /// Get Clock Profile from Clock Authentication (RAM), if it's null, select from Database and return.
        /// </summary>
        /// <returns></returns>
        public async Task<ClockProfile> GetClockProfileAsync()
		{
			// Reloads from local storage when nothing is cached or the cached profile has no
			// positive clock ID.
			if (ClockProfile == null || ClockProfile.iClockID <= 0)
			{
				ClockProfile = await _localAccess.GetClockProfile();
			}

			// Only fills in a missing profile on ClockAuth; an existing one is left as is.
			if (ClockAuth != null && ClockAuth.ClockProfile == null)
			{
				ClockAuth.ClockProfile = new FenteRio.Data.Models.Base.ProfileModel.ClockProfile(); 				
				ClockAuth.ClockProfile = ClockProfile;
			}
			
			return ClockProfile;
		}

		/// <summary>
		///  Compensation Information input parameters:
		///		empUID: required, Employee sequence
		/// </summary>
		/// <param name="empUID"></param>
		public async Task<DataResponseList<CompensationInformation>> GetCompensationInformationAsync(int empUID)
		{
			DataResponseList<CompensationInformation> _retVal = Tools.GetDefaultResponseList<CompensationInformation>();
			try
			{
				// Only an OK server result replaces the default response; error results and
				// exceptions both return the default list.
				DataResponseList<CompensationInformation> _data = await _serverAccess.GetCompensationInformation(empUID);
				if (_data._errorCode == ErrorCodes.OK)
				{
					_retVal = _data;
				}
			}
			catch (Exception ex)
			{
				Tools.PostError(ex);

			}
			return _retVal;
		}

		/// <summary>
		/// Comp Time input parameters:
		///		pEmpSeq: required, Employee Sequence
		///		pTimeSeq: required, Timesheet Page Sequence
		/// </summary>
		/// <param name="pEmpSeq"></param>
		/// <param name="pTimeSeq"></param>
		public async Task<DataResponse<CompTimeDto>> CompTimeAsync(int pEmpSeq, int pTimeSeq)
		{
			// Passes straight through to the server with no error handling, so exceptions reach
			// the caller.
			return await _serverAccess.GetCompTime(pEmpSeq, pTimeSeq);
		}
	}
}
