/*
 * Database entity for a named group of hotspots that belongs to an organisation, with a translated
 * name, icon settings, creation and update times, and an ordering value. Both value constructors
 * stamp the two timestamps with the current UTC time and start an empty Hotspots list. The
 * parameterless constructor sets nothing, so Hotspots stays null there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ZenvaVan.Shared.Models.Database
{
    public class HotspotGroup
    {
        public int HotspotGroupID { get; set; }

        public int OrganisationID { get; set; }
        public virtual ICollection<Hotspot> Hotspots { get; set; }
        public virtual Organisation Organisation { get; set; }

        public virtual Translation NameTranslation { get; set; }

        public bool UsesDefaultIcon { get; set; }

        public string MarkerIconName { get; set; }

        public DateTime CreationDateUtc { get; set; }
        public DateTime LastUpdateUtc { get; set; }

        public int Order { get; set; }
        public HotspotGroup()
        {

        }

        /// <summary>
        /// Order defaults to 0 when omitted; Hotspots starts as an empty list, so callers can add
        /// to it at once.
        /// </summary>
        public HotspotGroup(int organisationID, Translation nameTranslation, bool usesDefaultIcon, string markerIconName, int order = 0)
        {
            NameTranslation = nameTranslation;
            OrganisationID = organisationID;
            UsesDefaultIcon = usesDefaultIcon;
            MarkerIconName = markerIconName;
            CreationDateUtc = DateTime.UtcNow;
            LastUpdateUtc = DateTime.UtcNow;
            Hotspots = new List<Hotspot>();
            Order = order;
        }


        /// <summary>
        /// Same as the constructor above, except that MarkerIconName stays null whatever
        /// usesDefaultIcon is.
        /// </summary>
        public HotspotGroup(int organisationID, Translation nameTranslation, bool usesDefaultIcon, int order = 0)
        {
            NameTranslation = nameTranslation;
            OrganisationID = organisationID;
            UsesDefaultIcon = usesDefaultIcon;
            CreationDateUtc = DateTime.UtcNow;
            LastUpdateUtc = DateTime.UtcNow;
            Hotspots = new List<Hotspot>();
            Order = order;
        }
    }
}
