/*
 * Holds a latitude and longitude as decimals. The constructors take either decimals or doubles.
 * Extensions test whether a point is usable and average a set of points. A point with any zero
 * coordinate counts as invalid.
 */
using AutoMapper;
using ZenvaVan.Shared.Models.Database;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Shared.Models.Mappings
{
    public class PlainDbCoords
    {
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public override string ToString()
        {
            return $"Latitude: {Latitude}, Longitude: {Longitude}";
        }
        public PlainDbCoords()
        {
        }
        public PlainDbCoords(decimal latitude, decimal longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
        /// <summary>
        /// Casting a double that is NaN, infinite or out of decimal range to decimal throws
        /// OverflowException.
        /// </summary>
        public PlainDbCoords(double latitude, double longitude)
        {
            Latitude = (decimal)latitude;
            Longitude = (decimal)longitude;
        }
    }

    public static class PlainDbCoordsExtensions
    {
        public static bool isValid(this PlainDbCoords coords)
        {
            if (coords == null)
            {
                return false;
            }
            // Both coordinates must be non-zero. A point on the equator or the prime meridian,
            // such as (0, 5.2), returns false.
            return (coords.Latitude != 0 && coords.Longitude != 0);
        }
        /// <summary>
        /// Latitude and longitude are averaged separately through AverageOrZero.
        /// </summary>
        public static PlainDbCoords AveragePoint(this IEnumerable<PlainDbCoords> coords)
        {
            return new PlainDbCoords
            (
                coords.AverageOrZero(b => b.Latitude),
                coords.AverageOrZero(c => c.Longitude)
            );
        }
    }
}
