// Stand-in for the back-end API (not part of the libraries): park data that only the real back end
// writes (map locations, country roads, boundary, exception zones), read from a GeoJSON camping map.
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Osm;
using ZenvaVan.Shared.Services;

namespace ZenvaVan.Stubs.Api;

public static class ParkMap
{
    /// <summary>The organisation with that identifier, created (named after it) when missing.</summary>
    public static async Task<Organisation> Organisation(DatabaseContext db, string identifier)
    {
        var org = await db.Organisations.Include(o => o.LeafletBoundaryCoords).FirstOrDefaultAsync(o => o.Identifier == identifier);
        if (org != null) return org;
        org = Api.NewOrganisation(identifier, false, "nl-NL");
        org.Identifier = identifier;
        db.Organisations.Add(org);
        await db.SaveChangesAsync();
        return org;
    }

    /// <summary>
    /// Loads PARK_MAP_FILE into the organisation PARK_MAP_ORGANISATION (else ADMIN_ORGANISATION)
    /// once: LineStrings with a highway become country roads, polygons with an exceptionidentifier
    /// exception zones, other polygons map locations; the bbox is the boundary.
    /// </summary>
    public static void Load(DatabaseContext db, IConfiguration cfg, ILogger log)
    {
        if (cfg["PARK_MAP_FILE"] is not { Length: > 0 } file) return;
        var org = Organisation(db, cfg["PARK_MAP_ORGANISATION"] ?? cfg["ADMIN_ORGANISATION"] ?? "example-park").Result;
        if (db.MapLocations.Any(m => m.OrganisationID == org.OrganisationID) || db.CountryRoads.Any(r => r.OrganisationID == org.OrganisationID)) return;
        var raw = JObject.Parse(File.ReadAllText(file));
        var map = raw.ToObject<CampingMap>()!;
        foreach (var (feature, json) in map.features.Zip(raw["features"]!))
        {
            if (feature.geometry.type == "LineString" && feature.properties.highway != null)
            {
                var road = json.ToObject<Road>()!;
                db.CountryRoads.Add(new CountryRoad(road.properties.name ?? "", int.TryParse(road.properties.maxspeed, out var speed) ? speed : null,
                    road.properties.oneway == "yes", road.geometry.GetCoordinates(), road.properties.surface ?? "", org.OrganisationID, road.properties.motor_vehicle != "no"));
            }
            else if (feature.geometry.type == "Polygon")
            {
                var polygon = json.ToObject<Polygon>()!;
                var vertices = polygon.geometry.coordinates[0].Select(c => new DbCoords((decimal)c[1], (decimal)c[0])).ToList();
                if (polygon.properties.exceptionidentifier != null)
                    db.ExceptionZones.Add(new ExceptionZone(org.OrganisationID, polygon.properties.exceptionidentifier, vertices));
                else
                    db.MapLocations.Add(new MapLocation(org.OrganisationID, polygon.properties.name, new DbCoords(vertices.Average(v => v.Latitude), vertices.Average(v => v.Longitude)),
                        vertices, feature.properties.buildingtype ?? polygon.properties.building, feature.properties.displayname ?? ""));
            }
        }
        var box = map.GetBoundaryBox();
        if (box.Count == 4)
        {
            var (minX, maxX, minY, maxY) = box.FitOnOsm();
            org.SetBoundaryCoords(box, minX, maxX, minY, maxY);
            org.CentreCoords = new DbCoords(box.Average(c => c.Latitude), box.Average(c => c.Longitude));
        }
        db.SaveChanges();
        log.LogInformation("Loaded park map {File} into organisation {Identifier}", file, org.Identifier);
    }
}
