/*
 * Carries a stored hotspot's fields, including its optional group and opening times, and derives
 * its map identity from them. The ID is HotspotID prefixed with "hotspot_", the marker sits at
 * Latitude and Longitude, and the border is a small box around it.
 */
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.Mappings
{
    public class IPlainHotspot
    {
		public int HotspotID { get; set; }

		public decimal Latitude { get; set; }

		public decimal Longitude { get; set; }

		public bool IsVisible { get; set; }

		public bool DefaultVisible { get; set; }

		public string? MarkerIconName { get; set; }

		public int? HotspotGroupID { get; set; }

		public PlainHotspotGroup? HotspotGroup { get; set; }

		public string? PictureUrl { get; set; }

		public string? Description { get; set; }

		/// <summary>
		/// The flag and the OpeningTimes object are set independently; nothing here ties one to the
		/// other, so either can be set without the other.
		/// </summary>
		public bool HasOpeningTimes { get; set; }

		public OpeningTimes? OpeningTimes { get; set; }

		public int FileKeyID { get; set; }

		public string? PictureKey { get; set; }

		public bool HasButtonToExternalSite { get; set; }

		public DateTime CreationDateUtc { get; set; }

		public DateTime LastUpdateUtc { get; set; }

		public int Order { get; set; }

		public string GetID()
        {
            // HotspotID 3 gives "hotspot_3".
            return $"hotspot_{HotspotID}";
        }

        public PlainDbCoords GetMarkerLocation()
        {
            return new PlainDbCoords(Latitude, Longitude);
        }

        public IEnumerable<PlainDbCoords> GetBorder()
        {
            return GetMarkerLocation().MakeSmallBoxAroundPoint();
        }

    }
}
