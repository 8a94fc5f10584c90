// Stand-in for Xamarin.Forms.Maps.Position of the Xamarin.Forms.Maps package (not served here): a
// latitude and longitude in degrees.
namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }
}
