// Stand-in for Microsoft.AppCenter.Analytics.Analytics of the Microsoft.AppCenter.Analytics package
// (not served here). Nothing is sent anywhere.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        /// <summary>
        /// Tracks a named event. The stand-in sends it nowhere.
        /// </summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}
