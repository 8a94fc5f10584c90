// Members of PlacesApi that PlacesApi.cs lacks (its n_ handlers call them), in the binding generator's form.
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api {

	partial class PlacesApi {
		/// <summary>
		/// Create takes a Place and returns a PlacesWithBodyRequestExecutor. The JNI signature must
		/// match the Java method exactly, or the lookup fails on first use.
		/// </summary>
		[Register ("create", "(Lcom/syveza/sdk/android/common/model/Place;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesWithBodyRequestExecutor;", "GetCreate_Lcom_obrario_android_common_model_Place_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor Create (global::Com.Syveza.Sdk.Android.Common.Model.Place p0)
		{
			// The method ID is resolved once against class_ref and cached; later calls reuse it
			// while the field is non-zero.
			if (id_create_Lcom_obrario_android_common_model_Place_ == IntPtr.Zero)
				id_create_Lcom_obrario_android_common_model_Place_ = JNIEnv.GetMethodID (class_ref, "create", "(Lcom/syveza/sdk/android/common/model/Place;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesWithBodyRequestExecutor;");
			try {
				// One JValue on the stack carries the argument. Stack memory needs no cleanup,
				// which leaves the finally block empty.
				JValue* __args = stackalloc JValue [1];
				// This is p0's Java handle, or a Java null when p0 is null.
				__args [0] = new JValue (p0);
				// The exact-type check decides dispatch. A plain PlacesApi wrapper uses a virtual
				// call. A .NET subclass uses a nonvirtual call on ThresholdClass, so base calls
				// from its override reach the Java method instead of re-entering the override.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_create_Lcom_obrario_android_common_model_Place_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "create", "(Lcom/syveza/sdk/android/common/model/Place;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesWithBodyRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delete returns the plain PlacesRequestExecutor rather than the with-body type that
		/// Create and Update return.
		/// </summary>
		[Register ("delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesRequestExecutor;", "GetDelete_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor Delete (global::Java.Util.UUID p0)
		{
			if (id_delete_Ljava_util_UUID_ == IntPtr.Zero)
				id_delete_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// TransferLocalRef lets GetObject release the local reference returned by Java
				// once it has built the managed wrapper; a null result comes back as null.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_delete_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// schemaImageOf takes a UUID and returns a PlacesSchemaImageCreateRequestExecutor, an
		/// executor type no other method here returns.
		/// </summary>
		[Register ("schemaImageOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesSchemaImageCreateRequestExecutor;", "GetSchemaImageOf_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesSchemaImageCreateRequestExecutor SchemaImageOf (global::Java.Util.UUID p0)
		{
			// Cached on first use like the others; the nonvirtual branch below does not use this
			// cache and looks the ID up on each call.
			if (id_schemaImageOf_Ljava_util_UUID_ == IntPtr.Zero)
				id_schemaImageOf_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "schemaImageOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesSchemaImageCreateRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Dispatch follows the same exact-type rule, and GetObject turns the Java result
				// into a managed PlacesSchemaImageCreateRequestExecutor.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesSchemaImageCreateRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_schemaImageOf_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesSchemaImageCreateRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "schemaImageOf", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesSchemaImageCreateRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Update returns the with-body executor, as Create does, but it is keyed by UUID instead
		/// of taking a Place.
		/// </summary>
		[Register ("update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesWithBodyRequestExecutor;", "GetUpdate_Ljava_util_UUID_Handler")]
		public virtual unsafe global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor Update (global::Java.Util.UUID p0)
		{
			if (id_update_Ljava_util_UUID_ == IntPtr.Zero)
				id_update_Ljava_util_UUID_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesWithBodyRequestExecutor;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same virtual-or-nonvirtual choice as Create, based on whether this object is
				// exactly a PlacesApi.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_update_Ljava_util_UUID_, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Places.PlacesWithBodyRequestExecutor> (JNIEnv.CallNonvirtualObjectMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "update", "(Ljava/util/UUID;)Lcom/syveza/sdk/android/cloud/api/executor/places/PlacesWithBodyRequestExecutor;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
