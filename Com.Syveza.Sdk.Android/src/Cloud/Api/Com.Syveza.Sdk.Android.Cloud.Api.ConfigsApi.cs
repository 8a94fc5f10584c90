/*
 * Lets .NET code call the Java class's fetch, readAll and secure methods through JNI, and lets
 * Java call back into managed overrides. Each bridged Java method has a static cached method ID
 * and a static cached callback delegate. Calls from managed code go through the public virtual
 * methods, which look up the method ID once, invoke the Java method and wrap the returned handle
 * as a managed object. Calls from Java go through the Get...Handler factories, whose n_ targets
 * resolve the managed instance and arguments from JNI handles, call the managed method and hand
 * back a local JNI handle. Every method lookup goes through class_ref.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='ConfigsApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/ConfigsApi", DoNotGenerateAcw=true)]
	public partial class ConfigsApi : global::Java.Lang.Object {

		/// <summary>
		/// Holds the Java class handle; JNIEnv.FindClass fills it through the ref parameter on
		/// first use of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Each cb_ field holds a callback delegate built on first request by its Get...Handler
		/// method; each id_ field holds a JNI method ID, where IntPtr.Zero means it has not been
		/// looked up yet.
		/// </summary>
		static Delegate cb_create_Lcom_obrario_android_common_model_Config_;
		static IntPtr id_create_Lcom_obrario_android_common_model_Config_;
		static Delegate cb_delete_arrayLjava_lang_String_;
		static IntPtr id_delete_arrayLjava_lang_String_;
		static Delegate cb_delete_Ljava_util_List_;
		static IntPtr id_delete_Ljava_util_List_;
		static Delegate cb_fetch;
		static IntPtr id_fetch;
		static Delegate cb_readAll;
		static IntPtr id_readAll;
		static Delegate cb_secure;
		static IntPtr id_secure;

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class how ownership of
		/// javaReference is handled.
		/// </summary>
		protected ConfigsApi (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		internal static IntPtr class_ref {
			get {
				// The lookup runs only while java_class_handle is unset, so later reads return the
				// cached handle.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/ConfigsApi", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where managed overrides stop; the public methods
		/// compare against them to pick virtual or nonvirtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConfigsApi); }
		}

		/// <summary>
		/// Builds the callback delegate once and returns the cached one afterwards.
		/// </summary>
		static Delegate GetCreate_Lcom_obrario_android_common_model_Config_Handler ()
		{
			if (cb_create_Lcom_obrario_android_common_model_Config_ == null)
				cb_create_Lcom_obrario_android_common_model_Config_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Create_Lcom_obrario_android_common_model_Config_);
			return cb_create_Lcom_obrario_android_common_model_Config_;
		}

		/// <summary>
		/// Java passes the JNI environment, its this reference and the Config argument.
		/// DoNotTransfer leaves those references owned by the caller. The result goes back as a
		/// local reference for Java to consume.
		/// </summary>
		static IntPtr n_Create_Lcom_obrario_android_common_model_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.Config p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.Config> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Create (p0));
			return __ret;
		}

		static Delegate GetDelete_arrayLjava_lang_String_Handler ()
		{
			if (cb_delete_arrayLjava_lang_String_ == null)
				cb_delete_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Delete_arrayLjava_lang_String_);
			return cb_delete_arrayLjava_lang_String_;
		}

		static IntPtr n_Delete_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string array into a managed string[] before the managed Delete
			// runs.
			string[] p0 = (string[]) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Delete (p0));
			// After Delete returns, the managed array contents are written back into the Java
			// array, so element changes made in managed code reach the Java caller; a null array
			// skips this step.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		static Delegate GetDelete_Ljava_util_List_Handler ()
		{
			if (cb_delete_Ljava_util_List_ == null)
				cb_delete_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Delete_Ljava_util_List_);
			return cb_delete_Ljava_util_List_;
		}

		static IntPtr n_Delete_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java List is exposed as IList<string>; unlike the array overload, no write-back
			// step follows the call.
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Delete (p0));
			return __ret;
		}

		/// <summary>
		/// The delegate type has only the environment and this, since fetch takes no arguments.
		/// </summary>
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}

		/// <summary>
		/// Binds the Java name and signature to this method and names GetFetchHandler as the
		/// factory Java uses when a managed subclass overrides it.
		/// </summary>
		[global::Android.Runtime.Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;", "GetFetchHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ConfigsRequestExecutor Fetch ()
		{
			// The method ID is resolved once and reused on later calls.
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;");
			try {

				// For exactly ConfigsApi a normal virtual call is made, so Java-side overrides
				// still apply. For a managed subclass the call is nonvirtual against
				// ThresholdClass, reaching this class's Java implementation directly; a virtual
				// call would route back into the managed override through n_Fetch. That branch
				// looks up its method ID on every call. TransferLocalRef hands the returned local
				// reference to the wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ConfigsRequestExecutor>(JNIEnv.CallObjectMethod (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ConfigsRequestExecutor>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/ConfigsRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same lazy delegate caching as GetFetchHandler, for readAll.
		/// </summary>
		static Delegate GetReadAllHandler ()
		{
			if (cb_readAll == null)
				cb_readAll = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ReadAll);
			return cb_readAll;
		}

		static IntPtr n_ReadAll (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ReadAll ());
		}

		[global::Android.Runtime.Register ("readAll", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/ReadAllRequestExecutor;", "GetReadAllHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ReadAllRequestExecutor ReadAll ()
		{
			// Same one-time ID lookup as Fetch.
			if (id_readAll == IntPtr.Zero)
				id_readAll = JNIEnv.GetMethodID (class_ref, "readAll", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/ReadAllRequestExecutor;");
			try {

				// Same dispatch rule as Fetch: virtual for the exact type, nonvirtual against
				// ThresholdClass for managed subclasses.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ReadAllRequestExecutor>(JNIEnv.CallObjectMethod (Handle, id_readAll), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.ReadAllRequestExecutor>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "readAll", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/ReadAllRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same lazy delegate caching, for secure.
		/// </summary>
		static Delegate GetSecureHandler ()
		{
			if (cb_secure == null)
				cb_secure = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Secure);
			return cb_secure;
		}

		static IntPtr n_Secure (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.ConfigsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Secure ());
		}

		/// <summary>
		/// Binds the Java secure method; GetSecureHandler supplies the callback for managed
		/// overrides.
		/// </summary>
		[global::Android.Runtime.Register ("secure", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/SecureConfigsRequestExecutor;", "GetSecureHandler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.SecureConfigsRequestExecutor Secure ()
		{
			if (id_secure == IntPtr.Zero)
				id_secure = JNIEnv.GetMethodID (class_ref, "secure", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/SecureConfigsRequestExecutor;");
			try {

				// Same dispatch rule as Fetch and ReadAll; the wrapper takes over the returned
				// local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.SecureConfigsRequestExecutor>(JNIEnv.CallObjectMethod (Handle, id_secure), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Configs.SecureConfigsRequestExecutor>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "secure", "()Lcom/syveza/sdk/android/cloud/api/executor/configs/SecureConfigsRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
