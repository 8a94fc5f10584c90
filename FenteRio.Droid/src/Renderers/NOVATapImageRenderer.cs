/*
 * Forwards the image's touch and generic motion events to a GestureDetector driven by an
 * ImageGestureListener. Before each touch is passed on, the ClassId of the image's FileImageSource
 * is stored in the listener's static ClassId.
 */
using Android.Content;
using Android.Views;
using CommonUI.Controls;
using Mobile.Android.Renderers;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NOVATapImage), typeof(NOVATapImageRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class NOVATapImageRenderer : ImageRenderer
    {
        private readonly ImageGestureListener _listener;
        private readonly GestureDetector _detector;

        public NOVATapImageRenderer()
        {
            _listener = new ImageGestureListener();
            _detector = new GestureDetector(_listener);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);

            // Both handlers are detached when the element goes away and attached only for the
            // first element, so a renderer never subscribes twice.
            if (e.NewElement == null)
            {
                GenericMotion -= HandleGenericMotion;
                Touch -= HandleTouch;
            }

            if (e.OldElement == null)
            {
                GenericMotion += HandleGenericMotion;
                Touch += HandleTouch;
            }
        }

        void HandleTouch(object sender, TouchEventArgs e)
        {
            var file = (sender as Xamarin.Forms.Platform.Android.ImageRenderer).Element.Source as FileImageSource;
            // Reset on every touch, so a source that is not a file leaves no ClassId from an
            // earlier image. Being static, the value is shared by all instances.
            ImageGestureListener.ClassId = "";

            if (file != null)
            {
                ImageGestureListener.ClassId = file.ClassId;
            }

            _detector.OnTouchEvent(e.Event);
        }

        /// <summary>
        /// Generic motion does not update ClassId, so the detector sees the value from the last
        /// touch.
        /// </summary>
        void HandleGenericMotion(object sender, GenericMotionEventArgs e) => _detector.OnTouchEvent(e.Event);
    }
}
