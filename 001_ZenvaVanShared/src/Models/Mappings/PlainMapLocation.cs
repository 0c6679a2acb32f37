/*
 * A named map area with a marker point and a polygon border. It gives an id for script code and
 * tests whether a point lies inside the polygon by casting a ray.
 */
namespace ZenvaVan.Shared.Models.Mappings
{
    public class PlainMapLocation : IPlainLocationSelectable
    {
        public int MapLocationID { get; set; }

        public string Name { get; set; }

        public PlainDbCoords MarkerLocation { get; set; }

        public IEnumerable<PlainDbCoords> Vertices { get; set; }

        public override string ToString()
        {
            return $"{GetName()} [{GetMarkerLocation()}]";
        }
        public PlainMapLocation()
        {

        }
        public PlainMapLocation(int mapLocationID, string name, PlainDbCoords markerLocation, IEnumerable<PlainDbCoords> vertices)
        {
            MapLocationID = mapLocationID;
            Name = name;
            MarkerLocation = markerLocation;
            Vertices = vertices;
        }

        /// <summary>
        /// For each edge from vertex j to vertex i, where j is the previous vertex and wraps around
        /// to the last one, the test checks whether the edge spans the point's longitude. If it
        /// does, it computes the latitude where the edge crosses that longitude and flips the
        /// result when the point lies below it. An odd number of flips means the point is inside.
        /// For the square (0,0),(0,10),(10,10),(10,0) and the point (5,5), the crossings are at
        /// latitudes 0 and 10, and only 5 &lt; 10 flips, so the point is inside.
        /// </summary>
        public bool PointInInside(PlainDbCoords point)
        {
            bool isInside = false;
            // Enumerable.ToArray throws on null Vertices. An empty array skips the loop and
            // returns false.
            PlainDbCoords[] arr = Vertices.ToArray();
            for (int i = 0, j = arr.Length - 1; i < arr.Length; j = i++)
            {
                if (((arr[i].Longitude > point.Longitude) != (arr[j].Longitude > point.Longitude)) &&
                (point.Latitude < (arr[j].Latitude - arr[i].Latitude) * (point.Longitude - arr[i].Longitude) / (arr[j].Longitude - arr[i].Longitude) + arr[i].Latitude))
                {
                    isInside = !isInside;
                }
            }

            return isInside;
        }

        public string GetID()
        {
            return $"building_{MapLocationID}";
        }
        /// <summary>
        /// The getter always rebuilds the id, so 42 gives "building_42". Assigning a value has no
        /// effect.
        /// </summary>
        public string JavaScriptID { get => GetID(); set { } }
        public string GetName()
        {
            return Name;
        }
        public string GetSearchableName()
        {
            return Name;
        }
        public PlainDbCoords GetMarkerLocation()
        {
            return MarkerLocation;
        }
        public IEnumerable<PlainDbCoords> GetBorder()
        {
            return Vertices;
        }
    }
}
