/*
 * Defines employee-related records. They cover employee rows with and without twenty group fields,
 * clock-side rows with template and acknowledgement values, and image, profile and HR directory
 * records. Biometric, temperature, screening, facial-enrollment and supervisor records are here
 * too. The WithoutGroups classes hold the shared members, the derived classes add cGroup1 to
 * cGroup20, and TimesheetEmployee extends Employee further. Logic is limited to a few computed
 * properties and setters: NameSort picks an initial, the date setters mark values as UTC, and
 * members derived from other values are hidden from SQLite and Json.NET.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base

{
    namespace EmployeeModel
    {
        /// <summary>
        /// This class and ClockEmployeeWithoutGroups each carry their own copy of NameSort and the
        /// UTC date setters rather than sharing a base, so a change to one must be repeated in the
        /// other.
        /// </summary>
        public class EmployeeWithoutGroups
        {
            public int iSeq { get; set; }
            public string cID { get; set; }
            public int nCardNumber { get; set; }
            public string cSSN { get; set; }
            public string cFirstName { get; set; }
            public string cLastName { get; set; }
            public string cImage { get; set; }
            /// <summary>
            /// Computed on each read from cFirstName: "maria" gives "M", and null, "" or "   "
            /// gives "?". Only whitespace-only names are caught, so " maria" with a leading space
            /// gives " ". ToUpper uses the current culture.
            /// </summary>
            public string NameSort
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(this.cFirstName) || this.cFirstName.Length == 0)
                    {
                        return "?";
                    }

                    return this.cFirstName[0].ToString().ToUpper();
                }
            }

            /// <summary>
            /// Written only through the dHireDate setter, so it holds either null or a value whose
            /// Kind is Utc.
            /// </summary>
            private DateTime? _dHireDate;
            public DateTime? dHireDate
            {
                get { return this._dHireDate; }
                set
                {
                    // SpecifyKind relabels the value without shifting it: 08:00 with Kind Local is
                    // stored as 08:00 with Kind Utc. Any real conversion to UTC must happen before
                    // assignment.
                    if (value.HasValue)
                        this._dHireDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    else
                        this._dHireDate = value;
                }
            }

            /// <summary>
            /// Same rule as the hire date: null is stored as null, and any other value keeps its
            /// clock time but gets Kind Utc.
            /// </summary>
            private DateTime? _dTerminateDate;
            public DateTime? dTerminateDate
            {
                get { return this._dTerminateDate; }
                set
                {
                    if (value.HasValue)
                        this._dTerminateDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    else
                        this._dTerminateDate = value;
                }
            }

            public int iAccessSeq { get; set; }
            public bool lAllAccess { get; set; }
            public int nPayPolicy { get; set; }
            public int nShiftNumber { get; set; }
        }
        /// <summary>
        /// Adds twenty group strings that are independent of each other; each is null until set.
        /// </summary>
        public class Employee : EmployeeWithoutGroups
        {
            public string cGroup1 { get; set; }
            public string cGroup2 { get; set; }
            public string cGroup3 { get; set; }
            public string cGroup4 { get; set; }
            public string cGroup5 { get; set; }
            public string cGroup6 { get; set; }
            public string cGroup7 { get; set; }
            public string cGroup8 { get; set; }
            public string cGroup9 { get; set; }
            public string cGroup10 { get; set; }
            public string cGroup11 { get; set; }
            public string cGroup12 { get; set; }
            public string cGroup13 { get; set; }
            public string cGroup14 { get; set; }
            public string cGroup15 { get; set; }
            public string cGroup16 { get; set; }
            public string cGroup17 { get; set; }
            public string cGroup18 { get; set; }
            public string cGroup19 { get; set; }
            public string cGroup20 { get; set; }

            // Members the data access and the app read and set.
            public int iEmployeeSeq { get; set; }
            /// <summary>
            /// EmployeeId is separate from the inherited cID, and nothing here copies one into the
            /// other, so each must be set on its own.
            /// </summary>
            public string EmployeeId { get; set; }
            /// <summary>
            /// StampDate has no setter logic, so unlike dHireDate it keeps whatever Kind it is
            /// given, and it reads DateTime.MinValue when unset.
            /// </summary>
            public DateTime StampDate { get; set; }
            /// <summary>
            /// This IsActive and lIsActive in TimesheetEmployee are separate members, and neither
            /// updates the other.
            /// </summary>
            public bool IsActive { get; set; }
            /// <summary>
            /// The stored image of the employee (EmployeeImage.EmpImage).
            /// </summary>
            public string EmployeeImage { get; set; }
            /// <summary>
            /// The employee's iSeq under the name the image lookup uses.
            /// </summary>
            [SQLite.Ignore, Newtonsoft.Json.JsonIgnore]
            public int EmpSeq { get { return iSeq; } }
        }

        /// <summary>
        /// Parallel to EmployeeWithoutGroups rather than derived from it. It has the same leading
        /// members plus day, template, acknowledgement and enrollment values. IID is virtual, so a
        /// subclass can override it.
        /// </summary>
        public class ClockEmployeeWithoutGroups
        {
            public virtual int IID { get; set; }
            public int iSeq { get; set; }
            public string cID { get; set; }

            public int nCardNumber { get; set; }
            public string cSSN { get; set; }
            public string cFirstName { get; set; }
            public string cLastName { get; set; }
            public string cImage { get; set; }

            public int nDayStart { get; set; }
            public int nDayEnd { get; set; }
            public int nDayExpansionBeforeSchedule { get; set; }
            public int nDayExpansionAfterSchedule { get; set; }

            public int nOffClockInMin { get; set; }

            /// <summary>
            /// Same rule as EmployeeWithoutGroups.NameSort: the first character is upper-cased, and
            /// a null, empty or whitespace-only name gives "?".
            /// </summary>
            public string NameSort
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(this.cFirstName) || this.cFirstName.Length == 0)
                    {
                        return "?";
                    }

                    return this.cFirstName[0].ToString().ToUpper();
                }
            }

            /// <summary>
            /// Set only through its setter, so stored values are null or Kind Utc, as in
            /// EmployeeWithoutGroups.
            /// </summary>
            private DateTime? _dHireDate;
            public DateTime? dHireDate
            {
                get { return this._dHireDate; }
                set
                {
                    if (value.HasValue)
                        this._dHireDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    else
                        this._dHireDate = value;
                }
            }

            private DateTime? _dTerminateDate;
            public DateTime? dTerminateDate
            {
                get { return this._dTerminateDate; }
                set
                {
                    if (value.HasValue)
                        this._dTerminateDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
                    else
                        this._dTerminateDate = value;
                }
            }

            public int iAccessSeq { get; set; }
            public bool lAllAccess { get; set; }
            public int nPayPolicy { get; set; }
            public int nShiftNumber { get; set; }
            /// <summary>
            /// Two template slots, 1 and 2, each with its nFinger ID, template text, size and two
            /// level values. The slots are independent, so one can be filled while the other stays
            /// at 0 and null.
            /// </summary>
            public int nFinger1ID { get; set; }
            public string cTemplate1 { get; set; }
            public int nTemplate1Size { get; set; }
            public int nTemplate1AuthLVL { get; set; }
            public int nTemplate1SCULVL { get; set; }
            public int nFinger2ID { get; set; }
            public string cTemplate2 { get; set; }
            public int nTemplate2Size { get; set; }
            public int nTemplate2AuthLVL { get; set; }
            public int nTemplate2SCULVL { get; set; }
            /// <summary>
            /// A single lTemplateUploaded flag covers both template slots.
            /// </summary>
            public string cTemplateClockType { get; set; }
            public bool lTemplateUploaded { get; set; }
            /// <summary>
            /// Three acknowledgement groups follow: plain, temperature and voice. Each has a short
            /// value with DateTime stamps, and the temperature and voice groups also have an
            /// uploaded flag. These DateTimes are non-nullable, so an unset stamp reads
            /// DateTime.MinValue rather than null.
            /// </summary>
            public DateTime tCLKDate { get; set; }
            public short iACKNOWLEDGED { get; set; }
            public DateTime tACKDatetime { get; set; }
            public int UserAccessType { get; set; }
            public bool isSnapEmpAccessLevel { get; set; }
            public string cAttestTSSeqNumbers { get; set; }
            public string cAttestTSPayperiods { get; set; }
            public DateTime tTemperatureACKDatetime { get; set; }
            public short iTEMPACKNOWLEDGED { get; set; }
            public DateTime tClkTemperatureACKDatetime { get; set; }
            public bool lTemperatureACKUploaded { get; set; }
            public DateTime tVoiceACKDatetime { get; set; }
            public short iVOICEACKNOWLEDGED { get; set; }
            public DateTime tClkVoiceACKDatetime { get; set; }
            public bool lVoiceACKUploaded { get; set; }

            /// <summary>
            /// An Int16 despite its name, so it is tested against numbers rather than true or
            /// false.
            /// </summary>
            public Int16 isFacialEnrolled { get; set; }

            public bool IsEmployeeAssignmentEnabled { get; set; }

            public short uploadBioAckType { get; set; }
        }

        /// <summary>
        /// Adds the same twenty group strings as Employee on top of ClockEmployeeWithoutGroups.
        /// </summary>
        public class ClockEmployee : ClockEmployeeWithoutGroups
        {
            public string cGroup1 { get; set; }
            public string cGroup2 { get; set; }
            public string cGroup3 { get; set; }
            public string cGroup4 { get; set; }
            public string cGroup5 { get; set; }
            public string cGroup6 { get; set; }
            public string cGroup7 { get; set; }
            public string cGroup8 { get; set; }
            public string cGroup9 { get; set; }
            public string cGroup10 { get; set; }
            public string cGroup11 { get; set; }
            public string cGroup12 { get; set; }
            public string cGroup13 { get; set; }
            public string cGroup14 { get; set; }
            public string cGroup15 { get; set; }
            public string cGroup16 { get; set; }
            public string cGroup17 { get; set; }
            public string cGroup18 { get; set; }
            public string cGroup19 { get; set; }
            public string cGroup20 { get; set; }
        }

        /// <summary>
        /// Only iEmployeeSeq and ImageData are stored or serialized; the two computed members below
        /// carry SQLite.Ignore and JsonIgnore.
        /// </summary>
        public class EmployeeImage
        {
            public int iEmployeeSeq { get; set; }
            /// <summary>
            /// For example, ImageData {1, 2, 3} gives EmpImage "AQID", and iEmployeeSeq 42 gives
            /// ImageId "42". An empty array gives an empty string, whereas null gives null.
            /// </summary>
            public byte[] ImageData { get; set; }

            // Members the data access and the app read and set.
            /// <summary>
            /// ImageData as base64 text, null without data.
            /// </summary>
            [SQLite.Ignore, Newtonsoft.Json.JsonIgnore]
            public string EmpImage { get { return ImageData != null ? Convert.ToBase64String(ImageData) : null; } }
            /// <summary>
            /// Names the image file: the employee's seq.
            /// </summary>
            [SQLite.Ignore, Newtonsoft.Json.JsonIgnore]
            public string ImageId { get { return iEmployeeSeq.ToString(); } }
        }

        /// <summary>
        /// nCardNumber here is a nullable Decimal, while the employee and clock classes use int, so
        /// values moving between them need a conversion.
        /// </summary>
        public class EmployeeProfile
        {
            public int iSeq { get; set; }
            public string cID { get; set; }
            public Decimal? nCardNumber { get; set; }
            public string cFirstName { get; set; }
            public string cLastName { get; set; }
            public string cUsername { get; set; }
            public string cEmail { get; set; }
            public string cPhone1 { get; set; }
            public string cPhone2 { get; set; }
            public string cEmergencyPhone { get; set; }
            public string cEmergencyContact { get; set; }
            public string cRelation { get; set; }
            public string cAddress1 { get; set; }
            public string cAddress2 { get; set; }
            public string cCity { get; set; }
            public string cState { get; set; }
            public string cZipCode { get; set; }
            public string cCountry { get; set; }
            public bool lAccessProfile { get; set; }
            public bool lEditProfile { get; set; }
            public bool lEditPassword { get; set; }
            public string cJobTitle { get; set; }
        }

        /// <summary>
        /// Property names are lowerCamel; Json.NET matches names case-insensitively when
        /// deserializing by default, so payload casing need not match exactly.
        /// </summary>
        public class EmployeeHRProfileFromHCM
        {
            public bool essAppEnabled { get; set; }

            public List<EmployeeDirectoryInfoFromHCM> employeeDirectoryInfoList { get; set; }
        }

        /// <summary>
        /// Here Supervisor is a nested object and Picture is a string. EmployeeHRProfile instead
        /// splits the supervisor into cSupervisorName and cSupervisorID and keeps the image as
        /// bytes.
        /// </summary>
        public class EmployeeDirectoryInfoFromHCM
        {
            public string FirstName { get; set; }
            public string MiddleName { get; set; }
            public string LastName { get; set; }
            public string Name { get; set; }
            public string Department { get; set; }
            public string Division { get; set; }
            public string EmailAddress { get; set; }
            public string EmployeeId { get; set; }
            public int EmpUID { get; set; }
            public string JobTitle { get; set; }
            public string Location { get; set; }
            public string NickName { get; set; }
            public string OtherEmail { get; set; }
            public string Address { get; set; }
            public string Picture { get; set; }
            public SupervisorFromHCM Supervisor { get; set; }
            public string WorkPhone { get; set; }
            public string Cell { get; set; }
            public string PhoneDesc1 { get; set; }
            public string PhoneDesc2 { get; set; }
            public string PhoneDesc3 { get; set; }
            public string PhoneNbr1 { get; set; }
            public string PhoneNbr2 { get; set; }
            public string PhoneNbr3 { get; set; }

        }

        /// <summary>
        /// nCardNumber is a non-nullable Int32 here, so an absent card number reads as 0.
        /// </summary>
        public class EmployeeHRProfile
        {
            public int iSeq { get; set; }
            public string cID { get; set; }
            public Int32 nCardNumber { get; set; }
            public string cFirstName { get; set; }
            public string cMiddleName { get; set; }
            public string cLastName { get; set; }
            public string cFullName { get; set; }
            public byte[] ImageData { get; set; }
            public string cJobTitle { get; set; }
            public string cLocation { get; set; }
            public string cDepartment { get; set; }
            public string cDivision { get; set; }
            public string cWorkEmail { get; set; }
            public string cOtherEmail { get; set; }
            public string cAddress { get; set; }
            public string cNickname { get; set; }
            public string cWorkPhone { get; set; }
            public string cCellPhone { get; set; }
            public string cPhoneDesc1 { get; set; }
            public string cPhoneDesc2 { get; set; }
            public string cPhoneDesc3 { get; set; }
            public string cPhoneNbr1 { get; set; }
            public string cPhoneNbr2 { get; set; }
            public string cPhoneNbr3 { get; set; }
            public string cSupervisorName { get; set; }
            public string cSupervisorID { get; set; }
        }

        /// <summary>
        /// Holds a smaller set of the EmployeeHRProfile fields, with the supervisor in a single
        /// cSupervisor string.
        /// </summary>
        public class EmployeeHRProfileForDemo
        {
            public int iSeq { get; set; }
            public string cID { get; set; }
            public string cFirstName { get; set; }
            public string cLastName { get; set; }
            public byte[] ImageData { get; set; }
            public string cJobTitle { get; set; }
            public string cLocation { get; set; }
            public string cDepartment { get; set; }
            public string cDivision { get; set; }
            public string cWorkEmail { get; set; }
            public string cWorkPhone { get; set; }
            public string cSupervisor { get; set; }
        }

        public class SupervisorFromHCM
        {
            public string Name { get; set; }
            public string EmployeeId { get; set; }
        }

        /// <summary>
        /// Extends Employee with approval and exception values. The five exception flags are
        /// independent bools, so several can be true at once.
        /// </summary>
        public class TimesheetEmployee : Employee
        {
            public int StatusEnum { get; set; }
            public int iTimesheetSeq { get; set; }
            public string cApprovalStatus { get; set; }
            public int nApprovalStatus { get; set; }
            public bool lApprovalStatus { get; set; }
            public bool lMissPunchException { get; set; }
            public bool lAbsenceException { get; set; }
            public bool lOvertimeException { get; set; }
            public bool lTardyException { get; set; }
            public bool lEarlyOutException { get; set; }
            public int nPayType { get; set; }
            public bool lIsActive { get; set; }
        }

        /// <summary>
        /// Each record holds one nFingerID with two templates, B and C, each with its own size.
        /// bUploaded and bUpdated are separate flags.
        /// </summary>
        public class EmployeeBiometics
        {
            public virtual int IID { get; set; }
            public int iSeq { get; set; }
            public string cID { get; set; }
            public int nCardNumber { get; set; }
            public int nFingerID { get; set; }
            public string cTemplateB { get; set; }
            public int nTemplateBSize { get; set; }
            public string cTemplateC { get; set; }
            public int nTemplateCSize { get; set; }
            public DateTime tLSTCHGTime { get; set; }
            public bool bUploaded { get; set; }
            public bool bUpdated { get; set; }
        }

        /// <summary>
        /// Carries only two counts; BatchSize also appears on ClockEmployeeModelAdditionalInfo,
        /// next to a BatchNumber.
        /// </summary>
        public class EmployeeCount
        {
            public int TotalCount { get; set; }
            public int BatchSize { get; set; }
        }

        public class EmployeeContactInfoFromHCM
        {
            public string ContactItem { get; set; }
            public string ContactDescription { get; set; }
            public string MaskedItem { get; set; }
            public string Item { get; set; }
            public bool IsPhoneNumber { get; set; }
        }

        /// <summary>
        /// nTemperatureThreshold is a decimal, and both times are nullable, so either time can be
        /// absent while the int results read 0.
        /// </summary>
        public class EmployeeTemperature
        {
            public virtual int IID { get; set; }

            public int iEmpSeq { get; set; }
            public string cID { get; set; }
            public int nCardNumber { get; set; }
            public decimal nTemperatureThreshold { get; set; }
            public DateTime? tMeasureDateTime { get; set; }
            public DateTime? tNotificationDateTime { get; set; }
            public int iResult { get; set; }
            public int iNoticeResult { get; set; }
            public int iQuestionnaireResult { get; set; }
            public bool lSendNotification { get; set; }
            public bool lSent { get; set; }
        }

        /// <summary>
        /// tRespondingDateTime is nullable, while iResponse and iResult read 0 when unset.
        /// </summary>
        public class EmployeeScreeningQuestion
        {
            public int iEmpSeq { get; set; }
            public string cID { get; set; }
            public int nCardNumber { get; set; }
            public int nQuestionAireID { get; set; }
            public DateTime? tRespondingDateTime { get; set; }
            public int iResponse { get; set; }
            public int iResult { get; set; }
        }

        public class InactiveEmployee
        {
            public int EmpSeq { get; set; }
            public string EmpID { get; set; }
            public int CardNumber { get; set; }
            public string SSN { get; set; }
        }

        /// <summary>
        /// ID is virtual, as IID is on the clock classes, so a subclass can override it.
        /// </summary>
        public class EmployeeUnsuccessPunch
        {
            public virtual int ID { get; set; }
            public int EmpSeq { get; set; }
            public int SiteID { get; set; }
            public int ClockID { get; set; }
            public int FuncKeyCode { get; set; }
            public DateTime PunchDate { get; set; }
            public string Message { get; set; }
            public bool Upload { get; set; }
        }

        /// <summary>
        /// Supervisor and SupervisorEmployeeRelation have the same two int members but are distinct
        /// types, so one cannot be assigned to the other without copying.
        /// </summary>
        public class Supervisor
        {
            public int SupervisorSeq { get; set; }
            public int EmployeeSeq { get; set; }
        }

        public class SupervisorEmployeeRelation
        {
            public int SupervisorSeq { get; set; }
            public int EmployeeSeq { get; set; }
        }

        /// <summary>
        /// Most members are nullable. SiteID and ClockID are decimal here while
        /// EmployeeUnsuccessPunch uses int, so values passing between them need conversion.
        /// </summary>
        public class EmployeeFacialEnrollment
        {
            public int Id { get; set; }
            public int? CardNumber { get; set; }
            public decimal? AuthorityLevel { get; set; }
            public string SecurityLevel { get; set; }
            public int? BioConsentAck { get; set; }
            public DateTime? BioConsentAckDate { get; set; }
            public int? AutoEnrollment { get; set; }
            public decimal? SiteID { get; set; }
            public decimal? ClockID { get; set; }
            public string DeviceType { get; set; }
            public bool InActive { get; set; }
            public bool IsNeedUpload { get; set; }
        }

        public class EmployeeFacialTemplate
        {
            public int? FacialEmpId { get; set; }
            public string Template { get; set; }
            public DateTime? TemplateModifiedOn { get; set; }
            public string TemplateEnrolledFrom { get; set; }
        }

        /// <summary>
        /// DevSetupSeq is nullable but ClockSeq is not, so an unset ClockSeq reads 0 and cannot be
        /// told apart from an explicit 0.
        /// </summary>
        public class ClockEmployeeModelAdditionalInfo
        {
            public int? DevSetupSeq { get; set; }
            public int ClockSeq { get; set; }
            public Enumerations.DeviceType DeviceType { get; set; }
            public int BatchNumber { get; set; }
            public int BatchSize { get; set; }
            public int KeyType { get; set; }
            public string EmpInfo { get; set; }
            public string DeviceVersion { get; set; }
        }
    }
}
