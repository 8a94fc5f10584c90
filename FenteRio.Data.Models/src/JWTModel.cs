namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of JWTModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace JWTModel
    {
        public class JWTToken : Base.JWTModel.JWTToken
        {
        }
    }
}
