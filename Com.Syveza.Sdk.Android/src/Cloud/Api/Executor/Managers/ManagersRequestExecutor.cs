/*
 * Binds a Java paginated executor class to its managed wrapper and carries one Java-to-managed
 * callback, for subordinatesOf. n_SubordinatesOf_Ljava_util_UUID_ turns the JNI handles into the
 * managed executor and a UUID wrapper. It then calls SubordinatesOf and returns a local reference
 * to the result.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.managers']/class[@name='ManagersRequestExecutor']"
	[global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor", DoNotGenerateAcw=true)]
	public partial class ManagersRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.PaginatedRequestExecutor {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Cached per class; FindClass searches only while java_class_handle is still zero.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/managers/ManagersRequestExecutor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ManagersRequestExecutor); }
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer says who releases the handle.
		/// </summary>
		protected ManagersRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_subordinatesOf_Ljava_util_UUID_;
		static IntPtr id_subordinatesOf_Ljava_util_UUID_;
#pragma warning disable 0169
		static Delegate GetSubordinatesOf_Ljava_util_UUID_Handler ()
		{
			// The callback delegate is built once and then reused.
			if (cb_subordinatesOf_Ljava_util_UUID_ == null)
				cb_subordinatesOf_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SubordinatesOf_Ljava_util_UUID_);
			return cb_subordinatesOf_Ljava_util_UUID_;
		}

		static IntPtr n_SubordinatesOf_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Managers.ManagersRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the caller's reference to the UUID with Java; the wrapper does
			// not release it.
			Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<Java.Util.UUID> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the returned object.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SubordinatesOf (p0));
			return __ret;
		}
#pragma warning restore 0169

	}
}
