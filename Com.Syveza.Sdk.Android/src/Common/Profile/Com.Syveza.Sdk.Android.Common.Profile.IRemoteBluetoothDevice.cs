/*
 * Declares two parcelable Java types as .NET interfaces. IRemoteBluetoothDevice is the base that
 * IBeaconDevice and IEddystoneDevice extend, and IRemoteBluetoothDeviceCharacteristics is bound to
 * the nested Java type RemoteBluetoothDevice$Characteristics. Each property getter is tied by Java
 * name and JNI descriptor to a Java method, and the invoker type named in the attribute supplies
 * the connector. The base interface is read-only apart from a password, which GetPassword and
 * SetPassword read and write as raw byte arrays. The two interfaces overlap in several values but
 * do not always give them the same type.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']"
	[Register ("com/syveza/sdk/android/common/profile/RemoteBluetoothDevice", "", "Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker")]
	public partial interface IRemoteBluetoothDevice : global::Android.OS.IParcelable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getAddress' and count(parameter)=0]"
		string Address {
			// Returns the Java String from getAddress as a .NET string; nothing on this side
			// checks its format.
			[Register ("getAddress", "()Ljava/lang/String;", "GetGetAddressHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getBatteryPower' and count(parameter)=0]"
		int BatteryPower {
			// An int here, whereas the characteristics interface reports battery as a String
			// through BatteryLevel, and ISecureProfile.BatteryLevel is an int. Use the type of the
			// interface actually in hand.
			[Register ("getBatteryPower", "()I", "GetGetBatteryPowerHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getDistance' and count(parameter)=0]"
		double Distance {
			// This is the only double-typed getter in the file; ()D maps a 64-bit Java double
			// directly to C# double.
			[Register ("getDistance", "()D", "GetGetDistanceHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getFirmwareVersion' and count(parameter)=0]"
		string FirmwareVersion {
			// Called FirmwareVersion here but FirmwareRevision on the characteristics interface.
			// Both are Strings, but they reach Java through different method names.
			[Register ("getFirmwareVersion", "()Ljava/lang/String;", "GetGetFirmwareVersionHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='isShuffled' and count(parameter)=0]"
		bool IsShuffled {
			// Java boolean getters keep their is prefix, so the descriptor is ()Z and the
			// connector is GetIsShuffledHandler, unlike the GetGet connectors of the other getters
			// in this interface.
			[Register ("isShuffled", "()Z", "GetIsShuffledHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getName' and count(parameter)=0]"
		string Name {
			// A String read from getName on the Java object each time the property is accessed.
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getProfile' and count(parameter)=0]"
		global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile Profile {
			// Returns the same DeviceProfile type as
			// IRemoteBluetoothDeviceCharacteristics.ActiveProfile, though the two come from
			// different Java getters.
			[Register ("getProfile", "()Lcom/syveza/sdk/android/common/profile/DeviceProfile;", "GetGetProfileHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getProximity' and count(parameter)=0]"
		global::Com.Syveza.Sdk.Android.Common.Proximity Proximity {
			// The descriptor names a Proximity type one package above this interface, so the bound
			// type lives in the Common namespace. IBeaconRegion.Proximity, by contrast, is a UUID.
			[Register ("getProximity", "()Lcom/syveza/sdk/android/common/Proximity;", "GetGetProximityHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getRssi' and count(parameter)=0]"
		int Rssi {
			// A 32-bit Java int passed through unchanged, with no range check on this side.
			[Register ("getRssi", "()I", "GetGetRssiHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getTimestamp' and count(parameter)=0]"
		long Timestamp {
			// ()J is a 64-bit Java long, so the C# property must stay long; declaring it int would
			// no longer match the registered descriptor.
			[Register ("getTimestamp", "()J", "GetGetTimestampHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getTxPower' and count(parameter)=0]"
		int TxPower {
			// An int, matching the TxPower getter on ISecureProfile. The characteristics interface
			// carries a separate PowerLevel int.
			[Register ("getTxPower", "()I", "GetGetTxPowerHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getUniqueId' and count(parameter)=0]"
		string UniqueId {
			// Has the same Java name as the UniqueId getters on IFutureId and ISecureProfile, but
			// is bound through this interface's own invoker, so the three are separate bindings.
			[Register ("getUniqueId", "()Ljava/lang/String;", "GetGetUniqueIdHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='getPassword' and count(parameter)=0]"
		[Register ("getPassword", "()[B", "GetGetPasswordHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")]
		byte[] GetPassword ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice']/method[@name='setPassword' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setPassword", "([B)V", "GetSetPassword_arrayBHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceInvoker, ObraRio")]
		void SetPassword (byte[] p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']"
	[global::Android.Runtime.Register ("com/syveza/sdk/android/common/profile/RemoteBluetoothDevice$Characteristics", "", "Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker")]
	public partial interface IRemoteBluetoothDeviceCharacteristics : global::Android.OS.IParcelable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getActiveProfile' and count(parameter)=0]"
		global::Com.Syveza.Sdk.Android.Common.Profile.DeviceProfile ActiveProfile {
			// The nested interface is registered under the $ form of its Java name. ActiveProfile
			// returns DeviceProfile, the same type that IRemoteBluetoothDevice.Profile returns.
			[Register ("getActiveProfile", "()Lcom/syveza/sdk/android/common/profile/DeviceProfile;", "GetGetActiveProfileHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getAdvertisingInterval' and count(parameter)=0]"
		long AdvertisingInterval {
			// Also ()J, so this is a 64-bit long like Timestamp on the base interface.
			[Register ("getAdvertisingInterval", "()J", "GetGetAdvertisingIntervalHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getBatteryLevel' and count(parameter)=0]"
		string BatteryLevel {
			// A String, not a number, unlike the int BatteryPower on the base interface. Callers
			// that compare battery values have to parse this one themselves.
			[Register ("getBatteryLevel", "()Ljava/lang/String;", "GetGetBatteryLevelHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getFirmwareRevision' and count(parameter)=0]"
		string FirmwareRevision {
			// FirmwareRevision and HardwareRevision share the String descriptor and differ only in
			// their Java names.
			[Register ("getFirmwareRevision", "()Ljava/lang/String;", "GetGetFirmwareRevisionHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getHardwareRevision' and count(parameter)=0]"
		string HardwareRevision {
			[Register ("getHardwareRevision", "()Ljava/lang/String;", "GetGetHardwareRevisionHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getInstanceId' and count(parameter)=0]"
		string InstanceId {
			// InstanceId also appears on IEddystoneDevice, IEddystoneNamespace and ISecureProfile,
			// each bound through its own invoker.
			[Register ("getInstanceId", "()Ljava/lang/String;", "GetGetInstanceIdHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='isSecure' and count(parameter)=0]"
		bool IsSecure {
			// Like IsShuffled, this is a Java is-prefixed boolean, bound with descriptor ()Z and a
			// GetIs connector.
			[Register ("isSecure", "()Z", "GetIsSecureHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getMajor' and count(parameter)=0]"
		int Major {
			[Register ("getMajor", "()I", "GetGetMajorHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getManufacturerName' and count(parameter)=0]"
		string ManufacturerName {
			// A plain String getter; ModelName follows the same pattern.
			[Register ("getManufacturerName", "()Ljava/lang/String;", "GetGetManufacturerNameHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getMinor' and count(parameter)=0]"
		int Minor {
			[Register ("getMinor", "()I", "GetGetMinorHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getModelName' and count(parameter)=0]"
		string ModelName {
			[Register ("getModelName", "()Ljava/lang/String;", "GetGetModelNameHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getNamespaceId' and count(parameter)=0]"
		string NamespaceId {
			// The Java method is getNamespaceId rather than getNamespace as on IEddystoneDevice
			// and IEddystoneNamespace, so the property name differs as well.
			[Register ("getNamespaceId", "()Ljava/lang/String;", "GetGetNamespaceIdHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getPowerLevel' and count(parameter)=0]"
		int PowerLevel {
			// An int kept separate from the base interface's TxPower; the two come from different
			// Java methods.
			[Register ("getPowerLevel", "()I", "GetGetPowerLevelHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getProximityUUID' and count(parameter)=0]"
		global::Java.Util.UUID ProximityUUID {
			// A Java.Util.UUID wrapper, like IBeaconDevice.ProximityUUID, rather than a
			// System.Guid.
			[Register ("getProximityUUID", "()Ljava/util/UUID;", "GetGetProximityUUIDHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='RemoteBluetoothDevice.Characteristics']/method[@name='getUrl' and count(parameter)=0]"
		string Url {
			// Uses the String descriptor. The same getUrl name appears on IEddystoneDevice, which
			// has its own binding.
			[Register ("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler:Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDeviceCharacteristicsInvoker, ObraRio")] get;
		}

	}
}
