/*
 * Shared enumerations, one class of integer constants and a generic parser. Many enums list
 * canonical members first and then alias names bound to the same integers, so an alias and its
 * target are one value at run time: they compare equal, a switch may use only one of them as a
 * case label, and ToString on such a value may return any of its names. Several later enums take
 * their numbers from earlier ones (RequestStatus, MobileKeyType, FunctionKeyEnum, FunctionKeys),
 * so renumbering a source member moves them too.
 */
using System;
namespace FenteRio.Data
{
	/// <summary>
	/// Holds the app-wide enums; other files import them with a using of this namespace.
	/// ParseEnum is in EnumParser.
	/// </summary>
	namespace Enumerations
	{
		public static class EnumParser
		{
		/// <summary>
		/// Calls Enum.Parse with ignoreCase true, so "punchout" gives PunchType.PunchOut. A numeric
		/// string also parses, even to a number that no member names. Comma-separated names are
		/// combined with bitwise OR. An unknown name throws ArgumentException, null throws
		/// ArgumentNullException, and a T that is not an enum type throws ArgumentException.
		/// </summary>
		public static T ParseEnum<T>(string value)
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}
		}

		/// <summary>
		/// No member is 0, so default(AppType) has no name and prints as "0". FENTERIO (1) and
		/// NORBERO (2) collect all the aliases; from EmployeeMobile on, each name has its own
		/// value, running from 10 to 27 with no gaps.
		/// </summary>
		public enum AppType
		{
			FENTERIO = 1,
			NORBERO = 2,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			FenteRio = FENTERIO,
			Android = FENTERIO,
			Jalvotro = NORBERO,
			JALVOTRO = NORBERO,
			ASC = NORBERO,
			EmployeeMobile = 10,
			NOVAQUIK = 11,
			Employee = 12,
			TimeClockMobile = 13,
			HCM = 14,
			Phone = 15,
			Clock = 16,
			HRandTimeClockMobile = 17,
			MechanicalMaintenanceAppType = 18,
			HRMobileSS = 19,
			Teamworks = 20,
			Payroll = 21,
			ClockInOUt = 22,
			HRC = 23,
			EmployeePortal = 24,
			ManagerPortal = 25,
			TabletsAndSMS = 26,
			Mobile = 27
		}

		/// <summary>
		/// NONE (0) is the value of an unset field. Every alias shares a number with a canonical
		/// member, so the enum still has exactly three values: 0, 1 and 2.
		/// </summary>
		public enum BiometricsType
		{
			NONE = 0,
			TOUCHID = 1,
			FACEID = 2,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			TouchID = TOUCHID,
			FingerPrint = TOUCHID,
			FaceID = FACEID,
			None = NONE
		}

		/// <summary>
		/// No member is 0, so a field that was never set holds 0 and matches none of these four
		/// states.
		/// </summary>
		public enum CurrentStatus
		{
			Normal = 1,
			WrongWay = 2,
			NonBeacon = 3,
			ShowCurrentLocation = 4
		}

		/// <summary>
		/// TIMESHEET is 1, not 0, so the default value names no page.
		/// </summary>
		public enum DashBoardPage
		{
			TIMESHEET = 1,
			PTO = 2,
			SCHEDULE = 3
		}

		/// <summary>
		/// STRING is 0, so an unset DataType reads as STRING; the other four kinds follow as 1 to
		/// 4.
		/// </summary>
		public enum DataType
		{
			STRING = 0,
			INTEGER = 1,
			DECIMAL = 2,
			BOOLEAN = 3,
			DATETIME = 4
		}

		/// <summary>
		/// UNKNOWN and None are 0, the default. iOS and Android differ from IOS and ANDROID only in
		/// case, and each pair holds a single value; UWP is WINDOWS (3).
		/// </summary>
		public enum DeviceOSType
		{
			UNKNOWN = 0,
			ANDROID =  1,
			IOS =  2,
			WINDOWS =  3,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			iOS = IOS,
			Android = ANDROID,
			None = UNKNOWN,
			UWP = WINDOWS
		}

		/// <summary>
		/// There are no explicit numbers: CODE_NAME is 0 and NAME_CODE is 1, so inserting a member
		/// above NAME_CODE would shift any stored integer.
		/// </summary>
		public enum DisplayFormat
		{
			CODE_NAME,
			NAME_CODE
		}

		/// <summary>
		/// MILES is 1 and KILOMETERS is 2; 0 is neither.
		/// </summary>
		public enum DistanceType
		{
			MILES = 1,
			KILOMETERS = 2
		}

		/// <summary>
		/// All is 0 and each data kind has its own number from 1 to 17; the aliases below only
		/// rename those kinds. AllEmployeeImages is EmployeeImage (15), not All (0).
		/// </summary>
		public enum DownloadData
		{
			All = 0,
			ClockProfile = 1,
			FunctionKey = 2,
			Group = 3,
			GroupValue = 4,
			Employee = 5,
			EmployeeBiometrics = 6,
			GlobalLockout = 7,
			LockoutSchedule = 8,
			EmployeeLockout = 9,
			PayPolicy = 10,
			LastOutPunch = 11,
			PrivateMessage = 12,
			PublicMessage = 13,
			GroupByAccessLeve  = 14,
			EmployeeImage = 15,
			ReasonCode = 16,
			GroupByEmployee = 17,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			Profile = ClockProfile,
			FunctionKeys = FunctionKey,
			Groups = Group,
			GroupValues = GroupValue,
			GroupAccess = GroupByAccessLeve,
			GroupEmployee = GroupByEmployee,
			GlobalLock = GlobalLockout,
			EmployeeLock = EmployeeLockout,
			Employees = Employee,
			AllEmployeeImages = EmployeeImage
		}

		/// <summary>
		/// No member is 0. The four Only members are 1 to 4, the plain directions are 5 to 8, and
		/// the four Line members are 9 to 12.
		/// </summary>
		public enum DrawArrowType
		{
			OnlyUp = 1,
			OnlyDown = 2,
			OnlyLeft = 3,
			OnlyRight = 4,
			Up = 5,
			Down = 6,
			Left = 7,
			Right = 8,
			VULine = 9,
			VDLine = 10,
			HLLine = 11,
			HRLine = 12
		}

		/// <summary>
		/// OneTime is 1, Repeat is 2 and Stop is 3; the default 0 names none of them.
		/// </summary>
		public enum DrawGuideLineStatus
		{
			OneTime = 1,
			Repeat = 2,
			Stop = 3
		}

		/// <summary>
		/// UNKNOWN and NONE are 0, the default. Seq (4) sits among the aliases but is a new value,
		/// which SEQ, Sequence, EmployeeSeq and EmployeeSequence then alias. From Both (5) to Other
		/// (21), each member has a number of its own.
		/// </summary>
		public enum EmployeeKeyType
		{
			UNKNOWN = 0,
			CARD_NUMBER = 1,
			SSN = 2,
			EMPLOYEE_ID = 3,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			CardNumber = CARD_NUMBER,
			Card = CARD_NUMBER,
			CARD = CARD_NUMBER,
			EmployeeCardNumber = CARD_NUMBER,
			ID = EMPLOYEE_ID,
			EmployeeID = EMPLOYEE_ID,
			EmployeeId = EMPLOYEE_ID,
			NONE = UNKNOWN,
			Seq = 4,
			SEQ = Seq,
			Sequence = Seq,
			EmployeeSeq = Seq,
			EmployeeSequence = Seq,
			Both = 5,
			cKeyCode = 6,
			ListId = 7,
			DisplayCode = 8,
			PUNCHCLOCK = 9,
			PunchAdditionalInfo = 10,
			Barcode = 11,
			And = 12,
			NAME = 13,
			CardNumberCheckDigit = 14,
			SYSTEM = 15,
			GUID = 16,
			AdditiveNumber = 17,
			EmployeeIdNfcCardBarcode = 18,
			Created = 19,
			PrimaryKey = 20,
			Other = 21
		}

		/// <summary>
		/// CI (0) is the default. The numbers 3 and 4 are unassigned, so
		/// ParseEnum&lt;Environment&gt;("3") returns an unnamed value without throwing.
		/// CentralStaging (6) and JalvotroStaging (7) add values after PRODUCTION (5).
		/// </summary>
		public enum Environment
		{
			CI = 0,  
			QA = 1,  
			RC = 2,
			PRODUCTION = 5,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			Production = PRODUCTION,
			CentralStaging = 6,
			JalvotroStaging = 7
		}

		/// <summary>
		/// No named member is 0, so an ErrorCodes field left unset holds a value that is neither
		/// SUCCESS (1) nor any error. The canonical codes sit in bands by hundreds. The names after
		/// MAX_ASSIGN_HOURS_ERROR alias those codes, except NO_DATA (512), the run from WARNING
		/// (801) to InvalidRefreshToken (824), and SSO_SELFSERVEONLY (900), which add new codes.
		/// </summary>
		public enum ErrorCodes
		{
			//INFO (> 0)
			SUCCESS = 1,

			//SYSTEM LEVEL ERROR (100)
			SYSTEM_ERROR = 101,
			DEFAULT_ERROR = 102,
			SERVER_ERROR = 103,
			CONNECTION_ERROR = 104,
			UNKNOWN_ERROR = 105,
			NOTIFICATION_ERROR = 106,
			MESSAGE_ERROR = 107,
			LOGIN_ERROR = 108,
			WEBAPI_ERROR = 109,
			PUNCH_ERROR = 110,
			SERVER_BUSY = 111,
			REGISTER_ERROR = 112,

			//AUTHENTICATION LEVEL ERROR (200)
			INVALID_AUTHORIZATION = 201,
			INVALID_AUTHTOKEN = 202,
			EXPIRED_AUTHTOKEN = 203,
			INVALID_CLIENTID = 204,
			INVALID_IPADDRESS = 205,

			INVALID_USER = 206,
			INVALID_EMPLOYEE = 207,
			EMPLOYEE_NOT_PRESENT = 208,
			EMPLOYEE_INACTIVE = 209,

			INVALID_ACCESS = 210,
			INVALID_POLICY = 211,
			PUNCH_NOT_ALLOWED = 212,
			EXPIRED_REGTOKEN = 213,
			DEVICEREG_ALREADY_EXIST = 214,
			INVALID_MODULE = 215,

			INVALID_PASSWORD = 216,
			INVALID_PIN = 217,
			INVALID_EWS_ACCESS = 218,
			INVALID_MOBILE_ACCESS = 219,
			INVALID_MOBILE_ACCESS_FETCH = 220,

			/// <summary>
			/// The codes 221 to 224 continue the authentication band; INVALID_JWTTOKEN is also the
			/// target of InvalidHREmployeeToken further down.
			/// </summary>
			INVALID_JWTTOKEN = 221,
			EXPIRED_JWTTOKEN = 222,
			INVALID_SECURITY_TOKEN = 223,
			INVALID_PASSWORD_FOR_REAL = 224,

			SSO_NOT_ENABLED = 225,

			/// <summary>
			/// The codes 226 and 227 are unassigned; the band resumes at 228 and ends at 232.
			/// </summary>
			AUTHORIZATION_PWSETUP = 228,
			INVALID_PWSETUP = 229,
			PASSWORDS_NOT_MATCH = 230,
			SELECT_ONE_SECURITY_QUESTION = 231,
			ANSWER_REQUIRED = 232,

			//MISSING INFORMATION (300)
			MISSING_EXCEPTION = 301,
			MISSING_REGISTRATION = 302,
			MISSING_PROFILE = 303,
			MISSING_ACCESS = 304,
			MISSING_EMPLOYEE = 305,
			MISSING_USER = 306,
			MISSING_PUNCHINFO = 307,
			MISSING_DATERANGE = 308,
			MISSING_TIMEOFF_REQUEST = 309,
			MISSING_TIMESHEET = 310,
			MISSING_CONTACT_INFO = 311,

			//INCORRECT INFORMATION (500)
			GET_DATA = 501,
			POST_DATA = 502,
			GET_LOCAL_DATA = 503,
			POST_LOCAL_DATA = 504,
			INCORRECT_DATE = 505,
			INVALID_GROUPNUMBER = 506,
			NO_PUNCH_DATA = 507,
			NO_TIMESHEET_DATA = 508,
			INCORRECT_DATA = 509,
			GET_CLIENTFARM = 510,
			/// <summary>
			/// INVALID_SCHEDULE (511) ends the canonical part of this band, and NO_DATA later takes
			/// 512.
			/// </summary>
			INVALID_SCHEDULE = 511,
			
			//GENERAL BUSSINESS ERROR (600)
			EMPLOYEE_LOCKOUT = 601,
			MEAL_LOCKOUT = 602,
			CALC_ERROR = 603,
			REQUEST_TIME_OFF = 604,

			//APPROVAL ERROR (700)
			APPROVE_TIMEOFF = 701,
			APPROVE_TIMESHEET = 702,
			OVERLAP_SCHEDULE = 703,
			DUPLICATE_SCHEDULE = 704,
			APPROVE_PAYROLL_SCHEDULE = 705,
			MAX_ASSIGN_HOURS_ERROR = 706,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			Success = SUCCESS,
			/// <summary>
			/// Every name from Success to OK_DATA_IN_LIST is 1, so code == ErrorCodes.SUCCESS holds
			/// for all of them. None and none are also 1, not 0.
			/// </summary>
			OK = SUCCESS,
			Ok = SUCCESS,
			Successful = SUCCESS,
			_Successful = SUCCESS,
			Sucess = SUCCESS,
			NOERROR = SUCCESS,
			NoError = SUCCESS,
			No_Error = SUCCESS,
			None = SUCCESS,
			none = SUCCESS,
			ERRORCODE_0 = SUCCESS,
			GENERAL_SUCCESS = SUCCESS,
			ERROR_SUCCESS = SUCCESS,
			Request_Success = SUCCESS,
			ActionSucceeded = SUCCESS,
			Perfect = SUCCESS,
			VALIDATION_SUCCESS = SUCCESS,
			LoginSuccess_1 = SUCCESS,
			/// <summary>
			/// ERROR_101_SUCCESS is 1 and ERROR_501_EXCEPTION is 101, so the digits inside a name
			/// are not its value.
			/// </summary>
			ERROR_101_SUCCESS = SUCCESS,
			DataFound = SUCCESS,
			OK_DATA_IN_LIST = SUCCESS,
			/// <summary>
			/// Every name from Exception to ICCorruption equals SYSTEM_ERROR (101).
			/// </summary>
			Exception = SYSTEM_ERROR,
			ExceptionError = SYSTEM_ERROR,
			ExceptionFailure = SYSTEM_ERROR,
			GeneralException = SYSTEM_ERROR,
			InternalException = SYSTEM_ERROR,
			INTERNAL_APP_ERROR = SYSTEM_ERROR,
			INTERNAL_ERROR = SYSTEM_ERROR,
			Unhandled_Exception = SYSTEM_ERROR,
			UnhandledException = SYSTEM_ERROR,
			LocalException = SYSTEM_ERROR,
			SendException = SYSTEM_ERROR,
			EXCEPTION_CIL = SYSTEM_ERROR,
			ERROR_501_EXCEPTION = SYSTEM_ERROR,
			E_ADO_Exception = SYSTEM_ERROR,
			TECHNICALERROR = SYSTEM_ERROR,
			Unexpected = SYSTEM_ERROR,
			VALIDATION_UNANTICIPATED = SYSTEM_ERROR,
			ICCorruption = SYSTEM_ERROR,
			/// <summary>
			/// Every name from Failed to NEWSProcessingError equals DEFAULT_ERROR (102).
			/// </summary>
			Failed = DEFAULT_ERROR,
			GeneralError = DEFAULT_ERROR,
			GeneralFailure = DEFAULT_ERROR,
			EncountersError = DEFAULT_ERROR,
			SendGeneralError = DEFAULT_ERROR,
			PostError = DEFAULT_ERROR,
			UpdateFailure = DEFAULT_ERROR,
			ERROR_102_NEWS_CALL = DEFAULT_ERROR,
			NEWSProcessingError = DEFAULT_ERROR,
			/// <summary>
			/// Every name from ServerAccessError to StoredProcedureError equals SERVER_ERROR (103);
			/// _502 among them is also 103, not 502.
			/// </summary>
			ServerAccessError = SERVER_ERROR,
			ServerProcessingError = SERVER_ERROR,
			WebServiceError = SERVER_ERROR,
			WebApiContainError = SERVER_ERROR,
			WebApiFailedToCompleteClientRequest = SERVER_ERROR,
			SERVER_PROXY_ERROR = SERVER_ERROR,
			APIRequestFailed = SERVER_ERROR,
			API_SERVICE_CALL_FAILURE = SERVER_ERROR,
			SendRequestFailed = SERVER_ERROR,
			UnableToCreateWebRequest = SERVER_ERROR,
			WebRequestFailed_501 = SERVER_ERROR,
			FailedSynchronizeWebApi = SERVER_ERROR,
			_502 = SERVER_ERROR,
			InvalidResponse = SERVER_ERROR,
			InvalidResponseData = SERVER_ERROR,
			JsonParserFailure = SERVER_ERROR,
			GetJsonDataError = SERVER_ERROR,
			NullResponse = SERVER_ERROR,
			WebApiEmptyResponse = SERVER_ERROR,
			StoredProcedureError = SERVER_ERROR,
			/// <summary>
			/// Every connection and offline name here equals CONNECTION_ERROR (104).
			/// </summary>
			ConnectionError = CONNECTION_ERROR,
			NetworkError = CONNECTION_ERROR,
			NoConnection = CONNECTION_ERROR,
			NoInternetConnection = CONNECTION_ERROR,
			NeedInternetAccess = CONNECTION_ERROR,
			SendNoNetConnError = CONNECTION_ERROR,
			CONN_INTERNAL_ERROR = CONNECTION_ERROR,
			TeCONNERROR = CONNECTION_ERROR,
			GenericConnectionFailure = CONNECTION_ERROR,
			ErrorPageNotFoundNetwork = CONNECTION_ERROR,
			Offline = CONNECTION_ERROR,
			OfflineMode = CONNECTION_ERROR,
			OfflineBasedCall = CONNECTION_ERROR,
			/// <summary>
			/// All of these equal UNKNOWN_ERROR (105).
			/// </summary>
			Unknown = UNKNOWN_ERROR,
			UnknownError = UNKNOWN_ERROR,
			UnknownErrorOccurred = UNKNOWN_ERROR,
			UnknownFailure = UNKNOWN_ERROR,
			UnknownHttpResponseError = UNKNOWN_ERROR,
			WebApi_Unknown = UNKNOWN_ERROR,
			NodataError_Unknow = UNKNOWN_ERROR,
			/// <summary>
			/// ERROR_800_SERVER_NOT_AVAILABLE is SERVER_BUSY (111), not 800; no member is 800.
			/// </summary>
			ServerNotAvailable = SERVER_BUSY,
			ERROR_800_SERVER_NOT_AVAILABLE = SERVER_BUSY,
			CServiceUnavailable = SERVER_BUSY,
			NotAvailable = SERVER_BUSY,
			/// <summary>
			/// Every name from LoginRequired to LoginDisabledEx equals LOGIN_ERROR (108).
			/// </summary>
			LoginRequired = LOGIN_ERROR,
			LoginIsRequired = LOGIN_ERROR,
			NotLoggedIn = LOGIN_ERROR,
			NotLogin = LOGIN_ERROR,
			NotLoggedInCSeq = LOGIN_ERROR,
			NotLoggedInHSeq = LOGIN_ERROR,
			WebApi_NotLoggedIn = LOGIN_ERROR,
			LoginSessionNotFound = LOGIN_ERROR,
			LoginSessionExpired = LOGIN_ERROR,
			LoggedOutLocally = LOGIN_ERROR,
			RefreshLogin = LOGIN_ERROR,
			EmployeeSessionTimeout = LOGIN_ERROR,
			Session = LOGIN_ERROR,
			SessionERROR = LOGIN_ERROR,
			LoginDisabledEx = LOGIN_ERROR,
			/// <summary>
			/// These registration names all equal REGISTER_ERROR (112).
			/// </summary>
			NotRegistered = REGISTER_ERROR,
			DeviceNotRegistered = REGISTER_ERROR,
			AccountNotRegisterOnDevice = REGISTER_ERROR,
			WebApiUnableToConfirmRegistration = REGISTER_ERROR,
			UnRegisterFailed = REGISTER_ERROR,
			RegistrationDisabled = REGISTER_ERROR,
			MOBILEAUTH_REGISTRATION_HASERROR = REGISTER_ERROR,
			/// <summary>
			/// InvalidPunch is PUNCH_ERROR (110); PunchBlocked further down is PUNCH_NOT_ALLOWED
			/// (212), a different code.
			/// </summary>
			InvalidPunch = PUNCH_ERROR,
			/// <summary>
			/// Every name from AccessDenied to BearerNotFound equals INVALID_AUTHORIZATION (201).
			/// </summary>
			AccessDenied = INVALID_AUTHORIZATION,
			AccessNotAllowed = INVALID_AUTHORIZATION,
			Unauthorized = INVALID_AUTHORIZATION,
			UnAuthorizedAccess = INVALID_AUTHORIZATION,
			WebApiUnauthorizedRequest = INVALID_AUTHORIZATION,
			NotAuthenticated = INVALID_AUTHORIZATION,
			NOT_AUTH = INVALID_AUTHORIZATION,
			YouAreNotAuthenticated = INVALID_AUTHORIZATION,
			Authentication_Unauthenticated = INVALID_AUTHORIZATION,
			AuthenticationRequired = INVALID_AUTHORIZATION,
			AuthenticationFailed = INVALID_AUTHORIZATION,
			Authentication_Failed = INVALID_AUTHORIZATION,
			ApiAuthenticationFailure = INVALID_AUTHORIZATION,
			AuthorizationFailure = INVALID_AUTHORIZATION,
			AUTHORIZATION_VERIFICATION_ERROR = INVALID_AUTHORIZATION,
			Server_AuthenticationDataInvalid = INVALID_AUTHORIZATION,
			Server_NoAuthenticationData = INVALID_AUTHORIZATION,
			BearerNotFound = INVALID_AUTHORIZATION,
			/// <summary>
			/// The invalid-token names equal INVALID_AUTHTOKEN (202). This includes _202 and
			/// TokenInvalid_203, whose digits do not give its value.
			/// </summary>
			InvalidToken = INVALID_AUTHTOKEN,
			AuthTokenInvalid = INVALID_AUTHTOKEN,
			AuthTokenInValid = INVALID_AUTHTOKEN,
			AuthorisationTokenInvalid = INVALID_AUTHTOKEN,
			AccessTokenInvalid = INVALID_AUTHTOKEN,
			InvalidAccessToken = INVALID_AUTHTOKEN,
			InvalidAuthToken = INVALID_AUTHTOKEN,
			InvalidAuthenticationToken = INVALID_AUTHTOKEN,
			AuthenticationTokenInvalid = INVALID_AUTHTOKEN,
			Authentication_InvalidToken = INVALID_AUTHTOKEN,
			WebApiInvalidToken = INVALID_AUTHTOKEN,
			WebApiAuthenticationTokenInvalid = INVALID_AUTHTOKEN,
			NoValidToken = INVALID_AUTHTOKEN,
			TOKEN_INVALID = INVALID_AUTHTOKEN,
			TOKENINVALID = INVALID_AUTHTOKEN,
			AUTH_TOKEN_INVALID = INVALID_AUTHTOKEN,
			CorruptedAuthenticationToken = INVALID_AUTHTOKEN,
			ERROR_202_INVALID_TOKEN = INVALID_AUTHTOKEN,
			_202 = INVALID_AUTHTOKEN,
			TokenInvalid_203 = INVALID_AUTHTOKEN,
			EXCEPTION_EXP_TOKEN_INVALID = INVALID_AUTHTOKEN,
			/// <summary>
			/// The expired-token names equal EXPIRED_AUTHTOKEN (203). This includes
			/// TokenHasExpired_202 and ExpiredOrMissingToken.
			/// </summary>
			TokenExpired = EXPIRED_AUTHTOKEN,
			AuthTokenExpired = EXPIRED_AUTHTOKEN,
			AuthorisationTokenExpired = EXPIRED_AUTHTOKEN,
			AccessTokenExpired = EXPIRED_AUTHTOKEN,
			ExpiredToken = EXPIRED_AUTHTOKEN,
			ApiAuthTokenExpired = EXPIRED_AUTHTOKEN,
			AuthenticationTokenExpired = EXPIRED_AUTHTOKEN,
			WebApiAccessTokenExpired = EXPIRED_AUTHTOKEN,
			WebApiAuthenticationTokenExpired = EXPIRED_AUTHTOKEN,
			WebApiTokenExpired = EXPIRED_AUTHTOKEN,
			TOKEN_EXPIRED = EXPIRED_AUTHTOKEN,
			TOKENEXPIRED = EXPIRED_AUTHTOKEN,
			AUTH_TOKEN_EXPIRED = EXPIRED_AUTHTOKEN,
			ERROR_203_EXPIRED_TOKEN = EXPIRED_AUTHTOKEN,
			_203 = EXPIRED_AUTHTOKEN,
			TokenHasExpired_202 = EXPIRED_AUTHTOKEN,
			MobileTokenExpired = EXPIRED_AUTHTOKEN,
			ExpiredOrMissingToken = EXPIRED_AUTHTOKEN,
			/// <summary>
			/// InvalidHREmployeeToken is INVALID_JWTTOKEN (221), not the auth-token code 202.
			/// </summary>
			InvalidHREmployeeToken = INVALID_JWTTOKEN,
			ClientIDInvalid = INVALID_CLIENTID,
			/// <summary>
			/// The credential and user names equal INVALID_USER (206); the two employee names after
			/// them are INVALID_EMPLOYEE (207).
			/// </summary>
			Invalid_Credentials = INVALID_USER,
			InvalidUserOrEmployeeType = INVALID_USER,
			UserNotActive = INVALID_USER,
			UserNotSetup = INVALID_USER,
			InvalidEmployeeCode = INVALID_EMPLOYEE,
			InvalidEmployeeSeq = INVALID_EMPLOYEE,
			/// <summary>
			/// The employee-not-found names are MISSING_EMPLOYEE (305), in the missing-information
			/// band, while EMPLOYEE_NOT_PRESENT (208) is a separate code.
			/// </summary>
			DataAccess_Noemployee = MISSING_EMPLOYEE,
			ES_NoEmployeeData = MISSING_EMPLOYEE,
			EmployeeNotFound = MISSING_EMPLOYEE,
			InvalidAccessEmp = INVALID_ACCESS,
			AccessFailed = INVALID_ACCESS,
			PayPolicyNotFound = INVALID_POLICY,
			PunchBlocked = PUNCH_NOT_ALLOWED,
			/// <summary>
			/// From here to SecurityQuestionEmptyEx, every name lands in the 2xx band. The password
			/// names map to 216, the PIN names to 217 and the security-token names to 223.
			/// AnswerIsEmptyEx and SecurityQuestionEmptyEx both map to ANSWER_REQUIRED (232).
			/// </summary>
			PasswordIncorrectError = INVALID_PASSWORD,
			EMPLOYEE_REGISTRATION_INVALID_PASSWORD = INVALID_PASSWORD,
			InvalidPin = INVALID_PIN,
			Pin_is_not_match = INVALID_PIN,
			EMPLOYEE_MOBILE_PORTAL_DISABLED = INVALID_MOBILE_ACCESS,
			VALIDATION_VALTOKEN_INVALID = INVALID_SECURITY_TOKEN,
			CSecurityCodeExpired = INVALID_SECURITY_TOKEN,
			ClientIsNotSSOEnabledEx = SSO_NOT_ENABLED,
			PasswordNotMatchingEx = PASSWORDS_NOT_MATCH,
			ChooseSecurityQuestionEx = SELECT_ONE_SECURITY_QUESTION,
			AnswerIsEmptyEx = ANSWER_REQUIRED,
			SecurityQuestionEmptyEx = ANSWER_REQUIRED,
			DataAccess_NoRegistrationSaved = MISSING_REGISTRATION,
			/// <summary>
			/// Every profile name here is MISSING_PROFILE (303), including INVALID_PROFILE,
			/// ExpiredProfile and the clock profile errors. By value, these cannot be told apart
			/// from a missing profile.
			/// </summary>
			WebApiMissingProfile = MISSING_PROFILE,
			ProfileNotFound = MISSING_PROFILE,
			ProfileNotAvailable = MISSING_PROFILE,
			ProfileNotSet = MISSING_PROFILE,
			ProfileIsNull_303 = MISSING_PROFILE,
			ERROR_303_NO_PROFILE_FOUND = MISSING_PROFILE,
			LocalNoProfileOrType = MISSING_PROFILE,
			INVALID_PROFILE = MISSING_PROFILE,
			InvalidProfile = MISSING_PROFILE,
			EMPLOYEE_INVALID_PROFILE = MISSING_PROFILE,
			ExpiredProfile = MISSING_PROFILE,
			MOBILEAUTH_PROFILE_HASERROR = MISSING_PROFILE,
			ClockProfileError = MISSING_PROFILE,
			ClockWrongProfileType = MISSING_PROFILE,
			/// <summary>
			/// The access, date-range, timesheet and contact names map to 304, 308, 310 and 311.
			/// </summary>
			AccessIsNull_304 = MISSING_ACCESS,
			AccessNotSet = MISSING_ACCESS,
			DataAccess_NoAccessSaved = MISSING_ACCESS,
			InvalidDateRange = MISSING_DATERANGE,
			TimeSheetNotFound = MISSING_TIMESHEET,
			DefaultContactNotSet = MISSING_CONTACT_INFO,
			/// <summary>
			/// The retrieval failures equal GET_DATA (501); the saving and upload failures below
			/// them equal POST_DATA (502).
			/// </summary>
			CantRetrieveData = GET_DATA,
			ErrorGettingData = GET_DATA,
			DataAccess_DataNotRetrieved = GET_DATA,
			WebApiCouldNotRetrieveData = GET_DATA,
			ErrorRetrievingClockEventList = GET_DATA,
			PayCycleDescriptionError = GET_DATA,
			CantSaveLeaveRequest = POST_DATA,
			LeaveRequestSubmissionFailed = POST_DATA,
			PunchUploadingFail = POST_DATA,
			/// <summary>
			/// The local database failures equal GET_LOCAL_DATA (503), and E_ADO_NoRowsAffected is
			/// POST_LOCAL_DATA (504).
			/// </summary>
			LocalDataFailed = GET_LOCAL_DATA,
			NullError_DataAccess = GET_LOCAL_DATA,
			DataBaseConnectionFailed = GET_LOCAL_DATA,
			DatabaseError = GET_LOCAL_DATA,
			E_ADO_NoRowsAffected = POST_LOCAL_DATA,
			/// <summary>
			/// The invalid or missing input names equal INCORRECT_DATA (509); ClientUrlNotFound
			/// after them is GET_CLIENTFARM (510).
			/// </summary>
			INVALID_DATA = INCORRECT_DATA,
			InvalidData = INCORRECT_DATA,
			InvalidParameters = INCORRECT_DATA,
			MissingInputParameters = INCORRECT_DATA,
			MissingParameter = INCORRECT_DATA,
			InvalidSeqField = INCORRECT_DATA,
			InvalidTimesheetFieldsField = INCORRECT_DATA,
			Invalid_Context_Fields = INCORRECT_DATA,
			USER_REQUIRED_FIELD_MISSING = INCORRECT_DATA,
			NewUserPasswordEmptyEx = INCORRECT_DATA,
			InvalidOperation = INCORRECT_DATA,
			ClientUrlNotFound = GET_CLIENTFARM,
			/// <summary>
			/// SCHEDULELOCKOUT here is EMPLOYEE_LOCKOUT (601), while
			/// LockoutPriority.SCHEDULELOCKOUT is 2: the spelling is the same, but the enums and
			/// numbers differ.
			/// </summary>
			EmployeeLockout = EMPLOYEE_LOCKOUT,
			SCHEDULELOCKOUT = EMPLOYEE_LOCKOUT,
			MEALLOCKOUT = MEAL_LOCKOUT,
			MealLockout = MEAL_LOCKOUT,
			/// <summary>
			/// API_ApprovalTimesheet is 702 and _706 is 706.
			/// </summary>
			API_ApprovalTimesheet = APPROVE_TIMESHEET,
			_706 = MAX_ASSIGN_HOURS_ERROR,
			/// <summary>
			/// NO_DATA adds 512, right after INVALID_SCHEDULE (511), and every name after it down
			/// to LOCAL_NO_DATA aliases it.
			/// </summary>
			NO_DATA = 512,
			NoData = NO_DATA,
			NoDataFound = NO_DATA,
			NoDataReturned = NO_DATA,
			DataNotAvailable = NO_DATA,
			NotFoundOrNoData = NO_DATA,
			ClientErrorNoData = NO_DATA,
			CServiceNoData = NO_DATA,
			NoInfoFound = NO_DATA,
			NoResult = NO_DATA,
			EmptyList = NO_DATA,
			returnedNoRecordsFromServer = NO_DATA,
			RecordNotFound = NO_DATA,
			WebApiResourceNotFound = NO_DATA,
			PortalObjectNotFound = NO_DATA,
			NotFoundOrUserCode = NO_DATA,
			LOCAL_NO_DATA = NO_DATA,
			/// <summary>
			/// Each name from WARNING (801) to InvalidRefreshToken (824) holds a code of its own.
			/// The only aliases in this run are the three refresh-token names after
			/// InvalidRefreshToken.
			/// </summary>
			WARNING = 801,
			TIME_WARNING = 802,
			EntityAlreadyExists = 803,
			GPSOutOfRange = 804,
			LocaleError = 805,
			SettingsNotSet = 806,
			CONFIGURATIONISSUE = 807,
			API_BreakReminder = 808,
			Clock009 = 809,
			SequenceError = 810,
			ErrorSequenceTimeout = 811,
			TimeSheetDuplicated = 812,
			AUTHORIZATION_TIME_OUT_ERROR = 813,
			MobileTokenBlocked = 814,
			USER_BLOCKED = 815,
			PayPeriodLock = 816,
			PIN_SELFSERVEONLY = 817,
			/// <summary>
			/// AccessTokenExpiring (818) is a code of its own, separate from AccessTokenExpired,
			/// which is EXPIRED_AUTHTOKEN (203).
			/// </summary>
			AccessTokenExpiring = 818,
			RefreshToken = 819,
			/// <summary>
			/// AuthTokenMissing (820) and AuthTokenNotFound (821) are separate codes, not
			/// ExpiredOrMissingToken (203).
			/// </summary>
			AuthTokenMissing = 820,
			AuthTokenNotFound = 821,
			WebApiNoAccessToken = 822,
			UserTokenNotAssigned = 823,
			InvalidRefreshToken = 824,
			/// <summary>
			/// These three names equal InvalidRefreshToken (824).
			/// </summary>
			InvalidRefreshAuthenticationToken = InvalidRefreshToken,
			Invalid_Mobile_RefreshAuthToken = InvalidRefreshToken,
			Invalid_Token_RefreshAuthToken = InvalidRefreshToken,

			// The client signs in through self service only (SSO), not on the device.
			SSO_SELFSERVEONLY = 900

		}

		/// <summary>
		/// Indexes 0 to 27 in declaration order. EXPNG1 to EXPNG20 are consecutive, so EXPNGn is n
		/// + 6 (EXPNG10 is 16), and EXPATTACHMENT closes the list at 27.
		/// </summary>
		public enum ExpenseField
		{
			EXPNDATE = 0,
			EXPNVALUE = 1,
			EXPNDESC = 2,
			EXPNNOTE = 3,
			EXPNCATID = 4,
			EXPNTYPID = 5,
			CHRDSRCID = 6,
			EXPNG1 = 7,
			EXPNG2 = 8,
			EXPNG3 = 9,
			EXPNG4 = 10,
			EXPNG5 = 11,
			EXPNG6 = 12,
			EXPNG7 = 13,
			EXPNG8 = 14,
			EXPNG9 = 15,
			EXPNG10 = 16,
			EXPNG11 = 17,
			EXPNG12 = 18,
			EXPNG13 = 19,
			EXPNG14 = 20,
			EXPNG15 = 21,
			EXPNG16 = 22,
			EXPNG17 = 23,
			EXPNG18 = 24,
			EXPNG19 = 25,
			EXPNG20 = 26,
			EXPATTACHMENT = 27
		}

		/// <summary>
		/// NONE is -1, so an unset value (0) reads as PREVIOUS, not NONE.
		/// </summary>
		public enum ExpensePeriod
		{
			NONE = -1,
			PREVIOUS = 0,
			CURRENT = 1,
			OTHER = 2
		}
      
		/// <summary>
		/// UNKNOWN (0) is the default; the filing choices run from 1 to 4.
		/// </summary>
		public enum FilingStatus
		{
			UNKNOWN = 0,
			SINGLE = 1,
			MARRIED = 2,
			MARRIED_WITHHOLD_SINGLE = 3,
			MARRIED_BUT_DONT_WANT_TO_BE = 4
		}

		public enum FilterType
		{
			TIMESHEET = 1,
			SCHEDULE = 2
		}

		/// <summary>
		/// The codes are sparse and positive, except TIME_DASHBOARD (-888) and PUNCH_WITH_BEACONS
		/// (-889). SWIPE_N_GO and PUNCH share 51, and Transfer is GROUP_TRANSFER (54), so each pair
		/// is a single value. FunctionKeys and FunctionKeyEnum take their numbers from here.
		/// </summary>
		public enum FunctionKeyCode
		{
			TIME_DASHBOARD = -888,
			PUNCH_WITH_BEACONS = -889,
			GROUP_TRANSFER_OVERRIDE = 34,
			GROUP_TRANSFER_OUT_AND_IN = 37,
			GROUP_TRANSFER_OUT_FOR_MEAL = 38,
			GROUP_TRANSFER_OUT_FOR_BREAK = 39,
			MULTIPLE_EMPLOYEE_TRANSFER = 49,
			SWIPE_N_GO = 51,
			PUNCH = 51,
			PUNCH_IN = 52,
			PUNCH_OUT = 53,
			GROUP_TRANSFER = 54,
			Transfer = GROUP_TRANSFER,
			HOURS_INPUT = 55,
			DOLLAR_INPUT = 56,
			REQUEST_TIMEOFF = 58,
			GROUP_TRANSFER_OUT = 59,
			VIEW_TIMESHEET = 61,
			VIEW_OFFLINEPUNCHES = 62,
			VIEW_ACCRUAL = 63,
			VIEW_POINT = 64,
			VIEW_SCHEDULE = 65,
			VIEW_SCHEDULE_OFFLINE = 67,
			VIEW_REQUEST_STATUS = 68,
			SUBMIT_TIMESHEET = 70,
			TEAM_PUNCH = 71,
			APPROVE_TIMESHEET = 73,
			SUBMIT_RULE = 74,
			ENROLL_EMPLOYEE = 75,
			APPROVE_REQUEST_TIMEOFF = 76,
			EXPENSE = 77,
			VIEW_PROFILE = 78,
			DAILY_TIMESHEET_APPROVAL = 79,
			FMLA_SUMMARY = 80
		}

		/// <summary>
		/// The values are 0, 4 and 5, with 1 to 3 unused; OFFLINE (0) is the default.
		/// </summary>
		public enum FunctionKeyTemplateType
		{
			OFFLINE = 0,
			ONLINE = 4,
			ONLINE_READONLY = 5
		}

		/// <summary>
		/// The numbers are implicit: ID_DESCRIPTION is 0 (the default), ID is 1 and DESCRIPTION is
		/// 2.
		/// </summary>
		public enum GroupDisplayType
		{
			ID_DESCRIPTION,
			ID,
			DESCRIPTION
		}

		/// <summary>
		/// PAYCODE (0) is the default.
		/// </summary>
		public enum GroupType
		{
			PAYCODE = 0,
			WORKDATE = 1,
			WEEK = 2 
		}

		/// <summary>
		/// BOTH (0) is the default and None aliases it. Staff is USER (1), and Employee is EMPLOYEE
		/// (2).
		/// </summary>
		public enum GroupUserType
		{
			BOTH = 0,
			USER = 1,
			EMPLOYEE = 2,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			Staff = USER,
			Employee = EMPLOYEE,
			None = BOTH
		}

		/// <summary>
		/// Each direction of a pair has its own member: J4ToS7 is 1 while S7ToJ4 is 3, so reversing
		/// a pair changes the value. No member is 0.
		/// </summary>
		public enum GuideLineType
		{
			J4ToS7 = 1,
			J4ToS8 = 2,

			S7ToJ4 = 3,
			S8ToJ4 = 4,

			S8ToS7 = 5,
			S7ToS8 = 6
		}

		/// <summary>
		/// The values run from 1 to 18 with no gaps; the default 0 names no page.
		/// </summary>
		public enum HCMPage
		{
			COMPANY_DIRECTORY = 1,
			PAYCHECKS = 2,
			CURRENT_PAY_INFORMATION = 3,
			DIRECT_DEPOSIT = 4,
			TAX_SETTINGS = 5,
			DEPENDENTS = 6,
			BENEFITS_SUMMARY = 7,
			FIND_COURSE = 8,
			TRAINING_HISTORY = 9,
			FEEDBACK = 10,
			GOALS = 11,
			COMPETENCIES = 12,
			ACCOMPLISHMENTS = 13,
			PERSONAL_INFORMATION = 14,
			TIME_OFF = 15,
			EMERGENCY_CONTACT = 16,
			W2 = 17,
			TALENT_MANAGEMENT = 18
		}

		/// <summary>
		/// The canonical codes come in bands: 10 to 12, 101 to 102, 201 to 209, 301 to 311, 401 to
		/// 412, and 501. The aliases after FILTERS map onto them. From ServerAccess on, each name
		/// adds a value of its own, 1001 to 1053 with no gaps.
		/// </summary>
		public enum Interfaces
		{
			NOT_SPECIFIED = 0,
			CLIENTFARM = 10,
			DEVICEREGISTRATION = 11,
			DEVICEUNREGISTRATION = 12,
			AUTHENTICATION = 101,
			PUSHNOTIFICATION = 102,
			PAYPERIOD = 201,
			PAYPOLICY = 202,
			PAYCODE = 203,
			PAYTYPE = 204,
			GROUP = 205,
			PUNCH = 206,
			ERROR = 207,
			NOTIFICATION = 208,
			LOCKOUT = 209,
			APPROACHING_TOTAL_HRS = 301,
			APPROVAL_STATUS = 302,
			MESSAGES = 303,
			PUSHDEVICE_STATUS = 304,
			TIMEOFF_REQUEST = 305,
			TIMESHEET_EXCEPTIONS = 306,
			ACCRUALS_REVIEW = 307,
			POINTS_REVIEW = 308,
			POINTS_DOCUMENT = 309,
			USER_REPORTS = 310,
			INOUT_BOARD = 311,
			EMPLOYEE_LIST = 401,
			TIMESHEET_SUMMARY = 402,
			TIMESHEET_DETAIL = 403,
			TIMESHEET_APPROVAL = 404,
			TIMESHEET_SAVE = 405,
			TIMESHEET_DELETE = 406,
			MOBILE_PROFILE = 407,
			MOBILE_ACCESS = 408,
			MOBILE_FUNCTIONKEY = 409,
			SCHEDULE = 410,
			TIMEOFF_SAVE = 411,
			EXPENSE = 412,
			FILTERS = 501,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			None = NOT_SPECIFIED,
			/// <summary>
			/// None, NONE, NA, NoInterface and Unknown are all 0, the default.
			/// </summary>
			NONE = NOT_SPECIFIED,
			NA = NOT_SPECIFIED,
			NoInterface = NOT_SPECIFIED,
			Unknown = NOT_SPECIFIED,
			CLIENT = CLIENTFARM,
			Registration = DEVICEREGISTRATION,
			RegistrationInterface = DEVICEREGISTRATION,
			iClassRegistrationAccess = DEVICEREGISTRATION,
			Authorization = AUTHENTICATION,
			IAuthentication = AUTHENTICATION,
			/// <summary>
			/// _101 is AUTHENTICATION (101), and so is OFFLINE_LOGIN.
			/// </summary>
			_101 = AUTHENTICATION,
			OFFLINE_LOGIN = AUTHENTICATION,
			LocalAccess_GetGroup = GROUP,
			Web_GetGroups = GROUP,
			Web_GetGroupLinkages = GROUP,
			IDataContext_GetCachedGroupLinkages = GROUP,
			IDataContext_GetCascadeGroupLinkages = GROUP,
			/// <summary>
			/// IF0205 is GROUP (205); likewise, IF0207 is ERROR (207) and IF0209 is LOCKOUT (209).
			/// </summary>
			IF0205 = GROUP,
			Punch = PUNCH,
			IPostPunches = PUNCH,
			LocalAccess_Punch_Post = PUNCH,
			LocalAccess_Punch_Post_Exception = PUNCH,
			SQL_GetQueuedPunches = PUNCH,
			INF_AutoPostPunch = PUNCH,
			_206 = PUNCH,
			/// <summary>
			/// PunchTransaction_205 is PUNCH (206); the value 205 itself is GROUP.
			/// </summary>
			PunchTransaction_205 = PUNCH,
			_207 = ERROR,
			A207 = ERROR,
			IF0207 = ERROR,
			ServerAccess_207 = ERROR,
			GroupLinkageService_207 = ERROR,
			FAIL_READ_LOCKOUT = LOCKOUT,
			FIS_I_LOCKOUTS_L = LOCKOUT,
			FIS_I_LOCKOUTS_List_L = LOCKOUT,
			LocalAccess_DataBaseEmployeeLockoutSelect = LOCKOUT,
			LocalAccess_SqliteTransactionLockouts = LOCKOUT,
			IF0209 = LOCKOUT,
			SQL_GetPayPolicies = PAYPOLICY,
			SQL_GetPrivateMessages = MESSAGES,
			SQL_GetPublicMessages = MESSAGES,
			MSG_N_SyncPrivateMessages = MESSAGES,
			SUCC_READ_PUBLICMESSAGE = MESSAGES,
			/// <summary>
			/// EMPLOYEE, CompanyDirectory and EMPLOYEE_CONTACT_INFO are all EMPLOYEE_LIST (401).
			/// </summary>
			EMPLOYEE = EMPLOYEE_LIST,
			CompanyDirectory = EMPLOYEE_LIST,
			EMPLOYEE_CONTACT_INFO = EMPLOYEE_LIST,
			Profile = MOBILE_PROFILE,
			ParseMobileProfile = MOBILE_PROFILE,
			SQL_GetProfiles = MOBILE_PROFILE,
			FunctionKey = MOBILE_FUNCTIONKEY,
			GetClockFunctionKeyList = MOBILE_FUNCTIONKEY,
			Server_AddTimeOffRequest = TIMEOFF_SAVE,
			Server_AddTimeOffRequestMulti = TIMEOFF_SAVE,
			iLeaveRequestHR = TIMEOFF_SAVE,
			Server_ApproveOrRejectExpenseSheet = EXPENSE,
			GetHubAutoTimeTimesheetFields = TIMESHEET_DETAIL,
			FAIL_READ_MOBILETIMES = TIMESHEET_DETAIL,
			SUCC_READ_MOBILETIMES = TIMESHEET_DETAIL,
			/// <summary>
			/// This run gives each name its own value in declaration order, so ServerAccess (1001)
			/// and IServerAccess (1006) are different codes.
			/// </summary>
			ServerAccess = 1001,
			ClassNameServerAccess = 1002,
			DataAccess_ServerAccess = 1003,
			DataAccess = 1004,
			DataAccessServerAccess2 = 1005,
			IServerAccess = 1006,
			ISERVERACCESS = 1007,
			SERVERACCESS = 1008,
			iClassServerAccess = 1009,
			General_SrvIsAccess = 1010,
			/// <summary>
			/// WEBAPQA214 is 1011; the digits in a name are not its value.
			/// </summary>
			WEBAPQA214 = 1011,
			WebApiFoundationEDT = 1012,
			WebServiceError = 1013,
			IAPIAccess = 1014,
			IWebApiServices = 1015,
			PortalApi = 1016,
			MoNovaGateway = 1017,
			Mobile_Connect_Lib = 1018,
			VisionMobileIF = 1019,
			IMobileResult = 1020,
			DataManager = 1021,
			CoreInterface = 1022,
			GenericInterface = 1023,
			SYS105 = 1024,
			DataContext = 1025,
			DATACONTEXT = 1026,
			DatabaseQuery = 1027,
			DatabaseAccess = 1028,
			LocalDb = 1029,
			ILocal = 1030,
			ICMDataAccess = 1031,
			ICMLocalAccess = 1032,
			LocalAccess_DataBaseConnectionFailed = 1033,
			AppData = 1034,
			FenteRio = 1035,
			HCM = 1036,
			TimeClock = 1037,
			SystemSetting = 1038,
			Tools = 1039,
			StartClient = 1040,
			StopClient = 1041,
			GetConnectionStatus_iOS = 1042,
			iOS = 1043,
			iOS_502 = 1044,
			CON_NetworkAccess = 1045,
			ESS_InjuryIllnessReporting = 1046,
			Server_AdjustCompTime = 1047,
			IPostAnswers = 1048,
			iCRUDKeyActivity = 1049,
			iClassDataObject = 1050,
			Flutter = 1051,
			Flutter_SP_180 = 1052,
			Forbidden = 1053
		}

		/// <summary>
		/// The values run from 1 to 6; the default 0 names no notification type.
		/// </summary>
		public enum LocalNotificationType
		{
			CheckInEntry = 1,
			Room7Entry = 2,
			Room7Exit = 3,
			Room8Entry = 4,
			Room8Exit = 5,
			Enable2017Encounter = 6
		}

		/// <summary>
		/// What AccessShowNeverSetting does with the beacon "never show" preference. Integer
		/// constants, not an enum: callers pass them to an int parameter both bare and cast.
		/// </summary>
		public static class LocalNotificationSettingType
		{
			/// <summary>
			/// Access is 0 and 2 is skipped. Set (3) and ClearAll (4) have the same numbers as
			/// LocalNotificationSetting.ShowIt and NeverShowIt, and Access has the same number as
			/// DontShowIt.
			/// </summary>
			public const int Access = 0;
			public const int Clear = 1;
			public const int Set = 3;
			public const int ClearAll = 4;
		}

		/// <summary>
		/// The stored beacon "never show" preference; Undefined when it was never stored.
		/// </summary>
		public enum LocalNotificationSetting
		{
			/// <summary>
			/// Using -1 keeps a preference that was never stored apart from DontShowIt, which is 0
			/// and is also the value of an unset field.
			/// </summary>
			Undefined = -1,
			DontShowIt = 0,
			ShowIt = 3,
			NeverShowIt = 4
		}

		/// <summary>
		/// J4 is 1 through S8 at 11, in declaration order; the default 0 names no location.
		/// </summary>
		public enum Location
		{
			J4 = 1,
			J3 = 2,
			J2 = 3,
			CIn = 4,
			S13 = 5,
			RestR = 6,
			S2 = 7,
			S4 = 8,
			S6 = 9,
			S7 = 10,
			S8 = 11
		}

		/// <summary>
		/// EMPGLOBAL is 3, numerically EMPLOYEE plus GLOBAL (1 + 2); the enum has no Flags
		/// attribute.
		/// </summary>
		public enum LockoutType
		{
			NONE = 0,
			EMPLOYEE = 1,
			GLOBAL = 2,
			EMPGLOBAL = 3
		}

		/// <summary>
		/// PASSWORD is STANDARD (1), and LoginandHamburgerMenu is PASSCODE (2). TOUCHID here is 3,
		/// while BiometricsType.TOUCHID is 1, so a cast between these two enums changes the
		/// meaning.
		/// </summary>
		public enum LoginMethod
		{
			UNKNOWN= 0,
			STANDARD = 1,
			PASSCODE = 2,
			TOUCHID = 3,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			Passcode = PASSCODE,
			PASSWORD = STANDARD,
			LoginandHamburgerMenu = PASSCODE
		}

		/// <summary>
		/// The values run from 0 to 9 with no gaps; NONE is the default.
		/// </summary>
		public enum MaritalStatusType
		{
			NONE = 0,
			SINGLE = 1,
			SINGLE_W_CHILDREN = 2,
			MARRIED = 3,
			MARRIED_W_CHILDREN = 4,
			DIVORCED = 5,
			SEPARATED = 6,
			DOMESTIC_PARTNERSHIP = 7,
			DOMESTIC_PARTNERSHIP_W_CHILDREN = 8,
			WIDOWER = 9
		}

		/// <summary>
		/// UNKNOWN (0) is the default; the submit and approve kinds alternate from 1 to 4.
		/// </summary>
		public enum MessageType
		{
			UNKNOWN = 0,
			SUBMIT_TIMEOFF = 1,
			APPROVE_TIMEOFF = 2,
			SUBMIT_TIMESHEET = 3,
			APPROVE_TIMESHEET = 4
		}

		/// <summary>
		/// Unknown is -1, so an unset value (0) reads as NotConnected. CloudDown (2) and Pinging
		/// (3) sit among the aliases but are new values.
		/// </summary>
		public enum NetworkConnectionStatus
		{
			Unknown = -1,
			NotConnected = 0,
			Connected = 1,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			CONNECTED = Connected,
			Online = Connected,
			Disconnected = NotConnected,
			CloudDown = 2,
			Pinging = 3
		}

		/// <summary>
		/// The value 14 is unassigned: SIGNOUT is 13 and EXPENSES is 15. MobileKeyType copies its
		/// numbers from here.
		/// </summary>
		public enum PageIndex
		{
			MESSAGES = 0,
			MYSELF = 1,
			MYTEAM = 2,
			SETTINGS = 3,
			DASHBOARD = 4,
			MYBADGE = 5,
			BEACONADMIN = 6,
			HOME = 7,
			TIME = 8,
			PAY = 9,
			BENEFITS = 10,
			MYCOMPANY = 11,
			LEARNING = 12,
			SIGNOUT = 13,
			EXPENSES = 15
		}

		/// <summary>
		/// CALCULATED is 1 and NONCALCULATED is 2; 0 names neither.
		/// </summary>
		public enum PayCodeType
		{
			CALCULATED = 1,  
			NONCALCULATED = 2
		}

		/// <summary>
		/// As in ExpensePeriod, NONE is -1 and the default 0 is PREVIOUS. WeeklyCurrent (3) and
		/// DailyTS (4) are new values after OTHER.
		/// </summary>
		public enum PayPeriod
		{
			NONE = -1,
			PREVIOUS = 0,
			CURRENT = 1,
			OTHER = 2,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			Current = CURRENT,
			CurrentPeriod = CURRENT,
			None = NONE,
			Previous = PREVIOUS,
			WeeklyCurrent = 3,
			DailyTS = 4
		}

		/// <summary>
		/// UNKNOWN (0) is the default; the period kinds run from 1 to 6.
		/// </summary>
		public enum PayPeriodType
		{
			UNKNOWN = 0,
			WEEKLY = 1,
			BIWEEKLY = 2,
			SEMIMONTHLY = 3,
			MONTHLY = 4,
			CUSTOM = 5,
			USER_DEFINED = 6
		}

		/// <summary>
		/// UNKNOWN (0) is the default; FLSA is 2, between EXEMPT and NONEXEMPT.
		/// </summary>
		public enum PayType
		{
			UNKNOWN = 0,
			EXEMPT = 1,
			FLSA = 2,
			NONEXEMPT = 3
		}
		/// <summary>
		/// NONE (0) is the default, and six field kinds follow as 1 to 6.
		/// </summary>
		public enum PersonalInfoCustomFieldText
		{
			NONE = 0,
			FAX = 1,
			HOTEL = 2,
			ADDITIONAL_EMAIL = 3,
			PAGER = 4,
			SECOND_HOME = 5,
			CELL = 6
		}

		/// <summary>
		/// USER (0) collects most of the aliases, among them Supervisor, Manager, Admin, PAYROLL
		/// and Current, so all of these are one value. None is -1, not 0, so an unset profile type
		/// reads as USER. The added values are 10 to 13, 15 to 17, 20 and 21.
		/// </summary>
		public enum ProfileType
		{
			USER = 0,
			EMPLOYEE = 1,
			CLOCK = 2,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			User = USER,
			user = USER,
			Supervisor = USER,
			SUPERVISOR = USER,
			Manager = USER,
			Admin = USER,
			Administrator = USER,
			Employee = EMPLOYEE,
			employee = EMPLOYEE,
			Self = EMPLOYEE,
			Clock = CLOCK,
			Kiosk = CLOCK,
			Group = 10,
			Individual = 11,
			NONEMPLOYEE = 12,
			FreeLancer = 13,
			// ServerAccess.AutoPunch names the user profile PAYROLL ("user punch") and the employee profile HR
			// ("employee punch"); ServerAccess.MobileRegistration reads the user's fields under Current.
			PAYROLL = USER,
			Business = 15,
			WEB = 16,
			Mobile = 17,
			Current = USER,
			HR = EMPLOYEE,
			Badge = 20,
			Programs = 21,
			None = -1
		}

		/// <summary>
		/// NotUploaded and Remaining are 0, the default. All is 2, separate from Uploaded (1).
		/// FaildUploaded (3) and Manual_WithTimeExcludeBreak (4) add new values.
		/// </summary>
		public enum PunchDataType
		{  
			NotUploaded = 0,
			Uploaded = 1,
			All = 2,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			ALL = All,
			SuccessUploaded = Uploaded,
			Remaining = NotUploaded,
			FaildUploaded = 3,
			Manual_WithTimeExcludeBreak = 4
		}

		/// <summary>
		/// None is -1, so an unset value (0) reads as PunchIn.
		/// </summary>
		public enum PunchType
		{
			PunchIn = 0,
			PunchOut = 1,
			MealPunchIn = 2,
			MealPunchOut = 3,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			None = -1
		}

		/// <summary>
		/// ValidQRCode is 0, so an unset result reads as valid. Invalid_QRCode and invalid are
		/// NotQRCode (1); Expired_QRCode and Expired are QRCodeExpired (2).
		/// </summary>
		public enum QRCode_Validation
		{
			ValidQRCode = 0,

			NotQRCode = 1,

			QRCodeExpired = 2,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			Valid = ValidQRCode,
			Invalid_QRCode = NotQRCode,
			invalid = NotQRCode,
			Expired_QRCode = QRCodeExpired,
			Expired = QRCodeExpired
		}

		/// <summary>
		/// The values run from 1 to 5; the default 0 names no relationship.
		/// </summary>
		public enum RelationshipType
		{
			SPOUSE = 1,
			CHILD = 2,
			DOMESTIC_PARTNER = 3,
			EX_SPOUSE = 4,
			OTHER = 5
		}

		/// <summary>
		/// These codes are signed. PENDING is 0, APPROVED is 1, and the declined, cancel and modify
		/// states are -1 to -4. APPROVEDONLY (-5) and DECLINEDONLY (-6) are separate from APPROVED
		/// and DECLINED. ALL (100), PENDINGME (1001), Undo (-1002), REMOVED (-100) and FMLA_PENDING
		/// (-999) sit well apart from these.
		/// </summary>
		public enum ScheduleRequestStatus
		{
			ALL = 100,
			PENDINGME = 1001,
			Undo = -1002,
			PENDING = 0,
			APPROVED = 1,
			DECLINED = -1,
			CANCEL_PENDING = -2,
			CANCELED = -3,
			MODIFY_PENDING = -4,

			APPROVEDONLY = -5,
			DECLINEDONLY = -6,
			REMOVED = -100,
            FMLA_PENDING = - 999,

            // Other spellings used by the data access, the app and the heads (values travel as integers).
            Approved = APPROVED,
            Approve = APPROVED,
            Declined = DECLINED,
            Decline = DECLINED,
            Disapproved = DECLINED,
            Pending = PENDING,
            PendingApproval = PENDING,
            UndoRequested = Undo,
            All = ALL,
            PendingApprovalFromCurrentEmployee = PENDINGME,
            CancelPending = CANCEL_PENDING,
            Canceled = CANCELED,
            ModifyPending = MODIFY_PENDING,
            /// <summary>
            /// Verified (2) and Noted (3) are new values, not aliases.
            /// </summary>
            Verified = 2,
            Noted = 3
		}

		/// <summary>
		/// Status of a time off request as the request list counts and filters it (iStatus); the
		/// values of ScheduleRequestStatus. PendingLocal and Mixed have no counterpart there: no
		/// request the server sends has them.
		/// </summary>
		public enum RequestStatus
		{
			/// <summary>
			/// Through ScheduleRequestStatus, these members are 0, 1, -1, -2, -3 and -4, so a
			/// request status and a schedule request status with the same meaning share an integer.
			/// PendingLocal (1002) and Mixed (1003) avoid every ScheduleRequestStatus number,
			/// including Undo at -1002.
			/// </summary>
			Pending = ScheduleRequestStatus.PENDING,
			PendingLocal = 1002,
			Approved = ScheduleRequestStatus.APPROVED,
			Declined = ScheduleRequestStatus.DECLINED,
			Mixed = 1003,
			CancelPending = ScheduleRequestStatus.CANCEL_PENDING,
			Canceled = ScheduleRequestStatus.CANCELED,
			ModifyPending = ScheduleRequestStatus.MODIFY_PENDING
		}

		/// <summary>
		/// EMAIL (0) is the default target.
		/// </summary>
		public enum SendTokenTo
		{
			EMAIL = 0,
			PHONE1 = 1,
			PHONE2 = 2
		}

        /// <summary>
        /// ALL (0) is the default.
        /// </summary>
        public enum ScheduleListType
        {
            ALL = 0,
            SCHEDULED = 1,
            OPEN_SCHEDULE = 2
        }

        /// <summary>
        /// The values run from 0 to 11 with no gaps; WEB (0) is the default.
        /// </summary>
        public enum ServiceType
        {
            WEB = 0,
            APP = 1,
            NEWS = 2,
            WEBAPI = 3,            
            TASK = 4,
            N2S = 5,
            ODATA = 6,
            DEV = 7,
            PROVISION = 8,
            HR = 9,
            NOVAMESSAGEHUB = 10,
            APIGATEWAY = 11
        }

        /// <summary>
        /// NONE (0) is the default; 0 is neither MALE nor FEMALE.
        /// </summary>
        public enum SexType
		{
			NONE = 0,
			MALE = 1,
			FEMALE = 2
		}

		/// <summary>
		/// None is -1, so an unset value (0) reads as UploadPunchFailed; ExpireNotification is
		/// Expired (1).
		/// </summary>
		public enum ShowBeaconNotificationType
		{
			UploadPunchFailed = 0,
			Expired = 1,
			ExpireNotification = Expired,
			Never = 2,
			None = -1
		}

		/// <summary>
		/// NONE (0) is the default; NO is 2, so 0 does not mean no.
		/// </summary>
		public enum SmokerType
		{
			NONE = 0,
			YES = 1,
			NO = 2
		}

		/// <summary>
		/// The values are 101 to 104 plus 111, clear of FunctionKeyCode: SubFunctionKeyCode.PUNCH
		/// is 101 while FunctionKeyCode.PUNCH is 51.
		/// </summary>
		public enum SubFunctionKeyCode
		{
			PUNCH = 101,
			PUNCH_IN = 102,
			PUNCH_OUT = 103,
			TRANSFER = 104,
			LOGIN = 111
		}

		/// <summary>
		/// Downloading (0) is the default.
		/// </summary>
		public enum SynchType
		{
			Downloading = 0,
			Uploading = 1
		}

		/// <summary>
		/// There are only three sparse module numbers, and 0 names none of them.
		/// </summary>
		public enum SysModule
		{
			EXPENSE = 24,
			ANALYTICS = 55,
            POWER_ANALYTICS = 62
        }

        /// <summary>
        /// The members are declared out of numeric order, with values from 201 to 241 and gaps
        /// between. Employee is 201 here but 5 in DownloadData and ViewTableName, so the same name
        /// stands for different numbers across these enums.
        /// </summary>
        public enum TableCodes
        {
            Employee = 201,
            GroupValue = 202,
            LockoutSchedule = 204,
            GlobalLockout = 205,
            EmployeeLockout = 206,
            EmployeePunchLockout = 229,
            MultiClockLockout = 232,
            PublicMessage = 208,
            PrivateMessage = 209,
            Group = 210,
            FunctionKey = 211,
            ClockProfile = 212,
            FunctionKeyData = 217,
            ClockTime = 219,
            ScheduleTemplate = 223,
            ScheduleRequest  = 224,
            PunchRequestDate = 225,
            ReasonCode = 231,
            GroupByAccessLeve = 237,
            AccessControl = 240,
            PayPolicy = 241
        }

        /// <summary>
        /// NONE (0) is the default; the exception kinds run from 1 to 6.
        /// </summary>
        public enum TimesheetException
		{
			NONE = 0,
			MISSING_PUNCH = 1,
			ABSENT = 2,
			TARDY = 3,
			EARLY_OUT = 4,
			OVERTIME = 5,
			UNCONFIRMED_PUNCH = 6
		}

        /// <summary>
        /// NONE is -1, so the default 0 is DWORKDATE. CGROUP1 to CGROUP20 run from 16 to 35, so
        /// CGROUPn is n + 15 (CGROUP10 is 25). After COMPADJ, the aliases rename existing fields,
        /// with GROUPCODE1 to GROUPCODE6 covering only the first six CGROUP members. From SHIFT on,
        /// each name adds a value from 100 to 180, except Shift, which repeats SHIFT.
        /// </summary>
        public enum TimesheetField
        {
            NONE = -1,
            DWORKDATE = 0,
            NPAYCODE = 1,
            TIN = 2,
            TOUT = 3,
            NREGHR = 4,
            NOVERT1 = 5,
            NOVERT2 = 6,
            NOVERT3 = 7,
            NOVERT4 = 8,
            NOVERT5 = 9,
            YPAYAMT = 10,
            LCOR = 11,
            MNOTE = 12,
            CREASON = 13,
            NOVERT = 14,
            NSTATUS = 15,

            CGROUP1 = 16,
            CGROUP2 = 17,
            CGROUP3 = 18,
            CGROUP4 = 19,
            CGROUP5 = 20,
            CGROUP6 = 21,
            CGROUP7 = 22,
            CGROUP8 = 23,
            CGROUP9 = 24,
            CGROUP10 = 25,
            CGROUP11 = 26,
            CGROUP12 = 27,
            CGROUP13 = 28,
            CGROUP14 = 29,
            CGROUP15 = 30,
            CGROUP16 = 31,
            CGROUP17 = 32,
            CGROUP18 = 33,
            CGROUP19 = 34,
            CGROUP20 = 35,
            IQUANGOOD = 36,
            IQUANSCRAP = 37,
            LUOT = 38,
            NCOMPTOTALHOURS = 39,
            NCOMPOT1 = 40,
            NCOMPOT2 = 41,
            NCOMPOT3 = 42,
            NCOMPOT4 = 43,
            NCOMPOT5 = 44,
            COMPADJ = 45,

            // Other spellings used by the data access, the app and the heads (values travel as integers).
            PAYCODE = NPAYCODE,
            DATE = DWORKDATE,
            CLOCKIN = TIN,
            CLOCKOUT = TOUT,
            COMMENTS = MNOTE,
            STATUS = NSTATUS,
            INREASON = CREASON,
            GROUPCODE1 = CGROUP1,
            GROUPCODE2 = CGROUP2,
            GROUPCODE3 = CGROUP3,
            GROUPCODE4 = CGROUP4,
            GROUPCODE5 = CGROUP5,
            GROUPCODE6 = CGROUP6,
            SHIFT = 100,
            LOCATION = 101,
            CLIENT = 102,
            PROJECT = 103,
            CONTRACT = 104,
            WORKORDER = 105,
            COMPONENT = 106,
            COSTCODE = 107,
            TASKCODE = 108,
            SHIFTTYPE = 109,
            ITEM = 110,
            PHASE = 111,
            EXPENSETYPE = 112,
            EMPLOYEE = 113,
            TAG = 114,
            JOBFUNCTION = 115,
            CATEGORY = 116,
            CLIENTGROUP = 117,
            PROJECTGROUP = 118,
            EMPLOYEEGROUP = 119,
            EMPLOYEEGROUP2 = 120,
            EMPLOYEEGROUP3 = 121,
            EMPLOYEEGROUP4 = 122,
            EMPLOYEEGROUP5 = 123,
            EXPENSECODE = 124,
            PRODUCTIONCODE = 125,
            PRODUCTIONCODE2 = 126,
            PRODUCTIONCODE3 = 127,
            PRODUCTIONCODE4 = 128,
            PRODUCTIONCODE5 = 129,
            PRODUCTIONCODE6 = 130,
            PRODUCTIONCODE7 = 131,
            PRODUCTIONCODE8 = 132,
            PRODUCTIONCODE9 = 133,
            PRODUCTIONCODE10 = 134,
            LOCATIONCODE = 135,
            LOCATIONSEQ = 136,
            DEPARTMENTCODE = 137,
            DEPARTMENTSEQ = 138,
            USER7 = 139,
            INTIN = 140,
            INTOUT = 141,
            OUTTIN = 142,
            OUTTOUT = 143,
            DENOM = 144,
            PAYPOLICY = 145,
            DENOMCODE = 146,
            JOBCODE = 147,
            OUTREASON = 148,
            PAYCYCLE = 149,
            EXPCODE = 150,
            HOURLIMIT = 151,
            JOBSEQ = 152,
            LATEREASON = 153,
            PAYPOLICYSEQ = 154,
            PUNCHSTATUS = 155,
            LATEINMINUTES = 156,
            EARLYREASON = 157,
            REVIEW = 158,
            PUNCHSOURCE = 159,
            PUNCHTYPE = 160,
            PUNCHUSER = 161,
            PayGroup = 162,
            Department = 163,
            Skill = 164,
            WorkGroup = 165,
            WorkRule = 166,
            ClassPremium = 167,
            Activity = 168,
            Site = 169,
            RateCode = 170,
            LaborClass = 171,
            DateGroup1 = 172,
            DateGroup2 = 173,
            DateGroup3 = 174,
            DateGroup4 = 175,
            DateGroup5 = 176,
            DateGroup6 = 177,
            DateGroup7 = 178,
            DateGroup8 = 179,
            DateGroup9 = 180,
            Shift = SHIFT
        }

  
     /// <summary>
     /// New (0) is the default; None is -1.
     /// </summary>
     public enum UpdateBeaconNotificationStatus
        {
            New = 0,
            Exist = 1,
            Yes = 2,
            No = 3,
            Never = 4,
            None = -1

        }

     /// <summary>
     /// The value 5 is unassigned: NONSCHEDULE is 4 and UNSCHWORK is 6. NONE (0) is the default.
     /// </summary>
     public enum TimesheetRecordType
     {
         NONE = 0,
         TIME = 1,
         ABSENT = 2,
         SCHEDULE = 3,
			NONSCHEDULE = 4,
			UNSCHWORK = 6
     }

     /// <summary>
     /// ALL (0) is the default; 1 to 4 are the individual statuses.
     /// </summary>
     public enum TimesheetStatus
     {
       ALL = 0,
       APPROVED = 1,
       CLEAN_PUNCH = 2, 
       MISSING_PUNCH = 3,
       ABSENT = 4    
     }

     /// <summary>
     /// The values run from 1 to 3; 0 names no sort order.
     /// </summary>
     public enum TimesheetSummarySortBy
     {
        GROUPCODE = 1,
        EMPLOYEE = 2,
        EXCEPTION = 3
     }

     /// <summary>
     /// NONE and the steps up to Finish are 0 to 4, and each failure name is negative, from -1 to
     /// -7. A test of status &lt; 0 therefore selects exactly the seven failure members.
     /// </summary>
     public enum UpdateBeaconStatus
     {
         NONE=0,
         Connected = 1,
         WriteSuccess = 2,
         SyncWithCloudSuccess = 3,
         Finish = 4,

         IOException = -1,
         CloudException = -2,
         ConnectError = -3,
         WriteError = -4,
         AuthError = -5,
         SyncWithCloudException = -6,
         Other = -7
     }
 

   		/// <summary>
   		/// All (0) is the default. Punch, Employee and EmployeeBiometrics are 1 to 3, numbered
   		/// differently from DownloadData, where Employee is 5.
   		/// </summary>
   		public enum UploadData
   		{ 
			All = 0,
			Punch = 1,
			Employee = 2,
			EmployeeBiometrics = 3
   		}

   		/// <summary>
   		/// NOT_SPECIFIED (0) is the default. USER and User are SUPERVISOR (1) here, whereas
   		/// ProfileType.USER is 0. AdminUser (4), LEAD (5) and Private (6) are new values.
   		/// </summary>
   		public enum UserType
        {
            NOT_SPECIFIED = 0,
            SUPERVISOR = 1,
            EMPLOYEE = 2,
            CLOCK = 3,

            // Other spellings used by the data access, the app and the heads (values travel as integers).
            Employee = EMPLOYEE,
            USER = SUPERVISOR,
            User = SUPERVISOR,
            TabletUser = CLOCK,
            AdminUser = 4,
            LEAD = 5,
            Private = 6
        }

        /// <summary>
        /// The values run from 0 to 9. Members of DownloadData with the same names agree only in
        /// part: Employee is 5 in both, but GlobalLockout is 6 here and 7 there.
        /// </summary>
        public enum ViewTableName
		{
			Punch = 0,
			Profile = 1,
			FunctionKey = 2,
			Group = 3,
			GroupValue = 4,
			Employee = 5,
			GlobalLockout = 6,
			LockoutSchedule = 7,
			EmployeeLockout = 8,
			PayPolicy = 9
		}

		/// <summary>
		/// The values 0 to 7 are canonical, and the aliases map onto them. From Google on, each
		/// name adds its own value, 100 to 147 with no gaps.
		/// </summary>
		public enum WebApiUri
		{
			CENTRALPRODUCTIONREG = 0,
			CLIENTREG = 1,
			CLIENTAPP = 2,
			HCMAPP = 3,
			HCMPROXYAPP = 4,
			HCMREG = 5,
			CENTRALSTAGINGREG = 6,
			HCMGATEWAYAPP = 7,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			ServicesLookup = CENTRALPRODUCTIONREG,
			HRAPPSTORE = CENTRALPRODUCTIONREG,
			CentralStagingLookup = CENTRALSTAGINGREG,
			ClientRegistration = CLIENTREG,
			RegistrationUri = CLIENTREG,
			DataRegistration = CLIENTREG,
			Registration = CLIENTREG,
			WebApi = CLIENTAPP,
			WebAPI = CLIENTAPP,
			API = CLIENTAPP,
			Api = CLIENTAPP,
			BASE = CLIENTAPP,
			BaseUrl4WebAPI = CLIENTAPP,
			MAIN = CLIENTAPP,
			TimeClockWebApi = CLIENTAPP,
			TimeClock = CLIENTAPP,
			Clock = CLIENTAPP,
			ClientFarmWebAPI = CLIENTAPP,
			DomainClockApi = CLIENTAPP,
			LocalWebApi = CLIENTAPP,
			HCMApp = HCMAPP,
			HCM = HCMAPP,
			Hcm = HCMAPP,
			HCMService = HCMAPP,
			HCMApi = HCMAPP,
			HCMUri = HCMAPP,
			HCM_API = HCMAPP,
			HCMAccess = HCMAPP,
			Authentication = HCMPROXYAPP,
			Profiles = HCMGATEWAYAPP,
			ApiGateway = HCMGATEWAYAPP,
			Google = 100,
			Reporting = 101,
			CoreData = 102,
			HR10 = 103,
			Authenticate = 104,
			MP = 105,
			NOVAApiUrl = 106,
			Timesheet = 107,
			OPERATION_EXPENSE = 108,
			CMN = 109,
			Timesheet2 = 110,
			WebApiUri2 = 111,
			Module = 112,
			HCMv2 = 113,
			ESSCoreUri = 114,
			NATuration = 115,
			FMLAUri = 116,
			Schedule = 117,
			Project = 118,
			SchedulingUri = 119,
			HCMv3 = 120,
			NOVA = 121,
			Payroll_Paystub = 122,
			V2 = 123,
			NovaApi = 124,
			Timekeeping = 125,
			NovaToken = 126,
			SocialUri = 127,
			TLM_PROD_JHCM = 128,
			PortalApi = 129,
			NEWSv1 = 130,
			NOTIFICATION = 131,
			BENEFITS = 132,
			DocumentLibrary = 133,
			Unity = 134,
			FeedApi = 135,
			BaseUrl4ASC = 136,
			ESS_COMPASS = 137,
			AuthService = 138,
			HCMOneApiNoToken = 139,
			Authentication2 = 140,
			AuthenticationV2 = 141,
			QA_NOVAWebAPI = 142,
			URI1 = 143,
			MyLibrary = 144,
			Promo = 145,
			ACC = 146,
			WebApiUri4 = 147
		}

		/// <summary>
		/// The values run from 1 to 3, with STANDARD as 1; CarryoverExpansionOverride numbers the
		/// same two words the other way round.
		/// </summary>
		public enum WorkDateType
		{
			STANDARD = 1,
			CARRYOVER = 2,
			EXPANSION = 3
		}

		/// <summary>
		/// UNKNOWN is -1, so an unset value (0) reads as MOBILEDEVICE, which Users also names;
		/// Other (5) is a new value.
		/// </summary>
		public enum DeviceType
		{
			UNKNOWN= -1, 
			MOBILEDEVICE= 0, 
			CLOCKDEVICE = 1,
			ANALYTICS= 2,
			NT8000 = 3,
			FLEX=4,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			None = UNKNOWN,
			NA = UNKNOWN,
			Unknown = UNKNOWN,
			Clock = CLOCKDEVICE,
			Users = MOBILEDEVICE,
			Other = 5
			}

        /// <summary>
        /// Small is 1 and Large is 2; 0 names neither.
        /// </summary>
        public enum ArrowSize
        {
            Small = 1,
            Large = 2
        }
		/// <summary>
		/// CHECKING (0) is the default.
		/// </summary>
		public enum AccountType
		{
			CHECKING = 0,
			SAVINGS = 1
		}

        /// <summary>
        /// NONE (0) is the default; the other values are thousands from 2000 to 6000.
        /// </summary>
        public enum OpenScheduleType
        {
            NONE = 0,
            OPEN_SCHEDULE = 2000,
            SCHEDULE_CHANGE = 3000,
            ADDITIONAL_HOURS = 4000,
            GENERATED_SCH = 5000,
            SCHEDULE_GIVEAWAY = 6000,
        }

        /// <summary>
        /// NONE is -1, so an unset value (0) reads as PENDING_APPROVAL.
        /// </summary>
        public enum OpenScheduleStatus
        {
            NONE = -1,
            PENDING_APPROVAL = 0,
            PUBLISHED = 1,
            DECLINED = 2,
            COMPLETED = 3,
        }

        /// <summary>
        /// PENDING (0) is the default; the user, system and supervisor outcomes follow as 1 to 7.
        /// </summary>
        public enum OpenScheduleRequestStatus
        {
            PENDING = 0,
            USER_ACCEPTED = 1,
            USER_DECLINED = 2,
            SYSTEM_ACCEPTED = 3,
            SYSTEM_DECLINED = 4,
            SYSTEM_EXPIRED = 5,
            SUPERVISOR_ACCEPTED = 6,
            SUPERVISOR_DECLINED = 7
        }

		/// <summary>
		/// REMAINDER (0) is the default distribution.
		/// </summary>
		public enum DirectDepositDistributuionType
		{
			REMAINDER = 0,
			AMOUNT = 1,
			PERCENTAGE = 2
		}

		/// <summary>
		/// Default is 0, Fingerprint is 1 and Facial is 2.
		/// </summary>
		public enum ConsentType
		{
			Default = 0,
			Fingerprint = 1,
			Facial = 2
            }

		/// <summary>
		/// AuthenticatedWebAPI is Authenticated (1), but AuthenticatedCacheData is 2, so a test for
		/// Authenticated is false for it.
		/// </summary>
		public enum AuthenticationStatus
		{
			NotAuthenticated = 0,
			Authenticated = 1,

			// Other spellings used by the data access, the app and the heads (values travel as integers).
			AuthenticatedWebAPI = Authenticated,
			AuthenticatedCacheData = 2
		}

		/// <summary>
		/// NONE (0) is the default. Here EXPANSION is 2 and CARRYOVER is 3, while in WorkDateType
		/// EXPANSION is 3 and CARRYOVER is 2, so these two enums cannot be cast into each other.
		/// </summary>
		public enum CarryoverExpansionOverride
		{
			NONE = 0,
			SAMEDAY = 1,
			EXPANSION = 2,
			CARRYOVER = 3
		}

	    /// <summary>
	    /// SHOW (0) is the default.
	    /// </summary>
	    public enum AccountNumberMask
		{
			SHOW = 0,
			HIDE = 1,
			MASK = 2
		}

		/// <summary>
		/// YES_WARNING (0) is the default; YES is 1 and NO is 2.
		/// </summary>
		public enum AllowPartialCheck
		{
			YES_WARNING = 0,
			YES = 1,
			NO = 2
		}

		/// <summary>
		/// NOT_DEFINED (0) is the default.
		/// </summary>
		public enum ApprovalType
		{
			NOT_DEFINED = 0,
			PAY_PERIOD_APPROVAL = 1,
			DAILY_APPROVAL = 2
		}

		/// <summary>
		/// None is -1 and Yes, No and Never are 2, 3 and 4, the same numbers as in
		/// UpdateBeaconNotificationStatus; Trigger (0) is the default.
		/// </summary>
		public enum CheckBeaconNotificationType
		{
			Trigger = 0,
			ShowNever = 1,
			Yes = 2,
			No = 3,
			Never = 4,
			None = -1
		}
		/// <summary>
		/// The values run from 1 to 3; 0 names no adjustment.
		/// </summary>
		public enum CompAdjustmentType
		{
			AllPaid = 1,
			Save = 2,
			AllComp = 3
		}

		/// <summary>
		/// The numbers are implicit, 0 to 2, and TASK_PENDING is the default.
		/// </summary>
		public enum FMLATaskStatusState
		{
			TASK_PENDING,

			TASK_COMPLETED,

			TASK_OVERDUE
		}

		/// <summary>
		/// Home page and navigation tab of the app (Settings.nHomePageEnum and the selected
		/// navigation index); the values follow PageIndex.
		/// </summary>
		public enum MobileKeyType
		{
			/// <summary>
			/// Message is 0, Manager 2, Dashboard 4, Timesheet 8, Pay 9, Benefits 10 and MyCompany
			/// 11. These are the same integers as the PageIndex members they copy, so a cast
			/// through int keeps the page.
			/// </summary>
			Message = (int)PageIndex.MESSAGES,
			Manager = (int)PageIndex.MYTEAM,
			Dashboard = (int)PageIndex.DASHBOARD,
			Timesheet = (int)PageIndex.TIME,
			Pay = (int)PageIndex.PAY,
			Benefits = (int)PageIndex.BENEFITS,
			MyCompany = (int)PageIndex.MYCOMPANY
		}

		/// <summary>
		/// Function key codes (FunctionKey.nCode) under the app's names; the values follow
		/// FunctionKeyCode.
		/// </summary>
		public enum FunctionKeyEnum
		{
			/// <summary>
			/// VIEW_SCHEDULE gives this member the value 65.
			/// </summary>
			eTIMEEmployeeSchedule = (int)FunctionKeyCode.VIEW_SCHEDULE
		}

		/// <summary>
		/// Outcome of a request in the Status/ReturnData/DisplayMessage response style.
		/// </summary>
		public enum WebApiResponseStatus
		{
			/// <summary>
			/// Failed (0) is the default, so an unset status reads as a failure; OK aliases 1 and
			/// Failure aliases 0.
			/// </summary>
			Failed = 0,
			Success = 1,

			// Other spellings used by the data access.
			OK = Success,
			Failure = Failed
		}

		/// <summary>
		/// Kinds of clock device the lockout checks tell apart.
		/// </summary>
		public enum DeviceTypes
		{
			/// <summary>
			/// CLOCK is 1 and PSION is 2; 0 names neither.
			/// </summary>
			CLOCK = 1,
			PSION = 2
		}

		/// <summary>
		/// Clock function key codes of the punch types (the transfer codes are in FunctionKeyCode).
		/// </summary>
		public enum FunctionKeys
		{
			/// <summary>
			/// SignIn to Idle are 1 to 6. The rest copy FunctionKeyCode: Expense is 77, ClockInOut
			/// is 51 (also FunctionKeyCode.PUNCH), ClockIn is 52, ClockOut is 53, RequestTimeOff is
			/// 58 and ManageTimesheet is 73.
			/// </summary>
			SignIn = 1,
			LeaveShift = 2,
			Lunch = 3,
			Break = 4,
			Production = 5,
			Idle = 6,
			Expense = FunctionKeyCode.EXPENSE,
			ClockInOut = FunctionKeyCode.SWIPE_N_GO,
			ClockIn = FunctionKeyCode.PUNCH_IN,
			ClockOut = FunctionKeyCode.PUNCH_OUT,
			RequestTimeOff = FunctionKeyCode.REQUEST_TIMEOFF,
			// The employee timesheet key is 70: the dashboard menu (LoadMenuList) gives it the timesheet page.
			Timesheet = FunctionKeyCode.SUBMIT_TIMESHEET,
			ManageTimesheet = FunctionKeyCode.APPROVE_TIMESHEET
		}

		/// <summary>
		/// Where a lockout comes from.
		/// </summary>
		public enum LockOutTypes
		{
			/// <summary>
			/// The values run from 1 to 3; 0 names no source.
			/// </summary>
			EMPLOYEECONFIG = 1,
			GLOBALSCHEDULE = 2,
			EMPLOYEESCHEDULE = 3
		}

		/// <summary>
		/// Outcome of a lockout check, in order of priority.
		/// </summary>
		public enum LockoutPriority
		{
			/// <summary>
			/// GOODTOLOGIN (0) is the default; BOTH (3) equals PUNCHLOCKOUT plus SCHEDULELOCKOUT (1
			/// + 2).
			/// </summary>
			GOODTOLOGIN = 0,
			PUNCHLOCKOUT = 1,
			SCHEDULELOCKOUT = 2,
			BOTH = 3
		}

		/// <summary>
		/// Clock app types that keep a communication log.
		/// </summary>
		public enum ClockType
		{
			/// <summary>
			/// iChef is 2 here but 1 in TimeClockType.
			/// </summary>
			HOST1 = 1,
			iChef = 2
		}

		/// <summary>
		/// User types of a device registration.
		/// </summary>
		public enum DeviceRegistrationUserType
		{
			/// <summary>
			/// Employee is 3, not the 2 that UserType.EMPLOYEE holds; 1 and 2 are unused.
			/// </summary>
			User = 0,
			Employee = 3
		}

		/// <summary>
		/// Status of a time off request in its approval.
		/// </summary>
		public enum TimeOffRequestStatusCode
		{
			/// <summary>
			/// Approved is 2 here, whereas RequestStatus.Approved is 1, and Denied is 3, whereas
			/// RequestStatus.Declined is -1, so the two enums do not share numbers.
			/// </summary>
			Pending = 0,
			ManagerApproved = 1,
			Approved = 2,
			Denied = 3,
			Cancelled = 4
		}

		/// <summary>
		/// Attributes of the time off configuration settings.
		/// </summary>
		public enum TimeOffConfigAttributes
		{
			TIMEOFFCATEGORY = 1
		}

		/// <summary>
		/// Outcome of a registration validation and of a registration confirmation.
		/// </summary>
		public enum ValidationStatus
		{
			/// <summary>
			/// Failed is 0 and Succeeded is 1, the same layout as ConfirmationStatus, but the two
			/// are separate types and need a cast between them.
			/// </summary>
			Failed = 0,
			Succeeded = 1
		}

		public enum ConfirmationStatus
		{
			Failed = 0,
			Succeeded = 1
		}

		/// <summary>
		/// Time clock kinds of a clock profile.
		/// </summary>
		public enum TimeClockType
		{
			/// <summary>
			/// Standard (0) is the default.
			/// </summary>
			Standard = 0,
			iChef = 1
		}

		/// <summary>
		/// Whether a message was deleted.
		/// </summary>
		public enum DeleteItemFlag
		{
			/// <summary>
			/// No (0) is the default, so an unset flag reads as not deleted.
			/// </summary>
			No = 0,
			Yes = 1
		}

		/// <summary>
		/// The answer to a submit rule question (SubmitRule.iAnswer); 0 is no answer yet.
		/// </summary>
		public enum SrAnsEnum
		{
			Yes = 1,
			No = 2
		}

	}
}
