/*
 * Adds a required text column, BuildingType, to the MapLocations table and removes it again on
 * rollback. EF Core runs Up when the database is migrated forward past this step and Down when it
 * is migrated back below it, so the two must stay exact inverses. BuildTargetModel describes the
 * whole entity model as it stands once Up has run: every table, key, index and relationship of the
 * context, including the new column. EF Core reads that description as the migration's target
 * model instead of inspecting the live database, so it should agree with what the migrations
 * create.
 */
using System;
using ZenvaVan.Shared.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NpgsqlTypes;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <summary>
    /// The DbContext attribute binds the migration to DatabaseContext, so it is applied only for
    /// that context. The Migration attribute gives its ID. EF Core applies migrations in the sorted
    /// order of these IDs and records each applied ID in its history table, which is how it knows
    /// whether Up has already run.
    /// </summary>
    [DbContext(typeof(DatabaseContext))]
    [Migration("20240206163535_buildingtype")]
    public class buildingtype : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing MapLocations rows are filled with the empty string, because PostgreSQL
            // refuses to add a NOT NULL column to a table that already holds rows unless a default
            // supplies the value. With nullable false, a later attempt to store null is rejected
            // by the column constraint, while an empty string is accepted as a value.
            migrationBuilder.AddColumn<string>(
                name: "BuildingType",
                table: "MapLocations",
                type: "text",
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored BuildingType value. Running Up again
            // afterwards restores the column but not the data: every row comes back with the empty
            // default.
            migrationBuilder.DropColumn(
                name: "BuildingType",
                table: "MapLocations");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // ProductVersion records the EF Core release that described this model.
            // MaxIdentifierLength 63 is PostgreSQL's limit on identifier length, and EF Core
            // shortens the names it builds for keys, indexes and constraints to fit within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.0")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Makes identity the default strategy for integer keys. A key marked
            // ValueGeneratedOnAdd becomes a GENERATED BY DEFAULT AS IDENTITY column, so the
            // database fills it when an insert omits it but still accepts an explicit value.
            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Join table for the many-to-many link between ApplicationUser and Organisation,
            // declared by string name only. Its column names follow the convention of navigation
            // name plus principal key name, which is why the organisation column reads
            // OrganisationsOrganisationID.
            modelBuilder.Entity("ApplicationUserOrganisation", b =>
                {
                    b.Property<string>("ApplicationUsersId")
                        .HasColumnType("text");

                    b.Property<int>("OrganisationsOrganisationID")
                        .HasColumnType("integer");

                    // The composite key makes each user and organisation pair unique, so linking
                    // the same pair twice fails on insert.
                    b.HasKey("ApplicationUsersId", "OrganisationsOrganisationID");

                    // Lookups by user can use the key's leading column, so only the organisation
                    // column needs a separate index, for listing an organisation's users and for
                    // the cascade when an organisation is deleted.
                    b.HasIndex("OrganisationsOrganisationID");

                    b.ToTable("ApplicationUserOrganisation");
                });

            // Maps the identity user to AspNetUsers: the standard identity columns plus
            // CreationDateUtc, CultureString, CurrentOrganisationID, IsAdmin and LastLoginUtc. The
            // string key Id has no value generation here, so its value must come from the
            // application before insert, not from the database.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("text");

                    b.Property<int>("AccessFailedCount")
                        .HasColumnType("integer");

                    // As a concurrency token, the original ConcurrencyStamp value is added to the
                    // WHERE clause of every UPDATE and DELETE of the row. If another write changed
                    // it in between, no row matches and EF Core throws
                    // DbUpdateConcurrencyException.
                    b.Property<string>("ConcurrencyStamp")
                        .IsConcurrencyToken()
                        .HasColumnType("text");

                    // timestamp with time zone stores an instant in UTC. PostgreSQL converts
                    // values on input and output and does not keep the offset they were written
                    // with.
                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    // IsRequired turns CultureString into a NOT NULL column. The identity columns
                    // without IsRequired, such as Email, PasswordHash and PhoneNumber, accept
                    // null.
                    b.Property<string>("CultureString")
                        .IsRequired()
                        .HasColumnType("text");

                    // A non-nullable int that backs a required relationship declared further down,
                    // so every user must point at an existing organisation.
                    b.Property<int>("CurrentOrganisationID")
                        .HasColumnType("integer");

                    // Email and the other columns limited to 256 become character varying(256).
                    // PostgreSQL rejects a longer value with an error instead of cutting it off.
                    b.Property<string>("Email")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<bool>("EmailConfirmed")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsAdmin")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LastLoginUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("LockoutEnabled")
                        .HasColumnType("boolean");

                    // LockoutEnd is the only nullable timestamp on the user. A null value means
                    // that no lockout end time is stored.
                    b.Property<DateTimeOffset?>("LockoutEnd")
                        .HasColumnType("timestamp with time zone");

                    // The normalized copies of email and user name are the columns searched by the
                    // two named indexes below, not the display values.
                    b.Property<string>("NormalizedEmail")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("NormalizedUserName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("PasswordHash")
                        .HasColumnType("text");

                    b.Property<string>("PhoneNumber")
                        .HasColumnType("text");

                    b.Property<bool>("PhoneNumberConfirmed")
                        .HasColumnType("boolean");

                    b.Property<string>("SecurityStamp")
                        .HasColumnType("text");

                    b.Property<bool>("TwoFactorEnabled")
                        .HasColumnType("boolean");

                    b.Property<string>("UserName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.HasKey("Id");

                    b.HasIndex("CurrentOrganisationID");

                    // EmailIndex is not unique, so the schema itself lets two accounts share a
                    // normalized email. Only the user name index enforces uniqueness.
                    b.HasIndex("NormalizedEmail")
                        .HasDatabaseName("EmailIndex");

                    // UserNameIndex is unique. PostgreSQL treats NULLs as distinct in a unique
                    // index, so several rows with a null NormalizedUserName do not collide.
                    b.HasIndex("NormalizedUserName")
                        .IsUnique()
                        .HasDatabaseName("UserNameIndex");

                    // The null second argument is the schema, so the table is placed in the
                    // connection's default schema.
                    b.ToTable("AspNetUsers", (string)null);
                });

            // Holds a set of road properties, a required UserID and a required link to one
            // CountryRoad. ChangeAppliedDateUtc is its one nullable timestamp, so a row can exist
            // without it while CreationDateUtc is always set.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ChangeCountryRoad", b =>
                {
                    // ValueGeneratedOnAdd together with the identity call makes the database
                    // assign the key on insert. EF Core reads the assigned value back into the
                    // entity as part of SaveChanges.
                    b.Property<int>("ChangeCountryRoadID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("ChangeCountryRoadID"));

                    b.Property<bool>("CarsAllowed")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("ChangeAppliedDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("CountryRoadID")
                        .HasColumnType("integer");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("FlipRoadDirection")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsOneWay")
                        .HasColumnType("boolean");

                    // MaxSpeed is int? and nullable in the table, unlike the boolean flags beside
                    // it, which always hold a value.
                    b.Property<int?>("MaxSpeed")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Surface")
                        .IsRequired()
                        .HasColumnType("text");

                    // UserID is a plain required text column with no relationship configured. The
                    // database does not check it against AspNetUsers, and deleting a user leaves
                    // these rows in place.
                    b.Property<string>("UserID")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("ChangeCountryRoadID");

                    // The index serves the required, cascading relationship to CountryRoad
                    // declared later: deleting a road deletes its change rows.
                    b.HasIndex("CountryRoadID");

                    b.ToTable("ChangeCountryRoads");
                });

            // ChangeLot follows the same pattern for MapLocation rows and carries a required
            // NewName. Its applied timestamp is named ChangeAppliedUtc, not ChangeAppliedDateUtc,
            // so queries must use the exact name of each table.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ChangeLot", b =>
                {
                    b.Property<int>("ChangeLotID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("ChangeLotID"));

                    b.Property<DateTime?>("ChangeAppliedUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("MapLocationID")
                        .HasColumnType("integer");

                    b.Property<string>("NewName")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("UserID")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("ChangeLotID");

                    b.HasIndex("MapLocationID");

                    b.ToTable("ChangeLots");
                });

            // CountryRoad keeps its geometry in Vertices as one required text column, unlike
            // DuckLake, ForestZone and the borders, which keep their points as DbCoords rows.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.CountryRoad", b =>
                {
                    b.Property<int>("CountryRoadID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("CountryRoadID"));

                    b.Property<bool>("CarsAllowed")
                        .HasColumnType("boolean");

                    // IsDeleted is an ordinary boolean column. A row with it set stays in the
                    // table and keeps all of its relationships in force.
                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsOneWay")
                        .HasColumnType("boolean");

                    b.Property<int?>("MaxSpeed")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<string>("Surface")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Vertices")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("CountryRoadID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("CountryRoads");
                });

            // DbCoords is a shared point table. Each row holds one latitude and longitude pair and
            // up to five nullable owner keys, one per kind of shape that lists its vertices
            // through it. The schema stops neither a row with several owner keys set nor a row
            // with none.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DbCoords", b =>
                {
                    b.Property<int>("DbCoordsID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("DbCoordsID"));

                    b.Property<int?>("DuckLakeID")
                        .HasColumnType("integer");

                    b.Property<int?>("ForestZoneID")
                        .HasColumnType("integer");

                    // numeric with no precision or scale keeps the decimal value exactly, with no
                    // fixed digit count, so coordinates are not rounded when stored.
                    b.Property<decimal>("Latitude")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Longitude")
                        .HasColumnType("numeric");

                    // OrganisationID here backs an organisation's LeafletBoundaryCoords list. It
                    // is separate from the three single coordinate links that Organisation holds
                    // toward DbCoords.
                    b.Property<int?>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<int?>("ParkBorderID")
                        .HasColumnType("integer");

                    b.Property<int?>("SecondaryBorderID")
                        .HasColumnType("integer");

                    b.HasKey("DbCoordsID");

                    // Each nullable owner key gets its own index, which serves loading a shape's
                    // Vertices collection by that key.
                    b.HasIndex("DuckLakeID");

                    b.HasIndex("ForestZoneID");

                    b.HasIndex("OrganisationID");

                    b.HasIndex("ParkBorderID");

                    b.HasIndex("SecondaryBorderID");

                    b.ToTable("DbCoords");
                });

            // Holds only a required link to one CountryRoad, a UserID and two timestamps. It
            // cascades away when its road is deleted.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DeleteCountryRoad", b =>
                {
                    b.Property<int>("DeleteCountryRoadID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("DeleteCountryRoadID"));

                    b.Property<DateTime?>("ChangeAppliedDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("CountryRoadID")
                        .HasColumnType("integer");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("UserID")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("DeleteCountryRoadID");

                    b.HasIndex("CountryRoadID");

                    b.ToTable("DeleteCountryRoads");
                });

            // Same layout as DeleteCountryRoad, tied to a MapLocation instead of a road, and
            // likewise removed when that map location is deleted.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DeleteLot", b =>
                {
                    b.Property<int>("DeleteLotID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("DeleteLotID"));

                    b.Property<DateTime?>("ChangeAppliedUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("MapLocationID")
                        .HasColumnType("integer");

                    b.Property<string>("UserID")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("DeleteLotID");

                    b.HasIndex("MapLocationID");

                    b.ToTable("DeleteLots");
                });

            // DuckLake has nothing but its key and owning organisation. Its outline exists only as
            // the DbCoords rows whose DuckLakeID names it, so a lake with no such rows has no
            // points.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DuckLake", b =>
                {
                    b.Property<int>("DuckLakeID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("DuckLakeID"));

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.HasKey("DuckLakeID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("DuckLakes");
                });

            // Event's texts are not stored inline: name, description and both external-site button
            // values each point to a Translation row, giving four required foreign keys into the
            // same table.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Event", b =>
                {
                    b.Property<int>("EventID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("EventID"));

                    b.Property<bool>("AllowOnlineEnroll")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    // CurrentParticipants and MaxParticipants are plain integers with no check
                    // constraint. The schema sets no relation between them, so any limit must be
                    // kept by application code.
                    b.Property<int>("CurrentParticipants")
                        .HasColumnType("integer");

                    // Date is required, while StartingTimeUtc and EndingTimeUtc are nullable, so
                    // an event row can exist with a date but no times.
                    b.Property<DateTime>("Date")
                        .HasColumnType("timestamp with time zone");

                    // The doubled name follows the convention of navigation name plus principal
                    // key name: DescriptionTranslation plus TranslationID. The two button keys use
                    // the navigation names ExternalSiteButtonLink and ExternalSiteButtonText.
                    b.Property<int>("DescriptionTranslationTranslationID")
                        .HasColumnType("integer");

                    b.Property<DateTime?>("EndingTimeUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int>("ExternalSiteButtonLinkTranslationID")
                        .HasColumnType("integer");

                    b.Property<int>("ExternalSiteButtonTextTranslationID")
                        .HasColumnType("integer");

                    b.Property<bool>("HasButtonToExternalSite")
                        .HasColumnType("boolean");

                    b.Property<bool>("IsVisible")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Latitude")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Longitude")
                        .HasColumnType("numeric");

                    b.Property<string>("MarkerIconName")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("MaxParticipants")
                        .HasColumnType("integer");

                    b.Property<int>("NameTranslationTranslationID")
                        .HasColumnType("integer");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<string>("PictureKey")
                        .IsRequired()
                        .HasColumnType("text");

                    // RepeatsDaily and RepeatsWeekly are independent booleans. Nothing in the
                    // table prevents both from being true.
                    b.Property<bool>("RepeatsDaily")
                        .HasColumnType("boolean");

                    b.Property<bool>("RepeatsWeekly")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("StartingTimeUtc")
                        .HasColumnType("timestamp with time zone");

                    b.HasKey("EventID");

                    b.HasIndex("DescriptionTranslationTranslationID");

                    b.HasIndex("ExternalSiteButtonLinkTranslationID");

                    b.HasIndex("ExternalSiteButtonTextTranslationID");

                    b.HasIndex("NameTranslationTranslationID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("Events");
                });

            // FileKey holds one required Key string per row. Hotspot links to it through a
            // required, cascading relationship, so deleting a FileKey also deletes every hotspot
            // that uses it.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.FileKey", b =>
                {
                    b.Property<int>("FileKeyID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("FileKeyID"));

                    b.Property<string>("Key")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("FileKeyID");

                    b.ToTable("FileKeys");
                });

            // Same shape as DuckLake: a key and an owning organisation, with the outline kept in
            // DbCoords through ForestZoneID.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ForestZone", b =>
                {
                    b.Property<int>("ForestZoneID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("ForestZoneID"));

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.HasKey("ForestZoneID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("ForestZones");
                });

            // Hotspot extends the Event layout. It has four Translation links, a required FileKey,
            // an optional HotspotGroup, and seven days of opening times stored as owned values in
            // this same table; those are declared in the relationship pass.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Hotspot", b =>
                {
                    b.Property<int>("HotspotID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("HotspotID"));

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<bool>("DefaultVisible")
                        .HasColumnType("boolean");

                    b.Property<int>("DescriptionTranslationTranslationID")
                        .HasColumnType("integer");

                    b.Property<int>("ExternalSiteButtonLinkTranslationID")
                        .HasColumnType("integer");

                    b.Property<int>("ExternalSiteButtonTextTranslationID")
                        .HasColumnType("integer");

                    b.Property<int>("FileKeyID")
                        .HasColumnType("integer");

                    b.Property<bool>("HasButtonToExternalSite")
                        .HasColumnType("boolean");

                    b.Property<bool>("HasOpeningTimes")
                        .HasColumnType("boolean");

                    // HotspotGroupID is nullable, so a hotspot can stand outside any group.
                    b.Property<int?>("HotspotGroupID")
                        .HasColumnType("integer");

                    b.Property<bool>("IsVisible")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<decimal>("Latitude")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Longitude")
                        .HasColumnType("numeric");

                    b.Property<string>("MarkerIconName")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("NameTranslationTranslationID")
                        .HasColumnType("integer");

                    // Order is a plain integer with no unique index, so two hotspots can share a
                    // value, and any tie between them is left to the query.
                    b.Property<int>("Order")
                        .HasColumnType("integer");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<string>("PictureKey")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("HotspotID");

                    b.HasIndex("DescriptionTranslationTranslationID");

                    b.HasIndex("ExternalSiteButtonLinkTranslationID");

                    b.HasIndex("ExternalSiteButtonTextTranslationID");

                    b.HasIndex("FileKeyID");

                    b.HasIndex("HotspotGroupID");

                    b.HasIndex("NameTranslationTranslationID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("Hotspots");
                });

            // HotspotGroup has a nullable MarkerIconName next to a UsesDefaultIcon flag. On
            // Hotspot and Event the icon name is required instead.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.HotspotGroup", b =>
                {
                    b.Property<int>("HotspotGroupID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("HotspotGroupID"));

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("MarkerIconName")
                        .HasColumnType("text");

                    b.Property<int>("NameTranslationTranslationID")
                        .HasColumnType("integer");

                    b.Property<int>("Order")
                        .HasColumnType("integer");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<bool>("UsesDefaultIcon")
                        .HasColumnType("boolean");

                    b.HasKey("HotspotGroupID");

                    b.HasIndex("NameTranslationTranslationID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("HotspotGroups");
                });

            // MapLocation keeps its outline as required text in Vertices and a separate required
            // MarkerLocation text, and it is the table whose shape Up changes.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.MapLocation", b =>
                {
                    b.Property<int>("MapLocationID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("MapLocationID"));

                    // This is the column Up adds. IsRequired here matches nullable false there,
                    // and the text column type matches the type passed to AddColumn.
                    b.Property<string>("BuildingType")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<bool>("IsDeleted")
                        .HasColumnType("boolean");

                    b.Property<string>("MarkerLocation")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<string>("Vertices")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("MapLocationID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("MapLocations");
                });

            // NewCountryRoad holds a full road definition with its own Vertices and organisation.
            // It also has two nullable keys, StartPointConnectsToCountryRoadID and
            // EndPointConnectsToCountryRoadID, and each may reference a CountryRoad.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NewCountryRoad", b =>
                {
                    b.Property<int>("NewCountryRoadID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("NewCountryRoadID"));

                    b.Property<bool>("CarsAllowed")
                        .HasColumnType("boolean");

                    b.Property<DateTime?>("ChangeAppliedDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int?>("EndPointConnectsToCountryRoadID")
                        .HasColumnType("integer");

                    b.Property<bool>("IsOneWay")
                        .HasColumnType("boolean");

                    b.Property<int?>("MaxSpeed")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<int?>("StartPointConnectsToCountryRoadID")
                        .HasColumnType("integer");

                    b.Property<string>("Surface")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("UserID")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Vertices")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("NewCountryRoadID");

                    b.HasIndex("EndPointConnectsToCountryRoadID");

                    b.HasIndex("OrganisationID");

                    b.HasIndex("StartPointConnectsToCountryRoadID");

                    b.ToTable("NewCountryRoads");
                });

            // NewLot has the same text columns as MapLocation (Name, MarkerLocation, Vertices)
            // plus UserID and two timestamps. It has no BuildingType column, so the new column
            // exists only on MapLocations.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NewLot", b =>
                {
                    b.Property<int>("NewLotID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("NewLotID"));

                    b.Property<DateTime?>("ChangeAppliedUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("MarkerLocation")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<string>("UserID")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Vertices")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("NewLotID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("NewLots");
                });

            // Each row pairs a Token string with a Platform string for one organisation. There is
            // no unique index on Token, so registering the same token twice stores two rows.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NotificationToken", b =>
                {
                    b.Property<int>("NotificationTokenID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("NotificationTokenID"));

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<string>("Platform")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<DateTime>("RegisterDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("Token")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("NotificationTokenID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("NotificationTokens");
                });

            // Organisation is the table most others cascade from. Its three nullable coordinate
            // keys point into DbCoords, while DbCoords points back through OrganisationID for the
            // boundary list. Because both directions are nullable, either row can be inserted
            // first and the other key filled in afterwards.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    b.Property<int>("OrganisationID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("OrganisationID"));

                    b.Property<string>("CampingCity")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("CampingPostalCode")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("CampingStreet")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int?>("CentreCoordsDbCoordsID")
                        .HasColumnType("integer");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("CultureString")
                        .IsRequired()
                        .HasColumnType("text");

                    // DefaultZoom, MinimumZoom and MaximumZoom are plain integers. The schema does
                    // not keep DefaultZoom between the other two.
                    b.Property<int>("DefaultZoom")
                        .HasColumnType("integer");

                    b.Property<string>("EmailContact")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("EmailInvoice")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<bool>("ForceFluxRender")
                        .HasColumnType("boolean");

                    b.Property<string>("Identifier")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<bool>("IsDemo")
                        .HasColumnType("boolean");

                    // The boolean flags on the organisation are all non-nullable, so every row
                    // stores an explicit true or false for each of them.
                    b.Property<bool>("EvtaraEnabled")
                        .HasColumnType("boolean");

                    b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<int?>("MapImageBottomLeftCoordsDbCoordsID")
                        .HasColumnType("integer");

                    b.Property<string>("MapImagePictureKey")
                        .HasColumnType("text");

                    b.Property<int?>("MapImageTopRightCoordsDbCoordsID")
                        .HasColumnType("integer");

                    b.Property<int>("MaximumZoom")
                        .HasColumnType("integer");

                    b.Property<int>("MinimumZoom")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("NumberOfLots")
                        .HasColumnType("integer");

                    b.Property<string>("PhoneNumber")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("PictureKey")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<bool>("SentUpgradeRequest")
                        .HasColumnType("boolean");

                    // SoftDeleted is a plain flag. The row, and everything that cascades from it,
                    // stays in the database until a real delete.
                    b.Property<bool>("SoftDeleted")
                        .HasColumnType("boolean");

                    // The four Zoom16 bounds are independent integers. The schema does not require
                    // each minimum to be below its maximum.
                    b.Property<int>("Zoom16MaxX")
                        .HasColumnType("integer");

                    b.Property<int>("Zoom16MaxY")
                        .HasColumnType("integer");

                    b.Property<int>("Zoom16MinX")
                        .HasColumnType("integer");

                    b.Property<int>("Zoom16MinY")
                        .HasColumnType("integer");

                    b.HasKey("OrganisationID");

                    b.HasIndex("CentreCoordsDbCoordsID");

                    b.HasIndex("MapImageBottomLeftCoordsDbCoordsID");

                    b.HasIndex("MapImageTopRightCoordsDbCoordsID");

                    b.ToTable("Organisations");
                });

            // Same shape as DuckLake and ForestZone: a key and an organisation, with the outline
            // kept in DbCoords through ParkBorderID.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ParkBorder", b =>
                {
                    b.Property<int>("ParkBorderID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("ParkBorderID"));

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.HasKey("ParkBorderID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("ParkBorders");
                });

            // A second border type with the same layout, with its points linked through
            // SecondaryBorderID.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.SecondaryBorder", b =>
                {
                    b.Property<int>("SecondaryBorderID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("SecondaryBorderID"));

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.HasKey("SecondaryBorderID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("SecondaryBorders");
                });

            // Translation holds one required text per language, five in all, so a new row needs a
            // value for every language, even if only an empty string. Supporting another language
            // means another column and another migration.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Translation", b =>
                {
                    b.Property<int>("TranslationID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("TranslationID"));

                    b.Property<string>("DutchText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("EnglishText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("FrenchText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("GermanText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("SpanishText")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("TranslationID");

                    b.ToTable("Translations");
                });

            // From here on come the ASP.NET Core Identity tables with string keys. In the
            // relationships further down, the user side of each is ApplicationUser.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRole", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("text");

                    b.Property<string>("ConcurrencyStamp")
                        .IsConcurrencyToken()
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.Property<string>("NormalizedName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    b.HasKey("Id");

                    b.HasIndex("NormalizedName")
                        .IsUnique()
                        .HasDatabaseName("RoleNameIndex");

                    b.ToTable("AspNetRoles", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
                {
                    // Role claims and user claims use integer identity keys, unlike users and
                    // roles, which use string Ids.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("ClaimType")
                        .HasColumnType("text");

                    b.Property<string>("ClaimValue")
                        .HasColumnType("text");

                    b.Property<string>("RoleId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.ToTable("AspNetRoleClaims", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("Id"));

                    b.Property<string>("ClaimType")
                        .HasColumnType("text");

                    b.Property<string>("ClaimValue")
                        .HasColumnType("text");

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    b.ToTable("AspNetUserClaims", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
                {
                    // External logins are keyed by provider plus provider key, so one external
                    // account can be linked to only one user.
                    b.Property<string>("LoginProvider")
                        .HasColumnType("text");

                    b.Property<string>("ProviderKey")
                        .HasColumnType("text");

                    b.Property<string>("ProviderDisplayName")
                        .HasColumnType("text");

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("text");

                    // The index on UserId serves listing a user's logins, which the key alone
                    // cannot do because UserId is not part of it.
                    b.HasKey("LoginProvider", "ProviderKey");

                    b.HasIndex("UserId");

                    b.ToTable("AspNetUserLogins", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    // The composite key lets each user hold a given role at most once.
                    b.Property<string>("UserId")
                        .HasColumnType("text");

                    b.Property<string>("RoleId")
                        .HasColumnType("text");

                    b.HasKey("UserId", "RoleId");

                    b.HasIndex("RoleId");

                    b.ToTable("AspNetUserRoles", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    b.Property<string>("UserId")
                        .HasColumnType("text");

                    b.Property<string>("LoginProvider")
                        .HasColumnType("text");

                    b.Property<string>("Name")
                        .HasColumnType("text");

                    b.Property<string>("Value")
                        .HasColumnType("text");

                    // Tokens are keyed by user, provider and name, so each user holds one value
                    // per provider and token name, and a second insert with the same three values
                    // fails on the key.
                    b.HasKey("UserId", "LoginProvider", "Name");

                    b.ToTable("AspNetUserTokens", (string)null);
                });

            // Relationships are declared in a second pass, after every entity exists, so each
            // HasOne can name its target by string. Both sides of the join are required and
            // cascading: deleting a user or an organisation removes its link rows but nothing else
            // on the other side.
            modelBuilder.Entity("ApplicationUserOrganisation", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("ApplicationUsersId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", null)
                        .WithMany()
                        .HasForeignKey("OrganisationsOrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // This is a second link between users and organisations, separate from the join table.
            // Because it is required and cascading, deleting an organisation deletes every user
            // whose current organisation it is, even when that user also belongs to others through
            // the join table.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "CurrentOrganisation")
                        .WithMany("CurrentUsers")
                        .HasForeignKey("CurrentOrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CurrentOrganisation");
                });

            // Deleting a CountryRoad removes its ChangeCountryRoad rows. The navigation exists
            // only on the change row, since WithMany is empty, so CountryRoad has no collection of
            // its changes.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ChangeCountryRoad", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.CountryRoad", "CountryRoad")
                        .WithMany()
                        .HasForeignKey("CountryRoadID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CountryRoad");
                });

            // The same cascade for lots: deleting a MapLocation removes its ChangeLot rows, and
            // MapLocation has no collection of them.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ChangeLot", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.MapLocation", "MapLocation")
                        .WithMany()
                        .HasForeignKey("MapLocationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("MapLocation");
                });

            // Organisation.CountryRoads is the inverse collection. The cascades chain: deleting an
            // Organisation deletes its CountryRoads, and each of those deletes its
            // ChangeCountryRoad and DeleteCountryRoad rows.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.CountryRoad", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("CountryRoads")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            // None of the five owner links sets OnDelete or IsRequired, so each is optional under
            // EF Core's default for optional links. The database does not cascade or null these
            // keys, and EF Core clears them only for DbCoords rows it is tracking. A shape or
            // organisation that still has unloaded points named by one of these keys therefore
            // fails the foreign key check when deleted, even when that delete arrives as a cascade
            // from its organisation.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DbCoords", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.DuckLake", null)
                        .WithMany("Vertices")
                        .HasForeignKey("DuckLakeID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.ForestZone", null)
                        .WithMany("Vertices")
                        .HasForeignKey("ForestZoneID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", null)
                        .WithMany("LeafletBoundaryCoords")
                        .HasForeignKey("OrganisationID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.ParkBorder", null)
                        .WithMany("Vertices")
                        .HasForeignKey("ParkBorderID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.SecondaryBorder", null)
                        .WithMany("Vertices")
                        .HasForeignKey("SecondaryBorderID");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DeleteCountryRoad", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.CountryRoad", "CountryRoad")
                        .WithMany()
                        .HasForeignKey("CountryRoadID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CountryRoad");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DeleteLot", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.MapLocation", "MapLocation")
                        .WithMany()
                        .HasForeignKey("MapLocationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("MapLocation");
                });

            // DuckLake exposes Organisation, but WithMany is empty, so Organisation has no
            // collection of lakes. The organisation cascade reaches the lake, but not the lake's
            // DbCoords points.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DuckLake", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            // All five of Event's relationships are required and cascade. Deleting a Translation
            // row deletes every Event that uses it in any of the four roles, and PostgreSQL
            // accepts these several cascade paths into one table.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Event", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "DescriptionTranslation")
                        .WithMany()
                        .HasForeignKey("DescriptionTranslationTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "ExternalSiteButtonLink")
                        .WithMany()
                        .HasForeignKey("ExternalSiteButtonLinkTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "ExternalSiteButtonText")
                        .WithMany()
                        .HasForeignKey("ExternalSiteButtonTextTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "NameTranslation")
                        .WithMany()
                        .HasForeignKey("NameTranslationTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DescriptionTranslation");

                    b.Navigation("ExternalSiteButtonLink");

                    b.Navigation("ExternalSiteButtonText");

                    b.Navigation("NameTranslation");

                    b.Navigation("Organisation");
                });

            // Same relationship as DuckLake's: a required, cascading organisation with no inverse
            // collection.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ForestZone", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            // The four Translation links and the FileKey link cascade as on Event, so deleting any
            // one of those rows deletes the hotspot.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Hotspot", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "DescriptionTranslation")
                        .WithMany()
                        .HasForeignKey("DescriptionTranslationTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "ExternalSiteButtonLink")
                        .WithMany()
                        .HasForeignKey("ExternalSiteButtonLinkTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "ExternalSiteButtonText")
                        .WithMany()
                        .HasForeignKey("ExternalSiteButtonTextTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.FileKey", "FileKey")
                        .WithMany()
                        .HasForeignKey("FileKeyID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // HotspotGroup is the only optional link here and sets no OnDelete. A group
                    // that still has hotspots in the database cannot be deleted until their
                    // HotspotGroupID is cleared; EF Core clears it only for hotspots it has
                    // loaded.
                    b.HasOne("ZenvaVan.Shared.Models.Database.HotspotGroup", "HotspotGroup")
                        .WithMany("Hotspots")
                        .HasForeignKey("HotspotGroupID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "NameTranslation")
                        .WithMany()
                        .HasForeignKey("NameTranslationTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Organisation.Hotspots is the inverse collection, and this cascade removes an
                    // organisation's hotspots along with it.
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("Hotspots")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // OpeningTimes is an owned type mapped into the Hotspots table itself, so its
                    // values live in the hotspot's row rather than in a table of their own.
                    b.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTimes", "OpeningTimes", b1 =>
                        {
                            b1.Property<int>("HotspotID")
                                .HasColumnType("integer");

                            // The owner's key doubles as the owned type's key, so there is exactly
                            // one OpeningTimes per hotspot and no separate row to insert or
                            // delete.
                            b1.HasKey("HotspotID");

                            b1.ToTable("Hotspots");

                            b1.WithOwner()
                                .HasForeignKey("HotspotID");

                            // Each weekday is a nested owned OpeningTime, also stored in Hotspots
                            // and keyed by the same HotspotID, named OpeningTimesHotspotID at this
                            // level. By EF Core's naming convention the columns are prefixed with
                            // the path, for example OpeningTimes_Friday_StartTimeUtc, which gives
                            // 7 days times 3 properties, 21 columns.
                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Friday", b2 =>
                                {
                                    b2.Property<int>("OpeningTimesHotspotID")
                                        .HasColumnType("integer");

                                    b2.Property<bool>("AlwaysClosed")
                                        .HasColumnType("boolean");

                                    // TimeSpan maps to PostgreSQL interval. Both ends are
                                    // nullable, so a day can have AlwaysClosed false with no times
                                    // stored, and the schema sets no rule between the flag and the
                                    // times.
                                    b2.Property<TimeSpan?>("EndTimeUtc")
                                        .HasColumnType("interval");

                                    b2.Property<TimeSpan?>("StartTimeUtc")
                                        .HasColumnType("interval");

                                    b2.HasKey("OpeningTimesHotspotID");

                                    b2.ToTable("Hotspots");

                                    b2.WithOwner()
                                        .HasForeignKey("OpeningTimesHotspotID");
                                });

                            // Monday through Wednesday repeat the Friday block exactly; only the
                            // navigation name, and with it the column prefix, changes. The days
                            // appear in alphabetical order, not weekday order.
                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Monday", b2 =>
                                {
                                    b2.Property<int>("OpeningTimesHotspotID")
                                        .HasColumnType("integer");

                                    b2.Property<bool>("AlwaysClosed")
                                        .HasColumnType("boolean");

                                    b2.Property<TimeSpan?>("EndTimeUtc")
                                        .HasColumnType("interval");

                                    b2.Property<TimeSpan?>("StartTimeUtc")
                                        .HasColumnType("interval");

                                    b2.HasKey("OpeningTimesHotspotID");

                                    b2.ToTable("Hotspots");

                                    b2.WithOwner()
                                        .HasForeignKey("OpeningTimesHotspotID");
                                });

                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Saturday", b2 =>
                                {
                                    b2.Property<int>("OpeningTimesHotspotID")
                                        .HasColumnType("integer");

                                    b2.Property<bool>("AlwaysClosed")
                                        .HasColumnType("boolean");

                                    b2.Property<TimeSpan?>("EndTimeUtc")
                                        .HasColumnType("interval");

                                    b2.Property<TimeSpan?>("StartTimeUtc")
                                        .HasColumnType("interval");

                                    b2.HasKey("OpeningTimesHotspotID");

                                    b2.ToTable("Hotspots");

                                    b2.WithOwner()
                                        .HasForeignKey("OpeningTimesHotspotID");
                                });

                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Sunday", b2 =>
                                {
                                    b2.Property<int>("OpeningTimesHotspotID")
                                        .HasColumnType("integer");

                                    b2.Property<bool>("AlwaysClosed")
                                        .HasColumnType("boolean");

                                    b2.Property<TimeSpan?>("EndTimeUtc")
                                        .HasColumnType("interval");

                                    b2.Property<TimeSpan?>("StartTimeUtc")
                                        .HasColumnType("interval");

                                    b2.HasKey("OpeningTimesHotspotID");

                                    b2.ToTable("Hotspots");

                                    b2.WithOwner()
                                        .HasForeignKey("OpeningTimesHotspotID");
                                });

                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Thursday", b2 =>
                                {
                                    b2.Property<int>("OpeningTimesHotspotID")
                                        .HasColumnType("integer");

                                    b2.Property<bool>("AlwaysClosed")
                                        .HasColumnType("boolean");

                                    b2.Property<TimeSpan?>("EndTimeUtc")
                                        .HasColumnType("interval");

                                    b2.Property<TimeSpan?>("StartTimeUtc")
                                        .HasColumnType("interval");

                                    b2.HasKey("OpeningTimesHotspotID");

                                    b2.ToTable("Hotspots");

                                    b2.WithOwner()
                                        .HasForeignKey("OpeningTimesHotspotID");
                                });

                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Tuesday", b2 =>
                                {
                                    b2.Property<int>("OpeningTimesHotspotID")
                                        .HasColumnType("integer");

                                    b2.Property<bool>("AlwaysClosed")
                                        .HasColumnType("boolean");

                                    b2.Property<TimeSpan?>("EndTimeUtc")
                                        .HasColumnType("interval");

                                    b2.Property<TimeSpan?>("StartTimeUtc")
                                        .HasColumnType("interval");

                                    b2.HasKey("OpeningTimesHotspotID");

                                    b2.ToTable("Hotspots");

                                    b2.WithOwner()
                                        .HasForeignKey("OpeningTimesHotspotID");
                                });

                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Wednesday", b2 =>
                                {
                                    b2.Property<int>("OpeningTimesHotspotID")
                                        .HasColumnType("integer");

                                    b2.Property<bool>("AlwaysClosed")
                                        .HasColumnType("boolean");

                                    b2.Property<TimeSpan?>("EndTimeUtc")
                                        .HasColumnType("interval");

                                    b2.Property<TimeSpan?>("StartTimeUtc")
                                        .HasColumnType("interval");

                                    b2.HasKey("OpeningTimesHotspotID");

                                    b2.ToTable("Hotspots");

                                    b2.WithOwner()
                                        .HasForeignKey("OpeningTimesHotspotID");
                                });

                            // Each day is required, so EF Core expects all seven OpeningTime
                            // objects to be present whenever a hotspot is saved or loaded, even
                            // when their nullable time columns are empty.
                            b1.Navigation("Friday")
                                .IsRequired();

                            b1.Navigation("Monday")
                                .IsRequired();

                            b1.Navigation("Saturday")
                                .IsRequired();

                            b1.Navigation("Sunday")
                                .IsRequired();

                            b1.Navigation("Thursday")
                                .IsRequired();

                            b1.Navigation("Tuesday")
                                .IsRequired();

                            b1.Navigation("Wednesday")
                                .IsRequired();
                        });

                    b.Navigation("DescriptionTranslation");

                    b.Navigation("ExternalSiteButtonLink");

                    b.Navigation("ExternalSiteButtonText");

                    b.Navigation("FileKey");

                    b.Navigation("HotspotGroup");

                    b.Navigation("NameTranslation");

                    // OpeningTimes itself is also required, so the day values are stored whatever
                    // HasOpeningTimes says; the flag does not remove them.
                    b.Navigation("OpeningTimes")
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.HotspotGroup", b =>
                {
                    // The group's name comes from a required Translation with cascade, so deleting
                    // that translation deletes the group. Its Hotspots collection is declared in
                    // the navigation pass at the end.
                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "NameTranslation")
                        .WithMany()
                        .HasForeignKey("NameTranslationTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("NameTranslation");

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.MapLocation", b =>
                {
                    // Organisation.MapLocations is the inverse collection. Deleting an
                    // organisation cascades to its map locations and from those to their ChangeLot
                    // and DeleteLot rows.
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("MapLocations")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NewCountryRoad", b =>
                {
                    // The two CountryRoad links are optional with no OnDelete, so a CountryRoad
                    // that some NewCountryRoad still names in the database cannot be deleted until
                    // that key is cleared. Only the organisation link cascades.
                    b.HasOne("ZenvaVan.Shared.Models.Database.CountryRoad", "EndPointConnectsToCountryRoad")
                        .WithMany()
                        .HasForeignKey("EndPointConnectsToCountryRoadID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.CountryRoad", "StartPointConnectsToCountryRoad")
                        .WithMany()
                        .HasForeignKey("StartPointConnectsToCountryRoadID");

                    b.Navigation("EndPointConnectsToCountryRoad");

                    b.Navigation("Organisation");

                    b.Navigation("StartPointConnectsToCountryRoad");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NewLot", b =>
                {
                    // NewLot's only relationship is to its organisation; no key links it to a
                    // MapLocation.
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NotificationToken", b =>
                {
                    // Tokens cascade with their organisation, and Organisation has no collection
                    // of them because WithMany is empty.
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    // The three coordinate links are optional, with no inverse collection and no
                    // OnDelete. A DbCoords row used as a centre or map-image corner cannot be
                    // deleted while an organisation points at it, and deleting the organisation
                    // leaves those points in DbCoords.
                    b.HasOne("ZenvaVan.Shared.Models.Database.DbCoords", "CentreCoords")
                        .WithMany()
                        .HasForeignKey("CentreCoordsDbCoordsID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.DbCoords", "MapImageBottomLeftCoords")
                        .WithMany()
                        .HasForeignKey("MapImageBottomLeftCoordsDbCoordsID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.DbCoords", "MapImageTopRightCoords")
                        .WithMany()
                        .HasForeignKey("MapImageTopRightCoordsDbCoordsID");

                    b.Navigation("CentreCoords");

                    b.Navigation("MapImageBottomLeftCoords");

                    b.Navigation("MapImageTopRightCoords");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ParkBorder", b =>
                {
                    // Same required, cascading organisation link as the other shape types, with no
                    // inverse collection.
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.SecondaryBorder", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            // Role claims cascade from roles. In the blocks that follow, user claims, logins,
            // roles and tokens all cascade from ApplicationUser, so deleting a user removes all of
            // its identity rows.
            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
                {
                    b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    // User roles depend on both a role and a user, and deleting either one removes
                    // the link row.
                    b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The final pass declares collection navigations on the principal side. Each Vertices
            // collection is filled from the DbCoords rows whose matching owner key equals the
            // shape's ID.
            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DuckLake", b =>
                {
                    b.Navigation("Vertices");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ForestZone", b =>
                {
                    b.Navigation("Vertices");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.HotspotGroup", b =>
                {
                    // The inverse of Hotspot.HotspotGroup. It lists only hotspots whose nullable
                    // HotspotGroupID equals this group's key.
                    b.Navigation("Hotspots");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    // These five collections are the inverse sides of relationships declared
                    // earlier. Links declared with an empty WithMany, such as those from Event or
                    // NotificationToken, have no collection here.
                    b.Navigation("CountryRoads");

                    b.Navigation("CurrentUsers");

                    b.Navigation("Hotspots");

                    b.Navigation("LeafletBoundaryCoords");

                    b.Navigation("MapLocations");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ParkBorder", b =>
                {
                    b.Navigation("Vertices");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.SecondaryBorder", b =>
                {
                    b.Navigation("Vertices");
                });
#pragma warning restore 612, 618
        }
    }
}
