/*
 * Applies the app's chosen language to the current thread's cultures and works out a culture name
 * from the app setting or the device locale. SetLocale tries App.Language first and falls back to
 * GetCurrentCultureInfo. That method in turn falls back to en-US when its name is not a valid
 * culture.
 */
using CommonUI.Interface;
using Java.Util;
using System;
using System.Globalization;
using System.Threading;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(FenteRio.Droid.Interface.Localize))]

namespace FenteRio.Droid.Interface
{
    public class Localize : ILocalize
    {
        public void SetLocale()
        {
            string language = FenteRio.App.Language;
            CultureInfo ci;
            try
            {
                // An invalid App.Language falls back to GetCurrentCultureInfo.
                ci = new CultureInfo(language);
            }
            catch (Exception ex)
            {
                ci = GetCurrentCultureInfo();
                Tool.PostError(ex);
            }
            // Setting both cultures makes formatting and resource lookup follow the same language;
            // only the calling thread is changed.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            string language = GetCurrent();
            try
            {
                return new CultureInfo(language);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
                return new CultureInfo("en-US");
            }
        }

        // The app calls this when the language is chosen: the thread's cultures follow it too.
        public void SetCurrentCultureInfo()
        {
            SetLocale();
        }

        public string GetCurrent()
        {
            // Java locale names use underscores, for example en_US, while .NET expects en-US; a
            // Taiwan locale such as zh_TW becomes zh-TW and then zh-hant.
            string CurrentCulture = Locale.Default.ToString().Replace("_", "-");
            if (CurrentCulture.IndexOf("zh-TW") >= 0)
            {
                CurrentCulture = "zh-hant";
            }
            // A non-empty App.Language replaces whatever the device locale gave.
            if (FenteRio.App.Language != "")
            {
                CurrentCulture = FenteRio.App.Language;
            }
            return CurrentCulture;
        }
    }
}
