using System.Globalization;
using PortableResources.Resources;

namespace CommonUI.Controls
{
    /// <summary>
    /// Settings of the signed-in user that the library's XAML reads through x:Static.
    /// </summary>
    public static class ApplicationContext
    {
        /// <summary>
        /// Currency format of the app's language (AppResources.Culture), or of the device when
        /// none is set.
        /// </summary>
        public static NumberFormatInfo CurrencyInfo
        {
            get { return (AppResources.Culture ?? CultureInfo.CurrentCulture).NumberFormat; }
        }
    }
}
