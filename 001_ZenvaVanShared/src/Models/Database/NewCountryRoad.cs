/*
 * Records a proposed road for an organisation: its geometry, speed limit, direction, surface, car
 * access and the ID of the user who submitted it. Each end may reference an existing CountryRoad
 * that it joins, through a nullable ID and navigation pair. The value constructor sets
 * CreationDateUtc to the current UTC time, while ChangeAppliedDateUtc stays null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class NewCountryRoad
    {
        public int NewCountryRoadID { get; set; }

        public string Name { get; set; }
        public int? MaxSpeed { get; set; }
        public bool IsOneWay { get; set; }
        public List<DbCoords> Vertices { get; set; }
        public string Surface { get; set; }

        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }

        /// <summary>
        /// Null when no road ID is given for the start point; the constructor sets only the ID,
        /// never the navigation property.
        /// </summary>
        public int? StartPointConnectsToCountryRoadID { get; set; }
        public virtual CountryRoad? StartPointConnectsToCountryRoad { get; set; }

        public int? EndPointConnectsToCountryRoadID { get; set; }
        public virtual CountryRoad? EndPointConnectsToCountryRoad { get; set; }

        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedDateUtc { get; set; }

        public string UserID { get; set; }

        public bool CarsAllowed { get; set; } = false;

        public NewCountryRoad()
        {

        }

        /// <summary>
        /// Vertices becomes a new list built from the sequence, and ToList throws if vertices is
        /// null.
        /// </summary>
        public NewCountryRoad(string name, int? maxSpeed, bool isOneWay, IEnumerable<DbCoords> vertices, string surface, int organisationID, string userID, int? startPointCountryRoadID, int? endPointCountryRoadID, bool carsAllowed)
        {
            Name = name;
            MaxSpeed = maxSpeed;
            IsOneWay = isOneWay;
            Vertices = vertices.ToList();
            Surface = surface;
            OrganisationID = organisationID;
            CreationDateUtc = DateTime.UtcNow;
            UserID = userID;
            StartPointConnectsToCountryRoadID = startPointCountryRoadID;
            EndPointConnectsToCountryRoadID = endPointCountryRoadID;
            CarsAllowed = carsAllowed;
        }
    }
}
