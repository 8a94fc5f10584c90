/*
 * Wraps an Android RadioButton for a NOVARadioButton and keeps Checked in sync in both directions.
 * Native check changes are written to Element.Checked, and element changes to Checked or Text are
 * written to the native control. Text, checked state and font size are copied once when an element
 * is attached. Errors are passed to Tool.PostError.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using CommonUI.Controls;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NOVARadioButton), typeof(NOVARadioButtonRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class NOVARadioButtonRenderer : ViewRenderer<NOVARadioButton, Android.Widget.RadioButton>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<NOVARadioButton> e)
        {
            base.OnElementChanged(e);

            try
            {

                if (e.OldElement != null)
                {
                    // Unhooking the previous element stops its property changes from still driving
                    // this control.
                    e.OldElement.PropertyChanged -= ElementOnPropertyChanged;
                }

                // The native button is created only once and reused on later element changes, so
                // CheckedChange is subscribed a single time.
                if (Control == null)
                {
                    var radButton = new Android.Widget.RadioButton(Context);
                    radButton.CheckedChange += radButton_CheckedChange;
                    SetNativeControl(radButton);
                }

                Control.Text = e.NewElement.Text;
                Control.Checked = e.NewElement.Checked;
                // Dip units ignore the user's system font scale, and later FontSize changes are
                // not applied.
                Control.SetTextSize(Android.Util.ComplexUnitType.Dip, e.NewElement.FontSize);

                Element.PropertyChanged += ElementOnPropertyChanged;
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        void radButton_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            try
            {
                // Writing Element.Checked raises a "Checked" property change, which sets
                // Control.Checked to the same value. Android fires no new CheckedChange when the
                // state is unchanged, so the round trip stops there.
                Element.Checked = e.IsChecked;
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        void ElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (Control == null)
                {
                    return;
                }

                // Only Checked and Text are followed. Every other property change is ignored.
                switch (e.PropertyName)
                {

                    case "Checked":
                        Control.Checked = Element.Checked;
                        break;
                    case "Text":
                        Control.Text = Element.Text;
                        break;
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }
    }
}
