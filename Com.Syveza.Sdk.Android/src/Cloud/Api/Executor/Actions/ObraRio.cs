/*
 * Binds four Java request-executor classes to C# through the Android JNI runtime, so managed code
 * can call them and subclass them. Each class looks up its Java class reference and method IDs on
 * first use, caches them in static fields, and forwards calls such as execute, checkPreconditions
 * and params to Java. Java strings and maps coming back are turned into .NET strings and
 * dictionaries. In the other direction, the static n_ methods are entry points Java invokes when a
 * managed subclass overrides a registered method: they wrap the incoming JNI handles, call the
 * managed override and return its result as a local JNI reference. The handler getters named in
 * each Register attribute create those entry-point delegates once and keep them in static fields
 * shared by every instance of the class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.actions']/class[@name='UpdateBrowserActionRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor", DoNotGenerateAcw=true)]
	public partial class UpdateBrowserActionRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateActionRequestExecutor {
		/// <summary>
		/// Holds the Java class reference once class_ref has looked it up; new hides the base class
		/// field of the same name, so this binding caches its own class rather than the parent's.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// FindClass resolves the class by its JNI name while java_class_handle is still zero and
		/// stores the result through the ref parameter, so later reads reuse the cached handle
		/// without another lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/actions/UpdateBrowserActionRequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// Passed as the target class of the nonvirtual calls below, which pins those calls to this
		/// Java class's own implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each call method compares this against GetType(): equal means the object is exactly this
		/// binding type, anything else means a managed subclass.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (UpdateBrowserActionRequestExecutor); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer says whether the wrapper
		/// takes over javaReference or leaves it with the caller.
		/// </summary>
		protected UpdateBrowserActionRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}


		/// <summary>
		/// Delegate for the Java-to-managed path of checkPreconditions, built on first request and
		/// then kept so every later registration reuses the same instance.
		/// </summary>
		static Delegate cb_checkPreconditions;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on CheckPreconditions; the runtime asks for it when a
		/// managed subclass overrides that method, so Java calls to checkPreconditions reach the
		/// override.
		/// </summary>
		static Delegate GetCheckPreconditionsHandler ()
		{
			if (cb_checkPreconditions == null)
				cb_checkPreconditions = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CheckPreconditions);
			return cb_checkPreconditions;
		}

		static void n_CheckPreconditions (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer wraps the Java this pointer without taking ownership of the local
			// reference, which belongs to the calling JNI frame.
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so it lands on the managed subclass override that caused this entry
			// point to be registered.
			__this.CheckPreconditions ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI method ID; zero means it has not been looked up yet, and the first call fills
		/// it in for all instances.
		/// </summary>
		static IntPtr id_checkPreconditions;
		[Register ("checkPreconditions", "()V", "GetCheckPreconditionsHandler")]
		protected override void CheckPreconditions ()
		{
			if (id_checkPreconditions == IntPtr.Zero)
				id_checkPreconditions = JNIEnv.GetMethodID (class_ref, "checkPreconditions", "()V");
			try {

				// For example, if MyExecutor derives from this class and its override calls
				// base.CheckPreconditions(), GetType() is MyExecutor, so the nonvirtual branch
				// runs this Java class's code; a virtual Java call would dispatch back through
				// n_CheckPreconditions to the override and recurse. That branch looks up the
				// method ID on every call instead of caching it.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_checkPreconditions);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkPreconditions", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the execute entry point, created once by GetExecuteHandler.
		/// </summary>
		static Delegate cb_execute;
#pragma warning disable 0169
		static Delegate GetExecuteHandler ()
		{
			if (cb_execute == null)
				cb_execute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Execute);
			return cb_execute;
		}

		/// <summary>
		/// NewString turns the managed result into a new Java string local reference, which the
		/// Java caller receives as the return value.
		/// </summary>
		static IntPtr n_Execute (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Execute ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for execute with the JNI signature ()Ljava/lang/String;, cached after the
		/// first lookup.
		/// </summary>
		static IntPtr id_execute;
		[Register ("execute", "()Ljava/lang/String;", "GetExecuteHandler")]
		public virtual unsafe string Execute ()
		{
			if (id_execute == IntPtr.Zero)
				id_execute = JNIEnv.GetMethodID (class_ref, "execute", "()Ljava/lang/String;");
			try {

				// TransferLocalRef lets GetString read the returned Java string into a .NET string
				// and release the local reference, so repeated calls do not accumulate references
				// in the JNI frame.
				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_execute), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "execute", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Entry-point delegate for the execute overload that takes a callback, built on first
		/// request by the getter below.
		/// </summary>
		static Delegate cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_;
#pragma warning disable 0169
		static Delegate GetExecute_Lcom_obrario_android_cloud_response_CloudCallback_Handler ()
		{
			if (cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_ == null)
				cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Execute_Lcom_obrario_android_cloud_response_CloudCallback_);
			return cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_;
		}

		/// <summary>
		/// Java calls this with two object handles, this and the callback, which is why the
		/// delegate type takes three IntPtr values.
		/// </summary>
		static void n_Execute_Lcom_obrario_android_cloud_response_CloudCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The callback argument is wrapped as ICloudCallback without taking ownership, then
			// passed straight to the managed overload.
			global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Execute (p0);
		}
#pragma warning restore 0169

		static IntPtr id_execute_Lcom_obrario_android_cloud_response_CloudCallback_;

		/// <summary>
		/// Delegate for the params entry point, shared by all instances of this class.
		/// </summary>
		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.ToLocalJniHandle converts the managed dictionary returned by the
			// override into a Java Map local reference for the Java caller.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for params with signature ()Ljava/util/Map;, filled on first call.
		/// </summary>
		static IntPtr id_params;
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected unsafe override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// FromJniHandle wraps the returned java.util.Map as an IDictionary of string to
				// string, and TransferLocalRef hands ownership of the local reference to that
				// wrapper.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Entry-point delegate for the withProximity method that takes a Proximity argument.
		/// </summary>
		static Delegate cb_withProximity_Lcom_obrario_android_common_Proximity_;
#pragma warning disable 0169
		static Delegate GetWithProximity_Lcom_obrario_android_common_Proximity_Handler ()
		{
			if (cb_withProximity_Lcom_obrario_android_common_Proximity_ == null)
				cb_withProximity_Lcom_obrario_android_common_Proximity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithProximity_Lcom_obrario_android_common_Proximity_);
			return cb_withProximity_Lcom_obrario_android_common_Proximity_;
		}

		static IntPtr n_WithProximity_Lcom_obrario_android_common_Proximity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Proximity argument is wrapped without ownership, since the reference belongs to
			// the Java caller.
			global::Com.Syveza.Sdk.Android.Common.Proximity p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Proximity> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Whatever object the managed WithProximity returns is handed back to Java as a new
			// local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithProximity (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_withProximity_Lcom_obrario_android_common_Proximity_;

		/// <summary>
		/// Entry-point delegate for withUrl, which takes a Java string.
		/// </summary>
		static Delegate cb_withUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithUrl_Ljava_lang_String_Handler ()
		{
			if (cb_withUrl_Ljava_lang_String_ == null)
				cb_withUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithUrl_Ljava_lang_String_);
			return cb_withUrl_Ljava_lang_String_;
		}

		static IntPtr n_WithUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateBrowserActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string argument into a .NET string; DoNotTransfer leaves
			// the caller's reference untouched.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is converted to a local reference so Java receives it as the
			// method's return value.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithUrl (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_withUrl_Ljava_lang_String_;

	}
}

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.actions']/class[@name='UpdateContentActionRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor", DoNotGenerateAcw=true)]
	public partial class UpdateContentActionRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateActionRequestExecutor {
		/// <summary>
		/// Per-class cache of this binding's Java class reference, hiding the base class field so
		/// the two caches stay separate.
		/// </summary>
		internal new static IntPtr java_class_handle;

		/// <summary>
		/// Looks up the class by JNI name on first use and reuses the cached handle afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/actions/UpdateContentActionRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Equal to GetType() only for a plain instance of this binding; a managed subclass takes
		/// the nonvirtual path in the call methods.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (UpdateContentActionRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides who owns javaReference afterwards.
		/// </summary>
		protected UpdateContentActionRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}


		static Delegate cb_checkPreconditions;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the checkPreconditions entry point when a managed subclass overrides it,
		/// creating the delegate only once.
		/// </summary>
		static Delegate GetCheckPreconditionsHandler ()
		{
			if (cb_checkPreconditions == null)
				cb_checkPreconditions = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CheckPreconditions);
			return cb_checkPreconditions;
		}

		static void n_CheckPreconditions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CheckPreconditions ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for checkPreconditions; zero until the first call looks it up.
		/// </summary>
		static IntPtr id_checkPreconditions;
		[Register ("checkPreconditions", "()V", "GetCheckPreconditionsHandler")]
		protected override void CheckPreconditions ()
		{
			if (id_checkPreconditions == IntPtr.Zero)
				id_checkPreconditions = JNIEnv.GetMethodID (class_ref, "checkPreconditions", "()V");
			try {

				// Exact type makes a normal virtual call; a subclass gets a nonvirtual call to
				// this Java class, so base calls from an override do not loop back into the
				// override.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_checkPreconditions);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkPreconditions", "()V"));
			} finally {
			}
		}

		static Delegate cb_execute;
#pragma warning disable 0169
		static Delegate GetExecuteHandler ()
		{
			if (cb_execute == null)
				cb_execute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Execute);
			return cb_execute;
		}

		/// <summary>
		/// Runs the managed Execute for a Java caller and returns its string as a new Java string
		/// reference.
		/// </summary>
		static IntPtr n_Execute (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Execute ());
		}
#pragma warning restore 0169

		static IntPtr id_execute;
		[Register ("execute", "()Ljava/lang/String;", "GetExecuteHandler")]
		public virtual unsafe string Execute ()
		{
			if (id_execute == IntPtr.Zero)
				id_execute = JNIEnv.GetMethodID (class_ref, "execute", "()Ljava/lang/String;");
			try {

				// Same dispatch rule as CheckPreconditions; TransferLocalRef releases the returned
				// Java string after it is read.
				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_execute), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "execute", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_;
#pragma warning disable 0169
		static Delegate GetExecute_Lcom_obrario_android_cloud_response_CloudCallback_Handler ()
		{
			if (cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_ == null)
				cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Execute_Lcom_obrario_android_cloud_response_CloudCallback_);
			return cb_execute_Lcom_obrario_android_cloud_response_CloudCallback_;
		}

		/// <summary>
		/// Wraps this and the callback without taking ownership, then calls the managed overload
		/// with the callback.
		/// </summary>
		static void n_Execute_Lcom_obrario_android_cloud_response_CloudCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Execute (p0);
		}
#pragma warning restore 0169

		static IntPtr id_execute_Lcom_obrario_android_cloud_response_CloudCallback_;

		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed dictionary into a Java Map local reference for the caller.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected unsafe override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// The returned java.util.Map is wrapped as an IDictionary, which takes ownership
				// of the local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Entry-point delegate for withMediaFile, which takes a java.io.File.
		/// </summary>
		static Delegate cb_withMediaFile_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetWithMediaFile_Ljava_io_File_Handler ()
		{
			if (cb_withMediaFile_Ljava_io_File_ == null)
				cb_withMediaFile_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithMediaFile_Ljava_io_File_);
			return cb_withMediaFile_Ljava_io_File_;
		}

		static IntPtr n_WithMediaFile_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The File argument is wrapped as Java.IO.File without ownership, so the caller's
			// reference stays valid.
			global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed WithMediaFile result goes back to Java as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithMediaFile (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_withMediaFile_Ljava_io_File_;

		static Delegate cb_withProximity_Lcom_obrario_android_common_Proximity_;
#pragma warning disable 0169
		static Delegate GetWithProximity_Lcom_obrario_android_common_Proximity_Handler ()
		{
			if (cb_withProximity_Lcom_obrario_android_common_Proximity_ == null)
				cb_withProximity_Lcom_obrario_android_common_Proximity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithProximity_Lcom_obrario_android_common_Proximity_);
			return cb_withProximity_Lcom_obrario_android_common_Proximity_;
		}

		/// <summary>
		/// Same path as the withProximity entry point in the browser executor: wrap both handles,
		/// call the managed method, return its result as a local reference.
		/// </summary>
		static IntPtr n_WithProximity_Lcom_obrario_android_common_Proximity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.UpdateContentActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Proximity p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Proximity> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithProximity (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_withProximity_Lcom_obrario_android_common_Proximity_;

	}
}

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.activities']/class[@name='ActivitiesRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor", DoNotGenerateAcw=true)]
	public partial class ActivitiesRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {
		/// <summary>
		/// Class reference cache for this binding, separate from the one in the paginated base
		/// class.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// First access resolves the class and stores the handle, and later accesses return
				// the stored value.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (ActivitiesRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer says whether this wrapper now owns the
		/// reference.
		/// </summary>
		protected ActivitiesRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

#pragma warning disable 0169
		/// <summary>
		/// Returns the entry point for withIds taking a java.util.List, creating the delegate the
		/// first time it is asked for.
		/// </summary>
		static Delegate GetWithIds_Ljava_util_List_Handler ()
		{
			if (cb_withIds_Ljava_util_List_ == null)
				cb_withIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_Ljava_util_List_);
			return cb_withIds_Ljava_util_List_;
		}

		static IntPtr n_WithIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.ActivitiesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.ActivitiesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.FromJniHandle wraps the incoming Java List as an IList of UUIDs without
			// taking ownership of its reference.
			global::System.Collections.Generic.IList<global::Java.Util.UUID> p0 = global::Android.Runtime.JavaList<global::Java.Util.UUID>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithIds (p0));
			return __ret;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetWithIds_arrayLjava_util_UUID_Handler ()
		{
			if (cb_withIds_arrayLjava_util_UUID_ == null)
				cb_withIds_arrayLjava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithIds_arrayLjava_util_UUID_);
			return cb_withIds_arrayLjava_util_UUID_;
		}

		/// <summary>
		/// Entry point for the withIds overload that takes a Java UUID array.
		/// </summary>
		static IntPtr n_WithIds_arrayLjava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.ActivitiesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.ActivitiesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java array into a new managed UUID array, so the managed method
			// works on a copy, not on the Java array itself.
			global::Java.Util.UUID[] p0 = (global::Java.Util.UUID[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.UUID));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithIds (p0));
			// After WithIds returns, CopyArray writes the managed elements back into the Java
			// array, so any change the override made is seen by Java; a null p0 skips the
			// write-back.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// These static fields come after the methods that use them, which C# allows; the handler
		/// getters fill the delegate fields lazily on first request.
		/// </summary>
		static Delegate cb_withIds_Ljava_util_List_;
		static IntPtr id_withIds_Ljava_util_List_;
		static Delegate cb_withIds_arrayLjava_util_UUID_;
		static IntPtr id_withIds_arrayLjava_util_UUID_;
	}
}

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.activities']/class[@name='CreateActivityRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/activities/CreateActivityRequestExecutor", DoNotGenerateAcw=true)]
	public class CreateActivityRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		/// <summary>
		/// Class reference cache for this binding, hiding the base RequestExecutor field of the
		/// same name.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				// Resolves the Java class by name while the cached handle is zero, then keeps
				// returning the stored handle.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/activities/CreateActivityRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Used with GetType() in Params to choose between virtual and nonvirtual dispatch.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (CreateActivityRequestExecutor); }
		}

		/// <summary>
		/// Runtime constructor for wrapping a Java object that already exists; transfer controls
		/// ownership of javaReference.
		/// </summary>
		protected CreateActivityRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}


		/// <summary>
		/// Delegate for the params entry point, built once and then reused for every registration.
		/// </summary>
		static Delegate cb_params;
#pragma warning disable 0169
		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.CreateActivityRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities.CreateActivityRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary returned by Params is converted to a Java Map local reference
			// for the caller.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for params, cached on the first call and shared by all instances.
		/// </summary>
		static IntPtr id_params;
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected unsafe override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// A plain instance calls params virtually; a managed subclass calls it
				// nonvirtually on this class, so a base call from an override reaches Java's
				// implementation rather than looping back. The Map result is wrapped as an
				// IDictionary that owns the local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
