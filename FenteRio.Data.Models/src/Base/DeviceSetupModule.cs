/*
 * Holds setup values for one device as a flat set of auto-properties with no logic of its own.
 * Every value is stored exactly as assigned, with no checks on ranges or formats. Each instance is
 * a standalone record: it has no links to other objects.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace DeviceSetupModule
    {
        public class DeviceSetup
        {
            public int iSiteID { get; set; }
            public int iClockID { get; set; }
            public string cDeviceID { get; set; }
            public string cDeviceDescription { get; set; }
            public string cDeviceType { get; set; }
            public string cClientID { get; set; }
            public string cUserName { get; set; }
            public string cPassword { get; set; }
            public int iAuthenticationID { get; set; }
            public string cIPAddress { get; set; }
            public string cAuthenticationExprired { get; set; }
            public string cClockPrompt { get; set; }
            public int iLanguage { get; set; }
            /// <summary>
            /// From here most numeric settings, including lValidGroups, lDaylightSave and lLockout,
            /// are Int16 rather than int or bool. Each one therefore holds a number from -32768 to
            /// 32767 and is read as a number.
            /// </summary>
            public Int16 iEmployeeKeyType { get; set; }
            public Int16 lValidGroups { get; set; }
            public Int16 lDaylightSave { get; set; }
            public Int16 lDaylighSavingPast { get; set; }
            public Int16 iDateFormat { get; set; }
            public Int16 iHourFormat { get; set; }
            public Int16 iEmpIDSize { get; set; }
            public Int16 iCardSize { get; set; }
            public Int16 iPunchElapseTimeout { get; set; }
            public Int16 iKeyPressTimeout { get; set; }
            public Int16 iMessageDisplayTimeout { get; set; }
            public Int16 lLockout { get; set; }
            public Int16 lEmployeeLockout { get; set; }
            public string cLockoutMessage { get; set; }
            public string cAdminPassword { get; set; }
            public Int16 iPushType { get; set; }
            public Int16 iPushTimeInterval { get; set; }
            public Int16 iMaxPunchCountForPush { get; set; }
            public Int16 lSyncType { get; set; }
            /// <summary>
            /// tSyncTimeInterval is a DateTime, not a TimeSpan, and is non-nullable, so an unset
            /// value reads as DateTime.MinValue.
            /// </summary>
            public DateTime tSyncTimeInterval { get; set; }
            public string cModel { get; set; }
            public string MDEVINFO { get; set; }
        }
    }
}
