/*
 * Carries the edits for one existing country road, found by CountryRoadID: name, optional speed
 * limit, surface, one-way, car access and a direction flip.
 */
namespace ZenvaVan.Shared.Models.API.Requests.Flux;

public class ChangeCountryRoadRequest
{
    public string? Name { get; set; }
    public int? MaxSpeed { get; set; }
    public bool IsOneWay { get; set; }
    public string? Surface { get; set; }
    public int CountryRoadID { get; set; }
    public bool FlipRoadDirection { get; set; }
    public bool CarsAllowed { get; set; }

    public ChangeCountryRoadRequest() { }
    /// <summary>
    /// FlipRoadDirection is not a parameter here, so it stays false unless set afterwards through
    /// its property.
    /// </summary>
    public ChangeCountryRoadRequest(string name, int? maxSpeed, bool isOneWay, string? surface, int countryRoadID, bool carsAllowed) {
        Name = name;
        MaxSpeed = maxSpeed;
        IsOneWay = isOneWay;
        Surface = surface;
        CountryRoadID = countryRoadID;
        CarsAllowed = carsAllowed;
    }
}
