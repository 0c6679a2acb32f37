using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Shared.Models.Database
{
    /// <summary>
    /// A segment between two points. The parameterless constructor fills both ends with new
    /// coordinates, but default(Line) and array slots skip that constructor and leave both ends
    /// null.
    /// </summary>
    public struct Line
    {
        public DbCoords One { get; set; }
        public DbCoords Two { get; set; }

        public Line()
        {
            One = new DbCoords();
            Two = new DbCoords();
        }

        public Line(DbCoords one, DbCoords two)
        {
            One = one;
            Two = two;
        }
    }
    public static class DbCoordsEnumerableExtensions
    {
        /// <summary>
        /// The ray runs toward higher latitude. The first edge checked is the closing edge from the
        /// last vertex back to the first, so the input need not repeat its first point. An empty
        /// sequence returns false.
        /// </summary>
        public static bool PointInInside(this IEnumerable<PlainDbCoords> vertices, PlainDbCoords other)
        {
            // Ray casting algorithm to count the number of intersections of a ray starting at the point with the polygon edges.
            // If the number of intersections is odd, the point is inside; if even, the point is outside.

            bool inside = false;
            List<PlainDbCoords> vlist = vertices.ToList();
            for (int i = 0, j = vertices.Count() - 1; i < vertices.Count(); j = i++)
            {
                // The straddle test guarantees that the two longitudes differ, so the division
                // never divides by zero.
                if ((vlist[i].Longitude > other.Longitude) != (vlist[j].Longitude > other.Longitude) &&
                    (other.Latitude < (vlist[j].Latitude - vlist[i].Latitude) * (other.Longitude - vlist[i].Longitude) / (vlist[j].Longitude - vlist[i].Longitude) + vlist[i].Latitude))
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// This uses the same test as the PlainDbCoords overload, so keep the two identical.
        /// </summary>
        public static bool PointInInside(this IEnumerable<DbCoords> vertices, DbCoords other)
        {
            // Ray casting algorithm to count the number of intersections of a ray starting at the point with the polygon edges.
            // If the number of intersections is odd, the point is inside; if even, the point is outside.
            
            bool inside = false;
            List<DbCoords> vlist = vertices.ToList();
            for (int i = 0, j = vertices.Count() - 1; i < vertices.Count(); j = i++)
            {
                if ((vlist[i].Longitude > other.Longitude) != (vlist[j].Longitude > other.Longitude) &&
                    (other.Latitude < (vlist[j].Latitude - vlist[i].Latitude) * (other.Longitude - vlist[i].Longitude) / (vlist[j].Longitude - vlist[i].Longitude) + vlist[i].Latitude))
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Only consecutive pairs are joined, and the ring is not closed. For example, 4 vertices
        /// give 3 lines, and 0 or 1 vertex gives an empty list.
        /// </summary>
        public static List<Line> GetLineSegments(this IEnumerable<DbCoords> vertices)
        {
            List<DbCoords> r = vertices.ToList();
            List<Line> output = new List<Line>();
            
            for (int i = 0; i < r.Count - 1; i++)
            {
                output.Add(new Line(r[i], r[i + 1]));
            }

            return output;
        }

        /// <summary>
        /// Returns the area in square metres on a sphere of radius 6378137 m. Math.Abs makes the
        /// result independent of winding order. An empty sequence throws from Last().
        /// </summary>
        public static double CalculateArea(this IEnumerable<DbCoords> vertices)
        {
            double area = 0.0;
            var l = vertices.ToList();
            
            // Close the ring so that the final term runs from the last vertex back to the first.
            if(l.Last().Latitude != l.First().Latitude || l.Last().Longitude != l.First().Longitude)
            {
                l.Add(l.First());
            }
            
            // A single point is never closed, so it stays at 1 entry and gives 0.
            if(l.Count > 2)
            {
                for (int i = 0; i < l.Count - 1; i++)
                {
                    var p1 = l[i];
                    var p2 = l[i + 1];
                    area += ConvertToRadian(p2.Longitude - p1.Longitude) * (2 + Math.Sin(ConvertToRadian(p1.Latitude)) + Math.Sin(ConvertToRadian(p2.Latitude)));
                }
                area = (area * 6378137.0 * 6378137.0) / 2.0;
            }

            return Math.Abs(area);
        }

        /// <summary>
        /// Uses the usual web-map tile numbering: x grows eastward from 0 at longitude -180, and y
        /// grows southward from 0 at the north edge. For example, (0, 0) at zoom 1 gives tile (1,
        /// 1). Near the poles, y falls outside 0 to 2^zoom - 1.
        /// </summary>
        public static (int, int) calculateTileCoordinates(this DbCoords coord, int zoom)
        {
            // get tilecoordinates for x-axis
            int x = (int)(Math.Floor(((double)coord.Longitude + (double)180) / 360 * Math.Pow(2, zoom)));
            
            // get tilecoordinates for y-axis
            int y = (int)(Math.Floor((1 - Math.Log(Math.Tan((double)coord.Latitude * Math.PI / 180) + 1 / Math.Cos((double)coord.Latitude * Math.PI / 180)) / Math.PI) * Math.Pow(2, (zoom - 1))));

            return (x, y);
        }

        /// <summary>
        /// This is the inverse of calculateTileCoordinates and returns the tile's north-west
        /// corner. For example, tile (1, 1) at zoom 1 gives (0, 0). It always returns a new
        /// instance, despite the nullable return type.
        /// </summary>
        public static DbCoords? calculateCoordinates(this (int x, int y) tileCoordinates, int zoom)
        {
            double tilesInZoom = Math.Pow(2, zoom);

            double lon = ((double)tileCoordinates.x) / tilesInZoom * 360d - 180d;
            
            return new DbCoords
            {
                Latitude = (decimal)(Math.Atan(Math.Sinh(Math.PI * (1 - 2 * tileCoordinates.y / tilesInZoom))) * 180 / Math.PI),
                Longitude = (decimal)lon
            };
        }

        // Get the max X and Y tile coordinates that contain all DbCoords inside the collection

        // If (OR ONLY) a tile contains only 1 point, increase the tile by 1, to make sure that all points are inside the returned dimensions
        public static (int minX, int maxX, int minY, int maxY) FitOnOsm(this IEnumerable<DbCoords> vertices)
        {
            // Calculate the average longitude and latitude.
            // Used to see if a tile should be increased by 1
            decimal longCentre = vertices.Average(x => x.Longitude);
            // Average throws on an empty sequence, so callers must pass at least one point.
            decimal latCentre = vertices.Average(x => x.Latitude);

            // List of tile coordinates at zoom level 16 used to help figure out the bounding tiles
            List<DbCoords> tileCorners = new List<DbCoords>();
            // Tiles are computed at zoom 16 only.
            List<int> xTiles = new List<int>();
            List<int> yTiles = new List<int>();

            
            // Points on or east of the mean longitude add one to x, and points south of the mean
            // latitude add one to y. This lets the maximum bounds reach one tile past the east or
            // south side of those points.
            foreach (DbCoords c in vertices)
            {
                (int x, int y)coord = c.calculateTileCoordinates(16);

                // Tile containing 1 point won't be calulated, so make it bigger than the tile it's currently resting on.
                if(longCentre <= c.Longitude)
                    coord.x++;
                if(latCentre > c.Latitude)
                    coord.y++;
                xTiles.Add(coord.x);
                yTiles.Add(coord.y);
                Console.WriteLine($"Tile: {coord.x},{coord.y} for {c} into {coord.calculateCoordinates(16)?.ToString()}");

                tileCorners.Add((coord.calculateCoordinates(16)));
            }

            // The bounds are taken over the adjusted tile indices, not the raw ones.
            return(xTiles.Min(), xTiles.Max(), yTiles.Min(), yTiles.Max());
        }

        /// <summary>
        /// Converts degrees to radians; for example, 180 gives π.
        /// </summary>
        private static double ConvertToRadian(decimal input)
        {
            return (double)input * Math.PI / 180;
        }
    }

    /// <summary>
    /// A latitude and longitude in degrees, stored as decimal with its own row ID.
    /// </summary>
    public class DbCoords
    {
        public int DbCoordsID { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }

        public DbCoords()
        {
        }

        /// <summary>
        /// Creates coords from a latitude and a longitude
        /// </summary>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        public DbCoords(decimal latitude, decimal longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Mutates this instance and returns it, so calls can be chained.
        /// </summary>
        public DbCoords setLatitude(decimal latitude)
        {
            Latitude = latitude;
            return this;
        }

        public DbCoords setLongitude(decimal longitude)
        {
            Longitude = longitude;
            return this;
        }

        /// <summary>
        /// Writes "latitude:longitude" in the invariant culture, so the decimal point is always
        /// '.'. FromSaveableString reads this format back.
        /// </summary>
        public string ToSaveableString()
        {
            return Latitude.ToString(CultureInfo.InvariantCulture) + ":" + Longitude.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            // Rounds to seven decimals, for example "52.1000000:5.2000000", so this string can
            // lose digits that ToSaveableString keeps.
            return Latitude.ToString("N7", CultureInfo.InvariantCulture) + ":" + Longitude.ToString("N7", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Input without exactly one ':' gives (-181, -181), which IsValid rejects. Parts that are
        /// not numbers make decimal.Parse throw.
        /// </summary>
        public static DbCoords FromSaveableString(string coords)
        {
            var splitted = coords.Split(':');
            if (splitted.Length != 2)
                return new DbCoords(-181, -181);
            return new DbCoords(decimal.Parse(splitted[0], CultureInfo.InvariantCulture), decimal.Parse(splitted[1], CultureInfo.InvariantCulture));
        }

        public bool IsValid()
        {
            return Latitude >= -90 && Latitude <= 90 && Longitude >= -180 && Longitude <= 180;
        }

        public bool BasicallyEquals(decimal latitude, decimal longitude)
        {
            // Rounding to 7 decimals (about 1 cm) makes nearly identical points compare equal.
            return Math.Round(Latitude, 7) == Math.Round(latitude, 7) && Math.Round(Longitude, 7) == Math.Round(longitude, 7);
        }

        public bool BasicallyEquals(DbCoords coords)
        {
            return BasicallyEquals(coords.Latitude, coords.Longitude);
        }

        /// <summary>
        /// Haversine distance in metres on a sphere of radius 6376500 m; 0.017453292519943295 is
        /// π/180. One degree of latitude comes to about 111,291 m.
        /// </summary>
        public double DistanceTo(DbCoords one)
        {
            //ThetaA in radians
            double ThetaA = ((double)Latitude) * 0.017453292519943295;

            //phiA in radians
            double phiA = ((double)Longitude) * 0.017453292519943295;

            //ThetaB in radians
            double ThetaB = ((double)one.Latitude) * 0.017453292519943295;

            //phiB in radians
            double phiB = ((double)one.Longitude) * 0.017453292519943295 - phiA;

            double a = Math.Pow(Math.Sin((ThetaB - ThetaA) / 2), 2) + Math.Cos(ThetaA) * Math.Cos(ThetaB) * Math.Pow(Math.Sin(phiB / 2), 2);

            return 1 * 6376500.0 * (2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)));
        }

        /// <summary>
        /// Null or a non-DbCoords object gives false. Otherwise the 7-decimal rounding decides.
        /// </summary>
        public override bool Equals(object? obj)
        {
            var coords = obj as DbCoords;
            if (coords == null)
                return false;
            return BasicallyEquals(coords);
        }

        public override int GetHashCode()
        {
            int hashCode = unchecked(23 * 37 + Math.Round(Latitude, 7).GetHashCode());
            hashCode = unchecked(hashCode * 37 + Math.Round(Longitude, 7).GetHashCode());
            return hashCode;
        }
    }
}
