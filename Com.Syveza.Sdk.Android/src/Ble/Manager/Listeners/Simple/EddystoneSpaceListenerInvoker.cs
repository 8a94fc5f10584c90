/*
 * Lets a Java object of the listener class be used as an EddystoneSpaceListener from .NET. Each
 * override calls the Java method through JNI. It looks up the method ID on first call and caches
 * it, packs the single argument into a one-element JValue array on the stack, and then invokes the
 * void method on the wrapped handle.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/listeners/simple/EddystoneSpaceListener", DoNotGenerateAcw=true)]
	internal class EddystoneSpaceListenerInvoker : EddystoneSpaceListener {

		/// <summary>
		/// This is the only constructor, so an invoker always wraps an existing Java handle and
		/// never creates a Java instance of its own.
		/// </summary>
		public EddystoneSpaceListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Reports the invoker type instead of EddystoneSpaceListener.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (EddystoneSpaceListenerInvoker); }
		}

		/// <summary>
		/// Zero means the onNamespaceAbandoned method ID has not been looked up yet.
		/// </summary>
		static IntPtr id_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='EddystoneSpaceListener']/method[@name='onNamespaceAbandoned' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.IEddystoneNamespace']]"
		[Register ("onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_Handler")]
		public override unsafe void OnNamespaceAbandoned (global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			// The ID is taken from the base Java class through class_ref, so CallVoidMethod
			// dispatches virtually to whatever the wrapped Java object implements.
			if (id_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onNamespaceAbandoned", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			// One slot for the single argument; the stack array lives only for the duration of
			// this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onNamespaceAbandoned_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_, __args);
		}

		static IntPtr id_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners.simple']/class[@name='EddystoneSpaceListener']/method[@name='onNamespaceEntered' and count(parameter)=1 and parameter[1][@type='com.syveza.sdk.android.common.profile.IEddystoneNamespace']]"
		[Register ("onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V", "GetOnNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_Handler")]
		public override unsafe void OnNamespaceEntered (global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			// Same lookup, pack and call sequence as OnNamespaceAbandoned, using its own cached ID
			// for onNamespaceEntered.
			if (id_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "onNamespaceEntered", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onNamespaceEntered_Lcom_syveza_sdk_android_common_profile_IEddystoneNamespace_, __args);
		}

	}

}
