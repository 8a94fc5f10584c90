// Stand-in for Xamarin.Forms.Platform.Android (and Xamarin.Forms.Maps.Android's MapRenderer): the
// activity that hosts a Forms app, and the renderer base classes the heads derive from. Nothing is
// drawn: a renderer given an element (SetElement) raises OnElementChanged with it, as the real
// ones do, and keeps the native control set on it.
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.OS;
using Android.StandIn;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>
	/// The activity that hosts a Forms app. LoadApplication makes the app current and starts it;
	/// OnPause puts it to sleep and OnResume after a pause resumes it; the back key goes to the
	/// app's pages first.
	/// </summary>
	public class FormsApplicationActivity : Activity
	{
		Application _application;
		bool _sleeping;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		protected void LoadApplication(Application application)
		{
			if (application == null)
				throw new ArgumentNullException(nameof(application));
			_application = application;
			Xamarin.Forms.Application.Current = application;
			application.SendStart();
		}

		protected override void OnPause()
		{
			base.OnPause();
			if (_application != null && !_sleeping)
			{
				_sleeping = true;
				_application.SendSleep();
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
			if (_application != null && _sleeping)
			{
				_sleeping = false;
				_application.SendResume();
			}
		}

		public override void OnBackPressed()
		{
			if (_application != null && _application.MainPage != null)
			{
				if (_application.MainPage.Navigation.ModalStack.Count > 0)
				{
					_application.MainPage.Navigation.PopModalAsync();
					return;
				}
				if (_application.MainPage.SendBackButtonPressed())
					return;
			}
			base.OnBackPressed();
		}
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public static class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid(this Color self)
		{
			if (self.IsDefault)
				return global::Android.Graphics.Color.Black;
			return new global::Android.Graphics.Color((byte)(self.R * 255), (byte)(self.G * 255), (byte)(self.B * 255), (byte)(self.A * 255));
		}
	}

	public static class ContextExtensions
	{
		public static float ToPixels(this Context self, double dp) => (float)Math.Round(dp * Host.Density);
	}

	public class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup where TElement : VisualElement
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use VisualElementRenderer(Context) instead.")]
		protected VisualElementRenderer() : base(Xamarin.Forms.Forms.Context) { }
		protected VisualElementRenderer(Context context) : base(context) { }

		public TElement Element { get; private set; }

		/// <summary>Gives the renderer its element: OnElementChanged, then property changes are passed on.</summary>
		public void SetElement(TElement element)
		{
			TElement cOld = Element;
			if (cOld != null)
				cOld.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged(new ElementChangedEventArgs<TElement>(cOld, element));
			Forms.SendViewInitialized(element, this);
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
		/// <summary>
		/// Nothing is placed here, unlike Xamarin.Forms, whose renderers lay the native control out
		/// over their own bounds.
		/// </summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b) { }
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
		protected ViewRenderer() { }
		protected ViewRenderer(Context context) : base(context) { }

		public TNativeView Control { get; private set; }

		protected void SetNativeControl(TNativeView control)
		{
			Control = control;
			AddView(control);
		}
	}

	public class ViewRenderer : ViewRenderer<View, AView>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
		public ViewRenderer() { }
		public ViewRenderer(Context context) : base(context) { }
	}

	public class FormsEditText : global::Android.Widget.EditText
	{
		public FormsEditText(Context context) : base(context) { }
	}

	/// <summary>The renderers below create their native control when given an element, as the real ones do.</summary>
	public class LabelRenderer : ViewRenderer<Label, global::Android.Widget.TextView>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use LabelRenderer(Context) instead.")]
		public LabelRenderer() { }
		public LabelRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
			// Text is copied once, and later changes to the label do not reach the TextView.
			// Xamarin.Forms follows each change and also applies color and font.
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Widget.TextView(Context) { Text = e.NewElement.Text });
			base.OnElementChanged(e);
		}
	}

	public class ImageRenderer : ViewRenderer<Image, global::Android.Widget.ImageView>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use ImageRenderer(Context) instead.")]
		public ImageRenderer() { }
		public ImageRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
		{
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Widget.ImageView(Context));
			base.OnElementChanged(e);
		}
	}

	public class SwitchRenderer : ViewRenderer<Switch, global::Android.Widget.Switch>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use SwitchRenderer(Context) instead.")]
		public SwitchRenderer() { }
		public SwitchRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
		{
			// IsToggled is copied once, and the native switch's own toggling is not written back.
			// Xamarin.Forms keeps both in step.
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Widget.Switch(Context) { Checked = e.NewElement.IsToggled });
			base.OnElementChanged(e);
		}
	}

	public class TimePickerRenderer : ViewRenderer<TimePicker, global::Android.Widget.EditText>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use TimePickerRenderer(Context) instead.")]
		public TimePickerRenderer() { }
		public TimePickerRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
		{
			// The EditText stays empty and opens no picker, unlike Xamarin.Forms, which shows the
			// time and opens a dialog on tap.
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Widget.EditText(Context));
			base.OnElementChanged(e);
		}
	}

	public class DatePickerRenderer : ViewRenderer<DatePicker, global::Android.Widget.EditText>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use DatePickerRenderer(Context) instead.")]
		public DatePickerRenderer() { }
		public DatePickerRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
		{
			// The EditText stays empty and opens no picker, unlike Xamarin.Forms, which shows the
			// date and opens a dialog on tap.
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Widget.EditText(Context));
			base.OnElementChanged(e);
		}
	}

	public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use EditorRenderer(Context) instead.")]
		public EditorRenderer() { }
		public EditorRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
		{
			// Text is copied once, and edits on either side are not passed to the other, unlike
			// Xamarin.Forms, which keeps them in step.
			if (Control == null && e.NewElement != null)
				SetNativeControl(new FormsEditText(Context) { Text = e.NewElement.Text });
			base.OnElementChanged(e);
		}
	}

	public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use WebViewRenderer(Context) instead.")]
		public WebViewRenderer() { }
		public WebViewRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
		{
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Webkit.WebView(Context));
			base.OnElementChanged(e);
			Load();
		}

		/// <summary>The native control loads the element's address, now and when it changes.</summary>
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == WebView.SourceProperty.PropertyName)
				Load();
		}

		void Load()
		{
			// Only an address source loads. An HTML source leaves the view blank here, unlike
			// Xamarin.Forms, which loads its markup.
			if (Control != null && Element?.Source is UrlWebViewSource cSource)
				Control.LoadUrl(cSource.Url);
		}
	}

	public class ListViewRenderer : ViewRenderer<ListView, global::Android.Widget.ListView>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use ListViewRenderer(Context) instead.")]
		public ListViewRenderer() { }
		public ListViewRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
		{
			// No adapter is set, so the list's items are never shown, unlike Xamarin.Forms.
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Widget.ListView(Context));
			base.OnElementChanged(e);
		}
	}

	public class ProgressBarRenderer : ViewRenderer<ProgressBar, global::Android.Widget.ProgressBar>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use ProgressBarRenderer(Context) instead.")]
		public ProgressBarRenderer() { }
		public ProgressBarRenderer(Context context) : base(context) { }

		protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
		{
			// The element's Progress is never passed to the native bar, unlike Xamarin.Forms.
			if (Control == null && e.NewElement != null)
				SetNativeControl(new global::Android.Widget.ProgressBar(Context));
			base.OnElementChanged(e);
		}
	}

	public class FrameRenderer : VisualElementRenderer<Frame>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use FrameRenderer(Context) instead.")]
		public FrameRenderer() { }
		public FrameRenderer(Context context) : base(context) { }
	}
}

namespace Xamarin.Forms.Maps.Android
{
	using Xamarin.Forms.Platform.Android;

	/// <summary>A map view without a map SDK behind it: its GoogleMap keeps the markers added.</summary>
	public class MapView : global::Android.Views.View
	{
		public MapView(global::Android.Content.Context context) : base(context) { }

		internal global::Android.Gms.Maps.GoogleMap Map { get; } = new global::Android.Gms.Maps.GoogleMap();
	}

	public class MapRenderer : ViewRenderer<Map, MapView>
	{
		[Obsolete("This constructor is obsolete as of version 2.5. Please use MapRenderer(Context) instead.")]
		public MapRenderer() { }
		public MapRenderer(global::Android.Content.Context context) : base(context) { }

		protected global::Android.Gms.Maps.GoogleMap NativeMap => Control?.Map;

		protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
		{
			if (Control == null && e.NewElement != null)
				SetNativeControl(new MapView(Context));
			base.OnElementChanged(e);
		}
	}
}
