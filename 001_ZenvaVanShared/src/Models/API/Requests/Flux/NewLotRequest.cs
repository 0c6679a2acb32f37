/*
 * Describes a lot to create: a name, one marker coordinate and its outline as a sequence of
 * coordinates whose entries may each be null.
 */
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Shared.Models.API.Requests.Flux;

public class NewLotRequest
{
    public string? Name { get; set; }
    public PlainDbCoords? MarkerLocation { get; set; }
    public IEnumerable<PlainDbCoords?>? Vertices { get; set; }

    public NewLotRequest() { }
    public NewLotRequest(string name, PlainDbCoords markerLocation, IEnumerable<PlainDbCoords?> vertices)
    {
        Name = name;
        MarkerLocation = markerLocation;
        Vertices = vertices;
    }
}
