/*
 * Binds a Java class to managed code in both directions. Managed code calls Fetch, which invokes
 * Java's fetch() through a method id resolved once and wraps the returned executor. Java reaches
 * managed code through the n_ methods. Each one converts its JNI handles to wrappers, calls Create
 * with a Place, Delete, SchemaImageOf or Update with a UUID, or Fetch, and then returns the
 * executor as a JNI handle. The Get...Handler methods create those delegates lazily; the class
 * reference, the method id and the delegates are static and shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='PlacesApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/PlacesApi", DoNotGenerateAcw=true)]
	public partial class PlacesApi : global::Java.Lang.Object {
		/// <summary>
		/// Caches the class reference; class_ref only searches by name while this holds zero.
		/// </summary>
		internal	static	IntPtr java_class_handle;
		internal new 	static	IntPtr class_ref {
			get {
				return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/PlacesApi", ref java_class_handle);
			}
		}

		/// <summary>
		/// Target class for Fetch's non-virtual branch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Matching GetType() against this tells Fetch whether a managed subclass might override
		/// fetch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PlacesApi); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer sets who releases javaReference.
		/// </summary>
		protected PlacesApi (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static Delegate cb_create_Lcom_obrario_android_common_model_Place_;
		static IntPtr id_create_Lcom_obrario_android_common_model_Place_;
#pragma warning disable 0169
		/// <summary>
		/// The create(Place) callback delegate is made on the first request only; later requests
		/// return the stored one.
		/// </summary>
		static Delegate GetCreate_Lcom_obrario_android_common_model_Place_Handler ()
		{
			if (cb_create_Lcom_obrario_android_common_model_Place_ == null)
				cb_create_Lcom_obrario_android_common_model_Place_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_obrario_android_common_model_Place_);
			return cb_create_Lcom_obrario_android_common_model_Place_;
		}

		/// <summary>
		/// Neither handle is owned here, hence DoNotTransfer; the PlacesWithBodyRequestExecutor
		/// from Create is returned as a new local reference for the Java caller.
		/// </summary>
		static IntPtr n_Create_Lcom_obrario_android_common_model_Place_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Place p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Place> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor __ret = __this.Create (p0);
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
		/// Same shape as the create callback, but it passes a UUID to Delete and returns a
		/// PlacesRequestExecutor.
		/// </summary>
		static IntPtr n_Delete_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor __ret = __this.Delete (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='PlacesApi']/method[@name='fetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesRequestExecutor;", "GetFetchHandler")]
		public virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor Fetch ()
		{
			// id_fetch starts at zero and is filled by the first call; later calls reuse it.
			if (id_fetch == IntPtr.Zero)
				id_fetch = global::Android.Runtime.JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesRequestExecutor;");
			try {
				// For an instance of exactly this type, a virtual Java call is enough. For a
				// managed subclass the call is non-virtual on ThresholdClass, so it reaches this
				// class's Java fetch rather than an override that may lead back into the managed
				// Fetch; that branch looks the method id up on each call. TransferLocalRef hands
				// the returned local reference to the new wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor> (global::Android.Runtime.JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor> (global::Android.Runtime.JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_fetch;
		static IntPtr id_fetch;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Fetch, so it supplies the n_Fetch delegate that is
		/// bound to Java's fetch().
		/// </summary>
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		/// <summary>
		/// Calls Fetch through the managed wrapper, so a managed override runs, then returns the
		/// executor as a local handle.
		/// </summary>
		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor __ret = __this.Fetch ();
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		static Delegate cb_schemaImageOf_Ljava_util_UUID_;
		static IntPtr id_schemaImageOf_Ljava_util_UUID_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the delegate for the schemaImageOf(UUID) callback.
		/// </summary>
		static Delegate GetSchemaImageOf_Ljava_util_UUID_Handler ()
		{
			if (cb_schemaImageOf_Ljava_util_UUID_ == null)
				cb_schemaImageOf_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SchemaImageOf_Ljava_util_UUID_);
			return cb_schemaImageOf_Ljava_util_UUID_;
		}

		/// <summary>
		/// Wraps the borrowed UUID, calls SchemaImageOf and returns a
		/// PlacesSchemaImageCreateRequestExecutor as a new local reference.
		/// </summary>
		static IntPtr n_SchemaImageOf_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesSchemaImageCreateRequestExecutor __ret = __this.SchemaImageOf (p0);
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
		/// Handles update(UUID): the UUID wrapper does not take ownership, and the executor from
		/// Update is returned as a new local reference.
		/// </summary>
		static IntPtr n_Update_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.PlacesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor __ret = __this.Update (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

	}
}
