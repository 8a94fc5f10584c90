/*
 * Wraps two Java request-executor classes so managed code can call their methods, and Java can
 * call managed overrides of them, through JNI. Each class caches its Java class reference and
 * method IDs in static fields on first use. Managed calls go out through JNIEnv. Java-to-managed
 * calls come in through the static n_ methods, which the runtime finds via the handler names in
 * the Register attributes. The move executor exposes params plus two chaining setters; the
 * register executor exposes only params.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='MoveDeviceRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor", DoNotGenerateAcw=true)]
	public class MoveDeviceRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

		/// <summary>
		/// Hides the base class's handle field so this class keeps its own cached class reference
		/// rather than sharing the parent's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first lookup and returns the stored
				// handle afterwards, so the class is resolved once per process.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used with ThresholdType to pick the dispatch mode: when the runtime type is a managed
		/// subclass, calls go nonvirtually to this Java class so a subclass override that calls
		/// base does not re-enter itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MoveDeviceRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it to the caller.
		/// </summary>
		protected MoveDeviceRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate built lazily and kept so repeated registrations reuse one JNI-callable wrapper
		/// around n_Params.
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
			// DoNotTransfer because the caller owns native__this; the wrapper must not free it.
			MoveDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed dictionary is turned into a new local Java reference, which the JNI
			// caller receives as the method's return value.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the virtual call, resolved on first use and reused afterwards.
		/// </summary>
		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='MoveDeviceRequestExecutor']/method[@name='params' and count(parameter)=0]"
		[global::Android.Runtime.Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// Exact type match means a plain virtual call; otherwise the ID is looked up again
				// on ThresholdClass for a nonvirtual call, and that lookup is not cached.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		/// <summary>
		/// Same lazy-delegate pattern as cb_params, for Java callers of toCompany.
		/// </summary>
		static Delegate cb_toCompany_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetToCompany_Ljava_util_UUID_Handler ()
		{
			if (cb_toCompany_Ljava_util_UUID_ == null)
				cb_toCompany_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToCompany_Ljava_util_UUID_);
			return cb_toCompany_Ljava_util_UUID_;
		}

		static IntPtr n_ToCompany_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MoveDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The UUID argument is wrapped without taking ownership, since the reference belongs
			// to the JNI frame.
			global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Returns whatever executor the managed override produced, as a fresh local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToCompany (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_toCompany_Ljava_util_UUID_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='MoveDeviceRequestExecutor']/method[@name='toCompany' and count(parameter)=1 and parameter[1][@type='java.util.UUID']]"
		[global::Android.Runtime.Register ("toCompany", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;", "GetToCompany_Ljava_util_UUID_Handler")]
		public unsafe virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor ToCompany (global::Java.Util.UUID p0)
		{
			// The Java signature takes a UUID and returns the executor type, so calls can be
			// chained.
			if (id_toCompany_Ljava_util_UUID_ == IntPtr.Zero)
				id_toCompany_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "toCompany", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;");
			try {
				// One stack slot for the single argument; it is released when the method returns,
				// so nothing needs freeing in finally.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor __ret;
				// For example, a managed subclass of this type fails the match and takes the
				// nonvirtual branch with the cached ID, unlike Params, which looks its ID up anew.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_toCompany_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_toCompany_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				// TransferLocalRef hands the returned local reference to the wrapper, which then
				// owns its release.
				return __ret;
			} finally {
			}
		}

		static Delegate cb_toManager_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetToManager_Ljava_lang_String_Handler ()
		{
			if (cb_toManager_Ljava_lang_String_ == null)
				cb_toManager_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToManager_Ljava_lang_String_);
			return cb_toManager_Ljava_lang_String_;
		}

		static IntPtr n_ToManager_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MoveDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string; the caller's reference stays
			// untouched.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToManager (p0));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_toManager_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='MoveDeviceRequestExecutor']/method[@name='toManager' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("toManager", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;", "GetToManager_Ljava_lang_String_Handler")]
		public unsafe virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor ToManager (string p0)
		{
			if (id_toManager_Ljava_lang_String_ == IntPtr.Zero)
				id_toManager_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "toManager", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;");
			// Creates a local Java string reference that this method owns until the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor __ret;
				// Same dispatch choice as ToCompany, using the cached toManager ID in both
				// branches.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_toManager_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_toManager_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Frees the temporary string reference whether the call returns or throws, so
				// repeated calls do not fill the local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='RegisterDeviceRequestExecutor']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/devices/RegisterDeviceRequestExecutor", DoNotGenerateAcw=true)]
	public class RegisterDeviceRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

		/// <summary>
		/// Separate cache from the move executor's handle, since each class resolves its own Java
		/// class.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/RegisterDeviceRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RegisterDeviceRequestExecutor); }
		}

		/// <summary>
		/// Used by the runtime when a Java object of this class surfaces in managed code.
		/// </summary>
		protected RegisterDeviceRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Has its own delegate and handler, separate from the move executor's identically named
		/// members.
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
			// Looks up the existing managed wrapper for the Java object without taking its
			// reference.
			RegisterDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.RegisterDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}
#pragma warning restore 0169

		static IntPtr id_params;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='RegisterDeviceRequestExecutor']/method[@name='params' and count(parameter)=0]"
		[global::Android.Runtime.Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// Same virtual-or-nonvirtual rule as the move executor's Params, with the
				// nonvirtual ID looked up on each call.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
