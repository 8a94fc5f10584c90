/*
 * Posts registration data to the Registration web API and deserializes the reply. One method
 * returns a RegistrationConfirmResponse and the other a RegistrationValidateResponse. Both build
 * the URI with _context.GetWebApiUri from the controller, action and parameter list, and post only
 * when JSON data is supplied. Missing input, an empty reply or an exception all give a new
 * response whose _errorCode is WebApiUnableToConfirmRegistration, and the validation method uses
 * this same code.
 */
using Newtonsoft.Json;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        public async Task<RegistrationConfirmResponse> CallController(string pController, string pAction, string pParameterList, string pPostJsonData)
        {
            string postJsonData = "";
            string returnValue = "";
            try
            {
                string webApiUri = _context.GetWebApiUri(pController, pAction, pParameterList, WebApiUri.Registration);

                // When pPostJsonData is null or empty nothing is posted, and the empty returnValue
                // leads to the error response below.
                if (pPostJsonData != null && pPostJsonData != "")
                    returnValue = await PostJsonData(webApiUri, pPostJsonData);

                if (returnValue != "")
                {
                    // Any non-empty reply is deserialized directly. A body that is not valid JSON
                    // throws and is handled in the catch.
                    return JsonConvert.DeserializeObject<RegistrationConfirmResponse>(returnValue);
                }
                else
                {
                    RegistrationConfirmResponse registrationConfirmResponse = new RegistrationConfirmResponse();
                    registrationConfirmResponse._errorCode = ErrorCodes.WebApiUnableToConfirmRegistration;
                    return registrationConfirmResponse;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then reported with the same code as an empty reply,
                // so callers cannot tell the two cases apart.
                Tools.PostError(ex);
                RegistrationConfirmResponse registrationConfirmResponse = new RegistrationConfirmResponse();
                registrationConfirmResponse._errorCode = ErrorCodes.WebApiUnableToConfirmRegistration;
                return registrationConfirmResponse;
            }
        }

        /// <summary>
        /// Follows the same flow as CallController and differs only in the response type it
        /// deserializes into.
        /// </summary>
        public async Task<RegistrationValidateResponse> CallControllerForValidation(string pController, string pAction, string pParameterList, string pPostJsonData)
        {
            string postJsonData = "";
            string returnValue = "";
            try
            {
                string webApiUri = _context.GetWebApiUri(pController, pAction, pParameterList, WebApiUri.Registration);

                // Without post data no request is made, and the method returns the error response.
                if (pPostJsonData != null && pPostJsonData != "")
                    returnValue = await PostJsonData(webApiUri, pPostJsonData);

                if (returnValue != "")
                {
                    return JsonConvert.DeserializeObject<RegistrationValidateResponse>(returnValue);
                }
                else
                {
                    RegistrationValidateResponse registrationConfirmResponse = new RegistrationValidateResponse();
                    registrationConfirmResponse._errorCode = ErrorCodes.WebApiUnableToConfirmRegistration;
                    return registrationConfirmResponse;
                }
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                RegistrationValidateResponse registrationConfirmResponse = new RegistrationValidateResponse();
                registrationConfirmResponse._errorCode = ErrorCodes.WebApiUnableToConfirmRegistration;
                return registrationConfirmResponse;
            }
        }
    }
}
