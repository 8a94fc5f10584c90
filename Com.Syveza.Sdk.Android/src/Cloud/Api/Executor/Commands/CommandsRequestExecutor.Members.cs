// Members of CommandsRequestExecutor that CommandsRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using System.Collections.Generic;
using Android.Runtime;
using JActivity = Android.App.Activity;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Commands {

	partial class CommandsRequestExecutor {
		/// <summary>
		/// Binds Java `forDevices(String[])`. Because of params, a call such as ForDevices("a",
		/// "b") arrives here as a two-element array.
		/// </summary>
		[Register ("forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;", "GetForDevices_arrayLjava_lang_String_Handler")]
		public virtual unsafe CommandsRequestExecutor ForDevices (params string[] p0)
		{
			// The method ID is resolved against class_ref on the first call and cached in this
			// field for later calls.
			if (id_forDevices_arrayLjava_lang_String_ == IntPtr.Zero)
				id_forDevices_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;");
			// Copies the managed strings into a new Java String[] held as a local reference. The
			// Java method works on this copy, not on p0 itself.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			// The Java result is a local reference. GetObject with TransferLocalRef takes it over,
			// so this method does not delete it.
			try {
				// One JValue slot for the single argument, allocated on the stack so it needs no
				// cleanup.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The exact-type check picks the dispatch. This bound type gets a virtual call
				// through the cached ID. A managed subclass gets a nonvirtual call on
				// ThresholdClass, so Java does not route back into a C# override; that method ID
				// is looked up again on each call.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CommandsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_forDevices_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CommandsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only a non-null p0 produced a Java array to copy back and release.
				if (p0 != null) {
					// Writes the Java array's elements back into p0 before the local reference is
					// deleted, so element changes made by the Java method show up in the caller's
					// array.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// List overload of forDevices, bound to the Java signature that takes a java.util.List.
		/// </summary>
		[Register ("forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;", "GetForDevices_Ljava_util_List_Handler")]
		public virtual unsafe CommandsRequestExecutor ForDevices (IList<string> p0)
		{
			if (id_forDevices_Ljava_util_List_ == IntPtr.Zero)
				id_forDevices_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;");
			// Converts p0 into a java.util.List local reference for the call.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CommandsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_forDevices_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CommandsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases that local reference. Unlike the array overload, nothing is copied back
				// into p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds `withType`, which takes a SecureCommandType wrapper and passes it to Java by its
		/// handle.
		/// </summary>
		[Register ("withType", "(Lcom/syveza/sdk/android/common/model/SecureCommandType;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;", "GetWithType_Lcom_obrario_android_common_model_SecureCommandType_Handler")]
		public virtual unsafe CommandsRequestExecutor WithType (global::Com.Syveza.Sdk.Android.Common.Model.SecureCommandType p0)
		{
			if (id_withType_Lcom_obrario_android_common_model_SecureCommandType_ == IntPtr.Zero)
				id_withType_Lcom_obrario_android_common_model_SecureCommandType_ = JNIEnv.GetMethodID (class_ref, "withType", "(Lcom/syveza/sdk/android/common/model/SecureCommandType;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;");
			// No temporary Java object is created for the argument, so the finally block has
			// nothing to clean up.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CommandsRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withType_Lcom_obrario_android_common_model_SecureCommandType_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CommandsRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withType", "(Lcom/syveza/sdk/android/common/model/SecureCommandType;)Lcom/syveza/sdk/android/cloud/api/executor/commands/CommandsRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
