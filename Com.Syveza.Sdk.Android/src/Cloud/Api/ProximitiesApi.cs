/*
 * Wraps a Java ProximitiesApi object so managed code can call its fetch method, which returns a
 * ProximitiesRequestExecutor wrapper. Managed calls go through Fetch, which resolves and caches
 * the JNI method ID and then invokes the Java method. Calls from Java come through the handler and
 * n_Fetch only when a managed subclass overrides Fetch.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ProximitiesApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/ProximitiesApi", DoNotGenerateAcw=true)]
	public class ProximitiesApi : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on first use and reuses it afterwards, so
				// every lookup in this class shares one class reference.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/ProximitiesApi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ProximitiesApi); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object, and transfer says whether the
		/// wrapper takes over javaReference.
		/// </summary>
		protected ProximitiesApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_fetch;
#pragma warning disable 0169
		/// <summary>
		/// Fetch's Register attribute names this method as its connector, and the delegate to
		/// n_Fetch is built once and then reused.
		/// </summary>
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ProximitiesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java caller still owns native__this, hence DoNotTransfer, and the result goes
			// back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}
#pragma warning restore 0169

		static IntPtr id_fetch;
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/proximities/ProximitiesRequestExecutor;", "GetFetchHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Proximities.ProximitiesRequestExecutor Fetch ()
		{
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/proximities/ProximitiesRequestExecutor;");
			try {

				// For an exact ProximitiesApi a virtual call is enough. For a managed subclass a
				// virtual call would dispatch back into the managed override and recurse, so it
				// calls nonvirtually on ThresholdClass. TransferLocalRef lets the returned wrapper
				// own and release the local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Proximities.ProximitiesRequestExecutor> (JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Proximities.ProximitiesRequestExecutor>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/proximities/ProximitiesRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
