// Members of WriteListener1 that its other piece lacks, in the binding generator's form (the handlers they name are in ObraRio.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	partial class WriteListener1 {
		/// <summary>
		/// Calls the Java method onWriteFailure with the ErrorCause's handle. The connector named
		/// in Register is what lets a .NET override receive the calls that Java makes.
		/// </summary>
		[Register ("onWriteFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V", "GetOnWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_Handler")]
		public virtual unsafe void OnWriteFailure (Com.Syveza.Sdk.Android.Ble.Connection.ErrorCause p0)
		{
			if (id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ == IntPtr.Zero)
				id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_ = JNIEnv.GetMethodID (class_ref, "onWriteFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// ThresholdType check: a plain WriteListener1 dispatches virtually with the cached
				// ID. A .NET subclass instead gets a nonvirtual call on ThresholdClass, so
				// base.OnWriteFailure inside an override reaches Java's implementation rather than
				// calling the override again. That branch resolves the method ID on each call.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onWriteFailure_Lcom_obrario_android_ble_connection_ErrorCause_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onWriteFailure", "(Lcom/syveza/sdk/android/ble/connection/ErrorCause;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Success counterpart, with a signature that names the nested WriteListener$WriteResponse
		/// class.
		/// </summary>
		[Register ("onWriteSuccess", "(Lcom/syveza/sdk/android/ble/connection/WriteListener$WriteResponse;)V", "GetOnWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_Handler")]
		public virtual unsafe void OnWriteSuccess (Com.Syveza.Sdk.Android.Ble.Connection.WriteListenerWriteResponse p0)
		{
			if (id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ == IntPtr.Zero)
				id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_ = JNIEnv.GetMethodID (class_ref, "onWriteSuccess", "(Lcom/syveza/sdk/android/ble/connection/WriteListener$WriteResponse;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same dispatch choice as the failure callback. Only an exact WriteListener1 uses
				// the cached ID from class_ref.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onWriteSuccess_Lcom_obrario_android_ble_connection_WriteListener_WriteResponse_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onWriteSuccess", "(Lcom/syveza/sdk/android/ble/connection/WriteListener$WriteResponse;)V"), __args);
			} finally {
			}
		}
	}
}
