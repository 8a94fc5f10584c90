/*
 * Wraps a Java DevicesApi object for managed code and lets managed subclasses override its Java
 * methods. Calls from C# into Java, as in Eddystones, Fetch and Ibeacons, look up a JNI method ID,
 * invoke it on the wrapped handle and wrap the returned local reference as a managed executor
 * object. Calls from Java into managed overrides go the other way: a Get...Handler method builds
 * and caches a delegate to an n_ method, which turns raw JNI handles into managed arguments, calls
 * the virtual managed method and hands back a local reference to its result. The class reference,
 * the method IDs looked up here and the handler delegates live in static fields that are filled on
 * first use and shared by every instance.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices;
using System.Collections.Generic;
using Com.Syveza.Sdk.Android.Common.Model;

namespace Com.Syveza.Sdk.Android.Cloud.Api {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/DevicesApi", DoNotGenerateAcw=true)]
	public partial class DevicesApi : global::Java.Lang.Object {
		/// <summary>
		/// Holds the JNI class reference once FindClass has resolved it; it starts as IntPtr.Zero
		/// and is passed by ref, so the lookup stores its result here.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Call sites read this property rather than the field, so the first access does the lookup
		/// and later accesses reuse the stored reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass takes the slash-separated JNI name, not the dotted Java name. A change
				// to the Java package or class name must be made here, in the Register attribute
				// on the class, and in every JNI signature below that mentions it.
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/DevicesApi", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are the pair each outgoing call compares against. When
		/// the instance's runtime type is exactly DevicesApi, Java's own virtual dispatch is used.
		/// For a managed subclass, the call is bound nonvirtually to this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Example: for a managed class MyDevicesApi : DevicesApi, GetType() returns
		/// typeof(MyDevicesApi), which differs from this value, so Fetch takes the
		/// CallNonvirtualObjectMethod branch. A virtual call there would reach the Java peer of the
		/// subclass, which forwards back into the managed override, so base.Fetch() would call
		/// itself again.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DevicesApi); }
		}
		/// <summary>
		/// Wraps an existing Java object instead of creating one. The transfer value tells the base
		/// class whether to take over the given reference or only make its own from it.
		/// </summary>
		protected DevicesApi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the callback delegate that lets Java reach a managed override of the Config[]
		/// overload of applySecureConfigs. It stays null until the handler below first runs.
		/// </summary>
		static Delegate cb_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_;

		/// <summary>
		/// Slot for the JNI method ID of the Config[] overload. IntPtr.Zero means it has not been
		/// looked up.
		/// </summary>
		static IntPtr id_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='applySecureConfigs' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.model.Config[]']]"
		static Delegate GetApplySecureConfigs_arrayLcom_obrario_android_common_model_Config_Handler ()
		{
			// The delegate is built once. JNINativeWrapper.CreateDelegate wraps
			// n_ApplySecureConfigs... so that a managed exception is handled by the runtime's
			// exception marshaling rather than unwinding through native frames. The Func shape is
			// JNIEnv pointer, Java this, one argument, and a returned object reference.
			if (cb_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_ == null)
				cb_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySecureConfigs_arrayLcom_obrario_android_common_model_Config_);
			// Keeping the delegate in a static field keeps it reachable, so the native function
			// pointer made from it stays valid while Java can still call it.
			return cb_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_;
		}

		/// <summary>
		/// Runs when Java calls applySecureConfigs(Config[]) on an object whose managed type
		/// overrides ApplySecureConfigs. It converts the arguments, calls the override, writes
		/// array changes back, then returns the result handle.
		/// </summary>
		static IntPtr n_ApplySecureConfigs_arrayLcom_obrario_android_common_model_Config_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because native__this and native_p0 belong to the caller's JNI
			// frame, which frees them when this call returns; the wrapper must not delete them.
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a managed Config[] from the elements of the Java array. A null Java
			// array gives null here.
			global::Com.Syveza.Sdk.Android.Common.Model.Config[] p0 = (global::Com.Syveza.Sdk.Android.Common.Model.Config[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Com.Syveza.Sdk.Android.Common.Model.Config));
			// ToLocalJniHandle returns a new local reference to the result's Java object, or
			// IntPtr.Zero for a null result. Java takes that reference on return.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ApplySecureConfigs (p0));
			// Because p0 is a separate managed array, element changes made by the override would
			// be lost without this step. The null check skips the copy when Java passed null, as
			// there is no array to write into.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			// The result handle was taken before the copy-back, so the order is: call the
			// override, copy elements back, then return.
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the java.util.List overload of applySecureConfigs, which shares its
		/// Java name with the array overload but has its own JNI signature and callback.
		/// </summary>
		static Delegate cb_applySecureConfigs_Ljava_util_List_;

		/// <summary>
		/// Method ID slot for the List overload; IntPtr.Zero means not looked up.
		/// </summary>
		static IntPtr id_applySecureConfigs_Ljava_util_List_;

		/// <summary>
		/// Same lazy pattern as the array handler, with n_ApplySecureConfigs_Ljava_util_List_ as
		/// the target.
		/// </summary>
		static Delegate GetApplySecureConfigs_Ljava_util_List_Handler () {
			if (cb_applySecureConfigs_Ljava_util_List_ == null)
				cb_applySecureConfigs_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ApplySecureConfigs_Ljava_util_List_);
			return cb_applySecureConfigs_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed entry for applySecureConfigs(List&lt;Config&gt;).
		/// </summary>
		static IntPtr n_ApplySecureConfigs_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0) {
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle gives a managed IList<Config> view of the Java list, or null if Java
			// passed null.
			global::System.Collections.Generic.IList<global::Com.Syveza.Sdk.Android.Common.Model.Config> p0 = global::Android.Runtime.JavaList<global::Com.Syveza.Sdk.Android.Common.Model.Config>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// No copy-back step follows here, unlike the array overload, because the list goes to
			// the override as a JavaList over the Java list handle rather than as a separate
			// managed array.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ApplySecureConfigs (p0));
			return __ret;
		}
		/// <summary>
		/// Delegate cache for assign(String[]).
		/// </summary>
		static Delegate cb_assign_arrayLjava_lang_String_;

		/// <summary>
		/// Method ID slot for assign(String[]).
		/// </summary>
		static IntPtr id_assign_arrayLjava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='assign' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		static Delegate GetAssign_arrayLjava_lang_String_Handler ()
		{
			// Built on first request and reused after that, like the other handlers; the target
			// takes one array reference and returns an object reference.
			if (cb_assign_arrayLjava_lang_String_ == null)
				cb_assign_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Assign_arrayLjava_lang_String_);
			return cb_assign_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for assign(String[]). Trace: Java passes {"a","b"}; GetArray gives
		/// a managed string[] of length 2; if the override sets p0[1] = "c", CopyArray writes it
		/// back and the Java caller then sees {"a","c"}.
		/// </summary>
		static IntPtr n_Assign_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each java.lang.String element becomes a managed string, and a null element stays
			// null.
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Assign (p0));
			// CopyArray turns each managed string back into a Java string in the same index. This
			// runs only when Java passed a non-null array.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for assign(UUID[]). This is a separate overload from assign(String[]),
		/// with its own callback.
		/// </summary>
		static Delegate cb_assign_arrayLjava_util_UUID_;

		/// <summary>
		/// Method ID slot for assign(UUID[]).
		/// </summary>
		static IntPtr id_assign_arrayLjava_util_UUID_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='assign' and count(parameter)=1 and parameter[1][@type='java.util.UUID[]']]"
		static Delegate GetAssign_arrayLjava_util_UUID_Handler ()
		{
			// Lazily builds the UUID[] callback delegate.
			if (cb_assign_arrayLjava_util_UUID_ == null)
				cb_assign_arrayLjava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Assign_arrayLjava_util_UUID_);
			return cb_assign_arrayLjava_util_UUID_;
		}

		/// <summary>
		/// Java-to-managed entry for assign(UUID[]).
		/// </summary>
		static IntPtr n_Assign_arrayLjava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Elements arrive as Java.Util.UUID wrappers, not System.Guid, so the override works
			// with the Java type.
			global::Java.Util.UUID[] p0 = (global::Java.Util.UUID[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Java.Util.UUID));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Assign (p0));
			// Writes element changes back to the Java UUID[] after the override returns; a null
			// array is skipped.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for credentials(String).
		/// </summary>
		static Delegate cb_credentials_Ljava_lang_String_;

		/// <summary>
		/// Method ID slot for credentials(String).
		/// </summary>
		static IntPtr id_credentials_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='credentials' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetCredentials_Ljava_lang_String_Handler ()
		{
			// Creates the one-argument callback delegate on first use.
			if (cb_credentials_Ljava_lang_String_ == null)
				cb_credentials_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Credentials_Ljava_lang_String_);
			return cb_credentials_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for credentials(String). Strings are immutable, so unlike the
		/// array overloads there is nothing to copy back.
		/// </summary>
		static IntPtr n_Credentials_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString converts the java.lang.String to a managed string; a null handle gives
			// null, which reaches Credentials unchanged.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Credentials (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for credentials(List&lt;String&gt;).
		/// </summary>
		static Delegate cb_credentials_Ljava_util_List_;

		/// <summary>
		/// Method ID slot for credentials(List&lt;String&gt;).
		/// </summary>
		static IntPtr id_credentials_Ljava_util_List_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='credentials' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		static Delegate GetCredentials_Ljava_util_List_Handler ()
		{
			// Lazily builds the List overload callback.
			if (cb_credentials_Ljava_util_List_ == null)
				cb_credentials_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Credentials_Ljava_util_List_);
			return cb_credentials_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed entry for credentials(List&lt;String&gt;).
		/// </summary>
		static IntPtr n_Credentials_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java list reaches Credentials as null rather than an empty list.
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Credentials (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for decryptTelemetry(String, String), the only two-argument callback
		/// here.
		/// </summary>
		static Delegate cb_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_;

		/// <summary>
		/// Method ID slot for decryptTelemetry.
		/// </summary>
		static IntPtr id_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='decryptTelemetry' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		static Delegate GetDecryptTelemetry_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// The Func has five IntPtr types: JNIEnv pointer, Java this, two string references and
			// the returned reference.
			if (cb_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_DecryptTelemetry_Ljava_lang_String_Ljava_lang_String_);
			return cb_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for decryptTelemetry. The parameters keep the JNI signature's
		/// order, so p0 is the first Java argument and p1 the second.
		/// </summary>
		static IntPtr n_DecryptTelemetry_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Each string is converted on its own; either may be null independently of the other.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.DecryptTelemetry (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for eddystones(), which takes no arguments.
		/// </summary>
		static Delegate cb_eddystones;

		/// <summary>
		/// Holds the method ID for eddystones once Eddystones() has looked it up.
		/// </summary>
		static IntPtr id_eddystones;

		static Delegate GetEddystonesHandler ()
		{
			// With no arguments the callback shape shrinks to JNIEnv pointer, Java this and the
			// returned reference.
			if (cb_eddystones == null)
				cb_eddystones = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Eddystones);
			return cb_eddystones;
		}

		/// <summary>
		/// Java-to-managed entry used when a managed subclass overrides Eddystones; no argument
		/// conversion is needed.
		/// </summary>
		static IntPtr n_Eddystones (IntPtr jnienv, IntPtr native__this)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The returned executor is handed to Java as a new local reference, or IntPtr.Zero if
			// the override returned null.
			return JNIEnv.ToLocalJniHandle (__this.Eddystones ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='eddystones' and count(parameter)=0]"
		[Register ("eddystones", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/EddystonesRequestExecutor;", "GetEddystonesHandler")]
		public unsafe virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.EddystonesRequestExecutor Eddystones ()
		{
			// The method ID is looked up against class_ref on the first call and reused
			// afterwards. The name and signature strings must match the Java method exactly, or
			// the lookup fails.
			if (id_eddystones == IntPtr.Zero)
				id_eddystones = JNIEnv.GetMethodID (class_ref, "eddystones", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/EddystonesRequestExecutor;");
			try {

				// Exact type: Java dispatches virtually through the cached ID. Subclass: the ID is
				// looked up again on ThresholdClass each call and invoked nonvirtually. In both
				// cases TransferLocalRef makes the managed wrapper take over and release the
				// returned local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.EddystonesRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_eddystones), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.EddystonesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "eddystones", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/EddystonesRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for fetch(), the Java-to-managed path for overrides of Fetch.
		/// </summary>
		static Delegate cb_fetch;

		/// <summary>
		/// Holds the fetch method ID after Fetch() first looks it up.
		/// </summary>
		static IntPtr id_fetch;

		/// <summary>
		/// The Register attribute on Fetch names this method as its connector, so renaming it
		/// without updating that attribute would stop managed overrides of Fetch from being reached
		/// from Java.
		/// </summary>
		static Delegate GetFetchHandler ()
		{
			if (cb_fetch == null)
				cb_fetch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Fetch);
			return cb_fetch;
		}

		/// <summary>
		/// Converts only the this handle, since fetch takes no arguments.
		/// </summary>
		static IntPtr n_Fetch (IntPtr jnienv, IntPtr native__this)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Fetch ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='fetch' and count(parameter)=0]"
		[Register ("fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;", "GetFetchHandler")]
		public unsafe virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor Fetch ()
		{
			// First call resolves and caches the ID for fetch with its DevicesRequestExecutor
			// return type.
			if (id_fetch == IntPtr.Zero)
				id_fetch = JNIEnv.GetMethodID (class_ref, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;");
			try {

				// Same split as Eddystones: cached virtual call for the exact type, nonvirtual
				// call on ThresholdClass for subclasses so a subclass calling base.Fetch() reaches
				// the Java implementation.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_fetch), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetch", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for fetchFromUrl(String).
		/// </summary>
		static Delegate cb_fetchFromUrl_Ljava_lang_String_;

		/// <summary>
		/// Method ID slot for fetchFromUrl.
		/// </summary>
		static IntPtr id_fetchFromUrl_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='fetchFromUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetFetchFromUrl_Ljava_lang_String_Handler ()
		{
			// Lazily builds the fetchFromUrl callback delegate.
			if (cb_fetchFromUrl_Ljava_lang_String_ == null)
				cb_fetchFromUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FetchFromUrl_Ljava_lang_String_);
			return cb_fetchFromUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for fetchFromUrl.
		/// </summary>
		static IntPtr n_FetchFromUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java string arrives as a null managed string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FetchFromUrl (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for ibeacons().
		/// </summary>
		static Delegate cb_ibeacons;

		/// <summary>
		/// Holds the ibeacons method ID after Ibeacons() first looks it up.
		/// </summary>
		static IntPtr id_ibeacons;

		/// <summary>
		/// Named as the connector in the Register attribute on Ibeacons, so the name must stay in
		/// step with that attribute.
		/// </summary>
		static Delegate GetIbeaconsHandler ()
		{
			if (cb_ibeacons == null)
				cb_ibeacons = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Ibeacons);
			return cb_ibeacons;
		}

		/// <summary>
		/// Java-to-managed entry for overrides of Ibeacons.
		/// </summary>
		static IntPtr n_Ibeacons (IntPtr jnienv, IntPtr native__this)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Ibeacons ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='ibeacons' and count(parameter)=0]"
		[Register ("ibeacons", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/IBeaconsRequestExecutor;", "GetIbeaconsHandler")]
		public unsafe virtual global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.IBeaconsRequestExecutor Ibeacons ()
		{
			// Caches the ID for ibeacons with its IBeaconsRequestExecutor return type on first
			// call.
			if (id_ibeacons == IntPtr.Zero)
				id_ibeacons = JNIEnv.GetMethodID (class_ref, "ibeacons", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/IBeaconsRequestExecutor;");
			try {

				// Virtual call for the exact type; for subclasses the ID is looked up each time on
				// ThresholdClass and called nonvirtually. The returned local reference is
				// transferred to the wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.IBeaconsRequestExecutor> (JNIEnv.CallObjectMethod  (Handle, id_ibeacons), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.IBeaconsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "ibeacons", "()Lcom/syveza/sdk/android/cloud/api/executor/devices/IBeaconsRequestExecutor;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for move(String[]).
		/// </summary>
		static Delegate cb_move_arrayLjava_lang_String_;

		/// <summary>
		/// Method ID slot for move(String[]).
		/// </summary>
		static IntPtr id_move_arrayLjava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='move' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		static Delegate GetMove_arrayLjava_lang_String_Handler ()
		{
			// Lazily creates the move(String[]) callback.
			if (cb_move_arrayLjava_lang_String_ == null)
				cb_move_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Move_arrayLjava_lang_String_);
			return cb_move_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for move(String[]); it follows the same convert, call, copy-back
		/// order as assign(String[]).
		/// </summary>
		static IntPtr n_Move_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Move (p0));
			// Copy-back only for a non-null array, so the Java caller sees any element changes
			// made by Move.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for move(List&lt;String&gt;).
		/// </summary>
		static Delegate cb_move_Ljava_util_List_;

		/// <summary>
		/// Method ID slot for move(List&lt;String&gt;).
		/// </summary>
		static IntPtr id_move_Ljava_util_List_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='move' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		static Delegate GetMove_Ljava_util_List_Handler ()
		{
			// Lazily creates the List overload callback for move.
			if (cb_move_Ljava_util_List_ == null)
				cb_move_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Move_Ljava_util_List_);
			return cb_move_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed entry for move(List&lt;String&gt;); there is no copy-back step here.
		/// </summary>
		static IntPtr n_Move_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Move (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for register(String).
		/// </summary>
		static Delegate cb_register_Ljava_lang_String_;

		/// <summary>
		/// Method ID slot for register(String).
		/// </summary>
		static IntPtr id_register_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='register' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetRegister_Ljava_lang_String_Handler ()
		{
			// Lazily creates the register callback delegate.
			if (cb_register_Ljava_lang_String_ == null)
				cb_register_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Register_Ljava_lang_String_);
			return cb_register_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for register(String).
		/// </summary>
		static IntPtr n_Register_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Register (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for share(String[]).
		/// </summary>
		static Delegate cb_share_arrayLjava_lang_String_;

		/// <summary>
		/// Method ID slot for share(String[]).
		/// </summary>
		static IntPtr id_share_arrayLjava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='share' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		static Delegate GetShare_arrayLjava_lang_String_Handler ()
		{
			// Lazily creates the share(String[]) callback.
			if (cb_share_arrayLjava_lang_String_ == null)
				cb_share_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Share_arrayLjava_lang_String_);
			return cb_share_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for share(String[]).
		/// </summary>
		static IntPtr n_Share_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Share (p0));
			// Writes changed elements back only when Java passed a non-null array.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for share(List&lt;String&gt;).
		/// </summary>
		static Delegate cb_share_Ljava_util_List_;

		/// <summary>
		/// Method ID slot for share(List&lt;String&gt;).
		/// </summary>
		static IntPtr id_share_Ljava_util_List_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='share' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		static Delegate GetShare_Ljava_util_List_Handler ()
		{
			// Lazily creates the share(List<String>) callback.
			if (cb_share_Ljava_util_List_ == null)
				cb_share_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Share_Ljava_util_List_);
			return cb_share_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed entry for share(List&lt;String&gt;); a null list reaches Share as null.
		/// </summary>
		static IntPtr n_Share_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Share (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for unassignFromVenue(String[]).
		/// </summary>
		static Delegate cb_unassignFromVenue_arrayLjava_lang_String_;

		/// <summary>
		/// Method ID slot for unassignFromVenue(String[]).
		/// </summary>
		static IntPtr id_unassignFromVenue_arrayLjava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='unassignFromVenue' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		static Delegate GetUnassignFromVenue_arrayLjava_lang_String_Handler ()
		{
			// Lazily creates the unassignFromVenue(String[]) callback.
			if (cb_unassignFromVenue_arrayLjava_lang_String_ == null)
				cb_unassignFromVenue_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UnassignFromVenue_arrayLjava_lang_String_);
			return cb_unassignFromVenue_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for unassignFromVenue(String[]).
		/// </summary>
		static IntPtr n_UnassignFromVenue_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.UnassignFromVenue (p0));
			// Copy-back after the call keeps the Java array in step with element changes made by
			// UnassignFromVenue.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for unassignFromVenue(List&lt;String&gt;).
		/// </summary>
		static Delegate cb_unassignFromVenue_Ljava_util_List_;

		/// <summary>
		/// Method ID slot for unassignFromVenue(List&lt;String&gt;).
		/// </summary>
		static IntPtr id_unassignFromVenue_Ljava_util_List_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='unassignFromVenue' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		static Delegate GetUnassignFromVenue_Ljava_util_List_Handler ()
		{
			// Lazily creates the unassignFromVenue(List<String>) callback.
			if (cb_unassignFromVenue_Ljava_util_List_ == null)
				cb_unassignFromVenue_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UnassignFromVenue_Ljava_util_List_);
			return cb_unassignFromVenue_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed entry for unassignFromVenue(List&lt;String&gt;).
		/// </summary>
		static IntPtr n_UnassignFromVenue_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.UnassignFromVenue (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for unshare(String[]).
		/// </summary>
		static Delegate cb_unshare_arrayLjava_lang_String_;

		/// <summary>
		/// Method ID slot for unshare(String[]).
		/// </summary>
		static IntPtr id_unshare_arrayLjava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='unshare' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		static Delegate GetUnshare_arrayLjava_lang_String_Handler ()
		{
			// Lazily creates the unshare(String[]) callback.
			if (cb_unshare_arrayLjava_lang_String_ == null)
				cb_unshare_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Unshare_arrayLjava_lang_String_);
			return cb_unshare_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for unshare(String[]).
		/// </summary>
		static IntPtr n_Unshare_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Unshare (p0));
			// Skips the copy-back when Java passed null.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for unshare(List&lt;String&gt;).
		/// </summary>
		static Delegate cb_unshare_Ljava_util_List_;

		/// <summary>
		/// Method ID slot for unshare(List&lt;String&gt;).
		/// </summary>
		static IntPtr id_unshare_Ljava_util_List_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='unshare' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		static Delegate GetUnshare_Ljava_util_List_Handler ()
		{
			// Lazily creates the unshare(List<String>) callback.
			if (cb_unshare_Ljava_util_List_ == null)
				cb_unshare_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Unshare_Ljava_util_List_);
			return cb_unshare_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed entry for unshare(List&lt;String&gt;).
		/// </summary>
		static IntPtr n_Unshare_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Unshare (p0));
			return __ret;
		}

		/// <summary>
		/// Delegate cache for update(String).
		/// </summary>
		static Delegate cb_update_Ljava_lang_String_;

		/// <summary>
		/// Method ID slot for update(String).
		/// </summary>
		static IntPtr id_update_Ljava_lang_String_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api']/class[@name='DevicesApi']/method[@name='update' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		static Delegate GetUpdate_Ljava_lang_String_Handler ()
		{
			// Lazily creates the update callback delegate.
			if (cb_update_Ljava_lang_String_ == null)
				cb_update_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Update_Ljava_lang_String_);
			return cb_update_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for update(String): it converts the string, calls Update and
		/// returns a local reference to its result, or IntPtr.Zero for null.
		/// </summary>
		static IntPtr n_Update_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			DevicesApi __this = global::Java.Lang.Object.GetObject<DevicesApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Update (p0));
			return __ret;
		}
	}
}
