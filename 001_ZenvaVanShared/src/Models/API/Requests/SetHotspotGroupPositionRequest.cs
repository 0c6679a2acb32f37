/*
 * Pairs a hotspot group ID with a target Position; with the empty constructor both stay 0.
 */
namespace ZenvaVan.Shared.Models.API.Requests;
public class SetHotspotGroupPositionRequest
{
	public int HotspotGroupID { get; set; }
	public int Position { get; set; }

	public SetHotspotGroupPositionRequest() { }
	public SetHotspotGroupPositionRequest(int hotspotGroupID, int position)
	{
		HotspotGroupID = hotspotGroupID;
		Position = position;
	}
}
