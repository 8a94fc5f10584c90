// Stand-in for Xamarin.Forms.Maps.Pin and PinType of the Xamarin.Forms.Maps package (not served
// here): a marker on a map.
namespace Xamarin.Forms.Maps
{
    public enum PinType
    {
        Generic,
        Place,
        SavedPin,
        SearchResult
    }

    public class Pin
    {
        public PinType Type { get; set; }
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }
    }
}
