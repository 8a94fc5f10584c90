/*
 * Hosts a single-sign-on login page in an Android WebView and passes the resulting token to the
 * app's login view model. NOVAWebViewRenderer stores the activity, native view, client and cookie
 * manager in static fields that CustomWebViewClient reads, so only the most recently created web
 * view is tracked. After each page finishes, the client searches that page's cookies for one named
 * jwt and hands its value to AfterSSOAuthenticated, using static busy flags so scans do not
 * overlap. Loading state is copied into isLoading when a page starts, finishes or fails.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using FenteRio;
using System.Threading.Tasks;
using FenteRio.DataAccess;
using System;
using NorbeRo.Droid.Renderers;
using Android.Webkit;
using A = Android;
using AA = Android.App;
using Android.Content;
using Java.Lang;
using System.Net.Http;

[assembly: ExportRenderer(typeof(CommonUI.Controls.NOVAWebView), typeof(NOVAWebViewRenderer))]
namespace NorbeRo.Droid.Renderers
{
    public class NOVAWebViewRenderer : WebViewRenderer
    {
        public static AA.Activity activity;
        public static A.Webkit.WebView nativeControl;
        public static CustomWebViewClient customWebViewClient;
        public static string WebViewUrl;
        public static string SAMLResponse = "";
        public static A.Webkit.CookieManager cookieManager;
        public static bool IsStartLoadBusy = false;
        public static bool IsPageNavigatedBusy = false;
        public static bool IsGetSAMLToken = false;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            try
            {
                base.OnElementChanged(e);

                activity = Context as AA.Activity;

                Xamarin.Forms.WebView webView = e.NewElement;
                if (webView != null)
                {
                    nativeControl = Control;

                    cookieManager = A.Webkit.CookieManager.Instance;
                    // Clearing every cookie for each new element forces a fresh sign-in instead of
                    // reusing a jwt cookie left from an earlier session.
                    cookieManager.RemoveAllCookie();

                    // JavaScript has to be enabled before page script can call the HTMLOUT bridge
                    // registered below.
                    nativeControl.Settings.JavaScriptEnabled = true;
                    nativeControl.Settings.DomStorageEnabled = true;
                    customWebViewClient = new CustomWebViewClient(webView);

                    nativeControl.SetWebViewClient(customWebViewClient);
                    // Page script can then call HTMLOUT.processHTML, which resets
                    // IsPageNavigatedBusy.
                    nativeControl.AddJavascriptInterface(new LoadListener(), "HTMLOUT");
                }
            }
            catch (System.Exception ex)
            {
                Tools.PostError(ex, "");
            }
        }
    }

    public class CustomWebViewClient : WebViewClient
    {
        public event EventHandler<WebNavigatedEventArgs> Navigated;
        Xamarin.Forms.WebView formsWebView;
        public CustomWebViewClient(Xamarin.Forms.WebView webView)
        {
            formsWebView = webView;
        }
        public override void OnPageStarted(A.Webkit.WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            System.Console.WriteLine("OnPageStarted Url: {0}", url);
            FenteRio.App.LoginViewModelHandel.isLoading = true;
            base.OnPageStarted(view, url, favicon);
        }
        /// <summary>
        /// This is async void, so the awaited login call continues after the WebView callback has
        /// returned, and errors inside the try go to Tools.PostError.
        /// </summary>
        public override async void OnPageFinished(A.Webkit.WebView view, string url)
        {
            System.Console.WriteLine("OnPageFinished Url: {0}", url);
            FenteRio.App.LoginViewModelHandel.isLoading = false;
            base.OnPageFinished(view, url);
            try
            {
                // The busy flag stays set while AfterSSOAuthenticated is awaited, so a page that
                // finishes in the meantime skips the scan, and the flag is cleared at the end
                // whatever the outcome.
                if (!NOVAWebViewRenderer.IsPageNavigatedBusy)
                {
                    NOVAWebViewRenderer.IsPageNavigatedBusy = true;
                    A.Webkit.CookieManager cookieManager = A.Webkit.CookieManager.Instance;
                    string resCookie = cookieManager.GetCookie(view.Url);
                    if (resCookie != null)
                    {
                        // A cookie string such as "a=1; jwt=xyz" splits on ';' and then on '='
                        // into name/value pairs, and names are trimmed because every entry after
                        // the first begins with a space.
                        string[] temp = resCookie.Split(';');
                        foreach (string ar1 in temp)
                        {
                            string[] temp1 = ar1.Split('=');
                            if (temp1[0].Trim() == "jwt")
                            {
                                string SAMLToken = temp1[1].Trim();
                                // The matching entry is written back unchanged to the shared
                                // cookie manager for the same URL.
                                NOVAWebViewRenderer.cookieManager.SetCookie(view.Url, ar1);    //Set along the SAML token in Shibboleth
                                NOVAWebViewRenderer.IsGetSAMLToken = true;
                                // Loading stops once the token is found, so the page goes no
                                // further before the login call runs.
                                NOVAWebViewRenderer.nativeControl.StopLoading();
                                await FenteRio.App.LoginViewModelHandel.AfterSSOAuthenticated(SAMLToken);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tools.PostError(ex, "");
            }
            NOVAWebViewRenderer.IsPageNavigatedBusy = false;
        }
        public async void CheckSAMLToken(A.Webkit.WebView view)
        {
            try
            {
                // Waits two seconds. If no jwt cookie has set IsGetSAMLToken by then, it stops
                // loading, clears cookies and passes SAMLResponse to AfterGetSAMLToken on the UI
                // thread through the activity captured in OnElementChanged.
                await Task.Delay(2000);
                if (!NOVAWebViewRenderer.IsGetSAMLToken)
                {
                    NOVAWebViewRenderer.activity.RunOnUiThread(() =>
                    {
                        view.StopLoading();
                        NOVAWebViewRenderer.cookieManager.RemoveAllCookie();
                        FenteRio.App.LoginViewModelHandel.AfterGetSAMLToken(NOVAWebViewRenderer.SAMLResponse);
                    });
                }
            }
            catch (System.Exception ex)
            {
                Tools.PostError(ex, "");
            }
            // The three shared values are reset whether or not the token arrived, ready for the
            // next attempt.
            NOVAWebViewRenderer.IsGetSAMLToken = false;
            NOVAWebViewRenderer.IsStartLoadBusy = false;
            NOVAWebViewRenderer.SAMLResponse = "";
        }
        public override void OnReceivedError(A.Webkit.WebView view, ClientError errorCode, string description, string failingUrl)
        {
            // A failed load also turns the loading flag off, as OnPageFinished does after a
            // successful one.
            FenteRio.App.LoginViewModelHandel.isLoading = false;
            base.OnReceivedError(view, errorCode, description, failingUrl);
        }
    }
}
