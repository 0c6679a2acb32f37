/*
 * Sets up an Entity Framework Core Identity database context on PostgreSQL that picks its
 * connection string when the context is configured and stores map geometry as delimited text
 * columns. OnConfiguring picks a Dev or Prod connection-string name, and UseConnString turns that
 * name into a provider setting. OnModelCreating adds value conversions for vertex lists and marker
 * points, then relates users to organisations, after the Identity base model is built.
 */
using ZenvaVan.Shared.Models.Database;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using System.Configuration;

namespace ZenvaVan.Shared.Services;

public class DatabaseContext : IdentityDbContext<ApplicationUser>
{
    /// <summary>
    /// With no options passed, the database provider comes only from OnConfiguring.
    /// </summary>
    public DatabaseContext() : base() { }

    public DatabaseContext(DbContextOptions<DatabaseContext> options) : base(options) { }

    public DbSet<NotificationToken> NotificationTokens { get; set; }
    public DbSet<Organisation> Organisations { get; set; }
    public DbSet<Hotspot> Hotspots { get; set; }
    public DbSet<HotspotGroup> HotspotGroups { get; set; }
    public DbSet<FileKey> FileKeys { get; set; }
    public DbSet<MapLocation> MapLocations { get; set; }
    public DbSet<CountryRoad> CountryRoads { get; set; }
    public DbSet<Event> Events { get; set; }
    public DbSet<ChangeLot> ChangeLots { get; set; }
    public DbSet<NewLot> NewLots { get; set; }
    public DbSet<DeleteLot> DeleteLots { get; set; }
    public DbSet<DeleteCountryRoad> DeleteCountryRoads { get; set; }
    public DbSet<NewCountryRoad> NewCountryRoads { get; set; }
    public DbSet<ChangeCountryRoad> ChangeCountryRoads { get; set; }
    public DbSet<ForestZone> ForestZones { get; set; }
    public DbSet<DuckLake> DuckLakes { get; set; }
    public DbSet<ParkBorder> ParkBorders { get; set; }
    public DbSet<SecondaryBorder> SecondaryBorders { get; set; }
    public DbSet<ExceptionZone> ExceptionZones { get; set; }
    public DbSet<Translation> Translations { get; set; }


    /// <summary>
    /// A non-empty environment variable with this name wins over the app config connection string
    /// of the same name. If neither exists, no provider is set here.
    /// </summary>
    void UseConnString(DbContextOptionsBuilder optionsBuilder, string connStringName)
    {
        if (String.IsNullOrEmpty(Environment.GetEnvironmentVariable(connStringName)))
        {
            if (ConfigurationManager.ConnectionStrings[connStringName] != null)
                optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings[connStringName]?.ConnectionString);
        }
        else
        {
            optionsBuilder.UseNpgsql(Environment.GetEnvironmentVariable(connStringName));
        }
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // When SPECIFIED_CONN_STRING is "no", only the DatabaseEnvironment variable decides, and
        // anything but exactly "Prod" (including unset) selects DevDatabase.
        if (Environment.GetEnvironmentVariable("SPECIFIED_CONN_STRING") == "no")
        {
            if (Environment.GetEnvironmentVariable("DatabaseEnvironment") == "Prod")
                UseConnString(optionsBuilder, "ProdDatabase");
            else
                UseConnString(optionsBuilder, "DevDatabase");
        }
        else
        {
            // Otherwise Prod is the default, and Dev is chosen if either the app setting or the
            // environment variable equals "Dev". For example, with the variable unset and the app
            // setting "Dev", DevDatabase is used.
            if (ConfigurationManager.AppSettings.Get("DatabaseEnvironment") == "Dev" ||
                Environment.GetEnvironmentVariable("DatabaseEnvironment") == "Dev")
                UseConnString(optionsBuilder, "DevDatabase");
            else
                UseConnString(optionsBuilder, "ProdDatabase");
        }

        // Silences the relational warning raised by queries that include several collection
        // navigations.
        optionsBuilder.ConfigureWarnings(warnings =>
        {
            warnings.Ignore(RelationalEventId.MultipleCollectionIncludeWarning);
        });

        base.OnConfiguring(optionsBuilder);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);

        // Vertices are saved as each point's saveable string joined by ";". On read, empty pieces
        // and points failing IsValid are dropped, so an empty column gives an empty list. A
        // point's saveable form must not contain ";" or the split would cut it.
        modelBuilder.Entity<CountryRoad>()
          .Property(c => c.Vertices)
          .HasConversion(
              v => string.Join(";", v.Select(v => v.ToSaveableString())),
              v => v.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(v => DbCoords.FromSaveableString(v)).Where(v => v.IsValid()).ToList());
        modelBuilder.Entity<NewCountryRoad>()
          .Property(c => c.Vertices)
          .HasConversion(
              v => string.Join(";", v.Select(v => v.ToSaveableString())),
              v => v.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(v => DbCoords.FromSaveableString(v)).Where(v => v.IsValid()).ToList());
        
        // MapLocation gets the same vertex conversion as the road and lot entities.
        modelBuilder.Entity<MapLocation>()
          .Property(c => c.Vertices)
          .HasConversion(
              v => string.Join(";", v.Select(v => v.ToSaveableString())),
              v => v.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(v => DbCoords.FromSaveableString(v)).Where(v => v.IsValid()).ToList());
        // A single marker point is stored as its saveable string, and unlike vertices it is not
        // filtered by IsValid on read.
        modelBuilder.Entity<MapLocation>()
            .Property(c => c.MarkerLocation)
            .HasConversion(
                v => v.ToSaveableString(),
                v => DbCoords.FromSaveableString(v));

        modelBuilder.Entity<NewLot>()
          .Property(c => c.Vertices)
          .HasConversion(
              v => string.Join(";", v.Select(v => v.ToSaveableString())),
              v => v.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(v => DbCoords.FromSaveableString(v)).Where(v => v.IsValid()).ToList());
        modelBuilder.Entity<NewLot>()
            .Property(c => c.MarkerLocation)
            .HasConversion(
                v => v.ToSaveableString(),
                v => DbCoords.FromSaveableString(v));

        // Many-to-many membership between users and organisations, with no join entity configured
        // here.
        modelBuilder.Entity<ApplicationUser>()
        .HasMany(e => e.Organisations)
        .WithMany(e => e.ApplicationUsers);

        // Separate from membership: each user must have a current organisation through
        // CurrentOrganisationID, and nothing here requires it to be one of the user's
        // Organisations.
        modelBuilder.Entity<ApplicationUser>()
            .HasOne(e => e.CurrentOrganisation)
            .WithMany(o => o.CurrentUsers)
            .HasForeignKey(u => u.CurrentOrganisationID)
            .IsRequired();
    }
}
