/*
 * Exposes a parcelable and comparable Java namespace record as four read-only string properties,
 * each forwarded to its Java getter through the JNI binding. Unlike IEddystoneDevice, it does not
 * extend IRemoteBluetoothDevice, so it holds identifiers only and has no signal or battery
 * readings.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneNamespace']"
	[Register ("com/syveza/sdk/android/common/profile/IEddystoneNamespace", "", "Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespaceInvoker")]
	public partial interface IEddystoneNamespace : global::Android.OS.IParcelable, global::Java.Lang.IComparable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneNamespace']/method[@name='getIdentifier' and count(parameter)=0]"
		string Identifier {
			// getIdentifier has the same Java name and String descriptor as in IBeaconRegion, but
			// it resolves through this interface's own invoker.
			[Register ("getIdentifier", "()Ljava/lang/String;", "GetGetIdentifierHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespaceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneNamespace']/method[@name='getInstanceId' and count(parameter)=0]"
		string InstanceId {
			[Register ("getInstanceId", "()Ljava/lang/String;", "GetGetInstanceIdHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespaceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneNamespace']/method[@name='getNamespace' and count(parameter)=0]"
		string Namespace {
			[Register ("getNamespace", "()Ljava/lang/String;", "GetGetNamespaceHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespaceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneNamespace']/method[@name='getSecureNamespace' and count(parameter)=0]"
		string SecureNamespace {
			// SecureNamespace pairs with Namespace the way SecureProximity pairs with Proximity in
			// IBeaconRegion. Both use the String descriptor, so only the Java name keeps them
			// apart.
			[Register ("getSecureNamespace", "()Ljava/lang/String;", "GetGetSecureNamespaceHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespaceInvoker, ObraRio")] get;
		}

	}
}
