// Members of UnshareDeviceRequestExecutor that Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using Android.Runtime;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {

	partial class UnshareDeviceRequestExecutor {
		/// <summary>
		/// Binds fromManagers with a Java String array parameter. FromManagers("x") builds a
		/// one-element string[] that Java receives as a String[1].
		/// </summary>
		[Register ("fromManagers", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;", "GetFromManagers_arrayLjava_lang_String_Handler")]
		public virtual unsafe UnshareDeviceRequestExecutor FromManagers (params string[] p0)
		{
			// The Java method ID is fetched from class_ref on first use and kept. The List
			// overload uses its own field because its JNI signature differs.
			if (id_fromManagers_arrayLjava_lang_String_ == IntPtr.Zero)
				id_fromManagers_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "fromManagers", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;");
			// The Java array holding p0's strings is created before the try, so the finally can
			// copy it back and release it.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// An exact-type match calls virtually with the cached ID. A managed subclass
				// instead gets a nonvirtual call on ThresholdClass, which runs Java's fromManagers
				// itself rather than dispatching back into the override. GetObject takes ownership
				// of the returned local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UnshareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fromManagers_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UnshareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromManagers", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The copy-back and release run only when the caller passed an array. With
				// FromManagers((string[])null), neither happens.
				if (p0 != null) {
					// The Java array's elements are written back into p0 before the reference is
					// deleted, so changes Java made to them reach the caller's array.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// This is the List overload of fromManagers, bound to a java.util.List parameter.
		/// </summary>
		[Register ("fromManagers", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;", "GetFromManagers_Ljava_util_List_Handler")]
		public virtual unsafe UnshareDeviceRequestExecutor FromManagers (System.Collections.Generic.IList<string> p0)
		{
			if (id_fromManagers_Ljava_util_List_ == IntPtr.Zero)
				id_fromManagers_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "fromManagers", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;");
			// The managed list becomes a local JNI list reference before the try, so cleanup is
			// guaranteed even if the Java call throws.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<UnshareDeviceRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_fromManagers_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<UnshareDeviceRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "fromManagers", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The list reference is always deleted once the call returns or throws. Unlike the
				// array overload, nothing is copied back into p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
