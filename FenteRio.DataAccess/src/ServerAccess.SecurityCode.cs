/*
 * Sends requests to the server for device registration, connectivity checks, dependent records and
 * expense details. Each call wraps its outcome in a DataResponse carrying an error code and an
 * interface ID, so callers check codes instead of catching exceptions. Exceptions are logged
 * through Tools.PostError and turned into error codes. URIs and registration values come from the
 * shared _context, and pings go through the separate _pingClient. Saving an expense detail
 * refreshes the auth token and retries once when the server rejects the token.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.DependentModel;
using FenteRio.Data.Models.Base.EmployeeModel;
using FenteRio.Data.Models.Base.ExpenseModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.DependentModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ExpenseModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using DependentPost = FenteRio.Data.Models.DependentModel.DependentPost;
using EmployeeProfile = FenteRio.Data.Models.EmployeeModel.EmployeeProfile;
using ExpenseSheet = FenteRio.Data.Models.ExpenseModel.ExpenseSheet;
using ExpenseDetail = FenteRio.Data.Models.ExpenseModel.ExpenseDetail;
using Registration = FenteRio.Data.Models.Base.RegistrationModel.Registration;
using RequestSecurityCodePostObject = FenteRio.Data.Models.RegistrationModel.RequestSecurityCodePostObject;

namespace FenteRio.DataAccess
{
	internal partial class ServerAccess
	{
		/// <summary>
		/// Data is "True" or "False" from bool.ToString() when the server answers, and lowercase
		/// "false" when the reply is empty or an exception occurs.
		/// </summary>
		public async Task<DataResponse<string>> RequestSecurityCode(
			Registration pRegistration,
			string pPassword,
			string pSendTokenTo)
		{
			string content;
			try
			{
				content = JsonConvert.SerializeObject(new RequestSecurityCodePostObject()
				{
					UserID = pRegistration.cRegisterUserID,
					Password = pPassword,
					Destination = pSendTokenTo
				});
				DataResponse<string> dataResponse = new DataResponse<string>();

				string strUri = _context.GetWebApiUri("STS/DeviceRegistration", "RequestSecurityCode", "", WebApiUri.HCM);
				// The post is authorised with the registration's cVerifyToken. An empty reply is
				// treated as a failed send in the else branch below.
				string str1 = await this.PostRegHCMJsonData(strUri, content, pRegistration.cVerifyToken);
				if (str1 != "")
				{
					HCMDataResponse hcmDataResponse = JsonConvert.DeserializeObject<HCMDataResponse>(str1);
					dataResponse.Data = hcmDataResponse.success.ToString();
					dataResponse._interfaceID = Interfaces.iClassRegistrationAccess;
					if (hcmDataResponse.success)
					{
						dataResponse._errorCode = ErrorCodes.NoError;
						dataResponse._errorDescription = "";
					}
					else
					{
						dataResponse._errorCode = ErrorCodes.SendRequestFailed;
						dataResponse._errorDescription = hcmDataResponse.message;
					}
				}
				else
				{
					dataResponse.Data = "false";
					dataResponse._interfaceID = Interfaces.iClassRegistrationAccess;
					dataResponse._errorCode = ErrorCodes.SendRequestFailed;
					dataResponse._errorDescription = "";
				}
				return dataResponse;
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
				DataResponse<string> dataResponse = new DataResponse<string>();
				dataResponse.Data = "false";
				// The exception path reports iClassServerAccess instead of
				// iClassRegistrationAccess, which separates local failures from failures the
				// server reports.
				dataResponse._interfaceID = Interfaces.iClassServerAccess;
				dataResponse._errorCode = ErrorCodes.SendGeneralError;
				dataResponse._errorDescription = "";
				return dataResponse;
			}
		}

		public async Task<DataResponse<string>> PingService(int pUserKey)
		{
			StringBuilder pingUri = new StringBuilder();
			string header = "";
			try
			{
				pingUri.Append(_context.Registration.cPingUri + "/");
				pingUri.Append("ping.html");
				HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, pingUri.ToString());
				// The GET goes through _pingClient rather than the JSON post helpers, to the page
				// "ping.html" under the registration's cPingUri.
				HttpResponseMessage pingResponse = await _pingClient.SendAsync(request);
				if (pingResponse.IsSuccessStatusCode)
				{
					header = await pingResponse.Content.ReadAsStringAsync();
				}
				// A non-success status and a successful reply with an empty body both leave header
				// as "". Either case is reported as SendNoNetConnError.
				if (header != "")
				{
					DataResponse<string> result = new DataResponse<string>()
					{
						Data = header,
						_errorCode = ErrorCodes.NoError,
					};
					return result;
				}
				// Only the error code is set here, so _interfaceID keeps its default value.
				return new DataResponse<string>()
				{
					_errorCode = ErrorCodes.SendNoNetConnError,
				};
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
				return new DataResponse<string>()
				{
					_errorCode = ErrorCodes.SendException,
				};
			}
		}

		public async Task<DataResponse<bool>> PostDependentData(DependentPost pPostObj)
		{
			// The response starts from the shared default, and each branch below overwrites only
			// the fields it needs.
			DataResponse<bool> response = Tools.GetDefaultResponse<bool>();
			try
			{
				string jsonObj = JsonConvert.SerializeObject(pPostObj);
				string responseObj = await this.PostHCMJsonData(_context.GetWebApiUri("Dependents", "Save", "", WebApiUri.HCM), jsonObj, "");
				if (responseObj != "")
				{
					// The reply body must be a JSON boolean such as true. Any other text throws,
					// and the catch block reports GetJsonDataError.
					bool jsonRetVal = JsonConvert.DeserializeObject<bool>(responseObj);
					response.Data = jsonRetVal;
					response._errorCode = ErrorCodes.NoError;
					response._interfaceID = Interfaces.iClassDataObject;
				}
				else
				{
					Tools.SetDataResponse<bool>(ref response, ErrorCodes.GetJsonDataError, Interfaces.iClassServerAccess);
				}
			}
			catch (Exception ex)
			{
				Tools.SetDataResponse<bool>(ref response, ErrorCodes.GetJsonDataError, Interfaces.iClassServerAccess);
				Tools.PostError(ex, "");
			}
			return response;
		}

		public async Task<DataResponse<ExpenseSheet>> SaveExpenseDetail(
			ExpenseSheet pExpenseSheetObject,
			ExpenseDetail pExpenseDetailObject,
			bool pConnected)
		{
			DataResponse<ExpenseSheet> response = Tools.GetDefaultResponse<ExpenseSheet>();
			// When the caller reports no connection, no request is made and SendNoNetConnError is
			// returned at once.
			if (pConnected)
			{
				try
				{
					string requestParam = JsonConvert.SerializeObject(new ExpensePostObject()
					{
						ExpenseSheet = pExpenseSheetObject,
						ExpenseDetail = pExpenseDetailObject
					});

					DataResponse<ExpenseSheet> data = await this.GetData<ExpenseSheet>("Expense", "SaveExpenseDetail", "", requestParam, WebApiUri.NOVA);
					DataResponse<ExpenseSheet> dataRec = data;
					if (dataRec != null)
					{
						switch (dataRec._errorCode)
						{
							// For a missing or invalid token, the token is refreshed once and the
							// same requestParam is sent again. There is no further loop.
							case ErrorCodes.AuthTokenMissing:
							case ErrorCodes.AuthTokenInvalid:
								DataResponse<Guid?> dataResponse = await this.RefreshAuthToken("");
								// The refresh counts as successful only when it returns a Guid in
								// Data.
								if (dataResponse != null && dataResponse.Data.HasValue)
								{
									data = await this.GetData<ExpenseSheet>("Expense", "SaveExpenseDetail", "", requestParam, WebApiUri.NOVA);
									dataRec = data;
									// The retry's response is returned as it stands, even if it
									// carries another auth error.
									if (dataRec != null)
										response = dataRec;
									else
										Tools.SetDataResponse<ExpenseSheet>(ref response, ErrorCodes.GetJsonDataError, Interfaces.iClassServerAccess);
								}
								else
								{
									// When the refresh fails, the first call's auth error code is
									// passed on.
									Tools.SetDataResponse<ExpenseSheet>(ref response, dataRec._errorCode, Interfaces.iClassServerAccess);
								}
								break;
							default:
								// Any other code, including NoError, returns the server's response
								// unchanged.
								response = dataRec;
								break;
						}
					}
					else
					{
						Tools.SetDataResponse<ExpenseSheet>(ref response, ErrorCodes.GetJsonDataError, Interfaces.iClassServerAccess);
					}
				}
				catch (Exception ex)
				{
					Tools.SetDataResponse<ExpenseSheet>(ref response, ErrorCodes.GetJsonDataError, Interfaces.iClassServerAccess);
					Tools.PostError(ex, "");
				}
			}
			else
			{
				Tools.SetDataResponse<ExpenseSheet>(ref response, ErrorCodes.SendNoNetConnError, Interfaces.iClassServerAccess);
			}
			return response;
		}
	}
}
