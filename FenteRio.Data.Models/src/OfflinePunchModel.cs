namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of OfflinePunchModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace OfflinePunchModel
    {
        public class ViewOfflinePunches : Base.OfflinePunchModel.ViewOfflinePunches
        {
        }
    }
}
