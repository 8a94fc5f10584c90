namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PointModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PointModel
    {
        public class Point : Base.PointModel.Point
        {
        }
    }
}
