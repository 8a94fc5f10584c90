/*
 * Binds a Java class so C# can call its fetch method, which returns an activities request-executor
 * wrapper. It also lets Java reach C# overrides of create, delete, fetch and update. The outbound
 * Fetch looks up the class and method IDs on first use and keeps them in statics. It then chooses
 * a virtual or nonvirtual JNI call by comparing the runtime type with ActivitiesApi. Inbound calls
 * reach the n_ methods through delegates that the Get…Handler methods create once and reuse.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ActivitiesApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/ActivitiesApi", DoNotGenerateAcw=true)]
	public partial class ActivitiesApi : global::Java.Lang.Object {
		/// <summary>
		/// Holds the cached class handle, filled by FindClass through the ref argument the first
		/// time class_ref is read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/ActivitiesApi", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ActivitiesApi); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of that reference.
		/// </summary>
		protected ActivitiesApi (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

#pragma warning disable 0169
		/// <summary>
		/// The pair for create takes an Activity model object rather than a UUID. The delegate
		/// still has three IntPtr inputs and returns one handle.
		/// </summary>
		static Delegate cb_create_Lcom_obrario_android_common_model_Activity_;
#pragma warning restore 0169
		static IntPtr id_create_Lcom_obrario_android_common_model_Activity_;

		private static Delegate GetCreate_Lcom_obrario_android_common_model_Activity_Handler ()
		{
			if (cb_create_Lcom_obrario_android_common_model_Activity_ == null)
				cb_create_Lcom_obrario_android_common_model_Activity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_obrario_android_common_model_Activity_);
			return cb_create_Lcom_obrario_android_common_model_Activity_;
		}

		static IntPtr n_Create_Lcom_obrario_android_common_model_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Activity argument is wrapped without taking ownership, because the reference
			// belongs to the Java caller for the length of the call.
			global::Com.Syveza.Sdk.Android.Common.Model.Activity p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Create (p0));
			return __ret;
		}
#pragma warning disable 0169
		/// <summary>
		/// Follows the receiver-plus-UUID pattern for delete: both handles are borrowed, and the
		/// result goes back as a new local reference.
		/// </summary>
		static Delegate cb_delete_Ljava_util_UUID_;
#pragma warning restore 0169
		static IntPtr id_delete_Ljava_util_UUID_;

		private static Delegate GetDelete_Ljava_util_UUID_Handler ()
		{
			if (cb_delete_Ljava_util_UUID_ == null)
				cb_delete_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Delete_Ljava_util_UUID_);
			return cb_delete_Ljava_util_UUID_;
		}

		static IntPtr n_Delete_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Delete (p0));
			return __ret;
		}
#pragma warning disable 0169
		/// <summary>
		/// The delegate and method-ID pair for fetch takes no argument, so its Func shape is only
		/// env, receiver, returned handle.
		/// </summary>
		static Delegate cb_fetch;
#pragma warning restore 0169
		static IntPtr id_fetch;

		private static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}
#pragma warning disable 0169
		/// <summary>
		/// update takes a UUID and is handled exactly like delete.
		/// </summary>
		static Delegate cb_update_Ljava_util_UUID_;
#pragma warning restore 0169
		static IntPtr id_update_Ljava_util_UUID_;

		private static Delegate GetUpdate_Ljava_util_UUID_Handler ()
		{
			if (cb_update_Ljava_util_UUID_ == null)
				cb_update_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Update_Ljava_util_UUID_);
			return cb_update_Ljava_util_UUID_;
		}

		static IntPtr n_Update_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ActivitiesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Update (p0));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ActivitiesApi']/method[@name='fetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;", "GetFetchHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.ActivitiesRequestExecutor Fetch ()
		{
			// Resolves the fetch method ID on first use and keeps it in id_fetch for all later
			// exact-type calls.
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;");
			try {

				// An exact ActivitiesApi uses a virtual call. A subclass uses a nonvirtual call on
				// ThresholdClass, so the Java body runs instead of routing back into the managed
				// override. TransferLocalRef hands the returned local reference to the executor
				// wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.ActivitiesRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.ActivitiesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
