/*
 * Wraps a Java command-request executor for managed code and lets Java call back into managed
 * overrides of its builder steps. The Java class is looked up once and cached, and the threshold
 * properties report it so the runtime knows where Java dispatch ends. Each callback works the same
 * way: a handler getter caches one delegate, and its static entry point turns raw JNI handles into
 * managed objects, calls ForDevices or WithType on the managed peer, and returns the result as a
 * new local reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

using JActivity = Android.App.Activity;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.commands']/class[@name='CommandsRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor", DoNotGenerateAcw=true)]
	public partial class CommandsRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {
		/// <summary>
		/// Filled by the first class_ref read: JNIEnv.FindClass stores the found class here, and
		/// later reads reuse it instead of searching again.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CommandsRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base whether the wrapper takes over
		/// the reference in javaReference or leaves it with the caller.
		/// </summary>
		protected CommandsRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static Delegate cb_forDevices_arrayLjava_lang_String_;
		static IntPtr id_forDevices_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the JNI-callable delegate on the first request and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetForDevices_arrayLjava_lang_String_Handler ()
		{
			if (cb_forDevices_arrayLjava_lang_String_ == null)
				cb_forDevices_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_arrayLjava_lang_String_);
			return cb_forDevices_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Both the receiver and the argument are read with DoNotTransfer because the JNI frame
		/// still owns those references, and the executor returned by ForDevices is handed back as a
		/// fresh local reference.
		/// </summary>
		static IntPtr n_ForDevices_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CommandsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands.CommandsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
			// Writes the managed array back into the Java array so that element changes made by
			// ForDevices reach the Java caller; a null array has nothing to copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_forDevices_Ljava_util_List_;
		static IntPtr id_forDevices_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetForDevices_Ljava_util_List_Handler ()
		{
			if (cb_forDevices_Ljava_util_List_ == null)
				cb_forDevices_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_Ljava_util_List_);
			return cb_forDevices_Ljava_util_List_;
		}

		/// <summary>
		/// Follows the same path as the array overload, but the argument is read as a list, and
		/// this path has no copy-back step.
		/// </summary>
		static IntPtr n_ForDevices_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CommandsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands.CommandsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_withType_Lcom_obrario_android_common_model_SecureCommandType_;
		static IntPtr id_withType_Lcom_obrario_android_common_model_SecureCommandType_;
#pragma warning disable 0169
		static Delegate GetWithType_Lcom_obrario_android_common_model_SecureCommandType_Handler ()
		{
			if (cb_withType_Lcom_obrario_android_common_model_SecureCommandType_ == null)
				cb_withType_Lcom_obrario_android_common_model_SecureCommandType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithType_Lcom_obrario_android_common_model_SecureCommandType_);
			return cb_withType_Lcom_obrario_android_common_model_SecureCommandType_;
		}

		/// <summary>
		/// The SecureCommandType argument is fetched as its managed peer without taking ownership
		/// and then passed to WithType.
		/// </summary>
		static IntPtr n_WithType_Lcom_obrario_android_common_model_SecureCommandType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CommandsRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands.CommandsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Syveza.Sdk.Android.Common.Model.SecureCommandType p0 = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Common.Model.SecureCommandType> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithType (p0));
			return __ret;
		}
#pragma warning restore 0169
	}
}
