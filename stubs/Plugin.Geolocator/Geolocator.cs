// Stand-in for the Xam.Plugin.Geolocator package (Plugin.Geolocator, Plugin.Geolocator.Abstractions),
// which is not served here. Only the members the data access calls are present.
// The phone's GPS fix is a plain value: the environment variable FENTERIO_GPS="lat,lon"
// (dot decimals). When it is unset or unreadable there is no fix and no position is reported.
// While listening, the fix is watched as a phone's GPS reports it: a fix that differs from the
// last one reported is reported, at most once per the listener's minimum time (the minimum
// distance is not used; the app passes 0).
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position()
        {
        }

        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public DateTimeOffset Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public double Accuracy { get; set; }
        public double Heading { get; set; }
        public double Speed { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position;
        }

        public Position Position { get; private set; }
    }

    public enum GeolocationError
    {
        PositionUnavailable,
        Unauthorized
    }

    public class PositionErrorEventArgs : EventArgs
    {
        public PositionErrorEventArgs(GeolocationError error)
        {
            Error = error;
        }

        public GeolocationError Error { get; private set; }
    }

    public interface IGeolocator
    {
        bool IsListening { get; }
        bool IsGeolocationAvailable { get; }
        bool IsGeolocationEnabled { get; }

        event EventHandler<PositionErrorEventArgs> PositionError;
        event EventHandler<PositionEventArgs> PositionChanged;

        Task<Position> GetPositionAsync(TimeSpan? timeout = null, System.Threading.CancellationToken? token = null, bool includeHeading = false);
        Task<Position> GetLastKnownLocationAsync();
        Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false);
        Task<bool> StopListeningAsync();
    }
}

namespace Plugin.Geolocator
{
    /// <summary>
    /// Entry point of the plugin, as in the package.
    /// </summary>
    public static class CrossGeolocator
    {
        private static readonly Lazy<IGeolocator> _implementation = new Lazy<IGeolocator>(() => new GeolocatorSetting());

        public static bool IsSupported => true;

        public static IGeolocator Current => _implementation.Value;
    }

    /// <summary>
    /// A geolocator whose fix is read from the setting FENTERIO_GPS ("lat,lon").
    /// </summary>
    internal class GeolocatorSetting : IGeolocator
    {
        public const string SettingName = "FENTERIO_GPS";

        public bool IsListening { get; private set; }
        public bool IsGeolocationAvailable => ReadFix() != null;
        public bool IsGeolocationEnabled => ReadFix() != null;

        public event EventHandler<PositionErrorEventArgs> PositionError;
        public event EventHandler<PositionEventArgs> PositionChanged;

        internal static Position ReadFix()
        {
            string cValue = System.Environment.GetEnvironmentVariable(SettingName);
            if (string.IsNullOrWhiteSpace(cValue))
                return null;

            string[] cParts = cValue.Split(',');
            if (cParts.Length != 2)
                return null;

            if (!double.TryParse(cParts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double nLatitude)
                || !double.TryParse(cParts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double nLongitude))
                return null;

            return new Position(nLatitude, nLongitude) { Timestamp = DateTimeOffset.Now };
        }

        public Task<Position> GetPositionAsync(TimeSpan? timeout = null, System.Threading.CancellationToken? token = null, bool includeHeading = false)
        {
            Position pPosition = ReadFix();
            if (pPosition == null)
                throw new InvalidOperationException("No GPS fix (" + SettingName + " is not set).");
            return Task.FromResult(pPosition);
        }

        public Task<Position> GetLastKnownLocationAsync()
        {
            return Task.FromResult(ReadFix());
        }

        /// <summary>
        /// Starts listening: the current fix, if any, is reported once; without a fix, a
        /// PositionUnavailable error is reported. Then the fix is watched until StopListeningAsync.
        /// </summary>
        public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false)
        {
            IsListening = true;
            _minimumTime = minimumTime;
            if (_watch == null)
            {
                _watch = new CancellationTokenSource();
                _ = WatchAsync(_watch.Token);
            }
            _ = Task.Run(async () =>
            {
                // the caller attaches its handlers after the await, as the real plugin allows
                await Task.Delay(100);
                Position pPosition = ReadFix();
                if (pPosition != null)
                    Report(pPosition);
                else
                    PositionError?.Invoke(this, new PositionErrorEventArgs(GeolocationError.PositionUnavailable));
            });
            return Task.FromResult(true);
        }

        public Task<bool> StopListeningAsync()
        {
            IsListening = false;
            _watch?.Cancel();
            _watch = null;
            return Task.FromResult(true);
        }

        private TimeSpan _minimumTime;
        private CancellationTokenSource _watch;
        private Position _reported;

        private void Report(Position pPosition)
        {
            _reported = pPosition;
            PositionChanged?.Invoke(this, new PositionEventArgs(pPosition));
        }

        /// <summary>
        /// Reports a fix that differs from the last one reported, once the minimum time has passed
        /// since that report.
        /// </summary>
        private async Task WatchAsync(CancellationToken pToken)
        {
            while (!pToken.IsCancellationRequested)
            {
                await Task.Delay(500);
                Position pPosition = ReadFix();
                if (pToken.IsCancellationRequested || pPosition == null)
                    continue;
                if (_reported == null || (pPosition.Timestamp - _reported.Timestamp >= _minimumTime
                    && (pPosition.Latitude != _reported.Latitude || pPosition.Longitude != _reported.Longitude)))
                    Report(pPosition);
            }
        }
    }
}
