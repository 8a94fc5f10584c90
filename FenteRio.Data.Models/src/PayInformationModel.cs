namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PayInformationModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PayInformationModel
    {
        public class PayInformation : Base.PayInformationModel.PayInformation
        {
        }
    }
}
