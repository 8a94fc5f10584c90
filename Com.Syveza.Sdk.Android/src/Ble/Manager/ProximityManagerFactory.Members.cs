// Members of ProximityManagerFactory that ProximityManagerFactory.cs lacks (its id_ fields name them), in the binding generator's form.
using System;
using Android.Content;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager
{
	partial class ProximityManagerFactory {
		/// <summary>
		/// Binds the static Java factory create(Context), whose Java return type is
		/// ProximityManager, exposed here as the IProximityManager interface. The connector string
		/// is empty because a static method has no managed override to register.
		/// </summary>
		[Register ("create", "(Landroid/content/Context;)Lcom/syveza/sdk/android/ble/manager/ProximityManager;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Ble.Manager.IProximityManager Create (global::Android.Content.Context p0)
		{
			// Static method IDs come from GetStaticMethodID. Each Create overload caches its own
			// ID because the signatures differ.
			if (id_create_Landroid_content_Context_ == IntPtr.Zero)
				id_create_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Landroid/content/Context;)Lcom/syveza/sdk/android/ble/manager/ProximityManager;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Calls the method on the class itself rather than on an instance.
				// TransferLocalRef hands the returned local reference to the wrapper that
				// GetObject returns, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.IProximityManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Overload that also passes an ISyvezaCloud as the second argument, which the Java
		/// signature receives as SyvezaCloud.
		/// </summary>
		[Register ("create", "(Landroid/content/Context;Lcom/syveza/sdk/android/cloud/SyvezaCloud;)Lcom/syveza/sdk/android/ble/manager/ProximityManager;", "")]
		public static unsafe global::Com.Syveza.Sdk.Android.Ble.Manager.IProximityManager Create (global::Android.Content.Context p0, global::Com.Syveza.Sdk.Android.Cloud.ISyvezaCloud p1)
		{
			if (id_create_Landroid_content_Context_Lcom_obrario_android_cloud_SyvezaCloud_ == IntPtr.Zero)
				id_create_Landroid_content_Context_Lcom_obrario_android_cloud_SyvezaCloud_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Landroid/content/Context;Lcom/syveza/sdk/android/cloud/SyvezaCloud;)Lcom/syveza/sdk/android/ble/manager/ProximityManager;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// Same ownership rule as the one-argument overload: the returned local reference
				// passes to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Ble.Manager.IProximityManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Landroid_content_Context_Lcom_obrario_android_cloud_SyvezaCloud_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
