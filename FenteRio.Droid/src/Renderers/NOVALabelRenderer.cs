/*
 * Applies a NOVALabel's font size and line limit to the native Android text view, both when the
 * renderer is attached to an element and on each property change of that element. The size is the
 * element's FontSize times 1.1, plus an extra amount on tablets (PlusFontSize, or 5 when that is
 * not positive), divided by the system font scale. Both methods compute these values separately.
 * Failures in the property-change path are passed to Tool.PostError.
 */
using System;
using Android.Content.Res;
using CommonUI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using FenteRio.Droid.Renderers;

[assembly: ExportRenderer(typeof(NOVALabel), typeof(NOVALabelRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class NOVALabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            float FontSize = 0;
            float plusFontSize = 0;
            int maxLine = 0;

            base.OnElementChanged(e);

            NOVALabel label = (NOVALabel)e.NewElement;

            // NewElement is null when the renderer is being detached, so there is nothing to
            // apply.
            if (label == null)
            {
                return;
            }

            // Example: FontSize 14 gives 15.4. On a tablet with PlusFontSize 0 that becomes 20.4,
            // and with a system font scale of 1.2 the text is set to 17 sp.
            FontSize = (float)(label.FontSize * 1.1);

            if (label.IsTablet)
            {
                if (label.PlusFontSize > 0)
                {
                    plusFontSize = label.PlusFontSize;
                }
                else {
                    plusFontSize = 5;
                }
            }

            maxLine = label.MaxLine;

            if (Control != null)
            {
                float fontScale = Resources.System.Configuration.FontScale;

                // A non-positive size leaves the size chosen by the base renderer in place.
                if (FontSize > 0)
                {
                    // Sp units are multiplied by the user's font scale, so dividing by it first
                    // cancels that scaling and keeps the text at the computed size.
                    Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (FontSize + plusFontSize) / fontScale);
                }

                // A MaxLine of 0 or less leaves the native line limit unchanged.
                if (maxLine > 0)
                {
                    Control.SetMaxLines(maxLine);
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            try
            {
                // The casts run inside the try, so a sender that is not a NOVALabel is reported
                // through Tool.PostError rather than thrown.
                var x = ((NOVALabel)sender).FontSize;

                // When FontSize is exactly zero, neither the size nor MaxLine is reapplied for
                // this property change.
                if (x != 0)
                {
                    float FontSize = (float)(((NOVALabel)sender).FontSize * 1.1);
                    // A phone always gets no extra size. A tablet gets PlusFontSize, replaced by 5
                    // below when it is zero or negative.
                    float plusFontSize = ((NOVALabel)sender).IsTablet ? ((NOVALabel)sender).PlusFontSize : 0;

                    if (((NOVALabel)sender).IsTablet)
                    {
                        if (plusFontSize <= 0) {
                            plusFontSize = 5;
                        }
                    }


                    int maxLine = ((NOVALabel)sender).MaxLine;

                    if (Control != null)
                    {
                        float fontScale = Resources.System.Configuration.FontScale;

                        if (FontSize > 0)
                        {
                            Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (FontSize + plusFontSize) / fontScale);
                        }

                        if (maxLine > 0)
                        {
                            Control.SetMaxLines(maxLine);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);

            }
        }
    }
}
