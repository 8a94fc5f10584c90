/*
 * Reads one color attribute from the app's own manifest theme. It builds a package context,
 * applies the application theme, resolves the attribute through a styled-attribute array and
 * recycles that array. defaultColor is used only when the theme lacks the attribute; if the
 * package name is not found, the error is posted and printed and 0 is returned.
 */
using FenteRio.DataAccess;
using Android.Content.PM;

namespace NorbeRo.Droid
{
    public static class ResourceHelper
    {
        public static int GetThemeColor(Android.Content.Context context, int attribute, int defaultColor)
        {
            int themeColor = 0;
            string packageName = context.PackageName;
            try
            {
                Android.Content.Context packageContext = context.CreatePackageContext(packageName, 0);
                ApplicationInfo applicationInfo = context.PackageManager.GetApplicationInfo(packageName, 0);
                packageContext.SetTheme(applicationInfo.Theme);
                Android.Content.Res.TypedArray a = packageContext.Theme.ObtainStyledAttributes(new int[] { attribute });
                themeColor = (int)a.GetColor(0, defaultColor);
                a.Recycle();
            }
            catch (PackageManager.NameNotFoundException e)
            {
                FenteRio.DataAccess.Tools.PostError(e, "");
                e.PrintStackTrace();
            }
            return themeColor;
        }
    }
}
