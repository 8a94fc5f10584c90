using System;
using System.Collections.Generic;
using Android.Views;
using CommonUI.Controls;
using Mobile.Android.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace FenteRio.Tests.Heads
{
    /// <summary>
    /// The heads' swipe label and tap image renderers: the touches on the native view go through
    /// the renderer's GestureDetector to its listener, which sends the swipe or the tap on.
    /// </summary>
    [Collection("Android host")]
    public class HeadGestureTests
    {
        /// <summary>A finger put down at (x1, y1) and lifted at (x2, y2) ms later, on the view.</summary>
        static void Touch(Android.Views.View pView, float x1, float y1, float x2, float y2, long pMs)
        {
            pView.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x1, y1, MetaKeyStates.None));
            pView.DispatchTouchEvent(MotionEvent.Obtain(0, pMs, MotionEventActions.Up, x2, y2, MetaKeyStates.None));
        }

        /// <summary>The swipes sent while the action runs.</summary>
        static List<string> Swipes(Action pAction)
        {
            var cSwipes = new List<string>();
            object cSubscriber = new object();
            MessagingCenter.Subscribe<GestureListener>(cSubscriber, "SwipeLeft", s => cSwipes.Add("SwipeLeft"));
            MessagingCenter.Subscribe<GestureListener>(cSubscriber, "SwipeRight", s => cSwipes.Add("SwipeRight"));
            try
            {
                pAction();
            }
            finally
            {
                MessagingCenter.Unsubscribe<GestureListener>(cSubscriber, "SwipeLeft");
                MessagingCenter.Unsubscribe<GestureListener>(cSubscriber, "SwipeRight");
            }
            return cSwipes;
        }

        [Theory]
        [InlineData(typeof(FenteRio.Droid.Renderers.NOVASwipeLabelRenderer))]
        [InlineData(typeof(NorbeRo.Droid.Renderers.NOVASwipeLabelRenderer))]
        public void ASwipeOnTheHeadsSwipeLabelComesThroughItsRenderer(Type pRenderer)
        {
            var renderer = (LabelRenderer)Activator.CreateInstance(pRenderer);
            renderer.SetElement(new NOVASwipeLabel { Text = "DashboardTS_Exception" });

            Assert.Equal(new[] { "SwipeLeft" }, Swipes(() => Touch(renderer, 800, 500, 300, 520, 150)));
        }

        [Fact]
        public void OnlyAFastFlingMostlyAcrossIsASwipe()
        {
            var renderer = new FenteRio.Droid.Renderers.NOVASwipeLabelRenderer();
            renderer.SetElement(new NOVASwipeLabel { Text = "DashboardTS_ClockIn" });

            Assert.Equal(new[] { "SwipeRight" }, Swipes(() => Touch(renderer, 200, 500, 700, 480, 150)));
            // a tap, a fling mostly down, a short fling across, a slow drag across
            Assert.Empty(Swipes(() => Touch(renderer, 200, 500, 202, 501, 80)));
            Assert.Empty(Swipes(() => Touch(renderer, 500, 200, 600, 900, 150)));
            Assert.Empty(Swipes(() => Touch(renderer, 500, 500, 440, 500, 50)));
            Assert.Empty(Swipes(() => Touch(renderer, 200, 500, 700, 500, 5000)));
        }

        [Fact]
        public void ATapOnTheHeadsTapImageSendsTheImageSourcesClassId()
        {
            var cTapped = new List<string>();
            object cSubscriber = new object();
            MessagingCenter.Subscribe<ImageGestureListener, string>(cSubscriber, "ImageTapped", (s, id) => cTapped.Add(id));
            try
            {
                var renderer = new NorbeRo.Droid.Renderers.NOVATapImageRenderer();
                renderer.SetElement(new NOVATapImage { Source = new FileImageSource { File = "fingerprint.png", ClassId = "Fingerprint" } });
                Touch(renderer, 50, 50, 51, 50, 80);
                // an image without a file source is told as ""; a swipe is no tap
                renderer.SetElement(new NOVATapImage());
                Touch(renderer, 50, 50, 51, 50, 80);
                Touch(renderer, 50, 50, 600, 50, 100);
            }
            finally
            {
                MessagingCenter.Unsubscribe<ImageGestureListener, string>(cSubscriber, "ImageTapped");
            }
            Assert.Equal(new[] { "Fingerprint", "" }, cTapped);
        }
    }
}
