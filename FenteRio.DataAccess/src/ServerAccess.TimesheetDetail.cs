/*
 * Fetches timesheet detail lists from the remote API by building query strings, passing them to
 * GetDataList and turning failures into error codes on the shared response type.
 * GetTimesheetDetail reads the access sequence from the context's current profile. When that call
 * reports an authentication failure or an expired token, it refreshes the token once and repeats
 * the same request. GetTimesheetsByTagId takes the access sequence from its caller and sends one
 * request for a date range. Both start from a default response list, mark it through
 * Tools.SetDataResponseList on failure and pass unexpected exceptions to Tools.PostError.
 */
using System;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.Base;
using System.Diagnostics.Contracts;
using Newtonsoft.Json.Linq;
using System.Linq;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.TimesheetModel;

namespace FenteRio.DataAccess
{
	internal partial class ServerAccess
	{
		#region Misc Methods

		#endregion

		#region Timesheet Methods

		/// <summary>
		/// On success the server's list is returned unchanged; a null context Access gives
		/// InvalidAuthToken, and a null result gives CantRetrieveData.
		/// </summary>
		public async Task<DataResponseList<T>> GetTimesheetDetail<T>(int pEmployeeSeq, PayPeriod pPayPeriod, DateTime? pLastPunchDate)
		{
			DataResponseList<T> response = Tools.GetDefaultResponseList<T>();
			DataResponseList<T> getTimesheetDetailResponse = null;

			try
			{
				// Stays 0 when the profile's User or Employee entry is null, and the request is
				// still sent with AccessSeq=0.
				int iAccessSeq = 0;
				if (this._context.Access != null)
				{
					// Every profile type other than User takes the sequence from the Employee
					// entry.
					if (this._context.CurrentProfileType == ProfileType.User)
					{
						if (this._context.Access.User != null)
						{
							iAccessSeq = this._context.Access.User.iAccessSeq;
						}
					}
					else
					{
						if (this._context.Access.Employee != null)
						{
							iAccessSeq = this._context.Access.Employee.iAccessSeq;
						}
					}

					// A null pLastPunchDate is written as an empty string, so the query then
					// ends in "LastPunchDate=" with no value.
					string queryString =
						"AccessSeq=" + iAccessSeq +
						"&EmployeeSeq=" + pEmployeeSeq +
						"&PayPeriod=" + pPayPeriod +
						"&LastPunchDate=" + Uri.EscapeDataString(Convert.ToString(pLastPunchDate, System.Globalization.CultureInfo.InvariantCulture));

					// The last argument is empty here, while the tag-id query passes
					// "TimesheetManagement".
					getTimesheetDetailResponse = await GetDataList<T>("TimesheetDetail", "GetTimesheetDetail", queryString, "");

					if (getTimesheetDetailResponse == null)
					{
						Tools.SetDataResponseList(ref response, ErrorCodes.CantRetrieveData, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
						return response;
					}

					//Check API server for auth failure
					if (getTimesheetDetailResponse._errorCode == ErrorCodes.ApiAuthenticationFailure ||
						getTimesheetDetailResponse._errorCode == ErrorCodes.ApiAuthTokenExpired)
					{
						//Try one refresh
						var refreshResponse = await RefreshAuthToken("");

						//Validate Response
						if (refreshResponse != null && refreshResponse.Data.HasValue)
						{
							//Refresh Issued, try again
							getTimesheetDetailResponse = await GetDataList<T>("TimesheetDetail", "GetTimesheetDetail", queryString, "");
							// Only one retry is made; if the second call again reports an auth
							// error, that response is returned as it stands.
							if (getTimesheetDetailResponse == null)
							{
								Tools.SetDataResponseList(ref response, ErrorCodes.CantRetrieveData, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
								return response;
							}
						}
						else
						{
							// The refresh gave no usable value, so the caller gets the original
							// auth error code rather than CantRetrieveData.
							Tools.SetDataResponseList(ref response, getTimesheetDetailResponse._errorCode, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
							return response;
						}
					}

					response = getTimesheetDetailResponse;
					getTimesheetDetailResponse = null;
				}
				else
				{
					Tools.SetDataResponseList(ref response, ErrorCodes.InvalidAuthToken, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
				}
			}
			catch (Exception e)
			{
				// Exceptions from the request or the refresh both end here and surface only as
				// CantRetrieveData.
				Tools.SetDataResponseList(ref response, ErrorCodes.CantRetrieveData, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
				Tools.PostError(e);
			}
			return response;
		}

		/// <summary>
		/// The caller supplies the access sequence, so the context's profile is not consulted. Both
		/// dates are written with the invariant culture and then escaped for the query.
		/// </summary>
		public async Task<DataResponseList<TimesheetDetailV2>> GetTimesheetsByTagId(int iAccessSeq, int EmpSeq, DateTime StartDate, DateTime EndDate)
		{  
			DataResponseList<TimesheetDetailV2> response = Tools.GetDefaultResponseList<TimesheetDetailV2>();
			DataResponseList<TimesheetDetailV2> getTimesheetDetailByTagIdResponse = null;
			try
			{
				string queryString =
				"AccessSeq=" + iAccessSeq +
				"&EmployeeSeq=" + EmpSeq +
				"&StartDate=" + Uri.EscapeDataString(StartDate.ToString(System.Globalization.CultureInfo.InvariantCulture)) +
				"&EndDate=" + Uri.EscapeDataString(EndDate.ToString(System.Globalization.CultureInfo.InvariantCulture));
				
				// No token refresh is attempted here, so an auth error code from the server
				// reaches the caller unchanged.
				getTimesheetDetailByTagIdResponse = await GetDataList<TimesheetDetailV2>("TimesheetDetail", "GetTimesheetsByTagId", queryString, "TimesheetManagement");

				if (getTimesheetDetailByTagIdResponse == null)
				{
					Tools.SetDataResponseList(ref response, ErrorCodes.CantRetrieveData, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
					return response;
				}

				if (getTimesheetDetailByTagIdResponse != null)
				{
					response = getTimesheetDetailByTagIdResponse;
				}
				else
				{
					//Return not found error code (received null from DB)
					Tools.SetDataResponseList(ref response, getTimesheetDetailByTagIdResponse._errorCode, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
				}
				getTimesheetDetailByTagIdResponse = null;
			}
			catch (Exception e)
			{
				// Any exception replaces the response with CantRetrieveData and is then logged.
				Tools.SetDataResponseList(ref response, ErrorCodes.CantRetrieveData, FenteRio.Data.Enumerations.Interfaces.ServerAccess);
				Tools.PostError(e);
			}
			return response;
		}

		#endregion

	}
}
