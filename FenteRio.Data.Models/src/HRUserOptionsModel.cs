namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of HRUserOptionsModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace HRUserOptionsModel
    {
        public class HRUserOptions : Base.HRUserOptionsModel.HRUserOptions
        {
        }
    }
}
