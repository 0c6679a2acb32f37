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
        var organisation = await db.Organisations
            .Include(o => o.LeafletBoundaryCoords)
            .FirstOrDefaultAsync(o => o.Identifier == identifier);
        if (organisation != null)
            return organisation;
        organisation = Api.NewOrganisation(identifier, false, "nl-NL");
        organisation.Identifier = identifier;
        db.Organisations.Add(organisation);
        await db.SaveChangesAsync();
        return organisation;
    }

    /// <summary>
    /// Loads PARK_MAP_FILE into the organisation PARK_MAP_ORGANISATION (else ADMIN_ORGANISATION)
    /// once: LineStrings with a highway become country roads, polygons with an exceptionidentifier
    /// exception zones, other polygons map locations; the bbox is the boundary.
    /// </summary>
    public static void Load(DatabaseContext db, IConfiguration configuration, ILogger logger)
    {
        var file = configuration["PARK_MAP_FILE"];
        if (string.IsNullOrEmpty(file))
            return;
        var identifier = configuration["PARK_MAP_ORGANISATION"] ?? configuration["ADMIN_ORGANISATION"] ?? "example-park";
        var organisation = Organisation(db, identifier).Result;
        var organisationId = organisation.OrganisationID;
        if (db.MapLocations.Any(m => m.OrganisationID == organisationId) || db.CountryRoads.Any(r => r.OrganisationID == organisationId))
            return;

        var raw = JObject.Parse(File.ReadAllText(file));
        var map = raw.ToObject<CampingMap>()!;
        foreach (var (feature, json) in map.features.Zip(raw["features"]!))
        {
            if (feature.geometry.type == "LineString" && feature.properties.highway != null)
            {
                var road = json.ToObject<Road>()!;
                var properties = road.properties;
                int? maxSpeed = int.TryParse(properties.maxspeed, out var speed) ? speed : null;
                db.CountryRoads.Add(new CountryRoad(properties.name ?? "", maxSpeed, properties.oneway == "yes",
                    road.geometry.GetCoordinates(), properties.surface ?? "", organisationId, properties.motor_vehicle != "no"));
            }
            else if (feature.geometry.type == "Polygon")
            {
                var polygon = json.ToObject<Polygon>()!;
                var vertices = polygon.geometry.coordinates[0].Select(c => new DbCoords((decimal)c[1], (decimal)c[0])).ToList();
                if (polygon.properties.exceptionidentifier != null)
                {
                    db.ExceptionZones.Add(new ExceptionZone(organisationId, polygon.properties.exceptionidentifier, vertices));
                }
                else
                {
                    var marker = new DbCoords(vertices.Average(v => v.Latitude), vertices.Average(v => v.Longitude));
                    var buildingType = feature.properties.buildingtype ?? polygon.properties.building;
                    db.MapLocations.Add(new MapLocation(organisationId, polygon.properties.name, marker, vertices,
                        buildingType, feature.properties.displayname ?? ""));
                }
            }
        }
        var box = map.GetBoundaryBox();
        if (box.Count == 4)
        {
            var (minX, maxX, minY, maxY) = box.FitOnOsm();
            organisation.SetBoundaryCoords(box, minX, maxX, minY, maxY);
            organisation.CentreCoords = new DbCoords(box.Average(c => c.Latitude), box.Average(c => c.Longitude));
        }
        db.SaveChanges();
        logger.LogInformation("Loaded park map {File} into organisation {Identifier}", file, organisation.Identifier);
    }
}
