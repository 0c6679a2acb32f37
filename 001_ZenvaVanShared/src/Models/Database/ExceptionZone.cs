/*
 * Stores a polygon for an organisation, labelled with an identifier string. The constructor copies
 * the given vertex coordinates into a new list.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Database
{
    public class ExceptionZone
    {
        public int ExceptionZoneID { get; set; }
        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }
        public string Identifier { get; set; }
        public List<DbCoords> Vertices { get; set; }

        public ExceptionZone()
        {
        }

        public ExceptionZone(int orgID, string identifier, IEnumerable<DbCoords> vertices)
        {
            OrganisationID = orgID;
            Identifier = identifier;
            Vertices = vertices.ToList();
        }
    }
}
