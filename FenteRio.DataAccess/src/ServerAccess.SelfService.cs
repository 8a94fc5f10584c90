/*
 * Sends the employee self-service calls to a web API and returns the server's replies: time-off
 * requests, employee groups, punches and transfers, pay and W2 data, benefit summaries, the feed,
 * files, payroll options, pay cycles, profile saves and server time. Most methods build a query
 * string or JSON body and pass it, with a controller and action name, to shared GetData,
 * GetDataList, AddData, AddDataList, DeleteData or GetFile helpers, then return that helper's
 * response object. Most failures are logged through Tools.PostError and returned as error codes in
 * the response rather than thrown. GetEmployeeGroups, GetAccessTime and GetClockTime answer an
 * expired or invalid login by calling RefreshAuthToken once and repeating the same request.
 */
using System.Threading.Tasks;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using FenteRio.Data.Models.AccessModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.TimeOffRequestModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.Base.ProfileModel;
using FenteRio.Data.Enumerations;
using Plugin.Geolocator;
using Xamarin.Essentials;
using FenteRio.Data.Models.PunchModel;
using System;
using FenteRio.Data.Models.Base.PunchModel;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.PayInformationModel;
using FenteRio.Data.Models.W2Model;
using FenteRio.Data.Models.BenefitSummaryModel;
using FenteRio.Data.Models.FeedPostModel;
using FenteRio.Data.Models.DocLibraryFileModel;
using FenteRio.Data.Models.Base.DocLibraryFileModel;
using FenteRio.Data.Models.PayrollUserOptionsModel;
using FenteRio.Data.Models.PayPeriodModel;
using PostResponseObject = FenteRio.Data.Models.WebApiModel.PostResponseObject;
using LocationObj = FenteRio.Data.Models.PunchModel.LocationObj;
using DocLibraryFile = FenteRio.Data.Models.DocLibraryFileModel.DocLibraryFile;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Server access Base Rest Model
    /// </summary>
    internal partial class ServerAccess
    {
        #region Methods

        /// <summary>
        /// Approves, rejects or comments on the time-off requests named in pScheduleSeqs, either by
        /// status or with a comment only. pStatus is cast straight to TimeOffRequestStatusCode, so
        /// the int must match a value of that enum. The approval level defaults to -1 and the
        /// comment to empty.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> SaveTimeOffRequest(string pScheduleSeqs, bool pConnected, int pStatus = 1, string pComment = "", int pApprvLvl = -1, bool isSaveCommentOnly = false)
        {

            DataResponseList<PostResponseObject> lReturnValue = new DataResponseList<PostResponseObject>();

            try
            {
                // The caller decides connectivity through pConnected. When it is false, no request
                // is built and the response carries only CONNECTION_ERROR.
                if (pConnected)
                {
                    // One JSON body serves both actions. Only the server action name depends on
                    // isSaveCommentOnly.
                    string lJson = JsonConvert.SerializeObject(new TimeOffRequestStatus() { Seqs = pScheduleSeqs, Status = (TimeOffRequestStatusCode)pStatus, Comment = pComment, ApprovalLevel = pApprvLvl });

                    if (isSaveCommentOnly)
                    {
                        // The comment-only action gets the same status fields as a full save. The
                        // choice of action alone separates the two calls.
                        lReturnValue = await AddDataList<PostResponseObject>("Employees", "SaveTimeOffRequestCommentOnly", lJson, "", "TimeOffRequest");
                    }
                    else
                    {
                        lReturnValue = await AddDataList<PostResponseObject>("Employees", "SaveTimeOffRequest", lJson, "", "TimeOffRequest");
                    }                    
                }
                else
                {
                    lReturnValue.AddError(WebApiErrorCode.CONNECTION_ERROR, "You are not connected to the server!");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown during serialization, is logged and turned
                // into PROCESSING_ERROR, so the caller always gets a response object.
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to save TimeOffRequest. Error: " + ex.Message);
            }
            return lReturnValue;
        }


        /// <summary>
        /// Fetches the groups of one employee, deserialized as the caller's T. It retries at most
        /// once, after a token refresh, if the first call fails on login.
        /// </summary>
        public async Task<DataResponseList<T>> GetEmployeeGroups<T>(int pEmployeeSeq)
        {
            DataResponseList<T> lReturnValue = new DataResponseList<T>();

            try
            {
                // Rejects zero and any negative sequence before a request is sent, with
                // INVALID_PARAMETER.
                if (pEmployeeSeq > 0)
                {
                    string lParameters = "EmployeeSeq=" + pEmployeeSeq.ToString();

                    lReturnValue = await GetDataList<T>("EmployeeGroups", "GetEmployeeGroups", lParameters);
                    if (lReturnValue.HasErrors)
                    {
                        // Only the two login-related error codes trigger a refresh. Any other
                        // error is returned as it came from the first request.
                        if (lReturnValue.HasErrorCode(WebApiErrorCode.LOGIN_EXPIRED) || lReturnValue.HasErrorCode(WebApiErrorCode.INVALID_LOGIN))
                        {
                            DataResponse<Guid?> lAuthTokenResult = await this.RefreshAuthToken();
                            // If the refresh returns null or no token, the first, failed response
                            // is what the caller receives.
                            if (lAuthTokenResult != null && lAuthTokenResult.Data.HasValue)
                            {
                                // now that we have a new AuthToken, lets send the request again
                                lParameters = "EmployeeSeq=" + pEmployeeSeq.ToString();

                                lReturnValue = await GetDataList<T>("EmployeeGroups", "GetEmployeeGroups", lParameters);
                            }
                        }
                    }
                    
                }
                else
                {
                    lReturnValue.AddError(WebApiErrorCode.INVALID_PARAMETER, "pEmployeeSeq is zero!");
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve Employee Groups. Error: " + ex.Message);
            }
            return lReturnValue;
        }

        /* Renamed to PostPunches because of PunchSeq metadata issue */

        public async Task<DataResponseList<PostResponseObject>> PostPunches(string pEmployeeSeqs, string pAdditionalIdNumbers, bool pIsTransfer, string pPunchType = "", string pGroups = "", string pPunchDate = "", string pGPS = "",  string pMealLockoutEnabled = "", int pEmployeeKeyType = (int)EmployeeKeyType.PunchAdditionalInfo, string[] CellTowerData = null, string PunchException = "", string QuantityGood = "", string QuantityScrap = "", string ReasonCode = "", bool isCheckPayCodeSchedule = false, short nPayCode = 0, string PunchFrom = "", string pTransferNotes = "" , int timeoutSeconds = 20)
        {

            // Sends a punch or a transfer for one or more employees. All punch details are packed
            // into a single serialized PunchExtraInfoForSerialization. The server action is chosen
            // by transfer flag, profile type, key type and whether cell tower data is present.
            DataResponseList<PostResponseObject> lReturnValue = new DataResponseList<PostResponseObject>();

            try
            { 

                // Connectivity here comes from the global InternetAccess flag, not from a
                // parameter. When offline, only CONNECTION_ERROR is returned.
                if (Globals.InternetAccess)
                {
                    // Meal lockout is sent as a three-state int. It is -1 when the string is null
                    // or empty, 1 for "true" and 0 for "false". Any other text makes
                    // Convert.ToBoolean throw, and the outer catch reports that as
                    // PROCESSING_ERROR.
                    int lMealLockoutEnabled = -1;
                    if (!string.IsNullOrEmpty(pMealLockoutEnabled))
                    {
                        if (Convert.ToBoolean(pMealLockoutEnabled))
                        {
                            lMealLockoutEnabled = 1;
                        }
                        else
                        {
                            lMealLockoutEnabled = 0;
                        }
                    }

                    int intCurrent = 1;

                    // PunchFrom is -1 when it is not supplied. A non-numeric string makes
                    // Convert.ToInt32 throw, and the outer catch handles it.
                    int punchFromId = -1;
                    if (!string.IsNullOrEmpty(PunchFrom))
                    {
                        punchFromId = Convert.ToInt32(PunchFrom);
                    }

                    FenteRio.Data.Models.WebApiModel.PunchExtraInfoForSerialization lExtraInfo = new FenteRio.Data.Models.WebApiModel.PunchExtraInfoForSerialization(pGPS, lMealLockoutEnabled, CellTowerData, PunchException, "", QuantityGood, QuantityScrap, ReasonCode, "",
                        pEmployeeSeqs, nPayCode, isCheckPayCodeSchedule, PunchFrom:punchFromId, TransferNotes: pTransferNotes);
                    // Transfer notes are flagged for update only when a non-employee profile is
                    // active. Employee profiles leave UpdateTransferNotes at its default.
                    if (Globals.CurrentProfileType != ProfileType.Employee) { lExtraInfo.UpdateTransferNotes = true; }
                    lExtraInfo.CurrentNotSent = intCurrent;
                    lExtraInfo.EmployeeGroups = pGroups;

                    // The properties set after construction must be assigned before this line,
                    // because only this serialized string is sent.
                    string lSerializedExtraInfo = JsonConvert.SerializeObject(lExtraInfo);
                    // Transfer routing works like this. An Employee profile with the default
                    // PunchAdditionalInfo key type uses SendTransferNoClockWithAdditionalId; any
                    // other key type uses SendTransferNoClock. Other profiles use SendTransfer for
                    // EmployeeSeq keys and SendTransferWithAdditionalId otherwise.
                    if (pIsTransfer == true)
                    {
                        if (Globals.CurrentProfileType == ProfileType.Employee)
                        {
                            if (pEmployeeKeyType == (int)EmployeeKeyType.PunchAdditionalInfo)
                            {
                                lReturnValue = await AddDataList("Employees", "SendTransferNoClockWithAdditionalId", lSerializedExtraInfo, "", "Punches", null, timeoutSeconds);
                            }
                            else
                            {
                                // This call passes no timeoutSeconds, so the helper's own default
                                // applies instead of the caller's value.
                                lReturnValue = await AddDataList("Employees", "SendTransferNoClock", lSerializedExtraInfo, "", "Punches");
                            }
                        }
                        else
                        {
                            if (pEmployeeKeyType == (int)EmployeeKeyType.EmployeeSeq)
                            {
                                lReturnValue = await AddDataList("Employees", "SendTransfer", lSerializedExtraInfo, "", "Punches", null, timeoutSeconds);
                            }
                            else
                            {
                                lReturnValue = await AddDataList("Employees", "SendTransferWithAdditionalId", lSerializedExtraInfo, "", "Punches", null, timeoutSeconds);
                            }
                        }
                    }
                    else
                    {
                        // Non-null cell tower data routes an ordinary punch to SendPunchBulk
                        // without the timeout argument. The same tower data was already embedded
                        // in the extra info.
                        if (CellTowerData != null)
                        {
                            lReturnValue = await AddDataList("Employees", "SendPunchBulk", lSerializedExtraInfo, "", "Punches");
                        }
                        else
                        {
                            // The plain punch is the one non-transfer path that honours
                            // timeoutSeconds, which defaults to 20.
                            lReturnValue = await AddDataList("Employees", "SendPunch", lSerializedExtraInfo, "", "Punches", null, timeoutSeconds);
                        }
                    }
                }
                else
                {
                    lReturnValue.AddError(WebApiErrorCode.CONNECTION_ERROR, "You are not connected to the server!");
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // The error text says "Transfer" even when an ordinary punch failed, so callers
                // should rely on the error code rather than the message.
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to send Transfer. Error: " + ex.Message);
            }
            return lReturnValue;
        }

        // use Google server for geolocation and timezone after when sending punch
        public async Task<LocationObj> GetGeolocationFromGoogleAPI(string[] CellTowerData)
        {
            // Unlike the other methods, this one has no try/catch. Network, HTTP and JSON
            // exceptions reach the caller directly.
            var client = new HttpClient();
            string urlString = "https://www.googleapis.com/geolocation/v1/geolocate?key=" + Globals.GOOGLE_API_KEY;

            // The URL is passed through UriBuilder and ParseQueryString so the query, including
            // the key, is re-encoded before posting.
            var uriBuilder = new UriBuilder(urlString);
            var query = System.Web.HttpUtility.ParseQueryString(uriBuilder.Query);
            uriBuilder.Query = query.ToString();
            urlString = uriBuilder.ToString();

            // considerIp set to false asks the service to locate the device from the cell tower
            // list rather than from the request's IP address.
            string jsonBody = JsonConvert.SerializeObject(new
            {
                considerIp = false,
                cellTowers = CellTowerData
            });

            StringContent RootContent = new StringContent(jsonBody);
            RootContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            // The status code is not inspected. Whatever body comes back is read as text and
            // deserialized into LocationObj.
            var response = await client.PostAsync(urlString, RootContent);
            var result = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<LocationObj>(result);
        }

        /// <summary>
        /// Returns the signed-in employee's pay information. No parameters are sent, so the server
        /// picks the employee from the session.
        /// </summary>
        public async Task<DataResponse<PayInformation>> GetPayInformation()
        {
            DataResponse<PayInformation> lReturnValue = new DataResponse<PayInformation>();

            try
            {
                lReturnValue = await GetData<PayInformation>("Employees", "GetPayInformation");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve pay information. Error: " + ex.Message);
            }
            return lReturnValue;
        }

        /// <summary>
        /// Lists the years for which W2 data exists. A caller can then pick one of those years to
        /// pass to GetW2Details.
        /// </summary>
        public async Task<DataResponseList<W2Years>> GetW2Years()
        {
            DataResponseList<W2Years> lReturnValue = new DataResponseList<W2Years>();

            try
            {
                lReturnValue = await GetDataList<W2Years>("Employees", "GetW2Years");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve W2 year. Error: " + ex.Message);
            }
            return lReturnValue;
        }

        /// <summary>
        /// Fetches one W2 by year. The int is written without formatting, so 2023 is sent as
        /// "year=2023".
        /// </summary>
        public async Task<DataResponse<W2Details>> GetW2Details(int year)
        {
            DataResponse<W2Details> lReturnValue = new DataResponse<W2Details>();

            try
            {
                string parameters = ("year=" + year);

                lReturnValue = await GetData<W2Details>("Employees", "GetW2Details", parameters);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve W2 details. Error: " + ex.Message);
            }
            return lReturnValue;
        }

        /// <summary>
        /// Returns the benefit summary for the current session, with no parameters.
        /// </summary>
        public async Task<DataResponse<BenefitSummary>> GetBenefitSummary()
        {
            DataResponse<BenefitSummary> lReturnValue = new DataResponse<BenefitSummary>();

            try
            {
                lReturnValue = await GetData<BenefitSummary>("Employees", "GetBenefitSummary");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve benefit summary. Error: " + ex.Message);
            }
            return lReturnValue;
        }

        /// <summary>
        /// Loads one feed by id. The id goes into the query string as "feedId=".
        /// </summary>
        public async Task<DataResponse<FeedPost>> GetFeed(int feedId)
        {
            DataResponse<FeedPost> lReturnValue = new DataResponse<FeedPost>();

            try
            {
                string parameters = $"feedId={feedId}";
                lReturnValue = await GetData<FeedPost>("Feed", "GetFeed", parameters);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve feed. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Saves a feed post when it has text or an image URL. A null pPostObj throws on the first
        /// property access and is reported as PROCESSING_ERROR.
        /// </summary>
        public async Task<DataResponse<FeedPost>> SaveFeedPost(FeedPost pPostObj)
        {
            DataResponse<FeedPost> lReturnValue = new DataResponse<FeedPost>();

            try
            {
                // A post whose text and image URL are both null, empty or whitespace is refused
                // locally, with INVALID_PARAMETER.
                if (String.IsNullOrWhiteSpace(pPostObj.Text) && String.IsNullOrWhiteSpace(pPostObj.ImageUrl))
                {
                    lReturnValue.AddError(WebApiErrorCode.INVALID_PARAMETER, "You must post something");
                }
                else
                {
                    string lJson = JsonConvert.SerializeObject(pPostObj);
                    lReturnValue = await AddData<FeedPost>("Feed", "SavePost", lJson, "");
                }


            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to save feed. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Deletes a post by its Id alone. No other field of pPostObj is sent.
        /// </summary>
        public async Task<DataResponse<bool>> DeleteFeedPost(FeedPost pPostObj)
        {
            DataResponse<bool> lReturnValue = new DataResponse<bool>();

            try
            {
                string parameters = $"postId={pPostObj.Id}";
                lReturnValue = await DeleteData("Feed", "DeletePost", parameters);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to delete the item. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Adds a like to a post. The id goes to AddData as the parameter string, with no JSON
        /// body.
        /// </summary>
        public async Task<DataResponse<bool>> PostLike(int postId)
        {
            DataResponse<bool> lReturnValue = new DataResponse<bool>();

            try
            {
                string parameters = $"postId={postId}";
                lReturnValue = await AddData("Feed", "AddLike", parameters);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to like the item. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Removing a like needs both the post id and the like id. For example, postId=7 and
        /// likeId=12 produce "postId=7&amp;likeId=12".
        /// </summary>
        public async Task<DataResponse<bool>> DeleteLike(int postId, int likeId)
        {
            DataResponse<bool> lReturnValue = new DataResponse<bool>();

            try
            {
                string parameters = $"postId={postId}&likeId={likeId}";
                lReturnValue = await DeleteData("Feed", "DeleteLike", parameters);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to unlike the item. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Downloads a feed file as a stream through the string-based GetFile overload. The Guid
        /// formats in its default hyphenated form.
        /// </summary>
        public async Task<DataResponse<Stream>> GetFile(Guid fileId)
        {
            DataResponse<Stream> lReturnValue = new DataResponse<Stream>();

            try
            {
                string parameters = $"fileId={fileId}";
                // This resolves to the three-string GetFile overload, not to this method, because
                // the argument types differ.
                lReturnValue = await GetFile("Feed", "GetFile", parameters);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to download a file. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Deletes a feed file by Guid, using the same parameter format as GetFile.
        /// </summary>
        public async Task<DataResponse<bool>> DeleteFile(Guid fileId)
        {
            DataResponse<bool> lReturnValue = new DataResponse<bool>();

            try
            {
                string parameters = $"fileId={fileId}";
                lReturnValue = await DeleteData("Feed", "DeleteFile", parameters);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to delete a file. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Adds the document library file's metadata as form fields to a multipart body that the
        /// caller owns. The caller also adds the file content and sends the request.
        /// </summary>
        private void PrepareFormData(DocLibraryFile docLibraryFile, MultipartFormDataContent formData)
        {
            // A null string becomes an empty part rather than being skipped, so every field is
            // always present in the form.
            formData.Add(new StringContent(docLibraryFile.Id ?? ""), "FileLink.Id");
            formData.Add(new StringContent(docLibraryFile.Path ?? ""), "FileLink.Path");
            formData.Add(new StringContent(docLibraryFile.Name ?? ""), "FileLink.Name");
            formData.Add(new StringContent(docLibraryFile.FileUrl ?? ""), "FileLink.FileUrl");
            formData.Add(new StringContent(docLibraryFile.LinkId?.ToString() ?? ""), "FileLink.LinkId");
            formData.Add(new StringContent(docLibraryFile.StorageLocation ?? ""), "FileLink.StorageLocation");
            // IsExternalLink is not nullable, so it is always sent as "True" or "False".
            formData.Add(new StringContent(docLibraryFile.IsExternalLink.ToString()), "FileLink.IsExternalLink");
            formData.Add(new StringContent(docLibraryFile.FileExtension ?? ""), "FileLink.FileExtension");
            formData.Add(new StringContent(docLibraryFile.FileSize?.ToString() ?? ""), "FileLink.FileSize");
            formData.Add(new StringContent(docLibraryFile.LastModifiedBy ?? ""), "FileLink.LastModifiedBy");
            // The date uses DateTime.ToString with no format, so its text follows the device's
            // current culture.
            formData.Add(new StringContent(docLibraryFile.LastModifiedDate?.ToString() ?? ""), "FileLink.LastModifiedDate");
            formData.Add(new StringContent(docLibraryFile.Order?.ToString() ?? ""), "FileLink.Order");
            formData.Add(new StringContent(docLibraryFile.LockSequenceNumber?.ToString() ?? ""), "FileLink.LockSequenceNumber");
            formData.Add(new StringContent(docLibraryFile.OriginalFilename ?? ""), "FileLink.OriginalFilename");
        }

        /// <summary>
        /// Reads the payroll account options for the current session, with no parameters.
        /// </summary>
        public async Task<DataResponse<PayrollAccountOptions>> GetPayrollAccountOptions()
        {
            DataResponse<PayrollAccountOptions> lReturnValue = new DataResponse<PayrollAccountOptions>();

            try
            {
                lReturnValue = await GetData<PayrollAccountOptions>("PayrollAccountOptions", "GetPayrollAccountOptions");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve Payroll Account Options. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Serializes the whole options object and posts it. The server's reply is returned as a
        /// string.
        /// </summary>
        public async Task<DataResponse<String>> SavePayrollAccountOptions(PayrollAccountOptions payrollAccountOptions)
        {
            DataResponse<String> lReturnValue = new DataResponse<String>();

            try
            {
                String data = JsonConvert.SerializeObject(payrollAccountOptions);
                lReturnValue = await AddData<String>("PayrollAccountOptions", "SavePayrollAccountOptions", data, "");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to save Payroll Account Options. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Lists pay cycle descriptions from the Timecards controller. The result type is fixed as
        /// PayCycleDescription whatever T is.
        /// </summary>
        public async Task<DataResponseList<PayCycleDescription>> GetPayCycleDescriptions<T>()
        {
            DataResponseList<PayCycleDescription> lReturnValue = new DataResponseList<PayCycleDescription>();

            try
            {
                lReturnValue = await GetDataList<PayCycleDescription>("Timecards", "GetPayCycleDescriptions");
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to retrieve PayCycle descriptions. Error: " + ex.Message);
            }

            return lReturnValue;
        }

        /// <summary>
        /// Returns the current time in the access profile's zone, asking the server first and
        /// falling back to a local calculation. pTime defaults to DateTime.Now. It is returned
        /// unchanged when there is no access record, no auth token or no matching user or employee
        /// record.
        /// </summary>
        public async Task<DateTime?> GetAccessTime(DateTime? pTime = null)
        {
            if (pTime == null)
            {
                pTime = DateTime.Now;
            }
            if (this._context.Access != null)
            {
                if (this._context.Auth.uAuthToken != null)
                {
                    int lAccessSeq = 0;
                    double accessGMTDifference = 0;
                    bool accessDayLightSaving = false;
                    // Business profiles read the sequence, GMT offset and daylight-saving flag
                    // from Access.User. All other profile types read them from Access.Employee.
                    if (this._context.CurrentProfileType == ProfileType.Business)
                    {
                        if (this._context.Access.User != null)
                        {
                            lAccessSeq = this._context.Access.User.iAccessSeq;
                            accessGMTDifference = this._context.Access.User.nGMTDifference;
                            accessDayLightSaving = this._context.Access.User.lDayLightSaving;
                        }
                        else { return pTime; }
                    }
                    else 
                    {
                        if (this._context.Access.Employee != null)
                        {
                            lAccessSeq = this._context.Access.Employee.iAccessSeq;
                            accessGMTDifference = this._context.Access.Employee.nGMTDifference;
                            accessDayLightSaving = this._context.Access.Employee.lDayLightSaving;
                        }
                        else { return pTime; }
                    }

                    try
                    {
                        string parameters = ("AccessSeq=" + lAccessSeq.ToString());

                        // The request goes to the MAIN API address rather than the default one,
                        // passing the chosen access sequence.
                        DataResponse<DateTime> lDataResponse = await GetData<DateTime>("MobileAccess", "GetServerBasedAccessTime", parameters, "", WebApiUri.MAIN);

                        if (lDataResponse != null)
                        {
                            if (lDataResponse._errorCode == WebApiErrorCode.LOGIN_EXPIRED || lDataResponse._errorCode == WebApiErrorCode.INVALID_LOGIN)
                            {
                                // A failed refresh ends the method with pTime, so the caller still
                                // gets a usable time.
                                DataResponse<Guid?> lAuthTokenResult = await RefreshAuthToken();
                                if (lAuthTokenResult != null && lAuthTokenResult.Data != null)
                                {
                                    // now that we have a new AuthToken, lets send the request again
                                    lDataResponse = await GetData<DateTime>("MobileAccess", "GetServerBasedAccessTime", parameters, "", WebApiUri.MAIN);
                                }
                                else { return pTime; }
                            }
                            // Any error left in the response, including a second auth failure
                            // after a successful refresh, returns pTime.
                            if (lDataResponse._errorCode != ErrorCodes.Success) { return pTime; }
                            // On success the server's time is returned as is, with no local
                            // adjustment.
                            return lDataResponse.Data;
                        }
                        else
                        {
                            // This local fallback runs only when no response object came back. It
                            // converts pTime from the device zone to the access zone using stored
                            // offsets. Example: a device at +5:30 gives 5 hours plus 0.5 for the
                            // positive minutes, or 6.5 during local daylight saving.
                            TimeSpan lLocalOffset = TimeZoneInfo.Local.BaseUtcOffset;
                            double lLocalOffsetHours = lLocalOffset.Hours;
                            if (lLocalOffset.Minutes > 0)
                            {
                                lLocalOffsetHours = lLocalOffsetHours + 0.5;
                            }

                            if (TimeZoneInfo.Local.IsDaylightSavingTime(pTime.Value))
                            {
                                lLocalOffsetHours = lLocalOffsetHours + 1;
                            }

                            // The access offset gains an hour only when the profile observes
                            // daylight saving and Tools.IsDayLightAdjustZone accepts pTime. For
                            // example, -5 becomes -4.
                            if (accessDayLightSaving && FenteRio.DataAccess.Tools.IsDayLightAdjustZone(pTime.Value))
                            {
                                accessGMTDifference = accessGMTDifference + 1;
                            }

                            // Continuing the example: -4 minus 5.5 gives -9.5, so 14:00 device
                            // time becomes 04:30.
                            double lHoursDifference = accessGMTDifference - lLocalOffsetHours;
                            return pTime.Value.AddHours(lHoursDifference);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and rethrown here, so callers of this method must
                        // handle them themselves.
                        Tools.PostError(ex);
                        throw;
                    }
                }
            }
            return pTime;
        }

        /// <summary>
        /// Returns the server clock time for this device setup, or null when there is no clock auth
        /// token, no response, an error response, or the token refresh fails.
        /// </summary>
        public async Task<DateTime?> GetClockTime()
        {
            if (_context.ClockAuth.uAuthToken != null)
            {
                try
                {
                    // The clock is identified by the device setup sequence of the clock profile,
                    // not by the user's access sequence.
                    string parameters = ("DeviceSetupSeq=" + _context.ClockProfile.iDeviceSetupSeq.ToString());

                    // This uses the clock auth context and the MAIN API address, and the action
                    // name differs from the one for access time.
                    DataResponse<DateTime> lDataResponse = await GetData<DateTime>("ClockTime", "GetServerBasedClockTime", parameters, "", WebApiUri.MAIN);

                    if (lDataResponse != null)
                    {
                        if (lDataResponse._errorCode == WebApiErrorCode.LOGIN_EXPIRED || lDataResponse._errorCode == WebApiErrorCode.INVALID_LOGIN)
                        {
                            // The retry repeats the same parameters after the token refresh. A
                            // second auth failure falls through to the error check below and
                            // returns null.
                            DataResponse<Guid?> lAuthTokenResult = await RefreshAuthToken();
                            if (lAuthTokenResult != null && lAuthTokenResult.Data != null)
                            {
                                // now that we have a new AuthToken, lets send the request again
                                lDataResponse = await GetData<DateTime>("ClockTime", "GetServerBasedClockTime", parameters, "", WebApiUri.MAIN);
                            }
                            else { return null; }
                        }
                        if (lDataResponse._errorCode != ErrorCodes.Success) { return null; }
                        return lDataResponse.Data;
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    // As in GetAccessTime, the exception is logged and then rethrown, so a failure
                    // does not become a null result.
                    Tools.PostError(ex);
                    throw;
                }
            }
            return null;
        }

        /// <summary>
        /// Saves the employee profile by posting it as JSON. The connection check comes before the
        /// null check, so an offline call with a null profile reports CONNECTION_ERROR.
        /// </summary>
        public async Task<DataResponse<EmployeeProfile>> SaveEmployeeProfile(EmployeeProfile pEmployeeProfile, bool pConnected)
        {
            DataResponse<EmployeeProfile> lReturnValue = new DataResponse<EmployeeProfile>();

            try
            {
                if (pConnected)
                {
                    if (pEmployeeProfile != null)
                    {

                        string lSerializedEmployeeProfile = JsonConvert.SerializeObject(pEmployeeProfile);

                        // The server's echoed or updated profile is returned in the response's
                        // data, not written back into pEmployeeProfile.
                        lReturnValue = await AddData<EmployeeProfile>("Employees", "SaveEmployeeProfile", lSerializedEmployeeProfile, "");

                    }
                    else
                    {
                        lReturnValue.AddError(WebApiErrorCode.INVALID_PARAMETER, "pEmployeeProfile is a null value");
                    }
                }
                else
                {
                    lReturnValue.AddError(WebApiErrorCode.CONNECTION_ERROR, "You are not connected to the server!");
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                lReturnValue.AddError(WebApiErrorCode.PROCESSING_ERROR, "Failed to SaveEmployeeProfile data.  Error: " + ex.Message);
            }
            return lReturnValue;
        }

        #endregion
    }
}
