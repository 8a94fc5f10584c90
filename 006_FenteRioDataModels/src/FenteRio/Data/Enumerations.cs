using System;
namespace FenteRio.Data
{
	/// <summary>
	/// Holds the app-wide enums; other files import the nested types with a using static of this
	/// class.
	/// </summary>
	public class Enumerations
	{
		/// <summary>
		/// Names match case-insensitively, and numeric text is accepted even when no member has
		/// that number. Throws on null, on an unknown name, or when T is not an enum type.
		/// </summary>
		public static T ParseEnum<T>(string value)
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}

		/// <summary>
		/// No member is 0, so default(AppType) and an unset field hold a value with no name, and
		/// Enum.IsDefined returns false for it.
		/// </summary>
		public enum AppType
		{
			FENTERIO = 1,
			NORBERO = 2
		}

		public enum BiometricsType
		{
			NONE = 0,
			TOUCHID = 1,
			FACEID = 2
		}

		public enum CurrentStatus
		{
			Normal = 1,
			WrongWay = 2,
			NonBeacon = 3,
			ShowCurrentLocation = 4
		}

		public enum DashBoardPage
		{
			TIMESHEET = 1,
			PTO = 2,
			SCHEDULE = 3
		}

		public enum DataType
		{
			STRING = 0,
			INTEGER = 1,
			DECIMAL = 2,
			BOOLEAN = 3,
			DATETIME = 4
		}

		public enum DeviceOSType
		{
			UNKNOWN = 0,
			ANDROID =  1,
			IOS =  2,
			WINDOWS =  3
		}

		public enum DisplayFormat
		{
			/// <summary>
			/// These members have no explicit values and take 0 and 1 by position, so inserting or
			/// reordering members changes their numbers.
			/// </summary>
			CODE_NAME,
			NAME_CODE
		}

		public enum DistanceType
		{
			MILES = 1,
			KILOMETERS = 2
		}

		/// <summary>
		/// DownloadData, UploadData, ViewTableName and TableCodes share member names but use
		/// different numbers. For example, Employee is 5, 2, 5 and 201 across them, so convert
		/// between them by name, not by cast.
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
			GroupByEmployee = 17
		}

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

		public enum DrawGuideLineStatus
		{
			OneTime = 1,
			Repeat = 2,
			Stop = 3
		}

		public enum EmployeeKeyType
		{
			UNKNOWN = 0,
			CARD_NUMBER = 1,
			SSN = 2,
			EMPLOYEE_ID = 3
		}

		public enum Environment
		{
			CI = 0,  
			QA = 1,  
			RC = 2,
			PRODUCTION = 5
		}

		/// <summary>
		/// Codes are grouped by hundreds, and integer division by 100 gives the group: 217 / 100 =
		/// 2 puts INVALID_PIN in authentication. Only SUCCESS is below 100.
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

			INVALID_JWTTOKEN = 221,
			EXPIRED_JWTTOKEN = 222,
			INVALID_SECURITY_TOKEN = 223,
			INVALID_PASSWORD_FOR_REAL = 224,

			SSO_NOT_ENABLED = 225,

			/// <summary>
			/// Values 226 and 227 are not defined.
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

		}

		/// <summary>
		/// EXPNGn equals n + 6; for example, EXPNG10 = 16.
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

		public enum ExpensePeriod
		{
			/// <summary>
			/// Has the same names and numbers as PayPeriod but is a separate type, so passing one
			/// where the other is expected needs a cast. default(ExpensePeriod) is PREVIOUS, not
			/// NONE.
			/// </summary>
			NONE = -1,
			PREVIOUS = 0,
			CURRENT = 1,
			OTHER = 2
		}
      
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

		public enum FunctionKeyCode
		{
			/// <summary>
			/// These two members are negative, outside the positive range the other keys use.
			/// </summary>
			TIME_DASHBOARD = -888,
			PUNCH_WITH_BEACONS = -889,
			GROUP_TRANSFER_OVERRIDE = 34,
			GROUP_TRANSFER_OUT_AND_IN = 37,
			GROUP_TRANSFER_OUT_FOR_MEAL = 38,
			GROUP_TRANSFER_OUT_FOR_BREAK = 39,
			MULTIPLE_EMPLOYEE_TRANSFER = 49,
			/// <summary>
			/// SWIPE_N_GO and PUNCH both equal 51, so they compare equal and a switch cannot have a
			/// case for each. ToString on 51 may return either name.
			/// </summary>
			SWIPE_N_GO = 51,
			PUNCH = 51,
			PUNCH_IN = 52,
			PUNCH_OUT = 53,
			GROUP_TRANSFER = 54,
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
		/// Values 1 to 3 are not defined.
		/// </summary>
		public enum FunctionKeyTemplateType
		{
			OFFLINE = 0,
			ONLINE = 4,
			ONLINE_READONLY = 5
		}

		public enum GroupDisplayType
		{
			ID_DESCRIPTION,
			ID,
			DESCRIPTION
		}

		public enum GroupType
		{
			PAYCODE = 0,
			WORKDATE = 1,
			WEEK = 2 
		}

		public enum GroupUserType
		{
			BOTH = 0,
			USER = 1,
			EMPLOYEE = 2
		}

		public enum GuideLineType
		{
			J4ToS7 = 1,
			J4ToS8 = 2,

			S7ToJ4 = 3,
			S8ToJ4 = 4,

			S8ToS7 = 5,
			S7ToS8 = 6
		}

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
			FILTERS = 501
		}

		public enum LocalNotificationType
		{
			CheckInEntry = 1,
			Room7Entry = 2,
			Room7Exit = 3,
			Room8Entry = 4,
			Room8Exit = 5,
			Enable2017Encounter = 6
		}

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

		public enum LockoutType
		{
			NONE = 0,
			EMPLOYEE = 1,
			GLOBAL = 2,
			EMPGLOBAL = 3
		}

		public enum LoginMethod
		{
			UNKNOWN= 0,
			STANDARD = 1,
			PASSCODE = 2,
			TOUCHID = 3
		}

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

		public enum MessageType
		{
			UNKNOWN = 0,
			SUBMIT_TIMEOFF = 1,
			APPROVE_TIMEOFF = 2,
			SUBMIT_TIMESHEET = 3,
			APPROVE_TIMESHEET = 4
		}

		public enum NetworkConnectionStatus
		{
			/// <summary>
			/// default(NetworkConnectionStatus) is NotConnected, not Unknown.
			/// </summary>
			Unknown = -1,
			NotConnected = 0,
			Connected = 1
		}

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
			/// <summary>
			/// Value 14 is not defined, so EXPENSES is 15.
			/// </summary>
			EXPENSES = 15
		}

		public enum PayCodeType
		{
			CALCULATED = 1,  
			NONCALCULATED = 2
		}

		public enum PayPeriod
		{
			/// <summary>
			/// default(PayPeriod) is PREVIOUS, not NONE.
			/// </summary>
			NONE = -1,
			PREVIOUS = 0,
			CURRENT = 1,
			OTHER = 2
		}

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

		public enum PayType
		{
			UNKNOWN = 0,
			EXEMPT = 1,
			FLSA = 2,
			NONEXEMPT = 3
		}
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

		public enum ProfileType
		{
			USER = 0,
			EMPLOYEE = 1,
			CLOCK = 2
		}

		public enum PunchDataType
		{  
			NotUploaded = 0,
			Uploaded = 1,
			All = 2
		}

		public enum PunchType
		{
			PunchIn = 0,
			PunchOut = 1,
			MealPunchIn = 2,
			MealPunchOut = 3
		}

		/// <summary>
		/// ValidQRCode is 0, so an uninitialised result reads as valid.
		/// </summary>
		public enum QRCode_Validation
		{
			ValidQRCode = 0,

			NotQRCode = 1,

			QRCodeExpired = 2
		}

		public enum RelationshipType
		{
			SPOUSE = 1,
			CHILD = 2,
			DOMESTIC_PARTNER = 3,
			EX_SPOUSE = 4,
			OTHER = 5
		}

		/// <summary>
		/// Undo and every member from DECLINED to FMLA_PENDING is negative, so a sign test alone
		/// cannot tell them apart. ALL and PENDINGME lie above APPROVED.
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
            /// <summary>
            /// "- 999" is unary minus with a space and equals -999.
            /// </summary>
            FMLA_PENDING = - 999
		}

		public enum SendTokenTo
		{
			EMAIL = 0,
			PHONE1 = 1,
			PHONE2 = 2
		}

        public enum ScheduleListType
        {
            ALL = 0,
            SCHEDULED = 1,
            OPEN_SCHEDULE = 2
        }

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

        public enum SexType
		{
			NONE = 0,
			MALE = 1,
			FEMALE = 2
		}

		public enum ShowBeaconNotificationType
		{
			/// <summary>
			/// The default value 0 is UploadPunchFailed, not None.
			/// </summary>
			UploadPunchFailed = 0,
			Expired = 1,
			Never = 2,
			None = -1
		}

		public enum SmokerType
		{
			NONE = 0,
			YES = 1,
			NO = 2
		}

		public enum SubFunctionKeyCode
		{
			PUNCH = 101,
			PUNCH_IN = 102,
			PUNCH_OUT = 103,
			TRANSFER = 104,
			LOGIN = 111
		}

		public enum SynchType
		{
			Downloading = 0,
			Uploading = 1
		}

		public enum SysModule
		{
			EXPENSE = 24,
			ANALYTICS = 55,
            POWER_ANALYTICS = 62
        }

        /// <summary>
        /// Values are explicit and not in numeric order, so reordering lines keeps them. Gaps such
        /// as 203 and 207 are not defined.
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
        /// default(TimesheetField) is DWORKDATE, not NONE. CGROUPn equals n + 15; for example,
        /// CGROUP7 = 22.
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
            COMPADJ = 45
        }

  
     /// <summary>
     /// Shares the numbers for Yes, No, Never and None with CheckBeaconNotificationType but differs
     /// at 0 and 1. A cast between the two turns New and Exist into Trigger and ShowNever.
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
     /// Value 5 is not defined.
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

     public enum TimesheetStatus
     {
       ALL = 0,
       APPROVED = 1,
       CLEAN_PUNCH = 2, 
       MISSING_PUNCH = 3,
       ABSENT = 4    
     }

     public enum TimesheetSummarySortBy
     {
        GROUPCODE = 1,
        EMPLOYEE = 2,
        EXCEPTION = 3
     }

     /// <summary>
     /// Every member below zero is named for an error, so value &lt; 0 selects exactly those.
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
 

   		public enum UploadData
   		{ 
			All = 0,
			Punch = 1,
			Employee = 2,
			EmployeeBiometrics = 3
   		}

   		public enum UserType
        {
            NOT_SPECIFIED = 0,
            SUPERVISOR = 1,
            EMPLOYEE = 2,
            CLOCK = 3
        }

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

		public enum WebApiUri
		{
			CENTRALPRODUCTIONREG = 0,
			CLIENTREG = 1,
			CLIENTAPP = 2,
			HCMAPP = 3,
			HCMPROXYAPP = 4,
			HCMREG = 5,
			CENTRALSTAGINGREG = 6,
			HCMGATEWAYAPP = 7
		}

		public enum WorkDateType
		{
			STANDARD = 1,
			CARRYOVER = 2,
			EXPANSION = 3
		}

		/// <summary>
		/// UNKNOWN is -1, so default(DeviceType) is MOBILEDEVICE. DeviceOSType uses 0 for UNKNOWN
		/// instead.
		/// </summary>
		public enum DeviceType
		{
			UNKNOWN= -1, 
			MOBILEDEVICE= 0, 
			CLOCKDEVICE = 1,
			ANALYTICS= 2,
			NT8000 = 3,
			FLEX=4
			}

        public enum ArrowSize
        {
            Small = 1,
            Large = 2
        }
		public enum AccountType
		{
			CHECKING = 0,
			SAVINGS = 1
		}

        /// <summary>
        /// The non-zero members step by 1000.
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

        public enum OpenScheduleStatus
        {
            /// <summary>
            /// default(OpenScheduleStatus) is PENDING_APPROVAL, not NONE.
            /// </summary>
            NONE = -1,
            PENDING_APPROVAL = 0,
            PUBLISHED = 1,
            DECLINED = 2,
            COMPLETED = 3,
        }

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

		public enum DirectDepositDistributuionType
		{
			REMAINDER = 0,
			AMOUNT = 1,
			PERCENTAGE = 2
		}

		public enum ConsentType
		{
			Default = 0,
			Fingerprint = 1,
			Facial = 2
            }

		public enum AuthenticationStatus
		{
			NotAuthenticated = 0,
			Authenticated = 1
		}

		public enum CarryoverExpansionOverride
		{
			NONE = 0,
			SAMEDAY = 1,
			EXPANSION = 2,
			CARRYOVER = 3
		}

	    public enum AccountNumberMask
		{
			SHOW = 0,
			HIDE = 1,
			MASK = 2
		}

		public enum AllowPartialCheck
		{
			YES_WARNING = 0,
			YES = 1,
			NO = 2
		}

		public enum ApprovalType
		{
			NOT_DEFINED = 0,
			PAY_PERIOD_APPROVAL = 1,
			DAILY_APPROVAL = 2
		}

		public enum CheckBeaconNotificationType
		{
			Trigger = 0,
			ShowNever = 1,
			Yes = 2,
			No = 3,
			Never = 4,
			None = -1
		}
		public enum CompAdjustmentType
		{
			AllPaid = 1,
			Save = 2,
			AllComp = 3
		}

		/// <summary>
		/// These members take 0, 1 and 2 by position, so the default is TASK_PENDING and reordering
		/// them changes their numbers.
		/// </summary>
		public enum FMLATaskStatusState
		{
			TASK_PENDING,

			TASK_COMPLETED,

			TASK_OVERDUE
		}

	}
}
