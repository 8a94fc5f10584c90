/*
 * Binds the Java unshare-device request executor to .NET: a Params call out to Java, plus
 * callbacks that let Java reach a .NET subclass's FromManagers overloads and Params. Each callback
 * resolves the managed object behind the Java this handle, converts the arguments, calls the
 * managed member and returns a new local reference. Handler delegates are built lazily and kept in
 * static fields, and ThresholdClass and ThresholdType decide how Params dispatches.
 */
using Android.Runtime;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices
{
    [Register("com/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor", DoNotGenerateAcw = true)]
    public partial class UnshareDeviceRequestExecutor : RequestExecutor
    {
        /// <summary>
        /// Stores the Java class handle for this type only; it hides the base class's field of the
        /// same name.
        /// </summary>
        internal static new System.IntPtr java_class_handle;
        internal static System.IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/syveza/sdk/android/cloud/api/executor/devices/UnshareDeviceRequestExecutor", ref java_class_handle);
            }
        }

        protected override System.IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override System.Type ThresholdType
        {
            get { return typeof(UnshareDeviceRequestExecutor); }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists; transfer sets who owns
        /// the reference.
        /// </summary>
        protected UnshareDeviceRequestExecutor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        
#pragma warning disable 0169
        static Delegate cb_fromManagers_arrayLjava_lang_String_;
#pragma warning restore 0169
        static IntPtr id_fromManagers_arrayLjava_lang_String_;
        /// <summary>
        /// Creates the delegate for the String[] overload of fromManagers only on the first request
        /// and returns the cached one afterwards.
        /// </summary>
        static Delegate GetFromManagers_arrayLjava_lang_String_Handler ()
        {
            if (cb_fromManagers_arrayLjava_lang_String_ == null)
                cb_fromManagers_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FromManagers_arrayLjava_lang_String_);
            return cb_fromManagers_arrayLjava_lang_String_;
        }

        /// <summary>
        /// Converts the Java String[] into a managed string[] while leaving the original array
        /// reference with Java.
        /// </summary>
        static IntPtr n_FromManagers_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = (string[]) JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromManagers (p0));
            // Copies the elements back into the Java array so that in-place edits made by
            // FromManagers are seen by the Java caller. No copy is done when the converted array
            // is null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __ret;
        }

        
#pragma warning disable 0169
        static Delegate cb_fromManagers_Ljava_util_List_;
#pragma warning restore 0169
        static IntPtr id_fromManagers_Ljava_util_List_;
        static Delegate GetFromManagers_Ljava_util_List_Handler ()
        {
            if (cb_fromManagers_Ljava_util_List_ == null)
                cb_fromManagers_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_FromManagers_Ljava_util_List_);
            return cb_fromManagers_Ljava_util_List_;
        }

        /// <summary>
        /// The List overload converts its argument with JavaList and, unlike the array overload,
        /// writes nothing back.
        /// </summary>
        static IntPtr n_FromManagers_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.FromManagers (p0));
            return __ret;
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

        /// <summary>
        /// Java calls this when a .NET subclass overrides params; the dictionary goes back as a
        /// Java Map.
        /// </summary>
        static IntPtr n_Params(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.UnshareDeviceRequestExecutor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle(__this.Params());
        }

        [Register("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override global::System.Collections.Generic.IDictionary<string, string> Params()
        {
            // The first call looks up and caches the method ID.
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID(class_ref, "params", "()Ljava/util/Map;");
            try
            {
                // An exact-type instance uses a virtual call. A subclass uses the nonvirtual call
                // so that it runs this class's Java params and does not re-enter its own override.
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
