/*
 * Binds a Java request-executor class to .NET. It keeps a cached JNI class reference and overrides
 * Params to call the Java params method. It also supplies static native callbacks through which
 * Java invokes the managed ForDevices (array and list overloads), Params and WithVersion. Each
 * callback resolves the managed instance from the Java handle, converts the arguments, calls the
 * managed method and returns a local JNI reference to the result. Each handler getter creates its
 * delegate on first use and caches it in a static field.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.firmwares']/class[@name='ScheduleFirmwareUpdateRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor", DoNotGenerateAcw=true)]
	public partial class ScheduleFirmwareUpdateRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor
	{
		/// <summary>
		/// Filled by FindClass through the ref argument on the first read of class_ref; later reads
		/// reuse the stored handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used when wrapping an existing Java object; transfer tells the base class whether it
		/// takes ownership of javaReference.
		/// </summary>
		protected ScheduleFirmwareUpdateRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// ThresholdClass and ThresholdType mark this class as the dispatch boundary that Params
		/// checks against GetType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScheduleFirmwareUpdateRequestExecutor); }
		}

		static Delegate cb_forDevices_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate only while the cached field is null, so later calls return the same
		/// wrapper around n_ForDevices_arrayLjava_lang_String_.
		/// </summary>
		static Delegate GetForDevices_arrayLjava_lang_String_Handler ()
		{
			if (cb_forDevices_arrayLjava_lang_String_ == null)
				cb_forDevices_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_arrayLjava_lang_String_);
			return cb_forDevices_arrayLjava_lang_String_;
		}

		static IntPtr n_ForDevices_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java String[] is converted to a managed array. After ForDevices returns,
			// CopyArray writes the managed contents back into native_p0, so changes made by
			// ForDevices reach the Java caller. The null check skips that write-back when no array
			// was produced.
			global::System.String[] p0 = (global::System.String[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169
		static Delegate cb_forDevices_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetForDevices_Ljava_util_List_Handler ()
		{
			if (cb_forDevices_Ljava_util_List_ == null)
				cb_forDevices_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_Ljava_util_List_);
			return cb_forDevices_Ljava_util_List_;
		}

		static IntPtr n_ForDevices_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Unlike the array overload, this callback has no write-back step after ForDevices.
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
			return __ret;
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
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary from Params is turned into a local JNI reference that Java
			// receives as a java.util.Map.
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.firmwares']/class[@name='ScheduleFirmwareUpdateRequestExecutor']/method[@name='params' and count(parameter)=0]"
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			// The method ID is looked up once and cached in id_params for later calls.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {
				// If the runtime type is exactly this class, a virtual call lets Java dispatch
				// normally. For a managed subclass, a nonvirtual call targets this class's Java
				// params, so the call does not route back into the managed override. That branch
				// looks up its method ID on every call. TransferLocalRef hands the returned local
				// reference to the dictionary wrapper.
				if (GetType () == ThresholdType)
					return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_withVersion_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetWithVersion_Ljava_lang_String_Handler ()
		{
			// Same lazy caching as the other handler getters, here wrapping
			// n_WithVersion_Ljava_lang_String_.
			if (cb_withVersion_Ljava_lang_String_ == null)
				cb_withVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithVersion_Ljava_lang_String_);
			return cb_withVersion_Ljava_lang_String_;
		}

		static IntPtr n_WithVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.ScheduleFirmwareUpdateRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument to a managed string without taking ownership of
			// the caller's reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithVersion (p0));
			return __ret;
		}
#pragma warning restore 0169
	}
}
