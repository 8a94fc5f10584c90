/*
 * Connects a Java request executor class to its managed wrapper, so calls can cross JNI in both
 * directions. Java calls ForDevices and params through the static n_ methods. These turn the JNI
 * handles into managed objects, call the managed method and return a new local reference. Managed
 * calls to Params go the other way, into Java through a cached method ID. The class reference,
 * method IDs and delegates are static, filled in on first use and shared by all instances.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.firmwares']/class[@name='UnscheduleFirmwareUpdateRequestExecutor']"
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/firmwares/UnscheduleFirmwareUpdateRequestExecutor", DoNotGenerateAcw=true)]
	public partial class UnscheduleFirmwareUpdateRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {
		/// <summary>
		/// Caches the Java class reference; new hides the base field of the same name, so this
		/// class keeps its own.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/firmwares/UnscheduleFirmwareUpdateRequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let Params tell this exact class apart from a managed
		/// subclass of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UnscheduleFirmwareUpdateRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected UnscheduleFirmwareUpdateRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_forDevices_arrayLjava_lang_String_;
		static IntPtr id_forDevices_arrayLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetForDevices_arrayLjava_lang_String_Handler ()
		{
			// The delegate is built once and reused for every later lookup.
			if (cb_forDevices_arrayLjava_lang_String_ == null)
				cb_forDevices_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ForDevices_arrayLjava_lang_String_);
			return cb_forDevices_arrayLjava_lang_String_;
		}

		static IntPtr n_ForDevices_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.UnscheduleFirmwareUpdateRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.UnscheduleFirmwareUpdateRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ForDevices (p0));
			// ForDevices received a managed copy of the array, so its changes are written back
			// into the Java array here; a null p0 has nothing to copy.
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

		static IntPtr n_ForDevices_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.UnscheduleFirmwareUpdateRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.UnscheduleFirmwareUpdateRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The list is wrapped, not copied, and the caller's reference is not taken over, so
			// there is no copy-back step like the one in the array overload.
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
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.UnscheduleFirmwareUpdateRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares.UnscheduleFirmwareUpdateRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed dictionary into a Java Map and returns a local reference to it.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.firmwares']/class[@name='UnscheduleFirmwareUpdateRequestExecutor']/method[@name='params' and count(parameter)=0]"
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {
				// A plain virtual call is used only when the object is exactly this class. For an
				// instance of a managed subclass, GetType() returns the derived type, which
				// differs from ThresholdType. The else branch then calls nonvirtually on
				// ThresholdClass, so the call reaches this class's Java code instead of routing
				// back into a managed override. TransferLocalRef lets the wrapper take over the
				// local reference the call returns.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
