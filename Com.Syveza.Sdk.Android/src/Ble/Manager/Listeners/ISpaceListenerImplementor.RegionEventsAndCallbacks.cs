/*
 * Lets .NET code handle the four space listener callbacks (namespace abandoned or entered, region
 * abandoned or entered) through plain event handler fields. The constructor creates the Java side
 * of the object before it stores the sender. Each callback then wraps its argument in an event
 * args object and passes it, with that stored sender, to the matching handler. __IsEmpty reports
 * whether any handler is still attached.
 */
using System;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Common.Profile;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;

namespace Com.Syveza.Sdk.Android.Ble.Manager.Listeners
{
    /// <summary>
    /// Carries the region from OnRegionAbandoned unchanged; no null check is made, so P0 is null
    /// whenever the callback delivered null.
    /// </summary>
    public class RegionAbandonedEventArgs : EventArgs
    {
        IBeaconRegion p0;

        public RegionAbandonedEventArgs (IBeaconRegion p0)
        {
            this.p0 = p0;
        }

        public IBeaconRegion P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Same shape as RegionAbandonedEventArgs, filled by OnRegionEntered.
    /// </summary>
    public class RegionEnteredEventArgs : EventArgs
    {
        IBeaconRegion p0;

        public RegionEnteredEventArgs (IBeaconRegion p0)
        {
            this.p0 = p0;
        }

        public IBeaconRegion P0 {
            get { return p0; }
        }
    }

    	// Metadata.xml XPath interface reference: path="/api/package[@name='com.syveza.sdk.android.ble.manager.listeners']/interface[@name='ISpaceListener']"
	[global::Android.Runtime.Register("mono/com/syveza/sdk/android/ble/manager/listeners/SpaceListenerImplementor")]
	internal sealed class ISpaceListenerImplementor : global::Java.Lang.Object, global::Com.Syveza.Sdk.Android.Ble.Manager.Listeners.ISpaceListener {
        /// <summary>
        /// Passed as the sender to every handler in place of this implementor; it is set once, in
        /// the constructor.
        /// </summary>
        object sender;
        public EventHandler<NamespaceAbandonedEventArgs> OnNamespaceAbandonedHandler;
        public EventHandler<NamespaceEnteredEventArgs> OnNamespaceEnteredHandler;
        public EventHandler<RegionAbandonedEventArgs> OnRegionAbandonedHandler;
        public EventHandler<RegionEnteredEventArgs> OnRegionEnteredHandler;

        	/// <summary>
        	/// The Java instance is started with the no-argument signature and must be finished
        	/// before it is used; the local reference is handed to this object.
        	/// </summary>
        	public ISpaceListenerImplementor (object sender)
            : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/syveza/sdk/android/ble/manager/listeners/SpaceListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef) {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

        public void OnNamespaceAbandoned(global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
        {
            // With no handler attached the callback does nothing and allocates no event args
            // object.
            if (OnNamespaceAbandonedHandler != null)
                OnNamespaceAbandonedHandler (this.sender, new NamespaceAbandonedEventArgs(p0));
        }

        public void OnNamespaceEntered(global::Com.Syveza.Sdk.Android.Common.Profile.IEddystoneNamespace p0)
        {
            if (OnNamespaceEnteredHandler != null)
                OnNamespaceEnteredHandler (this.sender, new NamespaceEnteredEventArgs(p0));
        }

        public void OnRegionAbandoned(global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
        {
            if (OnRegionAbandonedHandler != null)
                OnRegionAbandonedHandler (this.sender, new RegionAbandonedEventArgs (p0));
        }

        public void OnRegionEntered(global::Com.Syveza.Sdk.Android.Common.Profile.IBeaconRegion p0)
        {
            if (OnRegionEnteredHandler != null)
                OnRegionEnteredHandler (this.sender, new RegionEnteredEventArgs (p0));
        }

        /// <summary>
        /// True only when all four handler fields are null; one attached handler makes it false.
        /// </summary>
        internal static bool __IsEmpty (ISpaceListenerImplementor value)
        {
            return value.OnNamespaceAbandonedHandler == null && value.OnNamespaceEnteredHandler == null && value.OnRegionAbandonedHandler == null && value.OnRegionEnteredHandler == null;
        }
    }
}
