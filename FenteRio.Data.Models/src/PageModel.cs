namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of PageModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace PageModel
    {
        public class PageInformation : Base.PageModel.PageInformation
        {
        }
    }
}
