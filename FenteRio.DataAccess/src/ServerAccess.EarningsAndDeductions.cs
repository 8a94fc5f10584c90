/*
 * Fetches paycheck deductions and earnings, dependent details and device setup records from web
 * API endpoints, and wraps each outcome in a DataResponse or DataResponseList whose error code and
 * interface id tell the caller what happened. The two paycheck methods first check the shared
 * _context for an auth token and a profile, then delegate to GetDataList. Dependent details builds
 * its own URI and parses the JSON itself, while device setup serializes registration data as a
 * request body. Each method catches its exceptions, reports them through Tools.PostError and
 * returns an error response instead of rethrowing. GetDataObject is a generic helper that posts
 * when a JSON body is given and gets otherwise.
 */
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base.RegistrationModel;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using Models = FenteRio.Data.Models;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        #region Public Functions

        /// <summary>
        /// Gets the deductions for one paycheck, using the same token and profile gating as
        /// GetEarnings; only the API action name differs.
        /// </summary>
        public async Task<DataResponseList<Models.PaycheckModel.Deduction>> GetDeductions(int PaycheckSeq)
        {
            // Starts from the default list so every branch below returns a populated response
            // object; only a non-null API result replaces it.
            DataResponseList<Models.PaycheckModel.Deduction> PaycheckDeduction = Tools.GetDefaultResponseList<Models.PaycheckModel.Deduction>();

            // Either the user token or the clock token is enough; when both are null the caller
            // gets NotFoundOrNoData rather than a distinct auth error.
            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                // Profile must be non-null even when only ClockProfile is set, because the &&
                // checks Profile before the inner alternatives.
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.Profile.User != null || _context.ClockProfile != null))
                {
                    try
                    {
                        // For example, PaycheckSeq 42 produces the query string "PaycheckSeq=42".
                        string Params = "PaycheckSeq=" + PaycheckSeq.ToString();

                        // Passes an empty post body, so GetDataList receives no JSON payload for
                        // this lookup.
                        var result = await GetDataList<Models.PaycheckModel.Deduction>("Paycheck", "GetDeductions", Params, "", WebApiUri.HCMv2, 0);

                        if (result != null)
                        {
                            PaycheckDeduction = result;
                        }
                        else
                        {
                            // A null result is reported as missing data, the same code used when
                            // no token exists.
                            Tools.SetDataResponseList<Models.PaycheckModel.Deduction>(ref PaycheckDeduction, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error code is set before the exception is posted, so the caller
                        // receives an error response whatever PostError does.
                        Tools.SetDataResponseList<Models.PaycheckModel.Deduction>(ref PaycheckDeduction, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    // A missing profile is the one case given NotFoundOrUserCode, which lets
                    // callers tell it apart from missing data.
                    Tools.SetDataResponseList<Models.PaycheckModel.Deduction>(ref PaycheckDeduction, ErrorCodes.NotFoundOrUserCode, Interfaces.RegistrationInterface);
                }
            }
            else
            {
                Tools.SetDataResponseList<Models.PaycheckModel.Deduction>(ref PaycheckDeduction, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
            }

            return PaycheckDeduction;
        }

        /// <summary>
        /// Gets the Earnings for a specific Paycheck.
        /// </summary>
        /// <param name="PaycheckSeq">Paycheck Sequence Number</param>
        /// <returns>DataResponseList of Earnings or new DataResponseList.</returns>
        public async Task<DataResponseList<Models.PaycheckModel.Earnings>> GetEarnings(int PaycheckSeq)
        {
            // Mirrors GetDeductions step for step: same token and profile checks, same error
            // codes, only the element type and action differ.
            DataResponseList<Models.PaycheckModel.Earnings> Earnings = Tools.GetDefaultResponseList<Models.PaycheckModel.Earnings>();

            if (_context.Auth.uAuthToken != null || _context.ClockAuth.uAuthToken != null)
            {
                if (_context.Profile != null && (_context.Profile.Employee != null || _context.Profile.User != null || _context.ClockProfile != null))
                {
                    try
                    {
                        string Params = "PaycheckSeq=" + PaycheckSeq.ToString();

                        var result = await GetDataList<Models.PaycheckModel.Earnings>("Paycheck", "GetEarnings", Params, "", WebApiUri.HCMv2, 0);

                        if (result != null)
                        {
                            Earnings = result;
                        }
                        else
                        {
                            Tools.SetDataResponseList<Models.PaycheckModel.Earnings>(ref Earnings, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tools.SetDataResponseList<Models.PaycheckModel.Earnings>(ref Earnings, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
                        Tools.PostError(ex);
                    }
                }
                else
                {
                    Tools.SetDataResponseList<Models.PaycheckModel.Earnings>(ref Earnings, ErrorCodes.NotFoundOrUserCode, Interfaces.RegistrationInterface);
                }
            }
            else
            {
                Tools.SetDataResponseList<Models.PaycheckModel.Earnings>(ref Earnings, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
            }

            return Earnings;
        }
        /// <summary>
        /// Unlike the paycheck methods, this performs no token or profile check and targets the
        /// HCMv3 API through GetHCMJsonData.
        /// </summary>
        public async Task<DataResponse<Models.DependentModel.DependentResponse>> GetDependentDetails(string pIDToken)
        {
            DataResponse<Models.DependentModel.DependentResponse> data = Tools.GetDefaultResponse<Models.DependentModel.DependentResponse>();

            try
            {
                // The token is appended as given, so "abc" becomes "idToken=abc".
                string Params = "idToken=" + pIDToken;

                string uri = _context.GetWebApiUri("Dependents", "Details", Params, WebApiUri.HCMv3);

                string jsonData = await GetHCMJsonData(uri);

                // An empty string from GetHCMJsonData is treated as no data; any other text is
                // handed to the JSON parser.
                if (jsonData != "")
                {
                    var result = JsonConvert.DeserializeObject<Models.DependentModel.DependentResponse>(jsonData);
                    data.Data = result;
                    // Success clears both the error code and the interface id to None, which marks
                    // the response as successful for callers.
                    data._errorCode = ErrorCodes.None;
                    data._interfaceID = Interfaces.None;
                }
                else
                {
                    Tools.SetDataResponse(ref data, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
                }
            }
            catch (Exception ex)
            {
                Tools.SetDataResponse(ref data, ErrorCodes.NotFoundOrNoData, Interfaces.RegistrationInterface);
                Tools.PostError(ex);
            }

            return data;
        }

        /// <summary>
        /// Gets the Device setup based on the RegistrationPostObject device registration record
        /// </summary>
        /// <returns>List of RegistrationDeviceSetup or an empty one</returns>
        public async Task<DataResponseList<Models.RegistrationModel.RegistrationDeviceSetup>> GetDeviceSetup(Models.RegistrationModel.Registration pRegistration, string pPassword, string pModelType)
        {
            // Assigned on both the success and the exception path, so it is always set before
            // return.
            DataResponseList<Models.RegistrationModel.RegistrationDeviceSetup> fResponse;

            try
            {
                // User type defaults to 0 and becomes 3 only when nAppType is 1; any other app
                // type sends 0.
                int fUserType = 0;

                if (pRegistration.nAppType == 1)
                {
                    fUserType = 3;
                }

                // The password and device details travel in the JSON body, while the clock app and
                // OS versions come from Tools.
                string fPostData = JsonConvert.SerializeObject(new RegistrationPostObject() { UserType = fUserType, UserID = pRegistration.cRegisterUserID, Password = pPassword, DeviceID = pRegistration.cDeviceID, ClockAppVersion = Tools.ClockAppVersion, ClockOSVersion = Tools.ClockOSVersion });

                // The validation key and model type go in the query string, e.g. key K and model M
                // give "ValidationCode=K&ModelType=M".
                string fParams = "ValidationCode=" + pRegistration.cNEWSValidationKey + "&ModelType=" + pModelType;

                // Targets the NEWSv1 API with a non-empty post body, unlike the HCM lookups above.
                fResponse = await GetDataList<Models.RegistrationModel.RegistrationDeviceSetup>("DeviceRegistration", "GetDeviceSetupList", fParams, fPostData, WebApiUri.NEWSv1, 0);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);

                // Unlike the other methods, an exception here yields UnhandledException with an
                // empty description instead of NotFoundOrNoData.
                fResponse = new DataResponseList<Models.RegistrationModel.RegistrationDeviceSetup>()
                {
                    _interfaceID = Interfaces.RegistrationInterface,
                    _errorCode = ErrorCodes.UnhandledException,
                    _errorDescription = ""
                };
            }

            return fResponse;
        }

        #endregion Public Functions

        /// <summary>
        /// Generic fetch helper: builds a V2 URI, chooses POST or GET from the body, deserializes
        /// into T and maps each outcome to an error code; it never sets _interfaceID.
        /// </summary>
        private async Task<DataResponse<T>> GetDataObject<T>(string pController, string pAction, string pParameterList, WebApiUri pWebApiUri, string pPostJsonData)
        {
            DataResponse<T> data;

            try
            {
                string uri = _context.GetWebApiUriV2(pController, pAction, pParameterList, pWebApiUri);
                string result = "";

                // A null or empty body selects GET, so callers pass "" to read and real JSON to
                // post.
                if (pPostJsonData != null && pPostJsonData != "")
                {
                    result = await PostJsonData(uri, pPostJsonData);
                }
                else
                {
                    result = await GetJsonData(uri);
                }

                // An empty response body becomes PortalObjectNotFound without attempting to parse.
                if (result != "")
                {
                    T data1 = JsonConvert.DeserializeObject<T>(result);
                    data = new DataResponse<T>() { Data = data1 };

                    // JSON that deserializes to null, such as the literal null, is reported as
                    // JsonParserFailure even though Data is assigned.
                    if (data1 != null)
                    {
                        data._errorCode = ErrorCodes.None;
                    }
                    else
                    {
                        data._errorCode = ErrorCodes.JsonParserFailure;
                    }
                }
                else
                {
                    data = new DataResponse<T>() { _errorCode = ErrorCodes.PortalObjectNotFound };
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                // Any exception, including one raised while posting or getting, is reported as
                // JsonParserFailure.
                data = new DataResponse<T>() { _errorCode = ErrorCodes.JsonParserFailure };
            }

            return data;
        }
    }
}
