using Android.Graphics;
using CommonUI.Controls;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NOVASwitch), typeof(NOVASwitchRenderer))]
namespace FenteRio.Droid.Renderers
{
    public class NOVASwitchRenderer : SwitchRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Applied only when the element is set; later property changes do not reapply
                // these colours.
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
                Control.SetTextColor(Android.Graphics.Color.Black);
            }
        }
    }
}
