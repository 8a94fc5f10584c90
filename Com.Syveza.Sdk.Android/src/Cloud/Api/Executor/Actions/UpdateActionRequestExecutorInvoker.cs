/*
 * Forwards the checkPreconditions call from a managed wrapper of a Java object to its Java
 * implementation through JNI.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions {
	[global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/actions/UpdateActionRequestExecutor", DoNotGenerateAcw=true)]
	internal class UpdateActionRequestExecutorInvoker : UpdateActionRequestExecutor {

		public UpdateActionRequestExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override Type ThresholdType {
			get { return typeof (UpdateActionRequestExecutorInvoker); }
		}

		static IntPtr id_checkPreconditions;
		[global::Android.Runtime.Register ("checkPreconditions", "()V", "GetCheckPreconditionsHandler")]
		protected override unsafe void CheckPreconditions ()
		{
			// The method ID is looked up once, on the first call, and cached in the static field
			// so later calls skip the lookup.
			if (id_checkPreconditions == IntPtr.Zero)
				id_checkPreconditions = JNIEnv.GetMethodID (class_ref, "checkPreconditions", "()V");
			try {
				// The signature "()V" means the call passes no arguments and expects no return
				// value.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_checkPreconditions);
			} finally {
			}
		}
	}
}
