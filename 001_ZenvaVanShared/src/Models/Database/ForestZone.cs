/*
 * Stores a polygon of vertex coordinates that belongs to one organisation. The constructor copies
 * the given vertices into a new list.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class ForestZone
    {
        public int ForestZoneID { get; set; }
        public List<DbCoords> Vertices { get; set; }
        //Organisatie waartoe Bosgebied behoort
        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }

        public ForestZone()
        {

        }

        public ForestZone(IEnumerable<DbCoords> vertices, int organisationID)
        {
            Vertices = vertices.ToList();
            OrganisationID = organisationID;
        }
    }
}
