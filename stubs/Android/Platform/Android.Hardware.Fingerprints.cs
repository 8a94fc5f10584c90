// Stand-in for Mono.Android's Android.Hardware.Fingerprints namespace and Android.OS's
// CancellationSignal: only what the heads call. The sensor is Android.StandIn.Host.Fingerprint
// (FENTERIO_FINGERPRINT): "match" or "nomatch" is a sensor with a finger enrolled, whose next
// reading recognises the finger put on it or not; "none" is a phone without a sensor.
using System;
using Android.StandIn;

namespace Android.OS
{
	public sealed class CancellationSignal : Java.Lang.Object
	{
		public bool IsCanceled { get; private set; }

		public void Cancel() { IsCanceled = true; }
	}
}

namespace Android.Hardware.Fingerprints
{
	[Flags]
	public enum FingerprintAuthenticationFlags
	{
		None = 0,
	}

	public sealed class FingerprintManager : Java.Lang.Object
	{
		public bool HasEnrolledFingerprints => Host.Fingerprint == "match" || Host.Fingerprint == "nomatch";
		public bool IsHardwareDetected => HasEnrolledFingerprints;

		/// <summary>
		/// Listens for a finger: the sensor's reading comes on the UI thread, recognised
		/// (OnAuthenticationSucceeded) or not (OnAuthenticationFailed), unless cancelled before.
		/// </summary>
		public void Authenticate(CryptoObject crypto, Android.OS.CancellationSignal cancel, FingerprintAuthenticationFlags flags, AuthenticationCallback callback, Android.OS.Handler handler)
		{
			if (!HasEnrolledFingerprints)
				return;
			bool cMatch = Host.Fingerprint == "match";
			Host.Post(() =>
			{
				if (cancel != null && cancel.IsCanceled)
					return;
				if (cMatch)
					callback.OnAuthenticationSucceeded(new AuthenticationResult(crypto));
				else
					callback.OnAuthenticationFailed();
			});
		}

		public sealed class CryptoObject : Java.Lang.Object
		{
			public CryptoObject(Javax.Crypto.Cipher cipher) { Cipher = cipher; }

			public Javax.Crypto.Cipher Cipher { get; }
		}

		public sealed class AuthenticationResult : Java.Lang.Object
		{
			internal AuthenticationResult(CryptoObject crypto) { CryptoObject = crypto; }

			public CryptoObject CryptoObject { get; }
		}

		public abstract class AuthenticationCallback : Java.Lang.Object
		{
			public virtual void OnAuthenticationFailed() { }
			public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
		}
	}
}
