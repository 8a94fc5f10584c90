/*
 * Declares a callback for a cloud request, which takes either a CloudError or a result together
 * with CloudHeaders. The Java interface is generic in T.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Response
{
	/// <summary>
	/// JavaTypeParameters records the Java generic T; the C# interface itself is not generic.
	/// </summary>
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/response/CloudCallback", "", "Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallbackInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface ICloudCallback : global::Android.Runtime.IJavaObject
	{

		[global::Android.Runtime.Register ("onError", "(Lcom/syveza/sdk/android/cloud/response/CloudError;)V", "GetOnError_Lcom_obrario_android_cloud_response_CloudError_Handler:Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallbackInvoker, ObraRio")]
		void OnError (global::Com.Syveza.Sdk.Android.Cloud.Response.CloudError p0);

		// The descriptor takes java.lang.Object, so the result in p0 arrives as Java.Lang.Object
		// and must be converted to the expected type; p1 carries the CloudHeaders.
		[global::Android.Runtime.Register ("onSuccess", "(Ljava/lang/Object;Lcom/syveza/sdk/android/cloud/response/CloudHeaders;)V", "GetOnSuccess_Ljava_lang_Object_Lcom_obrario_android_cloud_response_CloudHeaders_Handler:Com.Syveza.Sdk.Android.Cloud.Response.ICloudCallbackInvoker, ObraRio")]
		void OnSuccess (global::Java.Lang.Object p0, global::Com.Syveza.Sdk.Android.Cloud.Response.CloudHeaders p1);

	}
}
