namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of HRFieldsModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace HRFieldsModel
    {
        public class HRFields : Base.HRFieldsModel.HRFields
        {
        }
    }
}
