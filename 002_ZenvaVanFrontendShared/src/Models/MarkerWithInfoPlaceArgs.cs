/*
 * Describes a map marker that carries extra information: decimal coordinates, an ID, colour, name,
 * description and optional opening times. Constructor overloads fill in different subsets, and
 * fields that an overload does not take keep their defaults.
 */
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Osm;

namespace ZenvaVan.Frontend.Shared.Models
{
    public class MarkerWithInfoPlaceArgs
    {
        /// <summary>
        /// The coordinates are decimal rather than double, matching the PlainDbCoords form rather
        /// than the browser geolocation form.
        /// </summary>
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public string color { get; set; } = string.Empty;
        /// <summary>
        /// markerID defaults to 0 in every overload that does not take it.
        /// </summary>
        public int markerID { get; set; }
        public string markerName { get; set; } = string.Empty;
        /// <summary>
        /// Description has no initializer, so it stays null unless the description overloads or the
        /// setter provide it.
        /// </summary>
        public string Description { get; set; }
        public OpeningTimes? OpeningTimes { get; set; }
        /// <summary>
        /// FileKeyID is not set by any constructor and can only be assigned through its setter.
        /// </summary>
        public int? FileKeyID { get; set; }

        public MarkerWithInfoPlaceArgs() { }

        public MarkerWithInfoPlaceArgs(decimal latitude, decimal longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public MarkerWithInfoPlaceArgs(decimal latitude, decimal longitude, string markerName)
        {
            Latitude = latitude;
            Longitude = longitude;
            this.markerName = markerName;
        }

        public MarkerWithInfoPlaceArgs(decimal latitude, decimal longitude, int markerID, string color, string markerName)
        {
            Latitude = latitude;
            Longitude = longitude;
            this.markerID = markerID;
            this.color = color;
            this.markerName = markerName;
        }


        /// <summary>
        /// This overload takes color before markerName but has no markerID parameter, so the ID
        /// remains 0.
        /// </summary>
        public MarkerWithInfoPlaceArgs(decimal latitude, decimal longitude, string color, string markerName, string description)
        {
            Latitude = latitude;
            Longitude = longitude;
            this.color = color;
            this.markerName = markerName;
            Description = description;
        }

        /// <summary>
        /// This is the only overload that sets OpeningTimes; note that color comes before markerID
        /// here, unlike the five-argument overload above.
        /// </summary>
        public MarkerWithInfoPlaceArgs(decimal latitude, decimal longitude, string color, int markerID, string markerName, string description, OpeningTimes? openingTimes)
        {
            Latitude = latitude;
            Longitude = longitude;
            this.color = color;
            this.markerID = markerID;
            this.markerName = markerName;
            Description = description;
            OpeningTimes = openingTimes;
        }
    }
}
