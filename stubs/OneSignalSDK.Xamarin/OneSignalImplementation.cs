// Stand-in for the instance behind OneSignal.Default of the OneSignalSDK.Xamarin package (not served
// here). No push service is reached: Initialize subscribes this device with a user id made once and
// kept for the run, and no notification arrives unless a run sends one through OpenNotification.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using OneSignalSDK.Xamarin.Core;

namespace OneSignalSDK.Xamarin.Core.OneSignalSDKInternal
{
    public class OneSignalImplementation
    {
        private static readonly string _userId = Guid.NewGuid().ToString();
        private string _appId;

        /// <summary>
        /// Raised when the user opens a notification.
        /// </summary>
        public event NotificationOpenedDelegate NotificationOpened;

        /// <summary>
        /// The push subscription of this device; null until Initialize has run.
        /// </summary>
        public PushSubscriptionState PushSubscriptionState { get; private set; }

        public void Initialize(string appId)
        {
            _appId = appId;
            PushSubscriptionState = new PushSubscriptionState { userId = _userId };
        }

        /// <summary>
        /// Asks the user to allow notifications. Nobody is asked here; the answer is yes.
        /// </summary>
        public Task<bool> PromptForPushNotificationsWithUserResponse()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Plays the user opening a notification with the given data: what a test or host calls to
        /// send one during a run.
        /// </summary>
        public void OpenNotification(Dictionary<string, object> pAdditionalData)
        {
            NotificationOpened?.Invoke(new NotificationOpenedResult
            {
                notification = new Notification { additionalData = pAdditionalData }
            });
        }
    }
}
