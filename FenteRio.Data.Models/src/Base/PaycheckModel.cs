/*
 * Shapes for paycheck data in three groups: a flat Paycheck summary whose three wrapped dates are
 * relabelled to UTC kind on set; lower-camel-case FromHCM classes that nest lists of deductions,
 * earnings, net-pay distributions, taxes and vacations under PaycheckDetailFromHCM; and smaller
 * line-item, filter, balance and withholding classes. The FromHCM dates are DateTimeOffset, which
 * keeps the source offset, while Paycheck stores DateTime, so a mapper must pick
 * DateTimeOffset.DateTime or UtcDateTime before the setters stamp UTC kind. No mapping code lives
 * here, and nothing checks that totals add up.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    using System.Collections.Generic;

    namespace PaycheckModel
    {
        /// <summary>
        /// Until a wrapped date is set, its getter returns DateTime.MinValue with Unspecified kind,
        /// because only the setter applies SpecifyKind; the setters relabel and never shift the
        /// clock time.
        /// </summary>
        public class Paycheck
        {
            /// <summary>
            /// Paycheck Id
            /// </summary>
            public int iPaycheckSeq { get; set; }

            /// <summary>
            /// Emp Seq
            /// </summary>
            public int iEmployeeSeq { get; set; }

            /// <summary>
            /// Check Number
            /// </summary>
            public string cPaycheckNumber { get; set; }

            /// <summary>
            /// Check Date
            /// </summary>
            public DateTime dPaycheckDate { get { return _dPaycheckDate; } set { _dPaycheckDate = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }

            /// <summary>
            /// Pay Period Start Date
            /// </summary>
            public DateTime dPayPeriodStart { get { return _dPayPeriodStart; } set { _dPayPeriodStart = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }

            /// <summary>
            /// Pay Period End Date
            /// </summary>
            public DateTime dPayPeriodEnd { get { return _dPayPeriodEnd; } set { _dPayPeriodEnd = DateTime.SpecifyKind(value, DateTimeKind.Utc); } }

            /// <summary>
            /// Net Pay Amount
            /// </summary>
            public decimal nAmount { get; set; }

            /// <summary>
            /// Gross Pay Amount
            /// </summary>
            public decimal nGrossPay { get; set; }

            /// <summary>
            /// Pre Tax Deductions Total Amount
            /// </summary>
            public decimal nPreTaxDeductions { get; set; }

            /// <summary>
            /// Taxes  Total Amount
            /// </summary>
            public decimal nTaxes { get; set; }

            /// <summary>
            /// Deductions Total Amount
            /// </summary>
            public decimal nDeductions { get; set; }

            /// <summary>
            /// Total Deductions Amount
            /// </summary>
            public decimal nTotalDeductions { get; set; }

            /// <summary>
            /// Message
            /// </summary>
            public string cMessage { get; set; }

            /// <summary>
            /// Avaliable PTO Hours (From Available Balance)
            /// </summary>
            public decimal nAvailablePTOHours { get; set; }

            /// <summary>
            /// Earnings Amount Left Side of XA 4.5
            /// </summary>
            public decimal nEarningsPay { get; set; }

            /// <summary>
            /// Earnings Amount Right Side of XA 4.5
            /// </summary>
            public decimal nNonEarningsPay { get; set; }

            /// <summary>
            /// Memo Amount
            /// </summary>
            public decimal? nMemo { get; set; }

            /// <summary>
            /// Taxes  Total Amount
            /// </summary>
            public decimal nTaxesWithholding { get; set; }

            /// <summary>
            /// Check Date, Time zone dependant
            /// </summary>
            private DateTime _dPaycheckDate;

            /// <summary>
            /// Pay Period Start Date, Time zone dependant
            /// </summary>
            private DateTime _dPayPeriodStart;

            /// <summary>
            /// Pay Period End Date, Time zone dependant
            /// </summary>
            private DateTime _dPayPeriodEnd;

            // Members the data access and the app read and set.
            public int iSeq { get; set; }
            /// <summary>
            /// A plain auto-property, so unlike dPaycheckDate it keeps whatever Kind it is given.
            /// </summary>
            public DateTime tPayDate { get; set; }
            public string lsjobcode { get; set; }
        }

        #region PaycheckModel from HCM
        /// <summary>
        /// checkNumber is an int here while Paycheck.cPaycheckNumber is a string, so mapping needs
        /// a ToString, and going the other way needs a parse that fails on non-numeric text.
        /// </summary>
        public class PaycheckFromHCM
        {
            public int id { get; set; }
            public int checkNumber { get; set; }
            /// <summary>
            /// DateTimeOffset keeps the offset: 00:00 at +02:00 has .DateTime 00:00 but
            /// .UtcDateTime 22:00 on the previous day, so the property handed to Paycheck's setters
            /// decides the calendar day shown.
            /// </summary>
            public DateTimeOffset periodBeginDate { get; set; }
            public DateTimeOffset periodEndDate { get; set; }
            public DateTimeOffset checkDate { get; set; }
            public decimal amount { get; set; }
            public int employeeNumber { get; set; }
        }
        #endregion

        /// <summary>
        /// Every list member is null until assigned, so code reading deductions, earnings,
        /// netPayDistributions, taxes or vacations must handle null as well as an empty list.
        /// </summary>
        public class PaycheckDetailFromHCM
        {
            public string activeCity { get; set; }
            public string activeCounty { get; set; }
            public string activeSchool { get; set; }
            public string activeState { get; set; }
            public decimal activeStateAdjustments { get; set; }
            public string activeStateFilingStatus { get; set; }
            public DateTimeOffset checkDate { get; set; }
            public int checkId { get; set; }
            public int checkNumber { get; set; }
            public string companyAddress1 { get; set; }
            public string companyAddress2 { get; set; }
            public string companyAddress3 { get; set; }
            public string companyName { get; set; }
            public string companyPhone { get; set; }
            public List<DeductionsFromHCM> deductions { get; set; }
            public string directory { get; set; }
            public List<EarningsFromHCM> earnings { get; set; }
            public string empAddress1 { get; set; }
            public string empAddress2 { get; set; }
            public string empAddress3 { get; set; }
            public string empCity { get; set; }
            public string empCountry { get; set; }
            public string empState { get; set; }
            public string empZipcode { get; set; }
            public int employeeNumber { get; set; }
            public decimal federalAdjustments { get; set; }
            /// <summary>
            /// Exemption counts are ints and adjustments are decimals, the same types as the
            /// allowance and adjustment members of TaxWithholding.
            /// </summary>
            public int federalExemptions { get; set; }
            public int homeStatePrimaryExemptions { get; set; }
            public int activeStatePrimaryExemptions { get; set; }
            public int homeStateSecondaryExemptions { get; set; }
            public int activeStateSecondaryExemptions { get; set; }
            public string federalFilingStatus { get; set; }
            public string firstName { get; set; }
            public string homeCity { get; set; }
            public string homeCounty { get; set; }
            public string homeSchool { get; set; }
            public string homeState { get; set; }
            public decimal homeStateAdjustments { get; set; }
            public string homeStateFilingStatus { get; set; }
            public string lastName { get; set; }
            public string message1 { get; set; }
            public string message2 { get; set; }
            public string middleName { get; set; }
            public decimal netCheck { get; set; }
            public List<NetPayDistributionsFromHCM> netPayDistributions { get; set; }
            public DateTimeOffset periodBeginDate { get; set; }
            public DateTimeOffset periodEndDate { get; set; }
            public decimal stateAdjustments { get; set; }
            public int stateExemptions { get; set; }
            public List<TaxesFromHCM> taxes { get; set; }
            public decimal totalCurAftertaxDeductions { get; set; }
            public decimal totalCurEarnings { get; set; }
            public decimal totalCurPretaxDeductions { get; set; }
            public decimal totalCurReimbursements { get; set; }
            public decimal totalCurTax { get; set; }
            public decimal totalCurrentNetPay { get; set; }
            /// <summary>
            /// The only nullable total in this class, so a missing hours figure stays null instead
            /// of reading as zero.
            /// </summary>
            public decimal? totalEarningHours { get; set; }
            public decimal totalYtdAftertaxDeductions { get; set; }
            public decimal totalYtdEarnings { get; set; }
            public decimal totalYtdNetPay { get; set; }
            public decimal totalYtdPretaxDeductions { get; set; }
            public decimal totalYtdReimbursements { get; set; }
            public decimal totalYtdTax { get; set; }
            public List<VacationsFromHCM> vacations { get; set; }
        }

        /// <summary>
        /// current and ytd are stored apart; nothing checks that the year-to-date figure includes
        /// the current one.
        /// </summary>
        public class DeductionsFromHCM
        {
            public bool afterTax { get; set; }
            public decimal current { get; set; }
            public string description { get; set; }
            public int id { get; set; }
            public decimal ytd { get; set; }
            public int deductionCode { get; set; }
        }

        /// <summary>
        /// hours and rate are non-nullable here while Earnings.nHours and nRate are nullable, so a
        /// mapper must decide whether a zero means absent; unitsOrHours is free text.
        /// </summary>
        public class EarningsFromHCM
        {
            public int code { get; set; }
            public decimal current { get; set; }
            public string description { get; set; }
            public bool expense { get; set; }
            public decimal hours { get; set; }
            public int id { get; set; }
            public bool inOutPay { get; set; }
            public decimal rate { get; set; }
            public string unitsOrHours { get; set; }
            public decimal ytd { get; set; }
        }

        /// <summary>
        /// type and accountPayee are free strings; nothing here restricts their values or checks
        /// that the current amounts add up to the net check.
        /// </summary>
        public class NetPayDistributionsFromHCM
        {
            public string accountPayee { get; set; }
            public int code { get; set; }
            public decimal current { get; set; }
            public string description { get; set; }
            public int id { get; set; }
            public string type { get; set; }
        }

        /// <summary>
        /// current is non-nullable here but Taxes.nAmount is nullable, so a zero cannot be told
        /// apart from a missing tax line once mapped.
        /// </summary>
        public class TaxesFromHCM
        {
            public int code { get; set; }
            public decimal current { get; set; }
            public string description { get; set; }
            public int id { get; set; }
            public decimal ytd { get; set; }
        }

        /// <summary>
        /// All four balances are stored independently; none is computed from the others.
        /// </summary>
        public class VacationsFromHCM
        {
            public decimal accrued { get; set; }
            public string description { get; set; }
            public decimal endBalance { get; set; }
            public int id { get; set; }
            public decimal startBalance { get; set; }
            public decimal taken { get; set; }
        }

        /// <summary>
        /// Holds two unrelated sets of date bounds: dCheckFromDate and dCheckToDate go through
        /// UTC-kind setters, while FromDate, ToDate, PaycheckDateFrom and PaycheckDateTo are plain
        /// auto-properties that keep the caller's Kind. Setting one set leaves the others at their
        /// defaults.
        /// </summary>
        public class PaycheckFilter
        {
            /// <summary>
            /// Check Number
            /// </summary>
            public string cCheckNum { get; set; }

            /// <summary>
            /// Amount
            /// </summary>
            public decimal nAmount { get; set; }

            /// <summary>
            /// From Date
            /// Uses member _dCheckFromDate
            /// </summary>
            public DateTime? dCheckFromDate
            {
                get { return _dCheckFromDate; }
                set
                {
                    // Non-null values are relabelled to UTC kind with the clock time unchanged.
                    if (value.HasValue)
                    {
                        _dCheckFromDate =
                            DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        // default(DateTime?) is null, so clearing the bound stores null.
                        _dCheckFromDate = default(DateTime?);
                    }
                }
            }

            /// <summary>
            /// Check To Date
            /// Uses member _dCheckToDate
            /// </summary>
            public DateTime? dCheckToDate
            {
                get { return _dCheckToDate; }
                set
                {
                    // Same rule as the from date; nothing checks that the to date is not before
                    // the from date.
                    if (value.HasValue)
                    {
                        _dCheckToDate =
                            DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    }
                    else
                    {
                        _dCheckToDate = default(DateTime?);
                    }
                }
            }

            /// <summary>
            /// From Date, Time Zone dependant
            /// </summary>
            private DateTime? _dCheckFromDate;

            /// <summary>
            /// To Date, Time Zone dependant
            /// </summary>
            private DateTime? _dCheckToDate;

            // Members the data access and the app read and set.
            public DateTime FromDate { get; set; }
            /// <summary>
            /// FromDate and ToDate are non-nullable, so an unset bound reads as DateTime.MinValue
            /// rather than null.
            /// </summary>
            public DateTime ToDate { get; set; }
            /// <summary>
            /// SortField/SortOrder and SortColumn/SortDirection are two separate pairs of free
            /// strings; nothing here validates them or prefers one pair.
            /// </summary>
            public string SortField { get; set; }
            public string SortOrder { get; set; }
            public string SortColumn { get; set; }
            public string SortDirection { get; set; }
            /// <summary>
            /// Nullable, unlike FromDate and ToDate, so an unset bound stays null.
            /// </summary>
            public DateTime? PaycheckDateFrom { get; set; }
            public DateTime? PaycheckDateTo { get; set; }
        }

        /// <summary>
        /// Beginning, accrued, taken and ending are stored independently; nothing here derives the
        /// ending figure.
        /// </summary>
        public class AvailableBalance
        {
            public string cDescription { get; set; }
            public decimal nBeginning { get; set; }
            public decimal nAccrued { get; set; }
            public decimal nTaken { get; set; }
            public decimal nEnding { get; set; }
        }

        /// <summary>
        /// An Id plus ten generic string columns; every value is text, so numbers must be formatted
        /// before they are stored, and the meaning of each column is set by whoever fills the row.
        /// </summary>
        public class PTORow
        {
            public string Id { get; set; }
            public string column1 { get; set; }
            public string column2 { get; set; }
            public string column3 { get; set; }
            public string column4 { get; set; }
            public string column5 { get; set; }
            public string column6 { get; set; }
            public string column7 { get; set; }
            public string column8 { get; set; }
            public string column9 { get; set; }
            public string column10 { get; set; }
        }

        /// <summary>
        /// The account number is kept as a string, so leading zeros survive.
        /// </summary>
        public class NetPayAccount
        {
            public string cTransferType { get; set; }
            public string cAccountNumber { get; set; }
            public decimal nPayAmount { get; set; }
        }

        /// <summary>
        /// nHours and nRate are nullable so lines without hours or a rate can leave them empty,
        /// while nAmount reads 0 when unset.
        /// </summary>
        public class Earnings
        {
            public string cDescription { get; set; }
            public decimal? nHours { get; set; }
            public decimal? nRate { get; set; }
            public decimal nAmount { get; set; }
            public decimal nYTDAmount { get; set; }
        }

        public class NonEarningsPay
        {
            public string cDescription { get; set; }
            public decimal nAmount { get; set; }
            public decimal nYTDAmount { get; set; }
        }

        /// <summary>
        /// nLimit and nLimitAmount are independent decimals; nothing computes one from the other or
        /// checks nAmount against either.
        /// </summary>
        public class Deduction
        {
            public string cDescription { get; set; }
            public decimal nAmount { get; set; }
            public decimal nYTDAmount { get; set; }
            public decimal nLimit { get; set; }
            public decimal nLimitAmount { get; set; }
            public string cPayee { get; set; }
            public bool lIsPreTax { get; set; }
            public int nDeductionCode { get; set; }
        }

        /// <summary>
        /// Both nAmount and nPercentage are present next to a distribution-type int; nothing here
        /// enforces that only one of them is used, and iOrder has no uniqueness check.
        /// </summary>
        public class DirectDeposit
        {
            public int iDirectDepositSeq { get; set; }
            /// <summary>
            /// Routing and account numbers are strings, so leading zeros survive.
            /// </summary>
            public string cRoutingNumber { get; set; }
            public string cAccountNumber { get; set; }
            public int iAccountType { get; set; }
            public int iDirectDepositDistributuionType { get; set; }
            public decimal nAmount { get; set; }
            public decimal nPercentage { get; set; }
            public int iOrder { get; set; }
        }

        /// <summary>
        /// nAmount is nullable while nYTDAmount is not, so a missing current amount stays null but
        /// year-to-date reads 0 when unset.
        /// </summary>
        public class Memo
        {
            public string cDescription { get; set; }
            public decimal? nAmount { get; set; }
            public decimal nYTDAmount { get; set; }
        }

        /// <summary>
        /// Same nullability split as Memo: a missing current tax amount stays null, year-to-date
        /// defaults to 0.
        /// </summary>
        public class Taxes
        {
            public string cDescription { get; set; }
            public decimal? nAmount { get; set; }
            public decimal nYTDAmount { get; set; }
        }

        /// <summary>
        /// Filing statuses and locations are free strings and allowance counts are ints; nothing
        /// here validates any of them.
        /// </summary>
        public class TaxWithholding
        {
            public string cHomeLocation { get; set; }
            public string cWorkLocation { get; set; }
            public string cFederalFilingStatus { get; set; }
            public string cHomeStateFilingStatus { get; set; }
            public string cWorkStateFilingStatus { get; set; }
            public int nFederalAllowances { get; set; }
            public int nHomeAllowancesPrimary { get; set; }
            public int nWorkAllowancesPrimary { get; set; }
            public int nHomeAllowancesSecondary { get; set; }
            public int nWorkAllowancesSecondary { get; set; }
            /// <summary>
            /// These three adjustment members hold decimal amounts, not strings, whatever their
            /// prefix suggests.
            /// </summary>
            public decimal cFederalTaxAdjustment { get; set; }
            public decimal cHomeStateTaxAdjustment { get; set; }
            public decimal cWorkStateTaxAdjustment { get; set; }
        }
    }
}
