using System;
using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        /// <summary>
        /// Name of the setting (an environment variable) that points the web API base URIs at a
        /// server on this machine, e.g. http://127.0.0.1:5080/. Unset, the hosts in the code stay.
        /// </summary>
        public const string ServerUriSetting = "FENTERIO_SERVER_URI";

        /// <summary>
        /// Replaces scheme, host and port of pUri with those of the FENTERIO_SERVER_URI setting and
        /// keeps its path and query. Without the setting, or for an empty URI, pUri is returned.
        /// </summary>
        public static string ApplyServerUriSetting(string pUri)
        {
            string cServer = System.Environment.GetEnvironmentVariable(ServerUriSetting);
            if (string.IsNullOrWhiteSpace(cServer) || string.IsNullOrEmpty(pUri))
                return pUri;

            Uri oServer = new Uri(cServer);
            Uri oUri;
            if (!Uri.TryCreate(pUri, UriKind.Absolute, out oUri))
                return pUri;

            UriBuilder oBuilder = new UriBuilder(oUri)
            {
                Scheme = oServer.Scheme,
                Host = oServer.Host,
                Port = oServer.Port
            };
            string cResult = oBuilder.Uri.GetLeftPart(UriPartial.Authority) + oUri.PathAndQuery;
            // A base URI without a path is kept without the trailing slash, as in the code.
            if (oUri.PathAndQuery == "/" && !pUri.EndsWith("/"))
                cResult = cResult.TrimEnd('/');
            return cResult;
        }

        /// <summary>
        /// Points the central, client and HR web API base URIs of this context at the server of
        /// the FENTERIO_SERVER_URI setting, when it is set.
        /// </summary>
        private void SetServerUriFromSetting()
        {
            CentralProductionWebApiUri = ApplyServerUriSetting(CentralProductionWebApiUri);
            CentralStagingWebApiUri = ApplyServerUriSetting(CentralStagingWebApiUri);
            ProductionWebApiUri = ApplyServerUriSetting(ProductionWebApiUri);
            StagingWebApiUri = ApplyServerUriSetting(StagingWebApiUri);
            DemoWebApiUri = ApplyServerUriSetting(DemoWebApiUri);
            ProductionHCMAppWebApiUri = ApplyServerUriSetting(ProductionHCMAppWebApiUri);
            StagingHCMAppWebApiUri = ApplyServerUriSetting(StagingHCMAppWebApiUri);
        }

        /// <summary>
        /// Sends one web API call: the URI is the base URI, the controller and the action, with the
        /// parameter list as query string. With post data the call is a POST of that JSON (with a
        /// timeout when timeoutSeconds is above zero), otherwise a GET. Returns the response JSON.
        /// </summary>
        public async Task<string> GetJsonResponse(string pWebServiceUri, string pController, string pAction, string pParameterList = "", string pPostJsonData = "", int timeoutSeconds = 0)
        {
            try
            {
                string cUri = pWebServiceUri.TrimEnd('/') + "/" + pController + "/" + pAction;
                if (!string.IsNullOrEmpty(pParameterList))
                {
                    cUri += "?" + pParameterList;
                }

                if (string.IsNullOrEmpty(pPostJsonData))
                {
                    return await _serverAccess.GetJsonData(cUri);
                }
                if (timeoutSeconds > 0)
                {
                    return await _serverAccess.PostJsonDataWithTimeout(cUri, pPostJsonData, timeoutSeconds);
                }
                return await _serverAccess.PostJsonData(cUri, pPostJsonData);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }
    }
}
