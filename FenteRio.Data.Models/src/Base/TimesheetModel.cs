/*
 * Defines the data shapes for timesheets. There are per-employee summary rows with hours, earnings
 * and exception counts, and two shapes of per-line detail rows, the second adding more exception
 * flags and adjustment and reversal data. It also defines approval entries, unconfirmed punches, a
 * text-only pay matrix line and an attestation record. The only logic is NameSort and the DateTime
 * setters that relabel values as UTC; everything else is plain get/set storage. Instances share no
 * state, and no property is derived from another, so whoever builds a record must fill each field
 * it needs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using system = FenteRio.Data;
using FenteRio.Data.Models.Base.GroupModel;

namespace FenteRio.Data.Models.Base
{
    namespace TimesheetModel
    {

        /// <summary>
        /// One row per employee and timesheet, with totals for work, overtime and scheduled hours,
        /// earnings, approval state, exception counts, and grouping and pay-cycle text. Hours and
        /// earnings are double here, while TimesheetDetail keeps hours as decimal, so moving a
        /// value between the two needs an explicit conversion.
        /// </summary>
        public class TimesheetSummary
        {
            public int iTimesheetSeq { get; set; }
            public int iEmployeeSeq { get; set; }

            public string cEmployeeID { get; set; }
            public string cEmployeeFirstName { get; set; }
            public string cEmployeeLastName { get; set; }
            public double nWorkHours { get; set; }
            public double nOTHours { get; set; }
            public double nScheduleHours { get; set; }
            public double nEarnings { get; set; }

            public string cApprovalStatus { get; set; }
            /// <summary>
            /// Approval status is held as text, as an int and as a bool. These are separate
            /// auto-properties, so changing one never updates another, and whoever fills the row
            /// must set every form that its readers use.
            /// </summary>
            public int nApprovalStatus { get; set; }
            /// <summary>
            /// Each exception kind below has an int and a matching bool property, for example
            /// nMissPunchException and lMissPunchException. Like the approval fields, they are not
            /// linked to each other.
            /// </summary>
            public int nMissPunchException { get; set; }
            public int nAbsenceException { get; set; }
            public bool lApprovalStatus { get; set; }
            public bool lMissPunchException { get; set; }
            public bool lAbsenceException { get; set; }

            public int nOvertimeException { get; set; }
            /// <summary>
            /// The overtime exception is also stored as a double beside the int, with no conversion
            /// between the two in this class.
            /// </summary>
            public double nOvertimeExceptionInDouble { get; set; }

            public int nTardyException { get; set; }
            public int nEarlyOutException { get; set; }

            public bool lOvertimeException { get; set; }
            public bool lTardyException { get; set; }
            public bool lEarlyOutException { get; set; }

            public string cPayCycleDescription { get; set; }
            public string cGroupByDescription { get; set; }
            public string cGroupByCode { get; set; }

            public int nPayType { get; set; }

            public Enumerations.PayPeriod PayPeriodEnum { get; set; }

            public int nEmpApprovalLevel { get; set; }

            /// <summary>
            /// A one-character key from the first name. It returns "?" when the first name is null,
            /// empty or only white space; otherwise it returns the first character upper-cased, so
            /// "maria" gives "M". Only the first character is taken, untrimmed, so " maria" gives a
            /// single space.
            /// </summary>
            public string NameSort
            {
                get
                {
                    // This check runs before indexing, so [0] is never applied to a null or empty
                    // string.
                    if (string.IsNullOrWhiteSpace(cEmployeeFirstName) || cEmployeeFirstName.Length == 0)
                    {
                        return "?";
                    }
                    else
                    {
                        // ToUpper with no arguments follows the current culture's casing rules, so
                        // a few letters can map differently under different cultures.
                        return cEmployeeFirstName[0].ToString().ToUpper();
                    }
                }
            }

            public int nUnConfirmPunchException { get; set; }
            public bool lUnConfirmPunchException { get; set; }

            /// <summary>
            /// These hold hours for overtime levels 1 to 5. nOTHours above is a separate property
            /// and is not computed from them.
            /// </summary>
            public double nOT1Hours { get; set; }
            public double nOT2Hours { get; set; }
            public double nOT3Hours { get; set; }
            public double nOT4Hours { get; set; }
            public double nOT5Hours { get; set; }
        }

        /// <summary>
        /// One punch or pay-code line of a timesheet, covering pay-period bounds, work and punch
        /// dates, in and out times, hours by overtime level, pay amounts, notes, exception flags
        /// and GPS text. Every DateTime property with a private backing field passes through
        /// SpecifyKind(..., Utc) on set. This relabels the value as UTC without shifting its clock
        /// time: assigning 08:00 Local stores 08:00 Utc.
        /// </summary>
        public class TimesheetDetail
        {
            /// <summary>
            /// Only the property setters write these fields, so every stored value carries
            /// DateTimeKind.Utc.
            /// </summary>
            private System.DateTime _dPayPeriodStart;
            private System.DateTime _dPayPeriodEnd;
            private System.DateTime _dPunchDate;
            private System.DateTime _dWorkDate;
            private System.DateTime? _dIn;
            private System.DateTime? _dOut;

            public int iTimesheetSeq { get; set; }
            public System.DateTime dPayPeriodStart
            {
                get { return _dPayPeriodStart; }
                // SpecifyKind keeps the ticks and changes only the Kind, so a value that arrives
                // as Unspecified is read back marked Utc with the same wall-clock time.
                set { _dPayPeriodStart = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }

            public System.DateTime dPayPeriodEnd
            {
                get { return _dPayPeriodEnd; }
                set { _dPayPeriodEnd = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }
            /// <summary>
            /// iTimeSeq and TimeSeq near the end of the class are separate auto-properties; nothing
            /// here copies one into the other.
            /// </summary>
            public int iTimeSeq { get; set; }
            public int iEmployeeSeq { get; set; }
            public string cEmployeeID { get; set; }
            public string cEmployeeFirstName { get; set; }
            public string cEmployeeLastName { get; set; }
            public System.DateTime dPunchDate
            {
                get { return _dPunchDate; }
                set { _dPunchDate = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }

            public System.DateTime dWorkDate
            {
                get { return _dWorkDate; }
                set { _dWorkDate = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }

            public int nPayCode { get; set; }
            public int nCodeType { get; set; }
            public string cExpCode { get; set; }
            /// <summary>
            /// A null value passes through unchanged. Only a present value is relabeled, because
            /// SpecifyKind takes a non-null DateTime.
            /// </summary>
            public System.DateTime? dIn {
                get { return _dIn; }
                set
                {
                    if (value.HasValue)
                    { _dIn = System.DateTime.SpecifyKind(value.Value, System.DateTimeKind.Utc); }
                    else
                    { _dIn = value; }
                }
            }

            /// <summary>
            /// This follows the same rule as dIn: null stays null, so a missing out time stays null
            /// instead of becoming a default date.
            /// </summary>
            public System.DateTime? dOut
            {
                get { return _dOut; }
                set
                {
                    if (value.HasValue)
                    { _dOut = System.DateTime.SpecifyKind(value.Value, System.DateTimeKind.Utc); }
                    else
                    { _dOut = value; }
                }
            }
            public decimal nScheduleHours { get; set; }
            public decimal nWorkHours { get; set; }
            public decimal nOT1Hours { get; set; }
            public decimal nOT2Hours { get; set; }
            public decimal nOT3Hours { get; set; }
            public decimal nOT4Hours { get; set; }
            public decimal nOT5Hours { get; set; }
            public decimal nPayAmount { get; set; }
            public decimal OTTotalHoursOnePunch { get; set; }

            public decimal nPayRate { get; set; }
            public bool lCalcOverride { get; set; }

            public int iNoteSeq { get; set; }
            public string cNotes { get; set; }

            public string cReasonCode { get; set; }
            public int nApprovalStatus { get; set; }
            public bool lApprovalStatus { get; set; }
            /// <summary>
            /// SQLite.Ignore keeps the SQLite-net mapper from treating this collection as a column.
            /// It is never stored in or loaded from the table, so it stays null after a query
            /// unless it is filled afterwards.
            /// </summary>
            [SQLite.Ignore]
            public ObservableCollection<GroupValue> GroupValueList { get; set; }
            [SQLite.Ignore]
            public ObservableCollection<int> AccessibleGroupList { get; set; }
            public int nQuantityGood { get; set; }
            public int nQuantityBad { get; set; }
            public string cInGPS { get; set; }
            public string cOutGPS { get; set; }

            public string cMoreInfo { get; set; }

            public bool lPendingCalc { get; set; }

            public bool lOvertimeException { get; set; }
            public bool lDailyTotalHrs { get; set; }

            public bool lTardyException { get; set; }
            public bool lEarlyOutException { get; set; }

            public string cInOutExp { get; set; }

            public int nMealPremium { get; set; }
            public int nMealPremiumWaive { get; set; }
            public int nBreakPremium { get; set; }
            public int nBreakPremiumWaive { get; set; }

            public int nDailyTSApprovalStatus { get; set; }

            /// <summary>
            /// nCalculate is a nullable decimal here but an int in TimesheetDetailV2, and
            /// lCalculate is a separate bool. Code that copies between the two classes must convert
            /// the value and handle null.
            /// </summary>
            public decimal? nCalculate { get; set; }

            /// <summary>
            /// Quantities appear both as ints (nQuantityGood, nQuantityBad) and as doubles in these
            /// DL fields; neither pair is derived from the other.
            /// </summary>
            public double nQuantityGoodDL { get; set; }
            public double nQuantityBadDL { get; set; }
            public string cUnauthorizedOT { get; set; }

            public string cInExpression { get; set; }

            public decimal nTotalHours { get; set; }

            public decimal nRegPay { get; set; }
            public decimal nOT1Pay { get; set; }
            public decimal nOT2Pay { get; set; }
            public decimal nOT3Pay { get; set; }
            public decimal nOT4Pay { get; set; }
            public decimal nOT5Pay { get; set; }
            public decimal nDailyHours { get; set; }
            public decimal nRawCompOT1Hours { get; set; }
            public decimal nRawCompOT2Hours { get; set; }
            public decimal nRawCompOT3Hours { get; set; }
            public decimal nRawCompOT4Hours { get; set; }
            public decimal nRawCompOT5Hours { get; set; }
            public decimal nCompOTTotalHours { get; set; }
            public decimal nWeeklyHours { get; set; }
            public decimal nTotalPay { get; set; }
            public decimal nDailyTotalHours { get; set; }
            public int TimeRecordStatus { get; set; }

            public bool lUnconfirmedInPunch { get; set; }
            public bool lUnconfirmedOutPunch { get; set; }
            public bool lUnconfirmedInException { get; set; }
            public bool lUnconfirmedOutException { get; set; }
            public bool lCalculate { get; set; }
            public bool lPCType { get; set; }
            public int nDailyTotalHrsCol { get; set; }
            /// <summary>
            /// The daily total is held as a decimal in nDailyTotalHours and as text here. Both are
            /// plain storage, with no formatting or parsing between them.
            /// </summary>
            public string DailyTotalHours { get; set; }
            public int nAttestedTSCancelCount { get; set; }

            // Members the data access and the app read and set.
            public int TimeSeq { get; set; }
            public string PunchGroup { get; set; }
        }

        /// <summary>
        /// One approval action on a timesheet: who acted, for which employee, the status as an int
        /// and as text, when, and a comment. Only dApprovalDate is relabeled with DateTimeKind.Utc
        /// on set, and its clock time is kept unchanged.
        /// </summary>
        public class TimesheetApproval
        {
            private System.DateTime _dApprovalDate;
            public int iApprovalUserSeq { get; set; }
            public string cApprovalUser { get; set; }
            public int iEmployeeSeq { get; set; }
            public int nApprovalStatus { get; set; }
            public string cApprovalStatus { get; set; }
            public System.DateTime dApprovalDate { 
                get { return _dApprovalDate; }
                set { _dApprovalDate = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }
            public string cComment { get; set; }
        }

        /// <summary>
        /// Holds group data in two shapes. The ObservableCollections use the GroupValue brought in
        /// by the Base GroupModel using directive, while GroupValues holds the type from
        /// FenteRio.Data.Models.GroupModel, so items cannot move between them without conversion.
        /// Unlike TimesheetDetail, this class carries no SQLite.Ignore attributes.
        /// </summary>
        public class TimesheetDetailGroup
        {
            public ObservableCollection<GroupValue> GroupValueList { get; set; }
            public ObservableCollection<int> AccessibleGroupList { get; set; }

            // Members the data access and the app read and set (DataContext.EmployeesAndTimesheets reads the values as GroupModel.GroupValue).
            public List<FenteRio.Data.Models.GroupModel.GroupValue> GroupValues { get; set; }
        }

        /// <summary>
        /// A wider form of a detail line. It adds pay-code and full-name text, a second pair of in
        /// and out times (dOGIn, dOGOut), and flags for early in, late out, missing punch, meal and
        /// break, and pay exceptions. It also adds comp and redirected overtime per level,
        /// adjustment and reversal data, and read-only flags. The private-field DateTime properties
        /// are relabeled UTC on set, while the nullable dates declared as plain auto-properties
        /// further down keep whatever Kind they are given.
        /// </summary>
        public class TimesheetDetailV2
        {
            private System.DateTime _dPayPeriodStart;
            private System.DateTime _dPayPeriodEnd;
            private System.DateTime _dPunchDate;
            private System.DateTime _dWorkDate;
            private System.DateTime? _dIn;
            private System.DateTime? _dOut;
            /// <summary>
            /// These back dOGIn and dOGOut and are written only through their setters, so they
            /// follow the same UTC labeling as dIn and dOut.
            /// </summary>
            private System.DateTime? _dOGIn;
            private System.DateTime? _dOGOut;

            public int iTimesheetSeq { get; set; }
            public System.DateTime dPayPeriodStart
            {
                get { return _dPayPeriodStart; }
                set { _dPayPeriodStart = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }

            public System.DateTime dPayPeriodEnd
            {
                get { return _dPayPeriodEnd; }
                set { _dPayPeriodEnd = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }
            public int iTimeSeq { get; set; }
            public int iEmployeeSeq { get; set; }
            public string cEmployeeID { get; set; }
            public string cEmployeeFirstName { get; set; }
            public string cEmployeeLastName { get; set; }
            public string cEmployeeFullName { get; set; }
            public System.DateTime dPunchDate
            {
                get { return _dPunchDate; }
                set { _dPunchDate = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }

            public System.DateTime dWorkDate
            {
                get { return _dWorkDate; }
                set { _dWorkDate = System.DateTime.SpecifyKind(value, System.DateTimeKind.Utc); }
            }

            public int nPayCode { get; set; }
            public string cPayCodeDescription { get; set; }
            public int nCodeType { get; set; }
            /// <summary>
            /// Here nCalculate is an int, not the decimal? used in TimesheetDetail.
            /// </summary>
            public int nCalculate { get; set; }
            public string cExpCode { get; set; }
            public System.DateTime? dIn {
                get { return _dIn; }
                set
                {
                    if (value.HasValue)
                    { _dIn = System.DateTime.SpecifyKind(value.Value, System.DateTimeKind.Utc); }
                    else
                    { _dIn = value; }
                }
            }

            public System.DateTime? dOut
            {
                get { return _dOut; }
                set
                {
                    if (value.HasValue)
                    { _dOut = System.DateTime.SpecifyKind(value.Value, System.DateTimeKind.Utc); }
                    else
                    { _dOut = value; }
                }
            }

            /// <summary>
            /// This is stored separately from dIn, so setting one never changes the other. A null
            /// value passes through without relabeling.
            /// </summary>
            public System.DateTime? dOGIn { 
                get { return _dOGIn; } 
                set
                {
                    if (value.HasValue)
                    { _dOGIn = System.DateTime.SpecifyKind(value.Value, System.DateTimeKind.Utc); }
                    else
                    { _dOGIn = value; }
                }
            }

            public System.DateTime? dOGOut
            {
                get { return _dOGOut; }
                set
                {
                    if (value.HasValue)
                    { _dOGOut = System.DateTime.SpecifyKind(value.Value, System.DateTimeKind.Utc); }
                    else
                    { _dOGOut = value; }
                }
            }
            public decimal nScheduleHours { get; set; }
            public decimal nWorkHours { get; set; }
            public decimal nOT1Hours { get; set; }
            public decimal nOT2Hours { get; set; }
            public decimal nOT3Hours { get; set; }
            public decimal nOT4Hours { get; set; }
            public decimal nOT5Hours { get; set; }
            public decimal nPayAmount { get; set; }
            public decimal OTTotalHoursOnePunch { get; set; }

            public decimal nPayRate { get; set; }
            public bool lCalcOverride { get; set; }

            public int iNoteSeq { get; set; }
            public string cNotes { get; set; }

            public string cReasonCode { get; set; }
            public int nApprovalStatus { get; set; }
            public bool lApprovalStatus { get; set; }
            /// <summary>
            /// Unlike TimesheetDetail, these collections hold GroupValueV2 and carry no
            /// SQLite.Ignore attribute.
            /// </summary>
            public ObservableCollection<GroupValueV2> GroupValueList { get; set; }
            public ObservableCollection<int> AccessibleGroupList { get; set; }
            public int nQuantityGood { get; set; }
            public int nQuantityBad { get; set; }
            public string cInGPS { get; set; }
            public string cOutGPS { get; set; }

            public string cMoreInfo { get; set; }

            public bool lPendingCalc { get; set; }

            public bool lOvertimeException { get; set; }

            public bool lTardyException { get; set; }
            public bool lEarlyOutException { get; set; }
            public bool lEarlyInException { get; set; }
            public bool lLateOutException { get; set; }
            public bool lMissingPunchException { get; set; }
            public bool lMealBreakPremiumException { get; set; }
            public string cMealException { get; set; }
            public bool lUnderPayException { get; set; }
            public bool lOverPayException { get; set; }

            public string cShiftExpression { get; set; }

            public string cSiteIn { get;  set; }
            public string cSiteOut { get; set; }

            public decimal nTotalHours { get; set; }

            public decimal nCompHours { get; set; }
            public decimal nDailyHours { get; set; }
            public decimal nDailyTotalHours { get; set; }
            public decimal nWeeklyHours { get; set; }
            public decimal nWeeklyTotalHours { get; set; }

            public bool lElapsedTime { get; set; }

            public bool lInMod { get; set; }
            public bool lOutMod { get; set; }

            public bool lUnauthorizedOT { get; set; }
            public string cInExpression { get; set; } //InExpression
            public string cOutExpression { get; set; } //OutExpression

            public string cInExpressionSave { get; set; }
            public string cOutExpressionSave { get; set; }

            public string cGroupCode { get; set; }

            public string cSchedule { get; set; }

            public string cInOutExpression { get; set; }

            /// <summary>
            /// The comp, raw comp and redirect properties are three independent sets of five
            /// per-level overtime values. None is computed from another in this class, so each must
            /// be filled by whoever builds the record.
            /// </summary>
            public decimal nCompOT1Hours { get; set; }
            public decimal nCompOT2Hours { get; set; }
            public decimal nCompOT3Hours { get; set; }
            public decimal nCompOT4Hours { get; set; }
            public decimal nCompOT5Hours { get; set; }

            public decimal nRawCompOT1Hours { get; set; }
            public decimal nRawCompOT2Hours { get; set; }
            public decimal nRawCompOT3Hours { get; set; }
            public decimal nRawCompOT4Hours { get; set; }
            public decimal nRawCompOT5Hours { get; set; }

            public decimal nRedirectOT1Hours { get; set; }
            public decimal nRedirectOT2Hours { get; set; }
            public decimal nRedirectOT3Hours { get; set; }
            public decimal nRedirectOT4Hours { get; set; }
            public decimal nRedirectOT5Hours { get; set; }

            /// <summary>
            /// Despite the n prefix, these hold strings, so any numeric use needs parsing first.
            /// </summary>
            public string nAdjustIn { get; set; }
            public string nAdjustOut { get; set; }

            public string GroupingString { get; set; }
            public string SchGroupingString { get; set; }

            /// <summary>
            /// The system alias at the top of the file maps to FenteRio.Data, so this is
            /// FenteRio.Data.Enumerations.TimesheetRecordType, not a type under the System
            /// namespace.
            /// </summary>
            public system.Enumerations.TimesheetRecordType RecordType { get; set; }

            public bool lShowSchedulePayCode { get; set; }

            public bool lReadOnly { get; set; }

            public bool lPayCodeReadOnly { get; set; }

            /// <summary>
            /// dAdjustmentDate, dReverseDate, the work-period dates and tLastModified are
            /// auto-properties with no SpecifyKind call. Unlike dIn, they keep the Kind of whatever
            /// value is assigned.
            /// </summary>
            public System.DateTime? dAdjustmentDate { get; set; }
            public bool lReversed { get; set; }
            public System.DateTime? dReverseDate { get; set; }
            public int nReverseStatus { get; set; }
            public string WeekGroupString { get; set; }

            public GroupValueV2 Grouping { get; set; }

            public string cPayType { get; set; }
            public decimal nRegPay { get; set; }
            public decimal nOT1Pay { get; set; }
            public decimal nOT2Pay { get; set; }
            public decimal nOT3Pay { get; set; }
            public decimal nOT4Pay { get; set; }
            public decimal nOT5Pay { get; set; }
            public decimal nPremiumPay { get; set; }
            public decimal nTotalPay { get; set; }
            public string cGroupLevel { get; set; }
            public System.DateTime? dWorkPeriodStartDate { get; set; }
            public System.DateTime? dWorkPeriodEndDate { get; set; }
            public System.DateTime? tLastModified { get; set; }
            public bool lAudit { get; set; }
            public bool lRefTime { get; set; }
            public bool lIsTGARecord { get; set; }
            public decimal? nTZIn { get; set; }
            public decimal? nTZOut { get; set; }

            public system.Enumerations.CarryoverExpansionOverride CarryoverExpansionOverride { get; set; }
        }

        /// <summary>
        /// A punch pair awaiting confirmation. It holds the in and out times as text, flags for
        /// which side is unconfirmed or confirmed, and whether editing is allowed. Unlike the
        /// detail classes, workdate gets no UTC relabeling.
        /// </summary>
        public class UnconfirmedPunch
        {
            public int timeSeq { get; set; }
            public System.DateTime workdate { get; set; }
            public string inTime { get; set; }
            public string outTime { get; set; }
            public bool inUnconfirmPunch { get; set; }
            public bool outUnconfirmPunch { get; set; }
            public bool allowEdit { get; set; }
            public bool inConfirmed { get; set; }
            public bool outConfirmed { get; set; }
        }

        /// <summary>
        /// The punch date and time are held both as text (DateString, TimeString) and as
        /// UnconfirmedPunchDate. These are independent properties, so a change to one is not
        /// reflected in the others.
        /// </summary>
        public class UnconfirmedPunchObj
        {
            public int EmpSeq { get; set; }
            public string DateString { get; set; }
            public string TimeString { get; set; }
            public System.DateTime UnconfirmedPunchDate { get; set; }
            public int PayCode { get; set; }
             
        }

        /// <summary>
        /// A pay matrix line whose values, including rate, hours and amount, are all kept as text,
        /// so any total needs each value parsed first.
        /// </summary>
        public class TimesheetPayMatrixSummary
        {
            public string cPaycode { get; set; }
            public string cPayID { get; set; }
            public string cRate { get; set; }
            public string cHours { get; set; }
            public string cPayAmount { get; set; }
            public string cSummaryType { get; set; }
        }
        
        /// <summary>
        /// An attestation action on a timesheet with an optional disagreement note. iCancelCount is
        /// a plain int with no link in this code to nAttestedTSCancelCount on TimesheetDetail.
        /// </summary>
        public class AttestedTimesheetObj
        {
            public int iTimesheetSeq { get; set; }
            public int iAccessSeq { get; set; }
            public int iApproveType { get; set; }
            public int iCancelCount { get; set; }
            public string DisagreeNote { get; set; }
        }
    }
}
