// Stand-in for Microsoft.AppCenter.AppCenter of the Microsoft.AppCenter package (not served here).
// Nothing is sent anywhere: Start only notes the secret and the services, and the install id is a
// Guid made once and kept for the run.
using System;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly Guid _installId = Guid.NewGuid();
        private static string _appSecret;
        private static Type[] _services;

        /// <summary>
        /// Starts the given services (Analytics, Crashes). The stand-in keeps the secret and the
        /// service types and connects to nothing.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            _appSecret = appSecret;
            _services = services;
        }

        /// <summary>
        /// Returns the install id of this app installation: the same Guid for the whole run.
        /// </summary>
        public static Task<Guid?> GetInstallIdAsync()
        {
            return Task.FromResult<Guid?>(_installId);
        }
    }
}
