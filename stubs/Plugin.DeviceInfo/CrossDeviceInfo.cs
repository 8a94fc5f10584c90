// Stand-in for Plugin.DeviceInfo.CrossDeviceInfo of the Xam.Plugin.DeviceInfo package (not served
// here). The values describe the machine the app runs on; a run can set them through the
// environment variables FENTERIO_DEVICE_ID, FENTERIO_DEVICE_MODEL and FENTERIO_DEVICE_VERSION.
using System;
using System.Security.Cryptography;
using System.Text;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        private static readonly IDeviceInfo _current = new DeviceInfoImplementation();

        /// <summary>
        /// The device information of this device.
        /// </summary>
        public static IDeviceInfo Current
        {
            get { return _current; }
        }
    }

    public class DeviceInfoImplementation : IDeviceInfo
    {
        // Like an Android id: 16 hex digits, the same on every run on this machine.
        private static readonly string _id = Convert.ToHexString(
            SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)), 0, 8).ToLowerInvariant();

        /// <summary>
        /// The device id: the setting's value, else an id made from the machine name.
        /// </summary>
        public string Id
        {
            get { return Environment.GetEnvironmentVariable("FENTERIO_DEVICE_ID") ?? _id; }
        }

        /// <summary>
        /// The device model: the setting's value, else the machine name.
        /// </summary>
        public string Model
        {
            get { return Environment.GetEnvironmentVariable("FENTERIO_DEVICE_MODEL") ?? Environment.MachineName; }
        }

        /// <summary>
        /// The OS version: the setting's value, else the version of the OS the app runs on.
        /// </summary>
        public string Version
        {
            get { return Environment.GetEnvironmentVariable("FENTERIO_DEVICE_VERSION") ?? Environment.OSVersion.Version.ToString(); }
        }
    }
}
