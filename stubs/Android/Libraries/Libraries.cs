// Stand-in for the Android support libraries (Xamarin.Android.Support.v4: Android.Support.V4.*;
// Xamarin.AndroidX.Core: AndroidX.Core.*), Google Play services (Android.Gms.Common, Android.Gms.Maps),
// Firebase (Firebase.Iid) and javax.crypto (Javax.Crypto) as the heads call them: only the called
// types and members. Permission prompts are answered by the FENTERIO_PERMISSIONS setting (see
// Android.StandIn.Host); Play services are present; there is no push token.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;

namespace Android.StandIn
{
	/// <summary>What ContextCompat and ActivityCompat do on both support libraries.</summary>
	internal static class Permissions
	{
		internal static Permission Check(string pPermission)
		{
			lock (Host.Granted)
				return Host.Granted.Contains(pPermission) ? Permission.Granted : Permission.Denied;
		}

		/// <summary>The user answers the prompt (FENTERIO_PERMISSIONS), then the activity gets the result on the UI thread.</summary>
		internal static void Request(Activity pActivity, string[] pPermissions, int pRequestCode)
		{
			// A permission the manifest does not declare is denied without asking, as on Android.
			Permission[] cResults = pPermissions.Select(p => Host.GrantPermissions && (Host.Declared == null || Host.Declared.Contains(p)) ? Permission.Granted : Permission.Denied).ToArray();
			Host.Print("[permission] " + string.Join(", ", pPermissions.Select((p, i) => p + ": " + (cResults[i] == Permission.Granted ? "granted" : "denied"))));
			lock (Host.Granted)
				for (int i = 0; i < pPermissions.Length; i++)
					if (cResults[i] == Permission.Granted)
						Host.Granted.Add(pPermissions[i]);
			Host.Post(() => pActivity.OnRequestPermissionsResult(pRequestCode, pPermissions, cResults));
		}
	}

	/// <summary>JobIntentService on both support libraries: work started through StartService runs OnHandleWork on a worker thread.</summary>
	public abstract class JobIntentServiceBase : Service
	{
		public override IBinder OnBind(Intent intent) => null;

		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			// Each start runs on its own task, so works can overlap, where JobIntentService runs
			// them one after another. An exception is only printed here instead of ending the
			// process.
			System.Threading.Tasks.Task.Run(() =>
			{
				try
				{
					OnHandleWork(intent);
				}
				catch (Exception ex)
				{
					Host.Print("FATAL EXCEPTION: JobIntentService " + ex);
				}
			});
			return StartCommandResult.RedeliverIntent;
		}

		protected abstract void OnHandleWork(Intent intent);
	}
}

namespace Android.Support.V4.App
{
	public class ActivityCompat : Java.Lang.Object
	{
		public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Permissions.Request(activity, permissions, requestCode);
	}

	public abstract class JobIntentService : JobIntentServiceBase
	{
	}
}

namespace Android.Support.V4.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission) => Permissions.Check(permission);
	}
}

namespace AndroidX.Core.App
{
	public class ActivityCompat : Java.Lang.Object
	{
		public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Permissions.Request(activity, permissions, requestCode);
	}

	public abstract class JobIntentService : JobIntentServiceBase
	{
	}

	public class NotificationCompat : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			readonly Notification.Builder _builder;

			public Builder(Context context, string channelId) { _builder = new Notification.Builder(context, channelId); }

			public Builder SetContentIntent(PendingIntent intent) { _builder.SetContentIntent(intent); return this; }
			public Builder SetContentText(string text) { _builder.SetContentText(text); return this; }
			public Builder SetContentTitle(string title) { _builder.SetContentTitle(title); return this; }
			/// <summary>
			/// The defaults here and the icon below are dropped, where NotificationCompat.Builder
			/// keeps both in the notification.
			/// </summary>
			public Builder SetDefaults(int defaults) => this;
			public Builder SetSmallIcon(int icon) => this;
			public Notification Build() => _builder.Build();
		}
	}
}

namespace AndroidX.Core.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission) => Permissions.Check(permission);
	}
}

namespace Android.Gms.Common
{
	public class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
	}

	/// <summary>Play services are present.</summary>
	public class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

		public virtual int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
	}
}

namespace Android.Gms.Maps
{
	using Android.Gms.Maps.Model;

	/// <summary>A map without tiles: it keeps the markers added to it.</summary>
	public sealed class GoogleMap : Java.Lang.Object
	{
		public IList<Marker> Markers { get; } = new List<Marker>();
		public UiSettings UiSettings { get; } = new UiSettings();
		public bool MyLocationEnabled { get; set; }

		public event EventHandler<MarkerClickEventArgs> MarkerClick;

		public Marker AddMarker(MarkerOptions options)
		{
			var cMarker = new Marker(options);
			Markers.Add(cMarker);
			return cMarker;
		}

		/// <summary>A tap on a marker.</summary>
		public void ClickMarker(Marker pMarker)
		{
			// Nothing follows the event: whatever a handler leaves in Handled, no info window
			// opens and the camera stays put, where Google Maps does both for a click left
			// unhandled.
			MarkerClick?.Invoke(this, new MarkerClickEventArgs(true, pMarker));
		}

		public class MarkerClickEventArgs : EventArgs
		{
			public MarkerClickEventArgs(bool handled, Marker marker)
			{
				Handled = handled;
				Marker = marker;
			}

			public bool Handled { get; set; }
			public Marker Marker { get; }
		}
	}

	public sealed class UiSettings : Java.Lang.Object
	{
		public bool MyLocationButtonEnabled { get; set; }
	}
}

namespace Android.Gms.Maps.Model
{
	public sealed class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }
	}

	public sealed class BitmapDescriptor : Java.Lang.Object
	{
	}

	public sealed class BitmapDescriptorFactory : Java.Lang.Object
	{
		public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor();
	}

	public sealed class MarkerOptions : Java.Lang.Object
	{
		internal LatLng Position;
		internal string Title;
		internal string Snippet;

		public MarkerOptions InvokeIcon(BitmapDescriptor icon) => this;
		public MarkerOptions SetPosition(LatLng latlng) { Position = latlng; return this; }
		public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
		public MarkerOptions SetTitle(string title) { Title = title; return this; }
	}

	public sealed class Marker : Java.Lang.Object
	{
		internal Marker(MarkerOptions pOptions)
		{
			Position = pOptions.Position;
			Title = pOptions.Title;
			Snippet = pOptions.Snippet;
		}

		public LatLng Position { get; }
		public string Title { get; }
		public string Snippet { get; }
		public bool IsInfoWindowShown { get; private set; }

		public void ShowInfoWindow() { IsInfoWindowShown = true; }
	}
}

namespace Firebase.Iid
{
	/// <summary>No Firebase project: there is no token.</summary>
	public sealed class FirebaseInstanceId : Java.Lang.Object
	{
		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

		public string Token => null;

		public void DeleteInstanceId() { }
	}
}

namespace Javax.Crypto
{
	public enum CipherMode
	{
		EncryptMode = 1,
		DecryptMode = 2,
	}

	public interface ISecretKey : Java.Security.IKey
	{
	}

	public class Cipher : Java.Lang.Object
	{
		readonly string _transformation;
		Java.Security.IKey _key;

		Cipher(string pTransformation) { _transformation = pTransformation; }

		/// <summary>
		/// Any transformation is taken here, where Java's getInstance throws
		/// NoSuchAlgorithmException when no provider supports it.
		/// </summary>
		public static Cipher GetInstance(string transformation) => new Cipher(transformation);

		public void Init(CipherMode opmode, Java.Security.IKey key)
		{
			// Only a null key is refused. The mode and the key's algorithm go unchecked, where
			// Java's Cipher.init throws InvalidKeyException for a key unfit for the
			// transformation.
			if (key == null)
				throw new Java.Security.InvalidKeyException();
			_key = key;
		}
	}

	public class KeyGenerator : Java.Lang.Object
	{
		readonly string _algorithm;
		Java.Security.Spec.IAlgorithmParameterSpec _spec;

		KeyGenerator(string pAlgorithm) { _algorithm = pAlgorithm; }

		/// <summary>
		/// The provider is ignored and any algorithm is taken, where Java throws
		/// NoSuchProviderException or NoSuchAlgorithmException.
		/// </summary>
		public static KeyGenerator GetInstance(string algorithm, string provider) => new KeyGenerator(algorithm);

		public void Init(Java.Security.Spec.IAlgorithmParameterSpec @params) { _spec = @params; }

		/// <summary>A new key; one made for the Android key store (a KeyGenParameterSpec) is kept there under its alias.</summary>
		public ISecretKey GenerateKey()
		{
			var cKey = new SecretKey(_algorithm);
			var cSpec = _spec as Android.Security.Keystore.KeyGenParameterSpec;
			if (cSpec != null)
				Java.Security.KeyStore.GetInstance("AndroidKeyStore").SetKeyEntry(cSpec.KeystoreAlias, cKey, null, null);
			return cKey;
		}

		sealed class SecretKey : Java.Lang.Object, ISecretKey
		{
			internal SecretKey(string pAlgorithm) { Algorithm = pAlgorithm; }

			public string Algorithm { get; }
		}
	}
}
