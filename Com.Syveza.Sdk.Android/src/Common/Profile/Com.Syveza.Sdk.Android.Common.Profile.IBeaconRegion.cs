/*
 * Describes a parcelable Java region made of a string identifier, two integers and two Java UUIDs,
 * each read through a JNI-bound getter. It does not extend IRemoteBluetoothDevice, so a region
 * carries no address, signal or timestamp values.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconRegion']"
	[Register ("com/syveza/sdk/android/common/profile/IBeaconRegion", "", "Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegionInvoker")]
	public partial interface IBeaconRegion : global::Android.OS.IParcelable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconRegion']/method[@name='getIdentifier' and count(parameter)=0]"
		string Identifier {
			[Register ("getIdentifier", "()Ljava/lang/String;", "GetGetIdentifierHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegionInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconRegion']/method[@name='getMajor' and count(parameter)=0]"
		int Major {
			[Register ("getMajor", "()I", "GetGetMajorHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegionInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconRegion']/method[@name='getMinor' and count(parameter)=0]"
		int Minor {
			[Register ("getMinor", "()I", "GetGetMinorHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegionInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconRegion']/method[@name='getProximity' and count(parameter)=0]"
		global::Java.Util.UUID Proximity {
			// Named Proximity but typed Java.Util.UUID, unlike IRemoteBluetoothDevice.Proximity,
			// which returns the Common.Proximity type. A value read from one cannot be assigned to
			// the other.
			[Register ("getProximity", "()Ljava/util/UUID;", "GetGetProximityHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegionInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IBeaconRegion']/method[@name='getSecureProximity' and count(parameter)=0]"
		global::Java.Util.UUID SecureProximity {
			// Uses the same descriptor as Proximity, so only the Java method name tells the two
			// apart. Swapping the names in the two attributes would quietly return the other UUID.
			[Register ("getSecureProximity", "()Ljava/util/UUID;", "GetGetSecureProximityHandler:Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegionInvoker, ObraRio")] get;
		}

	}
}
