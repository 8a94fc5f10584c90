/*
 * Shows a RensaLio picker as an Android Spinner of strings and maps selections between the two. An
 * ItemsSource change replaces the native control with a new spinner built from each item's
 * Description. Android spinners raise ItemSelected on their own after being laid out, and
 * isSpinnerInitial takes that first event to restore ControlIndex instead of writing position 0
 * back to the picker. Later user selections set picker.SelectedIndex, and SelectedIndex changes
 * from the element move the spinner.
 */
using System;
using System.Collections.Generic;
using CommonUI.Controls;
using CommonUI.Controls.RensaLio;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;

[assembly: ExportRenderer(typeof(RensaLio), typeof(RensaLioRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class RensaLioRenderer : ViewRenderer<Picker, Spinner>
    {
        private Picker picker;
        /// <summary>
        /// True for each newly built spinner until its first ItemSelected event arrives.
        /// </summary>
        private bool isSpinnerInitial = true;
        /// <summary>
        /// The picker index to restore into a new spinner. It stays 0 unless a positive
        /// SelectedIndex has been seen.
        /// </summary>
        private int ControlIndex;

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            try
            {

                // The spinner is built only on the first attach. A re-attach returns early and
                // keeps the existing control.
                if (e.OldElement != null || Element == null)
                {
                    return;
                }

                picker = e.NewElement;

                // A SelectedIndex of 0 or -1 leaves ControlIndex at its current value.
                if (picker != null && picker.SelectedIndex > 0)
                {
                    ControlIndex = picker.SelectedIndex;
                }

                // The first spinner lists the Picker.Items strings, while rebuilds below list
                // ItemsSource descriptions.
                IList<string> items = e.NewElement.Items;

                var spinner = new Spinner(Context);
                var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, items);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinner.Adapter = adapter;
                spinner.ItemSelected += spinner_ItemSelected;
                SetNativeControl(spinner);
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            try
            {
                if (e.PropertyName.Equals("ItemsSource"))
                {
                    // Reset so that the new spinner's automatic first selection restores
                    // ControlIndex.
                    isSpinnerInitial = true;
                    IList<string> items = new List<string>();

                    // A null ItemsSource gives an empty spinner.
                    if (((RensaLio)sender).ItemsSource != null)
                    {
                        foreach (PickerItem item in ((RensaLio)sender).ItemsSource)
                        {
                            items.Add(item.Description);
                        }
                    }

                    var spinner = new Spinner(Context);
                    var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, items);
                    adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                    spinner.Adapter = adapter;
                    spinner.ItemSelected += spinner_ItemSelected;
                    SetNativeControl(spinner);
                }
                else if (e.PropertyName.Equals("SelectedIndex"))
                {
                    ControlIndex = picker.SelectedIndex;
                    // An index of -1 means no selection, and it leaves the spinner position
                    // unchanged.
                    if (Control != null && ControlIndex >= 0)
                    {
                        Control.SetSelection(ControlIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The first event only reapplies ControlIndex and does not touch the picker.
            if (isSpinnerInitial)
            {
                isSpinnerInitial = false;
                ((Spinner)sender).SetSelection(ControlIndex);
            }
            else
            {
                // Setting SelectedIndex raises a "SelectedIndex" change, which calls SetSelection
                // with the same position.
                picker.SelectedIndex = e.Position;
            }
        }
    }
}
