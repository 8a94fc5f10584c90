/*
 * Tints the native progress drawable of a NOVAProgressBar with its hex color and stretches the bar
 * vertically by BarHeightRequest.
 */
using System;
using Android.Graphics;
using CommonUI.Controls;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NOVAProgressBar), typeof(NOVAProgressBarRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class NOVAProgressBarRenderer : ProgressBarRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
        {
            base.OnElementChanged(e);

            NOVAProgressBar novaProgress = (NOVAProgressBar)e.NewElement;

            if (Control != null && novaProgress != null)
            {
                // The hex string is trimmed before Color.FromHex parses it.
                var color = novaProgress.HexColorValue.Trim();

                float barHeightRequest = novaProgress.BarHeightRequest;

                if (barHeightRequest <= 0)
                {
                    // A height of zero or less falls back to 20.
                    barHeightRequest = 20;
                }

                Control.ProgressDrawable.SetColorFilter(Xamarin.Forms.Color.FromHex(color).ToAndroid(), PorterDuff.Mode.SrcIn);
                // ScaleY multiplies the native bar's own height rather than setting a size, so a
                // value of 20 draws the bar twenty times as tall.
                this.Control.ScaleY = barHeightRequest;
            }
        }
    }
}
