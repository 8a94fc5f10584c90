namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of ReasonModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace ReasonModel
    {
        public class Reason : Base.ReasonModel.Reason
        {
        }
    }
}
