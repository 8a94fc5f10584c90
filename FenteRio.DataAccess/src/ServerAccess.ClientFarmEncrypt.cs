/*
 * These ServerAccess methods build a query string from their arguments and fetch the result
 * through the shared GetData helper. The two encrypt lookups catch any exception, report it with
 * Tools.PostError and return Tools.GetDefaultResponse instead. The clock authentication call also
 * serializes the credentials to JSON as a request body, then casts the generic response to the
 * ClockAuthentication type.
 */
using System;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.DataAccess;
using Plugin.Geolocator.Abstractions;
using FenteRio.Data.Models.Base.AuthenticationModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.JWTModel;
using ClockAuthentication = FenteRio.Data.Models.AuthenticationModel.ClockAuthentication;
using FenteRio.Data.Models;
using Newtonsoft.Json;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.GroupModel;

namespace FenteRio.DataAccess
{
	internal partial class ServerAccess
	{
		#region GetCascadeGroupLinkages

		#endregion GetCascadeGroupLinkages

		#region GetCascadingGroupValue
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
				// DeviceType defaults to 0. The app type is sent only when it is the mechanical
				// maintenance type, and every other type is reported as 0.
				int nAppType = 0;
				if (pRegistration.nAppType == (int)AppType.MechanicalMaintenanceAppType)
				{
					nAppType = pRegistration.nAppType;
				}
				// Values are concatenated without URL encoding. An empty passKey still leaves a
				// trailing "passKey=" pair.
				string strPostData = "ClientID=" + pRegistration.cClientID+ "&ServiceType=" + serviceType+ "&DeviceType=" + nAppType+ "&passKey=" + passKey+ "";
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
				// The client ID is taken from the JWT token's pid rather than from pRegistration,
				// and ServiceType is fixed at 3. If HRAuth or its token is null, the catch block
				// returns the default response.
				string strPostData = "ClientID=" + _context.HRAuth.JWTTokenObj.pid.Trim()+"&ServiceType="+3+"&IsProduction=" + pRegistration.isProduction+ "&passKey=" + passKey + "";
				DataResponse<string> response= new DataResponse<string>();
				// Production requests use GetData's default address, while non-production requests
				// go to WebApiUri.QA_NOVAWebAPI.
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
		public async Task<DataResponse<ClockAuthentication>> GetClockAuthentication<T>(string pDeviceID, string pUsername, string pPassword, string
		pClientID, string pClockVersion)
		{
			DataResponse<ClockAuthentication> result = Tools.GetDefaultResponse<ClockAuthentication>();

			AuthPostObject objToShip = new AuthPostObject();
			objToShip.DeviceID = pDeviceID;
			objToShip.Login = pUsername;
			objToShip.Password = pPassword;
			objToShip.IsUser = null;

			string jsonToShip = JsonConvert.SerializeObject(objToShip);

			bool bollServiceLoaded = true;
			// The bool is written as "True". The clock version is sent behind a fixed model
			// prefix.
			string strGETData = "MultiLanguageFunckeyDL=" + bollServiceLoaded + "" + "&ClientID=" + pClientID + "&ClockVersion=NT55M Ver " + pClockVersion;

			// This method has no try/catch, so exceptions from serialization or GetData reach the
			// caller.
			DataResponse<T> response = await GetData<T>("ClockAuthentication", "GetClockAuthentication",
													 strGETData, jsonToShip, WebApiUri.ClientFarmWebAPI);

			// The default result survives only a null response. When T is not ClockAuthentication,
			// the as-cast yields null.
			if (response != null)
				result = (object)response as DataResponse<ClockAuthentication>;

			return result;
		}
		#endregion
	}
}
