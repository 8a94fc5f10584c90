/*
 * Adapts a NOVAEditor's native text field. It scales the font, draws a rectangular border in the
 * element's BorderColor, and on first attachment makes the field scroll vertically with its own
 * scrollbar. DroidTouchListener lets that scrolling work inside a scrolling parent by stopping the
 * parent from taking touch events until the gesture ends.
 */
using Xamarin.Forms.Platform.Android;
using CommonUI.Controls;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Mobile.Droid.Renderers;
using Android.Graphics.Drawables.Shapes;
using Android.Text.Method;
using Android.Views;
using System;

[assembly: ExportRenderer(typeof(NOVAEditor), typeof(NOVAEditorRenderer))]
namespace Mobile.Droid.Renderers
{
    public class NOVAEditorRenderer : EditorRenderer
    {
        public NOVAEditorRenderer(
        global::Android.Content.Context context)
        : base(context)
        {

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            float FontSize = 0;
            float PlusFontSize = 0;

            base.OnElementChanged(e);

            NOVAEditor element = (NOVAEditor)e.NewElement;
            if (element == null)
            {
                return;
            }

            // The element's size is scaled by 1.1, and with size 0 on a phone the result is 0, so
            // the text size is left alone.
            FontSize = (float)(element.FontSize * 1.10);
            if (element.IsTablet)
            {
                if (element.FontSize == 0)
                {
                    // A tablet with no font size falls back to 15.4, which is 14 scaled by 1.1.
                    // With the default tablet increment of 5 this gives 20.4 before the font-scale
                    // correction.
                    FontSize = 15.4f;
                }

                if (element.PlusFontSize > 0)
                {
                    PlusFontSize = element.PlusFontSize;
                }
                else
                {
                    PlusFontSize = 5f;
                }
            }
            if (Control != null)
            {
                var DPI = global::Android.Content.Res.Resources.System.Configuration.FontScale;
                if (FontSize > 0)
                {
                    // Dividing by the system font scale cancels the scaling that Sp applies, so
                    // the rendered size matches FontSize plus PlusFontSize.
                    Control.SetTextSize(global::Android.Util.ComplexUnitType.Sp, (FontSize + PlusFontSize) / DPI);
                }

                var control = this.Control;
                var borderDrawable = new ShapeDrawable(new RectShape());
                borderDrawable.Paint.Color = element.BorderColor.ToAndroid();
                borderDrawable.Paint.StrokeWidth = 2;
                borderDrawable.Paint.SetStyle(global::Android.Graphics.Paint.Style.Stroke);
                control.SetBackgroundDrawable(borderDrawable);

            }

            // Scroll setup runs only when no earlier element was attached, so a renderer that gets
            // a new element does not receive a second touch listener.
            if (e.OldElement == null)
            {
                var nativeEditText = Control;
                nativeEditText.OverScrollMode = OverScrollMode.Always;
                nativeEditText.ScrollBarStyle = ScrollbarStyles.InsideInset;
                nativeEditText.SetOnTouchListener(new DroidTouchListener());
                Control.VerticalScrollBarEnabled = true;
                Control.SetMovementMethod(ScrollingMovementMethod.Instance);
                Control.ScrollBarStyle = ScrollbarStyles.InsideInset;
                // An empty attribute array gives InitializeScrollbars a styled-attribute set with
                // no overrides. Recycle returns the TypedArray, which must not be used afterward.
                var taa = Control.Context.Theme.ObtainStyledAttributes(new int[0]);
                InitializeScrollbars(taa);
                taa.Recycle();
            }
        }


    }

    public class DroidTouchListener : Java.Lang.Object, global::Android.Views.View.IOnTouchListener
    {
        public bool OnTouch(global::Android.Views.View v, global::Android.Views.MotionEvent e)
        {
            //Tell the parent view to not intercept touch events (such as a scroll view)
            v.Parent?.RequestDisallowInterceptTouchEvent(true);

            //Make sure that it will start intercepting the future touch events on the parent view,
            //otherwise 2 fingers gesture will be disabled
            if ((e.Action & MotionEventActions.Up) != 0 && (e.ActionMasked & MotionEventActions.Up) != 0)
            {
                // Reached for Up (1) and also for Cancel (3), since both have the lowest bit set,
                // so a cancelled gesture releases the parent too.
                v.Parent?.RequestDisallowInterceptTouchEvent(false);
            }

            // return false so that the control can still process the event
            return false;
        }
    }
}
