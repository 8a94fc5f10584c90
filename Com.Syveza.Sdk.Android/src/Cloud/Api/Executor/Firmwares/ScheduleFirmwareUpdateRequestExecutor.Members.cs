// Members of ScheduleFirmwareUpdateRequestExecutor that ScheduleFirmwareUpdateRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Firmwares {

	partial class ScheduleFirmwareUpdateRequestExecutor {
		/// <summary>
		/// Holds the Java method ID for forDevices(String[]). It stays zero until the first call
		/// fills it, and it is shared by every instance since it is static.
		/// </summary>
		static IntPtr id_forDevices_arrayLjava_lang_String_;
		/// <summary>
		/// Binds forDevices with a Java String array parameter. ForDevices("d1", "d2") packs the
		/// two strings into a string[2] through params.
		/// </summary>
		[Register ("forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;", "GetForDevices_arrayLjava_lang_String_Handler")]
		public virtual unsafe ScheduleFirmwareUpdateRequestExecutor ForDevices (params global::System.String[] p0)
		{
			// The lookup runs once against class_ref; after that the cached ID is reused.
			if (id_forDevices_arrayLjava_lang_String_ == IntPtr.Zero)
				id_forDevices_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;");
			// A Java String array with p0's elements is made before the try, so the finally can
			// reach it.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// An exact-type instance calls virtually with the cached ID. A managed subclass
				// calls Java's forDevices nonvirtually on ThresholdClass, so an override is not
				// re-entered, and that branch fetches the ID each time. GetObject owns the
				// returned local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ScheduleFirmwareUpdateRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_forDevices_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ScheduleFirmwareUpdateRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The copy-back and delete run only for a non-null p0, since a null array produced
				// nothing to mirror.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached separately from the array overload because the two JNI signatures differ.
		/// </summary>
		static IntPtr id_forDevices_Ljava_util_List_;
		[Register ("forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;", "GetForDevices_Ljava_util_List_Handler")]
		public virtual unsafe ScheduleFirmwareUpdateRequestExecutor ForDevices (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_forDevices_Ljava_util_List_ == IntPtr.Zero)
				id_forDevices_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;");
			// Builds a local JNI reference to a Java list holding p0's strings, before the try so
			// the finally always frees it.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ScheduleFirmwareUpdateRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_forDevices_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ScheduleFirmwareUpdateRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The list reference is deleted whether the call returns or throws, and nothing is
				// copied back into p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached Java method ID for withVersion(String), filled on first call.
		/// </summary>
		static IntPtr id_withVersion_Ljava_lang_String_;
		[Register ("withVersion", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;", "GetWithVersion_Ljava_lang_String_Handler")]
		public virtual unsafe ScheduleFirmwareUpdateRequestExecutor WithVersion (string p0)
		{
			// The lookup happens only while the field is zero.
			if (id_withVersion_Ljava_lang_String_ == IntPtr.Zero)
				id_withVersion_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "withVersion", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;");
			// A Java string local reference is created with p0's characters, before the try so the
			// finally can delete it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ScheduleFirmwareUpdateRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withVersion_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ScheduleFirmwareUpdateRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withVersion", "(Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/firmwares/ScheduleFirmwareUpdateRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleting the string reference right away keeps repeated calls from growing the
				// JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
