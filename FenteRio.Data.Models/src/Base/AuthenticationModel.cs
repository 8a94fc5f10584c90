using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;

namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Container for the sign-in payloads.
    /// </summary>
    namespace AuthenticationModel
    {

        #region MobileAuthentication

        /// <summary>
        /// The class used to host the authentication
        /// for the mobile application
        /// </summary>
        public class MobileAuthentication
        {
            #region Properties

            /// <summary>
            /// Nullable, so null means no token was issued.
            /// </summary>
            public System.Guid? uAuthToken { get; set; }

            public RegistrationModel.Registration MobileRegistration { get; set; }

            public ProfileModel.MobileProfile MobileProfile { get; set; }

            public AccessModel.MobileAccess MobileAccess { get; set; }

            public FunctionKeyModel.MobileFunctionKey MobileFunctionKey { get; set; }

            public ObservableCollection<GroupModel.EmployeeGroup> EmployeeGroupList { get; set; }

            public SystemSettingModel.SystemSetting SystemSettings { get; set; }

            public ObservableCollection<GroupModel.Group> Groups { get; set; }

            public string ControlledMobileVersion { get; set; }

            /// <summary>
            /// Holds the raw token string, while JWTTokenObj holds the parsed form, and both are
            /// sent together.
            /// </summary>
            public string JwtToken { get; set; }

            public JWTModel.JWTToken JWTTokenObj { get; set; }

            #endregion

            // Members the data access and the app read and set.
            public AccessTokenInfo JWTToken { get; set; }
            public SignInEmployee Employee { get; set; }
            /// <summary>
            /// The password as typed and its base64 form for offline sign-in; both are set only
            /// after the server accepted the sign-in.
            /// </summary>
            public string ClearPassword { get; set; }
            public string CryptForOfflineMode { get; set; }
        }

        /// <summary>
        /// The sign-in token of the HR services.
        /// </summary>
        public class AccessTokenInfo
        {
            public string access_token { get; set; }
        }

        /// <summary>
        /// The employee of a sign-in.
        /// </summary>
        public class SignInEmployee
        {
            public int nEmployeeSeq { get; set; }
        }
        #endregion

        #region ClockAuthentication

        /// <summary>
        /// The class used to host the authentication
        /// for the clock application
        /// </summary>
        public class ClockAuthentication
        {
            #region Properties

            /// <summary>
            /// The clock login carries a list of function keys, where the mobile login has only
            /// one.
            /// </summary>
            public System.Guid? uAuthToken { get; set; }

            public RegistrationModel.Registration ClockRegistration { get; set; }

            public ProfileModel.ClockProfile ClockProfile { get; set; }

            public ObservableCollection<FunctionKeyModel.FunctionKey> ClockFunctionKeyList { get; set; }

            public SystemSettingModel.SystemSetting SystemSettings { get; set; }

            public ObservableCollection<GroupModel.Group> Groups { get; set; }
            #endregion

            // Members the data access and the app read and set.
            public int iBadgeNumber { get; set; }
            public ProfileModel.MobileProfile Profile { get; set; }
        }

        #endregion

        #region HRAuthentication

        /// <summary>
        /// The class used to host the authentication
        /// from HR
        /// </summary>
        public class HRAuthentication
        {
            #region Properties

            /// <summary>
            /// Lowercase names map straight onto the JSON keys from HR, so renaming one breaks
            /// binding unless it is given a JsonProperty.
            /// </summary>
            public bool success { get; set; }

            public UserIdentityModel userIdentity { get; set; }

            public int timeoutMinutes { get; set; }

            /// <summary>
            /// Cookies from the HR session, to be replayed on later calls together with xsrfToken.
            /// </summary>
            public List<Cookie> cookieList { get; set; }

            public string xsrfToken { get; set; }

            public string apiGatewayToken { get; set; }
            #endregion
        }

        #endregion

        #region AuthPostObject

        /// <summary>
        /// Body sent on sign-in; it holds the password in plain form, so do not log it.
        /// </summary>
        public class AuthPostObject
        {
            public string DeviceID { get; set; }
            public string Login { get; set; }
            public string Password { get; set; }
            /// <summary>
            /// Nullable, so leaving it out differs from sending false.
            /// </summary>
            public bool? IsUser { get; set; }
        }

        #endregion

        #region Class Definitions for UserIdentityModel

        /// <summary>
        /// The class used to host the UserIdentity
        /// </summary>
        public class UserIdentityModel
        {
            #region Properties

            public string userId { get; set; }

            public bool isManager { get; set; }

            public bool isAdmin { get; set; }

            #endregion
        }
        #endregion

        #region ClockAuthPostObject
        /// <summary>
        /// Clock sign-in body; with isAuthenticateOnly set the request only checks the login.
        /// </summary>
        public class ClockAuthPostObject
        {
            public Enumerations.DeviceType DeviceType { get; set; }
            public string DeviceID { get; set; }
            public string ValidationCode { get; set; }
            public string DeviceModel { get; set; }
            public string DeviceVersion { get; set; }
            public int DeviceOSType { get; set; }
            public string DeviceName { get; set; }
            public string Login { get; set; }
            public string Password { get; set; }
            public bool? IsUser { get; set; }
            public bool MultiLanguageFunckeyDL { get; set; }
            public string ClockVersion { get; set; }
            public string DeviceIPAddress { get; set; }
            public string DevMacAddress { get; set; }
            public bool isAuthenticateOnly { get; set; }
            public string DeviceNetworkType { get; set; }
        }
        #endregion

    }
}
