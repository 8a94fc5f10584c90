namespace FenteRio.Data.Models.Base
{
    /// <summary>
    /// Container type for tenant provisioning shapes.
    /// </summary>
    public class ProvisionModel
    {

        public class Provisioning
        {
            public string clientName { get; set; }
            public string tmsMobileClientName { get; set; }
            public bool hrEnabled { get; set; }
            public bool talentEnabled { get; set; }
            public bool trainingEnabled { get; set; }
            public bool payrollEnabled { get; set; }
            /// <summary>
            /// Member name is part of the serialized shape, so keep it as is.
            /// </summary>
            public bool dorneniaEnabled { get; set; }
            public string farm { get; set; }
            public string apiGatewayFarm { get; set; }
        }
        /// <summary>
        /// Shares the farm and apiGatewayFarm fields with Provisioning but holds nothing else.
        /// </summary>
        public class HrTenant
        {
            public string farm { get; set; }
            public string apiGatewayFarm { get; set; }
        }
    }
}
