/*
 * Three web API reads whose results come back as DataResponse or DataResponseList objects. Each
 * starts from a default response, and any failure overwrites it through Tools with an error code
 * tagged Interfaces.GetClockFunctionKeyList. The comp time and group value reads go through
 * GetData and GetDataList to the module API. When their reply carries an invalid token code, they
 * call RefreshAuthToken once and resend the identical query. The compensation read fetches raw
 * JSON from the HCM API and deserializes it itself, with no token refresh. Exceptions are logged
 * through Tools.PostError and reported as UnknownHttpResponseError.
 */
using System;
using Xamarin.Essentials;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;

using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.FunctionKeyModel;
using FenteRio.Data.Models.ProfileModel;
using FenteRio.Data.Models.WebApiModel;
using CompTimeModel = FenteRio.Data.Models.CompTimeModel;
using CompensationInformationModel = FenteRio.Data.Models.CompensationInformationModel;
using GroupModel = FenteRio.Data.Models.GroupModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
         #region Asynchronous Tasks Function and/or Procedures

        /// <summary>
        /// Does not depend on the clock profile, so it can run before one is loaded; the retry
        /// resends the same employee and time sequence values once.
        /// </summary>
        public async Task<DataResponse<CompTimeModel.CompTimeDto>> GetCompTime(int pEmpSeq, int pTimeSeq)
        {
            // The default response is only returned as-is if an error path fills it in; on success
            // it is replaced by the server's own response object.
            DataResponse<CompTimeModel.CompTimeDto> response = Tools.GetDefaultResponse<CompTimeModel.CompTimeDto>();

            try
            {
                // There is no leading question mark; for example, pEmpSeq 12 and pTimeSeq 3 give
                // "EmployeeSeq=12&TimeSeq=3". GetData takes the controller, action, query and API
                // selector separately.
                string uri = String.Format("EmployeeSeq={0}&TimeSeq={1}", pEmpSeq, pTimeSeq);
                DataResponse< CompTimeModel.CompTimeDto> clockProfileresponse =
                    await GetData<CompTimeModel.CompTimeDto>("CompTime", "GetCompTime", uri, "", WebApiUri.Module);

                if (clockProfileresponse != null)
                {
                    // Only these two token codes trigger a refresh. Any other error code skips
                    // this block and reaches the caller unchanged through the assignment below.
                    if (clockProfileresponse._errorCode == ErrorCodes.InvalidAuthenticationToken || clockProfileresponse._errorCode == ErrorCodes.InvalidRefreshAuthenticationToken)
                    {
                        // The refresh counts as successful only when it returns a non-null Guid in
                        // Data.
                        DataResponse<Guid?> refreshTokenResponse = await RefreshAuthToken("");
                        if (refreshTokenResponse != null)
                        {
                            if (refreshTokenResponse.Data != null)
                            {
                                // There is a single retry. If this reply again carries a token
                                // error, it is not refreshed a second time but returned to the
                                // caller as it is.
                                clockProfileresponse = await GetData<CompTimeModel.CompTimeDto>("CompTime", "GetCompTime", uri, "", WebApiUri.Module);
                                if (clockProfileresponse == null)
                                {
                                    Tools.SetDataResponse<CompTimeModel.CompTimeDto>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                                    return response;
                                }
                            }
                            else
                            {
                                // The refresh produced no token, so the caller receives the auth
                                // error code from the first request.
                                Tools.SetDataResponse<CompTimeModel.CompTimeDto>(ref response, clockProfileresponse._errorCode, Interfaces.GetClockFunctionKeyList);
                                return response;
                            }
                        }
                        else
                        {
                            // A null refresh reply is handled like a missing token here: the first
                            // request's auth error code is kept.
                            Tools.SetDataResponse<CompTimeModel.CompTimeDto>(ref response, clockProfileresponse._errorCode, Interfaces.GetClockFunctionKeyList);
                            return response;
                        }
                    }
                    // The server response is handed back whole, with its data, error code and
                    // interface ID, whether it succeeded or carries an error.
                    response = clockProfileresponse;
                }
                else
                {
                    Tools.SetDataResponse<CompTimeModel.CompTimeDto>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request, the refresh or the retry all end here.
                Tools.SetDataResponse<CompTimeModel.CompTimeDto>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                Tools.PostError(ex, "");
            }
            return response;
        }

        /// <summary>
        /// Unlike the other two reads, this one builds the full URI through _context and parses the
        /// JSON here, and it never refreshes the token.
        /// </summary>
        public async Task<DataResponseList<CompensationInformationModel.CompensationInformation>> GetCompensationInformationList(int empUID)
        {
            DataResponseList<CompensationInformationModel.CompensationInformation> response = Tools.GetDefaultResponseList<CompensationInformationModel.CompensationInformation>();

            try
            {
                // For example, empUID 42 gives "empUID=42".
                string uri = "empUID=" + empUID.ToString();
                string json = await GetHCMJsonData(_context.GetWebApiUri("Compensation", "GetCompensationInformation", uri, WebApiUri.HCM), "");
                // Only an empty string counts as no data. If the text is the JSON literal null,
                // the list comes back null, the ObservableCollection constructor throws, and the
                // catch below reports UnknownHttpResponseError.
                if (json != "")
                {
                    List<CompensationInformationModel.CompensationInformation> compensationList = JsonConvert.DeserializeObject<List<CompensationInformationModel.CompensationInformation>>(json);
                    response.DataList = new ObservableCollection<CompensationInformationModel.CompensationInformation>(compensationList);
                    response._errorCode = ErrorCodes.Success;
                    // On success the interface ID is reset to the enum default, whereas the error
                    // paths set GetClockFunctionKeyList.
                    response._interfaceID = default(Interfaces);
                }
                else
                {
                    Tools.SetDataResponseList<CompensationInformationModel.CompensationInformation>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponseList<CompensationInformationModel.CompensationInformation>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                Tools.PostError(ex, "");
            }
            return response;
        }

        public async Task<DataResponseList<GroupModel.GroupValue>> GetGroupValue<T>(int pGroupNumber, int pPrimaryGroupNumber, int pPrimaryGroupValueSeq, int pEmployeeSeq, bool isBypassAccess, bool isFirstGroupGrpLinkage)
        {
            DataResponseList<GroupModel.GroupValue> response = Tools.GetDefaultResponseList<GroupModel.GroupValue>();
            try
            {
                // Boolean parameters are formatted by bool.ToString as "True" or "False". For
                // example, 5, 1, 7, 99, true, false gives
                // "pGroupNumber=5&pPrimaryGroupNumber=1&pPrimaryGroupValueSeq=7&pEmployeeSeq=99&isBypassAccess=True&isFirstGroupGrpLinkage=False".
                string uri = "pGroupNumber=" + pGroupNumber.ToString() +
                             "&pPrimaryGroupNumber=" + pPrimaryGroupNumber.ToString() +
                             "&pPrimaryGroupValueSeq=" + pPrimaryGroupValueSeq.ToString() +
                             "&pEmployeeSeq=" + pEmployeeSeq.ToString() +
                             "&isBypassAccess=" + isBypassAccess.ToString() +
                             "&isFirstGroupGrpLinkage=" + isFirstGroupGrpLinkage.ToString();
                DataResponseList<GroupModel.GroupValue> groupValueResponse =
                    await GetDataList<GroupModel.GroupValue>("GroupValue", "GetGroupValue", uri, "", WebApiUri.Module);

                if (groupValueResponse != null)
                {
                    // Either token code leads to exactly one refresh attempt; every other code
                    // passes straight through to the caller.
                    if (groupValueResponse._errorCode == ErrorCodes.InvalidAuthenticationToken || groupValueResponse._errorCode == ErrorCodes.InvalidRefreshAuthenticationToken)
                    {
                        DataResponse<Guid?> refreshTokenResponse = await RefreshAuthToken("");
                        if (refreshTokenResponse != null)
                        {
                            if (refreshTokenResponse.Data != null)
                            {
                                // The same query is sent once more, so the retry requests exactly
                                // the same group values.
                                groupValueResponse = await GetDataList<GroupModel.GroupValue>("GroupValue", "GetGroupValue", uri, "", WebApiUri.Module);
                                if (groupValueResponse == null)
                                {
                                    Tools.SetDataResponseList<GroupModel.GroupValue>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                                    return response;
                                }
                            }
                            else
                            {
                                // The refresh returned no token, so the original auth error code
                                // from the first request is reported.
                                Tools.SetDataResponseList<GroupModel.GroupValue>(ref response, groupValueResponse._errorCode, Interfaces.GetClockFunctionKeyList);
                                return response;
                            }
                        }
                        else
                        {
                            // Here a null refresh reply is reported as UnknownHttpResponseError,
                            // whereas GetCompTime keeps the auth error code in the same case.
                            Tools.SetDataResponseList<GroupModel.GroupValue>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                            return response;
                        }
                    }
                    // The list response is returned whole, including any non-token error code the
                    // server sent.
                    response = groupValueResponse;
                }
                else
                {
                    Tools.SetDataResponseList<GroupModel.GroupValue>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from building the query, the request, the refresh or the
                // retry, becomes UnknownHttpResponseError.
                Tools.SetDataResponseList<GroupModel.GroupValue>(ref response, ErrorCodes.UnknownHttpResponseError, Interfaces.GetClockFunctionKeyList);
                Tools.PostError(ex);
            }
            return response;
        }
        #endregion
    }
}
