// Stand-in for Xamarin.Forms.Maps.Geocoder of the Xamarin.Forms.Maps package (not served here). This
// host has no geocoding service, so the one address line of a position is its coordinates
// ("40.712800, -74.006000").
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Forms.Maps
{
    public class Geocoder
    {
        public Task<IEnumerable<string>> GetAddressesForPositionAsync(Position position)
        {
            string cAddress = string.Format(CultureInfo.InvariantCulture, "{0:0.000000}, {1:0.000000}", position.Latitude, position.Longitude);
            return Task.FromResult<IEnumerable<string>>(new[] { cAddress });
        }
    }
}
