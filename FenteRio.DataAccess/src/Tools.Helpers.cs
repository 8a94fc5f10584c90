using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using FenteRio.Data.Enumerations;
using FenteRio.Data.Models.WebApiModel;

namespace FenteRio.DataAccess
{
    public partial class Tools
    {
        /// <summary>
        /// File name of the clock's local time zone database.
        /// </summary>
        public static string ltzDataBaseFileName = "ltz.db";

        /// <summary>
        /// Joins a list of integers with commas ("1,2,3"); an empty string for a null or empty list.
        /// </summary>
        public static string CovertIntListToString(List<int> pValues)
        {
            return pValues == null ? "" : string.Join(",", pValues);
        }

        /// <summary>
        /// The current date and time in the phone's own time zone (the time the lockout check is
        /// asked for).
        /// </summary>
        public static DateTime GetCurrentTimeZoneDate()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Message returned when the server cannot be reached.
        /// </summary>
        public static string MessageConnectionFail = "Unable to connect to the server.";

        /// <summary>
        /// The folder the clock keeps its files in, ending with a separator; on a phone, which sets
        /// no clock folder, the app's own folder.
        /// </summary>
        public static string StoragePath
        {
            get
            {
                string cPath = ClockFileStoragePath ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                if (cPath != "" && !cPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    cPath += Path.DirectorySeparatorChar;
                return cPath;
            }
        }

        /// <summary>
        /// The most recently connected context.
        /// </summary>
        public static DataContext GlobalContext
        {
            get { return DataContext.self; }
        }

        /// <summary>
        /// The central registration web API stored for this device, as host and path: the code
        /// puts the scheme in front ("http://" + it).
        /// </summary>
        public static string RegistrationWebApiUri
        {
            get { return System.Text.RegularExpressions.Regex.Replace(DataContext.self?.CentralProductionWebApiUri ?? "", "^https?://", ""); }
        }

        #region Cached punch
        // A punch taken while the clock could not reach the server, kept as its parts until it is
        // saved as a MobilePunch.
        public static string CachePunchString = "";
        public static string PunchGroupInformation = "";
        public static DateTime CachedPunchDateTime = DateTime.MinValue;
        public static string PunchGPSLatitudeLongitude = "";
        public static string[] CellTowerData = null;
        public static string PunchException = "";
        public static string QuantityGood = "";
        public static string QuantityScrap = "";
        public static string ReasonCode = "";
        public static short PayCodeSeq = 0;
        public static string StrPunchFrom = "";
        public static ClockEngineSettings EngineSettings = new ClockEngineSettings();

        /// <summary>
        /// The badge of the signed-in clock user, the only authentication setting kept.
        /// </summary>
        public static List<AuthenticationSettingRow> AuthenticationSetting = new List<AuthenticationSettingRow> { new AuthenticationSettingRow() };

        public class AuthenticationSettingRow
        {
            public string sBadgeNumber { get; set; } = "";
        }

        /// <summary>
        /// The employee of the cached punch.
        /// </summary>
        public static int EmployeeSeq()
        {
            return DataContext.self?.Profile?.Employee?.iSeq ?? 0;
        }

        public class ClockEngineSettings
        {
            public bool UploadScheduleSwap { get; set; }
        }
        #endregion

        /// <summary>
        /// One "name=value" pair of a query string, with the value escaped.
        /// </summary>
        public static string GetUrlParameter(string pName, object pValue)
        {
            return pName + "=" + Uri.EscapeDataString(Convert.ToString(pValue, CultureInfo.InvariantCulture) ?? "");
        }

        /// <summary>
        /// A coordinate written with a dot or a comma as decimal separator; 0 when it is not a number.
        /// </summary>
        public static double ConvertStringToMethod(string pValue)
        {
            double nValue;
            if (double.TryParse((pValue ?? "").Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out nValue))
                return nValue;
            return 0;
        }

        /// <summary>
        /// Writes the files of the clock's folder to the log.
        /// </summary>
        public static void ListDeviceDirectory()
        {
            try
            {
                if (Directory.Exists(StoragePath))
                {
                    foreach (string cFile in Directory.GetFiles(StoragePath))
                        DataContext.Logger?.Info(cFile);
                }
            }
            catch (Exception ex)
            {
                PostError(ex);
            }
        }

        /// <summary>
        /// The central registration web API URI for a client; the stored one serves every client.
        /// </summary>
        public static string GetRegistrationWebApiUriFromLocal(string pCID)
        {
            return RegistrationWebApiUri;
        }

        /// <summary>
        /// The operating system of this device.
        /// </summary>
        public static DeviceOSType GetDeviceOSType()
        {
            return DeviceOSType.ANDROID;
        }

        /// <summary>
        /// A birth date written as yyyy-MM-dd or MM/dd/yyyy; MinValue when it cannot be read.
        /// </summary>
        public static DateTime DateTimeToBirthDate(string pBirthDate)
        {
            DateTime tDate;
            if (DateTime.TryParse(pBirthDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out tDate))
                return tDate;
            return DateTime.MinValue;
        }

        /// <summary>
        /// The text between pStart and pEnd, or the whole text when they are not found.
        /// </summary>
        public static string CleanString(string pText, string pStart, string pEnd)
        {
            string cText = pText ?? "";
            int nStart = cText.IndexOf(pStart, StringComparison.Ordinal);
            if (nStart >= 0)
                cText = cText.Substring(nStart + pStart.Length);
            int nEnd = cText.IndexOf(pEnd, StringComparison.Ordinal);
            if (nEnd >= 0)
                cText = cText.Substring(0, nEnd);
            return cText;
        }

        /// <summary>
        /// Encrypts a password for the server with AES-256-GCM and gives its Base64 form for
        /// offline sign-in as well.
        /// </summary>
        public static void Encrypt(string pPassword, out string pBase64, out string pEncrypt)
        {
            pBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(pPassword ?? ""));
            byte[] encrypted = EncryptAes256Gcm(pPassword ?? "");
            pEncrypt = encrypted != null ? Convert.ToBase64String(encrypted) : "";
        }

        /// <summary>
        /// Sets the error code of a response, keeping its interface.
        /// </summary>
        public static void SetResponse<T>(DataResponseList<T> pResponse, ErrorCodes pErrorCode)
        {
            pResponse._errorCode = pErrorCode;
            pResponse._errorDescription = "";
        }

        public static void SetResponse<T>(DataResponse<T> pResponse, ErrorCodes pErrorCode)
        {
            pResponse._errorCode = pErrorCode;
            pResponse._errorDescription = "";
        }
        public static void SetDataResponse<T>(ref DataResponseList<T> pDataResponseList, ErrorCodes pErrorCode = ErrorCodes.WARNING,
            Interfaces pInterface = Interfaces.CLIENT)
        {
            SetDataResponseList(ref pDataResponseList, pErrorCode, pInterface);
        }

        /// <summary>
        /// A new response with the given error code and interface and no data.
        /// </summary>
        public static DataResponse<T> SetDataResponse<T>(ErrorCodes pErrorCode, Interfaces pInterface)
        {
            DataResponse<T> response = GetDefaultResponse<T>();
            SetDataResponse(ref response, pErrorCode, pInterface);
            return response;
        }

        /// <summary>
        /// Puts data in a response: Success when there is data, otherwise EmptyList, or Success
        /// anyway when pEmptyIsSuccess is set.
        /// </summary>
        public static void SetDataResponse<T>(DataResponse<T> pDataResponse, T pData, Interfaces pInterface, bool pEmptyIsSuccess)
        {
            pDataResponse.Data = pData;
            pDataResponse._interfaceID = pInterface;
            pDataResponse._errorCode = (pData != null || pEmptyIsSuccess) ? ErrorCodes.Success : ErrorCodes.EmptyList;
            pDataResponse._errorDescription = "";
        }
    }
}

