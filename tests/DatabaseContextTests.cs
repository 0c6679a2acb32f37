/*
 * Saves one organisation with a map location through one DatabaseContext, then reloads it through
 * a second, new context after TestDatabase.UseFresh, so the assertions compare what came back from
 * the database rather than objects still tracked in memory.
 */
using Microsoft.EntityFrameworkCore;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Services;

namespace ZenvaVan.Tests;

/// <summary>
/// Test classes in the xUnit collection "Database", which AccountTests shares, never run in
/// parallel with one another.
/// </summary>
[Collection("Database")]
public class DatabaseContextTests
{
    // DatabaseContext, configured through its own settings, keeps an organisation with a map
    // location's vertices (in order, exact) and marker through the converters.
    [Fact]
    public void StoresAndReloadsAnOrganisationWithAMapLocation()
    {
        TestDatabase.UseFresh();
        // The first vertex has eight decimals and the third has negative values, so the exact,
        // ordered comparison below fails if storage rounds a value or loses a sign.
        DbCoords[] vertices = [new(52.00000001m, 5.1m), new(52.001m, 5.1014m), new(-33.5m, -70.25m)];
        using (var db = new DatabaseContext())
        {
            db.Database.EnsureCreated();
            var org = new Organisation("Park", "park", "", false, false, "nl-NL", "", "", "", "", "", "", 0, 16, 20, 17, new PlainDbCoords(52m, 5.1m), false, false);
            org.MapLocations = [new MapLocation(0, "Kavel 1", new DbCoords(52.0011m, 5.1012m), vertices)];
            db.Organisations.Add(org);
            db.SaveChanges();
        }
        using (var db = new DatabaseContext())
        {
            var org = db.Organisations.Include(o => o.MapLocations).Include(o => o.CentreCoords).Single();
            var lot = Assert.Single(org.MapLocations);
            Assert.Equal(("park", 52m, "Kavel 1"), (org.Identifier, org.CentreCoords.Latitude, lot.Name));
            Assert.Equal(vertices.Select(v => (v.Latitude, v.Longitude)), lot.Vertices.Select(v => (v.Latitude, v.Longitude)));
            Assert.Equal((52.0011m, 5.1012m), (lot.MarkerLocation.Latitude, lot.MarkerLocation.Longitude));
        }
    }
}
