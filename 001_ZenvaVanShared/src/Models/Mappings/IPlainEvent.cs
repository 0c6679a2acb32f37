/*
 * Carries a stored event's fields as a mutable object and derives its map identity from them. The
 * ID is EventID prefixed with "event_", the marker sits at Latitude and Longitude, and the border
 * is a small box around that marker.
 */
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Database;

namespace ZenvaVan.Shared.Models.Mappings
{
    public class IPlainEvent
    {
	    public int EventID { get; set; }

	    public decimal Latitude { get; set; }

	    public decimal Longitude { get; set; }

	    public bool IsVisible { get; set; }

	    public bool RepeatsDaily { get; set; }

	    public bool RepeatsWeekly { get; set; }

	    public bool AllowOnlineEnroll { get; set; }

	    public int MaxParticipants { get; set; }

	    public int CurrentParticipants { get; set; }

	    public string? PictureUrl { get; set; }

	    public string? MarkerIconName { get; set; }

	    public string? Description { get; set; }

	    public TimeSpan? StartTimeUtc { get; set; }

	    public DateTime Date { get; set; }

	    public TimeSpan? EndTimeUtc { get; set; }

	    public DateTime CreationDateUtc { get; set; }

	    public DateTime LastUpdateUtc { get; set; }

		public bool HasButtonToExternalSite { get; set; }

		public string GetID()
        {
            // EventID 7 gives "event_7"; the prefix keeps event IDs apart from hotspot IDs, which
            // start with "hotspot_".
            return $"event_{EventID}";
        }

        public PlainDbCoords GetMarkerLocation()
        {
            // A new point is built on each call, so the marker and the border always follow the
            // current Latitude and Longitude values.
            return new PlainDbCoords(Latitude, Longitude);
        }

        public IEnumerable<PlainDbCoords> GetBorder()
        {
            return GetMarkerLocation().MakeSmallBoxAroundPoint();
        }

    }
}
