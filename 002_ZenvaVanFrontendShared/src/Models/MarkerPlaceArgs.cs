/*
 * Describes one map marker to place: its position in double degrees, plus an optional colour, name
 * and text. Each constructor overload sets a longer prefix of these values.
 */
using ZenvaVan.Shared.Models.Osm;

namespace ZenvaVan.Frontend.Shared.Models
{
    public class MarkerPlaceArgs
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Color and MarkerName default to empty strings, so overloads that omit them never leave
        /// them null.
        /// </summary>
        public string Color { get; set; } = string.Empty;
        public string MarkerName { get; set; } = string.Empty;
        /// <summary>
        /// MarkerText is the only nullable member; it also starts as an empty string and is changed
        /// only by the five-argument overload or a setter.
        /// </summary>
        public string? MarkerText { get; set; } = string.Empty;

        public MarkerPlaceArgs() { }

        public MarkerPlaceArgs(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public MarkerPlaceArgs(double latitude, double longitude, string markerName)
        {
            Latitude = latitude;
            Longitude = longitude;
            MarkerName = markerName;
        }

        public MarkerPlaceArgs(double latitude, double longitude, string color, string markerName)
        {
            Latitude = latitude;
            Longitude = longitude;
            Color = color;
            MarkerName = markerName;
        }


        public MarkerPlaceArgs(double latitude, double longitude, string color, string markerName, string markerText)
        {
            Latitude = latitude;
            Longitude = longitude;
            Color = color;
            MarkerName = markerName;
            MarkerText = markerText;
        }
    }
}
