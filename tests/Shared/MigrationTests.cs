/*
 * Migrates a fresh empty database and expects no model changes beyond what the applied migrations
 * describe.
 */
using Microsoft.EntityFrameworkCore;
using ZenvaVan.Shared.Services;

namespace ZenvaVan.Tests.Shared;

[Collection("Database")]
public class MigrationTests
{
    [Fact]
    public void MigrateBuildsTheCurrentSchemaOnAnEmptyDatabase()
    {
        TestDatabase.UseFresh();
        using var context = new DatabaseContext();
        context.Database.Migrate();
        Assert.False(context.Database.HasPendingModelChanges());
    }
}
