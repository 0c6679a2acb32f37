/*
 * Carries a new name for the lot stored under MapLocationID; NewName is nullable, so the
 * parameterless constructor leaves it null.
 */
namespace ZenvaVan.Shared.Models.API.Requests.Flux;

public class ChangeLotRequest
{
    public string? NewName { get; set; }
    public int MapLocationID { get; set; }

    public ChangeLotRequest() { }
    public ChangeLotRequest(string newName, int mapLocationID)
    {
        NewName = newName;
        MapLocationID = mapLocationID;
    }
}
