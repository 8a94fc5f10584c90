using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Profile {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneDevice']"
	[Register ("com/syveza/sdk/android/common/profile/IEddystoneDevice", "", "Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDeviceInvoker")]
	public partial interface IEddystoneDevice : global::Com.Syveza.Sdk.Android.Common.Profile.IRemoteBluetoothDevice, global::Java.Lang.IComparable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneDevice']/method[@name='getEid' and count(parameter)=0]"
		string Eid {
			// Every Eddystone identifier is exposed as a Java String, so any format checks must
			// happen on the caller side.
			[Register ("getEid", "()Ljava/lang/String;", "GetGetEidHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneDevice']/method[@name='getEncryptedTelemetry' and count(parameter)=0]"
		string EncryptedTelemetry {
			// Kept as a String and separate from Telemetry, which returns a typed object.
			[Register ("getEncryptedTelemetry", "()Ljava/lang/String;", "GetGetEncryptedTelemetryHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneDevice']/method[@name='getInstanceId' and count(parameter)=0]"
		string InstanceId {
			// Same getter name as on IEddystoneNamespace, but bound through this interface's own
			// invoker.
			[Register ("getInstanceId", "()Ljava/lang/String;", "GetGetInstanceIdHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneDevice']/method[@name='getNamespace' and count(parameter)=0]"
		string Namespace {
			// The property name Namespace is used as given; in C# it is an ordinary identifier,
			// not the namespace keyword.
			[Register ("getNamespace", "()Ljava/lang/String;", "GetGetNamespaceHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneDevice']/method[@name='getTelemetry' and count(parameter)=0]"
		global::Com.Syveza.Sdk.Android.Ble.Spec.Telemetry Telemetry {
			// Returns the bound Ble.Spec.Telemetry type, whereas ISecureProfile.Telemetry returns
			// SyvezaTelemetry; the two are different types.
			[Register ("getTelemetry", "()Lcom/syveza/sdk/android/ble/spec/Telemetry;", "GetGetTelemetryHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDeviceInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.profile']/interface[@name='IEddystoneDevice']/method[@name='getUrl' and count(parameter)=0]"
		string Url {
			// Exposed as a plain String, not System.Uri.
			[Register ("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler:Com.Syveza.Sdk.Android.Common.Profile.IEddystoneDeviceInvoker, ObraRio")] get;
		}

	}
}
