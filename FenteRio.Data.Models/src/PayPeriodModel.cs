namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PayPeriodModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PayPeriodModel
    {
        public class PayPeriod : Base.PayPeriodModel.PayPeriod
        {
        }

        public class PayCycleDescription : Base.PayPeriodModel.PayCycleDescription
        {
        }

        public class FullPayPeriod : Base.PayPeriodModel.FullPayPeriod
        {
        }
    }
}
