/*
 * Styles the native time picker behind the DorneNiaPicker control on Android with black text, a
 * light gray stroked rectangle as its background, and a text size taken from the control's
 * FontSize plus an extra amount on tablets. The sp size is divided by the system font scale so the
 * user's font scale setting does not enlarge it further.
 */
using Android.Content;
using NorbeRo.Droid.Renderers;
using CommonUI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using A = Android;

[assembly: ExportRenderer(typeof(CommonUI.Controls.DorneNiaPicker), typeof(DorneNiaPickerRenderer))]
namespace NorbeRo.Droid.Renderers
{
    public class DorneNiaPickerRenderer : TimePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.TimePicker> e)
        {
            float fontSize = 0;
            float plusFontSize = 0;

            base.OnElementChanged(e);

            if (e.NewElement == null) return;

            DorneNiaPicker DorneNiaPickerControl = (DorneNiaPicker)e.NewElement;

            // A zero FontSize is written back to the control itself as 12, so the shared element
            // changes, not only the native view.
            if (DorneNiaPickerControl.FontSize == 0) DorneNiaPickerControl.FontSize = 12;
            // Example: FontSize 12 gives 13.2, and on a tablet with no PlusFontSize the extra 5
            // makes 18.2 before scaling.
            fontSize = (float)(DorneNiaPickerControl.FontSize * 1.1);
            if (DorneNiaPickerControl.IsTablet)
            {
                // A PlusFontSize of zero or less falls back to 5, while phones keep plusFontSize
                // at 0.
                if (DorneNiaPickerControl.PlusFontSize > 0) plusFontSize = DorneNiaPickerControl.PlusFontSize;
                else plusFontSize = 5;
            }

            if (Control != null)
            {
                Control.SetTextColor(A.Graphics.Color.Black);

                float currentFontScale = A.Content.Res.Resources.System.Configuration.FontScale; // Fetch the current font scale in effect for the phone
                if (fontSize > 0)
                {
                    // Dividing by FontScale cancels the scaling that sp units apply, e.g. 18.2 /
                    // 1.3 = 14 sp, which displays as 18.2 would at scale 1.
                    Control.SetTextSize(A.Util.ComplexUnitType.Sp, (fontSize + plusFontSize) / currentFontScale);
                }

                // Adding border
                var gradientDrawable = new A.Graphics.Drawables.ShapeDrawable(new A.Graphics.Drawables.Shapes.RectShape());
                gradientDrawable.Paint.Color = A.Graphics.Color.LightGray; // Border color
                gradientDrawable.Paint.StrokeWidth = 2; // Border width
                gradientDrawable.Paint.SetStyle(A.Graphics.Paint.Style.Stroke);
                Control.SetBackgroundDrawable(gradientDrawable);
            }
        }
    }
}
