// Binding of the Java SDK classes below, in the binding generator's form; Com.Syveza.Sdk.Android's other files or the app heads use them.
// The Java SDK is the host's: on the host stand-in its JNI calls reach the part the heads use (stubs/Android/Libraries/SyvezaSdk.cs, through Runtime/JavaSide.cs), else nothing.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor']/class[@name='RequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/RequestExecutor", DoNotGenerateAcw=true)]
	public abstract partial class RequestExecutor : global::Java.Lang.Object {
		/// <summary>
		/// RequestExecutor is the root of the executor hierarchy, so this field is not marked new;
		/// each subclass hides it with its own.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class once through FindClass and keeps the handle in
		/// java_class_handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/RequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// Nonvirtual calls made from managed subclasses target this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each method below compares GetType() with this value to choose virtual or nonvirtual
		/// dispatch. Subclasses and invokers override it with their own type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (RequestExecutor); }
		}

		/// <summary>
		/// Entry point the runtime uses to wrap an existing Java object; the class is abstract, and
		/// this is its only constructor.
		/// </summary>
		protected RequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Delegate for the Java-to-managed path of params. The handler fields and methods are
		/// reached only by name from Register attributes, so the unused-field warning 0169 is
		/// switched off around them.
		/// </summary>
		static Delegate cb_params;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of Params. When a managed subclass overrides
		/// Params, the runtime calls this to get the native callback, which is created once and
		/// then reused.
		/// </summary>
		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		/// <summary>
		/// Java calls this when params() runs on an object backed by a managed override. The
		/// wrapper is looked up without taking over Java's reference, the managed Params runs, and
		/// its dictionary is returned to Java as a Map local reference.
		/// </summary>
		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			RequestExecutor __this = global::Java.Lang.Object.GetObject<RequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for params(); it stays zero until the first managed call to Params.
		/// </summary>
		static IntPtr id_params;
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected virtual unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {
				// Example: a managed subclass whose Params override calls base.Params() has a
				// GetType() different from typeof(RequestExecutor). The nonvirtual branch then
				// runs Java RequestExecutor.params itself, instead of dispatching back into the
				// override and recursing.
				if (((object) this).GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for checkPreconditions, built the first time its connector is asked
		/// for it.
		/// </summary>
		static Delegate cb_checkPreconditions;
#pragma warning disable 0169
		static Delegate GetCheckPreconditionsHandler ()
		{
			if (cb_checkPreconditions == null)
				cb_checkPreconditions = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CheckPreconditions);
			return cb_checkPreconditions;
		}

		/// <summary>
		/// Java-to-managed path of checkPreconditions: it finds the managed wrapper, leaving the
		/// reference with Java, and runs the managed CheckPreconditions.
		/// </summary>
		static void n_CheckPreconditions (IntPtr jnienv, IntPtr native__this)
		{
			RequestExecutor __this = global::Java.Lang.Object.GetObject<RequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CheckPreconditions ();
		}
#pragma warning restore 0169

		static IntPtr id_checkPreconditions;
		[Register ("checkPreconditions", "()V", "GetCheckPreconditionsHandler")]
		protected virtual unsafe void CheckPreconditions ()
		{
			if (id_checkPreconditions == IntPtr.Zero)
				id_checkPreconditions = JNIEnv.GetMethodID (class_ref, "checkPreconditions", "()V");
			try {
				// Void call with the same dispatch choice; nothing comes back, so there is no
				// local reference to take over.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_checkPreconditions);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkPreconditions", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the no-argument execute(), kept apart from the delegate for the callback
		/// overload.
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
		/// Runs the managed Execute for Java and hands its result back as a new local JNI handle
		/// for Java to own.
		/// </summary>
		static IntPtr n_Execute (IntPtr jnienv, IntPtr native__this)
		{
			RequestExecutor __this = global::Java.Lang.Object.GetObject<RequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Execute ());
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for execute() with no arguments. The callback overload has its own ID because the JNI
		/// signatures differ.
		/// </summary>
		static IntPtr id_execute;
		[Register ("execute", "()Ljava/lang/Object;", "GetExecuteHandler")]
		public virtual unsafe global::Java.Lang.Object Execute ()
		{
			if (id_execute == IntPtr.Zero)
				id_execute = JNIEnv.GetMethodID (class_ref, "execute", "()Ljava/lang/Object;");
			try {
				// The Java result is typed as Object and is wrapped as Java.Lang.Object, which
				// takes over the local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_execute), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "execute", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for execute(CloudCallback), created on first use by the connector below.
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
		/// The executor and the callback are both wrapped with DoNotTransfer, because Java still
		/// owns the references it passed in. The callback is fetched as the ICloudCallback
		/// interface.
		/// </summary>
		static void n_Execute_Lcom_obrario_android_cloud_response_CloudCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			RequestExecutor __this = global::Java.Lang.Object.GetObject<RequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Execute (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the callback overload, cached on the first call.
		/// </summary>
		static IntPtr id_execute_Lcom_obrario_android_cloud_response_CloudCallback_;
		[Register ("execute", "(Lcom/syveza/sdk/android/cloud/response/CloudCallback;)V", "GetExecute_Lcom_obrario_android_cloud_response_CloudCallback_Handler")]
		public virtual unsafe void Execute (global::Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallback p0)
		{
			if (id_execute_Lcom_obrario_android_cloud_response_CloudCallback_ == IntPtr.Zero)
				id_execute_Lcom_obrario_android_cloud_response_CloudCallback_ = JNIEnv.GetMethodID (class_ref, "execute", "(Lcom/syveza/sdk/android/cloud/response/CloudCallback;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The callback is passed as its Java handle in a one-slot stack array.
				__args [0] = new JValue (p0);
				// Same virtual-or-nonvirtual choice as execute(); the nonvirtual path looks up the
				// method ID on every call.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_execute_Lcom_obrario_android_cloud_response_CloudCallback_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "execute", "(Lcom/syveza/sdk/android/cloud/response/CloudCallback;)V"), __args);
			} finally {
			}
		}
	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/RequestExecutor", DoNotGenerateAcw=true)]
	internal partial class RequestExecutorInvoker : RequestExecutor {

		/// <summary>
		/// Wraps a Java object that is known here only as the abstract RequestExecutor, since the
		/// abstract class itself cannot be created.
		/// </summary>
		public RequestExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Returns the invoker type so that GetType() == ThresholdType holds for invoker instances,
		/// and every bound call then goes virtually to the Java object's own class. Without it the
		/// check would fail, and calls would go nonvirtually to RequestExecutor's Java code.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (RequestExecutorInvoker); }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor']/class[@name='BaseRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor", DoNotGenerateAcw=true)]
	public abstract partial class BaseRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		/// <summary>
		/// Hides the base class handle, so BaseRequestExecutor resolves and caches its own Java
		/// class.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// ThresholdType for the abstract BaseRequestExecutor; its invoker overrides it again.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BaseRequestExecutor); }
		}

		protected BaseRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/BaseRequestExecutor", DoNotGenerateAcw=true)]
	internal partial class BaseRequestExecutorInvoker : BaseRequestExecutor {

		/// <summary>
		/// Invoker for Java objects exposed only as BaseRequestExecutor. It inherits
		/// BaseRequestExecutor's ThresholdClass and replaces only ThresholdType.
		/// </summary>
		public BaseRequestExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (BaseRequestExecutorInvoker); }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor']/class[@name='PaginatedRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/PaginatedRequestExecutor", DoNotGenerateAcw=true)]
	public abstract partial class PaginatedRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.BaseRequestExecutor {
		/// <summary>
		/// PaginatedRequestExecutor sits under BaseRequestExecutor and is extended by
		/// PlacesRequestExecutor, PresetsRequestExecutor, ProximitiesRequestExecutor and
		/// ReceiversRequestExecutor.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/PaginatedRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PaginatedRequestExecutor); }
		}

		protected PaginatedRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/PaginatedRequestExecutor", DoNotGenerateAcw=true)]
	internal partial class PaginatedRequestExecutorInvoker : PaginatedRequestExecutor {

		/// <summary>
		/// Same invoker arrangement: it wraps Java objects typed as the abstract
		/// PaginatedRequestExecutor and matches ThresholdType to its own type.
		/// </summary>
		public PaginatedRequestExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (PaginatedRequestExecutorInvoker); }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor']/class[@name='UrlRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/UrlRequestExecutor", DoNotGenerateAcw=true)]
	public abstract partial class UrlRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		/// <summary>
		/// UrlRequestExecutor extends RequestExecutor directly and keeps a separate cached class
		/// handle.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/UrlRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UrlRequestExecutor); }
		}

		protected UrlRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/UrlRequestExecutor", DoNotGenerateAcw=true)]
	internal partial class UrlRequestExecutorInvoker : UrlRequestExecutor {

		/// <summary>
		/// Invoker for UrlRequestExecutor, created by the runtime with the Java handle and its
		/// ownership mode.
		/// </summary>
		public UrlRequestExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override global::System.Type ThresholdType {
			get { return typeof (UrlRequestExecutorInvoker); }
		}
	}

}
