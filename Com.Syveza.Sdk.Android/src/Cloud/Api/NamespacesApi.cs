/*
 * Binds a Java class with one no-argument fetch that returns a request executor. Managed calls to
 * Fetch go to Java through a cached method id. GetFetchHandler and n_Fetch give Java a route back
 * to a managed override of Fetch. The class reference, the method id and the delegate are static
 * and shared.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='NamespacesApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/NamespacesApi", DoNotGenerateAcw=true)]
	public class NamespacesApi : global::Java.Lang.Object {

		/// <summary>
		/// Stays zero until the first read of class_ref, which then stores the class it found here
		/// for reuse.
		/// </summary>
		internal	static	IntPtr java_class_handle;
		internal new 	static	IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/NamespacesApi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NamespacesApi); }
		}

		protected NamespacesApi (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='NamespacesApi']/method[@name='fetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor;", "GetFetchHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces.NamespacesRequestExecutor Fetch ()
		{
			if (id_fetch == IntPtr.Zero)
				id_fetch = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor;");
			try {
				// When GetType() differs from ThresholdType, the object is a managed subclass. The
				// call then goes non-virtually to this class's fetch, and that method id is
				// resolved again on each call instead of using id_fetch.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces.NamespacesRequestExecutor> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces.NamespacesRequestExecutor> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_fetch;
		static IntPtr id_fetch;
#pragma warning disable 0169
		/// <summary>
		/// Creates the callback delegate on the first request and reuses it afterwards.
		/// </summary>
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		/// <summary>
		/// Java-side entry for fetch(): it borrows native__this without taking ownership and hands
		/// the result back as a new local reference.
		/// </summary>
		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.NamespacesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces.NamespacesRequestExecutor __ret = __this.Fetch ();
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169
	}
}
