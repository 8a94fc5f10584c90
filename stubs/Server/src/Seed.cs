// Stand-in for the vendor's server-side data: the shape of seed.json, the company, users,
// employees, groups, pay codes, pay period, schedules, function keys and messages the server works
// from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace FenteRio.Server
{
    public class Seed
    {
        public string farmPath { get; set; } = "/farm1";
        public string mobileVersion { get; set; } = "";
        /// <summary>How long an AuthToken stays valid; after that calls answer EXPIRED_AUTHTOKEN until it is refreshed.</summary>
        public int sessionMinutes { get; set; } = 480;
        public List<SeedCompany> companies { get; set; } = new List<SeedCompany>();

        public static Seed Load(string pPath)
        {
            return JsonConvert.DeserializeObject<Seed>(File.ReadAllText(pPath));
        }

        /// <summary>
        /// The company with this company ID (as typed on the registration page) or internal CID,
        /// compared without case; null when there is none.
        /// </summary>
        public SeedCompany FindCompany(string pClientID)
        {
            if (string.IsNullOrWhiteSpace(pClientID))
                return null;
            string cId = pClientID.Trim();
            return companies.FirstOrDefault(c => string.Equals(c.clientId, cId, StringComparison.OrdinalIgnoreCase)
                                              || string.Equals(c.cid, cId, StringComparison.OrdinalIgnoreCase));
        }
    }

    public partial class SeedCompany
    {
        public string clientId { get; set; }
        public string cid { get; set; }
        public string name { get; set; }
        public string hrClientName { get; set; }
        public bool ssoEnabled { get; set; }
        /// <summary>The company's HR and payroll products (the provisioning's hrEnabled / payrollEnabled).</summary>
        public bool hrEnabled { get; set; }
        public bool payrollEnabled { get; set; }
        public int gpsRadiusUnitType { get; set; }
        public List<SeedUser> users { get; set; } = new List<SeedUser>();
        public List<SeedEmployee> employees { get; set; } = new List<SeedEmployee>();
        public List<SeedGroup> groups { get; set; } = new List<SeedGroup>();
        public List<SeedPayCode> payCodes { get; set; } = new List<SeedPayCode>();
        public SeedPayPeriod payPeriod { get; set; } = new SeedPayPeriod();
        public List<SeedSchedule> schedules { get; set; } = new List<SeedSchedule>();
        public SeedLockout lockout { get; set; } = new SeedLockout();
        public List<SeedFunctionKey> functionKeys { get; set; } = new List<SeedFunctionKey>();
        public List<SeedMessage> messages { get; set; } = new List<SeedMessage>();
        public List<SeedSecurityQuestion> securityQuestions { get; set; } = new List<SeedSecurityQuestion>();
        /// <summary>Hours worked in one week (Sunday to Saturday) above this are overtime.</summary>
        public decimal overtimeWeeklyHours { get; set; } = 40;
        /// <summary>The time-off approval levels in order (level values as the app reads them, e.g. 100, 101).</summary>
        public List<SeedApprovalLevel> approvalLevels { get; set; } = new List<SeedApprovalLevel>();
        public List<SeedAccrual> accruals { get; set; } = new List<SeedAccrual>();
        public SeedPay pay { get; set; } = new SeedPay();
        /// <summary>Attendance points older than this many days no longer count in the balance.</summary>
        public int pointExpiryDays { get; set; } = 365;
        public List<SeedPoint> points { get; set; } = new List<SeedPoint>();
        public List<SeedGroupLinkage> groupLinkages { get; set; } = new List<SeedGroupLinkage>();
        public List<SeedReason> reasons { get; set; } = new List<SeedReason>();
        public List<SeedSubmitRule> submitRules { get; set; } = new List<SeedSubmitRule>();
        public List<SeedOpenSchedule> openSchedules { get; set; } = new List<SeedOpenSchedule>();
        public List<SeedExpenseType> expenseTypes { get; set; } = new List<SeedExpenseType>();
        public List<SeedExpenseSheet> expenseSheets { get; set; } = new List<SeedExpenseSheet>();
        public List<SeedFmlaCase> fmlaCases { get; set; } = new List<SeedFmlaCase>();
        public List<SeedEmergencyContact> emergencyContacts { get; set; } = new List<SeedEmergencyContact>();
        public List<SeedEmployeeImage> employeeImages { get; set; } = new List<SeedEmployeeImage>();
        public SeedAnnouncement announcement { get; set; }
        public List<SeedBenefitPlan> benefitPlans { get; set; } = new List<SeedBenefitPlan>();
        public List<SeedFeedPost> feedPosts { get; set; } = new List<SeedFeedPost>();

        public SeedUser FindUser(string pLoginID)
        {
            if (string.IsNullOrWhiteSpace(pLoginID))
                return null;
            return users.FirstOrDefault(u => string.Equals(u.loginId, pLoginID.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public SeedEmployee FindEmployee(int pEmployeeSeq)
        {
            return employees.FirstOrDefault(e => e.employeeSeq == pEmployeeSeq);
        }

        public SeedGroupValue FindGroupValue(int pGroupValueSeq)
        {
            return groups.SelectMany(g => g.values).FirstOrDefault(v => v.seq == pGroupValueSeq);
        }

        public SeedGroup GroupOf(SeedGroupValue pValue)
        {
            return groups.FirstOrDefault(g => g.values.Contains(pValue));
        }
    }

    public class SeedUser
    {
        public string loginId { get; set; }
        public string password { get; set; }
        /// <summary>True for a supervisor (user) login, false for an employee login.</summary>
        public bool isUser { get; set; }
        public int userSeq { get; set; }
        public int employeeSeq { get; set; }
        public string email { get; set; }
        public string phone1 { get; set; }
        public string phone2 { get; set; }
        /// <summary>The time-off approval level value this user approves at (0 = none).</summary>
        public int approvalLevel { get; set; }
        /// <summary>The company requires a passcode of this login (Access.lEnablePasscode).</summary>
        public bool requirePasscode { get; set; }
    }

    public class SeedApprovalLevel
    {
        public int value { get; set; }
        public string caption { get; set; }
        public string declineCaption { get; set; }
    }

    public class SeedEmployee
    {
        public int employeeSeq { get; set; }
        public string id { get; set; }
        public decimal badge { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string jobTitle { get; set; }
        public DateTime? hireDate { get; set; }
        public int accessSeq { get; set; }
        public int payPolicy { get; set; }
        public int supervisorSeq { get; set; }
        public List<int> groupValueSeqs { get; set; } = new List<int>();

        public string FullName => (firstName + " " + lastName).Trim();
    }

    public class SeedGroup
    {
        public int groupNumber { get; set; }
        public string caption { get; set; }
        public List<SeedGroupValue> values { get; set; } = new List<SeedGroupValue>();
    }

    public class SeedGroupValue
    {
        public int seq { get; set; }
        public string value { get; set; }
        public string description { get; set; }
        public decimal? latitude { get; set; }
        public decimal? longitude { get; set; }
        /// <summary>Geofence radius, in the company's GPS radius unit (0 = metres).</summary>
        public decimal radius { get; set; }
    }

    public class SeedPayCode
    {
        public int code { get; set; }
        public string description { get; set; }
        public bool isTimeOff { get; set; }
        /// <summary>How many of the company's approval levels (the first ones) approve a time-off request of this code (at least 1).</summary>
        public int approvalLevels { get; set; } = 1;
    }

    /// <summary>An accrual rule: a carried-over balance plus hours earned per completed pay period of the year.</summary>
    public class SeedAccrual
    {
        public string code { get; set; }
        public int payCode { get; set; }
        public decimal carryHours { get; set; }
        public decimal hoursPerPeriod { get; set; }
    }

    public class SeedPay
    {
        public List<SeedPayRate> rates { get; set; } = new List<SeedPayRate>();
        public decimal overtimeFactor { get; set; } = 1.5m;
        public List<SeedDeduction> deductions { get; set; } = new List<SeedDeduction>();
        public List<SeedPaycheck> paychecks { get; set; } = new List<SeedPaycheck>();
    }

    public class SeedPayRate
    {
        public int employeeSeq { get; set; }
        public decimal hourlyRate { get; set; }
    }

    /// <summary>A deduction: a percent of gross pay, or a fixed amount per check.</summary>
    public class SeedDeduction
    {
        public string description { get; set; }
        public decimal percent { get; set; }
        public decimal amount { get; set; }
        public bool isTax { get; set; }
    }

    /// <summary>A paid pay period: the hours paid; amounts are computed from the rate and deductions.</summary>
    public class SeedPaycheck
    {
        public int seq { get; set; }
        public int employeeSeq { get; set; }
        public DateTime periodStart { get; set; }
        public DateTime checkDate { get; set; }
        public decimal hours { get; set; }
        public decimal overtimeHours { get; set; }
    }

    public class SeedPoint
    {
        public int employeeSeq { get; set; }
        public DateTime date { get; set; }
        public string rule { get; set; }
        public string description { get; set; }
        public decimal points { get; set; }
    }

    public class SeedPayPeriod
    {
        public DateTime firstStart { get; set; } = new DateTime(2026, 1, 5);
        public int lengthDays { get; set; } = 14;

        /// <summary>The pay period (start and end date) that holds pDate.</summary>
        public (DateTime start, DateTime end) PeriodOf(DateTime pDate)
        {
            int nLength = Math.Max(1, lengthDays);
            int nDays = (int)Math.Floor((pDate.Date - firstStart.Date).TotalDays);
            int nIndex = (int)Math.Floor(nDays / (double)nLength);
            DateTime dStart = firstStart.Date.AddDays(nIndex * nLength);
            return (dStart, dStart.AddDays(nLength - 1));
        }
    }

    public class SeedSchedule
    {
        public int employeeSeq { get; set; }
        /// <summary>Days of the week the shift is worked, 0 = Sunday.</summary>
        public List<int> weekDays { get; set; } = new List<int>();
        public string start { get; set; }
        public string end { get; set; }
        public int groupValueSeq { get; set; }
    }

    public class SeedLockout
    {
        /// <summary>A new punch within this many minutes of the last one is refused.</summary>
        public int minMinutesBetweenPunches { get; set; }
        /// <summary>A punch in earlier than this many minutes before the scheduled start is refused.</summary>
        public int scheduleEarlyMinutes { get; set; }
        /// <summary>With meal lockout on, a punch in sooner than this many minutes after the day's punch out is refused.</summary>
        public int mealMinutes { get; set; }
    }

    /// <summary>A primary group value and the values of a secondary group a transfer may pair it with.</summary>
    public class SeedGroupLinkage
    {
        public int primaryGroupNumber { get; set; }
        public string primaryValue { get; set; }
        public int secondaryGroupNumber { get; set; }
        public List<string> allowedValues { get; set; } = new List<string>();
    }

    public class SeedReason
    {
        public int seq { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public string type { get; set; }
    }

    /// <summary>A question of the punch-out questionnaire: yes leads to yesSeq, no to noSeq; both 0 ends it.</summary>
    public class SeedSubmitRule
    {
        public int seq { get; set; }
        public string question { get; set; }
        public int yesSeq { get; set; }
        public int noSeq { get; set; }
        public string rule { get; set; }
        /// <summary>A "no" to this question tells the supervisor (a private message).</summary>
        public bool email { get; set; }
    }

    public class SeedFunctionKey
    {
        public int code { get; set; }
        public string description { get; set; }
        public string order { get; set; }
        public bool forUser { get; set; }
        public string groupNumbers { get; set; } = "";
        public int payCode { get; set; }
        /// <summary>The punch questionnaire follows a punch of this key.</summary>
        public bool submitRule { get; set; }
        /// <summary>A transfer of this key asks the good and the scrap quantity and a reason code, under these captions (none when empty).</summary>
        public string qtyGood { get; set; } = "";
        public string qtyScrap { get; set; } = "";
        public string reasonCode { get; set; } = "";
        /// <summary>How the key's pages know an employee (EmployeeKeyType: 1 badge number, 3 employee ID); default badge for a supervisor's key.</summary>
        public int? employeeKeyType { get; set; }
    }

    public class SeedMessage
    {
        public int seq { get; set; }
        public string subject { get; set; }
        public string body { get; set; }
        public bool isPublic { get; set; }
        public int? toEmployeeSeq { get; set; }
        public string fromName { get; set; }
        public DateTime date { get; set; }
    }

    public class SeedSecurityQuestion
    {
        public int id { get; set; }
        public string question { get; set; }
    }

    /// <summary>A published shift nobody works yet; an employee may pick it up.</summary>
    public class SeedOpenSchedule
    {
        public int seq { get; set; }
        public DateTime date { get; set; }
        public string start { get; set; }
        public string end { get; set; }
        public int groupValueSeq { get; set; }
    }

    /// <summary>An expense type: the amount of an expense is its value times the factor (e.g. miles times the mileage rate).</summary>
    public class SeedExpenseType
    {
        public int seq { get; set; }
        public string code { get; set; }
        public string description { get; set; }
        public decimal factor { get; set; }
    }

    /// <summary>An employee's expense sheet of the month of start (status 0 open, 1 approved, -1 rejected) with its expenses.</summary>
    public class SeedExpenseSheet
    {
        public int employeeSeq { get; set; }
        public DateTime start { get; set; }
        public string description { get; set; }
        public int status { get; set; }
        public List<SeedExpense> expenses { get; set; } = new List<SeedExpense>();
    }

    public class SeedExpense
    {
        public DateTime date { get; set; }
        public int typeSeq { get; set; }
        public decimal value { get; set; }
        public string description { get; set; }
    }

    /// <summary>A leave case: approved time off of its pay code between its dates counts against its entitlement.</summary>
    public class SeedFmlaCase
    {
        public int id { get; set; }
        public string caseId { get; set; }
        public string description { get; set; }
        public int employeeSeq { get; set; }
        public DateTime start { get; set; }
        public DateTime end { get; set; }
        public int payCode { get; set; }
        public decimal entitlementHours { get; set; }
    }

    /// <summary>An employee's photo (Base64 of the image file).</summary>
    public class SeedEmployeeImage
    {
        public int employeeSeq { get; set; }
        public string image { get; set; }
    }

    public class SeedEmergencyContact
    {
        public int employeeSeq { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public string relationship { get; set; }
        public string homePhone { get; set; }
        public string workPhone { get; set; }
    }

    public class SeedAnnouncement
    {
        public int id { get; set; }
        public string title { get; set; }
        public string message { get; set; }
        public bool published { get; set; }
    }

    public class SeedFeedPost
    {
        public int id { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public bool pinned { get; set; }
        public DateTime created { get; set; }
        /// <summary>After this the post is no longer listed.</summary>
        public DateTime? endDate { get; set; }
        public int authorSeq { get; set; }
    }

    /// <summary>A benefit enrollment: costs per paycheck for the employee and the company.</summary>
    public class SeedBenefitPlan
    {
        public int id { get; set; }
        public int employeeSeq { get; set; }
        public string planType { get; set; }
        public string name { get; set; }
        public string carrier { get; set; }
        public decimal employeePerCheck { get; set; }
        public decimal companyPerCheck { get; set; }
        public DateTime start { get; set; }
    }
}
