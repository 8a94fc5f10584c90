/*
 * Binds a Java class with a no-argument fetch that returns a request executor. Managed calls to
 * Fetch reach Java through a cached method id. Java calls into managed code through n_Fetch and
 * n_Fetch_Ljava_lang_String_, which forward to the instance's Fetch overloads. The matching
 * Get...Handler methods create their delegates lazily and store them in static fields.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='PresetsApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/PresetsApi", DoNotGenerateAcw=true)]
	public partial class PresetsApi : global::Java.Lang.Object {

		/// <summary>
		/// Filled on the first read of class_ref; later reads return the stored reference without a
		/// lookup.
		/// </summary>
		internal	static	IntPtr java_class_handle;
		internal new 	static	IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/PresetsApi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PresetsApi); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer sets whether this wrapper owns javaReference.
		/// </summary>
		protected PresetsApi (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='PresetsApi']/method[@name='fetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor;", "GetFetchHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor Fetch ()
		{
			if (id_fetch == IntPtr.Zero)
				id_fetch = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor;");
			try {
				// The virtual call fits an object of exactly this type. For a managed subclass,
				// the non-virtual call pins execution to this class's Java fetch, so a managed
				// override that calls the base does not loop through Java back into itself. The
				// returned local reference is handed over with TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/presets/PresetsRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_fetch;
		static IntPtr id_fetch;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created on the first request and kept for later ones.
		/// </summary>
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor __ret = __this.Fetch ();
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static Delegate cb_fetch_Ljava_lang_String_;
		static IntPtr id_fetch_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching, for the fetch(String) callback.
		/// </summary>
		static Delegate GetFetch_Ljava_lang_String_Handler ()
		{
			if (cb_fetch_Ljava_lang_String_ == null)
				cb_fetch_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Fetch_Ljava_lang_String_);
			return cb_fetch_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java string is copied into a managed string with GetString, which leaves its
		/// reference to the caller; the executor from Fetch(string) goes back as a new local
		/// reference.
		/// </summary>
		static IntPtr n_Fetch_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PresetsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Presets.PresetsRequestExecutor __ret = __this.Fetch (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

	}
}
