namespace FenteRio.DataAccess
{
    internal partial class ServerAccess
    {
        // Controller and action names of the web API calls, as the pieces of ServerAccess name them.

        private static class Controller
        {
            public const string STS = "STS";
            public const string ClientFarm = "ClientFarm";
            public const string FieldConfiguration = "FieldConfiguration";
            public const string Leave = "Leave";
            public const string CommonConfiguration = "CommonConfiguration";
            public const string Expense = "Expense";
        }

        private static class Action
        {
            public const string JWTSignin = "JWTSignin";
            public const string GetClientFarm = "GetClientFarm";
            public const string GetConfiguration = "GetConfiguration";
            public const string Index = "Index";
            public const string Get = "Get";
            public const string CurrentPeriod = "CurrentPeriod";
        }

        private static class ModuleName
        {
            public const string MyTeamTimeOff = "MyTeamTimeOff";
        }

        private static class ActionName
        {
            public const string LeaveRequestApproveRejectSaveComment = "LeaveRequestApproveRejectSaveComment";
        }

        private static class KeyType
        {
            public const string DISCLAIMER_VERSION_NUMBER = "DISCLAIMER_VERSION_NUMBER";
            public const string GROUPING_VERSION_NUMBER = "GROUPING_VERSION_NUMBER";
        }

        private static class Controllers
        {
            public const string GROUP_CONTROLLER = "Group";
        }

        private static class Methods
        {
            public const string GET_LINKAGE = "GetGroupLinkage";
        }

        private static class WebApiController
        {
            public const string DeviceRegistration = "DeviceRegistration";
            public const string MobileAuthentication = "MobileAuthentication";
            public const string Punch = "Punch";
            public const string TimesheetDetail = "TimesheetDetail";
        }

        private static class WebApiAction
        {
            public const string PostSubmitRuleAnswers = "PostSubmitRuleAnswers";
            public const string PostUnconfirmedPunchProcess = "PostUnconfirmedPunchProcess";
            public const string RefreshAuthToken = "RefreshAuthToken";
            public const string RefreshJwtToken = "RefreshJwtToken";
            public const string RegisterDevice = "RegisterDevice";
        }

        private enum WebApiObjectType
        {
            PayCode,
            PrintTimesheet,
            TimesheetSummary
        }

        private enum WebApiMethodType
        {
            GetPagedTimesheetSummary,
            GetPayCodes,
            GetPrintTimesheet
        }

        /// <summary>
        /// Service types of the client farm lookup.
        /// </summary>
        private enum WebServiceType
        {
            WebClock = 1,
            Time = 2
        }

        private static class omJWTTokenController
        {
            /// <summary>
            /// User type of an employee registration.
            /// </summary>
            public const int ConstKey_EmployeeType = 3;
        }

        private static class omRegTokenController
        {
            /// <summary>
            /// Registration token action: register user.
            /// </summary>
            public const string ConstKey_RegTokenAction_RU = "RU";
        }

        /// <summary>
        /// The version of a web API; the calls that name one send it in no other way, so it adds
        /// no timeout.
        /// </summary>
        private static class APIVersion
        {
            public const int v1 = 0;
        }

        /// <summary>
        /// Web API error codes of an expired or corrupt token.
        /// </summary>
        private enum ApiErrorCodes
        {
            TOKEN_EXPIRED = 202,
            TOKEN_CORRUPT = 203
        }

        private static class StringDictionary
        {
            public const string MobileAccess = "MobileAccess";
            public const string GetUserMobileAccess = "GetUserMobileAccess";
        }

        private static class Utility
        {
            /// <summary>
            /// The text of a message key; the data access has no translations, so the key is the text.
            /// </summary>
            public static string GetLocalizedString(string pKey)
            {
                return pKey;
            }
        }

        // Controllers named through nameof(...).
        private static class Punch { }
        private static class Timesheet { }
        private static class Expense { }
        private static class TimeOff { }
    }
}
