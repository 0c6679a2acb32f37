/*
 * Carries a country road's ID, name, optional speed limit, one-way flag, surface, car access and
 * vertices. Vertices may be null.
 */
using System.Collections.Generic;

namespace ZenvaVan.Shared.Models.Mappings.Flux
{
    public class PlainCountryRoad
    {
        public int CountryRoadID { get; set; }
        public string Name { get; set; }
        public int? MaxSpeed { get; set; }
        public bool IsOneWay { get; set; }
        public IEnumerable<PlainDbCoords>? Vertices { get; set; }
        public string Surface { get; set; }
        public bool CarsAllowed { get; set; }

        public PlainCountryRoad()
        {
        }
    }
}
