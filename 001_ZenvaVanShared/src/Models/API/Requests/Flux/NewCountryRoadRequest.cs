/*
 * Describes a country road to create: its shape as a sequence of coordinates, its attributes, and
 * optionally the IDs of existing roads that its first and last points connect to.
 */
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Shared.Models.API.Requests.Flux;

public class NewCountryRoadRequest
{
    public string? Name { get; set; }
    public int? MaxSpeed { get; set; }
    public bool IsOneWay { get; set; }
    /// <summary>
    /// Both the sequence and each entry in it are nullable.
    /// </summary>
    public IEnumerable<PlainDbCoords?>? Vertices { get; set; }
    public string? Surface { get; set; }
    /// <summary>
    /// Each end has its own nullable ID, so a new road can connect to other roads at neither, one
    /// or both ends.
    /// </summary>
    public int? StartPointConnectsToCountryRoadID { get; set; }
    public int? EndPointConnectsToCountryRoadID { get; set; }
    public bool CarsAllowed { get; set; }

    public NewCountryRoadRequest() { }
    public NewCountryRoadRequest(string name, int? maxSpeed, bool isOneWay, IEnumerable<PlainDbCoords?>? vertices,
        string surface, int? startPointConnectsToCountryRoadID, int? endPointConnectsToCountryRoadID, bool carsAllowd)
    {
        Name = name;
        MaxSpeed = maxSpeed;
        IsOneWay = isOneWay;
        Vertices = vertices;
        Surface = surface;
        StartPointConnectsToCountryRoadID = startPointConnectsToCountryRoadID;
        EndPointConnectsToCountryRoadID = endPointConnectsToCountryRoadID;
        CarsAllowed = carsAllowd;
    }
}
