// Stand-in for Mono.Android's java.security classes used here. There is no Android key store:
// a KeyStore holds the keys put in it by the platform stand-in, in memory.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Security
{
	[Register ("java/security/Key", DoNotGenerateAcw = true)]
	public partial interface IKey : IJavaObject
	{
		string Algorithm { get; }
	}

	[Register ("java/security/KeyStore", DoNotGenerateAcw = true)]
	public partial class KeyStore : Java.Lang.Object
	{
		static readonly Dictionary<string, KeyStore> _stores = new Dictionary<string, KeyStore> ();
		readonly Dictionary<string, IKey> _keys = new Dictionary<string, IKey> ();
		bool _loaded;

		KeyStore (string type)
		{
			Type = type;
		}

		public string Type { get; }

		/// <summary>One store per type, as the Android key store is one per app.</summary>
		public static KeyStore GetInstance (string type)
		{
			// Any type name gets a store here, where Java's getInstance throws KeyStoreException
			// for a type no provider supports.
			lock (_stores) {
				KeyStore store;
				if (!_stores.TryGetValue (type, out store))
					_stores [type] = store = new KeyStore (type);
				return store;
			}
		}

		public void Load (KeyStore.ILoadStoreParameter param)
		{
			// The parameter is ignored. The store is shared, so one Load counts for every later
			// GetInstance of that type, where each Java KeyStore object must be loaded itself.
			_loaded = true;
		}

		public IKey GetKey (string alias, char[] password)
		{
			if (!_loaded)
				throw new KeyStoreException ("Uninitialized keystore");
			lock (_keys) {
				IKey key;
				return _keys.TryGetValue (alias, out key) ? key : null;
			}
		}

		/// <summary>Used by the platform stand-in's key generator to store what it generates.</summary>
		public void SetKeyEntry (string alias, IKey key, char[] password, Java.Security.Cert.Certificate[] chain)
		{
			// The password and chain are ignored, and an unloaded store takes the key, where Java
			// throws KeyStoreException.
			lock (_keys)
				_keys [alias] = key;
		}

		[Register ("java/security/KeyStore$LoadStoreParameter", DoNotGenerateAcw = true)]
		public partial interface ILoadStoreParameter : IJavaObject
		{
		}
	}

	[Register ("java/security/GeneralSecurityException", DoNotGenerateAcw = true)]
	public partial class GeneralSecurityException : Java.Lang.Exception
	{
		public GeneralSecurityException () { }
		public GeneralSecurityException (string message) : base (message) { }
	}

	[Register ("java/security/NoSuchAlgorithmException", DoNotGenerateAcw = true)]
	public partial class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException () { }
		public NoSuchAlgorithmException (string message) : base (message) { }
	}

	[Register ("java/security/InvalidAlgorithmParameterException", DoNotGenerateAcw = true)]
	public partial class InvalidAlgorithmParameterException : GeneralSecurityException
	{
		public InvalidAlgorithmParameterException () { }
		public InvalidAlgorithmParameterException (string message) : base (message) { }
	}

	[Register ("java/security/KeyException", DoNotGenerateAcw = true)]
	public partial class KeyException : GeneralSecurityException
	{
		public KeyException () { }
		public KeyException (string message) : base (message) { }
	}

	[Register ("java/security/InvalidKeyException", DoNotGenerateAcw = true)]
	public partial class InvalidKeyException : KeyException
	{
		public InvalidKeyException () { }
		public InvalidKeyException (string message) : base (message) { }
	}

	[Register ("java/security/KeyStoreException", DoNotGenerateAcw = true)]
	public partial class KeyStoreException : GeneralSecurityException
	{
		public KeyStoreException () { }
		public KeyStoreException (string message) : base (message) { }
	}

	[Register ("java/security/UnrecoverableKeyException", DoNotGenerateAcw = true)]
	public partial class UnrecoverableKeyException : GeneralSecurityException
	{
		public UnrecoverableKeyException () { }
		public UnrecoverableKeyException (string message) : base (message) { }
	}
}

namespace Java.Security.Cert
{
	[Register ("java/security/cert/Certificate", DoNotGenerateAcw = true)]
	public abstract partial class Certificate : Java.Lang.Object
	{
	}

	[Register ("java/security/cert/CertificateException", DoNotGenerateAcw = true)]
	public partial class CertificateException : Java.Security.GeneralSecurityException
	{
		public CertificateException () { }
		public CertificateException (string message) : base (message) { }
	}
}

namespace Java.Security.Spec
{
	[Register ("java/security/spec/AlgorithmParameterSpec", DoNotGenerateAcw = true)]
	public partial interface IAlgorithmParameterSpec : IJavaObject
	{
	}
}
