/*
 * Records a proposed lot for an organisation: a name, a marker point, outline vertices, the
 * submitting user's ID and its creation time. Both value constructors leave ChangeAppliedUtc null.
 */
using ZenvaVan.Shared.Models.Mappings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class NewLot
    {
        public int NewLotID { get; set; }

        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }

        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedUtc { get; set; }

        public string Name { get; set; }

        public DbCoords MarkerLocation { get; set; }
        public List<DbCoords> Vertices { get; set; }

        public string UserID { get; set; }

        public NewLot()
        {

        }

        public NewLot(int organisationID, string name, DbCoords markerLocation, IEnumerable<DbCoords> vertices, string userID)
        {
            OrganisationID = organisationID;
            CreationDateUtc = DateTime.UtcNow;
            Name = name;
            MarkerLocation = markerLocation;
            Vertices = vertices.ToList();
            UserID = userID;
        }

        /// <summary>
        /// Converts plain coordinates into DbCoords, passing latitude then longitude, and delegates
        /// to the DbCoords constructor, which sets CreationDateUtc and stores the converted
        /// vertices.
        /// </summary>
        public NewLot(int organisationID, string name, PlainDbCoords markerLocation, IEnumerable<PlainDbCoords> vertices, string userID) : this(organisationID, name, new DbCoords(markerLocation.Latitude, markerLocation.Longitude), vertices.Select(v => new DbCoords(v.Latitude, v.Longitude)).ToList(), userID)
        {
        }
    }
}
