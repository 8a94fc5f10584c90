/*
 * Calls the server's web API for four things: transfer groups, an SSO verification token,
 * year-to-date paycheck details, and posting unconfirmed punches. Each method builds a query
 * string or request body and hands it to the shared GetData, GetDataList or PostDataList helpers.
 * The result is wrapped in a DataResponse or DataResponseList whose error code the caller checks.
 * State comes from _context: its profile, its profile type and its auth tokens. GetTransferGroups
 * and PostUnconfirmedPunchObjects react to an invalid or expired token by calling RefreshAuthToken
 * and repeating the request once; the other two methods pass token errors straight through.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Threading.Tasks;

using FenteRio.DataAccess;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Models.PaycheckModel;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.TimesheetModel;

using Newtonsoft.Json;
using NLog;
using Xamarin.Essentials;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.SSOModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.Base.SSOModel;
using Plugin.Geolocator;
using FenteRio.Data.Models.Base.ProfileModel;
using System.Numerics;
using FenteRio.Data.Models.W2Model;
using System.Web;
using Enumerations = FenteRio.Data.Enumerations;
using SSOInfo = FenteRio.Data.Models.SSOModel.SSOInfo;
using PostResponseObject = FenteRio.Data.Models.WebApiModel.PostResponseObject;
using SAML = FenteRio.Data.Models.SSOModel.SAML;

namespace FenteRio.DataAccess
{  
    internal partial class ServerAccess
    {
        #region JSON Data
        /// <summary>
        /// Chooses whose access sequence to send from CurrentProfileType, the user's for
        /// ProfileType.User and the employee's otherwise. If the matching sub-profile is null,
        /// loProfileSeq stays 0 and isUser stays false, and the request is still sent with those
        /// values.
        /// </summary>
        public async Task<DataResponseList<Group>> GetTransferGroups<T>(int pFunctionKeySeq)
        {
            DataResponseList<Group> loResponse = Tools.GetDefaultResponseList<Group>();
            int loProfileSeq = 0;
            bool isUser = false;
            // Without a profile no request is made and the caller gets ERROR_303_NO_PROFILE_FOUND.
            if (_context.Profile != null)
            {
                if (_context.CurrentProfileType == ProfileType.User)
                {
                    //Null check to prevent static cached profile causing app to crash after login as employee
                    if (_context.Profile.User != null)
                    {
                        loProfileSeq = _context.Profile.User.iAccessSeq;
                        isUser = true;
                    }
                }
                else
                {
                    //Null check to prevent static cached profile causing app to crash after skip login as employee
                    if (_context.Profile.Employee != null)
                    {
                        loProfileSeq = _context.Profile.Employee.iAccessSeq;
                        isUser = false;
                    }
                }
                try
                {
                    // For a user with iAccessSeq 12 and pFunctionKeySeq 5 this yields
                    // "AccessSeq=12&FunctionKey=5&IsUser=True", since bool formats as True or
                    // False.
                    string lcRequestParams = "AccessSeq=" + loProfileSeq
                        + "&FunctionKey=" + pFunctionKeySeq
                        + "&IsUser=" + isUser;
                    var loResponseList = await GetDataList<Group>("Group", "GetTransferGroups", lcRequestParams, "", Enumerations.WebApiUri.CMN);
                    if (loResponseList != null)
                    {
                        // Only these two token codes trigger a refresh; any other code, success
                        // included, is returned as the server sent it.
                        if (loResponseList._errorCode == ErrorCodes.ERROR_202_INVALID_TOKEN
                           || loResponseList._errorCode == ErrorCodes.ERROR_203_EXPIRED_TOKEN)
                        {
                            DataResponse<Guid?> loAuthToken = await RefreshAuthToken();
                            if (loAuthToken != null && loAuthToken.Data != null)
                            {
                                // After a successful refresh the same request is sent once more
                                // with the new token, and its result is passed on as is.
                                loResponseList = await GetDataList<Group>("Group", "GetTransferGroups", lcRequestParams, "", Enumerations.WebApiUri.CMN);
                                if (loResponseList != null)
                                    loResponse = loResponseList;
                                else
                                    Tools.SetDataResponseList(ref loResponse, ErrorCodes.ERROR_501_EXCEPTION, Enumerations.Interfaces.Mobile_Connect_Lib);
                            }
                            else
                            {
                                // When the refresh gives no token, the caller sees the original
                                // 202 or 203 code rather than a refresh-specific error.
                                Tools.SetDataResponseList(ref loResponse, loResponseList._errorCode, Enumerations.Interfaces.Mobile_Connect_Lib);
                            }
                        }
                        else
                        {
                            loResponse = loResponseList;
                        }
                    }
                    else
                    {
                        // A null result from GetDataList is reported as ERROR_501_EXCEPTION, the
                        // same code used for a thrown exception.
                        Tools.SetDataResponseList(ref loResponse, ErrorCodes.ERROR_501_EXCEPTION, Enumerations.Interfaces.Mobile_Connect_Lib);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the request or the refresh end here and are logged through
                    // Tools.PostError.
                    Tools.SetDataResponseList(ref loResponse, ErrorCodes.ERROR_501_EXCEPTION, Enumerations.Interfaces.Mobile_Connect_Lib);
                    Tools.PostError(ex, "");
                }
            }
            else
            {
                Tools.SetDataResponseList(ref loResponse, ErrorCodes.ERROR_303_NO_PROFILE_FOUND, Enumerations.Interfaces.Mobile_Connect_Lib);
            }
            return loResponse;
        }
        #region SSOInfo

        /// <summary>
        /// Sends the SAML response as a JSON body to the ACC API and identifies the device through
        /// the query string. Unlike the other methods, it checks no profile or token and never
        /// retries. Any exception is logged and turned into ERROR_102_NEWS_CALL.
        /// </summary>
        public async Task<DataResponse<SSOInfo>> GetSSOInfo(string pSAMLResponse, Registration pRegistration)
        {
            try
            {
                string lcRequest = JsonConvert.SerializeObject(new SAML { Response = pSAMLResponse });
                string lcRequestGUID = "";
                // With a null registration the query string stays empty and only the SAML body
                // goes out.
                if (pRegistration != null)
                {
                    // With validation key K and setup sequence 7 the query becomes
                    // "ValidationCode=K&DevNTLSetupSeq=7"; a sequence of 0 or less leaves out the
                    // second parameter.
                    lcRequestGUID = "ValidationCode=" + pRegistration.cNEWSValidationKey;
                    if (pRegistration.iDeviceNTLSetupSeq > 0)
                        lcRequestGUID += "&DevNTLSetupSeq=" + pRegistration.iDeviceNTLSetupSeq;
                }

                return await GetData<SSOInfo>("DeviceRegistration", "GetVerificationToken", lcRequestGUID, lcRequest, Enumerations.WebApiUri.ACC);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex, "");
                return new DataResponse<SSOInfo>
                {
                    _interfaceID = Enumerations.Interfaces.Mobile_Connect_Lib,
                    _errorCode = ErrorCodes.ERROR_102_NEWS_CALL,
                    _errorDescription = ""
                };
            }
        }

        #endregion
        #region W2 Details

        #endregion

        #region YTD Paycheck

        /// <summary>
        /// Fetches one paycheck's year-to-date details by its sequence number. An invalid or
        /// expired token is returned to the caller as is, with no refresh.
        /// </summary>
        public async Task<DataResponse<Paycheck>> GetYTDPaycheckDetails(int PaycheckSeq)
        {
            DataResponse<Paycheck> loResponse = Tools.GetDefaultResponse<Paycheck>();
            // Either the normal auth token or the clock auth token is enough. When both are null
            // the method returns ERROR_501_EXCEPTION rather than a token-specific code.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // Profile must be non-null even when only ClockProfile is set, because a null
                // Profile fails the first operand before ClockProfile is checked.
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.Profile.User != null || _context.ClockProfile != null))
                {
                    try
                    {
                        string lcRequestParams = "PaycheckSeq=" + PaycheckSeq;
                        var loData = await GetData<Paycheck>("Paycheck", "GetYTDPaycheckDetails", lcRequestParams, "", Enumerations.WebApiUri.CMN);
                        if (loData != null)
                        {
                            // The service response replaces the default, so its own error code,
                            // whatever it is, reaches the caller unchanged.
                            loResponse = loData;
                        }
                        else
                        {

                            Tools.SetDataResponse(ref loResponse, ErrorCodes.ERROR_501_EXCEPTION, Enumerations.Interfaces.Mobile_Connect_Lib);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponse(ref loResponse, ErrorCodes.ERROR_501_EXCEPTION, Enumerations.Interfaces.Mobile_Connect_Lib);
                        Tools.PostError(ex, "");
                    }
                }
                else
                {
                    Tools.SetDataResponse(ref loResponse, ErrorCodes.ERROR_303_NO_PROFILE_FOUND, Enumerations.Interfaces.Mobile_Connect_Lib);
                }
            }
            else
            {
                Tools.SetDataResponse(ref loResponse, ErrorCodes.ERROR_501_EXCEPTION, Enumerations.Interfaces.Mobile_Connect_Lib);
            }
            return loResponse;
        }

        #endregion
        #region Groups

        #endregion
        #region Unconfirmed Punch

        /// <summary>
        /// Posts a batch of unconfirmed punches and returns one PostResponseObject list for the
        /// whole batch. Errors are set through Tools.SetResponse on the existing response object
        /// rather than by replacing it.
        /// </summary>
        public async Task<DataResponseList<PostResponseObject>> PostUnconfirmedPunchObjects(List<UnconfirmedPunchObj> pUnconfirmedPunchList)
        {
            DataResponseList<PostResponseObject> loResponse = Tools.GetDefaultResponseList<PostResponseObject>();
            try
            {
                // The profile check sits inside the try, so any exception in this method,
                // including a null pUnconfirmedPunchList failing at Count, is reported as
                // ERROR_501_EXCEPTION.
                if (_context.Profile != null)
                {
                    // An empty list counts as success, ERROR_101_SUCCESS, and no request is sent.
                    if (pUnconfirmedPunchList.Count > 0)
                    {
                        var loData = await PostDataList<PostResponseObject>("Timesheet", "PostUnconfirmedPunches", pUnconfirmedPunchList, Enumerations.WebApiUri.CMN);

                        if (loData != null)
                        {
                            if (loData._errorCode == ErrorCodes.ERROR_202_INVALID_TOKEN
                                        || loData._errorCode == ErrorCodes.ERROR_203_EXPIRED_TOKEN)
                            {
                                // A successful refresh sends the full list again, so the server
                                // sees the same punches twice when the first attempt was rejected
                                // only for its token.
                                var loAuthToken = await RefreshAuthToken();
                                if (loAuthToken != null && loAuthToken.Data != null)
                                {
                                    // Re-posts the same list once after a token refresh.
                                    loData = await PostDataList<PostResponseObject>("Timesheet", "PostUnconfirmedPunches", pUnconfirmedPunchList, Enumerations.WebApiUri.CMN);
                                    if (loData != null)
                                        loResponse = loData;
                                    else
                                        Tools.SetResponse(loResponse, ErrorCodes.ERROR_800_SERVER_NOT_AVAILABLE);
                                }
                                else
                                {
                                    // When the refresh fails, the original 202 or 203 code is
                                    // passed on.
                                    Tools.SetDataResponseList(ref loResponse, loData._errorCode, Enumerations.Interfaces.Mobile_Connect_Lib);
                                }
                            }
                            else
                            {
                                loResponse = loData;
                            }
                        }
                        else
                        {
                            // A null reply from PostDataList is reported here as
                            // ERROR_800_SERVER_NOT_AVAILABLE, whereas the read methods above use
                            // ERROR_501_EXCEPTION for the same case.
                            Tools.SetResponse(loResponse, ErrorCodes.ERROR_800_SERVER_NOT_AVAILABLE);
                        }
                    }
                    else
                    {
                        Tools.SetResponse(loResponse, ErrorCodes.ERROR_101_SUCCESS);
                    }
                }
                else
                {
                    Tools.SetResponse(loResponse, ErrorCodes.ERROR_303_NO_PROFILE_FOUND);
                }
            }
            catch (Exception ex)
            {
                Tools.SetResponse(loResponse, ErrorCodes.ERROR_501_EXCEPTION);
                Tools.PostError(ex, "");
            }
            return loResponse;
        }
        #endregion
        #endregion
    }
}
