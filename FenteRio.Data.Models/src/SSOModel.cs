namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of SSOModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace SSOModel
    {
        public class SAML : Base.SSOModel.SAML
        {
        }

        public class SSOInfo : Base.SSOModel.SSOInfo
        {
        }
    }
}
