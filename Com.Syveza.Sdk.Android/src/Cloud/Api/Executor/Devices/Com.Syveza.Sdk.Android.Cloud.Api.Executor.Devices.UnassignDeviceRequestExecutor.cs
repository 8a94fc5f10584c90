/*
 * Binds the Java unassign-device request executor to .NET, exposing only its params method across
 * JNI. .NET callers reach the Java implementation through Params. Java calls on a .NET subclass
 * enter through n_Params, and the runtime gets it by the handler name given in the Register
 * attribute. The delegate and method ID are each created once and then cached in static fields.
 */
using Android.Runtime;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices
{
    [Register("com/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor", DoNotGenerateAcw = true)]
    public class UnassignDeviceRequestExecutor : RequestExecutor
    {
        /// <summary>
        /// This type's cached Java class handle. It hides the base field, so the handle found here
        /// belongs to this class alone.
        /// </summary>
        internal static new System.IntPtr java_class_handle;
        internal static System.IntPtr class_ref
        {
            get
            {
                // The JNI class name must stay in step with the Register attribute above.
                return JNIEnv.FindClass("com/syveza/sdk/android/cloud/api/executor/devices/UnassignDeviceRequestExecutor", ref java_class_handle);
            }
        }

        protected override System.IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override System.Type ThresholdType
        {
            get { return typeof(UnassignDeviceRequestExecutor); }
        }

        protected UnassignDeviceRequestExecutor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

#pragma warning disable 0169
        static Delegate cb_params;
#pragma warning restore 0169
        static IntPtr id_params;

        /// <summary>
        /// Returns the single cached delegate and creates it on the first request.
        /// </summary>
        static Delegate GetParamsHandler()
        {
            if (cb_params == null)
                cb_params = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Params);
            return cb_params;
        }

        static IntPtr n_Params(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnassignDeviceRequestExecutor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The returned dictionary is handed to Java as a new local reference to a Map.
            return JavaDictionary<string, string>.ToLocalJniHandle(__this.Params());
        }

        [Register("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override global::System.Collections.Generic.IDictionary<string, string> Params()
        {
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID(class_ref, "params", "()Ljava/util/Map;");
            try
            {
                // For an exact-type instance, normal virtual dispatch is used. Otherwise,
                // CallNonvirtualObjectMethod forces this class's Java params. TransferLocalRef
                // gives the returned local reference to the dictionary wrapper.
                if (GetType() == ThresholdType)
                    return JavaDictionary<string, string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_params), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaDictionary<string, string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

    }
}
