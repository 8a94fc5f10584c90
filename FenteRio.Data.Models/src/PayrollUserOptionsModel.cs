namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PayrollUserOptionsModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PayrollUserOptionsModel
    {
        public class PayrollUserOptions : Base.PayrollUserOptionsModel.PayrollUserOptions
        {
        }

        public class PayrollAccountOptions : Base.PayrollUserOptionsModel.PayrollAccountOptions
        {
        }
    }
}
