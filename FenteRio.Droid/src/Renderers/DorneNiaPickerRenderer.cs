/*
 * Styles the native time picker for DorneNiaPicker: black text, a light gray outline, and a text
 * size taken from the element's FontSize, made larger on tablets and divided by the system font
 * scale so that the user's font setting does not change it.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using CommonUI.Controls;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(DorneNiaPicker), typeof(DorneNiaPickerRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class DorneNiaPickerRenderer : TimePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            float FontSize = 0;
            float plusFontSize = 0;

            base.OnElementChanged(e);

            DorneNiaPicker timePicker = (DorneNiaPicker)e.NewElement;

            if (timePicker == null)
            {
                return;
            }

            // A zero FontSize is written back to the element as 12, so the element keeps the
            // default too.
            if (timePicker.FontSize == 0)
            {
                timePicker.FontSize = 12;
            }

            // Example: FontSize 10 gives 12; on a tablet with PlusFontSize 0, the extra 5 below
            // makes 17.
            FontSize = (float)(timePicker.FontSize * 1.2);

            if (timePicker.IsTablet)
            {
                if (timePicker.PlusFontSize > 0)
                {
                    plusFontSize = timePicker.PlusFontSize;
                }
                else
                {
                    plusFontSize = 5;
                }
            }

            if (Control != null)
            {
                Control.SetTextColor(Android.Graphics.Color.Black);
                float fontScale = Android.Content.Res.Resources.System.Configuration.FontScale;

                if (FontSize > 0)
                {
                    // Dividing by fontScale cancels Android's Sp scaling: with fontScale 1.3, 17
                    // becomes about 13.08 sp, which shows as 17.
                    Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (FontSize + plusFontSize) / fontScale);
                }

                var rectangle = new ShapeDrawable(new RectShape());
                rectangle.Paint.Color = Android.Graphics.Color.LightGray;
                rectangle.Paint.StrokeWidth = 2;
                rectangle.Paint.SetStyle(Paint.Style.Stroke);

                Control.SetBackgroundDrawable(rectangle);
            }

        }
    }
}
