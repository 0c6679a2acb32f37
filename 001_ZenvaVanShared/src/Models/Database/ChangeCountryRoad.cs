/*
 * Describes a requested edit to the country road given by CountryRoadID. It holds the replacement
 * name, speed limit, one-way flag, surface and car access, a flag to flip the road's direction,
 * the requesting user's ID, and the creation and applied times in UTC.
 */
using System;

namespace ZenvaVan.Shared.Models.Database
{
    public class ChangeCountryRoad
    {
        public int ChangeCountryRoadID { get; set; }
        public string? Name { get; set; }
        public int? MaxSpeed { get; set; }
        public bool IsOneWay { get; set; }
        public string Surface { get; set; }
        public int CountryRoadID { get; set; }
        public bool FlipRoadDirection { get; set; }
        public virtual CountryRoad CountryRoad { get; set; }
        public DateTime CreationDateUtc { get; set; }
        /// <summary>
        /// Both constructors leave this null, so it holds a time only after a later assignment.
        /// </summary>
        public DateTime? ChangeAppliedDateUtc { get; set; }
        public string UserID { get; set; }

        public ChangeCountryRoad()
        {
        }

        public ChangeCountryRoad(string name, int? maxSpeed, bool isOneWay, string surface, int countryRoadID, string userID, bool flipRoadDirection, bool carsAllowed)
        {
            CreationDateUtc = DateTime.UtcNow;
            Name = name;
            MaxSpeed = maxSpeed;
            IsOneWay = isOneWay;
            Surface = surface;
            CountryRoadID = countryRoadID;
            UserID = userID;
            FlipRoadDirection = flipRoadDirection;
            CarsAllowed = carsAllowed;
        }

        public bool CarsAllowed { get; set; }
    }
}
