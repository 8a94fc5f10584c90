/*
 * Wraps a Java TriggersApi object, exposing fetch, which returns a TriggersRequestExecutor
 * wrapper. It also holds Java-to-managed callbacks for create with a Trigger, and for delete and
 * update with a UUID. Each Get...Handler method lazily creates one cached delegate to its n_
 * method. That method turns JNI handles into managed wrappers without taking ownership, calls the
 * managed member and returns the result to Java as a new local reference. Fetch caches its method
 * ID in id_fetch and calls nonvirtually when the instance is a managed subclass.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='TriggersApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/TriggersApi", DoNotGenerateAcw=true)]
	public partial class TriggersApi : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The first call stores the class reference in java_class_handle, and later calls
				// return the cached value.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/TriggersApi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Fetch checks this against the runtime type to decide between virtual and nonvirtual
		/// dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TriggersApi); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java TriggersApi that already exists, and transfer
		/// states whether the wrapper owns javaReference.
		/// </summary>
		protected TriggersApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_create_Lcom_obrario_android_common_model_Trigger_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built on first request only, and later requests return the same
		/// instance.
		/// </summary>
		static Delegate GetCreate_Lcom_obrario_android_common_model_Trigger_Handler ()
		{
			if (cb_create_Lcom_obrario_android_common_model_Trigger_ == null)
				cb_create_Lcom_obrario_android_common_model_Trigger_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_obrario_android_common_model_Trigger_);
			return cb_create_Lcom_obrario_android_common_model_Trigger_;
		}

		static IntPtr n_Create_Lcom_obrario_android_common_model_Trigger_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Trigger argument is wrapped with DoNotTransfer because the Java caller keeps its
			// reference.
			global::Com.Syveza.Sdk.Android.Common.Model.Trigger p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Trigger> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The object Create returns is converted to a new local JNI reference for the Java
			// caller.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Create (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_create_Lcom_obrario_android_common_model_Trigger_;

		static Delegate cb_delete_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetDelete_Ljava_util_UUID_Handler ()
		{
			if (cb_delete_Ljava_util_UUID_ == null)
				cb_delete_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Delete_Ljava_util_UUID_);
			return cb_delete_Ljava_util_UUID_;
		}

		static IntPtr n_Delete_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The UUID handle is wrapped without taking ownership, then passed to Delete.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Delete (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_delete_Ljava_util_UUID_;

		static Delegate cb_fetch;
#pragma warning disable 0169
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The TriggersRequestExecutor that Fetch returns is sent back to Java as a fresh local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}
#pragma warning restore 0169

		static IntPtr id_fetch;
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/triggers/TriggersRequestExecutor;", "GetFetchHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Triggers.TriggersRequestExecutor Fetch ()
		{
			// The method ID is resolved once from class_ref and reused by later virtual calls.
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/triggers/TriggersRequestExecutor;");
			try {

				// A plain TriggersApi uses a virtual call. A managed subclass calls nonvirtually
				// on ThresholdClass, so the Java implementation runs rather than the managed
				// override being invoked again, and that branch fetches the method ID each time.
				// TransferLocalRef hands the returned local reference to the new wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Triggers.TriggersRequestExecutor> (JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Triggers.TriggersRequestExecutor>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/triggers/TriggersRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_update_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_util_UUID_Handler ()
		{
			if (cb_update_Ljava_util_UUID_ == null)
				cb_update_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Update_Ljava_util_UUID_);
			return cb_update_Ljava_util_UUID_;
		}

		static IntPtr n_Update_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.TriggersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This mirrors n_Delete_Ljava_util_UUID_: the wrapped UUID goes to Update, and the
			// result returns as a local reference.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Update (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_update_Ljava_util_UUID_;

	}
}
