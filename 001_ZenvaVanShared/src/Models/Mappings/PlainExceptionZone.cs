/*
 * Holds an exception zone's numeric id, its identifier and its polygon vertices.
 */
namespace ZenvaVan.Shared.Models.Mappings
{
    public class PlainExceptionZone
    {
        public int ExceptionZoneID { get; set; }

        public string Identifier { get; set; }
        
        public IEnumerable<PlainDbCoords> Vertices { get; set; }

        public PlainExceptionZone()
        {
        }
    }
}
