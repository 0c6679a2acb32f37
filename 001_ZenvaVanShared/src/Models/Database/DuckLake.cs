/*
 * Stores a polygon, as a list of vertex coordinates, that belongs to one organisation. The
 * constructor copies the given vertices into a new list.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class DuckLake
    {
        public int DuckLakeID { get; set; }
        public List<DbCoords> Vertices { get; set; }
        //Organisatie waartoe Duck lake behoort
        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }

        public DuckLake()
        {

        }

        public DuckLake(IEnumerable<DbCoords> vertices, int organisationID)
        {
            Vertices = vertices.ToList();
            OrganisationID = organisationID;
        }
    }
}
