using global::Android.Views;
using Xamarin.Forms;

namespace Mobile.Android.Renderers
{
    /// <summary>
    /// The listener NOVATapImageRenderer gives its GestureDetector. A tap is sent through
    /// MessagingCenter as "ImageTapped" with ClassId, the touched image's source ClassId, which the
    /// renderer sets before each touch reaches the detector.
    /// </summary>
    public class ImageGestureListener : GestureDetector.SimpleOnGestureListener
    {
        public static string ClassId = "";

        // The detector only follows a gesture whose down was taken.
        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        public override bool OnSingleTapUp(MotionEvent e)
        {
            MessagingCenter.Send<ImageGestureListener, string>(this, "ImageTapped", ClassId);
            return true;
        }
    }
}
