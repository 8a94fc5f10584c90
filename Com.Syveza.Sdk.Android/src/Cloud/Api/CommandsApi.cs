/*
 * Binds a Java class that has a single fetch method returning a commands request-executor wrapper;
 * C# code can both call fetch and override it. Fetch looks up and caches the class and method IDs
 * on first use, then picks a virtual or nonvirtual JNI call based on the runtime type.
 * GetFetchHandler gives Java a cached delegate to n_Fetch, which is how a managed override is
 * reached.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='CommandsApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/CommandsApi", DoNotGenerateAcw=true)]
	public class CommandsApi : global::Java.Lang.Object {
		/// <summary>
		/// Holds the class handle, which stays zero until class_ref first calls FindClass and
		/// stores the result through the ref argument.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/CommandsApi", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandsApi); }
		}

		protected CommandsApi (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

#pragma warning disable 0169
		static Delegate cb_fetch;
#pragma warning restore 0169
		static IntPtr id_fetch;

		private static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides fetch. It wraps the receiver without
		/// taking its reference, calls Fetch and returns the result as a local JNI reference.
		/// </summary>
		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.CommandsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='CommandsApi']/method[@name='fetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;", "GetFetchHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands.CommandsRequestExecutor Fetch ()
		{
			// Resolves the fetch method ID only once; later exact-type calls reuse the value kept
			// in id_fetch.
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;");
			try {

				// A subclass instance goes through CallNonvirtualObjectMethod, so CommandsApi's
				// Java fetch runs instead of dispatching back into the override. On that path the
				// method ID is looked up on every call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands.CommandsRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands.CommandsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
