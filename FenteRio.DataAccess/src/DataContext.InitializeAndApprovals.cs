/*
 * Sets up local state for an employee, resolves the client's server base address, and passes
 * time-off, comp-time, expense, timesheet, punch and leave calls to the server access layer.
 * Employee setup starts the local context and then, only if Settings enable notifications, sends
 * the notification token. The address lookup sends a fresh GUID with the request, uses the same
 * GUID to decrypt the reply, derives the endpoint URIs on the shared Registration and saves it
 * locally. Most other methods await _serverAccess directly. Punch posting first checks for an auth
 * token, and leave calculation returns a default response unless the server reports success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.CompTimeModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.PayCodeModel;
using FenteRio.Data.Models.PunchModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using Group = FenteRio.Data.Models.GroupModel.Group;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;

namespace FenteRio.DataAccess
{
	public partial class DataContext : IDataContext
	{
		public async Task InitializeEmployee<T>(string pPin, bool? isUser = null, string pDefaultLanguage = "EN",
			string pNotificationToken = null, AppType pSource = AppType.Mobile)
		{
			// The local context is started with the default language before Settings is read. When
			// Settings is null, notifications stay off and no token update is sent.
			await _localAccess.InitializeContext(pDefaultLanguage);

			bool bEnableNotification = false;

			if(Settings != null)
				bEnableNotification = Settings.lEnableNotification;

			if (bEnableNotification)
				await _serverAccess.UpdateNotificationToken(pNotificationToken, false, pSource);
		}

		public async Task InitializeClockEmployee<T>(string pPin, bool? isUser = null, string pDefaultLanguage = "EN",
			string pNotificationToken = null, AppType pSource = AppType.Mobile)
		{
			// The clock variant only refreshes the profile with the stored Password and passes
			// false as the user flag. It does no local context or notification setup.
			await UpdateProfile(false, pPin, Password);
		}

		public async Task GetClientFarmUrlAsync()
		{
			// Only the client ID and app type are copied into the request object.
			var registration = new Registration { cClientID = Registration.cClientID, nAppType = Registration.nAppType };
			DataResponse<string> registrationTaskResponse;

			Guid guid = new Guid();

			// A new GUID is made on every call. Its string goes to the server and is also the key
			// for decrypting the reply, so both uses must get the same value.
			guid = Guid.NewGuid();

			var aesGcmEncryption = new AesGcmEncryption(guid.ToString());

			registrationTaskResponse = await _serverAccess.GetClientFarm(registration, guid.ToString(),
				3);

			//set decrypted data to existing object
			registrationTaskResponse.Data = aesGcmEncryption.Decrypt(registrationTaskResponse.Data);

			// A null or empty address leaves Registration unchanged and saves nothing.
			if (registrationTaskResponse != null && registrationTaskResponse.Data != null && registrationTaskResponse.Data != "")
			{
				bool dorneniaServices = true;
				string[] arrHttp = (registrationTaskResponse.Data.ToString().Split(new string[] { "//" }, StringSplitOptions.None));
				if (arrHttp.Length == 2)
				{
					string[] str = arrHttp[1].Split('/');
					if (str.Length > 1 && str[1] != "")
					{
						dorneniaServices = false; //api url is returned
					}
				}
				if (dorneniaServices)
				{
					// For a server root, all three URIs go under "/DorneniaServices". The
					// registration endpoint ends with cClientID and the app endpoint ends with
					// cCID.
					Registration.cClientRegWebApiUri = registrationTaskResponse.Data.ToString()
						+ "/DorneniaServices/api/" + Registration.cClientID;
					Registration.cClientAppWebApiUri = registrationTaskResponse.Data.ToString()
						+ "/DorneniaServices/api/" + Registration.cCID;
					Registration.cPingUri = registrationTaskResponse.Data.ToString() + "/DorneniaServices";
				}
				else
				{
					Registration.cClientRegWebApiUri = registrationTaskResponse.Data.ToString()
						+ "/api/" + Registration.cClientID;
					Registration.cClientAppWebApiUri = registrationTaskResponse.Data.ToString()
						+ "/api/" + Registration.cCID;
					Registration.cPingUri = registrationTaskResponse.Data.ToString();
				}

				// The derived URIs are written back to local storage.
				await _localAccess.RefreshRegistration(Registration);
			}
		}

		public async Task RetainEmployeePin(bool? isUser = null, string localPin = null)
		{
			await UpdateProfile(isUser, localPin, Password);
		}

		public async Task RetainEmployeePin(bool? isUser, string localPin, ObservableCollection<Group> oGroupList)
		{
			await UpdateProfile(isUser, localPin, Password);
			// oGroupList must not be null. Groups are refreshed locally only when the list has at
			// least one entry.
			if (oGroupList.Any())
				_localAccess.RefreshGroups(oGroupList);
		}

		public async Task<DataResponse<int>> AddTimeOffRequest(TimeOffRequest pTimeOffRequestObject,
			bool pConnected = false)
			=> await _serverAccess.AddTimeOffRequest(pTimeOffRequestObject, pConnected);
		public async Task<DataResponse<int>> AddTimeOffRequestMulti(TimeOffRequest[] pTimeOffRequestObject, 
			bool pConnected = false)
			=> await _serverAccess.AddTimeOffRequestMulti(pTimeOffRequestObject, pConnected);

		public async Task<DataResponse<int>> AdjustCompTime(CompTimeDto compTimeDto, int employeeSeq,
			int timeSeq, CompAdjustmentType compAdjustmentType, DateTime startDate, DateTime endDate)

			=> await _serverAccess.AdjustCompTime(compTimeDto, employeeSeq, timeSeq, compAdjustmentType, startDate, endDate);

		public async Task<DataResponseList<PostResponseObject>> AutoPostPunch(string UUID, string MajorSeq,
			int pEmployeeSeq, bool pIsTransfer, string pPunchType, string pGroups, string pPunchDate, string pGPS,
			string pMealLockoutEnabled, int pEmployeeKeyType, string[] CellTowerData, string PunchException)
		{
			DataResponseList<PostResponseObject> compileResponse = Tools.GetDefaultResponseList<PostResponseObject>();
			// Either the regular or the clock auth token allows the server call.
			if (Auth.uAuthToken != null || ClockAuth.uAuthToken != null) {
				compileResponse = await _serverAccess.AutoPostPunch(UUID, MajorSeq, pEmployeeSeq, pIsTransfer,
				    pPunchType, pGroups, pPunchDate, pGPS, pMealLockoutEnabled, pEmployeeKeyType,
				    CellTowerData, PunchException);
			} else {
				// Without a token, no request is made and the default response is marked
				// NotAuthenticated.
				Tools.SetDataResponseList(ref compileResponse, ErrorCodes.NotAuthenticated, Interfaces.INF_AutoPostPunch);
			}
			return compileResponse;
		}

		public async Task<DataResponse<int>> ApproveExpenseSheet(int pExpenseSheetSeq, int pEmployeeSeq,
			bool pConnected = false)
			=> await _serverAccess.ApproveExpenseSheet(pExpenseSheetSeq, pEmployeeSeq, pConnected);

		public async Task<DataResponseList<PostResponseObject>> ApproveTimesheets(string pTimesheetSeqs,
			bool pConnected = false, string pApproveComment = "")
			=> await _serverAccess.ApproveTimesheets(pTimesheetSeqs, pConnected, pApproveComment);

		public async Task<DataResponse<LeaveRequestHR>> CalculateLeaveAmount(LeaveRequestHR pLeaveRequest)
		{
			DataResponse<LeaveRequestHR> result = Tools.GetDefaultResponse<LeaveRequestHR>();
			try
			{
				var apiResult = await _serverAccess.CalculateLeaveAmount(pLeaveRequest);
				// Any non-success result is dropped and the caller gets the default response.
				// Exceptions are logged through PostError and give the same default.
				if (apiResult._errorCode == ErrorCodes.Success)
				{
					result = apiResult;
				}
			} catch (Exception ex) {
				Tools.PostError(ex, "");
			}

			return result;
		}
	}
}
