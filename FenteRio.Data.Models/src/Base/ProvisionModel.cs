/*
 * Holds a client's provisioning: its names, which modules are enabled, its farm and API gateway
 * farm, and sign-on, security question and calendar flags, plus an HR tenant's farm, key, protocol
 * and client id. Both classes are plain settable properties with no logic.
 */
namespace FenteRio.Data.Models.Base
{
    namespace ProvisionModel
    {

        public class Provisioning
        {
            public string clientName { get; set; }
            public string tmsMobileClientName { get; set; }
            public bool hrEnabled { get; set; }
            public bool talentEnabled { get; set; }
            public bool trainingEnabled { get; set; }
            public bool payrollEnabled { get; set; }
            public bool dorneniaEnabled { get; set; }
            public string farm { get; set; }
            public string apiGatewayFarm { get; set; }

            // Members the data access and the app read and set.
            public bool sSoEnabled { get; set; }
            public string sSoDescription { get; set; }
            public bool securityQuestionExist { get; set; }
            public string securityQuestionDescription { get; set; }
            public bool timeOffCategoryCodeEnabled { get; set; }
            public bool requestTimeOffCalenderTimeEnabled { get; set; }
            public bool exchangeCalendarEnabled { get; set; }
            public bool newClockSmsDisable { get; set; }
        }
        /// <summary>
        /// Repeats the farm and apiGatewayFarm members of Provisioning; nothing here copies values
        /// between the two classes.
        /// </summary>
        public class HrTenant
        {
            public string farm { get; set; }
            public string apiGatewayFarm { get; set; }

            // Members the data access and the app read and set.
            public string key { get; set; }
            public string httpProtocol { get; set; }
            public string ClientId { get; set; }
        }
    }
}
