using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Osm;

namespace ZenvaVan.Frontend.Shared.Models
{
    /// <summary>
    /// This represents one of the features of an Organisation, being an Event or an Info point
    /// </summary>
    public class ParkFeature
    {
        /// <summary>
        /// This represents a <see cref="PlainEvent"/>
        /// </summary>
        public PlainEvent? Event { get; set; }
        /// <summary>
        /// This represents a <see cref="PlainHotspot"/>
        /// </summary>
        public PlainHotspot? Hotspot { get; set; }
        /// <summary>
        /// This represents the type of the feature, being either "Event" or "Hotspot"
        /// </summary>
        public string FeatureType { get; set; }

        /// <summary>
        /// With the parameterless constructor FeatureType is left null and neither Event nor
        /// Hotspot is set.
        /// </summary>
        public ParkFeature() { }

        /// <summary>
        /// Exactly one of Event or Hotspot is set per constructor; FeatureType is not checked
        /// against which one was given.
        /// </summary>
        public ParkFeature(PlainEvent plannedEvent, string featureType)
        {
            this.Event = plannedEvent;
            this.FeatureType = featureType;
        }

        public ParkFeature(PlainHotspot hotspot, string featureType)
        {
            this.Hotspot = hotspot;
            this.FeatureType = featureType;
        }
    }
}
