using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Dfu;
using Com.Syveza.Sdk.Android.Ble.Security.Auth;
using Com.Syveza.Sdk.Android.Cloud;
using Com.Syveza.Sdk.Android.Common.Model;
using Com.Syveza.Sdk.Android.Common.Profile;
using Java.Lang;
using Java.Util;
using System;

namespace Com.Syveza.Sdk.Android.Ble.Connection
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']"
	[Register ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnection", "", "Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker")]
	public interface ISyvezaDeviceConnection : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The getter is bound to the Java method getDevice by the Register attribute above it, not
		/// by this property name. The C# name can change, but the Java name "getDevice", the JNI
		/// signature and the handler string must still match the Java class. Otherwise the runtime
		/// cannot find the method or the invoker in the ObraRio assembly. The returned object is a
		/// managed wrapper around the Java RemoteBluetoothDevice, which is the same interface type
		/// that Connect(IRemoteBluetoothDevice) takes.
		/// </summary>
		global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice Device {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='getDevice' and count(parameter)=0]"
			[Register ("getDevice", "()Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;", "GetGetDeviceHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
			get;
		}

		/// <summary>
		/// This maps to the Java method isAuthenticated with the signature "()Z", a no-argument
		/// method returning a Java boolean that arrives here as a C# bool. It is separate from
		/// IsConnected. The connection listener reports authentication through its own callbacks,
		/// OnAuthenticationSuccess and OnAuthenticationFailure, apart from OnConnectionOpened. So
		/// an open link can read false here until one of those callbacks has run. Both must stay in
		/// step if the Java side adds fields.
		/// </summary>
		bool IsAuthenticated {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='isAuthenticated' and count(parameter)=0]"
			[Register ("isAuthenticated", "()Z", "GetIsAuthenticatedHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
			get;
		}

		/// <summary>
		/// This maps to the Java method isClosed with the signature "()Z". It is a separate flag
		/// from IsConnected, so each value is read from the Java object on its own. Neither flag is
		/// derived from the other in this binding. The Register strings pair the Java name with the
		/// invoker type; keep them in step when renaming.
		/// </summary>
		bool IsClosed {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='isClosed' and count(parameter)=0]"
			[Register ("isClosed", "()Z", "GetIsClosedHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
			get;
		}

		/// <summary>
		/// This maps to the Java method isConnected with the signature "()Z". Connect() and
		/// Connect(IRemoteBluetoothDevice) return a bool of their own, and listener events such as
		/// OnConnectionOpened and OnDisconnected come through
		/// ISyvezaDeviceConnectionConnectionListener. Callers that need the current link state
		/// read this property, which asks the Java object each time; nothing is cached in the
		/// binding.
		/// </summary>
		bool IsConnected {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='isConnected' and count(parameter)=0]"
			[Register ("isConnected", "()Z", "GetIsConnectedHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='acceptProfile' and count(parameter)=2 and parameter[1][@type='com.syveza.sdk.android.common.model.Preset'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteBatchListener']]"
		[Register ("acceptProfile", "(Lcom/syveza/sdk/android/common/model/Preset;Lcom/syveza/sdk/android/ble/connection/WriteBatchListener;)V", "GetAcceptProfile_Lcom_obrario_android_common_model_Preset_Lcom_obrario_android_ble_connection_WriteBatchListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void AcceptProfile (global::Com.Syveza.Sdk.Android.Common.Model.Preset p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='applyConfig' and count(parameter)=2 and parameter[1][@type='com.syveza.sdk.android.common.model.Config'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteBatchListener']]"
		[Register ("applyConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/connection/WriteBatchListener;)V", "GetApplyConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_connection_WriteBatchListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ApplyConfig (global::Com.Syveza.Sdk.Android.Common.Model.Config p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteBatchListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='applySecureConfig' and count(parameter)=3 and parameter[1][@type='com.syveza.sdk.android.common.model.Config'] and parameter[2][@type='com.syveza.sdk.android.ble.security.auth.AuthToken'] and parameter[3][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("applySecureConfig", "(Lcom/syveza/sdk/android/common/model/Config;Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetApplySecureConfig_Lcom_obrario_android_common_model_Config_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ApplySecureConfig (global::Com.Syveza.Sdk.Android.Common.Model.Config p0, global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p1, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='applySecureConfig' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("applySecureConfig", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetApplySecureConfig_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ApplySecureConfig (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='authorize' and count(parameter)=2 and parameter[1][@type='com.syveza.sdk.android.ble.security.auth.AuthToken'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.AuthorizationCallback']]"
		[Register ("authorize", "(Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/AuthorizationCallback;)V", "GetAuthorize_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_AuthorizationCallback_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void Authorize (global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IAuthorizationCallback p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void Close ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()Z", "GetConnectHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		bool Connect ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='connect' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.RemoteBluetoothDevice']]"
		[Register ("connect", "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice;)Z", "GetConnect_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		bool Connect (global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='enableDfuMode' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("enableDfuMode", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetEnableDfuMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void EnableDfuMode (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='enableNonConnectableMode' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("enableNonConnectableMode", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetEnableNonConnectableMode_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void EnableNonConnectableMode (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='executeSecureCommand' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("executeSecureCommand", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetExecuteSecureCommand_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ExecuteSecureCommand (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteAdvertisingInterval' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteAdvertisingInterval", "(JLcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteAdvertisingInterval_JLcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteAdvertisingInterval (long p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteInstanceId' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteInstanceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteInstanceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteInstanceId (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteMajor' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteMajor", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteMajor_ILcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteMajor (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteMinor' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteMinor", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteMinor_ILcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteMinor (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteModelName' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteModelName", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteModelName_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteModelName (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteNamespaceId' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteNamespaceId", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteNamespaceId_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteNamespaceId (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwritePassword' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwritePassword", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwritePassword_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwritePassword (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwritePowerLevel' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwritePowerLevel", "(ILcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwritePowerLevel_ILcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwritePowerLevel (int p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteProximityUUID' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteProximityUUID", "(Ljava/util/UUID;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteProximityUUID_Ljava_util_UUID_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteProximityUUID (global::Java.Util.UUID p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='overwriteUrl' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("overwriteUrl", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetOverwriteUrl_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void OverwriteUrl (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='readAll' and count(parameter)=2 and parameter[1][@type='com.syveza.sdk.android.ble.security.auth.AuthToken'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.ReadListener']]"
		[Register ("readAll", "(Lcom/syveza/sdk/android/ble/security/auth/AuthToken;Lcom/syveza/sdk/android/ble/connection/ReadListener;)V", "GetReadAll_Lcom_obrario_android_ble_security_auth_AuthToken_Lcom_obrario_android_ble_connection_ReadListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ReadAll (global::Com.Syveza.Sdk.Android.Ble.Security.Auth.AuthToken p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='readLightSensor' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.ReadListener']]"
		[Register ("readLightSensor", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V", "GetReadLightSensor_Lcom_obrario_android_ble_connection_ReadListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ReadLightSensor (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='readTime' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.ReadListener']]"
		[Register ("readTime", "(Lcom/syveza/sdk/android/ble/connection/ReadListener;)V", "GetReadTime_Lcom_obrario_android_ble_connection_ReadListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ReadTime (global::Com.Syveza.Sdk.Android.Ble.Connection.IReadListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='resetDevice' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("resetDevice", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetResetDevice_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void ResetDevice (global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='restoreDefaultSettings' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("restoreDefaultSettings", "(Ljava/lang/String;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetRestoreDefaultSettings_Ljava_lang_String_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void RestoreDefaultSettings (string p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='switchToDeviceProfile' and count(parameter)=2 and parameter[1][@type='com.syveza.sdk.android.common.profile.DeviceProfile'] and parameter[2][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("switchToDeviceProfile", "(Lcom/syveza/sdk/android/common/profile/DeviceProfile;Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetSwitchToDeviceProfile_Lcom_obrario_android_common_profile_DeviceProfile_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void SwitchToDeviceProfile (global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile p0, global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='syncTime' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.ble.connection.WriteListener']]"
		[Register ("syncTime", "(Lcom/syveza/sdk/android/ble/connection/WriteListener;)V", "GetSyncTime_Lcom_obrario_android_ble_connection_WriteListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void SyncTime (global::Com.Syveza.Sdk.Android.Ble.Connection.IWriteListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='updateFirmware' and count(parameter)=4 and parameter[1][@type='com.syveza.sdk.android.common.model.Firmware'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.syveza.sdk.android.cloud.SyvezaCloud'] and parameter[4][@type='com.syveza.sdk.android.ble.dfu.FirmwareUpdateListener']]"
		[Register ("updateFirmware", "(Lcom/syveza/sdk/android/common/model/Firmware;[BLcom/syveza/sdk/android/cloud/SyvezaCloud;Lcom/syveza/sdk/android/ble/dfu/FirmwareUpdateListener;)V", "GetUpdateFirmware_Lcom_obrario_android_common_model_Firmware_arrayBLcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void UpdateFirmware (global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0, byte[] p1, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p2, global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection']/method[@name='updateFirmware' and count(parameter)=3 and parameter[1][@type='com.syveza.sdk.android.common.model.Firmware'] and parameter[2][@type='com.syveza.sdk.android.cloud.SyvezaCloud'] and parameter[3][@type='com.syveza.sdk.android.ble.dfu.FirmwareUpdateListener']]"
		[Register ("updateFirmware", "(Lcom/syveza/sdk/android/common/model/Firmware;Lcom/syveza/sdk/android/cloud/SyvezaCloud;Lcom/syveza/sdk/android/ble/dfu/FirmwareUpdateListener;)V", "GetUpdateFirmware_Lcom_obrario_android_common_model_Firmware_Lcom_obrario_android_cloud_SyvezaCloud_Lcom_obrario_android_ble_dfu_FirmwareUpdateListener_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionInvoker, ObraRio")]
		void UpdateFirmware (global::Com.Syveza.Sdk.Android.Common.Model.Firmware p0, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p1, global::Com.Syveza.Sdk.Android.Ble.Dfu.IFirmwareUpdateListener p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection.ConnectionListener']"
	[Register ("com/syveza/sdk/android/ble/connection/SyvezaDeviceConnection$ConnectionListener", "", "Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListenerInvoker")]
	public interface ISyvezaDeviceConnectionConnectionListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection.ConnectionListener']/method[@name='onAuthenticationFailure' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("onAuthenticationFailure", "(I)V", "GetOnAuthenticationFailure_IHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListenerInvoker, ObraRio")]
		void OnAuthenticationFailure(int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection.ConnectionListener']/method[@name='onAuthenticationSuccess' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.RemoteBluetoothDevice.Characteristics']]"
		[Register("onAuthenticationSuccess", "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice$Characteristics;)V", "GetOnAuthenticationSuccess_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListenerInvoker, ObraRio")]
		void OnAuthenticationSuccess(global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection.ConnectionListener']/method[@name='onCharacteristicsUpdated' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.RemoteBluetoothDevice.Characteristics']]"
		[Register("onCharacteristicsUpdated", "(Lcom/syveza/sdk/android/common/profile/RemoteBluetoothDevice$Characteristics;)V", "GetOnCharacteristicsUpdated_Lcom_obrario_android_common_profile_RemoteBluetoothDevice_Characteristics_Handler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListenerInvoker, ObraRio")]
		void OnCharacteristicsUpdated(global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristics p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection.ConnectionListener']/method[@name='onConnectionOpened' and count(parameter)=0]"
		[Register("onConnectionOpened", "()V", "GetOnConnectionOpenedHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListenerInvoker, ObraRio")]
		void OnConnectionOpened();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection.ConnectionListener']/method[@name='onDisconnected' and count(parameter)=0]"
		[Register("onDisconnected", "()V", "GetOnDisconnectedHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListenerInvoker, ObraRio")]
		void OnDisconnected();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.connection']/interface[@name='SyvezaDeviceConnection.ConnectionListener']/method[@name='onErrorOccured' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("onErrorOccured", "(I)V", "GetOnErrorOccured_IHandler:Com.Syveza.Sdk.Android.Ble.Connection.ISyvezaDeviceConnectionConnectionListenerInvoker, ObraRio")]
		void OnErrorOccured(int p0);

	}
}
