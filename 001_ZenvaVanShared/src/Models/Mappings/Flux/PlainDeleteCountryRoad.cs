/*
 * Carries a delete request for a country road together with that road, the requesting user, and
 * the creation and applied times.
 */
using System;

namespace ZenvaVan.Shared.Models.Mappings.Flux
{
    public class PlainDeleteCountryRoad
    {
        public int DeleteCountryRoadID { get; set; }
        public PlainCountryRoad CountryRoad { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedDateUtc { get; set; }
        public string UserID { get; set; }

        public PlainDeleteCountryRoad()
        {
        }
    }
}
