/*
 * Two hotspot group views whose equality rests only on HotspotGroupID. Two instances with the same
 * id but different names, icons or hotspots count as equal, and hash sets or Distinct merge them
 * into one. A plain group never equals an expanded one, because each Equals checks for its own
 * type.
 */
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.Mappings
{
    public class PlainHotspotGroup
    {
        public int HotspotGroupID { get; set; }
        public virtual ICollection<PlainHotspot> Hotspots { get; set; }
        /// <summary>
        /// The mapping ignores Name, so it is null until set.
        /// </summary>
        public string Name { get; set; }
        public bool UsesDefaultIcon { get; set; }
        public string MarkerIconName { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public int Order { get; set; }
        public PlainHotspotGroup() { }
        /// <summary>
        /// Only the id is compared. Any change here must keep GetHashCode in step.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is PlainHotspotGroup group)
            {
                return this.HotspotGroupID == group.HotspotGroupID;
            }
            return false;
        }
        /// <summary>
        /// The hash comes from the id alone. Changing HotspotGroupID while the object sits in a
        /// HashSet or is used as a dictionary key makes that entry impossible to find.
        /// </summary>
        public override int GetHashCode()
        {
            return this.HotspotGroupID.GetHashCode();
        }
    }
    public class PlainHotspotGroupExpanded
    {
        public int HotspotGroupID { get; set; }
        public ICollection<PlainHotspot> Hotspots { get; set; }
        public bool UsesDefaultIcon { get; set; }
        public string MarkerIconName { get; set; }
        public PlainTranslation NameTranslation { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public int Order { get; set; }

        public PlainHotspotGroupExpanded() { }

        /// <summary>
        /// Matches only other expanded groups with the same id.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is PlainHotspotGroupExpanded group)
            {
                return this.HotspotGroupID == group.HotspotGroupID;
            }
            return false;
        }
        public override int GetHashCode()
        {
            return this.HotspotGroupID.GetHashCode();
        }
    }
}
