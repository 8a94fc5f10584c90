using System;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.DatabaseModel;
using FenteRio.DataAccess;
using Plugin.Geolocator.Abstractions;
using FenteRio.Data.Models.RevenueModel;
using FenteRio.Data.Models.TrailerItem;
using FenteRio.Data.Models.HarvestDataModel;
using FenteRio.DataAccess.DataManager;
using FenteRio.Data.Models.TransportDocumentModel;
using FenteRio.Data.Models.NovaSyncModel;
using FenteRio.Data.Models.NovaAlertModel;
using FenteRio.Data.Models.ConstructionSiteModel;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.JWTModel;
using FenteRio.Data.Models.DashboardModel.SingleValues;
using FenteRio.Data.Models.OrderModel;
using FenteRio.Data.Models.FortressScaleModel;
using FenteRio.Data.Models.ScaleTicketModel;
using FenteRio.Data.Models.MaterialChecklistModel;
using FenteRio.Data.Models.Slsm;
using NavigationArea = FenteRio.Data.Enumerations.NavigationArea;
using ScaleTicketTable = FenteRio.Data.Models.DatabaseModel.ScaleTicket;
using ScaleTicketJson = FenteRio.Data.Models.ScaleTicketModel.ScaleTicket;
using ClockAuthentication = FenteRio.Data.Models.AuthenticationModel.ClockAuthentication;
using DataAccess.datamanager;
using FenteRio.Data.Models.WebModel;
using FenteRio.Data.Models;
using Newtonsoft.Json;
using FenteRio.DataAccess.Abstraction;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GarageModel.WebAccess;
using FenteRio.Data.Models.NetResourceSummaryModel;
using FenteRio.Data.Models.PT_Task;
using FenteRio.Data.Models.GroupModel;

namespace FenteRio.DataAccess
{
	internal partial class ServerAccess
	{
		#region GetCascadeGroupLinkages

		/// <summary>
		/// Fetches every cascade group linkage from the client farm service. When the token has
		/// expired or the client ID is rejected, it renews the token once and then calls itself
		/// again. If renewal keeps succeeding while the server keeps rejecting the token, the
		/// recursion has no depth limit.
		/// </summary>
		public async Task<DataResponseList<GroupLinkage>> GetCascadeGroupLinkages<T>()
		{
			// Starts from the default list, so callers never get null back.
			DataResponseList<GroupLinkage> result = Tools.GetDefaultResponseList<GroupLinkage>();

			try
			{
				DataResponseList<GroupLinkage> response = await GetDataList<GroupLinkage>("Group", "GetCascadeGroupLinkages", "", "",
					WebApiUri.ClientFarmWebAPI);

				if (response != null)
				{
					if (response._errorCode == ErrorCodes.NoValidToken
					 || response._errorCode == ErrorCodes.ClientIDInvalid)
					{
						DataResponse<Guid?> refreshResult = await RefreshAuthToken();

						// The retry runs only when renewal returns a non-null Guid. Otherwise the
						// original token error goes back to the caller instead of the refresh
						// error.
						if (refreshResult != null && refreshResult.Data != null)
							response = await GetCascadeGroupLinkages<T>();
						else
						{
							Tools.SetDataResponseList(ref result, response._errorCode, Interfaces.ServerAccess);
							return result;
						}
					}

					// Covers both the plain response and the result of the retried call, whatever
					// error code that retry carries.
					result = response;
				}
				else
					Tools.SetDataResponseList(ref result, ErrorCodes.UnknownErrorOccurred, Interfaces.ServerAccess);
			}

			catch (Exception ex)
			{
				Tools.SetDataResponseList(ref result, ErrorCodes.UnknownErrorOccurred, Interfaces.ServerAccess);
				Tools.PostError(ex, string.Empty);
			}

			return result;
		}
		#endregion GetCascadeGroupLinkages

		#region GetCascadingGroupValue
		/// <summary>
		/// Reads the secondary group value tied to a primary group's value. It uses the same single
		/// renew-and-retry rule as GetCascadeGroupLinkages.
		/// </summary>
		public async Task<DataResponse<string>> GetCascadingGroupValue<T>(int pPrimaryGroupNumber, string pPrimaryGroupValue,
																		int pSecondaryGroupNumber)
		{
			DataResponse<string> result = Tools.GetDefaultResponse<string>();

			try
			{
				// The values are joined into the query without URL encoding. A primary value
				// containing "&" or "=" therefore changes the parameters the server receives.
				string strGETData = "pPrimaryGroupNumber=" + pPrimaryGroupNumber
									+ "&pPrimaryGroupValue=" + pPrimaryGroupValue
									+ "&pSecondaryGroupNumber=" + pSecondaryGroupNumber;

				DataResponse<string> response = await GetData<string>("Group", "GetCascadingGroupValue", strGETData, "",
					WebApiUri.ClientFarmWebAPI);

				if (response != null)
				{
					if (response._errorCode == ErrorCodes.NoValidToken
					 || response._errorCode == ErrorCodes.ClientIDInvalid)
					{
						DataResponse<Guid?> refreshResult = await RefreshAuthToken();

						if (refreshResult != null && refreshResult.Data != null)
							response = await GetCascadingGroupValue<T>(pPrimaryGroupNumber, pPrimaryGroupValue,
																		pSecondaryGroupNumber);
						else
						{
							Tools.SetDataResponse(ref result, response._errorCode, Interfaces.ServerAccess);
							return result;
						}
					}

					result = response;
				}
				else
					Tools.SetDataResponse(ref result, ErrorCodes.UnknownErrorOccurred, Interfaces.ServerAccess);
			}

			catch (Exception ex)
			{
				Tools.SetDataResponse(ref result, ErrorCodes.UnknownErrorOccurred, Interfaces.ServerAccess);
				Tools.PostError(ex, string.Empty);
			}

			return result;
		}
		#endregion GetCascadingGroupValue
		/// <summary>
		/// Function abstracts away a function to Get Encrypt string from the ClientFarm table using the ClientID
		/// </summary>
		/// <param name="pRegistration">Type Registration</param>
		/// <returns>DataResponse of type string</returns>
		#region GetClientFarmEncrypt
		public async Task<DataResponse<string>> GetClientFarmEncrypt(FenteRio.Data.Models.RegistrationModel.Registration pRegistration, int serviceType, string passKey="")
		{
			try
			{
				// DeviceType is sent as 0 unless the registration is the mechanical maintenance
				// app type. In that case the app type number itself is sent.
				int nAppType = 0;
				if (pRegistration.nAppType == (int)AppType.MechanicalMaintenanceAppType)
				{
					nAppType = pRegistration.nAppType;
				}
				string strPostData = "ClientID=" + pRegistration.cClientID+ "&ServiceType=" + serviceType+ "&DeviceType=" + nAppType+ "&passKey=" + passKey+ "";
				// No token refresh here. Failures come back in the response, and exceptions become
				// the default response.
				return await GetData<string>("ClientFarm", "GetClientFarmEncrypt", strPostData, "");
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, string.Empty);
				return Tools.GetDefaultResponse<string>();
			}
		}
		#endregion

		#region GetClientFarmEncryptForASC
		public async Task<DataResponse<string>> GetClientFarmForASCEncrypt(Registration pRegistration,string passKey="")
		{
			try
			{
				// The client ID comes from the current JWT pid rather than from the registration,
				// so a JWT must already be loaded. ServiceType is fixed at 3 for this call.
				string strPostData = "ClientID=" + _context.HRAuth.JWTTokenObj.pid.Trim()+"&ServiceType="+3+"&IsProduction=" + pRegistration.isProduction+ "&passKey=" + passKey + "";
				DataResponse<string> response= new DataResponse<string>();
				// The isProduction flag picks the endpoint. Production uses the default API, and
				// otherwise the QA API is used.
				if(pRegistration.isProduction)
					response= await GetData<string>("ClientFarm", "GetClientFarmForASCEncrypt", strPostData, "");
				else
					response= await GetData<string>("ClientFarm", "GetClientFarmForASCEncrypt", strPostData, "",WebApiUri.QA_NOVAWebAPI);
		
				return response;
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, string.Empty);
				return Tools.GetDefaultResponse<string>();
			}
		}
	#endregion

		#region GetClockAuthentication
		/// <summary>
		/// Signs in a clock device. The credentials go in a JSON body, and the client and clock
		/// version go in the query string.
		/// </summary>
		public async Task<DataResponse<ClockAuthentication>> GetClockAuthentication<T>(string pDeviceID, string pUsername, string pPassword, string
		pClientID, string pClockVersion)
		{
			DataResponse<ClockAuthentication> result = Tools.GetDefaultResponse<ClockAuthentication>();

			AuthPostObject objToShip = new AuthPostObject();
			objToShip.DeviceID = pDeviceID;
			objToShip.Login = pUsername;
			objToShip.Password = pPassword;
			// IsUser is sent as null, so the service does not get a user or device choice from
			// this call.
			objToShip.IsUser = null;

			string jsonToShip = JsonConvert.SerializeObject(objToShip);

			bool bollServiceLoaded = true;
			// The bool turns into "True" in the query. ClockVersion gets the fixed prefix "NT55M
			// Ver ", so a version of "2.1" is sent as "NT55M Ver 2.1".
			string strGETData = "MultiLanguageFunckeyDL=" + bollServiceLoaded + "" + "&ClientID=" + pClientID + "&ClockVersion=NT55M Ver " + pClockVersion;

			DataResponse<T> response = await GetData<T>("ClockAuthentication", "GetClockAuthentication",
													 strGETData, jsonToShip, WebApiUri.ClientFarmWebAPI);

			if (response != null)
				result = (object)response as DataResponse<ClockAuthentication>;

			return result;
		}
		#endregion
	}
}
