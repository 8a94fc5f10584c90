/*
 * Makes the native Android switch behind NOVASwitch transparent with black text once the base
 * renderer has created it.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using NorbeRo.Droid.Renderers;
using Java.Lang;
using CustomXAML = CommonUI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(CustomXAML.NOVASwitch), typeof(NOVASwitchRenderer))]
namespace NorbeRo.Droid.Renderers
{
    public class NOVASwitchRenderer : SwitchRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Switch> e)
        {
            base.OnElementChanged(e);

            // Control is null until the base renderer has built the native view, and styling is
            // skipped in that case.
            if (Control != null)
            {
                Control.SetBackgroundColor(Color.Transparent);
                Control.SetTextColor(Color.Black);
            }
        }
    }
}
