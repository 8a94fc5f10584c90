// Stand-in for Xamarin.Forms.Platform.Android's Forms class (Xamarin.Forms.Forms.Init and friends),
// which cannot be used without the real Mono.Android. Forms.Init does what the real one does for
// the app: it sets Device.PlatformServices (PlatformServices below, running on the stand-in's one
// UI thread), Device.Info and the idiom, registers an ISystemResourcesProvider in DependencyService,
// and registers every [assembly: ExportRenderer] and [assembly: Dependency] of the app's assemblies
// through Registrar.RegisterAll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public enum AndroidTitleBarVisibility
	{
		Default = 0,
		Never = 1,
	}

	public class ViewInitializedEventArgs : EventArgs
	{
		public global::Android.Views.View NativeView { get; internal set; }
		public VisualElement View { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
		{
		}

		public ExportRendererAttribute(Type handler, Type target, Type[] supportedVisuals) : base(handler, target, supportedVisuals)
		{
		}
	}

	public static class Forms
	{
		static bool _registered;

		public static Context Context { get; private set; }
		public static bool IsInitialized { get; private set; }
		public static AndroidTitleBarVisibility TitleBarVisibility { get; private set; }

		public static event EventHandler<ViewInitializedEventArgs> ViewInitialized;

		public static void Init(Context activity, Bundle bundle)
		{
			Context = activity;
			Device.PlatformServices = new PlatformServices(activity);
			Device.Info = new StandInDeviceInfo();
			// The idiom is always Phone in this stub, unlike Xamarin.Forms, which picks Tablet
			// when the screen's smallest width is 600 dp or more.
			Device.SetIdiom(TargetIdiom.Phone);
			// The direction is fixed to left-to-right here, whereas Xamarin.Forms takes it from
			// the device's layout direction.
			Device.SetFlowDirection(FlowDirection.LeftToRight);
			if (!_registered)
			{
				_registered = true;
				DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
				Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
			}
			IsInitialized = true;
		}

		public static void SetTitleBarVisibility(AndroidTitleBarVisibility visibility)
		{
			TitleBarVisibility = visibility;
		}

		internal static void SendViewInitialized(VisualElement pElement, global::Android.Views.View pNativeView)
		{
			ViewInitialized?.Invoke(pElement, new ViewInitializedEventArgs { View = pElement, NativeView = pNativeView });
		}

		/// <summary>The styles Android gives Device.Styles.</summary>
		sealed class SystemResourcesProvider : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources()
			{
				var cResources = new ResourceDictionary();
				cResources[Device.Styles.TitleStyleKey] = LabelStyle(24);
				cResources[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
				cResources[Device.Styles.BodyStyleKey] = LabelStyle(16);
				cResources[Device.Styles.CaptionStyleKey] = LabelStyle(12);
				cResources[Device.Styles.ListItemTextStyleKey] = LabelStyle(17);
				cResources[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
				return cResources;
			}

			static Style LabelStyle(double pFontSize)
			{
				var cStyle = new Style(typeof(Label));
				cStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = pFontSize });
				return cStyle;
			}
		}

		sealed class StandInDeviceInfo : DeviceInfo
		{
			public override Size PixelScreenSize => new Size(Host.WidthPixels, Host.HeightPixels);
			public override Size ScaledScreenSize => new Size(Host.WidthPixels / Host.Density, Host.HeightPixels / Host.Density);
			public override double ScalingFactor => Host.Density;
		}
	}

	/// <summary>Forms' platform services on the stand-in: one UI thread, timers, named sizes, assemblies.</summary>
	internal sealed class PlatformServices : IPlatformServices
	{
		readonly Context _context;
		static readonly HttpClient _http = new HttpClient();

		internal PlatformServices(Context pContext)
		{
			_context = pContext;
		}

		public bool IsInvokeRequired => !Host.IsUiThread;

		/// <summary>
		/// The theme is always Light here, unlike Xamarin.Forms, which gives Dark when the device
		/// is in night mode.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread(Action action) => Host.Post(action);

		public Ticker CreateTicker() => new UiTicker();

		/// <summary>
		/// The app's assemblies, as Android has them all loaded at start: the loaded ones, plus
		/// everything the activity's assembly references, transitively.
		/// </summary>
		public Assembly[] GetAssemblies()
		{
			var cFound = new Dictionary<string, Assembly>();
			foreach (Assembly cAssembly in AppDomain.CurrentDomain.GetAssemblies())
				cFound[cAssembly.GetName().Name] = cAssembly;
			var cPending = new Queue<Assembly>();
			if (_context != null)
				cPending.Enqueue(_context.GetType().Assembly);
			if (Assembly.GetEntryAssembly() != null)
				cPending.Enqueue(Assembly.GetEntryAssembly());
			var cSeen = new HashSet<string>();
			while (cPending.Count > 0)
			{
				Assembly cAssembly = cPending.Dequeue();
				if (!cSeen.Add(cAssembly.GetName().Name))
					continue;
				cFound[cAssembly.GetName().Name] = cAssembly;
				foreach (AssemblyName cName in cAssembly.GetReferencedAssemblies())
				{
					if (cSeen.Contains(cName.Name) || IsFramework(cName.Name))
						continue;
					try
					{
						cPending.Enqueue(Assembly.Load(cName));
					}
					catch (Exception)
					{
						// An assembly that cannot be loaded has nothing to register.
					}
				}
			}
			return cFound.Values.ToArray();
		}

		static bool IsFramework(string pName) =>
			pName.StartsWith("System", StringComparison.Ordinal) || pName.StartsWith("Microsoft", StringComparison.Ordinal)
			|| pName == "netstandard" || pName == "mscorlib" || pName.StartsWith("xunit", StringComparison.Ordinal);

		public string GetHash(string input)
		{
			using (var cMd5 = MD5.Create())
			{
				byte[] cHash = cMd5.ComputeHash(Encoding.UTF8.GetBytes(input));
				return string.Concat(cHash.Select(b => b.ToString("x2")));
			}
		}

		public string GetMD5Hash(string input) => GetHash(input);

		/// <summary>Android's sizes for the named font sizes.</summary>
		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 14;
				case NamedSize.Medium: return 17;
				case NamedSize.Large: return 22;
				case NamedSize.Body: return 16;
				case NamedSize.Caption: return 12;
				case NamedSize.Header: return 96;
				case NamedSize.Title: return 24;
				case NamedSize.Subtitle: return 16;
				default: return 14;
			}
		}

		public Color GetNamedColor(string name) => Color.Default;

		public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			HttpResponseMessage cResponse = await _http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
			if (!cResponse.IsSuccessStatusCode)
				return null;
			return await cResponse.Content.ReadAsStreamAsync().ConfigureAwait(false);
		}

		public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage(Path.Combine(Host.StorageRoot, "isolated"));

		/// <summary>
		/// This stub only prints the address, whereas Xamarin.Forms starts an activity to view it.
		/// </summary>
		public void OpenUriAction(Uri uri) => Host.Print("[open] " + uri);

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer cTimer = null;
			cTimer = new Timer(_ => Host.Post(() =>
			{
				if (!callback())
					cTimer.Dispose();
			}), null, interval, interval);
		}

		public void QuitApplication()
		{
			var cTop = Host.TopActivity;
			if (cTop != null)
				Host.Post(() => Host.Destroy(cTop));
		}

		/// <summary>
		/// Every view gets 0 by 0 here, whereas Xamarin.Forms measures the native view.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

		sealed class UiTicker : Ticker
		{
			Timer _timer;

			protected override void EnableTimer()
			{
				_timer = new Timer(_ => Host.Post(() => SendSignals()), null, 16, 16);
			}

			protected override void DisableTimer()
			{
				_timer?.Dispose();
				_timer = null;
			}
		}

		sealed class FolderStorage : IIsolatedStorageFile
		{
			readonly string _root;

			internal FolderStorage(string pRoot)
			{
				_root = pRoot;
				Directory.CreateDirectory(_root);
			}

			string Full(string pPath) => Path.Combine(_root, pPath);

			public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));
			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
		}
	}
}

namespace Xamarin
{
	/// <summary>Stand-in for Xamarin.Forms.Maps.Android's FormsMaps: there is no map SDK to start.</summary>
	public static class FormsMaps
	{
		public static bool IsInitialized { get; private set; }

		public static void Init(Android.App.Activity activity, Bundle bundle)
		{
			IsInitialized = true;
		}
	}
}

namespace Xamarin.Essentials
{
	/// <summary>Stand-in for the Android part of Xamarin.Essentials' Platform.</summary>
	public static class Platform
	{
		public static Android.App.Activity CurrentActivity { get; private set; }

		/// <summary>
		/// This stub only keeps the activity it is given. Xamarin.Essentials also registers
		/// lifecycle callbacks on the application, so its CurrentActivity follows whichever
		/// activity is current.
		/// </summary>
		public static void Init(Android.App.Activity activity, Bundle bundle)
		{
			CurrentActivity = activity;
		}
	}
}
