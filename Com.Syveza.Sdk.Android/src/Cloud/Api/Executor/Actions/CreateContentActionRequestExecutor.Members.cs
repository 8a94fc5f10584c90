// Members of CreateContentActionRequestExecutor that CreateContentActionRequestExecutor.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions {

	partial class CreateContentActionRequestExecutor {
		/// <summary>
		/// Method ID for the array overload of forDevices. It is zero until the first call and then
		/// reused, because a JNI method ID stays valid while the class is loaded.
		/// </summary>
		static IntPtr id_forDevices_arrayLjava_lang_String_;
		/// <summary>
		/// Binds Java forDevices(String...) by name and JNI signature; the third argument names the
		/// connector handler that routes Java-side calls of an override to managed code.
		/// </summary>
		[Register ("forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;", "GetForDevices_arrayLjava_lang_String_Handler")]
		public virtual unsafe CreateContentActionRequestExecutor ForDevices (params string[] p0)
		{
			// The lookup goes through class_ref, so it also triggers the class lookup if nothing
			// has used the class yet.
			if (id_forDevices_arrayLjava_lang_String_ == IntPtr.Zero)
				id_forDevices_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;");
			// NewArray copies the managed strings into a new Java String[] held as a local
			// reference, which the finally block must free.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// A single JValue slot on the stack carries the one argument and lives only for
				// this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// When the object is exactly this bound type, a normal virtual call is made. For a
				// managed subclass, the call goes nonvirtually to forDevices on ThresholdClass so
				// the Java code runs, instead of dispatching back into the managed override and
				// recursing. The nonvirtual path fetches its method ID on every call without
				// caching it. The returned local reference is handed to GetObject, which owns it
				// from then on.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_forDevices_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forDevices", "([Ljava/lang/String;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only when p0 is non-null does CopyArray write the Java array's elements back
				// into p0, so the caller sees any changes Java made to the array; the temporary
				// array is then released.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Separate cache for the List overload, whose signature differs from the array overload's.
		/// </summary>
		static IntPtr id_forDevices_Ljava_util_List_;
		[Register ("forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;", "GetForDevices_Ljava_util_List_Handler")]
		public virtual unsafe CreateContentActionRequestExecutor ForDevices (global::System.Collections.Generic.IList<string> p0)
		{
			if (id_forDevices_Ljava_util_List_ == IntPtr.Zero)
				id_forDevices_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;");
			// ToLocalJniHandle converts the IList into a java.util.List local reference for the
			// call.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_forDevices_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "forDevices", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleted unconditionally; unlike the array overload, nothing is copied back into
				// p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cache for the method ID of multipart; the Z in the field name and signature is the JNI
		/// code for boolean.
		/// </summary>
		static IntPtr id_multipart_Z;
		[Register ("multipart", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;", "GetMultipart_ZHandler")]
		public virtual unsafe CreateContentActionRequestExecutor Multipart (bool p0)
		{
			if (id_multipart_Z == IntPtr.Zero)
				id_multipart_Z = JNIEnv.GetMethodID (class_ref, "multipart", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;");
			// The finally block is empty because the bool travels by value inside the JValue and
			// no JNI reference is created.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_multipart_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "multipart", "(Z)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the method ID of withMediaFile, filled on the first call like the others.
		/// </summary>
		static IntPtr id_withMediaFile_Ljava_io_File_;
		[Register ("withMediaFile", "(Ljava/io/File;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;", "GetWithMediaFile_Ljava_io_File_Handler")]
		public virtual unsafe CreateContentActionRequestExecutor WithMediaFile (global::Java.IO.File p0)
		{
			if (id_withMediaFile_Ljava_io_File_ == IntPtr.Zero)
				id_withMediaFile_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "withMediaFile", "(Ljava/io/File;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The JValue takes the existing handle of the File wrapper, so no new local
				// reference is made and the empty finally has nothing to free.
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withMediaFile_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withMediaFile", "(Ljava/io/File;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the method ID of withProximity; the Proximity argument is passed through its
		/// existing handle, just as the File is in withMediaFile.
		/// </summary>
		static IntPtr id_withProximity_Lcom_obrario_android_common_Proximity_;
		[Register ("withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;", "GetWithProximity_Lcom_obrario_android_common_Proximity_Handler")]
		public virtual unsafe CreateContentActionRequestExecutor WithProximity (global::Com.Syveza.Sdk.Android.Common.Proximity p0)
		{
			if (id_withProximity_Lcom_obrario_android_common_Proximity_ == IntPtr.Zero)
				id_withProximity_Lcom_obrario_android_common_Proximity_ = JNIEnv.GetMethodID (class_ref, "withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withProximity_Lcom_obrario_android_common_Proximity_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<CreateContentActionRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withProximity", "(Lcom/syveza/sdk/android/common/Proximity;)Lcom/syveza/sdk/android/cloud/api/executor/actions/CreateContentActionRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
