namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of SessionModel: the type inherits its base model and adds no members.
    /// </summary>
    namespace SessionModel
    {
        public class Session : Base.SessionModel.Session
        {
        }
    }
}
