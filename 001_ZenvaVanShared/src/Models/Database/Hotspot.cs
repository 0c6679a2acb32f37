/*
 * Stores a map point for an organisation, optionally in a hotspot group. It has a translated name
 * and description, a marker icon, an optional picture key, optional opening times, a file key
 * reference, visibility flags, a sort order and an optional external-site button. The constructor
 * assigns every value it is given and stamps the creation and update times from the current UTC
 * clock.
 */
using System;

namespace ZenvaVan.Shared.Models.Database
{
    public class Hotspot
    {
        public int HotspotID { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public int OrganisationID { get; set; }
        /// <summary>
        /// Nullable, so a hotspot can exist without any group. The constructor leaves it null
        /// unless hotspotGroupID is passed.
        /// </summary>
        public int? HotspotGroupID { get; set; }
        public virtual Organisation Organisation { get; set; }
        public virtual HotspotGroup HotspotGroup { get; set; }

        public virtual Translation NameTranslation { get; set; }

        public string MarkerIconName { get; set; }
        public virtual Translation DescriptionTranslation { get; set; }
        public bool HasOpeningTimes { get; set; }
        public OpeningTimes OpeningTimes { get; set; }
        public int FileKeyID { get; set; }
        public virtual FileKey FileKey { get; set; }
        public string? PictureKey { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime LastUpdateUtc { get; set; }
        public bool IsVisible { get; set; }
        public bool DefaultVisible { get; set; }
        public int Order { get; set; }
        public bool HasButtonToExternalSite { get; set; }
        public virtual Translation ExternalSiteButtonText { get; set; }
        public virtual Translation ExternalSiteButtonLink { get; set; }

        public Hotspot()
        {

        }
        /// <summary>
        /// The two trailing parameters are optional, so callers that omit them get no group and an
        /// Order of 0.
        /// </summary>
        public Hotspot(decimal latitude, decimal longitude, int organisationID, Translation nameTranslation, Translation descriptionTranslation, bool hasOpeningTimes, OpeningTimes openingTimes, int fileKeyID, bool isVisible, bool defaultVisible, string? pictureKey, string markerIconName, bool hasButtonToExternalSite, Translation externalSiteButtonText, Translation externalSiteButtonLink, int? hotspotGroupID = null, int order = 0)
        {
            Latitude = latitude;
            Longitude = longitude;
            OrganisationID = organisationID;
            HotspotGroupID = hotspotGroupID;
            NameTranslation = nameTranslation;
            DescriptionTranslation = descriptionTranslation;
            HasOpeningTimes = hasOpeningTimes;
            OpeningTimes = openingTimes;
            FileKeyID = fileKeyID;

            IsVisible = isVisible;
            CreationDateUtc = DateTime.UtcNow;
            // Reads the clock separately from the line above, so the two stamps may differ by a
            // few ticks.
            LastUpdateUtc = DateTime.UtcNow;
            DefaultVisible = defaultVisible;
            MarkerIconName = markerIconName;
            Order = order;
            PictureKey = pictureKey;
            HasButtonToExternalSite = hasButtonToExternalSite;
            ExternalSiteButtonText = externalSiteButtonText;
            ExternalSiteButtonLink = externalSiteButtonLink;
        }
    }
}
