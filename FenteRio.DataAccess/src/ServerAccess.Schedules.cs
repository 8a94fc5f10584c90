/*
 * Sends three scheduling queries to the scheduling web API and returns their results as a
 * DataResponseList. Each method builds a query string from the current context, fetches with
 * GetDataList, and on a RefreshToken or RefreshLogin error code calls RefreshAuthToken once before
 * sending the same request again. A null response or any exception becomes WebServiceError, and
 * exceptions are also handed to Tools.PostError. If the needed context part is missing, no request
 * is sent and AccessNotSet or ProfileNotSet is returned. The schedules-by-date query also fills in
 * each schedule's display name from the context settings.
 */
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.TimeOffHRModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
	internal partial class ServerAccess
	{

		/// <summary>
		/// Chooses the access sequence from the user or the employee access record, depending on
		/// CurrentProfileType. If the chosen record is null, lAccessSeq stays 0 and the request is
		/// still sent with AccessSeq=0.
		/// </summary>
		public async Task<DataResponseList<T>> GetScheduleRequestPayCodes<T>()
		{
			var lResponse = Tools.GetDefaultResponseList<T>();
			var lAccessSeq = 0;
			// Only a null _context.Access stops the request here. A missing user or employee
			// record inside it does not.
			if (_context.Access != null)
			{
				if (_context.CurrentProfileType == ProfileType.User)
				{
					if (_context.Access.User != null)
						lAccessSeq = _context.Access.User.iAccessSeq;
				}
				else
				{
					if (_context.Access.Employee != null)
						lAccessSeq = _context.Access.Employee.iAccessSeq;
				}
				
				try
				{
					// For an access sequence of 12, the query is "AccessSeq=12".
					var lParam = "AccessSeq=" + lAccessSeq.ToString();
					var lDataResponseList = await GetDataList<T>("PayCode", "GetScheduleRequestPayCodes", lParam, "", WebApiUri.SchedulingUri);
                    if (lDataResponseList != null)
                    {
                        // When the server asks for a renewed token or login, the token is renewed
                        // once and the same request is sent once more. The retry's result then
                        // replaces this response.
                        if (lDataResponseList._errorCode == ErrorCodes.RefreshToken || lDataResponseList._errorCode == ErrorCodes.RefreshLogin)
                        {
                            // If the refresh returns null or no Data, the caller gets the server's
                            // original RefreshToken or RefreshLogin code rather than
                            // WebServiceError. That lets the caller tell that a new login is
                            // needed.
                            var lAuthToken = await RefreshAuthToken("");
                            if (lAuthToken != null && lAuthToken.Data != null)
                            {
                                lDataResponseList = await GetDataList<T>("PayCode", "GetScheduleRequestPayCodes", lParam, "", WebApiUri.SchedulingUri);
                                // A retry that again returns a refresh code is not refreshed a
                                // second time. It is passed through as the result below.
                                if (lDataResponseList == null)
                                {
                                    Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
                                    return lResponse;
                                }
                            }
                            else
                            {
                                Tools.SetDataResponseList<T>(ref lResponse, lDataResponseList._errorCode, Interfaces.WebServiceError);
                                return lResponse;
                            }
                        }
						// The server response replaces the default response as a whole, error code
						// included. Any other server error code therefore reaches the caller
						// unchanged.
						lResponse = lDataResponseList;
					}
					else
						Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
				}
				catch (Exception Ex)
				{
					// Exceptions from GetDataList and from RefreshAuthToken both end here, so the
					// caller only ever sees WebServiceError for them.
					Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
					Tools.PostError(Ex);
				}
			}
			else
				Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.AccessNotSet, Interfaces.WebServiceError);

			return lResponse;
		}

		/// <summary>
		/// Reads the employee from _context.Profile, not from _context.Access. It therefore needs
		/// an employee profile whatever CurrentProfileType is.
		/// </summary>
		public async Task<DataResponseList<T>> GetScheduleTemplates<T>()
		{
			var lResponse = Tools.GetDefaultResponseList<T>();
			var lAccessSeq = 0;
			var lEmployeeSeq = 0;
			if (_context.Profile != null && _context.Profile.Employee != null)
			{
				lAccessSeq = _context.Profile.Employee.iAccessSeq;
				lEmployeeSeq = _context.Profile.Employee.iSeq;
				try
				{
					// For access sequence 12 and employee sequence 7, the query is
					// "AccessSeq=12&EmployeeSeq=7".
					var lParam = "AccessSeq=" + lAccessSeq.ToString() + "&EmployeeSeq=" + lEmployeeSeq.ToString();
					var lDataResponseList = await GetDataList<T>("ScheduleTemplate", "GetScheduleTemplates", lParam, "", WebApiUri.SchedulingUri);
                    if (lDataResponseList != null)
                    {
                        // Same renewal and retry rule as the pay code request: the same request is
                        // sent once more.
                        if (lDataResponseList._errorCode == ErrorCodes.RefreshToken || lDataResponseList._errorCode == ErrorCodes.RefreshLogin)
                        {
                            var lAuthToken = await RefreshAuthToken("");
                            if (lAuthToken != null && lAuthToken.Data != null)
                            {
                                lDataResponseList = await GetDataList<T>("ScheduleTemplate", "GetScheduleTemplates", lParam, "", WebApiUri.SchedulingUri);
                                if (lDataResponseList == null)
                                {
                                    Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
                                    return lResponse;
                                }
                            }
                            else
                            {
                                // A failed refresh again returns the server's refresh code, so the
                                // caller can send the user to log in.
                                Tools.SetDataResponseList<T>(ref lResponse, lDataResponseList._errorCode, Interfaces.WebServiceError);
                                return lResponse;
                            }
                        }
						lResponse = lDataResponseList;
					}
					else
						Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
				}
				catch (Exception Ex)
				{
					Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
					Tools.PostError(Ex);
				}
			}
			else
				Tools.SetDataResponseList<T>(ref lResponse, ErrorCodes.ProfileNotSet, Interfaces.WebServiceError);

			return lResponse;
		}

		/// <summary>
		/// Needs a user profile. The work date and the optional group values form the server-side
		/// filter, and the result is always a Schedule list.
		/// </summary>
		public async Task<DataResponseList<Schedule>> GetSchedulesByDate<T>(DateTime pWorkDate, List<GroupValue> pGroupValueList)
		{
			var lResponse = Tools.GetDefaultResponseList<Schedule>();
			var lUserSeq = 0;
			if (_context.Profile != null && _context.Profile.User != null)
			{
				lUserSeq = _context.Profile.User.iSeq;
				try
				{
					// Builds comma-separated "group:value" pairs. For example, values {3,41} and
					// {5,9} give "3:41,5:9". A null or empty list leaves the filter empty, and
					// "GroupFilter=" is still sent.
					var lGroupFilter = "";
					if (pGroupValueList != null)
					{
					    foreach(var lGroupValue in pGroupValueList)
					    {
  					        if (lGroupFilter != "")
  						      lGroupFilter = lGroupFilter + ",";
						    lGroupFilter = lGroupFilter + lGroupValue.iGroupNumber.ToString() + ":" + lGroupValue.iGroupValueSeq.ToString();
					    }
					}
					// The "s" format with the invariant culture gives yyyy-MM-ddTHH:mm:ss whatever
					// the device culture is. No time zone offset is included.
					var lParam = "WorkDate=" + pWorkDate.ToString("s", CultureInfo.InvariantCulture) + "&UserSeq=" + lUserSeq.ToString() + "&GroupFilter=" + lGroupFilter;
					var lDataResponseList = await GetDataList<Schedule>("Schedule", "GetSchedulesByDate", lParam, "", WebApiUri.SchedulingUri);
                    if (lDataResponseList != null)
                    {
                        // The retry sends the same query once more, so the repeated request
                        // matches the original.
                        if (lDataResponseList._errorCode == ErrorCodes.RefreshToken || lDataResponseList._errorCode == ErrorCodes.RefreshLogin)
                        {
                            var lAuthToken = await RefreshAuthToken("");
                            if (lAuthToken != null && lAuthToken.Data != null)
                            {
                                lDataResponseList = await GetDataList<Schedule>("Schedule", "GetSchedulesByDate", lParam, "", WebApiUri.SchedulingUri);
                                if (lDataResponseList == null)
                                {
                                    Tools.SetDataResponseList<Schedule>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
                                    return lResponse;
                                }
                            }
                            else
                            {
                                Tools.SetDataResponseList<Schedule>(ref lResponse, lDataResponseList._errorCode, Interfaces.WebServiceError);
                                return lResponse;
                            }
                        }
						var lSchedules = lDataResponseList.DataList;
						// Unlike the other two queries, a response with a null DataList is
						// reported here as WebServiceError rather than passed through.
						if (lSchedules != null)
						{
							// The full name is built on the client from the employee ID and name
							// fields, using the display enum and language in _context.Settings.
							// Settings is read for every schedule.
							foreach(var lSchedule in lSchedules)
								lSchedule.cEmployeeFullName = Tools.GetEmployeeDisplayString(lSchedule.cEmployeeID, lSchedule.cEmployeeFirstName, lSchedule.cEmployeeLastName, _context.Settings.nEmployeeDisplayEnum, _context.Settings.cLanguage);
							// The schedules were changed in place, so the returned response
							// carries the filled-in display names along with the server's error
							// code and other fields.
							lResponse = lDataResponseList;
							lResponse.DataList = lSchedules;
						}
						else
							Tools.SetDataResponseList<Schedule>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
					}
					else
						Tools.SetDataResponseList<Schedule>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
				}
				catch (Exception Ex)
				{
					Tools.SetDataResponseList<Schedule>(ref lResponse, ErrorCodes.WebServiceError, Interfaces.WebServiceError);
					Tools.PostError(Ex);
				}
			}
			else
				Tools.SetDataResponseList<Schedule>(ref lResponse, ErrorCodes.ProfileNotSet, Interfaces.WebServiceError);

			// Every path that does not return early ends here, with either the server response or
			// a response set to an error code.
			return lResponse;
		}
	}
}
