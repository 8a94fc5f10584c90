/*
 * Binds a Java class to managed code in both directions. Managed callers use Fetch, which resolves
 * the Java method id once, invokes it over JNI and wraps the returned request executor. In the
 * other direction, each n_ method takes raw JNI handles from Java, wraps them, calls the matching
 * instance method and passes the executor back as a JNI handle; the instance methods are Create
 * with a Manager, Delete, Fetch or Update with a UUID, and Fetch with no argument. Each
 * Get...Handler builds its callback delegate on first use and caches it. The class reference,
 * method id and delegates sit in static fields shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ManagersApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/ManagersApi", DoNotGenerateAcw=true)]
	public partial class ManagersApi : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference; class_ref looks the class up by name only while this is
		/// still zero and stores the result here, so later reads skip the lookup.
		/// </summary>
		internal	static	IntPtr java_class_handle;
		internal new 	static	IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/ManagersApi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Fetch compares this with GetType(): a match means the object is exactly this type, so no
		/// managed override of Fetch can be involved.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ManagersApi); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer decides
		/// whether the wrapper takes over javaReference or leaves its release to the caller.
		/// </summary>
		protected ManagersApi (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static Delegate cb_create_Lcom_obrario_android_common_model_Manager_;
		static IntPtr id_create_Lcom_obrario_android_common_model_Manager_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate that Java calls for create(Manager) only when the cache is empty,
		/// so later requests reuse it; JNINativeWrapper.CreateDelegate wraps the call so a managed
		/// exception is passed on to Java instead of unwinding through native frames.
		/// </summary>
		static Delegate GetCreate_Lcom_obrario_android_common_model_Manager_Handler ()
		{
			if (cb_create_Lcom_obrario_android_common_model_Manager_ == null)
				cb_create_Lcom_obrario_android_common_model_Manager_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_obrario_android_common_model_Manager_);
			return cb_create_Lcom_obrario_android_common_model_Manager_;
		}

		/// <summary>
		/// Both handles belong to the calling JNI frame, so the wrappers use DoNotTransfer and
		/// leave their release to Java; the executor from Create goes back as a new local reference
		/// owned by the Java caller.
		/// </summary>
		static IntPtr n_Create_Lcom_obrario_android_common_model_Manager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Manager p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Manager> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor __ret = __this.Create (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static Delegate cb_delete_Ljava_util_UUID_;
		static IntPtr id_delete_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetDelete_Ljava_util_UUID_Handler ()
		{
			if (cb_delete_Ljava_util_UUID_ == null)
				cb_delete_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Delete_Ljava_util_UUID_);
			return cb_delete_Ljava_util_UUID_;
		}

		/// <summary>
		/// Wraps the borrowed UUID handle without taking ownership, runs Delete on the managed
		/// instance behind native__this and returns its executor as a new local reference.
		/// </summary>
		static IntPtr n_Delete_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor __ret = __this.Delete (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ManagersApi']/method[@name='fetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;", "GetFetchHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor Fetch ()
		{
			// A zero id means no lookup has happened yet; once resolved against this class, it is
			// reused by later calls.
			if (id_fetch == IntPtr.Zero)
				id_fetch = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;");
			try {
				// An object of exactly this type is called with CallObjectMethod, which dispatches
				// virtually in Java. A managed subclass is called non-virtually on ThresholdClass
				// instead, since a virtual call could reach a Java override that routes back into
				// the managed Fetch override and recurses. The returned local reference is taken
				// over by the wrapper through TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_fetch;
		static IntPtr id_fetch;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Fetch names this method, so it is what supplies the n_Fetch
		/// callback for Java's fetch().
		/// </summary>
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		/// <summary>
		/// Calls Fetch through the managed wrapper, which is virtual, so a managed override runs;
		/// the result is converted to a local handle for Java.
		/// </summary>
		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor __ret = __this.Fetch ();
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static Delegate cb_fetch_Ljava_util_UUID_;
		static IntPtr id_fetch_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetFetch_Ljava_util_UUID_Handler ()
		{
			if (cb_fetch_Ljava_util_UUID_ == null)
				cb_fetch_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Fetch_Ljava_util_UUID_);
			return cb_fetch_Ljava_util_UUID_;
		}

		/// <summary>
		/// Handles fetch(UUID): the UUID stays owned by the Java caller, and the returned
		/// ManagersRequestExecutor goes back as a new local reference.
		/// </summary>
		static IntPtr n_Fetch_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor __ret = __this.Fetch (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static Delegate cb_update_Ljava_util_UUID_;
		static IntPtr id_update_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_util_UUID_Handler ()
		{
			if (cb_update_Ljava_util_UUID_ == null)
				cb_update_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Update_Ljava_util_UUID_);
			return cb_update_Ljava_util_UUID_;
		}

		/// <summary>
		/// Works like the create callback, except that it wraps a UUID and returns the executor
		/// from Update.
		/// </summary>
		static IntPtr n_Update_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ManagersApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersWithBodyRequestExecutor __ret = __this.Update (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

	}
}
