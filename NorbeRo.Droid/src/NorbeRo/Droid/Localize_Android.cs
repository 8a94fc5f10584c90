/*
 * Maps the Android default locale to a .NET CultureInfo. Java's underscore form, such as "en_US",
 * becomes "en-US", and CreateCulture falls back when .NET rejects the tag. GetCurrentCultureInfo
 * only returns a culture and lets a non-empty App.Language override the device locale. SetLocale
 * and GetCurrent also apply the device culture to the current thread's CurrentCulture and
 * CurrentUICulture.
 */
using System.Globalization;
using System.Threading;
using CommonUI.Interface;
using FenteRio;

namespace NorbeRo.Droid
{
    public class Localize_Android : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            var netLanguage = Java.Util.Locale.Default.ToString().Replace("_", "-");

            System.Console.WriteLine("android:" + Java.Util.Locale.Default.ToString());
            System.Console.WriteLine("net:" + netLanguage);

            System.Console.WriteLine(Thread.CurrentThread.CurrentCulture);
            System.Console.WriteLine(Thread.CurrentThread.CurrentUICulture);

            // App.Language wins only when it is non-null and non-empty; the device locale is
            // logged above either way.
            if (App.Language != null && App.Language.Length>0)
            {
                netLanguage = App.Language;
            }
            
            return CreateCulture(netLanguage);
        }
        public void SetLocale()
        {
            var netLanguage = Java.Util.Locale.Default.ToString().Replace("_", "-");
            CultureInfo ci = CreateCulture(netLanguage);

            // Set the Thread to the culture, 
            //  and make them available in the Resources

            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }
        public string GetCurrent()
        {
            
            var androidLocale = Java.Util.Locale.Default;

            // netLanguage, the language code alone, is only logged; the culture is built from the
            // full locale in netLocale.
            var netLanguage = androidLocale.Language.Replace("_", "-"); // turns it into something .NET will understand
            var netLocale = androidLocale.ToString().Replace("_", "-"); // turns it into something .NET will understand



            System.Console.WriteLine("android:  " + androidLocale.ToString());
            System.Console.WriteLine("netlang:  " + netLanguage);
            System.Console.WriteLine("netlocale:" + netLocale);

            CultureInfo ci = CreateCulture(netLocale);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;

            System.Console.WriteLine("thread:  " + Thread.CurrentThread.CurrentCulture);
            System.Console.WriteLine("threadui:" + Thread.CurrentThread.CurrentUICulture);

            return ci.Name;
        }
        /// <summary>
        /// Tries the full tag, then only the part before the first '-', then the invariant culture.
        /// For example, Java renders a locale with a script as "zh_CN_#Hans", which becomes
        /// "zh-CN-#Hans", is rejected, and falls back to "zh".
        /// </summary>
        private static CultureInfo CreateCulture(string netLanguage)
        {
            try { return new CultureInfo(netLanguage); }
            catch (System.ArgumentException) { }
            try { return new CultureInfo(netLanguage.Split('-')[0]); }
            catch (System.ArgumentException) { return CultureInfo.InvariantCulture; }
        }
        public void SetCurrentCultureInfo() { }
    }
}
