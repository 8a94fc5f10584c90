// Members of ISyncableSyvezaDeviceConnectionInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in ISyncableSyvezaDeviceConnectionInvoker.cs).
using System;

using Android.Runtime;
using Com.Syveza.Sdk.Android.Common.Model;
using Java.Util;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	partial class ISyncableSyvezaDeviceConnectionInvoker {
		/// <summary>
		/// Calls the Java applyConfig on the wrapped object with the config and the batch listener.
		/// Both go across as Java handles and nothing comes back; a Java exception thrown by the
		/// call surfaces here as a .NET exception.
		/// </summary>
		public unsafe void ApplyConfig (Config p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteBatchListener p1)
		{
			// The method ID is looked up once by name and descriptor against class_ref and then
			// reused; a name or descriptor that doesn't match the Java class makes the lookup
			// fail.
			if (id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_ == IntPtr.Zero)
				id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_ = JNIEnv.GetMethodID (class_ref, "applyConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteBatchListener;)V");
			try {
				// Two slots in the descriptor's order: the Config first, the listener second.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Follows the same path as ApplyConfig, but the Java method is applySecureConfig and the
		/// descriptor names SyncWriteListener, so a batch listener can't be passed here.
		/// </summary>
		public unsafe void ApplySecureConfig (Config p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "applySecureConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_applySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// The J in the descriptor is a Java long, so p0 crosses unchanged as a 64-bit value; this
		/// method only forwards it and checks no range.
		/// </summary>
		public unsafe void OverwriteAdvertisingInterval (long p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteAdvertisingInterval", "(JLcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// String arguments take an extra step: NewString makes a Java string local reference,
		/// which goes into the argument slot and is deleted in finally.
		/// </summary>
		public unsafe void OverwriteInstanceId (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteInstanceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			// A null p0 gives IntPtr.Zero, so Java receives null and DeleteLocalRef then has
			// nothing to free.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
				// Deleting in finally frees the local reference even when the Java call throws;
				// without it, repeated calls within one long-lived native frame would pile up
				// local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public unsafe void OverwriteMajor (int p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteMajor", "(ILcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Same as OverwriteMajor, but against overwriteMinor.
		/// </summary>
		public unsafe void OverwriteMinor (int p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteMinor", "(ILcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Same string path as OverwriteInstanceId: a fresh Java string is made on each call and
		/// released in finally.
		/// </summary>
		public unsafe void OverwriteModelName (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteModelName", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The namespace text is converted and released in the same way; its format is not checked
		/// on this side.
		/// </summary>
		public unsafe void OverwriteNamespace (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteNamespace", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The password goes through the same NewString and DeleteLocalRef pair; only the Java
		/// local reference is released, and p0 is left as the caller passed it.
		/// </summary>
		public unsafe void OverwritePassword (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwritePassword", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Int path as in OverwriteMajor; p0 is passed unchanged, negative values included.
		/// </summary>
		public unsafe void OverwritePowerLevel (int p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwritePowerLevel", "(ILcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// p0 is a Java.Util.UUID wrapper, passed by its handle like any other Java object, so a
		/// caller holding a .NET Guid must first build one.
		/// </summary>
		public unsafe void OverwriteProximityUUID (UUID p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteProximityUUID", "(Ljava/util/UUID;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
			}
		}

		/// <summary>
		/// String path again, this time for overwriteUrl; the text is passed as it is.
		/// </summary>
		public unsafe void OverwriteUrl (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1)
		{
			if (id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ == IntPtr.Zero)
				id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_ = JNIEnv.GetMethodID (class_ref, "overwriteUrl", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_overwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Takes a plain IWriteListener, unlike the Overwrite… methods, and so builds a one-slot
		/// argument array.
		/// </summary>
		public unsafe void ResetDevice (Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0)
		{
			if (id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ == IntPtr.Zero)
				id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_ = JNIEnv.GetMethodID (class_ref, "resetDevice", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_resetDevice_Lcom_obrario_android_ble_connection_WriteListener_, __args);
			} finally {
			}
		}
	}
}
