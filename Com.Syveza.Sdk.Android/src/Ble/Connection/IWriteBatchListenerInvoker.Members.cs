// Members of IWriteBatchListenerInvoker that its other piece lacks, in the binding generator's form (the handlers they name are in ObraRio.cs).
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Connection {

	partial class IWriteBatchListenerInvoker {
		/// <summary>
		/// Calls the Java method onErrorOccured, not one named after this method, with p0 as its
		/// only int argument. The method ID starts at IntPtr.Zero, so it is looked up on class_ref
		/// on the first call and reused by later calls.
		/// </summary>
		public unsafe void OnWriteBatchErrorOccurred (int p0)
		{
			if (id_onErrorOccured_I == IntPtr.Zero)
				id_onErrorOccured_I = JNIEnv.GetMethodID (class_ref, "onErrorOccured", "(I)V");
			try {
				// Holds the single argument on the stack. CallVoidMethod takes a JValue pointer,
				// which is why the method is unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onErrorOccured_I, __args);
			} finally {
			}
		}

		/// <summary>
		/// Calls onWriteBatchFinish on the wrapped Java object with p0's handle. CallVoidMethod
		/// dispatches virtually, so the Java object's own implementation runs.
		/// </summary>
		public unsafe void OnWriteBatchFinish (Java.Lang.Object p0)
		{
			if (id_onWriteBatchFinish_Ljava_lang_Object_ == IntPtr.Zero)
				id_onWriteBatchFinish_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onWriteBatchFinish", "(Ljava/lang/Object;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onWriteBatchFinish_Ljava_lang_Object_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Same pattern for onWriteBatchStart, with its own cached method ID.
		/// </summary>
		public unsafe void OnWriteBatchStart (Java.Lang.Object p0)
		{
			if (id_onWriteBatchStart_Ljava_lang_Object_ == IntPtr.Zero)
				id_onWriteBatchStart_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onWriteBatchStart", "(Ljava/lang/Object;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onWriteBatchStart_Ljava_lang_Object_, __args);
			} finally {
			}
		}
	}
}
