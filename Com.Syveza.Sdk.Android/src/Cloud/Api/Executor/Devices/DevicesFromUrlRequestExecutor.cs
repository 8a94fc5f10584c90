/*
 * Binds a Java class to .NET over JNI, so managed code can call its Java `params` method and Java
 * can reach a managed override of it. The Java class handle and method ID are looked up on first
 * use and cached in static fields. Java calls arrive through `n_Params`, whose delegate
 * `GetParamsHandler` supplies as named in the `Register` attribute.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices;
using Java.Util;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices {

    [global::Android.Runtime.Register("com/syveza/sdk/android/cloud/api/executor/devices/DevicesFromUrlRequestExecutor", DoNotGenerateAcw=true)]
    public class DevicesFromUrlRequestExecutor : UrlRequestExecutor
    {
        /// <summary>
        /// Filled by `FindClass` on the first `class_ref` read and reused after that.
        /// </summary>
        internal static IntPtr java_class_handle;

        internal new static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/devices/DevicesFromUrlRequestExecutor", ref java_class_handle);
            }
        }

        /// <summary>
        /// Wraps an existing Java object; `transfer` says who owns the reference.
        /// </summary>
        protected DevicesFromUrlRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
		
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (DevicesFromUrlRequestExecutor); }
        }

        static Delegate cb_params;
        static Delegate GetParamsHandler ()
        {
            // The delegate is built once and then reused for every callback.
            if (cb_params == null)
                    cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
            return cb_params;
        }

        static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
        {
            // `DoNotTransfer` because the JNI caller keeps ownership of `native__this`.
            DevicesFromUrlRequestExecutor __this = Java.Lang.Object.GetObject<DevicesFromUrlRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
        }
        static IntPtr id_params;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.devices']/class[@name='DevicesFromUrlRequestExecutor']/method[@name='params' and count(parameter)=0]"
        [Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override IDictionary<string, string> Params ()
        {
            // The method ID is looked up only on the first call.
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
            try {

                // An exact instance uses a virtual call. A managed subclass uses a nonvirtual call
                // to this class's Java method, so a base call from its override does not come back
                // through `n_Params`.
                if (GetType () == ThresholdType)
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
    }
}
