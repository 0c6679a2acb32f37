/*
 * Names the lot to delete by MapLocationID alone; the parameterless constructor leaves it at 0.
 */
namespace ZenvaVan.Shared.Models.API.Requests.Flux;

public class DeleteLotRequest
{
    public int MapLocationID { get; set; }

    public DeleteLotRequest() {}
    public DeleteLotRequest(int mapLocationID) {
        MapLocationID = mapLocationID;
    }
}
