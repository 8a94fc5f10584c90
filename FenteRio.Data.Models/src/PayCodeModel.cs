namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PayCodeModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PayCodeModel
    {
        public class PayCode : Base.PayCodeModel.PayCode
        {
        }
    }
}
