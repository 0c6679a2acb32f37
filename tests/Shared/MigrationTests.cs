using Microsoft.EntityFrameworkCore;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Services;

namespace ZenvaVan.Tests.Shared;

[Collection("Database")]
public class MigrationTests
{
    [Fact]
    public void MigrateBuildsTheCurrentSchemaOnAnEmptyDatabase()
    {
        TestDatabase.UseFresh();
        using (var context = new DatabaseContext())
        {
            context.Database.Migrate();
            Assert.False(context.Database.HasPendingModelChanges());
            var organisation = new Organisation("Park", "park", "picture", false, false, "nl-NL", "Street 1", "1234 AB", "City",
                "invoice@example.org", "contact@example.org", "0123", 10, 16, 20, 17, new PlainDbCoords(52.1m, 5.1m), false, false);
            context.Organisations.Add(organisation);
            context.SaveChanges();
            context.MapLocations.Add(new MapLocation(organisation.OrganisationID, "Lot 1", new DbCoords(52.1m, 5.1m),
                new[] { new DbCoords(52.1m, 5.1m), new DbCoords(52.2m, 5.2m) }));
            context.SaveChanges();
        }
        using (var context = new DatabaseContext())
        {
            var location = context.MapLocations.Single();
            Assert.Equal(("Lot 1", null, 2), (location.Name, location.BuildingType, location.Vertices.Count));
            Assert.Equal(new DbCoords(52.2m, 5.2m), location.Vertices[1]);
        }
    }
}
