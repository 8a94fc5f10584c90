using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']"
	[Register ("com/syveza/sdk/android/common/profile/ISecureProfile", "", "Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker")]
	public partial interface ISecureProfile : global::Android.OS.IParcelable, global::Java.Lang.IComparable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getBatteryLevel' and count(parameter)=0]"
		int BatteryLevel {
			// An int here, unlike the String battery value on Characteristics.
			[Register ("getBatteryLevel", "()I", "GetGetBatteryLevelHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getFirmwareRevision' and count(parameter)=0]"
		string FirmwareRevision {
			// Maps getFirmwareRevision with descriptor "()Ljava/lang/String;".
			[Register ("getFirmwareRevision", "()Ljava/lang/String;", "GetGetFirmwareRevisionHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getInstanceId' and count(parameter)=0]"
		string InstanceId {
			// Maps getInstanceId with descriptor "()Ljava/lang/String;".
			[Register ("getInstanceId", "()Ljava/lang/String;", "GetGetInstanceIdHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='isShuffled' and count(parameter)=0]"
		bool IsShuffled {
			// The boolean getter isShuffled binds as IsShuffled, matching RemoteBluetoothDevice.
			[Register ("isShuffled", "()Z", "GetIsShuffledHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getMacAddress' and count(parameter)=0]"
		string MacAddress {
			// Named MacAddress, where RemoteBluetoothDevice uses Address.
			[Register ("getMacAddress", "()Ljava/lang/String;", "GetGetMacAddressHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getModel' and count(parameter)=0]"
		global::Com.Syveza.Sdk.Android.Common.Model.Model Model {
			// Returns the bound Model.Model type from the common.model package.
			[Register ("getModel", "()Lcom/syveza/sdk/android/common/model/Model;", "GetGetModelHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getName' and count(parameter)=0]"
		string Name {
			// Maps getName with descriptor "()Ljava/lang/String;".
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getNamespace' and count(parameter)=0]"
		string Namespace {
			// Maps getNamespace with descriptor "()Ljava/lang/String;".
			[Register ("getNamespace", "()Ljava/lang/String;", "GetGetNamespaceHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getRssi' and count(parameter)=0]"
		int Rssi {
			// Maps getRssi with descriptor "()I" to a C# int.
			[Register ("getRssi", "()I", "GetGetRssiHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getTelemetry' and count(parameter)=0]"
		global::Com.Syveza.Sdk.Android.Ble.Spec.SyvezaTelemetry Telemetry {
			// SyvezaTelemetry, not the Telemetry type used by IEddystoneDevice.
			[Register ("getTelemetry", "()Lcom/syveza/sdk/android/ble/spec/SyvezaTelemetry;", "GetGetTelemetryHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getTxPower' and count(parameter)=0]"
		int TxPower {
			// Maps getTxPower with descriptor "()I" to a C# int.
			[Register ("getTxPower", "()I", "GetGetTxPowerHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='SecureProfile']/method[@name='getUniqueId' and count(parameter)=0]"
		string UniqueId {
			// Maps getUniqueId with descriptor "()Ljava/lang/String;".
			[Register ("getUniqueId", "()Ljava/lang/String;", "GetGetUniqueIdHandler:Com.Syveza.Sdk.Android.Common.Profile.ISecureProfileInvoker, ObraRio")] get;
		}

	}
}
