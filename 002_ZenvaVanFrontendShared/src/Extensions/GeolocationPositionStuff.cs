/*
 * Converts between three coordinate shapes: browser geolocation positions, the shared Coords
 * model, and the decimal-based PlainDbCoords used for storage. The conversions can be chained to
 * go from browser to storage form and back to a browser-style position.
 */
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Osm;
using Microsoft.JSInterop;

namespace ZenvaVan.Frontend.Shared.Extensions
{
    public static class GeolocationPositionStuff
    {
        public static Coords ToCoords(this GeolocationPosition position)
        {
            return new Coords(position.Coords.Latitude, position.Coords.Longitude);
        }

        public static PlainDbCoords ToDbCoords(this Coords coords)
        {
            // Casting double to decimal throws OverflowException for NaN, infinity or values
            // beyond decimal's range, so a browser position without valid coordinates fails here.
            return new PlainDbCoords((decimal)coords.Latitude, (decimal)coords.Longitude);
        }

        public static GeolocationPosition ToGeolocationPosition(this PlainDbCoords coords)
        {
            // Only Coords is populated, with latitude and longitude; any other members of the
            // position and its coordinates keep their default values.
            return new GeolocationPosition()
            {
                Coords = new GeolocationCoordinates()
                {
                    Latitude = (double)coords.Latitude,
                    Longitude = (double)coords.Longitude
                }
            };
        }
    }
}
