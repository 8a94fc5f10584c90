// Stand-in for ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer of the Xam.Plugins.Forms.ImageCircle
// package (not served here). The real Init only keeps the renderer from being linked away; nothing
// in the app uses the circle image, so there is nothing to render.
namespace ImageCircle.Forms.Plugin.Droid
{
    public class ImageCircleRenderer
    {
        public static void Init()
        {
        }
    }
}
