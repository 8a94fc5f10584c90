namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of ProvisionModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace ProvisionModel
    {
        public class Provisioning : Base.ProvisionModel.Provisioning
        {
        }

        public class HrTenant : Base.ProvisionModel.HrTenant
        {
        }
    }
}
