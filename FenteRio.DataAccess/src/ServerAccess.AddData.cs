using System;
using System.IO;
using System.Threading.Tasks;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace FenteRio.DataAccess
{
    /// <summary>
    /// Errors of the web API calls written against the AddData style, as the ErrorCodes of the
    /// same meaning.
    /// </summary>
    internal static class WebApiErrorCode
    {
        public const ErrorCodes CONNECTION_ERROR = ErrorCodes.NoInternetConnection;
        public const ErrorCodes INVALID_LOGIN = ErrorCodes.AuthTokenInvalid;
        public const ErrorCodes INVALID_PARAMETER = ErrorCodes.Invalid_Credentials;
        public const ErrorCodes LOGIN_EXPIRED = ErrorCodes.AuthTokenExpired;
        public const ErrorCodes PROCESSING_ERROR = ErrorCodes.WebServiceError;
    }

    internal static class WebApiErrorExtensions
    {
        public static void AddError<T>(this DataResponse<T> pResponse, ErrorCodes pCode, string pMessage)
        {
            pResponse._errorCode = pCode;
            pResponse._errorDescription = pMessage;
        }

        public static void AddError<T>(this DataResponseList<T> pResponse, ErrorCodes pCode, string pMessage)
        {
            pResponse._errorCode = pCode;
            pResponse._errorDescription = pMessage;
        }

        public static bool HasErrorCode<T>(this DataResponseList<T> pResponse, ErrorCodes pCode)
        {
            return pResponse != null && pResponse._errorCode == pCode;
        }

        extension<T>(DataResponseList<T> pResponse)
        {
            /// <summary>
            /// True when the response carries an error code other than success.
            /// </summary>
            public bool HasErrors
            {
                get { return pResponse._errorCode != ErrorCodes.Success && pResponse._errorCode != ErrorCodes.SUCCESS; }
            }
        }
    }

    internal partial class ServerAccess
    {
        /// <summary>
        /// State of the device the AddData style calls read.
        /// </summary>
        private static class Globals
        {
            public const string GOOGLE_API_KEY = "YOUR_GOOGLE_API_KEY";

            public static bool InternetAccess
            {
                get { return DataContext.self?.NetWorkConnection != NetworkConnectionStatus.NotConnected; }
            }

            public static ProfileType CurrentProfileType
            {
                get { return DataContext.self?.CurrentProfileType ?? ProfileType.Employee; }
            }
        }

        /// <summary>
        /// Posts JSON to a controller action (the parameter list goes in the query) and reads the
        /// single response.
        /// </summary>
        private async Task<DataResponse<T>> AddData<T>(string pController, string pAction, string pPostJsonData, string pParameterList = "")
        {
            string cUri = _context.GetWebApiUri(pController, pAction, pParameterList);
            string data = await PostJsonData(cUri, pPostJsonData ?? "");
            return string.IsNullOrEmpty(data) ? new DataResponse<T>() : JsonConvert.DeserializeObject<DataResponse<T>>(data);
        }

        private async Task<DataResponse<bool>> AddData(string pController, string pAction, string pParameterList)
        {
            return await AddData<bool>(pController, pAction, "", pParameterList);
        }

        /// <summary>
        /// Posts JSON to a controller action and reads the response list; pModelName names the
        /// posted model in the log.
        /// </summary>
        private async Task<DataResponseList<T>> AddDataList<T>(string pController, string pAction, string pPostJsonData, string pParameterList = "",
            string pModelName = "", object pObject = null, int timeoutSeconds = 0)
        {
            string cUri = _context.GetWebApiUri(pController, pAction, pParameterList);
            string data = timeoutSeconds > 0
                ? await PostJsonDataWithTimeout(cUri, pPostJsonData ?? "", timeoutSeconds)
                : await PostJsonData(cUri, pPostJsonData ?? "");
            return string.IsNullOrEmpty(data) ? new DataResponseList<T>() : JsonConvert.DeserializeObject<DataResponseList<T>>(data);
        }

        private async Task<DataResponseList<PostResponseObject>> AddDataList(string pController, string pAction, string pPostJsonData, string pParameterList = "",
            string pModelName = "", object pObject = null, int timeoutSeconds = 0)
        {
            return await AddDataList<PostResponseObject>(pController, pAction, pPostJsonData, pParameterList, pModelName, pObject, timeoutSeconds);
        }

        /// <summary>
        /// Calls a delete action with the parameter list.
        /// </summary>
        private async Task<DataResponse<bool>> DeleteData(string pController, string pAction, string pParameterList)
        {
            string cUri = _context.GetWebApiUri(pController, pAction, pParameterList);
            string data = await PostJsonData(cUri, "");
            return string.IsNullOrEmpty(data) ? new DataResponse<bool>() : JsonConvert.DeserializeObject<DataResponse<bool>>(data);
        }

        /// <summary>
        /// Downloads a file of a controller action.
        /// </summary>
        private async Task<DataResponse<Stream>> GetFile(string pController, string pAction, string pParameterList)
        {
            var response = new DataResponse<Stream>();
            string cUri = _context.GetWebApiUri(pController, pAction, pParameterList);
            byte[] bytes = await _client.GetByteArrayAsync(cUri);
            response.Data = new MemoryStream(bytes);
            response._errorCode = ErrorCodes.Success;
            return response;
        }
    }
}
