/*
 * Reads the current activity's display metrics to report screen dimensions three ways: in
 * density-independent pixels, in whole inches per axis, and as a diagonal in inches. Each method
 * fetches the metrics again, so results follow whichever activity is current at call time.
 */
using System;
using CommonUI.Interface;
using Android.Util;

[assembly: Xamarin.Forms.Dependency(typeof(Mobile.Android.Interface.DeviceScreenSize))]

namespace Mobile.Android.Interface
{
    public class DeviceScreenSize : IDeviceScreenSize
    {
        public int GetScreenHeight()
        {
            var displaymetrics = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.ApplicationContext.Resources.DisplayMetrics;
            int height = displaymetrics.HeightPixels;
            float density = displaymetrics.Density;
            // Pixels divided by the density scale give dp, and the int cast truncates the result:
            // 1920 px at density 3.0 gives 640.
            int dpHeight = (int)(height / density);
            return dpHeight;
        }

        public int GetScreenWidth()
        {
            var displaymetrics = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.ApplicationContext.Resources.DisplayMetrics;
            int width = displaymetrics.WidthPixels;
            float density = displaymetrics.Density;
            int dpWidth = (int)(width / density);
            return dpWidth;
        }

        public int GetScreenHeightwithInches()
        {
            var displaymetrics = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.ApplicationContext.Resources.DisplayMetrics;
            int height = displaymetrics.HeightPixels;
            // Dividing by the vertical dots per inch gives physical inches, truncated, so 1920 px
            // at 480 dpi gives 4, and 4.9 inches also gives 4.
            float density = displaymetrics.Ydpi;
            int dpHeight = (int)(height / density);
            return dpHeight;
        }

        public int GetScreenWidthwithInches()
        {
            var displaymetrics = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.ApplicationContext.Resources.DisplayMetrics;
            int width = displaymetrics.WidthPixels;
            float density = displaymetrics.Xdpi;
            int dpWidth = (int)(width / density);
            return dpWidth;
        }

        public double GetScreenSize()
        {
            var displaymetrics = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.ApplicationContext.Resources.DisplayMetrics;

            int width = displaymetrics.WidthPixels;
            int height = displaymetrics.HeightPixels;
            float density = displaymetrics.Xdpi;
            // Despite its name, this holds the width in inches, and ydpi likewise holds the height
            // in inches.
            float xdpi = width / density;
            density = displaymetrics.Ydpi;
            float ydpi = height / density;

            // Pythagoras on the two sides gives the diagonal without truncation, so 3 by 4 inches
            // yields 5.0.
            double screenInches = Math.Sqrt(Math.Pow(xdpi, 2) + Math.Pow(ydpi, 2));

            return screenInches;
        }
    }
}
