/*
 * Styles the native date picker control for a NOVADatePicker: black text, a size scaled from the
 * element's font size plus a tablet increment, and a light gray rectangular outline in place of
 * the default background.
 */
using Android.Widget;
using CommonUI.Controls;
using Mobile.Android.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Mobile.Android.Renderers
{
    public class NOVADatePickerRenderer : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            float FontSize = 0;
            float PlusFontSize = 0;

            base.OnElementChanged(e);

            NOVADatePicker element = (NOVADatePicker)e.NewElement;
            if (element == null)
                return;

            // A zero font size is written back to the element as 12, so later passes see 12, and
            // the scaled size becomes 13.2.
            if (element.FontSize == 0)
            {
                element.FontSize = 12;
            }

            FontSize = (float)(element.FontSize * 1.10);

            if (element.IsTablet)
            {
                if (element.PlusFontSize > 0)
                {
                    PlusFontSize = element.PlusFontSize;
                }
                else
                {
                    PlusFontSize = 4f;
                }
            }

            if (Control != null)
            {
                Control.SetTextColor(global::Android.Graphics.Color.Black);

                var DPI = global::Android.Content.Res.Resources.System.Configuration.FontScale;
                if (FontSize > 0)
                    Control.SetTextSize(global::Android.Util.ComplexUnitType.Sp, (FontSize + PlusFontSize) / DPI);

                {
                    var control = this.Control;
                    var borderDrawable = new ShapeDrawable(new RectShape());
                    borderDrawable.Paint.Color = global::Android.Graphics.Color.LightGray;
                    borderDrawable.Paint.StrokeWidth = 2;
                    borderDrawable.Paint.SetStyle(global::Android.Graphics.Paint.Style.Stroke);
                    control.SetBackgroundDrawable(borderDrawable);
                }
            }
        }
    }
}
