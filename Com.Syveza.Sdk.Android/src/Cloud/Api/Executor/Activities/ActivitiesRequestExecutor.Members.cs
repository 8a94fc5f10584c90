// Members of ActivitiesRequestExecutor that ObraRio.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Activities {

	partial class ActivitiesRequestExecutor {
		/// <summary>
		/// Binds Java withIds(List&lt;UUID&gt;); this and the array overload differ only in JNI
		/// signature, so each keeps its own method ID field.
		/// </summary>
		[Register ("withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;", "GetWithIds_Ljava_util_List_Handler")]
		public virtual unsafe ActivitiesRequestExecutor WithIds (global::System.Collections.Generic.IList<global::Java.Util.UUID> p0)
		{
			// Resolved against class_ref on the first call and reused afterwards.
			if (id_withIds_Ljava_util_List_ == IntPtr.Zero)
				id_withIds_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;");
			// ToLocalJniHandle turns the IList of UUID wrappers into a java.util.List local
			// reference.
			IntPtr native_p0 = global::Android.Runtime.JavaList<Java.Util.UUID>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// A virtual call for the exact bound type and a nonvirtual call on ThresholdClass
				// for a managed subclass; GetObject owns the returned local reference.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ActivitiesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ActivitiesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "(Ljava/util/List;)Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// The list reference is freed in every case, with nothing copied back into p0.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Binds Java withIds(UUID...); the params array lets callers pass ids one by one, so
		/// WithIds(a, b) builds a two-element array.
		/// </summary>
		[Register ("withIds", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;", "GetWithIds_arrayLjava_util_UUID_Handler")]
		public virtual unsafe ActivitiesRequestExecutor WithIds (params global::Java.Util.UUID[] p0)
		{
			// Cached separately from the List overload because the signature differs.
			if (id_withIds_arrayLjava_util_UUID_ == IntPtr.Zero)
				id_withIds_arrayLjava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "withIds", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;");
			// NewArray builds a Java UUID[] from the wrappers as a local reference.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same dispatch choice as in the List overload.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<ActivitiesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_withIds_arrayLjava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<ActivitiesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "withIds", "([Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/activities/ActivitiesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// For a non-null p0, CopyArray writes the Java array's elements back into p0
				// before the local reference is deleted; a null p0 skips both steps.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
