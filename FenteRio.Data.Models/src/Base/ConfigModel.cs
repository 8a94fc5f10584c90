/*
 * Holds on/off switches for HR and payroll features as plain bools. A switch that is never set
 * defaults to false, so a missing value reads as disabled.
 */
namespace FenteRio.Data.Models.Base
{
    namespace ConfigModel
    {

        #region Class Definitions for HR
        public class HRConfig
        {
            public bool myCompanyEnabled { get; set; }
            public bool personalInformationEnabled { get; set; }
            public bool dependentsEnabled { get; set; }
            public bool timeOffEnabled { get; set; }
            public bool emergencyContactsEnabled { get; set; }
            public bool benefitsSummaryEnabled { get; set; }
            public bool myTeamEnabled { get; set; }

        }
        #endregion
        #region Class Definitions for Payroll Settings
        public class PayrollConfig
        {
            public bool payCheckEnabled { get; set; }
            public bool payInfoEnabled { get; set; }
        }
        #endregion
    }
}
