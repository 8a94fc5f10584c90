using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Values of the signed-in session for the pieces that read them through ApplicationGlobals
    /// (ServerAccess.ExpensePeriods.cs): the client web API base and the signed-in user.
    /// </summary>
    internal static class ApplicationGlobals
    {
        public static string ApiEndpoint
        {
            get { return DataContext.self.Registration.cClientAppWebApiUri + "/"; }
        }

        public static LoginUser LoginResponse
        {
            get
            {
                var oProfile = DataContext.self.Profile;
                return new LoginUser { UserSeq = oProfile?.User != null ? oProfile.User.iSeq : 0 };
            }
        }

        internal class LoginUser
        {
            public int UserSeq { get; set; }
        }
    }

    /// <summary>
    /// GETs of whole URLs whose JSON is read as T, through the current context's server access
    /// (ServerAccess.ExpensePeriods.cs).
    /// </summary>
    internal static class HttpService
    {
        public static HttpServiceClient Client { get; } = new HttpServiceClient();

        internal class HttpServiceClient
        {
            public async Task<T> GetObject<T>(string pUri)
            {
                string data = await DataContext.self.GetServerAccess().GetJsonData(pUri);
                return JsonConvert.DeserializeObject<T>(data);
            }

            public Task<T> GetCollection<T>(string pUri)
            {
                return GetObject<T>(pUri);
            }
        }
    }

    public partial class DataContext
    {
        internal ServerAccess GetServerAccess()
        {
            return _serverAccess;
        }
    }
}
