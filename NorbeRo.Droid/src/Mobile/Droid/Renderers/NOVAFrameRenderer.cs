/*
 * Draws a NOVAFrame normally and then strokes a rounded-rectangle outline over it in the element's
 * BorderColor.
 */
using Android.Content;
using Android.Graphics;
using CommonUI.Controls;
using Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NOVAFrame), typeof(NOVAFrameRenderer))]

namespace Mobile.Droid.Renderers
{
    public class NOVAFrameRenderer : FrameRenderer
    {
        public NOVAFrameRenderer(Context context) : base(context)
        {
        }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);
            var paint = new Paint
            {
                AntiAlias = true,
            };

            // The Java-backed paint, path, enum and rectangle objects are disposed as each using
            // block ends.
            using (paint)
            {
                using (var path = new Path())
                {
                    using (var direction = Path.Direction.Cw)
                    {
                        using (var style = Paint.Style.Stroke)
                        {
                            using (var rect = new RectF(0, 0, canvas.Width, canvas.Height))
                            {
                                // CornerRadius is in Forms units, and ToPixels converts it to
                                // device pixels, so 10 at density 2 becomes 20. Without an
                                // element, a radius of 1 is used.
                                var radiusX = Context.ToPixels(Element != null ? Element.CornerRadius : 1f);
                                var radiusY = Context.ToPixels(Element != null ? Element.CornerRadius : 1f);
                                path.AddRoundRect(rect, radiusX, radiusY, direction);

                                // The 3-pixel stroke is drawn after base.Draw, so the outline sits
                                // on top of the frame's own content.
                                paint.StrokeWidth = 3;
                                paint.SetStyle(style);
                                paint.Color = Element.BorderColor.ToAndroid();

                                canvas.DrawPath(path, paint);
                            }
                        }
                    }
                }
            }
        }
    }
}
