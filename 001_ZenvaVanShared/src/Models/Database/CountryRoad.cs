/*
 * Stores a country road owned by an organisation: its name, optional speed limit, one-way flag,
 * surface, car access, soft-delete flag and ordered list of vertex coordinates.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class CountryRoad
    {
        public int CountryRoadID { get; set; }
        public string Name { get; set; }
        public int? MaxSpeed { get; set; }
        public bool IsOneWay { get; set; }
        public List<DbCoords> Vertices { get; set; }
        public string Surface { get; set; }
        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }
        public bool IsDeleted { get; set; }

        public CountryRoad()
        {
        }

        public CountryRoad(string name, int? maxSpeed, bool isOneWay, IEnumerable<DbCoords> vertices, string surface, int organisationID, bool carsAllowed)
        {
            Name = name;
            MaxSpeed = maxSpeed;
            IsOneWay = isOneWay;
            // ToList copies the sequence into a new list, so later changes to the caller's
            // collection do not alter Vertices. A null sequence throws ArgumentNullException.
            Vertices = vertices.ToList();
            Surface = surface;
            OrganisationID = organisationID;
            CarsAllowed = carsAllowed;
        }
        /// <summary>
        /// Stays true after the parameterless constructor. The other constructor overwrites it with
        /// its argument.
        /// </summary>
        public bool CarsAllowed { get; set; } = true;
    }
}
