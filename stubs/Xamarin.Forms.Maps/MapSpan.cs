// Stand-in for Xamarin.Forms.Maps.MapSpan of the Xamarin.Forms.Maps package (not served here): the
// region a map shows, as a center and a radius.
namespace Xamarin.Forms.Maps
{
    public class MapSpan
    {
        public MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }
        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            return new MapSpan(center, radius);
        }
    }
}
