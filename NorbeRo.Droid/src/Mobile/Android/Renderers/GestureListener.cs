using System;
using global::Android.Views;
using Xamarin.Forms;

namespace Mobile.Android.Renderers
{
    /// <summary>
    /// The listener NOVASwipeLabelRenderer gives its GestureDetector. A fling that goes mostly
    /// across, far and fast enough, is a swipe: it is sent through MessagingCenter as "SwipeLeft"
    /// or "SwipeRight", since the renderer creates the listener before it has an element.
    /// </summary>
    public class GestureListener : GestureDetector.SimpleOnGestureListener
    {
        private const int SWIPE_THRESHOLD = 100;
        private const int SWIPE_VELOCITY_THRESHOLD = 100;

        // The detector only follows a gesture whose down was taken.
        public override bool OnDown(MotionEvent e)
        {
            return true;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            float diffX = e2.GetX() - e1.GetX();
            float diffY = e2.GetY() - e1.GetY();

            if (Math.Abs(diffX) > Math.Abs(diffY) && Math.Abs(diffX) > SWIPE_THRESHOLD && Math.Abs(velocityX) > SWIPE_VELOCITY_THRESHOLD)
            {
                MessagingCenter.Send<GestureListener>(this, diffX > 0 ? "SwipeRight" : "SwipeLeft");
                return true;
            }

            return false;
        }
    }
}
