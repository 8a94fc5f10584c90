/*
 * Binds a Java token-registration executor to .NET. Java calls to forSandbox, params and
 * withContext are routed through cached static delegates. Each delegate resolves the managed peer
 * of the calling object, converts the JNI arguments, and hands the result back as a local JNI
 * handle. Params works in the other direction: it calls the Java params method and wraps the
 * returned java.util.Map as a string dictionary.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using System;
using Android.Content;
namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications
{
	[global::Android.Runtime.Register("com/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor", DoNotGenerateAcw=true)]
	public partial class RegisterTokenRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref means the class is looked up once and the
				// stored reference is reused after that.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RegisterTokenRequestExecutor); }
		}

		protected RegisterTokenRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_forSandbox_Z;

		static Delegate cb_forSandbox_Z;
#pragma warning disable 0169
		static Delegate GetForSandbox_ZHandler ()
		{
			// Each handler getter builds its delegate lazily and caches it in a static field, so
			// repeated registration does not allocate again.
			if (cb_forSandbox_Z == null)
				cb_forSandbox_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ForSandbox_Z);
			return cb_forSandbox_Z;
		}

		static IntPtr n_ForSandbox_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.RegisterTokenRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.RegisterTokenRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java boolean arrives as a plain bool, so only the executor and the returned
			// object need handle conversion.
			return JNIEnv.ToLocalJniHandle (__this.ForSandbox (p0));
		}
#pragma warning restore 0169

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
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.RegisterTokenRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.RegisterTokenRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary returned by Params is exposed to Java as a java.util.Map
			// local reference.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		[global::Android.Runtime.Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override IDictionary<string, string> Params ()
		{
			// The method ID for params, which takes no arguments and returns a Map, is resolved
			// once and cached in id_params.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// When the runtime type is exactly this class, a virtual call dispatches to the
				// Java method normally. For a managed subclass, the call is made nonvirtually
				// against ThresholdClass, so the Java base params runs instead of re-entering the
				// managed override and recursing. That branch looks up its method ID on every
				// call.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_withContext_Landroid_content_Context_;

		static Delegate cb_withContext_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetWithContext_Landroid_content_Context_Handler ()
		{
			if (cb_withContext_Landroid_content_Context_ == null)
				cb_withContext_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithContext_Landroid_content_Context_);
			return cb_withContext_Landroid_content_Context_;
		}

		static IntPtr n_WithContext_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.RegisterTokenRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.RegisterTokenRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Context argument is wrapped without taking ownership, because the Java caller
			// still owns that reference.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithContext (p0));
			return __ret;
		}
#pragma warning restore 0169
	}
}
