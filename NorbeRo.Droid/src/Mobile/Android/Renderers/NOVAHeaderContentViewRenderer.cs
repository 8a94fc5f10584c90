/*
 * Paints a diagonal linear gradient behind a NOVAHeaderContentView's children, using start and end
 * colors taken from the element when it is attached.
 */
using Xamarin.Forms;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
using CommonUI.Controls;
using Mobile.Android.Renderers;

[assembly: ExportRenderer(typeof(NOVAHeaderContentView), typeof(NOVAHeaderContentViewRenderer))]
namespace Mobile.Android.Renderers
{
    public class NOVAHeaderContentViewRenderer : ViewRenderer
    {
        /// <summary>
        /// Each color keeps its previous value unless the element supplies a usable one, and
        /// DispatchDraw reads both on every draw.
        /// </summary>
        Xamarin.Forms.Color _startColor;
        Xamarin.Forms.Color _endColor;

        public NOVAHeaderContentViewRenderer(global::Android.Content.Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<View> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                var view = e.NewElement as NOVAHeaderContentView;

                if (view != null)
                {
                    // A color is taken only if its red, green or blue component is above zero.
                    // Black, and colors whose components are all zero or negative, are ignored and
                    // the stored value stays.
                    if (view.GradientStartColor.R > 0 || view.GradientStartColor.G > 0 || view.GradientStartColor.B > 0)
                    {
                        _startColor = view.GradientStartColor;
                    }

                    if (view.GradientEndColor.R > 0 || view.GradientEndColor.G > 0 || view.GradientEndColor.B > 0)
                    {
                        _endColor = view.GradientEndColor;
                    }

                }
            }
        }

        protected override void DispatchDraw(global::Android.Graphics.Canvas canvas)
        {
            // The gradient runs from the top-left to the bottom-right corner. The rectangle is
            // drawn before base.DispatchDraw so the children appear on top of it.
            var shader = new LinearGradient(0, 0, Width, Height, _startColor.ToAndroid(), _endColor.ToAndroid(), Shader.TileMode.Mirror);
            var paint = new Paint()
            {
                Dither = true,
            };

            paint.SetShader(shader);

            canvas.DrawRect(0, 0, Width, Height, paint);

            base.DispatchDraw(canvas);
        }
    }
}
