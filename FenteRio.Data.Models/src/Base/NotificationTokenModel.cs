/*
 * Pairs a device identifier with a notification token string for one post; both start null.
 */
namespace FenteRio.Data.Models.Base
{
    namespace NotificationTokenModel
    {
        public class NotificationTokenPost
        {
            public string DeviceID { get; set; }
            public string NotificationToken { get; set; }
        }
    }
}
