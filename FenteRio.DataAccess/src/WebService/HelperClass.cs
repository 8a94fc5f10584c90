/*
 * Maps a WebApiUri kind to its base URI. The registration and central URIs are read from
 * DataContext.self on every call, so the result follows the current context. Any kind not tested
 * here falls through to the client app web API URI.
 */
using FenteRio.Data.Enumerations;

namespace FenteRio.DataAccess.WebService
{
    /// <summary>
    /// Base URIs of the web API kinds, from the current context's registration, as
    /// DataContext.GetWebApiUri chooses them.
    /// </summary>
    public static class HelperClass
    {
        public static string AllUri(WebApiUri pWebApiUri)
        {
            DataContext oContext = DataContext.self;

            if (pWebApiUri == WebApiUri.ServicesLookup)
            {
                // The service lookup takes the production or the staging central URI, depending on
                // the registration's isProduction flag.
                return oContext.Registration.isProduction ? oContext.CentralProductionWebApiUri : oContext.CentralStagingWebApiUri;
            }
            else if (pWebApiUri == WebApiUri.CentralStagingLookup)
            {
                return oContext.CentralStagingWebApiUri;
            }
            else if (pWebApiUri == WebApiUri.ClientRegistration)
            {
                return oContext.Registration.cClientRegWebApiUri;
            }
            else if (pWebApiUri == WebApiUri.HCMApp)
            {
                return oContext.Registration.cHCMAppWebApiUri;
            }
            else if (pWebApiUri == WebApiUri.Authentication)
            {
                // Authentication goes through the HCM app's proxy, so its base is the HCM app URI
                // with "/ProxyApi" appended.
                return oContext.Registration.cHCMAppWebApiUri + "/ProxyApi";
            }

            return oContext.Registration.cClientAppWebApiUri;
        }
    }
}
