// Members of SimpleSecureProfileListener that its other piece lacks, in the binding generator's form (the handlers they name are in SimpleSecureProfileListener.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple {

	partial class SimpleSecureProfileListener {
		/// <summary>
		/// Binds to onProfileDiscovered, which takes one ISecureProfile and returns void. The
		/// connector name is the handler the runtime resolves for managed overrides.
		/// </summary>
		[Register ("onProfileDiscovered", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V", "GetOnProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_Handler")]
		public virtual unsafe void OnProfileDiscovered (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
		{
			// The method ID is resolved against class_ref on first use and reused on every later
			// call.
			if (id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ == IntPtr.Zero)
				id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_ = JNIEnv.GetMethodID (class_ref, "onProfileDiscovered", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Makes a virtual call when this is exactly SimpleSecureProfileListener, and a
				// nonvirtual call on ThresholdClass for a managed subclass. On the nonvirtual path
				// Java's base body runs instead of re-entering the managed override.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onProfileDiscovered_Lcom_obrario_android_common_profile_ISecureProfile_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onProfileDiscovered", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Mirrors OnProfileDiscovered for onProfileLost, with its own cached method ID.
		/// </summary>
		[Register ("onProfileLost", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V", "GetOnProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_Handler")]
		public virtual unsafe void OnProfileLost (Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile p0)
		{
			if (id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ == IntPtr.Zero)
				id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_ = JNIEnv.GetMethodID (class_ref, "onProfileLost", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onProfileLost_Lcom_obrario_android_common_profile_ISecureProfile_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onProfileLost", "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Takes only a list and no region argument, so a single JValue slot holds the converted
		/// list handle.
		/// </summary>
		[Register ("onProfilesUpdated", "(Ljava/util/List;)V", "GetOnProfilesUpdated_Ljava_util_List_Handler")]
		public virtual unsafe void OnProfilesUpdated (System.Collections.Generic.IList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile> p0)
		{
			if (id_onProfilesUpdated_Ljava_util_List_ == IntPtr.Zero)
				id_onProfilesUpdated_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onProfilesUpdated", "(Ljava/util/List;)V");
			// Turns the managed IList into a local reference to a Java list. This has to happen
			// before the arguments are built because the JValue wraps the raw handle, not p0.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Com.Syveza.Sdk.Android.Common.Profile.ISecureProfile>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onProfilesUpdated_Ljava_util_List_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onProfilesUpdated", "(Ljava/util/List;)V"), __args);
			} finally {
				// Deletes that local reference after the call, even when the call throws, so
				// repeated updates do not pile up local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
