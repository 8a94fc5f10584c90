/*
 * Wraps a Java ReceiversApi object, exposing fetch, which returns a ReceiversRequestExecutor
 * wrapper. It also holds Java-to-managed callbacks for create with a Receiver, and for delete and
 * update with a UUID. Each callback follows one pattern: a Get...Handler method builds and caches
 * a delegate to an n_ method, and the n_ method wraps the raw JNI handles, calls the managed
 * member and returns its result as a local reference. Fetch resolves its method ID lazily into
 * id_fetch and chooses virtual or nonvirtual dispatch from the runtime type.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ReceiversApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/ReceiversApi", DoNotGenerateAcw=true)]
	public partial class ReceiversApi : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Caches the class reference in java_class_handle on first call, and
				// ThresholdClass and every method ID lookup depend on it.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/ReceiversApi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Fetch compares this with GetType to tell a plain ReceiversApi from a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ReceiversApi); }
		}

		/// <summary>
		/// This is the runtime's entry point for wrapping an existing Java ReceiversApi, and
		/// transfer decides who owns javaReference.
		/// </summary>
		protected ReceiversApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_create_Lcom_obrario_android_common_model_Receiver_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is created once and cached in the field above, so later registrations reuse
		/// it.
		/// </summary>
		static Delegate GetCreate_Lcom_obrario_android_common_model_Receiver_Handler ()
		{
			if (cb_create_Lcom_obrario_android_common_model_Receiver_ == null)
				cb_create_Lcom_obrario_android_common_model_Receiver_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_obrario_android_common_model_Receiver_);
			return cb_create_Lcom_obrario_android_common_model_Receiver_;
		}

		static IntPtr n_Create_Lcom_obrario_android_common_model_Receiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both handles belong to the Java caller, so the wrappers are made with DoNotTransfer
			// and take over neither reference.
			global::Com.Syveza.Sdk.Android.Common.Model.Receiver p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Receiver> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a fresh local reference to the object Create returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Create (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_create_Lcom_obrario_android_common_model_Receiver_;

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
			global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The UUID arrives as a raw handle and is wrapped as Java.Util.UUID before it is
			// passed to Delete.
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
			global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned ReceiversRequestExecutor goes back to Java as a new local reference,
			// while the caller keeps ownership of native__this.
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}
#pragma warning restore 0169

		static IntPtr id_fetch;
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;", "GetFetchHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor Fetch ()
		{
			// The method ID is looked up once against class_ref and kept in id_fetch for later
			// calls.
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;");
			try {

				// When the object is exactly ReceiversApi, a virtual call is made. Otherwise a
				// nonvirtual call on ThresholdClass runs the Java fetch itself instead of
				// re-entering a managed override, and that path looks up its method ID on every
				// call. The returned local reference is owned by the new wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor> (JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Receivers.ReceiversRequestExecutor>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/receivers/ReceiversRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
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
			global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ReceiversApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This is wrapped the same way as in n_Delete_Ljava_util_UUID_, but the wrapped UUID
			// is passed to Update.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Update (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_update_Ljava_util_UUID_;

	}
}
