// Members of RegisterTokenRequestExecutor that RegisterTokenRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using System;
using Android.Content;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Notifications {

	partial class RegisterTokenRequestExecutor {
		/// <summary>
		/// Binds Java forSandbox(boolean). Z is the JNI code for boolean, so p0 travels as a
		/// jboolean in the single JValue.
		/// </summary>
		[Register ("forSandbox", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor;", "GetForSandbox_ZHandler")]
		public virtual unsafe RegisterTokenRequestExecutor ForSandbox (bool p0)
		{
			// Cached method ID, resolved only on the first call.
			if (id_forSandbox_Z == IntPtr.Zero)
				id_forSandbox_Z = JNIEnv.GetMethodID (class_ref, "forSandbox", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For a managed subclass, the nonvirtual branch reaches
				// RegisterTokenRequestExecutor's own Java forSandbox rather than any override, and
				// it repeats GetMethodID each time instead of using the cache.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<RegisterTokenRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_forSandbox_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<RegisterTokenRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forSandbox", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Binds Java withContext(Context). Its result is wrapped as a
		/// RegisterTokenRequestExecutor, so it can be chained with ForSandbox and the other way
		/// round.
		/// </summary>
		[Register ("withContext", "(Landroid/content/Context;)Lcom/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor;", "GetWithContext_Landroid_content_Context_Handler")]
		public virtual unsafe RegisterTokenRequestExecutor WithContext (global::Android.Content.Context p0)
		{
			// This cache is separate from the forSandbox ID because each Java signature has its
			// own method ID.
			if (id_withContext_Landroid_content_Context_ == IntPtr.Zero)
				id_withContext_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "withContext", "(Landroid/content/Context;)Lcom/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				// Only the Context's JNI handle is placed in the argument slot.
				__args [0] = new JValue (p0);
				// TransferLocalRef makes the returned wrapper own the local reference that the
				// call produced.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<RegisterTokenRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withContext_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<RegisterTokenRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withContext", "(Landroid/content/Context;)Lcom/syveza/sdk/android/cloud/api/executor/notifications/RegisterTokenRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
