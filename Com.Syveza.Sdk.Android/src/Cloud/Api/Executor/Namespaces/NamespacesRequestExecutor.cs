/*
 * Binds a Java request-executor class to .NET so Java code can call into a managed MappedBy
 * implementation. The Java class reference is looked up on first use and kept in a static field. A
 * cached delegate routes each Java call through n_MappedBy_Ljava_lang_String_, which converts the
 * JNI arguments and result.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using System;
namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces
{
	[global::Android.Runtime.Register("com/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor", DoNotGenerateAcw=true)]
	public partial class NamespacesRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets the first lookup store the class
				// reference, and later reads reuse it.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/namespaces/NamespacesRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NamespacesRequestExecutor); }
		}

		protected NamespacesRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_mappedBy_Ljava_lang_String_;

		static Delegate cb_mappedBy_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetMappedBy_Ljava_lang_String_Handler ()
		{
			// The delegate is created once and kept, so every registration after the first gets
			// the same instance.
			if (cb_mappedBy_Ljava_lang_String_ == null)
				cb_mappedBy_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_MappedBy_Ljava_lang_String_);
			return cb_mappedBy_Ljava_lang_String_;
		}

		static IntPtr n_MappedBy_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer leaves the caller's JNI references alone; only the returned handle is
			// newly created, as a local reference for the Java caller.
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces.NamespacesRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Namespaces.NamespacesRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.MappedBy (p0));
			return __ret;
		}
#pragma warning restore 0169
	}
}
