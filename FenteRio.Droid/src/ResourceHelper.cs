/*
 * Reads one color attribute from the application's own theme. It builds a context for the app's
 * package and applies the theme stored in its ApplicationInfo. The attribute is then resolved
 * there, not in the caller context's current theme.
 */
namespace FenteRio.Droid
{
    using Android.Content;
    using Android.Content.PM;
    using Android.Runtime;

    public static class ResourceHelper
    {
        public static int GetThemeColor(Context context, int attribute, int defaultColor)
        {
            int themeColor = 0;

            string packageName = context.PackageName;

            try
            {
                Context packageContext = context.CreatePackageContext(packageName, 0);
                ApplicationInfo applicationInfo =
                    context.PackageManager.GetApplicationInfo(packageName, 0);
                packageContext.SetTheme(applicationInfo.Theme);
                Android.Content.Res.TypedArray ta = packageContext.Theme.ObtainStyledAttributes(new int[] { attribute });
                // defaultColor covers an attribute the theme lacks; a failed package lookup
                // returns 0 instead.
                themeColor = (int)ta.GetColor(0, defaultColor);
                ta.Recycle();
            }
            catch (PackageManager.NameNotFoundException e)
            {
                Tool.PostError(e);
                e.PrintStackTrace();
            }

            return themeColor;
        }
    }
}
