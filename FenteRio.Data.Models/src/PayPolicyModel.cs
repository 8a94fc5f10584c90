namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PayPolicyModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PayPolicyModel
    {
        public class PayPolicy : Base.PayPolicyModel.PayPolicy
        {
        }

        public class PayPolicyV2 : Base.PayPolicyModel.PayPolicyV2
        {
        }
    }
}
