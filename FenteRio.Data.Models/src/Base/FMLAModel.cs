/*
 * Request, eligibility and case shapes for FMLA leave, held as plain properties and fields with no
 * validation or logic. A request is assembled in FMLARequestFields, which nests type, date and
 * absence-type sections plus an FMLARequestDetails. Eligibility comes back in
 * FMLARequestEligibilityInfo, whose EmployeeEligibility breaks it into service months, work hours
 * and available balance. Dates and hours in the request and eligibility types are strings, so
 * parsing and format checks happen wherever they are read. Unlike the expense models, the DateTime
 * properties here keep whatever Kind they are given.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace FMLAModel
    {
        public class FMLAReasonCode
        {
            public int IID { get; set; }
            public string cReasonCode { get; set; }
            public string cIDName { get; set; }
        }
        public class FMLACases
        {
            public int IID { get; set; }
            public string cCaseID { get; set; }
            public string cDescript { get; set; }
            public DateTime? dStart { get; set; }
        }
        /// <summary>
        /// One summary row per request. iCaseID and the hour totals are nullable, so a row may have
        /// no case and no hours.
        /// </summary>
        public class FMLACasesSummary
        {
		    public int EmpIID { get; set; }
            public string cFullName { get; set; }
            public string cReason { get; set; }
            public DateTime? dStartDate { get; set; }
            public DateTime? dEndDate { get; set; }
            public string Dow { get; set; }
            public string cReqDowList { get; set; }
            public string TaskStatus { get; set; }
            public int TaskStatusState { get; set; }
            public decimal? nReqSperday { get; set; }
            public decimal? nReqTotalHours { get; set; }
            public int iReqID { get; set; }
            public int? iCaseID { get; set; }
	    }
        public class FMLACasesDetail
        {
            public int iTaskID { get; set; }
            public string cDescription { get; set; }
            public int cTaskOwner { get; set; }
            public DateTime? dDueDate { get; set; }
            public bool lComplete { get; set; }
        }

        /// <summary>
        /// Carries the employee both as the string empSeq and as the int iEmpSeq. Nothing ties the
        /// two together, so code that sets one must also set whichever one the reader uses.
        /// </summary>
        public class FMLARequestFields
        {
            public string empSeq { get; set; }
            public requestTypeInfo requestTypeInfo { get; set; }
            public requestDateInfo requestDateInfo { get; set; }
            public requestAbsenceTypeInfo requestAbsenceTypeInfo { get; set; }
            public string notes { get; set; }
            /// <summary>
            /// payCode is Int16, so values above 32767 cannot be held here, while
            /// FMLARuleSearchResult uses Int32 for nPayCode.
            /// </summary>
            public Int16 payCode { get; set; }
            public string reasonCode { get; set; }
            public int fmlaRuleId { get; set; }
            public bool getReasonCode { get; set; }

            // Members the data access and the app read and set.
            public FMLARequestDetails fmlaRequest { get; set; }
            public int iEmpSeq { get; set; }
        }

        /// <summary>
        /// An FMLA request being filled in; the dates are strings as typed.
        /// </summary>
        public class FMLARequestDetails
        {
            public string sStartDate { get; set; }
            public string sReturnDate { get; set; }
            public bool lReturnDateIsUnlikely { get; set; }
            public int iReasonID { get; set; }
            public bool lIllnessOrInjury { get; set; }
            public int iMaritalStatus { get; set; }
            public int iGender { get; set; }
            public string sBirthDate { get; set; }
        }
        public class requestTypeInfo
        {
            public byte type { get; set; }
            public string code { get; set; }
        }
        public class requestDateInfo
        {
            public byte dateType { get; set; }
            /// <summary>
            /// dateList holds dates as strings and appliedDaysOfWeek is a bare list of flags;
            /// neither their lengths nor the order of days is enforced here.
            /// </summary>
            public List<string> dateList { get; set; }
            public List<bool> appliedDaysOfWeek { get; set; }
            public bool isEstimatedRequestEndDate { get; set; }
            public string startDate { get; set; }
            public string endDate { get; set; }
        }
        public class requestAbsenceTypeInfo
        {
            public byte type { get; set; }
            public string hours { get; set; }
            public string startTime { get; set; }
            public string endTime { get; set; }
        }
        /// <summary>
        /// Its members are public fields, not properties, so code that reflects or binds only over
        /// properties will not see them. errorCode and errorDesc sit beside the eligibility data,
        /// so a failure is reported in the same object.
        /// </summary>
        public class FMLARequestEligibilityInfo
        {
            public string Period_startDate;
            public string Period_endDate;
            public string requestedHours;
            public EmployeeEligibility EmployeeEligibility;
            public bool hasTask;
            public int errorCode;
            public string errorDesc;
            public Int16 dateRangeValidationStatus;
            public bool isEstimatedRequestEndDate;
        }
        /// <summary>
        /// The overall isEligible sits next to the per-criterion flags of its three children; this
        /// class does not compute it from them.
        /// </summary>
        public class EmployeeEligibility
        {
            public ServiceMonths serviceMonths { get; set; }
            public WorkHours workHours { get; set; }
            public AvailableBalance availableBalance { get; set; }
            public bool isEligible { get; set; }
        }
        public class ServiceMonths
        {
            public Int16 months { get; set; }
            public bool isEligible { get; set; }
        }
        public class WorkHours
        {
            public string hours { get; set; }
            public bool isEligible { get; set; }
        }
        public class AvailableBalance
        {
            public string hours { get; set; }
            public bool isEligible { get; set; }
        }
        public class FMLARuleSearchResult
        {
            /// <summary>
            /// fmlaRuleId is a list here, while FMLARequestFields.fmlaRuleId is a single int, so
            /// one search result can hold any number of rule ids.
            /// </summary>
            public List<int> fmlaRuleId { get; set; }
            public Dictionary<string, string> reasonCodes { get; set; }
            public Dictionary<string, string> payCodes { get; set; }
            public bool lQualHiredMonths { get; set; }
            public Int32 nQualHiredMonths { get; set; }
            public bool lQualWorkHrs { get; set; }
            public decimal nQualWorkHrs { get; set; }
            public Int32 nPayCode { get; set; }
            public string cQualPcList { get; set; }
            public Int32 nQualWeeks { get; set; }
        }
        public class FMLARequestFormData
        {
            public string empSeq { get; set; }
            public string empIdName { get; set; }
            /// <summary>
            /// appliedDoW maps a string key to a flag and fmlaCases maps string to string; the key
            /// format is set by whatever code fills them.
            /// </summary>
            public Dictionary<string,bool> appliedDoW { get; set; }
            public Dictionary<string,string> fmlaCases { get; set; }
        }
    }
}
