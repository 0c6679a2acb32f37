/*
 * Database entity holding an organisation's park border as a vertex list; the value constructor
 * builds a new list from the given vertices, and the parameterless one leaves Vertices null.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class ParkBorder
    {
        public int ParkBorderID { get; set; }

        public List<DbCoords> Vertices { get; set; }

        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }

        public ParkBorder()
        {
        }

        public ParkBorder(IEnumerable<DbCoords> vertices, int organisationID)
        {
            Vertices = vertices.ToList();
            OrganisationID = organisationID;
        }
    }
}
