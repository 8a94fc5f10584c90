/*
 * Plays the SDK's Java side against three listeners written as the app writes them. Each test
 * creates bare Java objects through JNIEnv and then invokes a listener method by Java name and JNI
 * signature on the listener's own handle. The call has to come back through the binding to the
 * managed method. So each test asserts that the managed fields got objects whose Handle equals the
 * raw handle it sent. Every test uses the two JNIEnv helpers in the same order: first
 * NewJavaObject for the arguments, then CallJava on the listener.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Syveza.Sdk.Android.Ble.Connection;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners;
using Com.Syveza.Sdk.Android.Ble.Manager.Listeners.Simple;
using Com.Syveza.Sdk.Android.Common.Profile;
using Xunit;

namespace FenteRio.Tests.Binding
{
    /// <summary>
    /// The SDK calls the app's listeners from Java. These tests play the SDK's side through the host
    /// stand-in's JNIEnv: they call the Java method on the listener's handle, which the binding
    /// carries to the managed listener through the connector its [Register] attribute names.
    /// </summary>
    public class ListenerCallbackTests
    {
        /// <summary>A listener written the way the heads write theirs (GeofenceService.SyvezaBeaconListener).</summary>
        class BeaconListener : Java.Lang.Object, IBeaconListener
        {
            /// <summary>
            /// Set only by OnIBeaconsUpdated; the test compares the Handle of each element with the
            /// raw handles it put into the Java list.
            /// </summary>
            public IList<IBeaconDevice> Devices;
            public IBeaconRegion Region;
            /// <summary>
            /// Counts OnIBeaconsUpdated calls, so the test can show that one Java call reached the
            /// managed method exactly once.
            /// </summary>
            public int Calls;

            /// <summary>
            /// Left empty because the interface requires it; no test calls onIBeaconDiscovered or
            /// onIBeaconLost.
            /// </summary>
            public void OnIBeaconDiscovered(IBeaconDevice iBeacon, IBeaconRegion region)
            {
            }

            public void OnIBeaconLost(IBeaconDevice iBeacon, IBeaconRegion region)
            {
            }

            public void OnIBeaconsUpdated(IList<IBeaconDevice> iBeacons, IBeaconRegion region)
            {
                Calls++;
                Devices = iBeacons;
                Region = region;
            }
        }

        /// <summary>As GeofenceService.SyvezaSecureProfileListener: a subclass of the SDK's simple listener.</summary>
        class ProfileListener : SimpleSecureProfileListener
        {
            /// <summary>
            /// Stays null unless the Java call reaches this override rather than stopping in the
            /// base simple listener.
            /// </summary>
            public ISecureProfile Discovered;

            public override void OnProfileDiscovered(ISecureProfile profile)
            {
                Discovered = profile;
            }
        }

        /// <summary>As the heads' SecureConfigApplier, which the SDK tells how a secure config write went.</summary>
        class WriteListener : Java.Lang.Object, IWriteListener
        {
            /// <summary>
            /// Filled by OnWriteSuccess only; OnWriteFailure leaves it null.
            /// </summary>
            public WriteListenerWriteResponse Response;

            public void OnWriteFailure(ErrorCause error)
            {
            }

            public void OnWriteSuccess(WriteListenerWriteResponse writeResponse)
            {
                Response = writeResponse;
            }
        }

        /// <summary>A Java object the SDK made: a handle with no managed peer.</summary>
        static IntPtr NewJavaObject(string className)
        {
            // Runs the no-argument constructor ("()V") and returns the raw handle with no managed
            // object wrapped around it, the way an SDK-made object would arrive.
            return JNIEnv.StartCreateInstance(className, "()V");
        }

        static void CallJava(IJavaObject target, string name, string signature, params JValue[] args)
        {
            // The method is looked up on the target's Java class by name and signature, so
            // dispatch goes through the Java method the binding registered, not a direct managed
            // call.
            IntPtr method = JNIEnv.GetMethodID(JNIEnv.GetObjectClass(target.Handle), name, signature);
            JNIEnv.CallVoidMethod(target.Handle, method, args);
        }

        [Fact]
        public void BeaconsUpdatedReachesTheAppListenerWithTheSdksDevicesAndRegion()
        {
            var listener = new BeaconListener();
            IntPtr first = NewJavaObject("com/syveza/sdk/android/ble/device/BeaconDevice");
            IntPtr second = NewJavaObject("com/syveza/sdk/android/ble/device/BeaconDevice");
            IntPtr region = NewJavaObject("com/syveza/sdk/android/ble/device/BeaconRegion");
            // DoNotTransfer leaves ownership of the two handles with the test. The wrappers go
            // into a Java list whose handle is passed as the java.util.List argument.
            var devices = new JavaList(new[] {
                new Java.Lang.Object(first, JniHandleOwnership.DoNotTransfer),
                new Java.Lang.Object(second, JniHandleOwnership.DoNotTransfer) });

            CallJava(listener, "onIBeaconsUpdated",
                "(Ljava/util/List;Lcom/syveza/sdk/android/common/profile/IBeaconRegion;)V",
                new JValue(devices.Handle), new JValue(region));

            Assert.Equal(1, listener.Calls);
            // Order matters: the first handle must come back at index 0 and the second at index 1.
            Assert.Equal(new[] { first, second }, new[] { listener.Devices[0].Handle, listener.Devices[1].Handle });
            Assert.Equal(region, listener.Region.Handle);
        }

        [Fact]
        public void ProfileDiscoveredReachesTheOverrideOfTheSimpleListener()
        {
            var listener = new ProfileListener();
            // A bare SecureProfile object is passed where the signature expects the ISecureProfile
            // interface.
            IntPtr profile = NewJavaObject("com/syveza/sdk/android/ble/device/SecureProfile");

            CallJava(listener, "onProfileDiscovered",
                "(Lcom/syveza/sdk/android/common/profile/ISecureProfile;)V", new JValue(profile));

            Assert.NotNull(listener.Discovered);
            Assert.Equal(profile, listener.Discovered.Handle);
        }

        [Fact]
        public void WriteSuccessHandsTheSdksResponseToTheAppWriteListener()
        {
            var listener = new WriteListener();
            // The '$' in the class name denotes the nested WriteResponse class of WriteListener,
            // in JNI form.
            IntPtr response = NewJavaObject("com/syveza/sdk/android/ble/connection/WriteListener$WriteResponse");

            CallJava(listener, "onWriteSuccess",
                "(Lcom/syveza/sdk/android/ble/connection/WriteListener$WriteResponse;)V", new JValue(response));

            Assert.NotNull(listener.Response);
            Assert.Equal(response, listener.Response.Handle);
        }
    }
}
