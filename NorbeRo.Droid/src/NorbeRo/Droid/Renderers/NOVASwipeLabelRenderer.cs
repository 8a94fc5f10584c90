/*
 * Passes touch and generic motion events from the NOVASwipeLabel's native label to an Android
 * GestureDetector, whose GestureListener decides which event sequences count as gestures.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorbeRo.Droid.Renderers;
using Mobile.Android.Renderers;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using A = Android;
using AW = Android.Webkit;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

[assembly: ExportRendererAttribute(typeof(CommonUI.Controls.NOVASwipeLabel), typeof(NOVASwipeLabelRenderer))]
namespace NorbeRo.Droid.Renderers
{
    public class NOVASwipeLabelRenderer : LabelRenderer
    {
        /// <summary>
        /// One listener and one detector exist per renderer, built in the constructor so they are
        /// ready before any handler is attached.
        /// </summary>
        readonly GestureListener _listener;
        readonly Android.Views.GestureDetector _detector;

        public NOVASwipeLabelRenderer()
        {
            _listener = new GestureListener();
            _detector = new Android.Views.GestureDetector(_listener);
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
            {
                this.GenericMotion -= HandleGenericMotion;
            }
            // Handlers are attached only when there was no earlier element, so swapping one
            // element for another does not register them twice.
            if (e.OldElement == null)
            {
                this.GenericMotion += HandleGenericMotion;
                this.Touch += HandleTouch;
            }
        }

        /// <summary>
        /// Every touch is handed to the detector unchanged, and the detector interprets the
        /// sequence.
        /// </summary>
        void HandleTouch(object sender, TouchEventArgs e)
        {
            _detector.OnTouchEvent(e.Event);
        }

        void HandleGenericMotion(object sender, GenericMotionEventArgs e)
        {
            _detector.OnTouchEvent(e.Event);
        }
    }
}
