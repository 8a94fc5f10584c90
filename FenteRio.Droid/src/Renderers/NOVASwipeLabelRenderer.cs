/*
 * Feeds the label's touch and generic motion events into a GestureDetector. The detector's
 * GestureListener interprets them, and the detector's return value is not used here.
 */
using Android.Content;
using Android.Views;
using CommonUI.Controls;
using Mobile.Android.Renderers;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NOVASwipeLabel), typeof(NOVASwipeLabelRenderer))]
namespace FenteRio.Droid.Renderers
{
    public class NOVASwipeLabelRenderer : LabelRenderer
    {
        private readonly GestureListener _listener;
        private readonly GestureDetector _detector;

        public NOVASwipeLabelRenderer()
        {
            _listener = new GestureListener();
            _detector = new GestureDetector(_listener);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // When the element is removed, only GenericMotion is detached.
            if (e.NewElement == null)
                GenericMotion -= HandleGenericMotion;

            // Handlers are attached only when there was no previous element, so retargeting the
            // renderer does not subscribe twice.
            if (e.OldElement == null)
            {
                GenericMotion += HandleGenericMotion;
                Touch += HandleTouch;
            }
        }

        void HandleTouch(object sender, TouchEventArgs e) => _detector.OnTouchEvent(e.Event);

        void HandleGenericMotion(object sender, GenericMotionEventArgs e) => _detector.OnTouchEvent(e.Event);
    }
}
