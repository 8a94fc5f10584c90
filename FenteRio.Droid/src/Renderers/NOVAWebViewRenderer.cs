/*
 * Captures a SAML token from a sign-on page shown in a Forms WebView on Android. The renderer
 * turns on JavaScript, clears all cookies and installs CustomWebViewClient and a LoadListener
 * bridge named HTMLOUT. It also stores the activity, native view and cookie manager in static
 * fields that the other two classes read, so OnElementChanged must run before any page loads. When
 * a request to SSOAuthSAML.aspx is seen, the client injects script that sends the page HTML to
 * LoadListener, which reads the SAMLResponse input and passes it to the login view model. After 2
 * seconds, CheckSAMLToken passes on whatever value is stored if the bridge has not delivered one
 * first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Webkit;
using HtmlAgilityPack;
using Java.Interop;
using Java.Lang;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CommonUI.Controls.NOVAWebView), typeof(FenteRio.Droid.Renderers.NOVAWebViewRenderer))]

namespace FenteRio.Droid.Renderers
{
    public class NOVAWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// These are static, so the most recently created renderer overwrites them for every client
        /// and listener.
        /// </summary>
        public static Activity activity;
        public static Android.Webkit.WebView nativeControl;
        public static CustomWebViewClient customWebViewClient;
        public static string WebViewUrl;
        public static CookieManager cookieManager;

        /// <summary>
        /// Flags shared by the client and the bridge. IsStartLoadBusy allows one fallback timer at
        /// a time, IsPageNavigatedBusy drops bridge calls that arrive during a parse, and
        /// IsGetSAMLToken records that the token was already handed over.
        /// </summary>
        public static string SAMLResponse = "";
        public static bool IsStartLoadBusy = false;
        public static bool IsPageNavigatedBusy = false;
        public static bool IsGetSAMLToken = false;

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            try
            {
                base.OnElementChanged(e);
                activity = Context as Activity;
                var webView = e.NewElement;
                if (webView != null)
                {
                    nativeControl = Control;
                    cookieManager = CookieManager.Instance;
                    // Every sign-on starts from an empty cookie store, so no cookie from an
                    // earlier session is sent.
                    cookieManager.RemoveAllCookie();

                    nativeControl.Settings.JavaScriptEnabled = true;
                    nativeControl.Settings.DomStorageEnabled = true;



                    customWebViewClient = new CustomWebViewClient(webView);
                    nativeControl.SetWebViewClient(customWebViewClient);


                    // The name HTMLOUT must match window.HTMLOUT in the script that
                    // CustomWebViewClient injects.
                    nativeControl.AddJavascriptInterface(new LoadListener(), "HTMLOUT");
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
        }

    }

    public class CustomWebViewClient : WebViewClient
    {
        Xamarin.Forms.WebView formsWebView;
        public event EventHandler<Xamarin.Forms.WebNavigatedEventArgs> Navigated;
        public CustomWebViewClient(Xamarin.Forms.WebView webView)
        {
            formsWebView = webView;
        }

        /// <summary>
        /// WebView calls this off the UI thread, so view access is posted to the activity. It only
        /// observes requests and always returns the base result.
        /// </summary>
        public override Android.Webkit.WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, Android.Webkit.IWebResourceRequest request)
        {
            try
            {
                Console.WriteLine("ShouldInterceptRequest Url: {0}", request.Url);

                // The URL is matched by substring, so any URL that contains this page name also
                // matches.
                if (request.Url != null && request.Url.ToString().IndexOf("SSOAuthSAML.aspx") >= 0)
                {
                    NOVAWebViewRenderer.activity.RunOnUiThread(() =>
                    {
                        var js = "javascript:window.HTMLOUT.processHTML('<html>'+document.getElementsByTagName('html')[0].outerHTML+'</html>');";
                        view.LoadUrl(js);
                    });
                    // The script is injected on every matching request, but the fallback timer
                    // starts only when none is already running.
                    if (!NOVAWebViewRenderer.IsStartLoadBusy)
                    {
                        NOVAWebViewRenderer.IsStartLoadBusy = true;

                        NOVAWebViewRenderer.SAMLResponse = "";
                        CheckSAMLToken(view);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
                App.LoginViewModelHandel.isLoading = false;
            }

            return base.ShouldInterceptRequest(view, request);
        }


        public override void OnPageStarted(Android.Webkit.WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            Console.WriteLine("OnPageStarted Url: {0}", url);
            App.LoginViewModelHandel.isLoading = true;
            base.OnPageStarted(view, url, favicon);
        }
        public override async void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            Console.WriteLine("OnPageFinished Url: {0}", url);
            App.LoginViewModelHandel.isLoading = false;
            base.OnPageFinished(view, url);
        }

        public async void CheckSAMLToken(Android.Webkit.WebView view)
        {
            try
            {
                // The bridge has 2 seconds to deliver the token before the fallback acts.
                await Task.Delay(2000);
                // The fallback hands over the stored SAMLResponse, which can still be empty, only
                // when the bridge has not already done so.
                if (!NOVAWebViewRenderer.IsGetSAMLToken)
                {
                    NOVAWebViewRenderer.activity.RunOnUiThread(() =>
                   {
                       view.StopLoading();

                       NOVAWebViewRenderer.cookieManager.RemoveAllCookie();

                       App.LoginViewModelHandel.AfterGetSAMLToken(NOVAWebViewRenderer.SAMLResponse);
                   });
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }

            // These are reset whether or not the handoff ran, so the next matching request starts
            // a fresh cycle.
            NOVAWebViewRenderer.IsGetSAMLToken = false;
            NOVAWebViewRenderer.IsStartLoadBusy = false;
            NOVAWebViewRenderer.SAMLResponse = "";
        }

        /// <summary>
        /// Clears the loading flag that OnPageStarted set when a load fails.
        /// </summary>
        public override void OnReceivedError(Android.Webkit.WebView view, Android.Webkit.ClientError errorCode, string description, string failingUrl)
        {
            App.LoginViewModelHandel.isLoading = false;
            base.OnReceivedError(view, errorCode, description, failingUrl);
        }

    }

    public class LoadListener : Java.Lang.Object
    {
        /// <summary>
        /// Both attributes are needed for page script to call this method under the name
        /// processHTML. Bridge calls arrive off the UI thread.
        /// </summary>
        [Android.Webkit.JavascriptInterface]
        [Export("processHTML")]
        public void processHTML(string html)
        {
            try
            {
                // A call that arrives while another parse is running is dropped rather than
                // queued.
                if (!NOVAWebViewRenderer.IsPageNavigatedBusy)
                {
                    NOVAWebViewRenderer.IsPageNavigatedBusy = true;
                    HtmlDocument doc = new HtmlDocument();
                    doc.LoadHtml(html);


                    Console.WriteLine("[processHTML]");
                    Console.WriteLine("html length : {0}", html == null ? 0 : html.Length);

                    var elements = doc.DocumentNode.Descendants("input");

                    // The first input named SAMLResponse is used. If it has no value attribute,
                    // the result is an empty string and no handoff happens.
                    HtmlNode node = elements.Where(o => o.GetAttributeValue("name", "") == "SAMLResponse").FirstOrDefault();


                    if (node != null)
                    {
                        NOVAWebViewRenderer.SAMLResponse = node.GetAttributeValue("value", "");
                        if (NOVAWebViewRenderer.SAMLResponse.Length > 0)
                        {
                            NOVAWebViewRenderer.activity.RunOnUiThread(() =>
                            {
                                if (!NOVAWebViewRenderer.IsGetSAMLToken)
                                {
                                    // Setting this flag makes CheckSAMLToken skip its own handoff
                                    // when its delay ends.
                                    NOVAWebViewRenderer.IsGetSAMLToken = true;
                                    NOVAWebViewRenderer.nativeControl.StopLoading();
                                    NOVAWebViewRenderer.cookieManager.RemoveAllCookie();

                                    App.LoginViewModelHandel.AfterGetSAMLToken(NOVAWebViewRenderer.SAMLResponse);
                                }
                            });
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Tool.PostError(ex);
            }
            // This runs after the catch as well, so a failed parse does not block later calls.
            NOVAWebViewRenderer.IsPageNavigatedBusy = false;
        }

    }

}
