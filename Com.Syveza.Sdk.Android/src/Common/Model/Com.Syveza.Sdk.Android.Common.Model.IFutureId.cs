/*
 * Exposes a Java parcelable interface with one generic type parameter, DEVICE_ID, to .NET as four
 * read-only properties. Each getter is tied by Java name and JNI descriptor to a Java method, so
 * reading a property calls across into Java. Generics are erased at the JNI level, so three
 * getters come back as Java.Lang.Object and the caller has to cast them to the concrete Java type.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Common.Model {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/interface[@name='FutureId']"
	[Register ("com/syveza/sdk/android/common/model/FutureId", "", "Com.Syveza.Sdk.Android.Common.Model.IFutureIdInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"DEVICE_ID"})]
	public partial interface IFutureId : global::Android.OS.IParcelable {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/interface[@name='FutureId']/method[@name='getFutureIds' and count(parameter)=0]"
		global::Java.Lang.Object FutureIds {
			// The descriptor returns java/lang/Object, so whatever concrete type the Java side
			// holds is not checked here; a wrong cast only fails later, where the caller converts
			// the result.
			[Register ("getFutureIds", "()Ljava/lang/Object;", "GetGetFutureIdsHandler:Com.Syveza.Sdk.Android.Common.Model.IFutureIdInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/interface[@name='FutureId']/method[@name='getQueriedBy' and count(parameter)=0]"
		global::Java.Lang.Object QueriedBy {
			[Register ("getQueriedBy", "()Ljava/lang/Object;", "GetGetQueriedByHandler:Com.Syveza.Sdk.Android.Common.Model.IFutureIdInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/interface[@name='FutureId']/method[@name='getResolved' and count(parameter)=0]"
		global::Java.Lang.Object Resolved {
			[Register ("getResolved", "()Ljava/lang/Object;", "GetGetResolvedHandler:Com.Syveza.Sdk.Android.Common.Model.IFutureIdInvoker, ObraRio")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.common.model']/interface[@name='FutureId']/method[@name='getUniqueId' and count(parameter)=0]"
		string UniqueId {
			// Unlike the other three getters, this one is typed: the descriptor returns
			// java/lang/String, which arrives as a .NET string.
			[Register ("getUniqueId", "()Ljava/lang/String;", "GetGetUniqueIdHandler:Com.Syveza.Sdk.Android.Common.Model.IFutureIdInvoker, ObraRio")] get;
		}

	}
}
