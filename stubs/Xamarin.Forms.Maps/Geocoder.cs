// Stand-in for Xamarin.Forms.Maps.Geocoder of the Xamarin.Forms.Maps package (not served here). This
// host has no geocoding service, so a position has no known address: the list is empty, as the real
// one returns when the platform finds none.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Maps
{
    public class Geocoder
    {
        public Task<IEnumerable<string>> GetAddressesForPositionAsync(Position position)
        {
            return Task.FromResult(Enumerable.Empty<string>());
        }
    }
}
