/*
 * Draws a NOVAMap's pins as Google map markers once the map reports a VisibleRegion change, and
 * switches the my-location button and layer on or off from IsShowingUser. _isDrawnDone blocks
 * repeated drawing once two or more pins have been drawn, and a layout change clears it so the
 * pins are drawn again. formsMap keeps the last sender so that the marker-click handler can read
 * its pin list and SelectedPin.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using CommonUI.Controls;
using FenteRio.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Maps.Android;

[assembly: ExportRenderer(typeof(NOVAMap), typeof(NOVAMapRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class NOVAMapRenderer : MapRenderer
    {
        /// <summary>
        /// Set only after a list of two or more pins has been drawn, and reset by OnLayout when the
        /// layout changes.
        /// </summary>
        private bool _isDrawnDone = false;
        private NOVAMap formsMap = null;

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            try
            {
                GoogleMap nativeMap = NativeMap;

                formsMap = (NOVAMap)sender;

                if (formsMap != null)
                {
                    //////我位置 開關
                    if (e.PropertyName.Equals("VisibleRegion") && !_isDrawnDone)
                    {
                        // Both settings follow the element's IsShowingUser each time pins are
                        // drawn.
                        nativeMap.UiSettings.MyLocationButtonEnabled = formsMap.IsShowingUser;
                        nativeMap.MyLocationEnabled = formsMap.IsShowingUser;

                        List<NOVAMap.NOVAPin> pinList = formsMap.NOVAPins;
                        if (pinList != null)
                        {

                            foreach (var item in pinList)
                            {
                                var pin = new MarkerOptions();
                                pin.SetPosition(new LatLng(item.Pin.Position.Latitude, item.Pin.Position.Longitude));
                                pin.SetTitle(item.Pin.Label);
                                pin.SetSnippet(item.Pin.Address);
                                pin.InvokeIcon(BitmapDescriptorFactory.DefaultMarker());

                                // After the loop, SelectedPin is the last pin in the list. Because
                                // Google Maps shows one info window at a time, that marker's
                                // window is the one left open.
                                formsMap.SelectedPin = item;

                                nativeMap.AddMarker(pin).ShowInfoWindow();
                            }

                            // With fewer than two pins the flag stays false, so every later
                            // VisibleRegion change adds the same markers again.
                            if (pinList.Count >= 2)
                            {
                                _isDrawnDone = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tool.PostError(ex);
            }
        }

        /// <summary>
        /// Only runs when there are two or more pins. It finds the selected pin by its label and
        /// moves the selection to the other of the first two pins: a match at index 0 selects
        /// pinList[1], and a match at any other index selects pinList[0]. Example: with pins A, B
        /// and C and C selected, A becomes selected.
        /// </summary>
        private void HandleMarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            List<NOVAMap.NOVAPin> pinList = formsMap.NOVAPins;

            if (pinList.Count >= 2)
            {
                var index = 0;
                foreach (var item in pinList)
                {
                    if (item.Pin.Label.CompareTo(formsMap.SelectedPin.Pin.Label) == 0)
                    {
                        if (index == 0)
                        {
                            formsMap.SelectedPin = pinList[1];
                        }
                        else
                        {
                            formsMap.SelectedPin = pinList[0];
                        }
                        break;
                    }
                    index++;
                }
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            if (changed)
            {
                // A changed layout allows the next VisibleRegion change to draw the markers again.
                _isDrawnDone = false;
            }
        }
    }
}
