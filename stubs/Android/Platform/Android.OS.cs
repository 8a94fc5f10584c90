// Stand-in for Mono.Android's Android.OS, Android.Util, Android.Net, Android.Locations and
// Android.Bluetooth(.LE) namespaces: only the types and members the heads call. Device readings
// (API level, network, GPS fix, Bluetooth state) come from Android.StandIn.Host, which reads them
// from the environment (FENTERIO_SDK, FENTERIO_NETWORK, FENTERIO_GPS, FENTERIO_LOCATION,
// FENTERIO_BLUETOOTH).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.StandIn;

namespace Android.OS
{
	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => (BuildVersionCodes)Host.SdkInt;
			public static string Sdk => Host.SdkInt.ToString();
		}
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		M = 23,
		N = 24,
		O = 26,
		P = 28,
		Q = 29,
	}

	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public Bundle() { }

		internal void Put(string pKey, object pValue) { _values[pKey] = pValue; }
		internal void PutAll(Bundle pOther) { if (pOther != null) foreach (var v in pOther._values) _values[v.Key] = v.Value; }

		public void PutString(string key, string value) { _values[key] = value; }
		public void PutInt(string key, int value) { _values[key] = value; }
		public bool ContainsKey(string key) => _values.ContainsKey(key);

		public string GetString(string key)
		{
			object cValue;
			return _values.TryGetValue(key, out cValue) ? cValue as string : null;
		}

		public int GetInt(string key, int defaultValue)
		{
			object cValue;
			return _values.TryGetValue(key, out cValue) && cValue is int ? (int)cValue : defaultValue;
		}
	}

	public static class Environment
	{
		public static Java.IO.File ExternalStorageDirectory
		{
			get
			{
				// Reading this property also creates the folder on disk, which Android does not
				// do; Android only reports the path.
				System.IO.Directory.CreateDirectory(Host.StorageRoot);
				return new Java.IO.File(Host.StorageRoot);
			}
		}
	}

	public interface IBinder : Android.Runtime.IJavaObject
	{
	}

	/// <summary>The main looper is the stand-in's one UI thread.</summary>
	public sealed class Looper : Java.Lang.Object
	{
		Looper() { }

		public static Looper MainLooper { get; } = new Looper();
	}

	public sealed class Message : Java.Lang.Object
	{
		public int What { get; set; }
		public Java.Lang.Object Obj { get; set; }
	}

	/// <summary>A handler posts to the UI thread.</summary>
	public class Handler : Java.Lang.Object
	{
		public Handler() { }
		public Handler(Looper looper) { }

		public bool Post(Action action)
		{
			Host.Post(action);
			return true;
		}

		public bool SendMessage(Message msg)
		{
			Host.Post(() => HandleMessage(msg));
			return true;
		}

		public virtual void HandleMessage(Message msg) { }
	}

	[Flags]
	public enum WakeLockFlags
	{
		Partial = 1,
	}

	public sealed class PowerManager : Java.Lang.Object
	{
		public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock();

		/// <summary>The app is taken as exempt from battery optimisations.</summary>
		public bool IsIgnoringBatteryOptimizations(string packageName) => true;

		public sealed class WakeLock : Java.Lang.Object
		{
			int _count;
			bool _counted = true;

			public bool IsHeld => _count > 0;
			public void Acquire() { _count = _counted ? _count + 1 : 1; }
			/// <summary>
			/// Releasing a reference-counted lock that is not held leaves the count at zero here.
			/// Android throws a RuntimeException (under-locked) instead.
			/// </summary>
			public void Release() { _count = _counted ? Math.Max(0, _count - 1) : 0; }
			public void SetReferenceCounted(bool value) { _counted = value; }
		}
	}

	public static class SystemClock
	{
		/// <summary>
		/// This counts from the first use of this class in the process, not from boot as Android's
		/// elapsed realtime does, so early readings are near zero.
		/// </summary>
		static readonly System.Diagnostics.Stopwatch _sinceBoot = System.Diagnostics.Stopwatch.StartNew();

		public static long ElapsedRealtime() => _sinceBoot.ElapsedMilliseconds;
	}

	/// <summary>Parcels are what the beacon SDK's binding passes; no Java object is behind them here.</summary>
	public sealed class Parcel : Java.Lang.Object
	{
		public Parcel(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Flags]
	public enum ParcelableWriteFlags
	{
		None = 0,
		ReturnValue = 1,
	}

	public interface IParcelable : Android.Runtime.IJavaObject
	{
		int DescribeContents();
		void WriteToParcel(Parcel dest, ParcelableWriteFlags flags);
	}

	public interface IParcelableCreator : Android.Runtime.IJavaObject
	{
		Java.Lang.Object CreateFromParcel(Parcel source);
		Java.Lang.Object[] NewArray(int size);
	}

	public sealed class ParcelUuid : Java.Lang.Object
	{
		public ParcelUuid(Java.Util.UUID uuid) { Uuid = uuid; }

		public Java.Util.UUID Uuid { get; }
	}
}

namespace Android.Util
{
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException() { }
		public AndroidException(string name) : base(name) { }
	}

	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }
		public int HeightPixels { get; set; }
		public int WidthPixels { get; set; }
	}

	/// <summary>Log lines go to standard error, as logcat lines.</summary>
	public static class Log
	{
		public static int Error(string tag, string msg) => Write("E", tag, msg);
		public static int Info(string tag, string msg) => Write("I", tag, msg);
		public static int Debug(string tag, string msg) => Write("D", tag, msg);

		static int Write(string pLevel, string pTag, string pMessage)
		{
			Console.Error.WriteLine(pLevel + "/" + pTag + ": " + pMessage);
			return pMessage == null ? 0 : pMessage.Length;
		}
	}

	public class LruCache : Java.Lang.Object
	{
		readonly int _maxSize;
		readonly LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>> _entries = new LinkedList<KeyValuePair<Java.Lang.Object, Java.Lang.Object>>();
		int _size;

		/// <summary>
		/// A maxSize of zero or below is accepted here, where Android's LruCache throws
		/// IllegalArgumentException.
		/// </summary>
		public LruCache(int maxSize) { _maxSize = maxSize; }

		protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => 1;

		public Java.Lang.Object Get(Java.Lang.Object key)
		{
			lock (_entries)
			{
				var cNode = _entries.First;
				while (cNode != null && !Equals(cNode.Value.Key, key))
					cNode = cNode.Next;
				if (cNode == null)
					return null;
				_entries.Remove(cNode);
				_entries.AddLast(cNode);
				return cNode.Value.Value;
			}
		}

		/// <summary>
		/// Null keys and values are accepted here, where Android's LruCache throws
		/// NullPointerException.
		/// </summary>
		public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
		{
			lock (_entries)
			{
				Java.Lang.Object cPrevious = null;
				var cNode = _entries.First;
				while (cNode != null && !Equals(cNode.Value.Key, key))
					cNode = cNode.Next;
				if (cNode != null)
				{
					cPrevious = cNode.Value.Value;
					_size -= SizeOf(key, cPrevious);
					_entries.Remove(cNode);
				}
				_entries.AddLast(new KeyValuePair<Java.Lang.Object, Java.Lang.Object>(key, value));
				_size += SizeOf(key, value);
				while (_size > _maxSize && _entries.Count > 0)
				{
					var cOldest = _entries.First.Value;
					_entries.RemoveFirst();
					_size -= SizeOf(cOldest.Key, cOldest.Value);
				}
				return cPrevious;
			}
		}
	}
}

namespace Android.Net
{
	public enum ConnectivityType
	{
		Mobile = 0,
		Wifi = 1,
	}

	/// <summary>The active network is the FENTERIO_NETWORK setting: wifi, mobile or none.</summary>
	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo ActiveNetworkInfo
		{
			get
			{
				if (Host.Network == "wifi") return new NetworkInfo(ConnectivityType.Wifi, true);
				if (Host.Network == "mobile") return new NetworkInfo(ConnectivityType.Mobile, true);
				return null;
			}
		}

		public NetworkInfo GetNetworkInfo(ConnectivityType networkType)
		{
			bool cConnected = (networkType == ConnectivityType.Wifi && Host.Network == "wifi")
				|| (networkType == ConnectivityType.Mobile && Host.Network == "mobile");
			return new NetworkInfo(networkType, cConnected);
		}
	}

	public class NetworkInfo : Java.Lang.Object
	{
		internal NetworkInfo(ConnectivityType pType, bool pConnected)
		{
			Type = pType;
			IsConnected = pConnected;
		}

		public ConnectivityType Type { get; }
		public bool IsConnected { get; }
		public bool IsConnectedOrConnecting => IsConnected;
	}

	public abstract class Uri : Java.Lang.Object
	{
		public static Uri Parse(string uriString) => new StringUri(uriString);

		public abstract string LastPathSegment { get; }

		sealed class StringUri : Uri
		{
			readonly string _value;

			internal StringUri(string pValue) { _value = pValue; }

			public override string LastPathSegment
			{
				get
				{
					string cPath = _value.Split('?', '#')[0].TrimEnd('/');
					int cSlash = cPath.LastIndexOf('/');
					return cSlash < 0 ? null : cPath.Substring(cSlash + 1);
				}
			}

			public override string ToString() => _value;
		}
	}
}

namespace Android.Locations
{
	public enum Accuracy
	{
		NoRequirement = 0,
		Fine = 1,
		Coarse = 2,
	}

	public enum Availability
	{
		OutOfService = 0,
		TemporarilyUnavailable = 1,
		Available = 2,
	}

	public sealed class Criteria : Java.Lang.Object
	{
		public Accuracy Accuracy { get; set; }
	}

	public interface ILocationListener : Android.Runtime.IJavaObject
	{
		void OnLocationChanged(Location location);
		void OnProviderDisabled(string provider);
		void OnProviderEnabled(string provider);
		void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
	}

	public class Location : Java.Lang.Object
	{
		public Location(string provider) { Provider = provider; }

		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public bool IsFromMockProvider => false;
	}

	/// <summary>The fix is the FENTERIO_GPS setting (Host.SetGps moves it); providers are on unless FENTERIO_LOCATION=off.</summary>
	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";
		public const string NetworkProvider = "network";
		public const string PassiveProvider = "passive";

		// The system's one location service: its listeners are shared by every LocationManager handed out.
		static readonly List<ILocationListener> _listeners = new List<ILocationListener>();

		public IList<string> AllProviders => new List<string> { PassiveProvider, GpsProvider, NetworkProvider };

		public bool IsProviderEnabled(string provider) => Host.LocationEnabled || provider == PassiveProvider;

		public Location GetLastKnownLocation(string provider)
		{
			double[] cFix = Host.Gps;
			if (cFix == null || !IsProviderEnabled(provider))
				return null;
			return new Location(provider) { Latitude = cFix[0], Longitude = cFix[1] };
		}

		/// <summary>The listener gets the current fix once, on the UI thread, if there is one.</summary>
		public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
		{
			lock (_listeners)
				if (!_listeners.Contains(listener))
					_listeners.Add(listener);
			Location cLocation = GetLastKnownLocation(provider);
			if (cLocation != null)
				Host.Post(() =>
				{
					lock (_listeners)
						if (!_listeners.Contains(listener))
							return;
					listener.OnLocationChanged(cLocation);
				});
		}

		public void RemoveUpdates(ILocationListener listener)
		{
			lock (_listeners) _listeners.Remove(listener);
		}

		/// <summary>The phone has a new fix (Host.SetGps): each listener gets it on the UI thread.</summary>
		internal static void Moved()
		{
			List<ILocationListener> cListeners;
			lock (_listeners) cListeners = _listeners.ToList();
			var cManager = new LocationManager();
			foreach (ILocationListener cListener in cListeners)
			{
				Location cLocation = cManager.GetLastKnownLocation(GpsProvider);
				if (cLocation != null)
					Host.Post(() => cListener.OnLocationChanged(cLocation));
			}
		}
	}
}

namespace Android.Bluetooth
{
	public enum State
	{
		Off = 10,
		TurningOn = 11,
		On = 12,
		TurningOff = 13,
	}

	/// <summary>The adapter's state is the FENTERIO_BLUETOOTH setting; Enable turns it on.</summary>
	public sealed class BluetoothAdapter : Java.Lang.Object
	{
		public const string ActionStateChanged = "android.bluetooth.adapter.action.STATE_CHANGED";
		public const string ExtraState = "android.bluetooth.adapter.extra.STATE";

		BluetoothAdapter() { }

		public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

		public bool IsEnabled => Host.BluetoothOn;

		public bool Enable()
		{
			if (!Host.BluetoothOn)
				Host.SetBluetooth(true);
			return true;
		}
	}

	/// <summary>A GATT descriptor as the beacon SDK's binding passes it.</summary>
	public class BluetoothGattDescriptor : Java.Lang.Object
	{
		protected BluetoothGattDescriptor(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public sealed class BluetoothManager : Java.Lang.Object
	{
		public BluetoothAdapter Adapter => BluetoothAdapter.DefaultAdapter;
	}

	public sealed class BluetoothDevice : Java.Lang.Object
	{
		public string Name { get; set; }
		/// <summary>
		/// This always returns an empty array, where Android's getUuids can return null.
		/// </summary>
		public Android.OS.ParcelUuid[] GetUuids() => new Android.OS.ParcelUuid[0];
	}
}

namespace Android.Bluetooth.LE
{
	public enum ScanCallbackType
	{
		AllMatches = 1,
		FirstMatch = 2,
		MatchLost = 4,
	}

	public enum ScanFailure
	{
		AlreadyStarted = 1,
		ApplicationRegistrationFailed = 2,
		InternalError = 3,
		FeatureUnsupported = 4,
	}

	public abstract class ScanCallback : Java.Lang.Object
	{
		public virtual void OnBatchScanResults(IList<ScanResult> results) { }
		public virtual void OnScanFailed(ScanFailure errorCode) { }
		public virtual void OnScanResult(ScanCallbackType callbackType, ScanResult result) { }
	}

	public sealed class ScanRecord : Java.Lang.Object
	{
		readonly byte[] _bytes;

		public ScanRecord(byte[] pBytes) { _bytes = pBytes; }

		public byte[] GetBytes() => _bytes;
	}

	public sealed class ScanResult : Java.Lang.Object
	{
		public BluetoothDevice Device { get; set; }
		public ScanRecord ScanRecord { get; set; }
	}
}
