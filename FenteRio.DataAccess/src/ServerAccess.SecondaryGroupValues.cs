using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Compression;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FenteRio.Data.Models;
using FenteRio.Data.Models.Base;
using FenteRio.Data.Models.Base.WebApiModel;
using FenteRio.Data.Models.WebApiModel;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.EmployeeModel;
using FenteRio.Data.Models.GroupModel;
using FenteRio.Data.Models.ScheduleModel;
using FenteRio.Data.Models.SubmitRuleModel;
using SignUpModel = FenteRio.Data.Models.SignUpModel;
using PayCodeModel = FenteRio.Data.Models.PayCodeModel;

namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        /// <summary>
        /// Únicamente utilizado para aplicar la nueva regla de negocio 2687 en el botón "Submit" / "Save"
        /// 
        /// Basado en el método: GetSecondaryGroupValues
        /// </summary>
        /// <param name="SelectedGroupNumber"></param>
        /// <param name="SelectedGroupValueSeq"></param>
        /// <param name="GroupValueListString"></param>
        /// <param name="UserSeq"></param>
        /// <param name="EmployeeSeq"></param>
        /// <param name="SelectedEmployeeSeq"></param>
        /// <returns></returns>
        public async Task<DataResponseList<GroupValue>> GetSecondaryGroupValues_SINGLE(
            int SelectedGroupNumber,
            int SelectedGroupValueSeq,
            string GroupValueListString,
            int UserSeq,
            int EmployeeSeq,
            int SelectedEmployeeSeq
        )
        {
            // Starts from the default list response, which each branch below either replaces with
            // the server result or stamps with an error code. Callers always get a response object
            // and never an exception.
            DataResponseList<GroupValue> ret =
                Tools.GetDefaultResponseList<GroupValue>();

            // Either login kind is enough. A user or employee token, or a clock token, lets the
            // call go ahead. Only when both are missing does it stop with NullResponse.
            if(_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
            {
                Tools.SetDataResponseList<GroupValue>(
                    ref ret,
                    ErrorCodes.NullResponse,
                    Interfaces.NA
                );

                return ret;
            }

            // Like the token check, this passes when either the user/employee profile or the clock
            // profile exists.
            if (_context.Profile is null && _context.ClockProfile is null)
            {
                Tools.SetDataResponseList<GroupValue>(
                    ref ret,
                    ErrorCodes.ProfileNotFound,
                    Interfaces.NA
                );

                return ret;
            }

            try
            {
                int nAccessSeq = 0;
                bool isUserAccess = false;
                int nClockID = 0;

                // The profile type picks which identity goes to the server. User and Employee send
                // an access seq, and any other type sends the clock ID. If the User or Employee
                // sub-object is null, nAccessSeq stays 0, so the server gets zeros for both access
                // seqs.
                if (_context.CurrentProfileType==ProfileType.User)
                {
                    if (_context.Profile.User != null)
                    {
                        isUserAccess = true;
                        nAccessSeq = _context.Profile.User.iAccessSeq;
                    }
                }
                else if (_context.CurrentProfileType == ProfileType.Employee)
                {
                    if (_context.Profile.Employee != null)
                    {
                        isUserAccess = false;
                        nAccessSeq = _context.Profile.Employee.iAccessSeq;
                    }
                }
                else
                {
                    nClockID = _context.ClockProfile.iClockID;
                }

                // At most one of pUserAccessSeq and pEmployeeAccessSeq is non-zero. For example, a
                // User profile with iAccessSeq 12 sends pUserAccessSeq=12&pEmployeeAccessSeq=0,
                // and ClockSeq stays 0. On the clock path both access seqs are 0 and only ClockSeq
                // carries a value. GroupValueListString is appended exactly as passed in.
                string request =
                    "pSelectedGroupNumber=" + SelectedGroupNumber.ToString() +
                    "&pSelectedGroupValueSeq=" + SelectedGroupValueSeq.ToString() +
                    "&pGroupValueListString=" + GroupValueListString +
                    "&pUserAccessSeq=" + (isUserAccess ? nAccessSeq : 0).ToString() +
                    "&pEmployeeAccessSeq=" + (!isUserAccess ? nAccessSeq : 0).ToString() +
                    "&pUserSeq=" + UserSeq.ToString() +
                    "&pEmployeeSeq=" + EmployeeSeq.ToString() +
                    "&pSelectedEmployeeSeq=" + SelectedEmployeeSeq.ToString() +
                    "&ClockSeq=" + nClockID.ToString();

                DataResponseList<GroupValue> result =
                    await GetDataList<GroupValue>(
                        "Group", 
                        "GetSecondaryGroupValues", 
                        request, 
                        "", 
                        WebApiUri.HCMService,
                        0
                    );

                // A null result from the server layer is reported as NullResponse, the same code
                // used for a missing token.
                if (result != null)
                {
                    ret = result;
                }
                else
                {
                    Tools.SetDataResponseList<GroupValue>(
                        ref ret,
                        ErrorCodes.NullResponse,
                        Interfaces.NA
                    );
                }
            }
            catch (Exception we)
            {
                // Any exception becomes NullResponse for the caller and is also posted through
                // Tools.PostError.
                Tools.SetDataResponseList<GroupValue>(
                   ref ret,
                   ErrorCodes.NullResponse,
                   Interfaces.NA
               );

                Tools.PostError(we);
            }

            return ret;
        }



        /// <summary>
        /// Fetches shift settings for one shift number, returned as a list.
        /// </summary>
        public async Task<DataResponseList<ShiftSettingV2>> GetShiftByShiftNumber(decimal shiftNum)
        {
            DataResponseList<ShiftSettingV2> ret =
                   Tools.GetDefaultResponseList<ShiftSettingV2>();

            //Si no existe un AuthToken asociado para un usuario, nunca alcanzará el profile a null, porque en el SP_Login/SP_QuickLogin
            //se están iniciando a null por defecto.
            //En este caso de requerir el AuthToken estaría venciendo... si la app fue matada manualmente y ahora puede requerir regeneración
            //para el AuthToken, esto instanciará el profile a null.
            if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
            {
                Tools.SetDataResponseList<ShiftSettingV2>(
                    ref ret,
                    ErrorCodes.NullResponse,
                    Interfaces.NA
                );

                return ret;
            }

            //Si realmente no existe la instancia de un Profile (y, ojo, tampoco para un TerminalUse), porqué no es válido:
            if (_context.Profile is null)
            {
                Tools.SetDataResponseList<ShiftSettingV2>(
                    ref ret,
                    ErrorCodes.ProfileNotFound,
                    Interfaces.NA
                );

                return ret;
            }

            try
            {
                // "N0" rounds to a whole number and adds group separators, which are then
                // stripped. For example, 1234.6 becomes "1,235" and then "1235", so the server
                // always receives an integer string.
                string shiftNumString = shiftNum.ToString("N0", CultureInfo.InvariantCulture).Replace(",", "");
                string request = "shiftNumList=" + shiftNumString;

                DataResponseList<ShiftSettingV2> result =
                   await GetDataList<ShiftSettingV2>(
                       "TimesheetDetail",
                       "GetShiftByShiftNum",
                       request,
                       "",
                       WebApiUri.HCMService
                   );

                if (result != null)
                {
                    ret = result;
                }
                else
                {
                    Tools.SetDataResponseList<ShiftSettingV2>(
                        ref ret,
                        ErrorCodes.NullResponse,
                        Interfaces.NA
                    );
                }
            }
            catch (Exception we)
            {
                Tools.SetDataResponseList<ShiftSettingV2>(
                    ref ret,
                    ErrorCodes.NullResponse,
                    Interfaces.NA
                );

                Tools.PostError(we);
            }

            return ret;
        }

        /// <summary>
        /// Método especial que realiza la verificación de la Interfaz Restringida de Timesheet;
        /// eso quiere decir que el On-Demand envía así el c (= ClientID), y el métod de STS
        /// usa ese c para acceder a su respectiva "Campos Adicionales".
        /// 
        /// Se puede realizar Login también.
        /// </summary>
        /// <param name="clientID"></param>
        /// <returns></returns>
        public async Task<DataResponse<SignUpModel.SignUpInfoResponse>> VerifyLoginByClientSeq(string clientID)
        {
            // No token or profile check here: this call runs at sign-in, before any login exists,
            // and goes to the auth service instead of the HCM service.
            DataResponse<SignUpModel.SignUpInfoResponse> ret =
                Tools.GetDefaultResponse<SignUpModel.SignUpInfoResponse>();
            
            try
            {
                // The client code is appended to the query exactly as passed in.
                string request = "c=" + clientID;

                string result =
                   await this.GetHCMJsonData(this._context.GetWebApiUri("STS/LoginVerification", "", request, WebApiUri.AuthService), "");

                // An empty reply means "no data" and maps to NullResponse. A non-empty reply is
                // parsed as JSON, and a parse failure lands in the catch below.
                if (result != "")
                {
                    var convObject = JsonConvert.DeserializeObject<SignUpModel.SignUpInfoResponse>(result);

                    ret.Data = convObject;

                    ret._errorCode = ErrorCodes.Success;
                    // Success is set by hand here because the reply is raw JSON, not a wrapped
                    // DataResponse.
                    ret._interfaceID = default(Interfaces);
                }
                else
                {
                    Tools.SetDataResponse<SignUpModel.SignUpInfoResponse>(
                        ref ret,
                        ErrorCodes.NullResponse,
                        Interfaces.NA
                    );
                }
            }
            catch (Exception we)
            {
                Tools.SetDataResponse<SignUpModel.SignUpInfoResponse>(
                    ref ret,
                    ErrorCodes.NullResponse,
                    Interfaces.NA
                );

                Tools.PostError(we);
            }

            return ret;
        }

        /// <summary>
        /// Fetches one employee's photo. It is the only call in this file that refreshes an expired
        /// login, and it does so once.
        /// </summary>
        public async Task<DataResponseList<EmployeeImage>> GetEmpImage(int EmpSeq)
        {
            DataResponseList<EmployeeImage> ret =
                   Tools.GetDefaultResponseList<EmployeeImage>();

            //Si no existe un AuthToken asociado para un usuario, nunca alcanzará el profile a null, porque en el SP_Login/SP_QuickLogin
            //se están iniciando a null por defecto.
            //En este caso de requerir el AuthToken estaría venciendo... si la app fue matada manualmente y ahora puede requerir regeneración
            //para el AuthToken, esto instanciará el profile a null.
            if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
            {
                // This call reports a missing token as AuthTokenNotFound, not NullResponse.
                Tools.SetDataResponseList<EmployeeImage>(
                    ref ret,
                    ErrorCodes.AuthTokenNotFound,
                    Interfaces.NA
                );

                return ret;
            }

            //Si realmente no existe la instancia de un Profile (y, ojo, tampoco para un TerminalUse), porqué no es válido:
            if (_context.Profile==null || (_context.Profile.User==null && _context.ClockProfile==null))
            {
                Tools.SetDataResponseList<EmployeeImage>(
                    ref ret,
                    ErrorCodes.ProfileNotFound,
                    Interfaces.NA
                );

                return ret;
            }

            try
            {
                string request = "EmpSeq=" + EmpSeq.ToString();

                DataResponseList<EmployeeImage> result =
                   await GetDataList<EmployeeImage>(
                       "EmployeeList",
                       "GetSingleEmployeeImage",
                       request,
                       "",
                       WebApiUri.HCMService
                   );

                // Only an expired token or a login-required reply triggers the refresh. Any other
                // error code from the server passes through unchanged below.
                if (result != null && (result._errorCode == ErrorCodes.AuthTokenExpired || result._errorCode == ErrorCodes.LoginRequired))
                {
                    //Si se venció el token...

                    var regenResult = await RefreshAuthToken("");

                    // The token is refreshed at most once per call. The second request's result is
                    // returned as is, even if it fails again, so this cannot loop.
                    if (regenResult != null && regenResult.Data != null)
                    {
                        //Se tuvo que regenerar el token

                        return await GetSingleEmployeeImage(EmpSeq);
                    }
                    else
                    {
                        // If the refresh fails, the original expired or login-required code is
                        // kept, so the caller can tell that the user must sign in again. result is
                        // non-null here because the outer check required it.
                        Tools.SetDataResponseList<EmployeeImage>(
                         ref ret,
                         result._errorCode,
                         Interfaces.NA
                        );

                        return ret;
                    }
                }

                if (result != null)
                {
                    ret = result;
                }
                else
                {
                    Tools.SetDataResponseList<EmployeeImage>(
                        ref ret,
                        ErrorCodes.NullResponse,
                        Interfaces.NA
                    );
                }    
            }
            catch (Exception we)
            {
                // Exceptions from the refresh or the retried request end up here as well, and
                // become NullResponse.
                Tools.SetDataResponseList<EmployeeImage>(
                    ref ret,
                    ErrorCodes.NullResponse,
                    Interfaces.NA
                );

                Tools.PostError(we);
            }

            return ret;
        }

        /// <summary>
        /// Esta función está pensada para que sea invocada al momento en el cual un Pay Code fue seleccionado
        /// desde Nueva Reporción, ya sea de manera manual o por una sugerencia automática.
        /// 
        /// Esto para una verificación específica con el servidor, de que el PayCode realmente continúe
        /// siendo un PayCode activo y publicado actualmente.
        /// 
        /// Es un anti-fraude que aplicaría muy de la mano con la funcionalidad de "AutoPayCode",
        /// para que el cliente no se guarde un ID similar y aparezca sugerido por siempre en creaciones futuras,
        /// después de que el cliente ya lo dejó de publicar.
        /// 
        /// Sin embargo, también podría apoyar en el cambio manual de un PayCode, eliminando la necesidad ir a buscar en la lista
        /// de los PayCodes, para revisar si continúa siendo válido.
        /// </summary>
        /// <param name="nPayCode"></param>
        /// <returns></returns>
        public async Task<DataResponse<PayCodeModel.PayCode>> GetSinglePayCode(int nPayCode)
        {
            // Returns a single pay code. An empty Data from the server is passed through as the
            // server's own response, not turned into an error here.
            DataResponse<PayCodeModel.PayCode> ret =
                Tools.GetDefaultResponse<PayCodeModel.PayCode>();


            //Si no existe un AuthToken asociado para un usuario, nunca alcanzará el profile a null, porque en el SP_Login/SP_QuickLogin
            //se están iniciando a null por defecto.
            //En este caso de requerir el AuthToken estaría venciendo... si la app fue matada manualmente y ahora puede requerir regeneración
            //para el AuthToken, esto instanciará el profile a null.
            if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
            {
                Tools.SetDataResponse<PayCodeModel.PayCode>(
                    ref ret,
                    ErrorCodes.NullResponse,
                    Interfaces.NA
                );

                return ret;
            }

            //Si realmente no existe la instancia de un Profile (y, ojo, tampoco para un TerminalUse), porqué no es válido:
            if (_context.Profile is null)
            {
                Tools.SetDataResponse<PayCodeModel.PayCode>(
                  ref ret,
                  ErrorCodes.ProfileNotFound,
                  Interfaces.NA
                );

                return ret;
            }

            try
            {
                string request = "";
                // The request string starts with "&". For example, pay code 5 produces
                // "&nPayCode=5".
                request += "&nPayCode=" + nPayCode.ToString();
        
                DataResponse<PayCodeModel.PayCode> result =
                    await GetData<PayCodeModel.PayCode>(
                        "PayCode",
                        "GetSinglePayCode",
                        request,
                        "",
                        WebApiUri.HCMService
                    );

                // A non-null result is returned with whatever error code the server set. Only a
                // missing result becomes NullResponse.
                if (result != null)
                {
                    ret = result;
                }
                else
                {
                    Tools.SetDataResponse<PayCodeModel.PayCode>(
                        ref ret,
                        ErrorCodes.NullResponse,
                        Interfaces.NA
                    );
                }
            }
            catch (Exception we)
            {
                Tools.SetDataResponse<PayCodeModel.PayCode>(
                   ref ret,
                   ErrorCodes.NullResponse,
                   Interfaces.NA
               );

                Tools.PostError(we);
            }

            return ret;
        }

        /// <summary>
        /// Fetches the submit rules for one rule seq as a list.
        /// </summary>
        public async Task<DataResponseList<SubmitRule>> GetFutureRule(int nRuleSeq)
        {
            DataResponseList<SubmitRule> ret =
                Tools.GetDefaultResponseList<SubmitRule>();


            //Si no existe un AuthToken asociado para un usuario, nunca alcanzará el profile a null, porque en el SP_Login/SP_QuickLogin
            //se están iniciando a null por defecto.
            //En este caso de requerir el AuthToken estaría venciendo... si la app fue matada manualmente y ahora puede requerir regeneración
            //para el AuthToken, esto instanciará el profile a null.
            if (_context.Auth.uAuthToken == null && _context.ClockAuth.uAuthToken == null)
            {
                // A missing token is reported as AuthTokenNotFound here, as in the photo call.
                Tools.SetDataResponseList<SubmitRule>(
                    ref ret,
                    ErrorCodes.AuthTokenNotFound,
                    Interfaces.NA
                );

                return ret;
            }

            //Si realmente no existe la instancia de un Profile (y, ojo, tampoco para un TerminalUse), porqué no es válido:
            if (_context.Profile is null)
            {
                Tools.SetDataResponseList<SubmitRule>(
                   ref ret,
                   ErrorCodes.ProfileNotFound,
                   Interfaces.NA
               );

                return ret;
            }

            try
            {
                // The rule seq goes to the server as "rsn". For example, rule 42 sends "rsn=42".
                string request = "rsn=" + nRuleSeq.ToString();

                DataResponseList<SubmitRule> result =
                   await GetDataList<SubmitRule>(
                       "Timesheet",
                       "GetFutureRule",
                       request,
                       "",
                       WebApiUri.HCMService
                   );

                if (result != null)
                {
                    ret = result;
                }
                else
                {
                    Tools.SetDataResponseList<SubmitRule>(
                        ref ret,
                        ErrorCodes.NullResponse,
                        Interfaces.NA
                    );
                }
            }
            catch (Exception we)
            {
                // As in the other calls, any exception becomes NullResponse and is posted, so the
                // caller only ever sees an error code.
                Tools.SetDataResponseList<SubmitRule>(
                   ref ret,
                   ErrorCodes.NullResponse,
                   Interfaces.NA
               );

                Tools.PostError(we);
            }

            return ret;
        }
    }
}
