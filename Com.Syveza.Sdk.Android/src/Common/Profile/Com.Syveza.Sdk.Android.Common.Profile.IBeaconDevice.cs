/*
 * Declares a parcelable, comparable Java device that adds two integers and a Java UUID to
 * everything it inherits from IRemoteBluetoothDevice, such as address and signal strength.
 * Comparison comes from Java.Lang.IComparable, so the Java compareTo decides the ordering.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconDevice']"
	[Register ("com/syveza/sdk/android/common/profile/IBeaconDevice", "", "Com.Syveza.Sdk.Android.Common.Profile.IBeaconDeviceInvoker")]
	public partial interface IBeaconDevice : global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice, global::Java.Lang.IComparable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconDevice']/method[@name='getMajor' and count(parameter)=0]"
		int Major {
			[Register ("getMajor", "()I", "GetGetMajorHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconDevice']/method[@name='getMinor' and count(parameter)=0]"
		int Minor {
			[Register ("getMinor", "()I", "GetGetMinorHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconDevice']/method[@name='getProximityUUID' and count(parameter)=0]"
		global::Java.Util.UUID ProximityUUID {
			// Returns a Java.Util.UUID wrapper rather than System.Guid, so compare or convert it
			// through its Java methods, such as ToString.
			[Register ("getProximityUUID", "()Ljava/util/UUID;", "GetGetProximityUUIDHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconDeviceInvoker, ObraRio")] get;
		}

	}
}
