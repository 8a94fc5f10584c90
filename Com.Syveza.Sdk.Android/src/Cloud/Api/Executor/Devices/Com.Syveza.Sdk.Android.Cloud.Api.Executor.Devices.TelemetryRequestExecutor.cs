/*
 * Binds the Java telemetry request executor to .NET and carries only the params call across JNI. A
 * .NET call of Params goes to the Java class resolved by class_ref. When Java calls params on a
 * .NET subclass, the runtime gets the n_Params callback from GetParamsHandler, builds the delegate
 * for it once and keeps it cached.
 */
using Android.Runtime;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices
{
    [Register("com/syveza/sdk/android/cloud/api/executor/devices/TelemetryRequestExecutor", DoNotGenerateAcw = true)]
    public class TelemetryRequestExecutor : RequestExecutor
    {
        /// <summary>
        /// Keeps this type's own Java class handle, separate from the base class's. FindClass sets
        /// it on the first lookup.
        /// </summary>
        internal static new System.IntPtr java_class_handle;
        internal static System.IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/syveza/sdk/android/cloud/api/executor/devices/TelemetryRequestExecutor", ref java_class_handle);
            }
        }

        protected override System.IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override System.Type ThresholdType
        {
            get { return typeof(TelemetryRequestExecutor); }
        }

        /// <summary>
        /// Wraps an existing Java object whose reference and ownership the runtime passes in.
        /// </summary>
        protected TelemetryRequestExecutor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
#pragma warning disable 0169
        static Delegate cb_params;
#pragma warning restore 0169
        static IntPtr id_params;

        static Delegate GetParamsHandler()
        {
            if (cb_params == null)
                cb_params = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Params);
            return cb_params;
        }

        static IntPtr n_Params(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer: the callback only borrows Java's this reference for the duration of
            // the call.
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.TelemetryRequestExecutor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle(__this.Params());
        }

        [Register("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override global::System.Collections.Generic.IDictionary<string, string> Params()
        {
            // Caches the params method ID after the first lookup.
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID(class_ref, "params", "()Ljava/util/Map;");
            try
            {
                // A subclass gets a nonvirtual call to this Java class's params, so a base call
                // from a managed override cannot loop back into that override.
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
