namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of ShiftModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace ShiftModel
    {
        public class ShiftDetailView : Base.ShiftModel.ShiftDetailView
        {
        }
    }
}
