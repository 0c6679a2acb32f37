/*
 * Carries a hotspot group's ID, its names in five languages and its marker choice. UsesDefaultIcon
 * and MarkerIconName are copied as given, and the code does not tie one to the other. The empty
 * constructor leaves the strings null.
 */
namespace ZenvaVan.Shared.Models.API.Requests;

public class UpdateHotspotGroupRequest
{
	public int HotspotGroupID { get; set; }
	public string NameNL { get; set; }
	public string NameGB { get; set; }
	public string NameDE { get; set; }
	public string NameFR { get; set; }
	public string NameES { get; set; }
	public bool UsesDefaultIcon { get; set; }
	public string MarkerIconName { get; set; }

	public UpdateHotspotGroupRequest(int hotspotGroupID, string nameNL, string nameGB, string nameDE, string nameFR, string nameES, bool usesDefaultIcon, string markerIconName)
	{
		HotspotGroupID = hotspotGroupID;
		NameNL = nameNL;
		NameGB = nameGB;
		NameDE = nameDE;
		NameFR = nameFR;
		NameES = nameES;
		UsesDefaultIcon = usesDefaultIcon;
		MarkerIconName = markerIconName;
	}

	public UpdateHotspotGroupRequest() { }
}
