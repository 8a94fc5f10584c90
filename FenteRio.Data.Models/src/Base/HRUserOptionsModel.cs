/*
 * Seven on/off flags, one per HR process area. Each defaults to false, so a freshly created object
 * enables none of them.
 */
namespace FenteRio.Data.Models.Base
{
    namespace HRUserOptionsModel
    {
        public class HRUserOptions
        {
            #region Processes

            public bool MyCompany { get; set; }
            public bool PersonalInformation { get; set; }
            public bool Dependents { get; set; }
            public bool TimeOff { get; set; }
            public bool EmergencyContacts { get; set; }
            public bool BenefitsSummary { get; set; }
            public bool MyTeam { get; set; }
            #endregion
        }
    }
}
