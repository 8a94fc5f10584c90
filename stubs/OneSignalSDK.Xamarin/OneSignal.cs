// Stand-in for OneSignalSDK.Xamarin.OneSignal of the OneSignalSDK.Xamarin package (not served here).
using OneSignalSDK.Xamarin.Core.OneSignalSDKInternal;

namespace OneSignalSDK.Xamarin
{
    public static class OneSignal
    {
        private static readonly OneSignalImplementation _default = new OneSignalImplementation();

        /// <summary>
        /// The shared OneSignal instance.
        /// </summary>
        public static OneSignalImplementation Default
        {
            get { return _default; }
        }
    }
}
