/*
 * Exposes the Java share-device request executor to .NET through the Android JNI runtime. Calls
 * from .NET into Params go to the Java class that class_ref resolves. Calls from Java into a .NET
 * subclass arrive at the static n_ callbacks. The runtime gets those callbacks through the
 * Get...Handler methods, and each one rebuilds the managed this and arguments from raw handles,
 * calls the managed method and returns the result as a new local reference. Each handler delegate
 * and method ID is created on first use and then cached in a static field.
 */
using Android.Runtime;
using Com.Syveza.Sdk.Android.Common.Model;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices
{
    [Register("com/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor", DoNotGenerateAcw = true)]
    public partial class ShareDeviceRequestExecutor : RequestExecutor
    {
        /// <summary>
        /// Hides the base class's cache so this type keeps its own Java class handle. FindClass
        /// fills it on the first lookup and reuses it afterwards.
        /// </summary>
        internal static new System.IntPtr java_class_handle;
        /// <summary>
        /// Resolves the Java class by its JNI name, so the string must match the class named in the
        /// Register attribute.
        /// </summary>
        internal static System.IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/syveza/sdk/android/cloud/api/executor/devices/ShareDeviceRequestExecutor", ref java_class_handle);
            }
        }

        /// <summary>
        /// Params uses ThresholdClass and ThresholdType to decide whether the object is exactly
        /// this type and, if not, which Java class to call nonvirtually.
        /// </summary>
        protected override System.IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override System.Type ThresholdType
        {
            get { return typeof(ShareDeviceRequestExecutor); }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; transfer says whether the wrapper
        /// takes over the given reference.
        /// </summary>
        protected ShareDeviceRequestExecutor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        
#pragma warning disable 0169
        static Delegate cb_expirationDate_J;
        #pragma warning restore 0169
        static IntPtr id_expirationDate_J;
        /// <summary>
        /// Builds the marshalling delegate only while the cached field is null, so later Java calls
        /// of expirationDate reuse the same delegate.
        /// </summary>
        static Delegate GetExpirationDate_JHandler ()
        {
            if (cb_expirationDate_J == null)
                cb_expirationDate_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long, IntPtr>) n_ExpirationDate_J);
            return cb_expirationDate_J;
        }

        /// <summary>
        /// Entry point when Java calls expirationDate(long) on an object backed by a .NET subclass.
        /// The long arrives unchanged, and DoNotTransfer leaves the incoming this reference owned
        /// by Java.
        /// </summary>
        static IntPtr n_ExpirationDate_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the returned object into a new local reference, which Java receives as the
            // method result.
            return JNIEnv.ToLocalJniHandle (__this.ExpirationDate (p0));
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
        /// Converts the managed dictionary into a local reference to a Java Map for the Java
        /// caller.
        /// </summary>
        static IntPtr n_Params(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle(__this.Params());
        }

        /// <summary>
        /// The third Register argument names GetParamsHandler, which the runtime uses to route Java
        /// calls of params to a managed override.
        /// </summary>
        [Register("params", "()Ljava/util/Map;", "GetParamsHandler")]
        protected override global::System.Collections.Generic.IDictionary<string, string> Params()
        {
            // Looks up the method ID only while the cached value is still zero, so later calls
            // skip the lookup.
            if (id_params == IntPtr.Zero)
                id_params = JNIEnv.GetMethodID(class_ref, "params", "()Ljava/util/Map;");
            try
            {
                // A virtual call is used when the object is exactly this type. For a managed
                // subclass, the nonvirtual call runs the Java class's own params, so a subclass
                // override that calls base is not dispatched back into itself and does not
                // recurse. TransferLocalRef lets the wrapper release the local reference that Java
                // returned.
                if (GetType() == ThresholdType)
                    return JavaDictionary<string, string>.FromJniHandle(JNIEnv.CallObjectMethod(Handle, id_params), JniHandleOwnership.TransferLocalRef);
                else
                    return JavaDictionary<string, string>.FromJniHandle(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        
#pragma warning disable 0169
        static Delegate cb_toManagers_arrayLjava_lang_String_;
#pragma warning restore 0169
        static IntPtr id_toManagers_arrayLjava_lang_String_;
        static Delegate GetToManagers_arrayLjava_lang_String_Handler ()
        {
            if (cb_toManagers_arrayLjava_lang_String_ == null)
                cb_toManagers_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToManagers_arrayLjava_lang_String_);
            return cb_toManagers_arrayLjava_lang_String_;
        }

        /// <summary>
        /// Receives the Java String[] as a raw handle and converts it to a managed string[] before
        /// ToManagers runs.
        /// </summary>
        static IntPtr n_ToManagers_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = (string[]) JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToManagers (p0));
            // Writes the array elements back into the Java array so that changes made by
            // ToManagers reach the Java caller. The write-back is skipped when the conversion gave
            // null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __ret;
        }

        
#pragma warning disable 0169
        static Delegate cb_toManagers_Ljava_util_List_;
#pragma warning restore 0169
        static IntPtr id_toManagers_Ljava_util_List_;
        static Delegate GetToManagers_Ljava_util_List_Handler ()
        {
            if (cb_toManagers_Ljava_util_List_ == null)
                cb_toManagers_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ToManagers_Ljava_util_List_);
            return cb_toManagers_Ljava_util_List_;
        }

        /// <summary>
        /// Java calls this for the List overload of toManagers. Unlike the array overload, it
        /// writes no elements back after the call.
        /// </summary>
        static IntPtr n_ToManagers_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToManagers (p0));
            return __ret;
        }

        
#pragma warning disable 0169
        static Delegate cb_withAccess_Lcom_obrario_android_common_model_Access_;
#pragma warning restore 0169
        static IntPtr id_withAccess_Lcom_obrario_android_common_model_Access_;
        static Delegate GetWithAccess_Lcom_obrario_android_common_model_Access_Handler ()
        {
            if (cb_withAccess_Lcom_obrario_android_common_model_Access_ == null)
                cb_withAccess_Lcom_obrario_android_common_model_Access_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_WithAccess_Lcom_obrario_android_common_model_Access_);
            return cb_withAccess_Lcom_obrario_android_common_model_Access_;
        }

        /// <summary>
        /// Looks up the Access argument as its managed wrapper, while the reference stays owned by
        /// Java.
        /// </summary>
        static IntPtr n_WithAccess_Lcom_obrario_android_common_model_Access_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Model.Access> (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.WithAccess (p0));
            return __ret;
        }

        
#pragma warning disable 0169
        static Delegate cb_withMetaData_Z;
#pragma warning restore 0169
        static IntPtr id_withMetaData_Z;
        static Delegate GetWithMetaData_ZHandler ()
        {
            if (cb_withMetaData_Z == null)
                cb_withMetaData_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_WithMetaData_Z);
            return cb_withMetaData_Z;
        }

        /// <summary>
        /// The Java boolean arrives as a .NET bool and is passed straight to WithMetaData.
        /// </summary>
        static IntPtr n_WithMetaData_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Devices.ShareDeviceRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.WithMetaData(p0));
        }

    }
}
