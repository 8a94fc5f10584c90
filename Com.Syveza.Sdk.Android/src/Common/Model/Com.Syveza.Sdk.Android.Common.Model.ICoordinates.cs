using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Model {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/interface[@name='Coordinates']"
	[Register ("com/syveza/sdk/android/common/model/Coordinates", "", "Com.Syveza.Sdk.Android.Common.Model.ICoordinatesInvoker")]
	public partial interface ICoordinates : global::Android.OS.IParcelable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/interface[@name='Coordinates']/method[@name='getType' and count(parameter)=0]"
		global::Com.Syveza.Sdk.Android.Common.Model.CoordinatesType Type {
			// The JNI signature names the nested Java type Coordinates$Type, so it must keep the
			// dollar form; the handler string pairs a method on the invoker type with the assembly
			// ObraRio, and renaming either breaks the lookup at run time.
			[Register ("getType", "()Lcom/syveza/sdk/android/common/model/Coordinates$Type;", "GetGetTypeHandler:Com.Syveza.Sdk.Android.Common.Model.ICoordinatesInvoker, ObraRio")] get;
		}

	}
}
