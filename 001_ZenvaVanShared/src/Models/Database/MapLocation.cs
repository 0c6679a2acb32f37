/*
 * Database entity for a drawn map location of an organisation: a marker point, a list of outline
 * vertices, an optional building type and a display name, plus a soft-delete flag. The third value
 * constructor chains to the second and then sets DisplayName.
 */
namespace ZenvaVan.Shared.Models.Database
{
    public class MapLocation
    {
        public int MapLocationID { get; set; }

        public int OrganisationID { get; set; }
        public virtual Organisation Organisation { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// These initializers also run for the parameterless constructor, so BuildingType starts
        /// null and DisplayName and AdministrationId start empty.
        /// </summary>
        public string? BuildingType { get; set; } = null;

        public string DisplayName { get; set; } = string.Empty;

        public string AdministrationId { get; set; } = string.Empty;

        public DbCoords MarkerLocation { get; set; }
        public List<DbCoords> Vertices { get; set; }

        public bool IsDeleted { get; set; }

        public MapLocation()
        {
        }

        public MapLocation(int orgID, string name, DbCoords markerLocation, IEnumerable<DbCoords> vertices)
        {
            OrganisationID = orgID;
            // A null or empty name is replaced by a fresh GUID string, so the location still gets
            // a non-empty Name.
            Name = string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString() : name;
            MarkerLocation = markerLocation;
            // ToList enumerates the input once into a new list and throws if vertices is null.
            Vertices = vertices.ToList();
            IsDeleted = false;
        }

        public MapLocation(int orgID, string name, DbCoords markerLocation, IEnumerable<DbCoords> vertices, string buildingType)
        {
            OrganisationID = orgID;
            Name = string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString() : name;
            MarkerLocation = markerLocation;
            Vertices = vertices.ToList();
            IsDeleted = false;
            BuildingType = buildingType;
        }

        public MapLocation(int orgID, string name, DbCoords markerLocation, IEnumerable<DbCoords> vertices, string buildingType, string displayName) : this(orgID, name, markerLocation, vertices, buildingType)
        {
            DisplayName = displayName;
        }
    }
}
