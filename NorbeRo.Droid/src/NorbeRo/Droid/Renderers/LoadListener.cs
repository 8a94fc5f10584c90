/*
 * Receives calls from page JavaScript through the object registered as HTMLOUT and clears the web
 * view's static page-navigation busy flag.
 */
using Android.Webkit;
using Java.Interop;
using Java.Lang;
using FenteRio.DataAccess;
using System;
using A = Android;

namespace NorbeRo.Droid.Renderers
{
    public class LoadListener : Java.Lang.Object
    {
        [JavascriptInterface]
        [Export("processHTML")]
        public void processHTML(string html)
        {
            NOVAWebViewRenderer.IsPageNavigatedBusy = false;
        }
    }
}
