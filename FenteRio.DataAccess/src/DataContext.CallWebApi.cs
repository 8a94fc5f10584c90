using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace FenteRio.DataAccess
{
    public partial class DataContext
    {
        /// <summary>
        /// The accessors of the current context, for the pieces that reach them through
        /// ApplicationData (DataContext.TimeOffAndW2.cs).
        /// </summary>
        private static class ApplicationData
        {
            public static ServerAccess serverAccess
            {
                get { return DataContext.self._serverAccess; }
            }
        }

        /// <summary>
        /// Error log of the pieces that write through ApplicationLog (DataContext.TimeOffAndW2.cs).
        /// </summary>
        private static class ApplicationLog
        {
            public static void Log(string pMessage)
            {
                Logger?.Error(pMessage);
            }
        }
    }

    /// <summary>
    /// One call of the client web API: ApiCall is the path ("api/Controller/Action"), ApiParameter
    /// the query string, PostParameters the object posted as JSON.
    /// </summary>
    internal class ServerParameters
    {
        public string ApiCall { get; set; }
        public string ApiParameter { get; set; }
        public object PostParameters { get; set; }
    }

    internal partial class ServerAccess
    {
        /// <summary>
        /// Calls the client web API with a path relative to the client app URI: a POST of the
        /// post parameters as JSON when there are any, otherwise a GET. The response JSON is read
        /// as T.
        /// </summary>
        public async Task<T> CallWebApi<T>(ServerParameters pParameters)
        {
            try
            {
                string cUri = (_context.Registration.cClientAppWebApiUri ?? "").TrimEnd('/') + "/" + pParameters.ApiCall;
                if (!string.IsNullOrEmpty(pParameters.ApiParameter))
                {
                    cUri += "?" + pParameters.ApiParameter;
                }

                string data;
                if (pParameters.PostParameters != null)
                {
                    data = await PostJsonData(cUri, JsonConvert.SerializeObject(pParameters.PostParameters));
                }
                else
                {
                    data = await GetJsonData(cUri);
                }
                return JsonConvert.DeserializeObject<T>(data);
            }
            catch (Exception ex)
            {
                Tools.PostError(ex);
                throw;
            }
        }
    }
}
