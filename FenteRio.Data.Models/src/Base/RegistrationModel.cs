/*
 * Holds device registration data and the post object shapes used with it. Registration keeps one
 * device's registration: ids, API addresses, flags and tokens, with its token expiry relabeled as
 * UTC, a Provisioning reference kept out of SQLite, and cUsername as an alias of cUserName. Each
 * post object class carries the fields of one request, such as sign-in, security code, login token
 * and HCM device add or remove, and UserInfo and PrevUserInfo describe the registered and the
 * previous user.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace RegistrationModel
    {
        public class Registration
        {
            /// <summary>
            /// Backing field for the token expiry; only its setter writes it.
            /// </summary>
            private DateTime? _tVerifyTokenExpireDate;
            public int iSeq { get; set; }
            public string cRegisterUserID { get; set; }
            public string cNEWSValidationKey { get; set; }
            public string cDeviceID { get; set; }
            public string cDeviceModel { get; set; }
            public string cAppVersion { get; set; }
            public string cClientID { get; set; }
            public string cCID { get; set; }
            public string cClientRegWebApiUri { get; set; }
            public string cClientAppWebApiUri { get; set; }
            public string cHCMAppWebApiUri { get; set; }
            public string cPingUri { get; set; }
            /// <summary>
            /// Nullable, so it has three states: true, false, or null when unset.
            /// </summary>
            public bool? lIsUser { get; set; }
            /// <summary>
            /// An int here, while the post objects carry DeviceOSType as a string, so building a
            /// request from this value needs a conversion.
            /// </summary>
            public int nDeviceOSType { get; set; }
            public string cNotificationToken { get; set; }
            public int iDeviceSetupSeq { get; set; }
            public int iDeviceNTLSetupSeq { get; set; }
            public int nAppType { get; set; }
            public string cHRClientName { get; set; }
            public string cVerifyToken { get; set; }
            /// <summary>
            /// A value gets Kind Utc with its clock time unchanged; null is kept, so no expiry
            /// stays distinct from DateTime.MinValue.
            /// </summary>
            public DateTime? tVerifyTokenExpireDate { get { return _tVerifyTokenExpireDate; } set { if (value.HasValue) _tVerifyTokenExpireDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc); else _tVerifyTokenExpireDate = value; } }

            public bool IsSSOEnable { get; set; }
            public bool isProduction { get; set; }
            public bool isDemo { get; set; }
            public bool IsUploadLogFile { get; set; }

            // Members the data access and the app read and set.
            [SQLite.Ignore]
            public ProvisionModel.Provisioning Provisioning { get; set; }
            /// <summary>
            /// cDevice and Device are separate strings with no link between them, so setting one
            /// leaves the other unchanged.
            /// </summary>
            public string cDevice { get; set; }
            public string Device { get; set; }
            public string cDeviceUid { get; set; }
            public string cDeviceSetupSeq { get; set; }
            public string cSCAC { get; set; }
            public string cSAPM { get; set; }
            public string cPassKey { get; set; }
            public string cCustomer { get; set; }
            public string cDatabase { get; set; }
            public string cUserName { get; set; }
            /// <summary>
            /// Alias of cUserName: both names read the same value, and the attributes keep the
            /// alias out of the SQLite table and JSON, so the value is stored once.
            /// </summary>
            [SQLite.Ignore, Newtonsoft.Json.JsonIgnore]
            public string cUsername { get { return cUserName; } set { cUserName = value; } }
            public string cUserSeq { get; set; }
            public string cNickname { get; set; }
            public string cApiUrl { get; set; }
            public string cHCMVersion { get; set; }
            public string apiFarm { get; set; }
            public string preview3AuthenticationCode { get; set; }
            public bool isEmpSSO { get; set; }
            public string EmployeeID { get; set; }
            public string ClientID { get; set; }
            /// <summary>
            /// The reg members are all strings, port included, so any text is accepted and nothing
            /// here checks that it parses as a number.
            /// </summary>
            public string regVersion { get; set; }
            public string regUser { get; set; }
            public string regClient { get; set; }
            public string regServer { get; set; }
            public string regPort { get; set; }
            public string regApp { get; set; }
            public string regToken { get; set; }
            public string deviceToken { get; set; }
        }

        public class RegistrationWebApiUri
        {
            public string cRegWebApiUri { get; set; }
        }

        /// <summary>
        /// Has the same fields as UserInfo but does not derive from it, so one cannot be passed
        /// where the other is expected without copying the values.
        /// </summary>
        public class RegistrationUserInfo
        {
            public int UserType { get; set; }
            public string UserID { get; set; }
            public string UserName { get; set; }
            public string EmailID { get; set; }
            public string Phone1 { get; set; }
            public string Phone2 { get; set; }
        }

        /// <summary>
        /// One class serves several registration actions; Action and SendTokenTo are strings, and
        /// SecurityQuestionId stays 0 when not set.
        /// </summary>
        public class RegistrationPostObject
        {
            public int UserType { get; set; }
            public string UserID { get; set; }
            public string Password { get; set; }
            public string DeviceID { get; set; }
            public string ClockAppVersion { get; set; }
            public string ClockOSVersion { get; set; }
            public string RegToken { get; set; }
            public int SecurityQuestionId { get; set; }
            public string SecurityAnswer { get; set; }

            // Members the data access and the app read and set.
            public string Action { get; set; }
            public string SendTokenTo { get; set; }
        }

        public class RegistrationDeviceSetup
        {
            public int DeviceSetupSeq { get; set; }
            public string DeviceSetupDescription { get; set; }
        }

        public class RequestSecurityCodePostObject
        {
            public string UserID { get; set; }
            public string Password { get; set; }
            public string Destination { get; set; }
        }

        public class ValidateSecurityCodePostObject
        {
            public string UserID { get; set; }
            public string Password { get; set; }
            public string Code { get; set; }
            public string DeviceID { get; set; }
            public string AppVersionNumber { get; set; }
            public string DeviceModel { get; set; }
            public string DeviceOSType { get; set; }
        }

        public class GetLoginTokenPostObject
        {
            public string UserID { get; set; }
            public string Password { get; set; }
            public string DeviceID { get; set; }
            public string AppVersion { get; set; }
        }

        public class AddHCMDeviceRegistrationPostObject
        {
            public string UserID { get; set; }
            public string DeviceID { get; set; }
            public string AppVersionNumber { get; set; }
            public string DeviceModel { get; set; }
            public string DeviceOSType { get; set; }
            public string NotificationToken { get; set; }
        }

        /// <summary>
        /// The only member; it serializes under the name DeviceId rather than DeviceID as in the
        /// other post objects.
        /// </summary>
        public class UnRegisterHCMDevicePostObject
        {
            public string DeviceId { get; set; }
        }

        /// <summary>
        /// Contact details of the user being registered; UserType is 1 for a user and 2 for an
        /// employee.
        /// </summary>
        public class UserInfo
        {
            public string UserID { get; set; }
            public string UserName { get; set; }
            /// <summary>
            /// An int with no range check, so values other than 1 and 2 can still be set.
            /// </summary>
            public int UserType { get; set; }
            public string EmailID { get; set; }
            public string Phone1 { get; set; }
            public string Phone2 { get; set; }
        }

        /// <summary>
        /// The user the device was registered to before.
        /// </summary>
        public class PrevUserInfo : UserInfo
        {
        }
    }
}
