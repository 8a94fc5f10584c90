namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of NotificationTokenModel: each type inherits its base model and adds no members.
    /// </summary>
    namespace NotificationTokenModel
    {
        public class NotificationTokenPost : Base.NotificationTokenModel.NotificationTokenPost
        {
        }
    }
}
