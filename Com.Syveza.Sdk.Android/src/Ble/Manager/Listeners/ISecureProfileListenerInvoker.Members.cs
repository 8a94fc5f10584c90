// Members of ISecureProfileListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in ISecureProfileListener.cs).
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;
using Com.Syveza.Sdk.Android.Common.Profile;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners {

	partial class ISecureProfileListenerInvoker {
		/// <summary>
		/// Forwards a discovered secure profile to the Java listener's onProfileDiscovered. It
		/// takes a single object argument and returns void.
		/// </summary>
		public unsafe void OnProfileDiscovered (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
		{
			// The method ID is cached in the static field after the first lookup. The one-object
			// descriptor has to match the Java declaration exactly.
			if (id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ == IntPtr.Zero)
				id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ = JNIEnv.GetMethodID (class_ref, "onProfileDiscovered", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V");
			try {
				// Only one argument, so the stack array has a single slot.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Virtual JNI call on this instance's Java handle.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Same pattern as OnProfileDiscovered, targeting onProfileLost.
		/// </summary>
		public unsafe void OnProfileLost (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
		{
			if (id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ == IntPtr.Zero)
				id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ = JNIEnv.GetMethodID (class_ref, "onProfileLost", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Takes a whole list of profiles and no second argument. The descriptor
		/// (Ljava/util/List;)V expects a Java list.
		/// </summary>
		public unsafe void OnProfilesUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0)
		{
			if (id_onProfilesUpdated_Ljava_util_List_ == IntPtr.Zero)
				id_onProfilesUpdated_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onProfilesUpdated", "(Ljava/util/List;)V");
			// The conversion produces a local reference that this method owns until the finally
			// block deletes it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onProfilesUpdated_Ljava_util_List_, __args);
			} finally {
				// Frees the converted list's local reference whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
