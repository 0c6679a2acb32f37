/*
 * Database entity for an extra vertex outline of an organisation, tagged with an amenity string.
 * Each constructor sets Amenity, to empty unless one is passed; only the parameterless constructor
 * leaves Vertices null.
 */
namespace ZenvaVan.Shared.Models.Database
{
    public class SecondaryBorder
    {
        public int SecondaryBorderID { get; set; }

        public List<DbCoords> Vertices { get; set; }

        public int OrganisationID { get; set; }

        public string Amenity { get; set; }
        public virtual Organisation Organisation { get; set; }

        public SecondaryBorder()
        {
            Amenity = string.Empty;
        }

        public SecondaryBorder(IEnumerable<DbCoords> vertices, int organisationID)
        {
            Vertices = vertices.ToList();
            OrganisationID = organisationID;
            Amenity = string.Empty;
        }

        /// <summary>
        /// The amenity is stored as passed, so a null argument makes Amenity null.
        /// </summary>
        public SecondaryBorder(IEnumerable<DbCoords> vertices, int organisationID, string amenity)
        {
            Vertices = vertices.ToList();
            OrganisationID = organisationID;
            Amenity = amenity;
        }
    }
}
