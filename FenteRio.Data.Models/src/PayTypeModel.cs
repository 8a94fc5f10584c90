namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PayTypeModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PayTypeModel
    {
        public class PayType : Base.PayTypeModel.PayType
        {
        }
    }
}
