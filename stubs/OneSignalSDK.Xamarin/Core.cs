// Stand-in for the OneSignalSDK.Xamarin.Core types of the OneSignalSDK.Xamarin package (not served
// here): the opened-notification result, the notification and the push subscription state.
using System.Collections.Generic;

namespace OneSignalSDK.Xamarin.Core
{
    public delegate void NotificationOpenedDelegate(NotificationOpenedResult result);

    public class NotificationOpenedResult
    {
        public Notification notification { get; set; }
    }

    public class Notification
    {
        public Dictionary<string, object> additionalData { get; set; }
    }

    public class PushSubscriptionState
    {
        public string userId { get; set; }
    }
}
