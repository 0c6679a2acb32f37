/*
 * Names the country road to delete by CountryRoadID alone; no other field travels with the
 * request.
 */
namespace ZenvaVan.Shared.Models.API.Requests.Flux;

public class DeleteCountryRoadRequest
{
    public int CountryRoadID { get; set; }

    
    public DeleteCountryRoadRequest() { }
    public DeleteCountryRoadRequest(int countryRoadID) {
        CountryRoadID = countryRoadID;
    }

}
