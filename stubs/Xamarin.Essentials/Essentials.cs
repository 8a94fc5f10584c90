// Stand-in for the Xamarin.Essentials package (1.8.1): the build net10.0 gets from the package is its
// netstandard one, whose device readings all throw. Only the types and members the projects call.
// The readings are plain values from the environment, as the Android stand-in reads them:
//   FENTERIO_GPS="lat,lon"             the last known GPS fix (none when unset)
//   FENTERIO_PERMISSIONS=grant|deny    the location permission (default grant)
//   FENTERIO_NETWORK=wifi|mobile|none  the network access (default wifi)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync()
            {
                bool lDenied = string.Equals((Environment.GetEnvironmentVariable("FENTERIO_PERMISSIONS") ?? "grant").Trim(), "deny", StringComparison.OrdinalIgnoreCase);
                return Task.FromResult(lDenied ? PermissionStatus.Denied : PermissionStatus.Granted);
            }

            public virtual Task<PermissionStatus> RequestAsync() => CheckStatusAsync();
        }

        public class LocationWhenInUse : BasePermission
        {
        }

        public class LocationAlways : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().RequestAsync();
    }

    public class Location
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Timestamp = DateTimeOffset.UtcNow;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
        public double? Accuracy { get; set; }
        public DateTimeOffset Timestamp { get; set; }
        public bool IsFromMockProvider { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>The FENTERIO_GPS setting ("lat,lon"), or null when there is no fix.</summary>
        public static Task<Location> GetLastKnownLocationAsync()
        {
            string[] aParts = (Environment.GetEnvironmentVariable("FENTERIO_GPS") ?? "").Split(',');
            if (aParts.Length == 2 && double.TryParse(aParts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double nLat)
                                   && double.TryParse(aParts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double nLon))
                return Task.FromResult(new Location(nLat, nLon));
            return Task.FromResult<Location>(null);
        }
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
            => string.Equals((Environment.GetEnvironmentVariable("FENTERIO_NETWORK") ?? "wifi").Trim(), "none", StringComparison.OrdinalIgnoreCase)
                ? NetworkAccess.None : NetworkAccess.Internet;
    }

    public readonly struct DevicePlatform
    {
        readonly string _cName;
        DevicePlatform(string pName) { _cName = pName; }
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform UWP { get; } = new DevicePlatform("UWP");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");
        public override string ToString() => _cName ?? "";
    }

    /// <summary>The device is the Android phone the heads run on.</summary>
    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static Version Version => new Version(10, 0);
        public static string VersionString => Version.ToString();
        public static string Model => "FenteRio stand-in";
        public static string Manufacturer => "FenteRio";
        public static string Name => "phone";
    }

    public static class VersionTracking
    {
        public static string CurrentVersion => "1.0";
        public static string CurrentBuild => "1";
    }

    public class EmailAttachment
    {
        public EmailAttachment(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; } = new List<string>();
        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    /// <summary>
    /// The phone's mail app: a message composed is kept (Composed, the last one last) and printed,
    /// as the user would see it in the composer; nothing is sent anywhere.
    /// </summary>
    public static class Email
    {
        public static readonly List<EmailMessage> Composed = new List<EmailMessage>();

        public static Task ComposeAsync(EmailMessage message)
        {
            lock (Composed)
                Composed.Add(message);
            Console.WriteLine("[mail] to " + string.Join(", ", message.To) + ": " + message.Subject + " (" + message.Attachments.Count + " attachment(s): "
                + string.Join(", ", message.Attachments.ConvertAll(a => System.IO.Path.GetFileName(a.FullPath))) + ")");
            return Task.CompletedTask;
        }
    }
}
