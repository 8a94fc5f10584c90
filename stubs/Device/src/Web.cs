// Part of the phone stand-in (stubs/Device): a web view on the screen. As Android's platform does
// when the view is first drawn, its renderer (the head's ExportRenderer for it, else the stand-in's
// WebViewRenderer) is made and given the element; the renderer's native web view (stubs/Android's
// Android.Webkit.WebView) loads the page. The page's text is drawn under it, its form fields take
// typed text and its buttons send the form.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Webkit;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using FormsWebView = Xamarin.Forms.WebView;

namespace FenteRio.Device
{
	internal sealed partial class ScreenWriter
	{
		static readonly ConditionalWeakTable<FormsWebView, WebView> _webViews = new ConditionalWeakTable<FormsWebView, WebView>();

		void WebPage(FormsWebView pWeb)
		{
			WebView cNative = NativeOf(pWeb);
			if (cNative == null)
				return;
			_indent++;
			foreach (string cLine in cNative.Lines)
				Line("| " + cLine);
			foreach (WebField cField in cNative.Fields)
			{
				WebField cThis = cField;
				if (cField.Type == "submit" || cField.Type == "button")
					Touch("web button", pWeb, cField.Label, () => cNative.Submit(cThis));
				else
					Touch(cField.Type == "password" ? "web password" : "web entry", pWeb,
						cField.Label + ": " + (cField.Type == "password" ? "\"" + new string('*', (cField.Value ?? "").Length) + "\"" : "\"" + cField.Value + "\""),
						null, t => cNative.SetField(cThis, t));
			}
			_indent--;
		}

		static WebView NativeOf(FormsWebView pWeb)
		{
			if (_webViews.TryGetValue(pWeb, out WebView cKnown))
				return cKnown;
			Type cType = Registrar.Registered.GetHandlerType(pWeb.GetType()) ?? typeof(WebViewRenderer);
			ConstructorInfo cWithContext = cType.GetConstructor(new[] { typeof(Android.Content.Context) });
			object cRenderer = cWithContext != null && Xamarin.Forms.Forms.Context != null
				? cWithContext.Invoke(new object[] { Xamarin.Forms.Forms.Context })
				: Activator.CreateInstance(cType);
			cType.GetMethod("SetElement", new[] { typeof(FormsWebView) }).Invoke(cRenderer, new object[] { pWeb });
			WebView cNative = cType.GetProperty("Control").GetValue(cRenderer) as WebView;
			_webViews.Add(pWeb, cNative);
			return cNative;
		}
	}
}
