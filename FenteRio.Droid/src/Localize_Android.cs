/*
 * Maps the Android default locale to a .NET CultureInfo for the shared localization interface.
 * Each method takes the Java locale text and swaps underscores for hyphens, so en_US becomes
 * en-US. It passes that name, with the bare language code as a fallback, to ToCultureInfo.
 * GetCurrentCultureInfo lets a non-empty App.Language override the device locale and only returns
 * the culture. SetLocale and GetCurrent also assign it to the current thread's culture and UI
 * culture.
 */
namespace FenteRio.Droid
{
    using System;
    using System.Globalization;
    using System.Threading;
    using CommonUI.Interface;
    using Java.Util;
    using Xamarin.Forms;

    public class Localize_Android : ILocalize
    {
        /// <summary>
        /// Gets the current culture info.
        /// </summary>
        /// <returns>The current culture info.</returns>
        public CultureInfo GetCurrentCultureInfo()
        {
            Locale androidLocale = Locale.Default;
            var netLanguage = androidLocale.ToString().Replace("_", "-");
            Console.WriteLine("android:" + androidLocale.ToString());
            Console.WriteLine("net:" + netLanguage);
            Console.WriteLine(Thread.CurrentThread.CurrentCulture);
            Console.WriteLine(Thread.CurrentThread.CurrentUICulture);
            // App.Language replaces only the full name; the fallback language passed below still
            // comes from the device locale.
            if (!string.IsNullOrEmpty(App.Language))
            {
                netLanguage = App.Language;
            }
            return ToCultureInfo(netLanguage, androidLocale.Language);
        }

        /// <summary>
        /// Sets the locale.
        /// </summary>
        public void SetLocale()
        {
            // Unlike GetCurrentCultureInfo, App.Language is ignored here, so the thread culture
            // follows the device locale alone.
            var language = Locale.Default.ToString().Replace("_", "-");
            var ci = ToCultureInfo(language, Locale.Default.Language);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        /// <summary>
        /// Gets the current.
        /// </summary>
        /// <returns>The current.</returns>
        public string GetCurrent()
        {
            var androidLocale = Locale.Default;
            var netLanguage = androidLocale.Language.Replace("_", "-");
            var netLocale = (androidLocale + "").Replace("_", "-");
            Console.WriteLine("android:  " + androidLocale.ToString());
            Console.WriteLine("netlang:  " + netLanguage);
            Console.WriteLine("netlocale:" + netLocale);
            CultureInfo ci = ToCultureInfo(netLocale, androidLocale.Language);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            Console.WriteLine("thread:  " + Thread.CurrentThread.CurrentCulture);
            Console.WriteLine("threadui:" + Thread.CurrentThread.CurrentUICulture);
            // Returns the hyphenated locale name, not the culture it resolved to, which may have
            // fallen back to a language or the invariant culture.
            return netLocale;
        }

        /// <summary>
        /// Sets the current culture info.
        /// </summary>
        public void SetCurrentCultureInfo()
        {

        }

        /// <summary>
        /// Tries the full name, then the language code such as "zh", then the invariant culture, so
        /// CultureNotFoundException never reaches the caller.
        /// </summary>
        private static CultureInfo ToCultureInfo(string name, string language)
        {
            try
            {
                return new CultureInfo(name);
            }
            catch (CultureNotFoundException)
            {
                try
                {
                    return new CultureInfo(language);
                }
                catch (CultureNotFoundException)
                {
                    return CultureInfo.InvariantCulture;
                }
            }
        }
    }
}
