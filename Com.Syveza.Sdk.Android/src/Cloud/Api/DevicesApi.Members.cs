// Members of DevicesApi that DevicesApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;
using Java.Interop;
using Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices;
using System.Collections.Generic;
using Com.Syveza.Sdk.Android.Common.Model;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class DevicesApi {
		/// <summary>
		/// Binds Java applySecureConfigs(Config[]) on this object's peer. The params array becomes
		/// a Java array whose elements are the Java peers of the managed Config objects, so
		/// ApplySecureConfigs(a, b) sends a two-element array. The Java result is wrapped as an
		/// ApplySecureConfigRequestExecutor.
		/// </summary>
		[Register ("applySecureConfigs", "([Lcom/syveza/sdk/android/common/model/Config;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor;", "GetApplySecureConfigs_arrayLcom_obrario_android_common_model_Config_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor ApplySecureConfigs (params global::Com.Syveza.Sdk.Android.Common.Model.Config[] p0)
		{
			// This ID is resolved against class_ref on first use and kept. The List overload below
			// keeps a separate field because its JNI signature differs.
			if (id_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_ == IntPtr.Zero)
				id_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_ = JNIEnv.GetMethodID (class_ref, "applySecureConfigs", "([Lcom/syveza/sdk/android/common/model/Config;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor;");
			// NewArray builds the Java array from the managed Config elements to match the
			// Config[] parameter. It stays a local reference until the finally releases it.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// A single stack slot holds the array handle, matching the one parameter of the
				// Java signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The same dispatch rule as every member here applies. An exact bound type calls
				// virtually through the cached ID. A managed subclass gets ThresholdClass's
				// implementation called non-virtually, so the call cannot loop back into its own
				// override.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_applySecureConfigs_arrayLcom_obrario_android_common_model_Config_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "applySecureConfigs", "([Lcom/syveza/sdk/android/common/model/Config;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The copy-back writes the Java array's elements into the managed array. An
				// element the Java side replaced therefore reaches the caller's array as a wrapper
				// for the new object. The null check matters because CopyArray has no managed
				// array to fill when the caller passed null.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds the Java applySecureConfigs(List) overload. An IList&lt;Config&gt; argument
		/// selects it, while separate Config arguments or a Config[] select the params overload.
		/// </summary>
		[Register ("applySecureConfigs", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor;", "GetApplySecureConfigs_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor ApplySecureConfigs (global::System.Collections.Generic.IList<global::Com.Syveza.Sdk.Android.Common.Model.Config> p0)
		{
			if (id_applySecureConfigs_Ljava_util_List_ == IntPtr.Zero)
				id_applySecureConfigs_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "applySecureConfigs", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor;");
			// Converts the managed list into a java.util.List local reference whose elements are
			// the Config peers.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Model.Config>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// In the subclass branch the method ID is resolved against ThresholdClass on each
				// call. The cached static field is not used there because it holds the ID resolved
				// on class_ref.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_applySecureConfigs_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ApplySecureConfigRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "applySecureConfigs", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ApplySecureConfigRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The reference is released also when the call throws. Nothing is copied back into
				// the managed list, unlike the array overload above.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds the Java assign(String[]) overload. Assign("x") picks it. Assign() with no
		/// arguments does not compile, because the UUID[] params overload below is just as
		/// applicable and C# cannot choose between them.
		/// </summary>
		[Register ("assign", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor;", "GetAssign_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor Assign (params string[] p0)
		{
			if (id_assign_arrayLjava_lang_String_ == IntPtr.Zero)
				id_assign_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "assign", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor;");
			// Each managed string becomes a java.lang.String element of a new Java array, held as
			// a local reference until the finally.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// If the Java method throws, the exception surfaces from the JNI call before
				// GetObject runs. The finally still copies back and releases the array.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_assign_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "assign", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies the elements back and releases the array. This is skipped for a null
				// argument because CopyArray needs a managed target.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds the Java assign(UUID[]) overload. Both assign overloads return an
		/// AssignDeviceRequestExecutor, and C# picks between them by the element type of the
		/// arguments.
		/// </summary>
		[Register ("assign", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor;", "GetAssign_arrayLjava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor Assign (params global::Java.Util.UUID[] p0)
		{
			if (id_assign_arrayLjava_util_UUID_ == IntPtr.Zero)
				id_assign_arrayLjava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "assign", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor;");
			// UUIDs are already Java objects, so the new Java array is filled from their handles
			// rather than from converted values.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_assign_arrayLjava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.AssignDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "assign", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/devices/AssignDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// As in the string overload, the elements are written back to the caller's array
				// before the local reference is released.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds Java credentials(String). The managed string becomes a new java.lang.String local
		/// reference before the try. That reference is deleted in the finally only after the Java
		/// method has returned, so Java never sees a released reference.
		/// </summary>
		[Register ("credentials", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor;", "GetCredentials_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor Credentials (string p0)
		{
			if (id_credentials_Ljava_lang_String_ == IntPtr.Zero)
				id_credentials_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "credentials", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// TransferLocalRef makes the wrapper the owner of the local reference
				// CallObjectMethod returns. This code must not delete that reference itself, only
				// the argument references it created.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_credentials_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "credentials", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument string is released here; the returned object's reference
				// already belongs to the wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds the Java credentials(List) overload. Credentials("x") picks the string overload
		/// and an IList&lt;string&gt; picks this one. A bare Credentials(null) is ambiguous in C#,
		/// since neither parameter type converts to the other.
		/// </summary>
		[Register ("credentials", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor;", "GetCredentials_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor Credentials (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_credentials_Ljava_util_List_ == IntPtr.Zero)
				id_credentials_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "credentials", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor;");
			// The managed list is handed to Java as a java.util.List local reference of strings.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_credentials_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.CredentialsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "credentials", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/CredentialsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds Java decryptTelemetry(String, String). The two managed strings go to the Java
		/// parameters in the same order, each as its own new java.lang.String. The result is
		/// wrapped as a TelemetryRequestExecutor.
		/// </summary>
		[Register ("decryptTelemetry", "(Ljava/lang/String;Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/TelemetryRequestExecutor;", "GetDecryptTelemetry_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.TelemetryRequestExecutor DecryptTelemetry (string p0, string p1)
		{
			if (id_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "decryptTelemetry", "(Ljava/lang/String;Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/TelemetryRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two slots, one per Java parameter: slot 0 carries the first string and slot 1
				// the second, as in the signature. Swapping them would give the values to the
				// wrong Java parameters with no error, since both have the same type.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.TelemetryRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_decryptTelemetry_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.TelemetryRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "decryptTelemetry", "(Ljava/lang/String;Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/TelemetryRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both local references are released after the call, whether it returned or threw.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Binds Java fetchFromUrl(String). The string is passed through as given, with no parsing
		/// or checking in this method, and the result is wrapped as a
		/// DevicesFromUrlRequestExecutor.
		/// </summary>
		[Register ("fetchFromUrl", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesFromUrlRequestExecutor;", "GetFetchFromUrl_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesFromUrlRequestExecutor FetchFromUrl (string p0)
		{
			if (id_fetchFromUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_fetchFromUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fetchFromUrl", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesFromUrlRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesFromUrlRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fetchFromUrl_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.DevicesFromUrlRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fetchFromUrl", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/DevicesFromUrlRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the argument string in the finally keeps repeated calls from growing
				// the JNI local-reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds the Java move(String[]) overload. Move() with no arguments compiles here, because
		/// the List overload cannot take zero arguments, and it sends a zero-length Java array.
		/// </summary>
		[Register ("move", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;", "GetMove_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor Move (params string[] p0)
		{
			if (id_move_arrayLjava_lang_String_ == IntPtr.Zero)
				id_move_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "move", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_move_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "move", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The write-back and release happen under the null check, as in the other array
				// overloads of this class.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds the Java move(List) overload. It takes a managed IList&lt;string&gt; and converts
		/// it to a java.util.List just for the duration of the call.
		/// </summary>
		[Register ("move", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;", "GetMove_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor Move (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_move_Ljava_util_List_ == IntPtr.Zero)
				id_move_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "move", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;");
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_move_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.MoveDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "move", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/MoveDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds Java register(String). It uses the same create-string, call, delete sequence as
		/// Credentials(string) and returns a RegisterDeviceRequestExecutor.
		/// </summary>
		[Register ("register", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/RegisterDeviceRequestExecutor;", "GetRegister_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.RegisterDeviceRequestExecutor Register (string p0)
		{
			if (id_register_Ljava_lang_String_ == IntPtr.Zero)
				id_register_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "register", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/RegisterDeviceRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A null Java result comes back as null, because GetObject returns null for a zero
				// handle.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.RegisterDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_register_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.RegisterDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "register", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/RegisterDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds the Java share(String[]) overload. Share("a", "b") sends a two-element String[]
		/// and Share() an empty one. Share(null) also binds here, in normal form, because string[]
		/// converts to IList&lt;string&gt; and so counts as the better match.
		/// </summary>
		[Register ("share", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;", "GetShare_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor Share (params string[] p0)
		{
			if (id_share_arrayLjava_lang_String_ == IntPtr.Zero)
				id_share_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "share", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_share_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "share", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// For Share(null) the check is false, so nothing is copied or deleted. When the
				// caller passed an array, its elements are written back and the Java array is
				// released.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds the Java share(List) overload, chosen when the argument's static type is
		/// IList&lt;string&gt; or a list type implementing it.
		/// </summary>
		[Register ("share", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;", "GetShare_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor Share (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_share_Ljava_util_List_ == IntPtr.Zero)
				id_share_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "share", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;");
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_share_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "share", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The list reference is released after the call, also when the call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds the Java unassignFromVenue(String[]) overload. It is marshaled like Move and
		/// Share, and an empty params list reaches Java as a zero-length array.
		/// </summary>
		[Register ("unassignFromVenue", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor;", "GetUnassignFromVenue_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnassignDeviceRequestExecutor UnassignFromVenue (params string[] p0)
		{
			if (id_unassignFromVenue_arrayLjava_lang_String_ == IntPtr.Zero)
				id_unassignFromVenue_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "unassignFromVenue", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnassignDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_unassignFromVenue_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnassignDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unassignFromVenue", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The same null-guarded write-back and release as the other array overloads.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds the Java unassignFromVenue(List) overload. The managed list is converted to a
		/// java.util.List local reference before the call.
		/// </summary>
		[Register ("unassignFromVenue", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor;", "GetUnassignFromVenue_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnassignDeviceRequestExecutor UnassignFromVenue (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_unassignFromVenue_Ljava_util_List_ == IntPtr.Zero)
				id_unassignFromVenue_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "unassignFromVenue", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor;");
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnassignDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_unassignFromVenue_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnassignDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unassignFromVenue", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds the Java unshare(String[]) overload. The params array becomes a new Java String[]
		/// before the call and is written back afterwards.
		/// </summary>
		[Register ("unshare", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;", "GetUnshare_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor Unshare (params string[] p0)
		{
			if (id_unshare_arrayLjava_lang_String_ == IntPtr.Zero)
				id_unshare_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "unshare", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_unshare_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unshare", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Binds the Java unshare(List) overload. The local reference created from the list is
		/// released in the finally, and no changes are copied back.
		/// </summary>
		[Register ("unshare", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;", "GetUnshare_Ljava_util_List_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor Unshare (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_unshare_Ljava_util_List_ == IntPtr.Zero)
				id_unshare_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "unshare", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;");
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_unshare_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "unshare", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds Java update(String) on this class's peer. It handles the string the same way as
		/// Register and returns an UpdateDeviceRequestExecutor.
		/// </summary>
		[Register ("update", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;", "GetUpdate_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor Update (string p0)
		{
			if (id_update_Ljava_lang_String_ == IntPtr.Zero)
				id_update_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_update_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "update", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The string reference is released after the call returns or throws, as every
				// string and list local reference in this class is.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
