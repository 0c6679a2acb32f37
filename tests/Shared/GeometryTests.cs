/*
 * Exercises coordinate helpers on DbCoords, PlainDbCoords and lists of them: the saveable string
 * format, validity, near-equality, distance, polygon area in metres, point-in-polygon checks,
 * averaging and map-tile conversion. Each test builds small literal inputs and checks exact values
 * or values rounded to a fixed number of places.
 */
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using PlainCoordsExtensions = ZenvaVan.Shared.Models.Mappings.PlainDbCoordsExtensions;

namespace ZenvaVan.Tests.Shared;

// Coordinates, saveable strings, validity, polygons, area, distance and tiles.
public class GeometryTests
{
    [Fact]
    public void SaveableStrings_RoundTripAndRejectOtherFormats()
    {
        var coords = new DbCoords(52.123456789m, -5.5m);
        // The saveable form keeps every decimal digit, with a colon between latitude and
        // longitude; ToString instead rounds to seven places, so 52.123456789 becomes 52.1234568.
        Assert.Equal("52.123456789:-5.5", coords.ToSaveableString());
        Assert.Equal("52.1234568:-5.5000000", coords.ToString());
        var read = DbCoords.FromSaveableString(coords.ToSaveableString());
        Assert.Equal((52.123456789m, -5.5m, true), (read.Latitude, read.Longitude, read.IsValid()));
        // A comma separator is not the saveable format, so the parsed result is invalid.
        Assert.False(DbCoords.FromSaveableString("52.1,5.2").IsValid());
        Assert.False(new DbCoords(91m, 5m).IsValid());
        // The tolerance falls between these two cases: an offset of about 1e-9 (and 1e-8 on
        // longitude) counts as equal, while 52.1234569, off by about 1.1e-7, does not.
        Assert.True(coords.BasicallyEquals(52.12345679m, -5.50000001m));
        Assert.False(coords.BasicallyEquals(52.1234569m, -5.5m));
    }

    [Fact]
    public void DistanceAndArea_InMetres()
    {
        Assert.Equal(111290.9, new DbCoords(52m, 5m).DistanceTo(new DbCoords(53m, 5m)), 1);
        Assert.Equal(34191.6, new DbCoords(52.3676m, 4.9041m).DistanceTo(new DbCoords(52.0907m, 5.1214m)), 1);
        List<DbCoords> square = [new(52m, 5m), new(52m, 5.01m), new(52.01m, 5.01m), new(52.01m, 5m)];
        // A square of 0.01 by 0.01 degrees near 52° N covers about 762844 m². Reversing the vertex
        // order gives the same positive area, so winding direction does not matter.
        Assert.Equal(762844, square.CalculateArea(), 0);
        square.Reverse();
        Assert.Equal(762844, square.CalculateArea(), 0);
        // Four vertices give three segments, so the list is read as an open path without a closing
        // edge.
        Assert.Equal(3, square.GetLineSegments().Count);
    }

    [Fact]
    public void PointInInside_ForPlainAndStoredPolygonsAndSmallBoxes()
    {
        List<PlainDbCoords> triangle = [new(52m, 5m), new(52m, 5.02m), new(52.02m, 5.01m)];
        Assert.True(triangle.PointInInside(new PlainDbCoords(52.005m, 5.01m)));
        // At latitude 52.015 the left edge of the triangle runs at longitude 5.0075, so 5.002 lies
        // outside it.
        Assert.False(triangle.PointInInside(new PlainDbCoords(52.015m, 5.002m)));
        Assert.True(triangle.ToDbCoords().PointInInside(new DbCoords(52.005m, 5.01m)));
        Assert.False(triangle.ToDbCoords().PointInInside(new DbCoords(51.999m, 5.01m)));
        Assert.True(new PlainMapLocation { Vertices = triangle }.PointInInside(new PlainDbCoords(52.005m, 5.01m)));

        var point = new PlainDbCoords(52m, 5m);
        var box = point.MakeSmallBoxAroundPoint().ToList();
        // The box reaches 0.00005 degrees each way. Its first corner is the north-west one and its
        // third the south-east one.
        Assert.Equal((52.00005m, 4.99995m, 51.99995m, 5.00005m), (box[0].Latitude, box[0].Longitude, box[2].Latitude, box[2].Longitude));
        Assert.True(box.PointInInside(point));
        Assert.False(box.PointInInside(new PlainDbCoords(52.0001m, 5m)));
    }

    [Fact]
    public void PlainCoords_AverageAndValidity()
    {
        var average = new List<PlainDbCoords> { new(10m, 1m), new(20m, 3m) }.AveragePoint();
        Assert.Equal((15m, 2m), (average.Latitude, average.Longitude));
        var none = new List<PlainDbCoords>().AveragePoint();
        // An empty list averages to 0,0 rather than throwing.
        Assert.Equal((0m, 0m), (none.Latitude, none.Longitude));
        Assert.True(new PlainDbCoords(52.1, 5.2).isValid());
        Assert.False(new PlainDbCoords(52m, 0m).isValid());
        Assert.False(PlainCoordsExtensions.isValid(null));
    }

    [Fact]
    public void Tiles_ConvertBothWays()
    {
        // At zoom 1 the point 0,0 falls in tile (1,1), and calculateCoordinates gives a tile's
        // north-west corner, which here is 0,0 again.
        Assert.Equal((1, 1), new DbCoords(0m, 0m).calculateTileCoordinates(1));
        Assert.Equal((33660, 21538), new DbCoords(52.3676m, 4.9041m).calculateTileCoordinates(16));
        var corner = (1, 1).calculateCoordinates(1);
        Assert.Equal((0m, 0m), (corner.Latitude, corner.Longitude));
        var nw = (33660, 21538).calculateCoordinates(16);
        // A tile's own corner converts back to the same tile at zoom 16.
        Assert.Equal((33660, 21538), nw.calculateTileCoordinates(16));
    }
}
