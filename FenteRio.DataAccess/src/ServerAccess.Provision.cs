using System.Threading.Tasks;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// The sign-in sent to Authorization/GetJwtToken.
    /// </summary>
    internal class LoginTokenRequest
    {
        public string regVersion { get; set; }
        public string username { get; set; }
        public string pwd { get; set; }
        public string client { get; set; }
        public string regServer { get; set; }
        public string regPort { get; set; }
        public string regApp { get; set; }
        public string appVersion { get; set; }
    }

    /// <summary>
    /// The credentials sent to Authorization/EmployeeContactInfo.
    /// </summary>
    internal class LoginCredentials
    {
        public string regVersion { get; set; }
        public string username { get; set; }
        public string pwd { get; set; }
        public string client { get; set; }
        public int nType { get; set; }
        public int AppType { get; set; }
    }

    /// <summary>
    /// The request for a security code sent to Provision/GetRegToken.
    /// </summary>
    internal class GenerateCodeRequest
    {
        public string regVersion { get; set; }
        public string username { get; set; }
        public string email { get; set; }
        public string mobilePhone { get; set; }
        public string pwd { get; set; }
        public string client { get; set; }
        public string regServer { get; set; }
        public string regPort { get; set; }
        public string regApp { get; set; }
        public string appVersion { get; set; }
        public string appBuild { get; set; }
    }

    /// <summary>
    /// The security code check sent to Provision/ValidateJwtToken.
    /// </summary>
    internal class ValidateTokenRequest
    {
        public string regVersion { get; set; }
        public string username { get; set; }
        public string regToken { get; set; }
        public string pwd { get; set; }
        public string client { get; set; }
        public string regServer { get; set; }
        public string regPort { get; set; }
        public string regApp { get; set; }
        public string appVersion { get; set; }
        public int appType { get; set; }
        public string deviceToken { get; set; }
        public string deviceOSType { get; set; }
    }

    /// <summary>
    /// Values kept for the provisioning calls: the auth token of the last lookup and the app's
    /// version and build, taken from the current context.
    /// </summary>
    internal static class StorageSetting
    {
        public static string AuthToken { get; set; } = "";

        public static string VersionNumber
        {
            get { return DataContext.self?.AppVersion ?? ""; }
        }

        public static string AppBuild
        {
            get { return DataContext.self?.AppVersion ?? ""; }
        }
    }

    /// <summary>
    /// Messages shown for failed provisioning calls.
    /// </summary>
    internal class DataStore
    {
        public static DataStore Current { get; } = new DataStore();

        public DataStoreMessages Messages { get; } = new DataStoreMessages();

        internal class DataStoreMessages
        {
            public Task<string> ApplicationError()
            {
                return Task.FromResult("An application error occurred.");
            }
        }
    }
}
