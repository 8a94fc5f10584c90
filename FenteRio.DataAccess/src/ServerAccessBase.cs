/*
 * Fetches FMLA request form data, FMLA schedule templates and a paged feed of posts from web API
 * endpoints, and wraps each outcome in a DataResponse object. Each method starts from a default
 * response from Tools, builds a query string and calls a request helper. The FMLA methods first
 * check the shared _context for an auth token and a profile. A null server reply or any exception
 * becomes ErrorCodes.UnableToCreateWebRequest with the iOS connection-status interface, and
 * exceptions also go to Tools.PostError. The feed method reads the raw HTTP response itself so it
 * can take paging data from a response header.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.PageModel;
using FenteRio.Data.Models.AuthenticationModel;
using FenteRio.Data.Models;
using FenteRio.Data.Models.FMLAModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Loads the starting values for an FMLA request form; isUser picks whether the profile's
        /// User or Employee sequence is sent.
        /// </summary>
        public async Task<DataResponse<FMLARequestFormData>> GetFMLAInitialValue(bool isUser)
        {
            DataResponse<FMLARequestFormData> response = Tools.GetDefaultResponse<FMLARequestFormData>();
            // Either the regular or the clock auth token is enough; the method stops with an error
            // only when both are null.
            if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
            {
                Tools.SetDataResponse<FMLARequestFormData>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                return response;
            }
            // With no profile, the default response is returned as is, and this method sets no
            // error code.
            if (_context.Profile == null)
            {
                return response;
            }

            string employeeSeq = "";
            if (isUser && _context.Profile.User != null)
            {
                employeeSeq = _context.Profile.User.iSeq.ToString();
            }
            if (isUser == false && _context.Profile.Employee != null)
            {
                employeeSeq = _context.Profile.Employee.iSeq.ToString();
            }
            // An empty string means the chosen profile record was null, so there is no sequence to
            // send.
            if (employeeSeq == "")
            {
                Tools.SetDataResponse<FMLARequestFormData>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                return response;
            }
            try
            {
                string param = "";
                // Only one of the two query keys carries a value; for example, a user with
                // sequence 42 sends "empSeq=&userSeq=42" and the employee key stays empty.
                if (isUser)
                {
                    param = $"empSeq=&userSeq={employeeSeq}";
                }
                else
                {
                    param = $"empSeq={employeeSeq}&userSeq=";
                }

                // GetData targets the TimeOff controller's GetFMLAInitialValue action on the FMLA
                // base URI; a null reply is turned into the connection error below.
                DataResponse<FMLARequestFormData> serverResponse = await GetData<FMLARequestFormData>("TimeOff", "GetFMLAInitialValue", param, "", WebApiUri.FMLAUri);
                if (serverResponse != null)
                {
                    response = serverResponse;
                }
                else
                {
                    Tools.SetDataResponse<FMLARequestFormData>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse<FMLARequestFormData>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                Tools.PostError(ex);
            }

            return response;
        }
        /// <summary>
        /// Loads the FMLA schedule templates for the current profile's employee.
        /// </summary>
        public async Task<DataResponseList<ScheduleTemplate>> GetFMLAScheduleTemplates()
        {
            DataResponseList<ScheduleTemplate> response = Tools.GetDefaultResponseList<ScheduleTemplate>();
            if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
            {
                Tools.SetDataResponseList<ScheduleTemplate>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                return response;
            }
            // A profile passes when it has an Employee record or when a clock profile exists;
            // otherwise the result carries InvalidEmployeeSeq instead of the connection error.
            if (_context.Profile == null || (_context.Profile.Employee == null && _context.ClockProfile == null))
            {
                Tools.SetDataResponseList<ScheduleTemplate>(ref response, ErrorCodes.InvalidEmployeeSeq, Interfaces.GetConnectionStatus_iOS);
                return response;
            }
            int accessSeq = 0;
            int empSeq = 0;
            // Both the access sequence and the employee sequence are read from the profile's
            // Employee record; without one (a clock profile let it through) both are sent as 0.
            accessSeq = _context.Profile.Employee?.iAccessSeq ?? 0;
            empSeq = _context.Profile.Employee?.iSeq ?? 0;
            try
            {
                // For example, access sequence 3 and employee 17 give
                // "AccessSeq=3&EmployeeSeq=17", sent to version v1 of the ScheduleTemplate
                // endpoint.
                string param = $"AccessSeq={accessSeq.ToString()}&EmployeeSeq={empSeq.ToString()}";
                DataResponseList<ScheduleTemplate> serverResponse = await GetDataList<ScheduleTemplate>("ScheduleTemplate", "GetFMLAScheduleTemplates", param, "", WebApiUri.FMLAUri, APIVersion.v1);
                if (serverResponse != null)
                {
                    response = serverResponse;
                }
                else
                {
                    Tools.SetDataResponseList<ScheduleTemplate>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList<ScheduleTemplate>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                Tools.PostError(ex);
            }

            return response;
        }

        #region Feed

        /// <summary>
        /// Fetches one page of feed posts; unlike the FMLA methods, it makes no token or profile
        /// check before the request.
        /// </summary>
        public async Task<DataResponse<PagedResponse<FeedPost>>> GetFeedList(int pageNumber, int pageSize)
        {
            DataResponse<PagedResponse<FeedPost>> response = Tools.GetDefaultResponse<PagedResponse<FeedPost>>();

            try
            {
                string param = $"PageNumber={pageNumber}&PageSize={pageSize}";
                // The HR auth's API gateway token is used when present, otherwise the JWT from the
                // main auth.
                HttpResponseMessage result = await GetHCMResponse(_context.GetWebApiUri("feed", "Posts", param, WebApiUri.SocialUri), _context.HRAuth.apiGatewayToken ?? _context.Auth.JwtToken);
                // These defaults hold when the response has no X-Pagination header: one page, with
                // an item total equal to pageSize.
                PageInformation pageInfo = new PageInformation();
                pageInfo.TotalPageCount = 1;
                pageInfo.TotalItemsCount = pageSize;
                string json = "";
                if (result != null && result.IsSuccessStatusCode)
                {
                    json = await result.Content.ReadAsStringAsync();
                    // When the header is missing, FirstOrDefault yields a default KeyValuePair
                    // whose Value is null, which the check below handles; SingleOrDefault then
                    // takes the header's only value, and more than one value throws into the
                    // catch.
                    IEnumerable<string> pagination = result.Headers.Where(x => x.Key == "X-Pagination").FirstOrDefault().Value;
                    if (pagination != null)
                    {
                        pageInfo = JsonConvert.DeserializeObject<PageInformation>(pagination.SingleOrDefault());
                    }
                }
                // Logging also runs on failure, with an empty json string and possibly a null
                // result.
                LogResonseInfo(result, json, "GetFeedList");

                // An empty body leads to the connection error, whether it comes from a failed or
                // missing response or from a successful reply with no content.
                if (json != "")
                {
                    JsonSerializerSettings setting = new JsonSerializerSettings();
                    setting.TypeNameHandling = TypeNameHandling.All;

                    // None is the setting in effect for the deserialization below.
                    setting.TypeNameHandling = TypeNameHandling.None;

                    List<FeedPost> feedPosts = JsonConvert.DeserializeObject<List<FeedPost>>(json, setting);
                    PagedResponse<FeedPost> pagedResponse = new PagedResponse<FeedPost>();
                    pagedResponse.CurrentPage = pageNumber;
                    // ItemTotal comes from the header's TotalItemsCount, or from pageSize when the
                    // header was absent; CurrentPage echoes the requested page, not a server
                    // value.
                    pagedResponse.ItemTotal = pageInfo.TotalItemsCount;
                    pagedResponse.PagedList = feedPosts;
                    response.Data = pagedResponse;
                    // Resetting the error code and interface to None marks the response as
                    // successful.
                    response._errorCode = ErrorCodes.None;
                    response._interfaceID = Interfaces.None;
                }
                else
                {
                    Tools.SetDataResponse<PagedResponse<FeedPost>>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                }
                result = null;
                pageInfo = null;
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse<PagedResponse<FeedPost>>(ref response, ErrorCodes.UnableToCreateWebRequest, Interfaces.GetConnectionStatus_iOS);
                Tools.PostError(ex);
            }

            return response;
        }

        #endregion
    }
}
