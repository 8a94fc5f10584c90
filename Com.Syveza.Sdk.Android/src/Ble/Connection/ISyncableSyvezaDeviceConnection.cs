/*
 * Exposes a Java BLE device connection to .NET through the Android binding layer. Each member's
 * Register attribute gives the Java method name, its JNI descriptor and a handler connector in the
 * invoker type named on the interface. The invoker type forwards calls made on a wrapped Java
 * object. Device and the two flags are read-only getters, and ConnectToDevice answers with a bool.
 * Every write method (ApplyConfig, ApplySecureConfig, the Overwrite family and ResetDevice)
 * returns void and reports its outcome only through the listener passed as its last argument.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Common.Profile;
using Com.Syveza.Sdk.Android.Common.Model;
using Java.Util;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	/// <summary>
	/// The first argument is the Java class name written with slashes, and the third names the
	/// invoker type the runtime uses to wrap a Java object seen as this interface, so both strings
	/// must match real types.
	/// </summary>
	[Register ("com/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnection", "", "Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker")]
	public interface ISyncableSyvezaDeviceConnection : IJavaObject, IDisposable {

		/// <summary>
		/// Only a getter is bound, to Java getDevice, and the RemoteBluetoothDevice in its
		/// descriptor is surfaced here as IRemoteBluetoothDevice.
		/// </summary>
		IRemoteBluetoothDevice Device {
			// The handler strings name a connector in the "ObraRio" assembly, so renaming that
			// assembly or the invoker class breaks the binding at runtime.
			[Register ("getDevice", "()Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;", "GetGetDeviceHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")] get;
		}

		/// <summary>
		/// ()Z is the JNI descriptor for a no-argument method returning a Java boolean, which the
		/// binding hands back as a C# bool.
		/// </summary>
		bool IsConnectedToDevice {
			[Register ("isConnectedToDevice", "()Z", "GetIsConnectedToDeviceHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")] get;
		}

		/// <summary>
		/// Bound to its own Java query, isDeviceAuthenticated; the binding does not derive this
		/// value from IsConnectedToDevice.
		/// </summary>
		bool IsDeviceAuthenticated {
			[Register ("isDeviceAuthenticated", "()Z", "GetIsDeviceAuthenticatedHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")] get;
		}

		/// <summary>
		/// The $ in the descriptor marks SyncWriteBatchListener as a class nested in
		/// SyncableSyvezaDeviceConnectionImpl, which is why the C# parameter uses the nested name;
		/// the whole Config is sent in one call with a batch listener.
		/// </summary>
		[Register ("applyConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteBatchListener;)V", "GetApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteBatchListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void ApplyConfig (Config p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteBatchListener p1);
		/// <summary>
		/// Takes the same Config as ApplyConfig but pairs it with the single-write
		/// SyncWriteListener instead of the batch listener, so its result comes back through a
		/// different listener type.
		/// </summary>
		[Register ("applySecureConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void ApplySecureConfig (Config p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		/// <summary>
		/// Java close takes no arguments and returns nothing, as the ()V descriptor shows.
		/// </summary>
		[Register ("close", "()V", "GetCloseHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void Close ();
		/// <summary>
		/// Unlike the write methods, the connection attempt reports its result directly, as the
		/// bool returned from Java connectToDevice.
		/// </summary>
		[Register ("connectToDevice", "()Z", "GetConnectToDeviceHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		bool ConnectToDevice ();
		/// <summary>
		/// J in the descriptor is a Java long, matching the C# long; changing the C# type without
		/// also changing the descriptor makes the JNI method lookup fail.
		/// </summary>
		[Register ("overwriteAdvertisingInterval", "(JLcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteAdvertisingInterval (long p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwriteInstanceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteInstanceId (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwriteMajor", "(ILcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteMajor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteMajor (int p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwriteMinor", "(ILcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteMinor_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteMinor (int p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwriteModelName", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteModelName (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwriteNamespace", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteNamespace_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteNamespace (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwritePassword", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwritePassword (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwritePowerLevel", "(ILcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwritePowerLevel_ILcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwritePowerLevel (int p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		/// <summary>
		/// Takes Java.Util.UUID rather than System.Guid because the descriptor names
		/// java.util.UUID, so a caller holding a Guid must convert it first.
		/// </summary>
		[Register ("overwriteProximityUUID", "(Ljava/util/UUID;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteProximityUUID (UUID p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		[Register ("overwriteUrl", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/SyncableSyvezaDeviceConnectionImpl$SyncWriteListener;)V", "GetOverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_SyncableSyvezaDeviceConnectionImpl_SyncWriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteUrl (string p0, Com.Syveza.Sdk.Android.Ble.Connection.SyncableSyvezaDeviceConnectionImpl.SyncWriteListener p1);
		/// <summary>
		/// The only write here that takes the plain IWriteListener, bound to Java WriteListener,
		/// rather than one of the listeners nested in SyncableSyvezaDeviceConnectionImpl.
		/// </summary>
		[Register ("resetDevice", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetResetDevice_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyncableSyvezaDeviceConnectionInvoker, ObraRio")]
		void ResetDevice (Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0);

	}
}
