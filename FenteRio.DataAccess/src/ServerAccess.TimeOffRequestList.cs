/*
 * Fetches submit-rule questions, time-off requests and workflow schedules from the server's Punch
 * and TimeOff endpoints through the shared GetDataList helper, and looks up a time zone by
 * coordinates from the Google Maps time zone service. Each server method starts from a default
 * response list and replaces it with the server's result or with an error code set through
 * Tools.SetDataResponseList, so callers get a response object instead of an exception. The three
 * TimeOff calls follow one pattern: build a query string, send the request, refresh the auth token
 * once and retry on ExpiredToken or MissingParameter, then fill each item's display name from
 * _context.Settings.
 */
#region Using Directives

using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.PunchModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.SubmitRuleModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using TimeZone = FenteRio.Data.Models.Base.PunchModel.TimeZone;

#endregion Using Directives

namespace FenteRio.DataAccess
{
	internal partial class ServerAccess
	{
		#region Public Methods

		/// <summary>
		/// Unlike the TimeOff calls below, this method checks login and profile state before
		/// calling and does no token refresh, so the server response is passed back as received.
		/// </summary>
		public async Task<DataResponseList<SubmitRule>> GetSubmitRuleQuestions()
		{
			DataResponseList<SubmitRule> dataResponseList = Tools.GetDefaultResponseList<SubmitRule>();

			// Either the user auth token or the clock auth token is enough; only when both are
			// null does the result become NotLoggedIn.
			if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
				Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.NotLoggedIn, Interfaces.ServerAccess);
			else if (_context.Profile == null || (_context.Profile.Employee == null && _context.Profile.User == null && _context.ClockProfile == null))
				Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalNoProfileOrType, Interfaces.ServerAccess);
			else
			{
				try
				{
					// No query parameters are sent to this endpoint.
					string queryString = "";
					DataResponseList<SubmitRule> res = await GetDataList<SubmitRule>("Punch", "GetSubmitRuleQuestions", queryString, "");

					if (res != null)
						dataResponseList = res;
					else
						Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);

				}
				catch (Exception ex)
				{
					// Exceptions are posted through PostError and turned into LocalDataFailed, so
					// they never reach the caller.
					Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
					Tools.PostError(ex);
				}
			}

			return dataResponseList;
		}

		public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequestById<T>(int pScheduleSeq)
		{
			DataResponseList<TimeOffRequest> dataResponseList = Tools.GetDefaultResponseList<TimeOffRequest>();

			try
			{
				string queryString = "iScheduleSeq=" + pScheduleSeq.ToString();
				DataResponseList<TimeOffRequest> res = await GetDataList<TimeOffRequest>("TimeOff", "GetTimeOffRequestById", queryString, "");

				if (res != null)
				{
					// An ExpiredToken or MissingParameter code triggers one token refresh and a
					// single retry of the same query; if the refresh returns no Guid, the original
					// error code is returned and nothing further runs.
					if (res._errorCode == ErrorCodes.ExpiredToken || res._errorCode == ErrorCodes.MissingParameter)
					{
						DataResponse<Guid?> refreshResult = await RefreshAuthToken("");
						if (refreshResult != null && refreshResult.Data != null)
							res = await GetDataList<TimeOffRequest>("TimeOff", "GetTimeOffRequestById", queryString, "");
						else
						{
							Tools.SetDataResponseList(ref dataResponseList, res._errorCode, Interfaces.ServerAccess);
							return dataResponseList;
						}
					}

					// Only a non-null list counts as success; each request's cEmployeeFullName is
					// rebuilt in place from its ID, first and last name, using the display setting
					// and language in _context.Settings.
					if (res.DataList != null)
					{
						using (IEnumerator<TimeOffRequest> e = res.DataList.GetEnumerator())
						{
							while (e.MoveNext())
							{
								TimeOffRequest element = e.Current;
								element.cEmployeeFullName = Tools.GetEmployeeDisplayString(element.cEmployeeID,
																							element.cEmployeeFirstName,
																							element.cEmployeeLastName,
																							_context.Settings.nEmployeeDisplayEnum,
																							_context.Settings.cLanguage);
							}
						}

						// The server response, now with names filled in, is returned with its own
						// error code.
						dataResponseList = res;
						dataResponseList.DataList = res.DataList;
					}
					else
						Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				}
				else
				{
					Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				}
			}
			catch (Exception ex)
			{
				Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				Tools.PostError(ex);
			}

			return dataResponseList;
		}

		public async Task<DataResponseList<TimeOffRequest>> GetTimeOffRequests<T>(DateTime? pStartDate, DateTime? pEndDate, int? pEmployeeSeq, bool WithFMLA, int pUserSeq)
		{
			DataResponseList<TimeOffRequest> dataResponseList = Tools.GetDefaultResponseList<TimeOffRequest>();

			try
			{
				string queryString = "";
				// Each optional filter is added only when it has a value, and an '&' is placed
				// before every filter after the first.
				if (pStartDate != null)
				{
					if (queryString != "") queryString += "&";
					// Dates are formatted with the invariant culture and are not URL-encoded.
					queryString += "dStartDate=" + pStartDate.Value.ToString(CultureInfo.InvariantCulture);
				}
				if (pEndDate != null)
				{
					if (queryString != "") queryString += "&";
					queryString += "dEndDate=" + pEndDate.Value.ToString(CultureInfo.InvariantCulture);
				}
				if (pEmployeeSeq != null)
				{
					if (queryString != "") queryString += "&";
					queryString += "iEmployeeSeq=" + pEmployeeSeq.ToString();
				}

				// The user filter applies only when the profile has a User. A pUserSeq above zero
				// takes priority; otherwise the profile's own iSeq is used if the current profile
				// type is User. Example: pUserSeq 0, type User, iSeq 12 gives iUserSeq=12. With no
				// User on the profile, pUserSeq is ignored.
				int iUserSeq = 0;
				if (_context.Profile != null && _context.Profile.User != null)
				{
					if (_context.CurrentProfileType == ProfileType.User || pUserSeq > 0)
					{
						iUserSeq = (pUserSeq > 0) ? pUserSeq : _context.Profile.User.iSeq;
					}
				}
				if (iUserSeq > 0)
				{
					if (queryString != "") queryString += "&";
					queryString += "iUserSeq=" + iUserSeq.ToString();
				}


				// WithFMLA is always sent, last, as bool.ToString ("True" or "False"). With only
				// pEmployeeSeq 5 set, no user filter and WithFMLA true, the query is
				// "iEmployeeSeq=5&WithFMLA=True".
				if (queryString != "") queryString += "&";
				queryString += "WithFMLA=" + WithFMLA.ToString();
				DataResponseList<TimeOffRequest> res = await GetDataList<TimeOffRequest>("TimeOff", "GetTimeOffRequests", queryString, "");

				if (res != null)
				{
					// This uses the same single refresh-and-retry as GetTimeOffRequestById, with
					// the same query string.
					if (res._errorCode == ErrorCodes.ExpiredToken || res._errorCode == ErrorCodes.MissingParameter)
					{
						DataResponse<Guid?> refreshResult = await RefreshAuthToken("");
						if (refreshResult != null && refreshResult.Data != null)
							res = await GetDataList<TimeOffRequest>("TimeOff", "GetTimeOffRequests", queryString, "");
						else
						{
							Tools.SetDataResponseList(ref dataResponseList, res._errorCode, Interfaces.ServerAccess);
							return dataResponseList;
						}
					}

					// Display names are filled the same way as in GetTimeOffRequestById before the
					// response is returned.
					if (res.DataList != null)
					{
						using (IEnumerator<TimeOffRequest> e = res.DataList.GetEnumerator())
						{
							while (e.MoveNext())
							{
								TimeOffRequest element = e.Current;
								element.cEmployeeFullName = Tools.GetEmployeeDisplayString(element.cEmployeeID,
																							element.cEmployeeFirstName,
																							element.cEmployeeLastName,
																							_context.Settings.nEmployeeDisplayEnum,
																							_context.Settings.cLanguage);
							}
						}

						dataResponseList = res;
						dataResponseList.DataList = res.DataList;
					}
					else
						Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				}
				else
				{
					Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				}
			}
			catch (Exception ex)
			{
				Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				Tools.PostError(ex);
			}

			return dataResponseList;
		}

		public async Task<DataResponseList<T>> GetWorkflow<T>(DateTime pPayPeriodStart, DateTime pPayPeriodEnd, int pEmployeeSeq)
		{
			DataResponseList<T> dataResponseList = Tools.GetDefaultResponseList<T>();

			try
			{
				// Both dates are always sent. The employee filter is added only when pEmployeeSeq
				// is above zero, so passing 0 leaves it out.
				string queryString = "dStartDate=" + pPayPeriodStart.ToString(CultureInfo.InvariantCulture);
				queryString += "&dEndDate=" + pPayPeriodEnd.ToString(CultureInfo.InvariantCulture);
				if (pEmployeeSeq > 0) queryString += "&iEmployeeSeq=" + pEmployeeSeq.ToString();

				DataResponseList<T> res = await GetDataList<T>("TimeOff", "GetWorkflow", queryString, "");

				if (res != null)
				{
					// On ExpiredToken or MissingParameter, the token is refreshed once and the
					// same workflow query is retried.
					if (res._errorCode == ErrorCodes.ExpiredToken || res._errorCode == ErrorCodes.MissingParameter)
					{
						DataResponse<Guid?> refreshResult = await RefreshAuthToken("");
						if (refreshResult != null && refreshResult.Data != null)
							res = await GetDataList<T>("TimeOff", "GetWorkflow", queryString, "");
						else
						{
							Tools.SetDataResponseList(ref dataResponseList, res._errorCode, Interfaces.ServerAccess);
							return dataResponseList;
						}
					}

					if (res.DataList != null)
					{
						using (IEnumerator<T> e = res.DataList.GetEnumerator())
						{
							while (e.MoveNext())
							{
								// Each element must be a Schedule or a subclass of it. For any
								// other T, the as cast yields null, the dereference throws, and
								// the catch below returns LocalDataFailed.
								T element = e.Current;
								(element as Schedule).cEmployeeFullName = Tools.GetEmployeeDisplayString((element as Schedule).cEmployeeID,
																											(element as Schedule).cEmployeeFirstName,
																											(element as Schedule).cEmployeeLastName,
																											_context.Settings.nEmployeeDisplayEnum,
																											_context.Settings.cLanguage);
							}
						}

						dataResponseList = res;
						dataResponseList.DataList = res.DataList;
					}
					else
						Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				}
				else
				{
					Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				}
			}
			catch (Exception ex)
			{
				Tools.SetDataResponseList(ref dataResponseList, ErrorCodes.LocalDataFailed, Interfaces.ServerAccess);
				Tools.PostError(ex);
			}

			return dataResponseList;
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// lat, lon and timestamp are placed into the request exactly as passed, with no encoding.
		/// </summary>
		private async Task<TimeZone> GetTimeZoneFromGoogleAPI(string lat, string lon, string timestamp)
		{
			TimeZone timeZone = null;

			try
			{
				string url = $"https://maps.googleapis.com/maps/api/timezone/json?location={lat},{lon}&timestamp={timestamp}&key=YOUR_GOOGLE_MAPS_API_KEY";
				HttpClient httpClient = new HttpClient();
				string response = await httpClient.GetStringAsync(url);
				// The JSON body is mapped onto TimeZone by Json.NET; any network or parsing
				// failure is posted and the method returns null, so callers must handle a null
				// result.
				timeZone = JsonConvert.DeserializeObject<TimeZone>(response);
			}
			catch (Exception Ex)
			{
				Tools.PostError(Ex);
			}

			return timeZone;
		}

		#endregion Private Methods
	}
}
