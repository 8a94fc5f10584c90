/*
 * Binds a Java executor subclass that overrides params, so C# can read the Java request parameters
 * and managed subclasses can supply their own. A call from C# goes through Params, which invokes
 * the Java method and wraps the returned Map. A call from Java to an overriding managed object
 * enters through n_Params, which returns the managed dictionary to Java as a Map.
 */
using System;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions
{
    [global::Android.Runtime.RegisterAttribute ("com/syveza/sdk/android/cloud/api/executor/actions/DeleteActionRequestExecutor", DoNotGenerateAcw=true)]
    public class DeleteActionRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor
    {
        /// <summary>
        /// Separate class-handle cache for this type, filled on the first class_ref read.
        /// </summary>
        internal static new global::System.IntPtr java_class_handle;
        internal static new global::System.IntPtr class_ref {
            get {
                return global::Android.Runtime.JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/actions/DeleteActionRequestExecutor", ref java_class_handle);
            }
        }

        protected override global::System.IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (DeleteActionRequestExecutor); }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer decides whether the wrapper or the caller owns
        /// the handle.
        /// </summary>
        protected DeleteActionRequestExecutor (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        static Delegate cb_params;
#pragma warning disable 0169
        /// <summary>
        /// The runtime locates this by the name in the Register attribute on Params; the delegate
        /// is then kept in cb_params.
        /// </summary>
        static Delegate GetParamsHandler ()
        {
            if (cb_params == null)
                cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
            return cb_params;
        }

        static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.DeleteActionRequestExecutor __this = global::Java.Lang.Object.GetObject<global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.Actions.DeleteActionRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
        }
#pragma warning restore 0169

        static IntPtr id_params;
        [global::Android.Runtime.RegisterAttribute ("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override unsafe global::System.Collections.Generic.IDictionary<string, string> Params ()
        {
            // Cached on first use and reused for every later virtual call.
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
            try {

                // A plain wrapper gets a virtual call. A managed subclass gets a nonvirtual call
                // to this Java class's params, so its base call does not loop back into its own
                // override.
                if (((object) this).GetType () == ThresholdType)
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
    }
}
