// Members of NotificationsApi that NotificationsApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class NotificationsApi {
		/// <summary>
		/// registerToken takes a Java String, so the .NET string has to become a Java string before
		/// the call, unlike the object arguments in the other Api bindings.
		/// </summary>
		[Register ("registerToken", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/notifications/NotificationsCreateRequestExecutor;", "GetRegisterToken_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.NotificationsCreateRequestExecutor RegisterToken (string p0)
		{
			if (id_registerToken_Ljava_lang_String_ == IntPtr.Zero)
				id_registerToken_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "registerToken", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/notifications/NotificationsCreateRequestExecutor;");
			// NewString makes a new Java string local reference holding p0's text; a null p0 gives
			// IntPtr.Zero, which registerToken receives as a Java null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same dispatch as the other bindings: a virtual call for the exact binding type,
				// and a nonvirtual call for a .NET subclass.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.NotificationsCreateRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_registerToken_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications.NotificationsCreateRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "registerToken", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/notifications/NotificationsCreateRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the string's local reference here runs whether the call returns or
				// throws, so repeated calls do not pile up local references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
