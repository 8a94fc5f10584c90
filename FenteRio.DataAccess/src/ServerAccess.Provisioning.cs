/*
 * Reads a client's product settings from the provisioning service. It picks the demo, staging or
 * production base URI from the registration flags and sends the given JWT as a bearer token. The
 * JSON reply is deserialized into a Provisioning object with its clientName lowercased. A
 * non-success status, an empty body, a timeout or an exception all return a Provisioning with
 * empty strings and every product flag false.
 */
using Newtonsoft.Json;
using FenteRio.Data;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.MessageModel;
using FenteRio.Data.Models.ProvisionModel;
using FenteRio.Data.Models.WebApiModel;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using FenteRio.Data.Models.FMLAModel;


namespace FenteRio.DataAccess
{
    partial class ServerAccess
    {
        /* Get Provisioning */
        public async Task<Provisioning> GetProvisioning(string jwtToken)
        {
            // This default object is what callers receive on any failure, so all features read as
            // disabled.
            Provisioning okReturnValue = new Provisioning
            {
                clientName = string.Empty,
                dorneniaEnabled = false,
                hrEnabled = false,
                payrollEnabled = false,
                talentEnabled = false,
                farm = string.Empty,
                apiGatewayFarm = string.Empty
            };

            try
            {
                string httpResponseMessage = string.Empty;
                string webApiUri = _context.ProductionWebApiUri + "/provisioning-service/api/v1/ProductSettings";
                // Demo is checked first, so a registration flagged as both demo and production
                // goes to the demo URI. Staging is used only when neither flag is set.
                if (_context.Registration.isDemo)
                    webApiUri = _context.DemoWebApiUri + "/provisioning-service/api/v1/ProductSettings";
                else if (!_context.Registration.isProduction)
                    webApiUri = _context.StagingWebApiUri + "/provisioning-service/api/v1/ProductSettings";
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, webApiUri);
                request.Headers.Add("Authorization", $"Bearer {jwtToken}");
                CancellationTokenSource cancelDataDelay = new CancellationTokenSource();
                // After seven seconds the send is cancelled, which raises an exception that the
                // catch turns into the default object.
                cancelDataDelay.CancelAfter(TimeSpan.FromSeconds(7));
                HttpResponseMessage result = await _client.SendAsync(request, cancelDataDelay.Token);
                if (result.IsSuccessStatusCode)
                {
                    // The body is read only on success, so an error status leaves the string empty
                    // and leads to the defaults.
                    httpResponseMessage = await result.Content.ReadAsStringAsync();
                }

                // Logging runs for both successful and failed responses, before the body is
                // examined.
                LogResonseInfo(result, httpResponseMessage, "GetProvisioning");

                if (httpResponseMessage != "")
                {
                    Provisioning returnValue = JsonConvert.DeserializeObject<Provisioning>(httpResponseMessage);
                    // A reply without clientName makes ToLower throw, and the catch then returns
                    // the default object.
                    returnValue.clientName = returnValue.clientName.ToLower();
                    return returnValue;
                }
                else
                {
                    return okReturnValue;
                }
            }
            catch (Exception ex)
            {
                return okReturnValue;
            }
        }
    }
}
