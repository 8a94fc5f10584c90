/*
 * Lets Java and .NET call each other's versions of an update-device request executor. Java code
 * calls the .NET overrides of force, params and with through the n_ callbacks. Each callback finds
 * the .NET wrapper for the Java object and calls the matching method. It then returns a new JNI
 * local reference to the result. The .NET Params call goes the other way and invokes the Java
 * params method. The Java class handle, callback delegates and method ID are each looked up or
 * built on first use and cached in static fields.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Syveza.Sdk.Android.Common.Model;
using Com.Syveza.Sdk.Android.Common.Util;
using Com.Syveza.Sdk.Android.Cloud.Api;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='UpdateDeviceRequestExecutor']"
    [global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor", DoNotGenerateAcw=true)]
    public partial class UpdateDeviceRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

        /// <summary>
        /// Filled in by JNIEnv.FindClass the first time class_ref is read, then reused. The new
        /// modifier gives this class its own cache, separate from the base class's.
        /// </summary>
        internal new static IntPtr java_class_handle;

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/UpdateDeviceRequestExecutor", ref java_class_handle);
            }
        }

        /// <summary>
        /// Params compares ThresholdType with the runtime type to decide between a virtual and a
        /// nonvirtual Java call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (UpdateDeviceRequestExecutor); }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this wrapper takes over the given
        /// reference.
        /// </summary>
        protected UpdateDeviceRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

#pragma warning disable 0169
        /// <summary>
        /// These stay null or zero until their handler or Params first runs.
        /// </summary>
        static Delegate cb_force_Z;
		static IntPtr id_force_Z;
        static Delegate cb_params;
		static IntPtr id_params;
        static Delegate cb_with_Lcom_obrario_android_common_model_Device_;
		static IntPtr id_with_Lcom_obrario_android_common_model_Device_;
#pragma warning restore 0169
        
		/// <summary>
		/// Builds the delegate for n_Force_Z only once; later calls return the cached delegate.
		/// </summary>
		static Delegate GetForce_ZHandler ()
		{
			if (cb_force_Z == null)
				cb_force_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_Force_Z);
			return cb_force_Z;
		}

		static IntPtr n_Force_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// DoNotTransfer leaves the reference to native__this with the Java caller, so the
			// wrapper never releases it.
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Force (p0));
		}

		/// <summary>
		/// Same lazy, one-time delegate creation as GetForce_ZHandler, here for n_Params.
		/// </summary>
		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the .NET dictionary into a java.util.Map and returns it to Java as a local
			// reference.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		/// <summary>
		/// Register binds Java params with signature ()Ljava/util/Map; to GetParamsHandler, so a
		/// Java call to params on a .NET subclass reaches its override.
		/// </summary>
		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override IDictionary<string, string> Params ()
		{
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// On an exact instance of this class, a virtual call reaches the Java
				// implementation. On a .NET subclass, a virtual call would come back through
				// n_Params into the override again. The nonvirtual call through ThresholdClass
				// avoids that, and it looks up the method ID on every call. TransferLocalRef lets
				// the wrapper release the returned local reference.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
            }
		}

		static Delegate GetWith_Lcom_obrario_android_common_model_Device_Handler ()
		{
			if (cb_with_Lcom_obrario_android_common_model_Device_ == null)
				cb_with_Lcom_obrario_android_common_model_Device_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_With_Lcom_obrario_android_common_model_Device_);
			return cb_with_Lcom_obrario_android_common_model_Device_;
		}

		static IntPtr n_With_Lcom_obrario_android_common_model_Device_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UpdateDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Device argument is also wrapped with DoNotTransfer, because Java still owns that
			// reference.
			Com.Syveza.Sdk.Android.Common.Model.Device p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.Device> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.With (p0));
			return __ret;
		}

	}
}
