/*
 * Reads a small GeoJSON feature collection with Newtonsoft.Json into CampingMap and into the Road
 * and Polygon feature types. The tests check property and geometry fields, the bounding box as
 * four corners, and the order in which an Organisation stores those corners. A second test checks
 * that Coords prints dot decimals under a comma culture.
 */
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Osm;

namespace ZenvaVan.Tests.Shared;

// A camping map in GeoJSON read into CampingMap, its features, roads and boundary box.
public class OsmTests
{
    /// <summary>
    /// One reception polygon and one service road. bbox uses GeoJSON order: west, south, east,
    /// north.
    /// </summary>
    const string Map = """
        {"type":"FeatureCollection","generator":"test","bbox":[4.1,52.0,4.3,52.2],"features":[
          {"type":"Feature","properties":{"name":"Receptie","building":"yes","buildingtype":"reception"},
           "geometry":{"type":"Polygon","coordinates":[[[4.15,52.05],[4.16,52.05],[4.16,52.06],[4.15,52.05]]]}},
          {"type":"Feature","properties":{"name":"Hoofdweg","highway":"service","maxspeed":"15","oneway":"yes"},
           "geometry":{"type":"LineString","coordinates":[[4.9,52.37],[4.91,52.38]]}}]}
        """;

    [Fact]
    public void CampingMap_ReadsFeaturesRoadsAndBoundaryBox()
    {
        var map = JsonConvert.DeserializeObject<CampingMap>(Map);
        Assert.Equal(("FeatureCollection", "test", 2), (map.type, map.generator, map.features.Count));
        Assert.Equal(("Receptie", "reception", "Polygon"), (map.features[0].properties.name, map.features[0].properties.buildingtype, map.features[0].geometry.type));
        Assert.Equal(("service", "15", "yes"), (map.features[1].properties.highway, map.features[1].properties.maxspeed, map.features[1].properties.oneway));
        Assert.Single(map.features[0].geometry.coordinates);

        // The bbox becomes four latitude:longitude corners in the order south-west, south-east,
        // north-east, north-west.
        Assert.Equal(["52.0:4.1", "52.0:4.3", "52.2:4.3", "52.2:4.1"], map.GetBoundaryBox().Select(c => c.ToSaveableString()));
        // A map with no bbox gives no corners rather than throwing.
        Assert.Empty(new CampingMap().GetBoundaryBox());
        var park = new Organisation();
        Assert.True(park.SetBoundaryCoords(map.GetBoundaryBox(), 0, 0, 0, 0));
        // With all four numeric arguments at 0, the stored corners are reordered to north-west,
        // north-east, south-west, south-east.
        Assert.Equal(["52.2:4.1", "52.2:4.3", "52.0:4.1", "52.0:4.3"], park.LeafletBoundaryCoords.Select(c => c.ToSaveableString()));

        var road = JObject.Parse(Map)["features"][1].ToObject<Road>();
        // GeoJSON puts longitude first; GetCoordinates swaps each pair into latitude:longitude.
        Assert.Equal(["52.37:4.9", "52.38:4.91"], road.geometry.GetCoordinates().Select(c => c.ToSaveableString()));
        var polygon = JObject.Parse(Map)["features"][0].ToObject<Polygon>();
        // Raw coordinates keep GeoJSON order, so index 1 of the ring's third point is the latitude
        // 52.06.
        Assert.Equal(52.06, polygon.geometry.coordinates[0][2][1]);
    }

    [Fact]
    public void Coords_WriteDotDecimalsInEveryCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        try
        {
            // nl-NL writes decimals with a comma, so the expected dots show that Coords formats
            // independently of culture.
            CultureInfo.CurrentCulture = new CultureInfo("nl-NL");
            Assert.Equal("[52.37,4.9]", new Coords(52.37, 4.9).ToString());
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
