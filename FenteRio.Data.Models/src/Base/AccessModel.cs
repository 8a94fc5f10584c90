/*
 * Declares plain settings classes for access rules: per-profile timesheet, approval, GPS and
 * beacon settings, clock settings, and door access-control rules and reader configuration. None of
 * these classes holds logic. Every member is an auto-property, so each value is 0, false or null
 * until a caller sets it. MobileAccess bundles two Access instances, under User and Employee, with
 * device and badge values. Access also carries a list that sqlite-net leaves out of table mapping.
 * ClockAccess repeats several Access settings as a separate class with no shared base.
 */
using System.Collections.Generic;
using System;

namespace FenteRio.Data.Models.Base
{
    namespace AccessModel
    {

        #region Class Definitions for Access
       
        /// <summary>
        /// Holds one profile's settings. MobileAccess keeps two instances of it, so changing User
        /// does not change Employee unless both members refer to the same object.
        /// </summary>
        public class Access
        {
            #region Access Properties
            public int iMobileAccessSeq { get; set; }
            public int iAccessSeq { get; set; }
            public bool lMobileAccess { get; set; }
            public bool lUserEmployeeSwitch { get; set; }
            /// <summary>
            /// Several members with plural names, such as this one and cTimesheetFields, hold a
            /// single string each. No code here splits or checks them, so their layout is set by
            /// whoever writes and reads them.
            /// </summary>
            public string cPayPolicies { get; set; }
            public string cTimesheetFields { get; set; }
            public string cTimesheetGroupNumbers { get; set; }
            /// <summary>
            /// The flag and its text are separate members, so the text can be set while the flag is
            /// false; a reader has to check the flag itself. The same pairing recurs for the
            /// disagree, reject and missing-punch acknowledgement messages.
            /// </summary>
            public bool lTimesheetMessage { get; set; }
            public string cTimesheetMessage { get; set; }
            /// <summary>
            /// The exception colors are free strings with no format check here, and each is null
            /// until set.
            /// </summary>
            public string cAbsentExceptionColor { get; set; }
            public string cMissingPunchExceptionColor { get; set; }
            public string cOvertimeExceptionColor { get; set; }
            public string cTardyExceptionColor { get; set; }
            public string cEarlyOutExceptionColor { get; set; }
            public string cUnconfirmedPunchExceptionColor { get; set; }
            public bool lTimesheetDisagreeMessage { get; set; }
            public string cTimesheetDisagreeMessage { get; set; }
            public bool lSendTimesheetAgreeEmail { get; set; }
            public bool lSendTimesheetDisagreeEmail { get; set; }
            public string cExpenseFields { get; set; }
            public string cExpenseGroupNumbers { get; set; }
            public int iExpenseSubmitGroupNumber { get; set; }
            public string cTimeZoneDescription { get; set; }
            /// <summary>
            /// Kept as a double, while the GPS radius and interval are decimals. Nothing here
            /// combines it with lDayLightSaving; the two are set and read separately.
            /// </summary>
            public double nGMTDifference { get; set; }
            public bool lDayLightSaving { get; set; }
            /// <summary>
            /// An int rather than an enum type, so any int value can be stored; nothing here limits
            /// it to defined values.
            /// </summary>
            public int nProfileTypeEnum { get; set; }
            public int nApprovalLevel { get; set; }
            public bool lProgressiveApproval { get; set; }
            public bool lAllowApproveWithMissingPunch { get; set; }
            public bool lAllowApproveWithAbsent { get; set; }
            /// <summary>
            /// Nullable, unlike the other approval flags, so null is a third state distinct from
            /// false. GetValueOrDefault() turns null into false for readers that need a plain bool.
            /// </summary>
            public bool? lAllowApproveWithUnconfirmedPunch { get; set; }
            public bool lEnableGPSLockout { get; set; }
            public bool lEnableGPSTransfer { get; set; }
            /// <summary>
            /// Stored as decimal, so a value such as 0.5 keeps its exact digits; it is a separate
            /// member from nGPSGroupDistanceType.
            /// </summary>
            public decimal nGPSGroupRadius { get; set; }
            public int nGPSGroupDistanceType { get; set; }
            public bool lGPSLocationTracking { get; set; }
            public bool lOverrideAccessTime { get; set; }
            public bool lEnablePunchNotification { get; set; }
            public bool lEnablePasscode { get; set; }
            public bool lEnablePunchLocation { get; set; }
            /// <summary>
            /// The beacon members from here through cBeaconUUIDTransmissionPower are all strings,
            /// ids and serial numbers included. Numeric-looking values therefore keep leading
            /// zeros, and none is range-checked here.
            /// </summary>
            public string cBeaconUUID { get; set; }
            public string cBeaconMajorIDs { get; set; }
            public string cBeaconSerialNums { get; set; }
            public string cBeaconUUIDDescription { get; set; }
            public string cBeaconMajorDescription { get; set; }
            public string cBeaconPunchMajorID { get; set; }
            /// <summary>
            /// A second, independent set of beacon strings; nothing links it to the cBeacon members
            /// above.
            /// </summary>
            public string cMultiAutoPunchBeaconUUID { get; set; }
            public string cMultiAutoPunchBeaconMajorID { get; set; }
            public string cMultiAutoPunchBeaconSerialNumber { get; set; }
            public string cMultiAutoPunchBeaconDescription { get; set; }
            public string cMultiAutoPunchBeaconFunction { get; set; }
            public string cMultiAutoPunchBeaconGroup { get; set; }
            public string cMultiAutoPunchBeaconGroupValue { get; set; }
            public string cMultiAutoPunchBeaconElapsedTime { get; set; }
            public string cBeaconUUIDTransmissionPower { get; set; }
            public bool lBeaconEnabled { get; set; }
            public int nBeaconTriggerDistance { get; set; }
            /// <summary>
            /// The four schedule windows are plain ints with no range or order check. Zero and
            /// negatives are allowed by the type, and before-start 10 with after-start 5 is stored
            /// exactly as given.
            /// </summary>
            public int nBeaconSchBeforeStartMins { get; set; }
            public int nBeaconSchAfterStartMins { get; set; }
            public int nBeaconSchBeforeEndMins { get; set; }
            public int nBeaconSchAfterEndMins { get; set; }
            public bool lBeaconMealEnabled { get; set; }
            /// <summary>
            /// The meal windows follow the same pattern as the schedule windows, with
            /// nBeaconMealStartMins and nBeaconMealPeriodMins as further unchecked ints.
            /// </summary>
            public int nBeaconMealBeforeStartMins { get; set; }
            public int nBeaconMealAfterStartMins { get; set; }
            public int nBeaconMealBeforeEndMins { get; set; }
            public int nBeaconMealAfterEndMins { get; set; }
            public int nBeaconMealStartMins { get; set; }
            public int nBeaconMealPeriodMins { get; set; }
            public bool lEnableBeaconAdmin { get; set; }
            public bool lAllowTSStatusChangeBack { get; set; }
            public bool lTimesheetRejectMsg { get; set; }
            public string cTimesheetRejectMsg { get; set; }
            /// <summary>
            /// The beacon and GPS tracking switches are separate bools, so both can be on at once.
            /// </summary>
            public bool lEnabledBeaconEmpTracking { get; set; }
            public bool lEnabledGPSEmpTracking { get; set; }
            public decimal dUpdateGPSLocationInterval { get; set; }
            /// <summary>
            /// The tracking beacon values are single strings in the same style as the cBeacon
            /// members, and they are kept apart from them.
            /// </summary>
            public string cEmployeeTrackingUUIDs { get; set; }
            public string cEmployeeTrackingMajorIDs { get; set; }
            public string cEmployeeTrackingSerialNumber { get; set; }
            public string cEmployeeTrackingUUIDDescription { get; set; }
            public string cEmployeeTrackingMajorDescription { get; set; }
            public string cEmployeeUUIDTransmissionPower { get; set; }
            public bool lEnableEditApprovalComment { get; set; }
            public bool lEnablePayCodeReqStatusChangeBack { get; set; }
            /// <summary>
            /// Approval type and level are plain ints with no defined range here.
            /// </summary>
            public int nPayCodeRequestApprovalType { get; set; }
            public int nPayCodeRequestApprovalLevel { get; set; }
            public bool lAllowAddEmpMissingPunch { get; set; }
            public bool lEnableSchedulePickup { get; set; }
            public bool lIsAdmin { get; set; }

            public bool lRequireReasonOnTimesheet { get; set; }

            public bool lRequireNotesOnTimesheet { get; set; }

            public bool lHideApproveButton { get; set; }

            public bool lEnableMissingPunchAcknowledgement { get; set; }

            public string cMissingPunchAcknowledgeMessage { get; set; }

            #endregion

            // Members the data access and the app read and set.
            /// <summary>
            /// Function key ids (FunctionKey.nFunctionKeyIDEnum) this access allows.
            /// </summary>
            [SQLite.Ignore]
            public List<int> jFunctionKeysAccess { get; set; }
        }

        /// <summary>
        /// Groups the two access profiles with device and badge values. No member is required, so
        /// either Access may be null.
        /// </summary>
        public class MobileAccess
        {
            public AccessModel.Access User { get; set; }
            public AccessModel.Access Employee { get; set; }

            // Members the data access and the app read and set.
            public int pDeviceSeq { get; set; }
            public int iBadgeNumber { get; set; }
            public string DeviceGuid { get; set; }
            /// <summary>
            /// Typed as IEnumerable, so the assigned value may be a lazy sequence that repeats work
            /// on each enumeration; ToList() gives a stable snapshot.
            /// </summary>
            public IEnumerable<string> Timesheets { get; set; }
        }
        #endregion

        #region Class Definitions for ClockAccess


        /// <summary>
        /// Settings for the clock side. It shares member names such as lTimesheetMessage with
        /// Access but is a separate class, so a change to one type is not seen in the other.
        /// </summary>
        public class ClockAccess
        {
            #region ClockAccess Properties
            public int iAccessSeq { get; set; }
            public bool lTimesheetMessage { get; set; }
            public string cTimesheetMessage { get; set; }
            public bool lTimesheetDisagreeMessage { get; set; }
            public string cTimesheetDisagreeMessage { get; set; }
            public bool lIncludeBreakMealPremium { get; set; }
            public bool lOnlyIncludeTSMsg { get; set; }
            public bool lIncludeTSSummary { get; set; }
            public bool lLimitDisplayEmpGroup { get; set; }
            public bool lSendTimesheetAgreeEmail { get; set; }
            public bool lSendTimesheetDisagreeEmail { get; set; }
            public bool lAllowApproveWithMissingPunch { get; set; }
            public bool lAllowApproveWithAbsent { get; set; }
            public int nApprovalLevel { get; set; }
            public string cTimesheetFields { get; set; }
            public bool lEnableAttestedTimesheetSubmissionMsg { get; set; }
            public string cAttestedTimesheetSubmissionMsg { get; set; }
            public bool lIncludeAttestedTimesheetDisagreeSubmissionMsg { get; set; }
            public string cAttestedTimesheetDisagreeSubmissionMsg { get; set; }
            public bool lThermalActivateSensor { get; set; }
            /// <summary>
            /// Decimal, so a threshold such as 37.5 keeps its exact digits.
            /// </summary>
            public decimal nThermalTemperatureThreshold { get; set; }
            public bool lThermalHighTemperatureNotification { get; set; }
            public bool lThermalPunchTimeAttendance { get; set; }
            public bool lThermalPunchAccessControl { get; set; }
            public bool lThermalNotAllowPunchAtHighTemperature { get; set; }
            /// <summary>
            /// The members ending in MessageID or ID hold ints that refer to messages or choices by
            /// number; no text is held here.
            /// </summary>
            public int nThermalAfterExceedThresholdProceedID { get; set; }
            public bool lEntryScreenActivateScreening { get; set; }
            public int nEntryScreenWarningMessageID { get; set; }
            public int nEntryScreenFailureMessageID { get; set; }
            public bool lEntryScreenSendNoteForRejection { get; set; }
            public bool lEntryScreenActivateScreeningQuestionaire { get; set; }
            public int nEntryScreenQuestionaireMessageID { get; set; }
            public int nEntryScreenEmpMustRespondID { get; set; }
            public bool lEntryScreenSendNoteIfFailQuestionaire { get; set; }
            public bool lEnableGuestAccess { get; set; }
            public int nGuestAccessSuccessMessageID { get; set; }
            public int nGuestAccessFailureMessageID { get; set; }
            public bool lGuestAccessNotifiSuccessMessage { get; set; }
            public bool lGuestAccessNotifiFailureMessage { get; set; }
            public int consentExpirationPeriod { get; set; }
            public string consentRejectContact { get; set; }
            public int nEmpPtoMultiApprovalLevel { get; set; }
            /// <summary>
            /// Unlike the nullable lAllowApproveWithUnconfirmedPunch on Access, this is a plain
            /// bool, so an unset value reads as false.
            /// </summary>
            public bool AllowUnconfirmPunchSubmitTS { get; set; }
            #endregion
        }
        #endregion

        #region Class Definitions for AccessControlDoorRule
        /// <summary>
        /// One door rule. iORDERSEQUENCE holds its position among rules, and nothing here sorts by
        /// it.
        /// </summary>
        public class AccessControlDoorRule
        {
            #region AccessControlDoorRule Properties
            public int iDOORACCESSRULESEQ { get; set; }
            public string cDOORACCESSRULEDESC { get; set; }
            public int iORDERSEQUENCE { get; set; }
            /// <summary>
            /// A plain int rather than System.DayOfWeek, so the numbering of days is not fixed by
            /// this class.
            /// </summary>
            public int iDAYOFWEEK { get; set; }
            /// <summary>
            /// Start and end are plain ints; nothing here checks their format or that start comes
            /// before end.
            /// </summary>
            public int iSTARTTIME { get; set; }
            public int iENDTIME { get; set; }
            public bool lHOLIDAY { get; set; }
            /// <summary>
            /// Not nullable, so it reads DateTime.MinValue when unset; lHOLIDAY is the separate
            /// flag that marks a holiday rule.
            /// </summary>
            public DateTime DHOLIDAY { get; set; }
            public int iGRPNUM { get; set; }
            public string cGROUPCODE { get; set; }
            #endregion
        }
        #endregion

        #region Class Definitions for AccessControlType
        public class AccessControlType
        {
            #region AccessControlType Properties
            public bool lAccessControl { get; set; }
            public int iAccessControlType { get; set; }
            public int iDoorTimeZone { get; set; }
            public string cSiteCode { get; set; }
            #endregion
        }
        #endregion

        #region Class Definitions for AccessControlOpConfig
        /// <summary>
        /// The two pattern members are free strings; their syntax is not checked here. lSiteCode is
        /// a separate switch beside cSiteCodePattern.
        /// </summary>
        public class AccessControlOpConfig
        {
            #region AccessControlOpConfig Properties
            public int iReaderID { get; set; }
            public string cCardNumberPattern { get; set; }
            public int iRelayID { get; set; }
            public int iDurationInSecond { get; set; }
            public bool lAccessDoorPunch { get; set; }
            public bool lSiteCode { get; set; }
            public string cSiteCodePattern { get; set; }
            #endregion
        }
        #endregion

    }
}
