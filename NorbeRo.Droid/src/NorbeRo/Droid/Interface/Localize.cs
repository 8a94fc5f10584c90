/*
 * Sets the current thread's culture and UI culture from the app's chosen language. If that culture
 * cannot be built, it falls back to the device locale and then to en-US. GetCurrent prefers
 * App.Language whenever it is set and otherwise converts the Java default locale.
 */
using CommonUI.Interface;
using FenteRio.DataAccess;
using System;
using System.Globalization;
using System.Threading;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NorbeRo.Droid.Interface.Localize))]

namespace NorbeRo.Droid.Interface
{
    public class Localize : ILocalize
    {
		#region ILocalize Members

		public void SetLocale()
		{
			string language = FenteRio.App.Language;
			CultureInfo ci;
			try
			{
				// An invalid language code falls back to GetCurrentCultureInfo.
				ci = new CultureInfo(language);
			}
			catch (Exception ex)
			{
				ci = GetCurrentCultureInfo();
				Tools.PostError(ex, "");
			}
			Thread.CurrentThread.CurrentCulture = ci;
			Thread.CurrentThread.CurrentUICulture = ci;
		}

		public System.Globalization.CultureInfo GetCurrentCultureInfo()
		{
			var netLanguage = GetCurrent();
			try
			{
				return new CultureInfo(netLanguage);
			}
			catch (Exception ex)
			{
				Tools.PostError(ex, "");
			}
			// Reached only when the culture name returned by GetCurrent is rejected.
			return new CultureInfo("en-US");
		}
		// The app calls this when the language is chosen: the thread's cultures follow it too.
		public void SetCurrentCultureInfo()
		{
			SetLocale();
		}

		public string GetCurrent()
		{
			// Java writes locales as en_US, and replacing the underscore gives the .NET form
			// en-US.
			var ci = Java.Util.Locale.Default.ToString().Replace("_", "-");
			if (ci.IndexOf("zh-TW") >= 0) //台灣獨立出來
				ci = "zh-hant";
			if (FenteRio.App.Language != "")
				ci = FenteRio.App.Language;
			return ci;
		}
		#endregion
	}
	}
