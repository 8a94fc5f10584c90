using FenteRio.Data.Enumerations;

namespace FenteRio
{
    // The app's own codes and enums that its views and view models name and no part declares.
    // Where a value travels (a setting, a function key code, a request status), it is the value
    // of the matching enum of FenteRio.Data.Enumerations, so both sides agree.

    /// <summary>
    /// Setting.nLoginMethod as the login start-up reads it (1 password, 2 passcode, as
    /// ManagePasscodeViewModel writes it): once the password has been given, the numeric passcode
    /// is used.
    /// </summary>
    public enum LoginMethodEnum
    {
        UsePasswordOnce = LoginMethod.PASSCODE,
        UseNumericPasscode = LoginMethod.PASSCODE
    }

    /// <summary>
    /// Function key codes (FunctionKey.nCode) the menus open pages for.
    /// </summary>
    public static class MenuFunctionKeyCode
    {
        public const int Punch = (int)FunctionKeyCode.SWIPE_N_GO;
        public const int SwipenGo_Entry = (int)FunctionKeyCode.PUNCH_IN;
        public const int SwipenGo_TimeIn = (int)FunctionKeyCode.PUNCH_OUT;
        public const int GroupTransfer = (int)FunctionKeyCode.GROUP_TRANSFER;
        public const int RequestTimeOff = (int)FunctionKeyCode.REQUEST_TIMEOFF;
        public const int Timesheet = (int)FunctionKeyCode.SUBMIT_TIMESHEET; // 70: the key LoadMenuList gives the timesheet page
        public const int ViewAccrual = (int)FunctionKeyCode.VIEW_ACCRUAL;
        public const int ViewPoints = (int)FunctionKeyCode.VIEW_POINT;
        public const int ViewSchedules = (int)FunctionKeyCode.VIEW_SCHEDULE;
        public const int ViewTimeOffRequests = (int)FunctionKeyCode.VIEW_REQUEST_STATUS;
        public const int TeamList = (int)FunctionKeyCode.TEAM_PUNCH;
        public const int ManageTimesheet = (int)FunctionKeyCode.APPROVE_TIMESHEET;
        public const int ViewSubmitRules = (int)FunctionKeyCode.SUBMIT_RULE;
        public const int ManageTimeOffRequests = (int)FunctionKeyCode.APPROVE_REQUEST_TIMEOFF;
        public const int Expense = (int)FunctionKeyCode.EXPENSE;
        public const int Employee_Profile = (int)FunctionKeyCode.VIEW_PROFILE;
        public const int TimesheetDailyApproval = (int)FunctionKeyCode.DAILY_TIMESHEET_APPROVAL;
        public const int FMLA_Status = (int)FunctionKeyCode.FMLA_SUMMARY;
    }

    /// <summary>
    /// The pages of the side menu (MenuItem.PageView).
    /// </summary>
    public enum PageEnum
    {
        Message = PageIndex.MESSAGES,
        MyProfile = PageIndex.MYSELF,
        MyTeam = PageIndex.MYTEAM,
        Settings = PageIndex.SETTINGS,
        DashBoard = PageIndex.DASHBOARD,
        MyBadge = PageIndex.MYBADGE,
        BeaconAdmin = PageIndex.BEACONADMIN,
        MyCompany = PageIndex.MYCOMPANY,
        Logout = PageIndex.SIGNOUT,
        PunchWithBeacons = 16,
        HRSettings = 17
    }

    /// <summary>
    /// The home page kept in Setting.nHomePageEnum (1 = profile, 2 = team).
    /// </summary>
    public enum HomePageEnum
    {
        Message = PageIndex.MESSAGES,
        MyProfile = PageIndex.MYSELF,
        MyTeam = PageIndex.MYTEAM,
        DashBoard = PageIndex.DASHBOARD
    }

    /// <summary>
    /// The home page choices of the settings picker; the same values as HomePageEnum.
    /// </summary>
    public enum EnumHomePageTemplate
    {
        Messages = HomePageEnum.Message,
        View_Myself = HomePageEnum.MyProfile,
        View_MyTeam = HomePageEnum.MyTeam,
        DashBoard = HomePageEnum.DashBoard
    }

    /// <summary>
    /// The status filter of time-off requests (the IDs of the status picker).
    /// </summary>
    public enum PayCodeStatusEnum
    {
        All = ScheduleRequestStatus.ALL,
        Pending = ScheduleRequestStatus.PENDING,
        Approve = ScheduleRequestStatus.APPROVED,
        Decline = ScheduleRequestStatus.DECLINED,
        Undo = ScheduleRequestStatus.Undo
    }

    /// <summary>
    /// Time-off request statuses that multi-level approval does not filter.
    /// </summary>
    public enum TimeOffStatus
    {
        Pending_Approval = ScheduleRequestStatus.PENDING,
        Cancel_Pending = ScheduleRequestStatus.CANCEL_PENDING,
        Cancelled = ScheduleRequestStatus.CANCELED
    }

    /// <summary>
    /// How pay code requests are approved (User.nPayCodeRequestApprovalType).
    /// </summary>
    public enum PayCodeRequestApprovalTypeEnum
    {
        Individual_Level_1 = 0,
        Progressive = 1,
        UserLevelSpecify = 2
    }

    /// <summary>
    /// The pay code list asked for: the pay codes a time-off request may use.
    /// </summary>
    public enum PayCodeMode
    {
        RequestFilter = 1
    }

    /// <summary>
    /// Timesheet approval status (TimesheetSummary.nApprovalStatus); below Approved the timesheet
    /// can still be submitted.
    /// </summary>
    public enum TimesheetApprovalStatus
    {
        Approved = 2
    }

    /// <summary>
    /// Schedule lockout types (Lockout.nLockoutType).
    /// </summary>
    public enum EnumScheduleLockoutType
    {
        Specified_Employees = 1,
        Employees_with_GPS_eligibility = 2
    }

    /// <summary>
    /// The employee key the native beacon punch posts with: the login of the signed-in employee.
    /// </summary>
    public enum EnumEmployeeKeyType
    {
        Employee_Login = EmployeeKeyType.EMPLOYEE_ID
    }

    /// <summary>
    /// How group values are linked (Profile nEnabledGroupLinkageType).
    /// </summary>
    public enum GroupLinkageType
    {
        Flat = 1,
        Advanced = 2
    }

    /// <summary>
    /// Settings of the web API the pay code approval reads.
    /// </summary>
    public static class WebApiGlobals
    {
        public enum PayCodeApprovalSetting
        {
            Progressive = PayCodeRequestApprovalTypeEnum.Progressive,
            UserLevelSpecify = PayCodeRequestApprovalTypeEnum.UserLevelSpecify
        }
    }

    /// <summary>
    /// Read options of the web API: which pay code list to read.
    /// </summary>
    public static class WebApiReadOptions
    {
        public static class Member
        {
            public static class PayCode
            {
                public const int PayCodeListANDMaster = 2;
            }
        }
    }
}
