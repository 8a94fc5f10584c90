/*
 * Passes touch and generic motion events on a NOVATapImage to a GestureDetector backed by
 * ImageGestureListener. Before each touch it stores the ClassId of the image's file source in the
 * listener's static ClassId, so the listener can tell which image was touched.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorbeRo.Droid.Renderers;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Mobile.Android.Renderers;
using View = Android.Views.View;

[assembly: ExportRenderer(typeof(CommonUI.Controls.NOVATapImage), typeof(NOVATapImageRenderer))]
namespace NorbeRo.Droid.Renderers
{
    public class NOVATapImageRenderer : ImageRenderer
    {
        readonly ImageGestureListener _listener;
        readonly Android.Views.GestureDetector _detector;

        public NOVATapImageRenderer()
        {
            _listener = new ImageGestureListener();
            _detector = new Android.Views.GestureDetector(_listener);

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);

            // Both handlers are removed on detach and added on first attach, so one renderer never
            // holds two subscriptions.
            if (e.NewElement == null)
            {
                this.GenericMotion -= HandleGenericMotion;
                this.Touch -= HandleTouch;
            }
            if (e.OldElement == null)
            {
                this.GenericMotion += HandleGenericMotion;
                this.Touch += HandleTouch;
            }
        }

        void HandleTouch(object sender, TouchEventArgs e)
        {
            // Only a FileImageSource supplies a ClassId here, and for any other source type t is
            // null.
            var t = (sender as ImageRenderer).Element.Source as FileImageSource;
            // Cleared first because the field is static and shared by every instance, so a touch
            // on a non-file image does not report the previous image's ClassId.
            ImageGestureListener.ClassId = "";
            if (t != null)
            {
                ImageGestureListener.ClassId = t.ClassId;
            }
            _detector.OnTouchEvent(e.Event);
        }

        void HandleGenericMotion(object sender, GenericMotionEventArgs e)
        {
            _detector.OnTouchEvent(e.Event);
        }
    }
}
