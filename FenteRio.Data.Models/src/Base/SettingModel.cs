/*
 * Holds one set of settings as flat values: integer codes, flags and a few strings. No member is
 * derived from another and no setter checks ranges. Two flags start true through initialized
 * backing fields; every other bool starts false.
 */
using System;

namespace FenteRio.Data.Models.Base
{
    namespace SettingModel
    {
        public class Setting
        {
            public int nHomePageEnum { get; set; }

            public int nPayPeriodEnum { get; set; }

            public string cPayCycleDescription { get; set; }

            public int nEmployeeDisplayEnum { get; set; }

            public int nGroupDisplayEnum { get; set; }

            public bool lUseGPS { get; set; }

            public int nGroupNumberToGroupBy { get; set; }

            public string cLanguage { get; set; }

            public bool lEnableNotification { get; set; }

            public int nExportScheduleReminder { get; set; }

            public int nAutoLogOutTime { get; set; }

            public int nLoginMethod { get; set; }

            public bool lUseTouchID { get; set; }

            public string cDashBoardFunctionKeyList { get; set; }

            public bool lEnableOCR { get; set; }

            /// <summary>
            /// Held as a string, not a DateTime, so no parsing or UTC relabeling happens here,
            /// unlike the expiry on SSOInfo.
            /// </summary>
            public string tVerifyTokenExpireDate { get; set; }

            public bool lTimeOutLogout { get; set; }

            public bool lDashBoardTap1 { get; set; }

            public bool lDashBoardTap2 { get; set; }

            public bool lDashBoardTap3 { get; set; }

            /// <summary>
            /// A new Setting reports true here, and any loader that never assigns the member leaves
            /// it true.
            /// </summary>
            private bool _lEnableDefaultTeam = true;
            public bool lEnableDefaultTeam
            {
                get => _lEnableDefaultTeam;
                set { _lEnableDefaultTeam = value; }
            }
            private bool _lEnableAutoBeaconPunchAlert = true;
            public bool lEnableAutoBeaconPunchAlert
            {
                get => _lEnableAutoBeaconPunchAlert;
                set { _lEnableAutoBeaconPunchAlert = value; }
            }

            public bool lEnableLogging { get; set; }
            /// <summary>
            /// Nullable, and no rule here ties it to lEnableLogging, so either can change without
            /// the other.
            /// </summary>
            public DateTime? tLogEnabledTime { get; set; }

            // Members the data access and the app read and set.
            public int nPunchFilter { get; set; }
            public int nPunchSortFilter { get; set; }
        }
    }
}
