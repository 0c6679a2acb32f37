/*
 * Pairs a hotspot ID with a target Position; with the empty constructor both stay 0.
 */
namespace ZenvaVan.Shared.Models.API.Requests;
public class SetHotspotPositionRequest
{
	public int HotspotID { get; set; }
	public int Position { get; set; }

	public SetHotspotPositionRequest() { }
	public SetHotspotPositionRequest(int hotspotID, int position)
	{
		HotspotID = hotspotID;
		Position = position;
	}
}
