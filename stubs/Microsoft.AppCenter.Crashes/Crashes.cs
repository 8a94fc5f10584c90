// Stand-in for Microsoft.AppCenter.Crashes.Crashes of the Microsoft.AppCenter.Crashes package (not
// served here). Nothing is sent anywhere.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        /// <summary>
        /// Reports a handled error with its properties. The stand-in sends it nowhere.
        /// </summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
        }
    }
}
