// Stand-in for the Android device and system (no Android here): the one UI thread (main looper),
// the device readings, the preferences store, the running services and registered receivers, and
// the calls a driver makes in place of the system (launching an activity, backgrounding it,
// sending a broadcast). The readings are plain values, set from the environment at start:
//   FENTERIO_GPS="lat,lon"          a GPS fix (none when unset; SetGps moves the phone: it sets it)
//   FENTERIO_BEACONS="uuid:major:minor:rssi:uniqueId[:txPower];..."  beacons in range (Libraries/SyvezaSdk.cs)
//   FENTERIO_LOCATION=on|off        location providers enabled (default on)
//   FENTERIO_BLUETOOTH=on|off       Bluetooth adapter state (default on)
//   FENTERIO_NETWORK=wifi|mobile|none   active network (default wifi)
//   FENTERIO_PERMISSIONS=grant|deny the user's answer to permission prompts (default grant)
//   FENTERIO_SDK=29                 Build.VERSION.SdkInt (default 29)
//   FENTERIO_STORAGE=/path          folder standing for external storage (default a temp folder)
//   FENTERIO_FINGERPRINT=match|nomatch|none  the fingerprint sensor: the finger put on it is
//                                   recognised, or not; none: no sensor (default none)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.StandIn
{
	/// <summary>The phone: its readings, its one UI thread, and what the system does for an app.</summary>
	public static class Host
	{
		static Host()
		{
			LocationEnabled = !IsOff(System.Environment.GetEnvironmentVariable("FENTERIO_LOCATION"));
			BluetoothOn = !IsOff(System.Environment.GetEnvironmentVariable("FENTERIO_BLUETOOTH"));
			Network = (System.Environment.GetEnvironmentVariable("FENTERIO_NETWORK") ?? "wifi").Trim().ToLowerInvariant();
			GrantPermissions = (System.Environment.GetEnvironmentVariable("FENTERIO_PERMISSIONS") ?? "grant").Trim().ToLowerInvariant() != "deny";
			int sdk;
			SdkInt = int.TryParse(System.Environment.GetEnvironmentVariable("FENTERIO_SDK"), out sdk) ? sdk : 29;
			Fingerprint = (System.Environment.GetEnvironmentVariable("FENTERIO_FINGERPRINT") ?? "none").Trim().ToLowerInvariant();
			StorageRoot = System.Environment.GetEnvironmentVariable("FENTERIO_STORAGE");
			if (string.IsNullOrEmpty(StorageRoot))
				StorageRoot = Path.Combine(Path.GetTempPath(), "fenterio-host");
		}

		static bool IsOff(string pValue)
		{
			if (pValue == null)
				return false;
			string cValue = pValue.Trim().ToLowerInvariant();
			return cValue == "off" || cValue == "0" || cValue == "false" || cValue == "no";
		}

		public static double[] ParseGps(string pValue)
		{
			if (string.IsNullOrWhiteSpace(pValue))
				return null;
			string[] cParts = pValue.Split(',');
			double cLat, cLon;
			if (cParts.Length == 2
				&& double.TryParse(cParts[0].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out cLat)
				&& double.TryParse(cParts[1].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out cLon))
				return new[] { cLat, cLon };
			return null;
		}

		// ---- readings ----

		/// <summary>
		/// The GPS fix { latitude, longitude }, or null when the phone has none: the FENTERIO_GPS
		/// setting, which the package stand-ins (Xamarin.Essentials, Plugin.Geolocator) read too.
		/// </summary>
		public static double[] Gps
		{
			get { return ParseGps(System.Environment.GetEnvironmentVariable("FENTERIO_GPS")); }
			set { System.Environment.SetEnvironmentVariable("FENTERIO_GPS", value == null ? null : string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:R},{1:R}", value[0], value[1])); }
		}
		public static bool LocationEnabled { get; set; }
		public static bool BluetoothOn { get; set; }
		/// <summary>"wifi", "mobile" or "none".</summary>
		public static string Network { get; set; }
		public static bool GrantPermissions { get; set; }
		public static int SdkInt { get; set; }
		public static string StorageRoot { get; set; }
		/// <summary>"match", "nomatch" or "none".</summary>
		public static string Fingerprint { get; set; }
		public static string PackageName { get; set; } = "com.fenterio";
		public static float Density { get; set; } = 3.0f;
		public static int WidthPixels { get; set; } = 1080;
		public static int HeightPixels { get; set; } = 1920;

		/// <summary>
		/// Reads the app's manifest, when its assembly carries Properties/AndroidManifest.xml as the
		/// resource "AndroidManifest.xml": the package name and the permissions it declares.
		/// </summary>
		public static void LoadManifest(Assembly pAssembly)
		{
			using (Stream cStream = pAssembly.GetManifestResourceStream("AndroidManifest.xml"))
			{
				if (cStream == null)
					return;
				var cManifest = System.Xml.Linq.XDocument.Load(cStream).Root;
				System.Xml.Linq.XNamespace cAndroid = "http://schemas.android.com/apk/res/android";
				PackageName = (string)cManifest.Attribute("package") ?? PackageName;
				Declared = new HashSet<string>(cManifest.Elements("uses-permission").Select(e => (string)e.Attribute(cAndroid + "name")));
			}
		}

		/// <summary>Permissions the manifest declares (null when no manifest was read: all may be asked for).</summary>
		public static HashSet<string> Declared { get; private set; }

		/// <summary>Permissions the user has granted so far.</summary>
		public static readonly HashSet<string> Granted = new HashSet<string>();

		/// <summary>Each notification as printed, in order.</summary>
		public static readonly List<string> Notifications = new List<string>();

		/// <summary>Where the host prints (notifications, dialogs, log lines).</summary>
		public static TextWriter Out { get; set; } = Console.Out;

		internal static void Print(string pLine)
		{
			lock (Out)
			{
				Out.WriteLine(pLine);
				Out.Flush();
			}
		}

		// ---- the UI thread ----

		static Thread _uiThread;
		static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
		static readonly object _startLock = new object();

		public static bool IsUiThread => Thread.CurrentThread == _uiThread;

		static void EnsureUiThread()
		{
			lock (_startLock)
			{
				if (_uiThread != null)
					return;
				_uiThread = new Thread(Loop) { IsBackground = true, Name = "main" };
				_uiThread.Start();
			}
		}

		static void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
			foreach (Action cAction in _queue.GetConsumingEnumerable())
			{
				try
				{
					cAction();
				}
				catch (Exception ex)
				{
					// Android would stop the app here; the stand-in prints the exception and goes on.
					Print("FATAL EXCEPTION: main " + ex);
				}
			}
		}

		/// <summary>Queues an action on the UI thread (Looper.MainLooper).</summary>
		public static void Post(Action pAction)
		{
			EnsureUiThread();
			_queue.Add(pAction);
		}

		/// <summary>Runs an action on the UI thread and waits for it; an exception is rethrown here.</summary>
		public static void Invoke(Action pAction)
		{
			if (IsUiThread)
			{
				pAction();
				return;
			}
			Exception cError = null;
			using (var cDone = new ManualResetEventSlim())
			{
				Post(() =>
				{
					try { pAction(); }
					catch (Exception ex) { cError = ex; }
					finally { cDone.Set(); }
				});
				cDone.Wait();
			}
			if (cError != null)
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(cError).Throw();
		}

		public static T Invoke<T>(Func<T> pFunc)
		{
			T cResult = default(T);
			Invoke(() => { cResult = pFunc(); });
			return cResult;
		}

		/// <summary>Waits until everything queued on the UI thread so far has run.</summary>
		public static void Drain()
		{
			Invoke(() => { });
		}

		sealed class UiSynchronizationContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => Host.Post(() => d(state));
			public override void Send(SendOrPostCallback d, object state) => Host.Invoke(() => d(state));
			public override SynchronizationContext CreateCopy() => this;
		}

		// ---- preferences ----

		internal static readonly Dictionary<string, object> Preferences = new Dictionary<string, object>();

		/// <summary>The app's data is cleared (a fresh install): its preferences are gone.</summary>
		public static void ClearPreferences()
		{
			lock (Preferences) Preferences.Clear();
		}

		// ---- activities ----

		static readonly List<Activity> _activities = new List<Activity>();

		/// <summary>The activity on top, or null.</summary>
		public static Activity TopActivity
		{
			get { lock (_activities) return _activities.LastOrDefault(); }
		}

		/// <summary>
		/// Launches an activity as the system does: creates it and runs OnCreate, OnStart and
		/// OnResume on the UI thread. An activity with LaunchMode SingleTop already on top gets
		/// OnNewIntent instead.
		/// </summary>
		public static Activity Launch(Type pActivityType, Intent pIntent = null)
		{
			Intent cIntent = pIntent ?? new Intent(Intent.ActionMain);
			cIntent.ComponentType = pActivityType;
			return Invoke(() => LaunchOnUi(pActivityType, cIntent));
		}

		public static T Launch<T>(Intent pIntent = null) where T : Activity => (T)Launch(typeof(T), pIntent);

		/// <summary>The user taps the app's icon: the app's [Activity(MainLauncher = true)] activity is launched.</summary>
		public static Activity LaunchMain(Assembly pApp)
		{
			Type cLauncher = pApp.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			if (cLauncher == null)
				throw new InvalidOperationException(pApp.GetName().Name + " has no MainLauncher activity");
			return Launch(cLauncher, new Intent(Intent.ActionMain));
		}

		internal static Activity LaunchOnUi(Type pActivityType, Intent pIntent)
		{
			if (Declared == null)
				LoadManifest(pActivityType.Assembly);
			Activity cTop = TopActivity;
			var cAttribute = pActivityType.GetCustomAttribute<ActivityAttribute>();
			bool cSingleTop = (cAttribute != null && cAttribute.LaunchMode == Android.Content.PM.LaunchMode.SingleTop)
				|| (pIntent.Flags & ActivityFlags.SingleTop) != 0;
			if (cTop != null && cTop.GetType() == pActivityType && cSingleTop)
			{
				cTop.PerformPause();
				cTop.PerformNewIntent(pIntent);
				cTop.PerformResume();
				return cTop;
			}
			if (cTop != null && !cTop.IsStopped)
			{
				cTop.PerformPause();
				cTop.PerformStop();
			}
			var cActivity = (Activity)Activator.CreateInstance(pActivityType);
			cActivity.Intent = pIntent;
			lock (_activities) _activities.Add(cActivity);
			cActivity.PerformCreate(null);
			cActivity.PerformStart();
			cActivity.PerformResume();
			return cActivity;
		}

		/// <summary>The user leaves the app (home button): OnPause, OnStop.</summary>
		public static void Background(Activity pActivity)
		{
			Invoke(() =>
			{
				if (!pActivity.IsPaused) pActivity.PerformPause();
				if (!pActivity.IsStopped) pActivity.PerformStop();
			});
		}

		/// <summary>The user comes back: OnRestart, OnStart, OnResume.</summary>
		public static void Foreground(Activity pActivity)
		{
			Invoke(() =>
			{
				if (pActivity.IsStopped)
				{
					pActivity.PerformRestart();
					pActivity.PerformStart();
				}
				if (pActivity.IsPaused) pActivity.PerformResume();
			});
		}

		/// <summary>The back key: the activity's OnBackPressed.</summary>
		public static void BackPressed(Activity pActivity)
		{
			Invoke(() => pActivity.OnBackPressed());
		}

		/// <summary>The activity ends: OnPause, OnStop, OnDestroy.</summary>
		public static void Destroy(Activity pActivity)
		{
			Invoke(() =>
			{
				if (!pActivity.IsPaused) pActivity.PerformPause();
				if (!pActivity.IsStopped) pActivity.PerformStop();
				pActivity.PerformDestroy();
				lock (_activities) _activities.Remove(pActivity);
			});
		}

		internal static void MoveToBack(Activity pActivity)
		{
			Post(() =>
			{
				if (!pActivity.IsPaused) pActivity.PerformPause();
				if (!pActivity.IsStopped) pActivity.PerformStop();
			});
		}

		// ---- services ----

		static readonly Dictionary<Type, Service> _services = new Dictionary<Type, Service>();
		static int _startId;

		public static IList<Service> RunningServices
		{
			get { lock (_services) return _services.Values.ToList(); }
		}

		/// <summary>Starts a service as the system does: OnCreate the first time, then OnStartCommand, on the UI thread.</summary>
		internal static ComponentName StartService(Intent pIntent)
		{
			Type cType = pIntent.ComponentType;
			if (cType == null)
				return null;
			Post(() =>
			{
				Service cService;
				bool cNew = false;
				lock (_services)
				{
					if (!_services.TryGetValue(cType, out cService))
					{
						cService = (Service)Activator.CreateInstance(cType);
						_services[cType] = cService;
						cNew = true;
					}
				}
				if (cNew)
					cService.OnCreate();
				cService.OnStartCommand(pIntent, 0, Interlocked.Increment(ref _startId));
			});
			return new ComponentName(PackageName, cType.FullName);
		}

		internal static void StopService(Service pService)
		{
			bool cRemoved;
			lock (_services)
				cRemoved = _services.Remove(pService.GetType());
			if (cRemoved)
				Post(() => pService.OnDestroy());
			// The receivers a service registered go with it (Android unregisters a leaked receiver).
			lock (_receivers)
				foreach (BroadcastReceiver cReceiver in _receiverOwners.Where(o => o.Value == pService).Select(o => o.Key).ToList())
				{
					_receivers.RemoveAll(r => r.Key == cReceiver);
					_receiverOwners.Remove(cReceiver);
				}
		}

		// ---- broadcasts ----

		static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> _receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

		static readonly Dictionary<BroadcastReceiver, Context> _receiverOwners = new Dictionary<BroadcastReceiver, Context>();

		internal static void RegisterReceiver(BroadcastReceiver pReceiver, IntentFilter pFilter, Context pOwner = null)
		{
			lock (_receivers)
			{
				_receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(pReceiver, pFilter));
				if (pOwner != null)
					_receiverOwners[pReceiver] = pOwner;
			}
		}

		internal static void UnregisterReceiver(BroadcastReceiver pReceiver)
		{
			lock (_receivers)
			{
				_receivers.RemoveAll(r => r.Key == pReceiver);
				_receiverOwners.Remove(pReceiver);
			}
		}

		/// <summary>
		/// Sends a broadcast as the system does: to the receivers registered at run time whose filter
		/// has the action, to an explicit receiver class named by the intent, and to the
		/// [BroadcastReceiver] classes of the given assemblies whose [IntentFilter] has the action.
		/// OnReceive runs on the UI thread.
		/// </summary>
		public static void SendBroadcast(Intent pIntent, params Assembly[] pManifestAssemblies)
		{
			var cTargets = new List<BroadcastReceiver>();
			lock (_receivers)
				cTargets.AddRange(_receivers.Where(r => pIntent.Action != null && r.Value != null && r.Value.HasAction(pIntent.Action)).Select(r => r.Key));
			if (pIntent.ComponentType != null && typeof(BroadcastReceiver).IsAssignableFrom(pIntent.ComponentType))
				cTargets.Add((BroadcastReceiver)Activator.CreateInstance(pIntent.ComponentType));
			else if (pIntent.Action != null)
			{
				foreach (Assembly cAssembly in pManifestAssemblies ?? new Assembly[0])
				{
					foreach (Type cType in cAssembly.GetTypes())
					{
						if (!typeof(BroadcastReceiver).IsAssignableFrom(cType) || cType.IsAbstract || cType.GetCustomAttribute<BroadcastReceiverAttribute>() == null)
							continue;
						if (cType.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(pIntent.Action)))
							cTargets.Add((BroadcastReceiver)Activator.CreateInstance(cType));
					}
				}
			}
			Context cContext = (Context)TopActivity ?? Application.Instance;
			foreach (BroadcastReceiver cReceiver in cTargets)
				Post(() => cReceiver.OnReceive(cContext, pIntent));
		}

		/// <summary>
		/// The phone restarts: the running services end (OnDestroy), then BOOT_COMPLETED goes to the
		/// manifest receivers of the given assemblies.
		/// </summary>
		public static void Boot(params Assembly[] pManifestAssemblies)
		{
			foreach (Service cService in RunningServices)
				StopService(cService);
			foreach (Assembly cAssembly in pManifestAssemblies)
				LoadManifest(cAssembly);
			SendBroadcast(new Intent(Intent.ActionBootCompleted), pManifestAssemblies);
		}

		/// <summary>The phone moves: a new GPS fix (null: none), reported to the location listeners.</summary>
		public static void SetGps(double[] pFix)
		{
			Gps = pFix;
			Android.Locations.LocationManager.Moved();
		}

		/// <summary>Turns Bluetooth on or off and sends STATE_CHANGED as the adapter does.</summary>
		public static void SetBluetooth(bool pOn)
		{
			BluetoothOn = pOn;
			var cIntent = new Intent(Android.Bluetooth.BluetoothAdapter.ActionStateChanged);
			cIntent.PutExtra(Android.Bluetooth.BluetoothAdapter.ExtraState, (int)(pOn ? Android.Bluetooth.State.On : Android.Bluetooth.State.Off));
			SendBroadcast(cIntent);
		}

		/// <summary>The dialog shown last (check IsShowing), for the stand-in's screen and touch.</summary>
		public static Dialog TopDialog { get; internal set; }

		// ---- notifications ----

		internal static readonly Dictionary<int, Notification> Posted = new Dictionary<int, Notification>();

		/// <summary>The user taps a posted notification (pAction -1) or one of its action buttons.</summary>
		public static void TapNotification(int pId, int pAction = -1)
		{
			Notification cNotification;
			lock (Posted)
				Posted.TryGetValue(pId, out cNotification);
			if (cNotification == null || pAction >= cNotification.Actions.Count)
				return;
			PendingIntent cPending = pAction < 0 ? cNotification.ContentIntent : cNotification.Actions[pAction].Intent;
			if (cPending != null)
				cPending.Send();
			if (cNotification.AutoCancel)
				lock (Posted) Posted.Remove(pId);
		}
	}
}
