// Stand-in for Mono.Android's Android.Webkit: a browser without scripts. LoadUrl fetches the page
// over HTTP (redirects followed, cookies kept in CookieManager) and tells the WebViewClient as
// Android does: ShouldInterceptRequest for each request (on a worker thread), OnPageStarted,
// OnPageFinished, OnReceivedError (on the UI thread). The page's forms are filled and sent with
// SetField / Submit (what a user's typing and tapping does). A "javascript:" URL runs only a call
// of an added interface's method with the page's HTML (window.NAME.method(...outerHTML...)).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.StandIn;

namespace Android.Webkit
{
	/// <summary>
	/// Load hands a fetch to a worker task through Host.Post, and the results and client callbacks
	/// come back through Host.Post. Each new load or StopLoading bumps _load, so the page of an
	/// older load is dropped. Html, Lines, Fields, SetField and Submit have no counterpart in
	/// Android's WebView.
	/// </summary>
	public enum ClientError
	{
		Unknown = -1,
		HostLookup = -2,
		Connect = -6,
		Timeout = -8,
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute
	{
	}

	/// <summary>The cookies of each host ("name=value; name2=value2"), as the browser keeps them.</summary>
	public sealed class CookieManager : Java.Lang.Object
	{
		readonly Dictionary<string, Dictionary<string, string>> _cookies = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		CookieManager() { }

		public static CookieManager Instance { get; } = new CookieManager();

		static string HostOf(string pUrl) => Uri.TryCreate(pUrl ?? "", UriKind.Absolute, out Uri cUri) ? cUri.Authority : pUrl ?? "";

		public string GetCookie(string url)
		{
			lock (_cookies)
				return _cookies.TryGetValue(HostOf(url), out var c) && c.Count > 0 ? string.Join("; ", c.Select(p => p.Key + "=" + p.Value)) : null;
		}

		/// <summary>
		/// Keeps only the name=value pair before the first ';', keyed by the URL's authority, so
		/// Expires, Path and Domain are ignored, unlike Android's CookieManager, which honors them.
		/// </summary>
		public void SetCookie(string url, string value)
		{
			string cPair = (value ?? "").Split(';')[0];
			int nEq = cPair.IndexOf('=');
			if (nEq <= 0)
				return;
			lock (_cookies)
			{
				if (!_cookies.TryGetValue(HostOf(url), out var c))
					_cookies[HostOf(url)] = c = new Dictionary<string, string>();
				c[cPair.Substring(0, nEq).Trim()] = cPair.Substring(nEq + 1).Trim();
			}
		}

		public void RemoveAllCookie() { lock (_cookies) _cookies.Clear(); }
	}

	public interface IWebResourceRequest : Android.Runtime.IJavaObject
	{
		Android.Net.Uri Url { get; }
	}

	sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
	{
		public WebResourceRequest(string pUrl) { Url = Android.Net.Uri.Parse(pUrl); }
		public Android.Net.Uri Url { get; }
	}

	public class WebResourceResponse : Java.Lang.Object
	{
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool DomStorageEnabled { get; set; }
		public bool JavaScriptEnabled { get; set; }
	}

	/// <summary>A field or button of a form on the page.</summary>
	public sealed class WebField
	{
		public string Type { get; internal set; }
		public string Name { get; internal set; }
		public string Label { get; internal set; }
		public string Value { get; internal set; }
		internal int Form;
	}

	public class WebView : Android.Views.View
	{
		static readonly HttpClient _http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });
		static readonly Regex _attribute = new Regex("([\\w-]+)\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]+))");
		WebViewClient _client = new WebViewClient();
		readonly Dictionary<string, Java.Lang.Object> _interfaces = new Dictionary<string, Java.Lang.Object>();
		readonly List<(string Method, string Action)> _forms = new List<(string, string)>();
		int _load;

		public WebView(Context context) : base(context) { }

		public WebSettings Settings { get; } = new WebSettings();
		public string Url { get; private set; }
		public string Html { get; private set; } = "";
		/// <summary>The page's text, a line per block.</summary>
		public IReadOnlyList<string> Lines { get; private set; } = new string[0];
		/// <summary>The form fields shown (hidden ones are sent, not shown) and the buttons.</summary>
		public IReadOnlyList<WebField> Fields => _fields.Where(f => f.Type != "hidden").ToList();
		List<WebField> _fields = new List<WebField>();

		public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) { _interfaces[interfaceName] = obj; }
		public void SetWebViewClient(WebViewClient client) { _client = client; }
		/// <summary>What is being loaded is dropped.</summary>
		public void StopLoading() { Interlocked.Increment(ref _load); }

		public void LoadUrl(string url)
		{
			if (url != null && url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
				RunScript(url);
			else
				Load("GET", url, null);
		}

		public void SetField(WebField pField, string pValue) { pField.Value = pValue; }

		/// <summary>Sends the button's form: its fields (and the button's own name) to its action.</summary>
		public void Submit(WebField pButton)
		{
			var (cMethod, cAction) = _forms[pButton.Form];
			var cPairs = _fields.Where(f => f.Form == pButton.Form && f.Type != "submit" && f.Name != "" || f == pButton && f.Name != "")
				.Select(f => Uri.EscapeDataString(f.Name) + "=" + Uri.EscapeDataString(f.Value ?? ""));
			string cData = string.Join("&", cPairs);
			string cUrl = new Uri(new Uri(Url), cAction == "" ? Url : WebUtility.HtmlDecode(cAction)).ToString();
			if (cMethod == "POST")
				Load("POST", cUrl, cData);
			else
				Load("GET", cUrl.Split('?')[0] + "?" + cData, null);
		}

		void Load(string pMethod, string pUrl, string pBody)
		{
			int nLoad = Interlocked.Increment(ref _load);
			// Android starts a load after the call that asked for it has returned.
			Host.Post(() => Task.Run(() => Fetch(nLoad, pMethod, pUrl, pBody)));
		}

		async Task Fetch(int pLoad, string pMethod, string pUrl, string pBody)
		{
			string cUrl = pUrl;
			try
			{
				string cHtml = "";
				for (int nHop = 0; cUrl != "about:blank" && nHop < 10 && pLoad == _load; nHop++)
				{
					// The returned response is discarded and the request always goes to the
					// network, unlike Android, which uses a non-null WebResourceResponse in place
					// of the network load.
					_client.ShouldInterceptRequest(this, new WebResourceRequest(cUrl));
					if (nHop == 0)
						Host.Post(() => { Url = cUrl; _client.OnPageStarted(this, cUrl, null); });
					var cRequest = new HttpRequestMessage(new HttpMethod(pMethod), cUrl);
					string cCookie = CookieManager.Instance.GetCookie(cUrl);
					if (cCookie != null)
						cRequest.Headers.TryAddWithoutValidation("Cookie", cCookie);
					if (pBody != null)
						cRequest.Content = new StringContent(pBody, Encoding.UTF8, "application/x-www-form-urlencoded");
					HttpResponseMessage cResponse = await _http.SendAsync(cRequest);
					if (cResponse.Headers.TryGetValues("Set-Cookie", out var cSet))
						foreach (string c in cSet)
							CookieManager.Instance.SetCookie(cUrl, c);
					if ((int)cResponse.StatusCode >= 300 && (int)cResponse.StatusCode < 400 && cResponse.Headers.Location != null)
					{
						cUrl = new Uri(new Uri(cUrl), cResponse.Headers.Location).ToString();
						pMethod = "GET";
						pBody = null;
						continue;
					}
					cHtml = await cResponse.Content.ReadAsStringAsync();
					break;
				}
				Host.Post(() =>
				{
					if (pLoad != _load)
						return;
					Url = cUrl;
					Show(cHtml);
					_client.OnPageFinished(this, cUrl);
				});
			}
			catch (Exception ex)
			{
				// Every exception is reported as ClientError.Connect, where Android reports the
				// kind of failure, such as HostLookup or Timeout.
				Host.Post(() => _client.OnReceivedError(this, ClientError.Connect, ex.Message, cUrl));
			}
		}

		/// <summary>Keeps the page: its text lines, forms and fields.</summary>
		void Show(string pHtml)
		{
			Html = pHtml ?? "";
			string cBody = Regex.Replace(Html, "<(script|style|head)\\b.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			_forms.Clear();
			var cFields = new List<WebField>();
			foreach (Match cForm in Regex.Matches(cBody, "<form\\b([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
			{
				var cAttrs = Attributes(cForm.Groups[1].Value);
				_forms.Add(((Get(cAttrs, "method") ?? "GET").ToUpperInvariant(), Get(cAttrs, "action") ?? ""));
				foreach (Match cItem in Regex.Matches(cForm.Groups[2].Value, "<input\\b([^>]*)>|<button\\b([^>]*)>(.*?)</button>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
				{
					var cItemAttrs = Attributes(cItem.Groups[1].Success ? cItem.Groups[1].Value : cItem.Groups[2].Value);
					string cType = (Get(cItemAttrs, "type") ?? (cItem.Groups[1].Success ? "text" : "submit")).ToLowerInvariant();
					string cText = cItem.Groups[3].Success ? Text(cItem.Groups[3].Value) : null;
					cFields.Add(new WebField
					{
						Type = cType,
						Name = Get(cItemAttrs, "name") ?? "",
						Value = WebUtility.HtmlDecode(Get(cItemAttrs, "value") ?? ""),
						Label = cText ?? Get(cItemAttrs, "placeholder") ?? Get(cItemAttrs, "value") ?? Get(cItemAttrs, "name") ?? cType,
						Form = _forms.Count - 1,
					});
				}
			}
			_fields = cFields;
			string cText2 = Regex.Replace(cBody, "<(input|button)\\b[^>]*>(.*?</button>)?", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			cText2 = Regex.Replace(cText2, "</?(p|div|h\\d|br|li|tr|form|label|title|noscript)\\b[^>]*>", "\n", RegexOptions.IgnoreCase);
			Lines = Text(cText2).Split('\n').Select(l => l.Trim()).Where(l => l != "").ToList();
		}

		static string Text(string pHtml) => WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(pHtml, "<[^>]*>", ""), "[ \\t\\r]+", " "));

		static Dictionary<string, string> Attributes(string pText)
		{
			var cAttrs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (Match m in _attribute.Matches(pText))
				cAttrs[m.Groups[1].Value] = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Success ? m.Groups[4].Value : m.Groups[5].Value;
			return cAttrs;
		}

		static string Get(Dictionary<string, string> pAttrs, string pName) => pAttrs.TryGetValue(pName, out string c) ? c : null;

		/// <summary>window.NAME.method(...): the added interface's exported method gets the page's HTML (on the bridge's thread).</summary>
		void RunScript(string pScript)
		{
			Match cCall = Regex.Match(pScript, "window\\.(\\w+)\\.(\\w+)\\(");
			if (!cCall.Success || !_interfaces.TryGetValue(cCall.Groups[1].Value, out Java.Lang.Object cTarget))
				return;
			// Chooses by Export name or method name with one parameter and never checks
			// JavascriptInterfaceAttribute, which Android requires on exposed methods.
			MethodInfo cMethod = cTarget.GetType().GetMethods().FirstOrDefault(m =>
				(m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name ?? m.Name) == cCall.Groups[2].Value && m.GetParameters().Length == 1);
			string cHtml = "<html>" + Html + "</html>";
			if (cMethod != null)
				Task.Run(() => cMethod.Invoke(cTarget, new object[] { cHtml }));
		}
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request) => null;
		public virtual void OnPageFinished(WebView view, string url) { }
		public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
		public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
	}
}
