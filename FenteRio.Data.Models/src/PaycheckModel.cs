/*
 * Gives each paycheck-related shape a type under FenteRio.Data.Models.PaycheckModel by deriving
 * from the same-named class in the Base namespace, so every field and any behaviour comes from
 * that base. Instances of these types can go anywhere the base type is expected, but a plain base
 * instance cannot be cast to them.
 */
namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PaycheckModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PaycheckModel
    {
        /// <summary>
        /// With no constructor declared, the compiler supplies a parameterless one that calls the
        /// base's parameterless constructor, so that base constructor must stay accessible.
        /// </summary>
        public class Paycheck : Base.PaycheckModel.Paycheck
        {
        }

        public class DeductionsFromHCM : Base.PaycheckModel.DeductionsFromHCM
        {
        }

        public class EarningsFromHCM : Base.PaycheckModel.EarningsFromHCM
        {
        }

        public class NetPayDistributionsFromHCM : Base.PaycheckModel.NetPayDistributionsFromHCM
        {
        }

        public class TaxesFromHCM : Base.PaycheckModel.TaxesFromHCM
        {
        }

        public class VacationsFromHCM : Base.PaycheckModel.VacationsFromHCM
        {
        }

        /// <summary>
        /// A member added here would be seen only through the derived type, not by code holding a
        /// Base.PaycheckModel.PaycheckFilter reference.
        /// </summary>
        public class PaycheckFilter : Base.PaycheckModel.PaycheckFilter
        {
        }

        public class AvailableBalance : Base.PaycheckModel.AvailableBalance
        {
        }

        public class PTORow : Base.PaycheckModel.PTORow
        {
        }

        public class NetPayAccount : Base.PaycheckModel.NetPayAccount
        {
        }

        public class Earnings : Base.PaycheckModel.Earnings
        {
        }

        public class NonEarningsPay : Base.PaycheckModel.NonEarningsPay
        {
        }

        public class Deduction : Base.PaycheckModel.Deduction
        {
        }

        public class DirectDeposit : Base.PaycheckModel.DirectDeposit
        {
        }

        public class Memo : Base.PaycheckModel.Memo
        {
        }

        public class Taxes : Base.PaycheckModel.Taxes
        {
        }

        public class TaxWithholding : Base.PaycheckModel.TaxWithholding
        {
        }

        public class PaycheckFromHCM : Base.PaycheckModel.PaycheckFromHCM
        {
        }

        public class PaycheckDetailFromHCM : Base.PaycheckModel.PaycheckDetailFromHCM
        {
        }
    }
}
