/*
 * Models GeoJSON-shaped map data: a feature collection with its bounding box, generic, point,
 * polygon and road features with loose property bags, and a few types for Leaflet waypoints and
 * buildings. Two conversions lead from these shapes into the decimal DbCoords type. CampingMap
 * turns its bbox into corner points, and RoadGeometry turns a line's positions into a sequence;
 * each swaps GeoJSON's longitude-first order into latitude first. Coords holds doubles instead and
 * reads a list latitude first. Apart from the null check on bbox, nothing here validates input.
 */
using ZenvaVan.Shared.Models.Database;
using ZalneVio.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Osm
{
    /// <summary>
    /// Groups a point's property bag with a marker position and two opposite corners, all in
    /// double-based Coords. The constructor stores its arguments as given, nulls included.
    /// </summary>
    public class Building
    {
        public PointProperties properties { get; set; }
        public Coords markerLocation { get; set; }
        public Coords bottomLeft { get; set; }
        public Coords topRight { get; set; }

        public Building(PointProperties _properties, Coords _markerLocation, Coords _bottomLeft, Coords _topRight)
        {
            properties = _properties;
            markerLocation = _markerLocation;
            bottomLeft = _bottomLeft;
            topRight = _topRight;
        }
    }

    /// <summary>
    /// Property bag for a generic Feature in which every key is a string; a key that is never set
    /// stays null.
    /// </summary>
    public class Properties
    {
        public string landuse { get; set; }
        public string type { get; set; }
        public string dog { get; set; }
        public string email { get; set; }
        public string leisure { get; set; }
        public string name { get; set; }
        public string note { get; set; }
        public string opening_hours { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword operator serve as a property name; the property's name
        /// is plain operator.
        /// </summary>
        public string @operator { get; set; }
        public string surveydate { get; set; }
        public string website { get; set; }
        public string building { get; set; }
        public string refbag { get; set; }
        public string source { get; set; }
        public string sourcedate { get; set; }
        public string start_date { get; set; }
        public string barrier { get; set; }
        public string addrcity { get; set; }
        public string addrhousenumber { get; set; }
        public string addrpostcode { get; set; }
        public string addrstreet { get; set; }
        public string buildinglevels { get; set; }
        public string highway { get; set; }
        public string expected_rwn_route_relations { get; set; }
        public string networktype { get; set; }
        public string rwn_ref { get; set; }
        public string bicycle { get; set; }
        public string surface { get; set; }
        public string maxspeed { get; set; }
        public string amenity { get; set; }
        public string oneway { get; set; }
        public string cuisine { get; set; }
        public string access { get; set; }
        public string tracktype { get; set; }
        public string natural { get; set; }
        public string buildingtype { get; set; }
        public string exceptionidentifier { get; set; }
        public string displayname { get; set; }
    }

    /// <summary>
    /// One feature of the collection. Its geometry holds untyped coordinates, so the geometry's
    /// type string decides how they must be read.
    /// </summary>
    public class Feature
    {
        public string type { get; set; }
        public Properties properties { get; set; }
        public Geometry geometry { get; set; }
    }

    public class Geometry
    {
        public string type { get; set; }
        /// <summary>
        /// Held as a list of object because the nesting depth differs by geometry type, such as a
        /// point's numbers versus a polygon's rings; callers must cast according to type.
        /// </summary>
        public List<object> coordinates { get; set; }
    }

    /// <summary>
    /// Top level of a feature collection. GetBoundaryBox turns bbox into corner points.
    /// </summary>
    public class CampingMap
    {
        public string type { get; set; }
        public string generator { get; set; }
        public List<decimal> bbox { get; set; }
        public List<Feature> features { get; set; }

        /// <summary>
        /// Reads bbox as consecutive longitude/latitude pairs and yields each as a latitude-first
        /// DbCoords. Integer division drops an odd trailing value. For example, [4, 52, 5, 53]
        /// yields (52, 4) and then (53, 5), while a null bbox or fewer than two numbers yields
        /// nothing.
        /// </summary>
        private IEnumerable<DbCoords> convertBboxToCoords()
        {
            if (bbox == null)
                yield break;
            for (int i = 0; i < bbox.Count / 2; i++)
            {
                yield return new DbCoords(bbox[(i * 2) + 1], bbox[i * 2]);
            }
        }

        public List<DbCoords> GetBoundaryBox()
        {
            // The sequence is lazy, so each Count, First and Last call below runs it again from
            // the start of bbox.
            IEnumerable<DbCoords> coords = convertBboxToCoords();
            // Fewer than two points, from a null bbox or fewer than four numbers, give an empty
            // list. More than two points, as from a six-number bbox, are returned unchanged with
            // no corners built.
            if (coords.Count() < 2)
                return new List<DbCoords>();
            if (coords.Count() > 2)
                return coords.ToList();

            // With exactly two corners, builds all four in ring order. From (52, 4) and (53, 5) it
            // returns (52, 4), (52, 5), (53, 5), (53, 4), each point differing from its neighbour
            // in only one coordinate.
            DbCoords destInitial = coords.First();
            DbCoords destFinal = coords.Last();
            DbCoords destLeftTop = new DbCoords(destInitial.Latitude, destFinal.Longitude);
            DbCoords destRightBottom = new DbCoords(destFinal.Latitude, destInitial.Longitude);
            return new List<DbCoords>() { destInitial, destLeftTop, destFinal, destRightBottom };
        }
    }

    /// <summary>
    /// Latitude/longitude pair in double, separate from the decimal DbCoords that the conversions
    /// above produce.
    /// </summary>
    public class Coords
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public Coords()
        {

        }

        public Coords(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Reads index 0 as latitude and index 1 as longitude with no swap. A null list, or one
        /// with fewer than two values, throws.
        /// </summary>
        public Coords(IList<double> coordinates)
        {
            Latitude = coordinates[0];
            Longitude = coordinates[1];
        }

        /// <summary>
        /// Produces "[lat,lon]", passing each value through ForceDotAsDecimalSeperator before it
        /// goes into the text.
        /// </summary>
        public override string ToString()
        {
            return $"[{Latitude.ForceDotAsDecimalSeperator()},{Longitude.ForceDotAsDecimalSeperator()}]";
        }
    }

    public class LeafletLatLng
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    /// <summary>
    /// A named waypoint. The position is a separate object, so a waypoint without one has a null
    /// latLng.
    /// </summary>
    public class LeafletWaypoint
    {
        public string name { get; set; }
        public LeafletLatLng latLng { get; set; }
    }

    /// <summary>
    /// A single position, held in GeoJSON order: longitude, then latitude.
    /// </summary>
    public class PointGeometry
    {
        public List<double> coordinates { get; set; }
        public string type { get; set; }
    }

    /// <summary>
    /// Shares most keys with Properties, but many are typed object, so any JSON value, not only
    /// text, can land there; readers must check the runtime type before use.
    /// </summary>
    public class PointProperties
    {
        public object access { get; set; }
        public string addrcity { get; set; }
        public string addrhousenumber { get; set; }
        public string addrpostcode { get; set; }
        public string addrstreet { get; set; }
        public string amenity { get; set; }
        public string barrier { get; set; }
        public object bicycle { get; set; }
        public object building { get; set; }
        public object buildinglevels { get; set; }
        public string cuisine { get; set; }
        public object dog { get; set; }
        public object email { get; set; }
        public string expected_rwn_route_relations { get; set; }
        public object highway { get; set; }
        public object landuse { get; set; }
        public object leisure { get; set; }
        public object maxspeed { get; set; }
        public string name { get; set; }
        public string networktype { get; set; }
        public object note { get; set; }
        public string opening_hours { get; set; }
        public object @operator { get; set; }
        public object refbag { get; set; }
        public string rwn_ref { get; set; }
        public string source { get; set; }
        public string sourcedate { get; set; }
        public object start_date { get; set; }
        public object surface { get; set; }
        public string surveydate { get; set; }
        public object tracktype { get; set; }
        public object type { get; set; }
        public string website { get; set; }
        public string buildingtype { get; set; }
        public string displayname { get; set; }
    }

    public class Point
    {
        public PointGeometry geometry { get; set; }
        public PointProperties properties { get; set; }
        public string type { get; set; }
    }

    public class PolygonGeometry
    {
        /// <summary>
        /// Polygon coordinates nest three deep: a list of rings, each ring a list of positions,
        /// each position a longitude/latitude list.
        /// </summary>
        public List<List<List<double>>> coordinates { get; set; }
        public string type { get; set; }
    }

    /// <summary>
    /// Differs from PointProperties in which keys are string and which are object, and carries
    /// exceptionidentifier instead of buildingtype and displayname.
    /// </summary>
    public class PolygonProperties
    {
        public string access { get; set; }
        public string addrcity { get; set; }
        public string addrhousenumber { get; set; }
        public string addrpostcode { get; set; }
        public string addrstreet { get; set; }
        public string amenity { get; set; }
        public string barrier { get; set; }
        public object bicycle { get; set; }
        public string building { get; set; }
        public string buildinglevels { get; set; }
        public object cuisine { get; set; }
        public object dog { get; set; }
        public object email { get; set; }
        public object expected_rwn_route_relations { get; set; }
        public object highway { get; set; }
        public string landuse { get; set; }
        public string leisure { get; set; }
        public object maxspeed { get; set; }
        public string name { get; set; }
        public object networktype { get; set; }
        public string note { get; set; }
        public string opening_hours { get; set; }
        public string @operator { get; set; }
        public string refbag { get; set; }
        public object rwn_ref { get; set; }
        public string source { get; set; }
        public string sourcedate { get; set; }
        public string start_date { get; set; }
        public string surface { get; set; }
        public string surveydate { get; set; }
        public object tracktype { get; set; }
        public object type { get; set; }
        public string website { get; set; }
        public string exceptionidentifier { get; set; }
    }

    public class Polygon
    {
        public PolygonGeometry geometry { get; set; }
        public PolygonProperties properties { get; set; }
        public string type { get; set; }
    }

    public class RoadProperties
    {
        public string highway { get; set; }
        public string service { get; set; }
        public string surface { get; set; }
        public string maxspeed { get; set; }
        public string name { get; set; }
        public string oneway { get; set; }
        public string motor_vehicle { get; set; }
    }

    public class RoadGeometry
    {
        public string type { get; set; }
        public List<List<double>> coordinates { get; set; }

        /// <summary>
        /// Swaps each position from longitude first to latitude first, so [4.9, 52.3] becomes
        /// DbCoords(52.3, 4.9). Evaluation is lazy: a null coordinates list or a position with
        /// fewer than two numbers throws only when the sequence is enumerated. A NaN or infinite
        /// value makes the decimal cast throw.
        /// </summary>
        public IEnumerable<DbCoords> GetCoordinates()
        {
            foreach (List<double> c in coordinates)
            {
                yield return new DbCoords((decimal)c[1], (decimal)c[0]);
            }
        }
    }

    /// <summary>
    /// A road feature whose geometry is a list of positions, read through
    /// RoadGeometry.GetCoordinates.
    /// </summary>
    public class Road
    {
        public string type { get; set; }
        public RoadGeometry geometry { get; set; }
        public RoadProperties properties { get; set; }

    }
}
