// Invoker of the Java interface com.syveza.sdk.android.ble.manager.configuration.SpacesConfigurator (binding generator form): wraps a Java object handed out as ISpacesConfigurator, and carries Java's calls into a .NET implementation through the connectors its [Register] attributes name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Configuration {

	[global::Android.Runtime.Register ("com/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator", DoNotGenerateAcw=true)]
	internal partial class ISpacesConfiguratorInvoker : global::Java.Lang.Object, ISpacesConfigurator {
		/// <summary>
		/// Global reference to the Java interface, used by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator");

		/// <summary>
		/// Returns the class of the wrapped object as found in the constructor, not the interface
		/// class held in java_class_ref, so the runtime's lookups for this peer resolve against the
		/// object's concrete Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the invoker type itself, since the wrapped Java
		/// object is known here only through the interface.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ISpacesConfiguratorInvoker); }
		}

		/// <summary>
		/// Global reference to the wrapped object's own class. It is set in the constructor and
		/// released and zeroed in Dispose, and every GetMethodID call below searches it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Turns a raw handle into an ISpacesConfigurator. transfer says whether the given
		/// reference is taken over, as TransferLocalRef does for call results below, or left with
		/// the caller.
		/// </summary>
		public static ISpacesConfigurator GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISpacesConfigurator> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle whose object does not implement the
		/// interface is rejected before any peer state is set up. The InvalidCastException message
		/// names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.syveza.sdk.android.ble.manager.configuration.SpacesConfigurator"));
			return handle;
		}

		/// <summary>
		/// Releases class_ref first and then zeroes it, so a second Dispose skips the delete.
		/// base.Dispose then deals with the wrapped object's own reference.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISpacesConfiguratorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that is valid only within the current JNI
			// frame. Promoting it to a global lets class_ref outlive this call, and the local is
			// deleted at once so it does not sit in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache for the Java-to-.NET path of getEddystoneNamespaces. It is null until the
		/// handler below first builds it, and is reused after that.
		/// </summary>
		static Delegate cb_getEddystoneNamespaces;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once from n_GetEddystoneNamespaces. The Func shape is (JNIEnv
		/// pointer, this handle) and it returns an object handle.
		/// </summary>
		static Delegate GetGetEddystoneNamespacesHandler ()
		{
			if (cb_getEddystoneNamespaces == null)
				cb_getEddystoneNamespaces = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEddystoneNamespaces);
			return cb_getEddystoneNamespaces;
		}

		/// <summary>
		/// Finds the .NET object behind native__this without taking over the caller's reference and
		/// reads its EddystoneNamespaces. It then converts that collection to a new local Java
		/// handle, which is what the Java caller receives.
		/// </summary>
		static IntPtr n_GetEddystoneNamespaces (IntPtr jnienv, IntPtr native__this)
		{
			ISpacesConfigurator __this = global::Java.Lang.Object.GetObject<ISpacesConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace>.ToLocalJniHandle (__this.EddystoneNamespaces);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for getEddystoneNamespaces. Zero means it has not been looked up yet; it
		/// is resolved once per instance on first use.
		/// </summary>
		IntPtr id_getEddystoneNamespaces;
		public unsafe System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> EddystoneNamespaces {
			get {
				// The signature ()Ljava/util/Set; says that Java returns a Set, which reaches .NET
				// as an ICollection.
				if (id_getEddystoneNamespaces == IntPtr.Zero)
					id_getEddystoneNamespaces = JNIEnv.GetMethodID (class_ref, "getEddystoneNamespaces", "()Ljava/util/Set;");
				try {
					// CallObjectMethod returns a local reference, and TransferLocalRef hands it to
					// the wrapper collection, which then owns it.
					return global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getEddystoneNamespaces), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same lazy delegate cache as cb_getEddystoneNamespaces, but for getIBeaconRegions.
		/// </summary>
		static Delegate cb_getIBeaconRegions;
#pragma warning disable 0169
		static Delegate GetGetIBeaconRegionsHandler ()
		{
			if (cb_getIBeaconRegions == null)
				cb_getIBeaconRegions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIBeaconRegions);
			return cb_getIBeaconRegions;
		}

		/// <summary>
		/// Mirror of n_GetEddystoneNamespaces for IBeaconRegion items: the peer's IBeaconRegions
		/// collection goes back to Java as a fresh local handle.
		/// </summary>
		static IntPtr n_GetIBeaconRegions (IntPtr jnienv, IntPtr native__this)
		{
			ISpacesConfigurator __this = global::Java.Lang.Object.GetObject<ISpacesConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion>.ToLocalJniHandle (__this.IBeaconRegions);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_getIBeaconRegions;
		public unsafe System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> IBeaconRegions {
			get {
				// Like the namespaces getter, the ID is resolved once on class_ref and then reused
				// for later calls on this instance.
				if (id_getIBeaconRegions == IntPtr.Zero)
					id_getIBeaconRegions = JNIEnv.GetMethodID (class_ref, "getIBeaconRegions", "()Ljava/util/Set;");
				try {
					return global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getIBeaconRegions), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the single-item Java method eddystoneNamespace(IEddystoneNamespace).
		/// </summary>
		static Delegate cb_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
#pragma warning disable 0169
		static Delegate GetEddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_Handler ()
		{
			if (cb_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == null)
				cb_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_);
			return cb_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		}

		/// <summary>
		/// Wraps both incoming handles with DoNotTransfer because the JNI caller owns them. It then
		/// calls the .NET EddystoneNamespace and returns the resulting configurator as a new local
		/// reference.
		/// </summary>
		static IntPtr n_EddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpacesConfigurator __this = global::Java.Lang.Object.GetObject<ISpacesConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.EddystoneNamespace (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_;
		/// <summary>
		/// Passes one namespace to the Java method eddystoneNamespace and wraps the returned
		/// SpacesConfigurator as an ISpacesConfigurator.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator EddystoneNamespace (Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
		{
			if (id_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_ == IntPtr.Zero)
				id_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_ = JNIEnv.GetMethodID (class_ref, "eddystoneNamespace", "(Lcom/syveza/sdk/android/common/profile/IEddystoneNamespace;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;");
			try {
				// One stack-allocated JValue holds the single argument, and new JValue(p0) carries
				// p0's Java handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// TransferLocalRef makes the returned peer own the local reference that
				// CallObjectMethod produced.
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_eddystoneNamespace_Lcom_obrario_android_common_profile_IEddystoneNamespace_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for eddystoneNamespaces(Collection), the collection overload that
		/// InvokeEddystoneNamespaces maps to.
		/// </summary>
		static Delegate cb_invokeEddystoneNamespaces_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetInvokeEddystoneNamespaces_Ljava_util_Collection_Handler ()
		{
			if (cb_invokeEddystoneNamespaces_Ljava_util_Collection_ == null)
				cb_invokeEddystoneNamespaces_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeEddystoneNamespaces_Ljava_util_Collection_);
			return cb_invokeEddystoneNamespaces_Ljava_util_Collection_;
		}

		static IntPtr n_InvokeEddystoneNamespaces_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpacesConfigurator __this = global::Java.Lang.Object.GetObject<ISpacesConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java collection is wrapped with DoNotTransfer, so the reference stays
			// with the JNI caller.
			var p0 = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeEddystoneNamespaces (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_eddystoneNamespaces_Ljava_util_Collection_;
		/// <summary>
		/// Maps to the Java method eddystoneNamespaces(Collection), not to getEddystoneNamespaces
		/// behind the property. p0 must first be turned into a Java collection.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator InvokeEddystoneNamespaces (System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace> p0)
		{
			if (id_eddystoneNamespaces_Ljava_util_Collection_ == IntPtr.Zero)
				id_eddystoneNamespaces_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "eddystoneNamespaces", "(Ljava/util/Collection;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;");
			// The conversion happens before the try, so the finally below only deletes a reference
			// that was actually created.
			IntPtr native_p0 = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_eddystoneNamespaces_Ljava_util_Collection_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary Java collection whether the call returns or throws. The
				// return expression, including wrapping the result, is evaluated before this runs.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for iBeaconRegion(IBeaconRegion), the single-region counterpart of
		/// eddystoneNamespace.
		/// </summary>
		static Delegate cb_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_;
#pragma warning disable 0169
		static Delegate GetIBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_Handler ()
		{
			if (cb_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_ == null)
				cb_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_IBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_);
			return cb_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_;
		}

		/// <summary>
		/// Same steps as the namespace callback, except that p0 is wrapped as an IBeaconRegion and
		/// IBeaconRegion is called on the peer.
		/// </summary>
		static IntPtr n_IBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpacesConfigurator __this = global::Java.Lang.Object.GetObject<ISpacesConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0 = global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.IBeaconRegion (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_;
		/// <summary>
		/// Sends one region to the Java method iBeaconRegion, using the same one-slot argument
		/// array as EddystoneNamespace, and wraps the returned configurator with TransferLocalRef.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator IBeaconRegion (Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
		{
			if (id_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_ == IntPtr.Zero)
				id_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_ = JNIEnv.GetMethodID (class_ref, "iBeaconRegion", "(Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_iBeaconRegion_Lcom_obrario_android_common_profile_IBeaconRegion_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_invokeIBeaconRegions_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetInvokeIBeaconRegions_Ljava_util_Collection_Handler ()
		{
			if (cb_invokeIBeaconRegions_Ljava_util_Collection_ == null)
				cb_invokeIBeaconRegions_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_InvokeIBeaconRegions_Ljava_util_Collection_);
			return cb_invokeIBeaconRegions_Ljava_util_Collection_;
		}

		/// <summary>
		/// Collection callback for iBeaconRegions: the Java collection is wrapped without ownership
		/// and handed to the peer's InvokeIBeaconRegions.
		/// </summary>
		static IntPtr n_InvokeIBeaconRegions_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ISpacesConfigurator __this = global::Java.Lang.Object.GetObject<ISpacesConfigurator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.InvokeIBeaconRegions (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_iBeaconRegions_Ljava_util_Collection_;
		/// <summary>
		/// Region counterpart of InvokeEddystoneNamespaces: it converts p0 to a local Java
		/// collection, calls iBeaconRegions, and deletes that local reference in finally.
		/// </summary>
		public unsafe Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator InvokeIBeaconRegions (System.Collections.Generic.ICollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion> p0)
		{
			if (id_iBeaconRegions_Ljava_util_Collection_ == IntPtr.Zero)
				id_iBeaconRegions_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "iBeaconRegions", "(Ljava/util/Collection;)Lcom/syveza/sdk/android/ble/manager/configuration/SpacesConfigurator;");
			IntPtr native_p0 = global::Android.Runtime.JavaCollection<Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<Com.Syveza.Sdk.Android.Ble.Manager.Configuration.ISpacesConfigurator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_iBeaconRegions_Ljava_util_Collection_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
