/*
 * Lets Java and .NET call each other's versions of a collect-events request executor, limited to
 * its params method. When Java calls params on a .NET subclass, n_Params finds the .NET wrapper,
 * calls the override and returns the dictionary as a java.util.Map. A .NET call to Params makes a
 * virtual Java call on an exact instance and a nonvirtual one on a subclass. The class handle,
 * delegate and method ID are each cached after first use.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Syveza.Sdk.Android.Common.Util;

namespace Com.Syveza.Sdk.Android.Cloud.Api.Executor.Events {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.syveza.sdk.android.cloud.api.executor.events']/class[@name='CollectEventsRequestExecutor']"
    [global::Android.Runtime.Register ("com/syveza/sdk/android/cloud/api/executor/events/CollectEventsRequestExecutor", DoNotGenerateAcw=true)]
    public class CollectEventsRequestExecutor : global::Com.Syveza.Sdk.Android.Cloud.Api.Executor.RequestExecutor {

        /// <summary>
        /// Filled in by JNIEnv.FindClass the first time class_ref is read, and kept separate from
        /// the base class's cache.
        /// </summary>
        internal new static IntPtr java_class_handle;

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/syveza/sdk/android/cloud/api/executor/events/CollectEventsRequestExecutor", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (CollectEventsRequestExecutor); }
        }

        protected CollectEventsRequestExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

#pragma warning disable 0169
        static Delegate cb_params;
		static IntPtr id_params;
#pragma warning restore 0169

		/// <summary>
		/// Creates the n_Params delegate once and returns the cached one afterward.
		/// </summary>
		static Delegate GetParamsHandler ()
		{
			if (cb_params == null)
				cb_params = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Params);
			return cb_params;
		}

		static IntPtr n_Params (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the reference to native__this with the Java caller.
			Com.Syveza.Sdk.Android.Cloud.Api.Executor.Events.CollectEventsRequestExecutor __this = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Cloud.Api.Executor.Events.CollectEventsRequestExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.Params ());
		}

		[Register ("params", "()Ljava/util/Map;", "GetParamsHandler")]
		protected override IDictionary<string, string> Params ()
		{
			// The method ID is looked up on the first call only.
			if (id_params == IntPtr.Zero)
				id_params = JNIEnv.GetMethodID (class_ref, "params", "()Ljava/util/Map;");
			try {

				// A nonvirtual call on a .NET subclass keeps Java from calling back into the
				// override through n_Params.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_params), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "params", "()Ljava/util/Map;")), JniHandleOwnership.TransferLocalRef);
			} finally {
            }
		}

	}
}
