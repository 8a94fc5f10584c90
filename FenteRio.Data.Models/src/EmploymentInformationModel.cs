using FenteRio.Data.Models.Base;

namespace FenteRio.Data.Models
{
    
    /// <summary>
    /// Container only; the nested class adds one display string to its base.
    /// </summary>
    namespace EmploymentInformationModel
    {

        //Custom Employee Employment Information model for the mobile app, uses inheritance
        public class EmployeeEmploymentInformation : Base.EmploymentInformationModel.EmployeeEmploymentInformation
        {
            /// <summary>
            /// Set by the caller; nothing here computes it.
            /// </summary>
            public string LastModifiedMessage { get; set; }
        }
    }
}
