/*
 * Holds profile data: a person's profile, a clock device's settings, and MobileProfile, which
 * bundles a user profile, an employee profile and a clock profile with a list of configuration
 * settings and the customer and database they belong to. Profile relabels its two nullable dates
 * as UTC on set and keeps null as null, while ClockProfile stores its dates as given.
 * SQLite.Ignore keeps alias and nested members out of the stored columns, and JsonIgnore keeps the
 * cUsername alias out of JSON, so that value is stored and sent once, under cUserName.
 * Configuration.Preferences always hands back the default it is given.
 */
using System;
using System.Collections.Generic;

namespace FenteRio.Data.Models.Base
{
    namespace ProfileModel
    {
        /// <summary>
        /// One Profile type serves as both the user and the employee of a MobileProfile; every
        /// member is a plain settable property except the two dates and the cUsername alias.
        /// </summary>
        public class Profile
        {
            /// <summary>
            /// Backing fields for the nullable dates; only their setters write them, after
            /// relabeling.
            /// </summary>
            private DateTime? _dHireDate;
            private DateTime? _dTerminateDate;

            public int iSeq { get; set; }
            public string cLogin { get; set; }
            public string cLocalPassPin { get; set; }
            public string cPassword { get; set; }
            public string cName { get; set; }
            public int iAccessSeq { get; set; }
            /// <summary>
            /// Held as a plain int, so any number can be stored here; no enum type limits it.
            /// </summary>
            public int nProfileTypeEnum { get; set; }
            public string cNotificationToken { get; set; }
            /// <summary>
            /// A value gets Kind Utc with its clock time unchanged; null passes through, so a
            /// missing hire date stays null rather than becoming DateTime.MinValue.
            /// </summary>
            public DateTime? dHireDate { get { return _dHireDate; } set { if (value.HasValue) _dHireDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc); else _dHireDate = value; } }
            /// <summary>
            /// Same rule as dHireDate: relabeled as UTC when present, kept null otherwise.
            /// </summary>
            public DateTime? dTerminateDate { get { return _dTerminateDate; } set { if (value.HasValue) _dTerminateDate = DateTime.SpecifyKind(value.Value, DateTimeKind.Utc); else _dTerminateDate = value; } }
            public int iApproveType { get; set; }
            public bool lAccessProfile { get; set; }
            public bool lFMLAModuleEnabled { get; set; }
            public bool lCalendarDriven { get; set; }
            /// <summary>
            /// Nullable here, unlike the int of the same name on ClockProfile, so a profile can
            /// carry no value at all.
            /// </summary>
            public int? nEnabledGroupLinkageType { get; set; }
            public decimal nShiftNumber { get; set; }
            public int? nPayPolicy { get; set; }
            public byte[] EmpImgBtye { get; set; }
            public string EmpFullName { get; set; }
            public string EmpID { get; set; }
            public decimal EmpCardNum { get; set; }
            public string SupName { get; set; }
            public string EmpJobTitle { get; set; }
            public string cOvertimeCaptions { get; set; }
            public string cCompOTCaptions { get; set; }

            public bool lEnableMultiLevelScheduleApproval { get; set; }
            public int nPTOLevel { get; set; }
            public string cPTOApprovalDeclineLevelValue { get; set; }
            public string cPTOApproveLevelCaption { get; set; }
            public string cPTODeclineLevelCaption { get; set; }
            /// <summary>
            /// Same names and decimal types as on ClockProfile; this class copies nothing between
            /// the two.
            /// </summary>
            public decimal nMinimumElapsedTime { get; set; }
            public decimal nTransferOverrideElaspedTime { get; set; }

            public string cFirstName { get; set; }
            public string cLastName { get; set; }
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
            public bool lEditProfile { get; set; }
            public bool lEditPassword { get; set; }
            public bool lApplyShiftRoundingPunch { get; set; }
            public decimal nShiftGraceIn { get; set; }
            public decimal nShiftGraceOut { get; set; }
            public decimal nShiftRoundingIn { get; set; }
            public decimal nShiftRoundingOut { get; set; }
            /// <summary>
            /// A single string, so any list structure lives in its text.
            /// </summary>
            public string cRequestColorList { get; set; }

            // Members the data access and the app read and set.
            public string cUserName { get; set; }
            /// <summary>
            /// The alias reads and writes cUserName, so both names always hold the same value; the
            /// attributes keep it out of the SQLite table and out of JSON, so the value is stored
            /// and sent only once, as cUserName.
            /// </summary>
            [SQLite.Ignore, Newtonsoft.Json.JsonIgnore]
            public string cUsername { get { return cUserName; } set { cUserName = value; } }
            public string iEmpID { get; set; }
            public string cEmpDesc { get; set; }
            public int nApprovalLevel { get; set; }
            /// <summary>
            /// Twenty caption slots, cLabel01 to cLabel20, all plain strings with no defaults, so
            /// unset ones are null.
            /// </summary>
            public string cLabel01 { get; set; }
            public string cLabel02 { get; set; }
            public string cLabel03 { get; set; }
            public string cLabel04 { get; set; }
            public string cLabel05 { get; set; }
            public string cLabel06 { get; set; }
            public string cLabel07 { get; set; }
            public string cLabel08 { get; set; }
            public string cLabel09 { get; set; }
            public string cLabel10 { get; set; }
            public string cLabel11 { get; set; }
            public string cLabel12 { get; set; }
            public string cLabel13 { get; set; }
            public string cLabel14 { get; set; }
            public string cLabel15 { get; set; }
            public string cLabel16 { get; set; }
            public string cLabel17 { get; set; }
            public string cLabel18 { get; set; }
            public string cLabel19 { get; set; }
            public string cLabel20 { get; set; }
        }

        /// <summary>
        /// Settings of one clock device in a single flat class: identity, timing, lockout,
        /// biometric, card format, IoT, network provisioning, update and warning settings, all
        /// plain settable properties.
        /// </summary>
        public class ClockProfile
        {
            public int iSeq { get; set; }
            public int iSiteID { get; set; }
            public int iClockID { get; set; }
            public string cClockDescription { get; set; }
            public int iDeviceSetupSeq { get; set; }
            public string cDeviceID { get; set; }
            public string cDeviceDescription { get; set; }
            public string cDeviceType { get; set; }
            public string cClientID { get; set; }
            public string cUserName { get; set; }
            public string cPassword { get; set; }
            public string cAuthenticationID { get; set; }
            public string cIPAddress { get; set; }
            /// <summary>
            /// Has no setter logic, so it keeps whatever Kind it is given, unlike the dates of
            /// Profile, which are relabeled as UTC.
            /// </summary>
            public DateTime tAuthenticationExprired { get; set; }
            public string cClockPrompt { get; set; }
            public int iLanguage { get; set; }
            public short iEmployeeKeyType { get; set; }
            public bool lValidGroups { get; set; }
            public bool lDaylightSave { get; set; }
            public bool lDaylighSavingPast { get; set; }
            public short iDateFormat { get; set; }
            public short iHourFormat { get; set; }
            /// <summary>
            /// The size and timeout settings are shorts, so a value above 32767 does not fit.
            /// </summary>
            public short iEmpIDSize { get; set; }
            public bool lAtestTimesheet { get; set; }
            public short iCardSize { get; set; }
            public short iPunchElapsedTimeout { get; set; }
            public short iKeyPressTimeout { get; set; }
            public short iMessageDisplayTimeout { get; set; }
            public bool lLockout { get; set; }
            public bool lEmployeeScheduleLockout { get; set; }
            public bool lEmployeePunchLockout { get; set; }
            public bool lEmployeeMultClockLockout { get; set; }
            public string cScheduleLockoutMessage { get; set; }
            public string cAdminPassword { get; set; }
            public bool lPushType { get; set; }
            public short iPushTimeInterval { get; set; }
            public short iMaxPunchCountForPush { get; set; }
            public bool lSyncType { get; set; }
            /// <summary>
            /// The sync, schedule, last out punch and reboot intervals are longs, while
            /// iPushTimeInterval is a short.
            /// </summary>
            public long iSyncTimeInterval { get; set; }
            public string cModel { get; set; }
            public bool lScheduleDataSync { get; set; }
            public long iScheduleTimeInterval { get; set; }
            public long iLastOutPunchSyncInterval { get; set; }
            public bool lPrivateMessage { get; set; }
            public bool lBreakMealPrimiumWaive { get; set; }
            /// <summary>
            /// Like nMinMinutesForNewPunch, a plain int with no bounds here, so zero and negative
            /// values can be stored.
            /// </summary>
            public int nKeepMaxUploadedPunchCount { get; set; }
            public bool lEmployeeLockoutValidate { get; set; }
            public bool lSupportGeoFencing { get; set; }
            public bool lSupportGroupLinkage { get; set; }
            public bool lGPSLocationTracking { get; set; }
            public bool lLocationDataForPunch { get; set; }
            public bool lLocationLockout { get; set; }
            public bool lAutoGrpXOnLocation { get; set; }
            public decimal dRadius { get; set; }
            public int nGpsRadiusUnitType { get; set; }
            public int nEnabledGroupLinkageType { get; set; }
            public decimal nMinimumElapsedTime { get; set; }
            public decimal nTransferOverrideElaspedTime { get; set; }
            public bool lValidateGroup { get; set; }
            public bool lValidateGroupByAccessLevel { get; set; }
            public bool lValidateGroupByEmployee { get; set; }
            public long iRebootTimeInterval { get; set; }
            /// <summary>
            /// Logo and background images are held both as raw bytes and as a URL string; this
            /// class keeps both and prefers neither.
            /// </summary>
            public byte[] customLogoImgBtye { get; set; }
            public bool lDisableTimeSecond { get; set; }
            public int nEmployeeInputType { get; set; }
            public bool lEnableBioAck { get; set; }
            public bool lKioskOnly { get; set; }
            public int nMinMinutesForNewPunch { get; set; }
            public string customBackgroundImgURL { get; set; }
            public byte[] customBackgroundImgBtye { get; set; }

            public bool isSnapEmpSetupLevel { get; set; }
            public bool isSnapUnclaim { get; set; }
            public bool isBroadcastLastPunch { get; set; }
            public string LastPunchPortValue { get; set; }

            public bool lNotAllowSupDateInsertPunch { get; set; }

            /// <summary>
            /// Nullable, so the update time can be absent; like the other dates here it is stored
            /// with its Kind unchanged.
            /// </summary>
            public DateTime? tClockAppUpDate { get; set; }
            public bool lUpdateApp { get; set; }
            public bool lUpdateOS { get; set; }
            public string cAppUpdateURL { get; set; }
            public string cClockUpdateList { get; set; }
            public int iApproveType { get; set; }

            public bool lDisplayGroupFormat { get; set; }
            public int nDisplayGroupFormatType { get; set; }

            public bool lNoFingerIfRejectBioConsent { get; set; }
            public bool lCameraPreview { get; set; }
            public bool lInsertPunchReqVerify { get; set; }
            public bool lNoZeroSecurityVerify { get; set; }
            public bool lCreateNT7000Template { get; set; }

            /// <summary>
            /// Group link definitions held as plain strings; this class does not parse them.
            /// </summary>
            public string cMulitPrimaryGroupLinkDef { get; set; }
            public string cGroupLinkDef { get; set; }
            public string cCascadeGroupLinkDef { get; set; }

            public bool lEnableOfflineMissingPunch { get; set; }
            public bool lEnableOnlineMissingPunch { get; set; }
            public int nMaxGroupNumber { get; set; }

            public string customLogoImgURL { get; set; }

            public bool lPayMatrixSummary { get; set; }
            public bool lBellOn { get; set; }
            public int nBellID { get; set; }

            public bool lDoorOpenOn { get; set; }
            public int nDoorOpenDuration { get; set; }
            public bool lDisableLockoutOnDoorOpenFK { get; set; }

            public int nEnrollFingerNumber { get; set; }
            public bool lAttestedTimesheetBypassLimit { get; set; }
            public int nAttestedTimesheetBypassLimit { get; set; }
            /// <summary>
            /// Fingerprint mode and security level are plain ints, with no range set here.
            /// </summary>
            public int iFingerprintVerificationMode { get; set; }
            public int iFingerprintSecurityLevel { get; set; }
            /// <summary>
            /// iTimezone and cTimezone are independent members, so the number and the text can
            /// disagree unless whatever fills them keeps them in step.
            /// </summary>
            public int iTimezone { get; set; }
            public string cTimezone { get; set; }

            /// <summary>
            /// The card layout is a set of start position and length integers, stored without any
            /// range check against each other or against nTotalDataLength.
            /// </summary>
            public int nTotalDataLength { get; set; }
            public int nCardNumberStartPosition { get; set; }
            public int nCardNumberLength { get; set; }
            public int nFacilityCodeStartPosition { get; set; }
            public int nFacilityCodeLength { get; set; }
            public bool lAddFacilityCodeIntoCardNumber { get; set; }
            public string cCustomFormat { get; set; }
            public bool lTemperatureLockout { get; set; }
            public bool lEnableIoTGateWay { get; set; }
            public bool lEnableAutoPunchTransfer { get; set; }
            public bool lApplyElapseHours { get; set; }
            public bool lPunchAlignShift { get; set; }
            public decimal nAutoPunchElapseTime { get; set; }
            public bool lIoTClient { get; set; }
            public bool lIoTHost { get; set; }
            public string cIoTBeaconUUID { get; set; }
            public bool lEnableVoiceAssistant { get; set; }
            public bool lSendNotificationForCommunicateFailed { get; set; }
            /// <summary>
            /// Each list member is a single string, so several entries share one value; this class
            /// sets no separator.
            /// </summary>
            public string cIoTIPAddressList { get; set; }
            public string cIoTSerialNumberList { get; set; }
            public string cIoTHostClientList { get; set; }
            
            public string cIoTReceiverMACAddressList { get; set; }
            public string cIoTReceiverIPAddressList { get; set; }
            public string cIoTReceiverNameList { get; set; }
            public string cIoTReceiverIDList { get; set; }
            public string cClientName { get; set; }
            public decimal SiteDeviceFunctionType { get; set; }
            public decimal IotTrackingMins { get; set; }
            /// <summary>
            /// Network provisioning for Wi-Fi, Ethernet and proxy: a bool switches each on, and
            /// every address, mask, port and credential is a string, so nothing here checks that an
            /// address is well formed.
            /// </summary>
            public bool clockProvisioningWiFi { get; set; }
            public string clockProvisioningWiFiSSID { get; set; }
            public string clockProvisioningWiFiCredentials { get; set; }
            public int clockProvisioningWiFiType { get; set; }
            public string clockProvisioningWiFiStartingPIAddress { get; set; }
            public string clockProvisioningWiFiEndingIPAddress { get; set; }
            public string clockProvisioningWiFiSubnetMask { get; set; }
            public string clockProvisioningWiFiGateway { get; set; }
            public string clockProvisioningWiFiDNS { get; set; }
            public string clockProvisioningWiFiDNS1 { get; set; }
            public bool clockProvisioningEthernet { get; set; }
            public string clockProvisioningEthernetStartingIPAddress { get; set; }
            public string clockProvisioningEthernetEndingIPAddress { get; set; }
            public string clockProvisioningEthernetSubnetMask { get; set; }
            public string clockProvisioningEthernetGateway { get; set; }
            public string clockProvisioningEthernetDNS { get; set; }
            public string clockProvisioningEthernetDNS1 { get; set; }
            public bool clockProvisioningProxy { get; set; }
            public string clockProvisioningProxyHostName { get; set; }
            public string clockProvisioningProxyPort { get; set; }
            public string clockProvisioningProxyUsername { get; set; }
            public string clockProvisioningProxyPassword { get; set; }
            public bool clockProvisioningOSAutoUpdate { get; set; }
            public string clockProvisioningOSAutoUpdateURL { get; set; }
            public bool clockProvisioningAPKAutoUpdate { get; set; }
            public string clockProvisioningAPKAutoUpdateURL { get; set; }
            public bool lCPCrewMode { get; set; }
            public bool lMSVoice { get; set; }
            public bool lEnableSingleEmpDownload { get; set; }

            public bool lDisableEmpDownloadAndSyncInactive { get; set; }
            public string ConsentUS { get; set; }
            public string ConsentMX { get; set; }
            public string ConsentCA { get; set; }
            public string ConsentVersion { get; set; }
            public bool IsAssignmentBasedControlGroupLimitEnabled { get; set; }
            public bool IsClockGroupFilterEnabled { get; set; }
            public bool lDebugLog { get; set; }
            public DateTime? tDebugLogStart { get; set; }

            public bool lEnableMultiLevelScheduleApproval { get; set; }

            public string AppCenterKeyNT8000 { get; set; }
            public string AppCenterKeyFlex { get; set; }
            public string AzureFacialKey { get; set; }

            public string AppCenterKeyNT55M { get; set; }

            public string AdminPasswordExpiryDateTime { get; set; }

            public string ClockSoftWarningTitle { get; set; }
            public string ClockHardWarningTitle { get; set; }
            public string ClockSoftWarningMessage { get; set; }
            public string ClockHardWarningMessage { get; set; }
            /// <summary>
            /// Soft and hard warnings each pair a title, message, nullable due date and enable
            /// flag; nothing here ties them together, so a due date can be null while its flag is
            /// set.
            /// </summary>
            public DateTime? ClockSoftWarningDueDate { get; set; }
            public DateTime? ClockHardWarningDueDate { get; set; }
            public bool ClockSoftWarningEnable { get; set; }
            public bool ClockHardWarningEnable { get; set; }
            public string VCApp { get; set; }
            public string VCOS { get; set; }
            public string ClockSoftWarningAppVersion { get; set; }
            public string ClockSoftWarningOSVersion { get; set; }
            public int AutoUpdateTypeId { get; set; }
            public string AutoUpdateTime { get; set; }
            public string AutoClockUpdateList { get; set; }

            public int ClockSyncTime { get; set; }

            // Members the data access and the app read and set.
            public bool lCloneEnabled { get; set; }
            public int iBadgeProfileSeq2 { get; set; }
            public bool lDeviceIDIsEmployeeBased { get; set; }
            public bool lPunchInstructionEnabled { get; set; }
            public bool lPunchRulesEnabled { get; set; }
            /// <summary>
            /// Typed as Enumerations.TimeClockType, so only that enum can be assigned, though C#
            /// still lets any value of its underlying type be cast into it.
            /// </summary>
            public Enumerations.TimeClockType iTimeClockType { get; set; }
            /// <summary>
            /// Ignored by SQLite, so it is not a stored column, but it carries no JsonIgnore and is
            /// still written and read in JSON.
            /// </summary>
            [SQLite.Ignore]
            public PunchInstructions punchInstructions { get; set; }
        }

        /// <summary>
        /// Bundles a user, an employee and a clock profile with settings and provisioning; User and
        /// Employee share the Profile type, so a consumer tells them apart only by which property
        /// holds them.
        /// </summary>
        public class MobileProfile
        {
            public Profile User { get; set; }
            public Profile Employee { get; set; }
            public ClockProfile Clock { get; set; }

            // Members the data access and the app read and set.
            /// <summary>
            /// Starts empty, so a profile sent without settings reads as having none.
            /// </summary>
            public List<Configuration> Configuration { get; set; } = new List<Configuration>();
            /// <summary>
            /// Starts as an empty ProfileProvisioning, so Provisioning.cCustomer can be read
            /// without a null check unless null is assigned; its two strings themselves start null.
            /// </summary>
            public ProfileProvisioning Provisioning { get; set; } = new ProfileProvisioning();
        }

        /// <summary>
        /// A configuration setting of the signed-in profile: cType is a SettingCategory, nAttribute
        /// the setting within it.
        /// </summary>
        public class Configuration
        {
            /// <summary>
            /// cType holds the category as a string and nAttribute the setting as an int, so a
            /// lookup must match both; nothing here stops two entries from sharing a pair.
            /// </summary>
            public string cType { get; set; }
            public int nAttribute { get; set; }
            public int nConfiguration { get; set; }
            public string cValue { get; set; }
            public string cDescription { get; set; }

            /// <summary>
            /// Preferences read under a key. Nothing stores one, so a read gives the default.
            /// </summary>
            public static class Preferences
            {
                /// <summary>
                /// Ignores pKey and returns pDefault, with T inferred from the default:
                /// Get("anyKey", 30) gives 30 and Get("anyKey", false) gives false.
                /// </summary>
                public static T Get<T>(string pKey, T pDefault)
                {
                    return pDefault;
                }
            }
        }

        /// <summary>
        /// The customer and database a profile belongs to.
        /// </summary>
        public class ProfileProvisioning
        {
            public string cCustomer { get; set; }
            public string cDatabase { get; set; }
        }

        /// <summary>
        /// The punch instructions of a clock profile.
        /// </summary>
        public class PunchInstructions
        {
            public string cInstructions { get; set; }
        }

        /// <summary>
        /// One receiver's MAC address, IP address and name, all plain strings with no format
        /// checks.
        /// </summary>
        public class IoTReceiverData
        {
            public string cMACAddress { get; set; }
            public string cIPAddress { get; set; }
            public string cReceiverName { get; set; }
        }
    }
}
