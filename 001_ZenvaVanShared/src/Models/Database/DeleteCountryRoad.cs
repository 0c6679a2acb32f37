/*
 * Records a request to delete the country road given by CountryRoadID, with the requesting user's
 * ID and the UTC creation time. Both constructors leave the applied time null.
 */
using System;

namespace ZenvaVan.Shared.Models.Database
{
    public class DeleteCountryRoad
    {
        public int DeleteCountryRoadID { get; set; }
        public int CountryRoadID { get; set; }
        public virtual CountryRoad CountryRoad { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedDateUtc { get; set; }
        public string UserID { get; set; }

        public DeleteCountryRoad()
        {
        }

        public DeleteCountryRoad(int countryRoadID, string userID)
        {
            CountryRoadID = countryRoadID;
            UserID = userID;
            CreationDateUtc = DateTime.UtcNow;
        }
    }
}
