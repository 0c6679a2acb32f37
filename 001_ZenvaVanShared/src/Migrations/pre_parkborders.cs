/*
 * Up drops the two point tables and reuses several old columns under new names. It adds
 * organisation settings and translation references, and converts event and hotspot coordinates
 * from double precision to numeric. It also creates thirteen tables for user-organisation links,
 * lot and road changes, zones, coordinates, translations and hotspot groups. Down undoes each step
 * in reverse, but anything Up dropped comes back empty or filled with defaults, not with its old
 * data. In both directions, keys on renamed columns are dropped before the renames, tables are
 * created after the tables they reference, and the Organisations keys into DbCoords are added last
 * and dropped first.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <summary>
    /// The steps between event_nullable and parkborders, which the history did not keep, in one:
    /// Up takes event_nullable's schema to the one parkborders builds on, and Down takes it back.
    /// Made by EF Core's model differ and C# migrations generator from event_nullable's target
    /// model to parkborders' target model without ParkBorders and DbCoords.ParkBorderID.
    /// </summary>
    public partial class pre_parkborders : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The user key is dropped because its column is renamed to CurrentOrganisationID
            // below. A rename keeps a constraint under its old name, so Up drops it here and adds
            // FK_AspNetUsers_Organisations_CurrentOrganisationID near the end, again with cascade
            // delete.
            migrationBuilder.DropForeignKey(
                name: "FK_AspNetUsers_Organisations_OrganisationID",
                table: "AspNetUsers");

            // The Events key to FileKeys is not recreated. Its column becomes
            // NameTranslationTranslationID and is later keyed to Translations, so keeping this key
            // would make the same column point at FileKeys and Translations at once.
            migrationBuilder.DropForeignKey(
                name: "FK_Events_FileKeys_FileKeyID",
                table: "Events");

            // Dropping these two tables deletes all their points with them. Nothing in Up copies
            // those rows into the text columns that take their place, so the coordinates they held
            // are gone after Up, and Down recreates both tables empty.
            migrationBuilder.DropTable(
                name: "MapLocations_Vertices");

            migrationBuilder.DropTable(
                name: "Organisations_BoundaryCoords");

            // The inline marker coordinates are dropped rather than converted. The required
            // MarkerLocation text column added further down starts with the default for each
            // existing map location.
            migrationBuilder.DropColumn(
                name: "MarkerLocation_Latitude",
                table: "MapLocations");

            migrationBuilder.DropColumn(
                name: "MarkerLocation_Longitude",
                table: "MapLocations");

            // Hotspots loses its own Name and Description, whose text is not moved into the new
            // translation references, along with five of its seven weekday columns. The Tuesday
            // and Wednesday columns survive only by being renamed below.
            migrationBuilder.DropColumn(
                name: "Description",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "Name",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Friday",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Monday",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Saturday",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Sunday",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Thursday",
                table: "Hotspots");

            // A rename keeps the stored values and the column type. After Up, every
            // SentUpgradeRequest value is what HasNotificationsEnabled held, and every
            // ForceFluxRender value is the old HasMarkersEnabled. Both are still required
            // booleans.
            migrationBuilder.RenameColumn(
                name: "HasNotificationsEnabled",
                table: "Organisations",
                newName: "SentUpgradeRequest");

            migrationBuilder.RenameColumn(
                name: "HasMarkersEnabled",
                table: "Organisations",
                newName: "ForceFluxRender");

            // Each map location's Address text becomes its Vertices value unchanged. Until the
            // application writes new vertices, the column holds the old address strings.
            migrationBuilder.RenameColumn(
                name: "Address",
                table: "MapLocations",
                newName: "Vertices");

            // Hotspots reuses its last two weekday columns: the Wednesday text becomes PictureKey
            // and the Tuesday text becomes MarkerIconName. Both keep their values and their NOT
            // NULL rule.
            migrationBuilder.RenameColumn(
                name: "OpeningTimes_Wednesday",
                table: "Hotspots",
                newName: "PictureKey");

            migrationBuilder.RenameColumn(
                name: "OpeningTimes_Tuesday",
                table: "Hotspots",
                newName: "MarkerIconName");

            // The three Events renames work the same way. Name text becomes PictureKey,
            // Description text becomes MarkerIconName, and the FileKeyID integers become
            // NameTranslationTranslationID, which is the only Events translation reference that is
            // renamed rather than added.
            migrationBuilder.RenameColumn(
                name: "Name",
                table: "Events",
                newName: "PictureKey");

            migrationBuilder.RenameColumn(
                name: "FileKeyID",
                table: "Events",
                newName: "NameTranslationTranslationID");

            migrationBuilder.RenameColumn(
                name: "Description",
                table: "Events",
                newName: "MarkerIconName");

            // Renaming the index, rather than dropping and recreating it, keeps the existing index
            // on the renamed column and only brings its name into line. For the same reason,
            // Events gets no new IX_ index for NameTranslationTranslationID further down.
            migrationBuilder.RenameIndex(
                name: "IX_Events_FileKeyID",
                table: "Events",
                newName: "IX_Events_NameTranslationTranslationID");

            // Values carry over, so each user keeps the same single required organisation, now
            // under CurrentOrganisationID. Links from a user to any number of organisations go in
            // ApplicationUserOrganisation, created below.
            migrationBuilder.RenameColumn(
                name: "OrganisationID",
                table: "AspNetUsers",
                newName: "CurrentOrganisationID");

            // The index follows the column rename, so lookups of users by organisation keep their
            // index under the new name.
            migrationBuilder.RenameIndex(
                name: "IX_AspNetUsers_OrganisationID",
                table: "AspNetUsers",
                newName: "IX_AspNetUsers_CurrentOrganisationID");

            // Each required column added to a table that may already hold rows carries a default.
            // PostgreSQL fills that default into every existing row as the column is added, and
            // adding a NOT NULL column without one fails when the table is not empty. Every
            // required column Up adds below pairs nullable: false with a defaultValue for this
            // reason.
            migrationBuilder.AddColumn<string>(
                name: "CampingCity",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "CampingPostalCode",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "CampingStreet",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            // The centre reference is a nullable integer with no default, so every existing
            // organisation starts with no centre. The same holds for the two map-image corner
            // references. Their keys to DbCoords are added only at the very end of Up, after
            // DbCoords exists.
            migrationBuilder.AddColumn<int>(
                name: "CentreCoordsDbCoordsID",
                table: "Organisations",
                type: "integer",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "CultureString",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            // DefaultZoom, MaximumZoom, MinimumZoom, NumberOfLots and the four Zoom16 bounds are
            // required integers, so each existing organisation receives the default in all eight.
            migrationBuilder.AddColumn<int>(
                name: "DefaultZoom",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<string>(
                name: "EmailContact",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "EmailInvoice",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            // EvtaraEnabled is a required boolean, and existing organisations receive it as false.
            migrationBuilder.AddColumn<bool>(
                name: "EvtaraEnabled",
                table: "Organisations",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "Identifier",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<int>(
                name: "MapImageBottomLeftCoordsDbCoordsID",
                table: "Organisations",
                type: "integer",
                nullable: true);

            // MapImagePictureKey is the only new text column on Organisations that may be NULL,
            // and so the only one added without a default.
            migrationBuilder.AddColumn<string>(
                name: "MapImagePictureKey",
                table: "Organisations",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "MapImageTopRightCoordsDbCoordsID",
                table: "Organisations",
                type: "integer",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "MaximumZoom",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "MinimumZoom",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "NumberOfLots",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<string>(
                name: "PhoneNumber",
                table: "Organisations",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<int>(
                name: "Zoom16MaxX",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "Zoom16MaxY",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "Zoom16MinX",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "Zoom16MinY",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // Both new MapLocations columns are required, so each existing map location receives
            // the defaults. MarkerLocation replaces the two dropped marker coordinate columns with
            // a single text value.
            migrationBuilder.AddColumn<bool>(
                name: "IsDeleted",
                table: "MapLocations",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<string>(
                name: "MarkerLocation",
                table: "MapLocations",
                type: "text",
                nullable: false,
                defaultValue: "");

            // The hotspot coordinates change type in place. PostgreSQL casts each stored double
            // precision value to numeric, and from then on numeric keeps decimal digits exactly,
            // so a value written as 4.35 is stored as 4.35 rather than the nearest binary
            // fraction. The CLR type moves from double to decimal to match.
            migrationBuilder.AlterColumn<decimal>(
                name: "Longitude",
                table: "Hotspots",
                type: "numeric",
                nullable: false,
                oldClrType: typeof(double),
                oldType: "double precision");

            migrationBuilder.AlterColumn<decimal>(
                name: "Latitude",
                table: "Hotspots",
                type: "numeric",
                nullable: false,
                oldClrType: typeof(double),
                oldType: "double precision");

            // Four translation references are added to Hotspots as required integers: Name,
            // Description, and the external-site button's text and link. Existing hotspots receive
            // the default in each. The keys tying them to Translations are added near the end of
            // Up, once Translations exists, each with cascade delete.
            migrationBuilder.AddColumn<int>(
                name: "DescriptionTranslationTranslationID",
                table: "Hotspots",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ExternalSiteButtonLinkTranslationID",
                table: "Hotspots",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ExternalSiteButtonTextTranslationID",
                table: "Hotspots",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // Both feature flags start as false for existing hotspots. HasOpeningTimes sits beside
            // the per-day columns below, with no database rule linking them.
            migrationBuilder.AddColumn<bool>(
                name: "HasButtonToExternalSite",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "HasOpeningTimes",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // HotspotGroupID is the only nullable addition among the hotspot references, so a
            // hotspot may belong to no group. Its key to HotspotGroups is added after that table
            // is created and carries no delete rule.
            migrationBuilder.AddColumn<int>(
                name: "HotspotGroupID",
                table: "Hotspots",
                type: "integer",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "NameTranslationTranslationID",
                table: "Hotspots",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // Each weekday now takes three columns: a required AlwaysClosed flag that defaults to
            // false, and nullable start and end times. The times are stored as interval, the
            // PostgreSQL type Npgsql uses for TimeSpan, so a TimeSpan of 8 hours 30 minutes is
            // stored as 08:30:00. Existing hotspots start with NULL in all fourteen time columns.
            migrationBuilder.AddColumn<bool>(
                name: "OpeningTimes_Friday_AlwaysClosed",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Friday_EndTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Friday_StartTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OpeningTimes_Monday_AlwaysClosed",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Monday_EndTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Monday_StartTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OpeningTimes_Saturday_AlwaysClosed",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Saturday_EndTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Saturday_StartTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OpeningTimes_Sunday_AlwaysClosed",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Sunday_EndTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Sunday_StartTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OpeningTimes_Thursday_AlwaysClosed",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Thursday_EndTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Thursday_StartTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OpeningTimes_Tuesday_AlwaysClosed",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Tuesday_EndTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Tuesday_StartTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "OpeningTimes_Wednesday_AlwaysClosed",
                table: "Hotspots",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Wednesday_EndTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            migrationBuilder.AddColumn<TimeSpan>(
                name: "OpeningTimes_Wednesday_StartTimeUtc",
                table: "Hotspots",
                type: "interval",
                nullable: true);

            // Order is required, and every existing hotspot receives the same default value. They
            // all tie on it until the application assigns distinct values.
            migrationBuilder.AddColumn<int>(
                name: "Order",
                table: "Hotspots",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            // The Events coordinates go through the same double precision to numeric cast as the
            // hotspot coordinates above.
            migrationBuilder.AlterColumn<decimal>(
                name: "Longitude",
                table: "Events",
                type: "numeric",
                nullable: false,
                oldClrType: typeof(double),
                oldType: "double precision");

            migrationBuilder.AlterColumn<decimal>(
                name: "Latitude",
                table: "Events",
                type: "numeric",
                nullable: false,
                oldClrType: typeof(double),
                oldType: "double precision");

            // Date becomes NOT NULL. The default given is DateTime's minimum value, 1 January of
            // year 1 at midnight with Kind Unspecified, and it becomes part of the column
            // definition for inserts that omit Date.
            migrationBuilder.AlterColumn<DateTime>(
                name: "Date",
                table: "Events",
                type: "timestamp with time zone",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone",
                oldNullable: true);

            // With these three required integers plus the renamed NameTranslationTranslationID,
            // each event ends up with four references to Translations. All four are keyed with
            // cascade delete near the end of Up, and existing events receive the default in the
            // three new columns.
            migrationBuilder.AddColumn<int>(
                name: "DescriptionTranslationTranslationID",
                table: "Events",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ExternalSiteButtonLinkTranslationID",
                table: "Events",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "ExternalSiteButtonTextTranslationID",
                table: "Events",
                type: "integer",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<bool>(
                name: "HasButtonToExternalSite",
                table: "Events",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // Users get a required CultureString, filled with the default for existing accounts,
            // alongside the one added to Organisations above.
            migrationBuilder.AddColumn<string>(
                name: "CultureString",
                table: "AspNetUsers",
                type: "text",
                nullable: false,
                defaultValue: "");

            // ApplicationUserOrganisation links users and organisations many-to-many. Its
            // two-column key allows each user-organisation pair only once. Both keys cascade, so
            // deleting a user or an organisation removes only that side's link rows.
            migrationBuilder.CreateTable(
                name: "ApplicationUserOrganisation",
                columns: table => new
                {
                    ApplicationUsersId = table.Column<string>(type: "text", nullable: false),
                    OrganisationsOrganisationID = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    // ApplicationUsersId leads the two-column key, so lookups by user use the
                    // key's own index. OrganisationsOrganisationID gets
                    // IX_ApplicationUserOrganisation_OrganisationsOrganisationID further down.
                    table.PrimaryKey("PK_ApplicationUserOrganisation", x => new { x.ApplicationUsersId, x.OrganisationsOrganisationID });
                    table.ForeignKey(
                        name: "FK_ApplicationUserOrganisation_AspNetUsers_ApplicationUsersId",
                        column: x => x.ApplicationUsersId,
                        principalTable: "AspNetUsers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // This constraint name and the StartPointConnectsToCountryRoa~ key further
                    // down are cut to exactly 63 characters, PostgreSQL's identifier limit, and
                    // end in a tilde. Any operation that addresses them by name must use the
                    // shortened form. The EndPoint key's full name is itself exactly 63
                    // characters, so it is kept whole.
                    table.ForeignKey(
                        name: "FK_ApplicationUserOrganisation_Organisations_OrganisationsOrga~",
                        column: x => x.OrganisationsOrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each ChangeLots row names one map location through a required MapLocationID with
            // cascade delete, so deleting the map location deletes its change rows. UserID is
            // plain required text with no key to AspNetUsers, so deleting a user leaves these rows
            // in place. ChangeAppliedUtc stays NULL until something sets it.
            migrationBuilder.CreateTable(
                name: "ChangeLots",
                columns: table => new
                {
                    ChangeLotID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    MapLocationID = table.Column<int>(type: "integer", nullable: false),
                    ChangeAppliedUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    NewName = table.Column<string>(type: "text", nullable: false),
                    UserID = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ChangeLots", x => x.ChangeLotID);
                    table.ForeignKey(
                        name: "FK_ChangeLots_MapLocations_MapLocationID",
                        column: x => x.MapLocationID,
                        principalTable: "MapLocations",
                        principalColumn: "MapLocationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // CountryRoads keeps each road's geometry in one required Vertices text column rather
            // than a child table of points. MaxSpeed is its only nullable column, and deleting the
            // owning organisation cascades to its roads.
            migrationBuilder.CreateTable(
                name: "CountryRoads",
                columns: table => new
                {
                    CountryRoadID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    CarsAllowed = table.Column<bool>(type: "boolean", nullable: false),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    IsOneWay = table.Column<bool>(type: "boolean", nullable: false),
                    MaxSpeed = table.Column<int>(type: "integer", nullable: true),
                    Name = table.Column<string>(type: "text", nullable: false),
                    Surface = table.Column<string>(type: "text", nullable: false),
                    Vertices = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CountryRoads", x => x.CountryRoadID);
                    table.ForeignKey(
                        name: "FK_CountryRoads_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // DeleteLots follows ChangeLots, with a cascading MapLocationID, a text UserID with no
            // key and a nullable ChangeAppliedUtc, but has no name field.
            migrationBuilder.CreateTable(
                name: "DeleteLots",
                columns: table => new
                {
                    DeleteLotID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    MapLocationID = table.Column<int>(type: "integer", nullable: false),
                    ChangeAppliedUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    UserID = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeleteLots", x => x.DeleteLotID);
                    table.ForeignKey(
                        name: "FK_DeleteLots_MapLocations_MapLocationID",
                        column: x => x.MapLocationID,
                        principalTable: "MapLocations",
                        principalColumn: "MapLocationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // DuckLakes and ForestZones hold only their own id and a cascading organisation. Their
            // coordinates are DbCoords rows that point back at them, which is why both tables are
            // created before DbCoords.
            migrationBuilder.CreateTable(
                name: "DuckLakes",
                columns: table => new
                {
                    DuckLakeID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DuckLakes", x => x.DuckLakeID);
                    table.ForeignKey(
                        name: "FK_DuckLakes_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "ForestZones",
                columns: table => new
                {
                    ForestZoneID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ForestZones", x => x.ForestZoneID);
                    table.ForeignKey(
                        name: "FK_ForestZones_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // NewLots differs from the other two lot tables in two ways: it points at an
            // organisation instead of a map location, and it carries its own Name, MarkerLocation
            // and Vertices text, all required.
            migrationBuilder.CreateTable(
                name: "NewLots",
                columns: table => new
                {
                    NewLotID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    ChangeAppliedUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    MarkerLocation = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    UserID = table.Column<string>(type: "text", nullable: false),
                    Vertices = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NewLots", x => x.NewLotID);
                    table.ForeignKey(
                        name: "FK_NewLots_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Translations references no other table, so it can be created here, before
            // HotspotGroups and before the Events and Hotspots keys that need it. Every key into
            // it cascades. Deleting the row used as an event's description deletes that event, and
            // deleting one used as a group's name deletes that group. However, if hotspots still
            // name that group, their NoAction key stops the whole delete.
            migrationBuilder.CreateTable(
                name: "Translations",
                columns: table => new
                {
                    TranslationID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    DutchText = table.Column<string>(type: "text", nullable: false),
                    EnglishText = table.Column<string>(type: "text", nullable: false),
                    FrenchText = table.Column<string>(type: "text", nullable: false),
                    GermanText = table.Column<string>(type: "text", nullable: false),
                    SpanishText = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Translations", x => x.TranslationID);
                });

            // ChangeCountryRoads is created after CountryRoads because each row names one road
            // through a required CountryRoadID with cascade delete. It repeats the road's
            // CarsAllowed, IsOneWay, MaxSpeed, Name and Surface columns, adds FlipRoadDirection,
            // and leaves ChangeAppliedDateUtc NULL until set. The road tables name that column
            // ChangeAppliedDateUtc, while the lot tables use ChangeAppliedUtc.
            migrationBuilder.CreateTable(
                name: "ChangeCountryRoads",
                columns: table => new
                {
                    ChangeCountryRoadID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    CountryRoadID = table.Column<int>(type: "integer", nullable: false),
                    CarsAllowed = table.Column<bool>(type: "boolean", nullable: false),
                    ChangeAppliedDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    FlipRoadDirection = table.Column<bool>(type: "boolean", nullable: false),
                    IsOneWay = table.Column<bool>(type: "boolean", nullable: false),
                    MaxSpeed = table.Column<int>(type: "integer", nullable: true),
                    Name = table.Column<string>(type: "text", nullable: false),
                    Surface = table.Column<string>(type: "text", nullable: false),
                    UserID = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    // Deleting a road deletes all of its change rows, applied or not, because the
                    // key does not look at ChangeAppliedDateUtc.
                    table.PrimaryKey("PK_ChangeCountryRoads", x => x.ChangeCountryRoadID);
                    table.ForeignKey(
                        name: "FK_ChangeCountryRoads_CountryRoads_CountryRoadID",
                        column: x => x.CountryRoadID,
                        principalTable: "CountryRoads",
                        principalColumn: "CountryRoadID",
                        onDelete: ReferentialAction.Cascade);
                });

            // DeleteCountryRoads does for roads what DeleteLots does for lots: a cascading
            // CountryRoadID, a text UserID with no key, and a nullable ChangeAppliedDateUtc.
            migrationBuilder.CreateTable(
                name: "DeleteCountryRoads",
                columns: table => new
                {
                    DeleteCountryRoadID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    CountryRoadID = table.Column<int>(type: "integer", nullable: false),
                    ChangeAppliedDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    UserID = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeleteCountryRoads", x => x.DeleteCountryRoadID);
                    table.ForeignKey(
                        name: "FK_DeleteCountryRoads_CountryRoads_CountryRoadID",
                        column: x => x.CountryRoadID,
                        principalTable: "CountryRoads",
                        principalColumn: "CountryRoadID",
                        onDelete: ReferentialAction.Cascade);
                });

            // NewCountryRoads can name the existing roads its start and end points connect to.
            // Both references may be NULL and have no delete rule, so a CountryRoads row cannot be
            // deleted while any NewCountryRoads row still refers to it. The organisation key
            // cascades, as in the other organisation-owned tables.
            migrationBuilder.CreateTable(
                name: "NewCountryRoads",
                columns: table => new
                {
                    NewCountryRoadID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    EndPointConnectsToCountryRoadID = table.Column<int>(type: "integer", nullable: true),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    StartPointConnectsToCountryRoadID = table.Column<int>(type: "integer", nullable: true),
                    CarsAllowed = table.Column<bool>(type: "boolean", nullable: false),
                    ChangeAppliedDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    IsOneWay = table.Column<bool>(type: "boolean", nullable: false),
                    MaxSpeed = table.Column<int>(type: "integer", nullable: true),
                    Name = table.Column<string>(type: "text", nullable: false),
                    Surface = table.Column<string>(type: "text", nullable: false),
                    UserID = table.Column<string>(type: "text", nullable: false),
                    Vertices = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NewCountryRoads", x => x.NewCountryRoadID);
                    table.ForeignKey(
                        name: "FK_NewCountryRoads_CountryRoads_EndPointConnectsToCountryRoadID",
                        column: x => x.EndPointConnectsToCountryRoadID,
                        principalTable: "CountryRoads",
                        principalColumn: "CountryRoadID");
                    table.ForeignKey(
                        name: "FK_NewCountryRoads_CountryRoads_StartPointConnectsToCountryRoa~",
                        column: x => x.StartPointConnectsToCountryRoadID,
                        principalTable: "CountryRoads",
                        principalColumn: "CountryRoadID");
                    table.ForeignKey(
                        name: "FK_NewCountryRoads_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // DbCoords may point at a duck lake, a forest zone and an organisation. Each reference
            // is nullable and none has a delete rule, so a row with all three NULL is accepted,
            // and a lake, zone or organisation cannot be deleted while coordinate rows still
            // reference it. Latitude and Longitude are numeric from the start, matching the
            // converted event and hotspot columns.
            migrationBuilder.CreateTable(
                name: "DbCoords",
                columns: table => new
                {
                    DbCoordsID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    DuckLakeID = table.Column<int>(type: "integer", nullable: true),
                    ForestZoneID = table.Column<int>(type: "integer", nullable: true),
                    Latitude = table.Column<decimal>(type: "numeric", nullable: false),
                    Longitude = table.Column<decimal>(type: "numeric", nullable: false),
                    OrganisationID = table.Column<int>(type: "integer", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DbCoords", x => x.DbCoordsID);
                    table.ForeignKey(
                        name: "FK_DbCoords_DuckLakes_DuckLakeID",
                        column: x => x.DuckLakeID,
                        principalTable: "DuckLakes",
                        principalColumn: "DuckLakeID");
                    table.ForeignKey(
                        name: "FK_DbCoords_ForestZones_ForestZoneID",
                        column: x => x.ForestZoneID,
                        principalTable: "ForestZones",
                        principalColumn: "ForestZoneID");
                    // This key is what makes Organisations and DbCoords reference each other, once
                    // the three Organisations keys into DbCoords are added at the end of Up.
                    table.ForeignKey(
                        name: "FK_DbCoords_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID");
                });

            // HotspotGroups needs both Organisations and Translations, so it is created after
            // Translations. Its MarkerIconName may be NULL here, and the Hotspots key to this
            // table is only added near the end of Up.
            migrationBuilder.CreateTable(
                name: "HotspotGroups",
                columns: table => new
                {
                    HotspotGroupID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    NameTranslationTranslationID = table.Column<int>(type: "integer", nullable: false),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    LastUpdateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    MarkerIconName = table.Column<string>(type: "text", nullable: true),
                    Order = table.Column<int>(type: "integer", nullable: false),
                    UsesDefaultIcon = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HotspotGroups", x => x.HotspotGroupID);
                    table.ForeignKey(
                        name: "FK_HotspotGroups_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_HotspotGroups_Translations_NameTranslationTranslationID",
                        column: x => x.NameTranslationTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each new foreign-key column that does not lead its table's primary key gets an index
            // here. Events.NameTranslationTranslationID has no CreateIndex call because its index
            // was renamed above. ApplicationUsersId needs none because it leads its table's key.
            migrationBuilder.CreateIndex(
                name: "IX_Organisations_CentreCoordsDbCoordsID",
                table: "Organisations",
                column: "CentreCoordsDbCoordsID");

            migrationBuilder.CreateIndex(
                name: "IX_Organisations_MapImageBottomLeftCoordsDbCoordsID",
                table: "Organisations",
                column: "MapImageBottomLeftCoordsDbCoordsID");

            migrationBuilder.CreateIndex(
                name: "IX_Organisations_MapImageTopRightCoordsDbCoordsID",
                table: "Organisations",
                column: "MapImageTopRightCoordsDbCoordsID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_DescriptionTranslationTranslationID",
                table: "Hotspots",
                column: "DescriptionTranslationTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_ExternalSiteButtonLinkTranslationID",
                table: "Hotspots",
                column: "ExternalSiteButtonLinkTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_ExternalSiteButtonTextTranslationID",
                table: "Hotspots",
                column: "ExternalSiteButtonTextTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_HotspotGroupID",
                table: "Hotspots",
                column: "HotspotGroupID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_NameTranslationTranslationID",
                table: "Hotspots",
                column: "NameTranslationTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Events_DescriptionTranslationTranslationID",
                table: "Events",
                column: "DescriptionTranslationTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Events_ExternalSiteButtonLinkTranslationID",
                table: "Events",
                column: "ExternalSiteButtonLinkTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Events_ExternalSiteButtonTextTranslationID",
                table: "Events",
                column: "ExternalSiteButtonTextTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_ApplicationUserOrganisation_OrganisationsOrganisationID",
                table: "ApplicationUserOrganisation",
                column: "OrganisationsOrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_ChangeCountryRoads_CountryRoadID",
                table: "ChangeCountryRoads",
                column: "CountryRoadID");

            migrationBuilder.CreateIndex(
                name: "IX_ChangeLots_MapLocationID",
                table: "ChangeLots",
                column: "MapLocationID");

            migrationBuilder.CreateIndex(
                name: "IX_CountryRoads_OrganisationID",
                table: "CountryRoads",
                column: "OrganisationID");

            // DbCoords gets an index on each of its three optional references, so deleting a lake,
            // zone or organisation can check quickly for coordinate rows that still point at it.
            migrationBuilder.CreateIndex(
                name: "IX_DbCoords_DuckLakeID",
                table: "DbCoords",
                column: "DuckLakeID");

            migrationBuilder.CreateIndex(
                name: "IX_DbCoords_ForestZoneID",
                table: "DbCoords",
                column: "ForestZoneID");

            migrationBuilder.CreateIndex(
                name: "IX_DbCoords_OrganisationID",
                table: "DbCoords",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_DeleteCountryRoads_CountryRoadID",
                table: "DeleteCountryRoads",
                column: "CountryRoadID");

            migrationBuilder.CreateIndex(
                name: "IX_DeleteLots_MapLocationID",
                table: "DeleteLots",
                column: "MapLocationID");

            migrationBuilder.CreateIndex(
                name: "IX_DuckLakes_OrganisationID",
                table: "DuckLakes",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_ForestZones_OrganisationID",
                table: "ForestZones",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_HotspotGroups_NameTranslationTranslationID",
                table: "HotspotGroups",
                column: "NameTranslationTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_HotspotGroups_OrganisationID",
                table: "HotspotGroups",
                column: "OrganisationID");

            // The indexes on the two connection columns also let PostgreSQL find referencing rows
            // when a CountryRoads row is deleted, which is the check the NoAction keys make.
            migrationBuilder.CreateIndex(
                name: "IX_NewCountryRoads_EndPointConnectsToCountryRoadID",
                table: "NewCountryRoads",
                column: "EndPointConnectsToCountryRoadID");

            migrationBuilder.CreateIndex(
                name: "IX_NewCountryRoads_OrganisationID",
                table: "NewCountryRoads",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_NewCountryRoads_StartPointConnectsToCountryRoadID",
                table: "NewCountryRoads",
                column: "StartPointConnectsToCountryRoadID");

            migrationBuilder.CreateIndex(
                name: "IX_NewLots_OrganisationID",
                table: "NewLots",
                column: "OrganisationID");

            // The keys held back from the start of Up, and those on the new columns, are added now
            // that every target table exists. PostgreSQL checks all existing rows against a
            // foreign key as it is added, so each referencing value must already match a row in
            // the target table at this point.
            migrationBuilder.AddForeignKey(
                name: "FK_AspNetUsers_Organisations_CurrentOrganisationID",
                table: "AspNetUsers",
                column: "CurrentOrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID",
                onDelete: ReferentialAction.Cascade);

            // All four Events keys to Translations cascade, so deleting one translation deletes
            // every event that uses it in any of the four roles. For example, a button text shared
            // by ten events removes all ten.
            migrationBuilder.AddForeignKey(
                name: "FK_Events_Translations_DescriptionTranslationTranslationID",
                table: "Events",
                column: "DescriptionTranslationTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Events_Translations_ExternalSiteButtonLinkTranslationID",
                table: "Events",
                column: "ExternalSiteButtonLinkTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Events_Translations_ExternalSiteButtonTextTranslationID",
                table: "Events",
                column: "ExternalSiteButtonTextTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Events_Translations_NameTranslationTranslationID",
                table: "Events",
                column: "NameTranslationTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            // No onDelete is given, so EF Core's default ReferentialAction.NoAction applies. A
            // hotspot group cannot be deleted while any hotspot's HotspotGroupID still names it;
            // setting those values to NULL first lets the delete go through.
            migrationBuilder.AddForeignKey(
                name: "FK_Hotspots_HotspotGroups_HotspotGroupID",
                table: "Hotspots",
                column: "HotspotGroupID",
                principalTable: "HotspotGroups",
                principalColumn: "HotspotGroupID");

            migrationBuilder.AddForeignKey(
                name: "FK_Hotspots_Translations_DescriptionTranslationTranslationID",
                table: "Hotspots",
                column: "DescriptionTranslationTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Hotspots_Translations_ExternalSiteButtonLinkTranslationID",
                table: "Hotspots",
                column: "ExternalSiteButtonLinkTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Hotspots_Translations_ExternalSiteButtonTextTranslationID",
                table: "Hotspots",
                column: "ExternalSiteButtonTextTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Hotspots_Translations_NameTranslationTranslationID",
                table: "Hotspots",
                column: "NameTranslationTranslationID",
                principalTable: "Translations",
                principalColumn: "TranslationID",
                onDelete: ReferentialAction.Cascade);

            // Organisations and DbCoords now reference each other: DbCoords through its
            // OrganisationID, and Organisations through these three columns. So these keys can
            // only be added after DbCoords exists, and they are added last. None has a delete
            // rule, so a coordinate row used as an organisation's centre or map-image corner
            // cannot be deleted while it is referenced.
            migrationBuilder.AddForeignKey(
                name: "FK_Organisations_DbCoords_CentreCoordsDbCoordsID",
                table: "Organisations",
                column: "CentreCoordsDbCoordsID",
                principalTable: "DbCoords",
                principalColumn: "DbCoordsID");

            migrationBuilder.AddForeignKey(
                name: "FK_Organisations_DbCoords_MapImageBottomLeftCoordsDbCoordsID",
                table: "Organisations",
                column: "MapImageBottomLeftCoordsDbCoordsID",
                principalTable: "DbCoords",
                principalColumn: "DbCoordsID");

            migrationBuilder.AddForeignKey(
                name: "FK_Organisations_DbCoords_MapImageTopRightCoordsDbCoordsID",
                table: "Organisations",
                column: "MapImageTopRightCoordsDbCoordsID",
                principalTable: "DbCoords",
                principalColumn: "DbCoordsID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down begins by dropping every key Up added to a table that existed before Up. That
            // includes the user key, whose column is renamed back, and the keys into Translations,
            // HotspotGroups and DbCoords. Those three tables are dropped next, which would fail
            // while another table's key still referenced them.
            migrationBuilder.DropForeignKey(
                name: "FK_AspNetUsers_Organisations_CurrentOrganisationID",
                table: "AspNetUsers");

            migrationBuilder.DropForeignKey(
                name: "FK_Events_Translations_DescriptionTranslationTranslationID",
                table: "Events");

            migrationBuilder.DropForeignKey(
                name: "FK_Events_Translations_ExternalSiteButtonLinkTranslationID",
                table: "Events");

            migrationBuilder.DropForeignKey(
                name: "FK_Events_Translations_ExternalSiteButtonTextTranslationID",
                table: "Events");

            migrationBuilder.DropForeignKey(
                name: "FK_Events_Translations_NameTranslationTranslationID",
                table: "Events");

            migrationBuilder.DropForeignKey(
                name: "FK_Hotspots_HotspotGroups_HotspotGroupID",
                table: "Hotspots");

            migrationBuilder.DropForeignKey(
                name: "FK_Hotspots_Translations_DescriptionTranslationTranslationID",
                table: "Hotspots");

            migrationBuilder.DropForeignKey(
                name: "FK_Hotspots_Translations_ExternalSiteButtonLinkTranslationID",
                table: "Hotspots");

            migrationBuilder.DropForeignKey(
                name: "FK_Hotspots_Translations_ExternalSiteButtonTextTranslationID",
                table: "Hotspots");

            migrationBuilder.DropForeignKey(
                name: "FK_Hotspots_Translations_NameTranslationTranslationID",
                table: "Hotspots");

            migrationBuilder.DropForeignKey(
                name: "FK_Organisations_DbCoords_CentreCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropForeignKey(
                name: "FK_Organisations_DbCoords_MapImageBottomLeftCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropForeignKey(
                name: "FK_Organisations_DbCoords_MapImageTopRightCoordsDbCoordsID",
                table: "Organisations");

            // Tables are dropped dependents first. ChangeCountryRoads, DeleteCountryRoads and
            // NewCountryRoads go before CountryRoads, DbCoords before DuckLakes and ForestZones,
            // and HotspotGroups before Translations. Each table's own keys and indexes disappear
            // with it.
            migrationBuilder.DropTable(
                name: "ApplicationUserOrganisation");

            migrationBuilder.DropTable(
                name: "ChangeCountryRoads");

            migrationBuilder.DropTable(
                name: "ChangeLots");

            // DbCoords can be dropped here because the three Organisations keys into it were
            // removed at the start of Down. Its own keys to DuckLakes, ForestZones and
            // Organisations go with it.
            migrationBuilder.DropTable(
                name: "DbCoords");

            migrationBuilder.DropTable(
                name: "DeleteCountryRoads");

            migrationBuilder.DropTable(
                name: "DeleteLots");

            migrationBuilder.DropTable(
                name: "HotspotGroups");

            migrationBuilder.DropTable(
                name: "NewCountryRoads");

            migrationBuilder.DropTable(
                name: "NewLots");

            migrationBuilder.DropTable(
                name: "DuckLakes");

            migrationBuilder.DropTable(
                name: "ForestZones");

            migrationBuilder.DropTable(
                name: "Translations");

            // CountryRoads comes last because three road change tables referenced it, and all
            // three are already gone.
            migrationBuilder.DropTable(
                name: "CountryRoads");

            // The indexes on reference columns of tables that survive Down are dropped before
            // their columns. IX_Events_NameTranslationTranslationID is not dropped here, because
            // that column is renamed back and its index is renamed back with it below.
            migrationBuilder.DropIndex(
                name: "IX_Organisations_CentreCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropIndex(
                name: "IX_Organisations_MapImageBottomLeftCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropIndex(
                name: "IX_Organisations_MapImageTopRightCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropIndex(
                name: "IX_Hotspots_DescriptionTranslationTranslationID",
                table: "Hotspots");

            migrationBuilder.DropIndex(
                name: "IX_Hotspots_ExternalSiteButtonLinkTranslationID",
                table: "Hotspots");

            migrationBuilder.DropIndex(
                name: "IX_Hotspots_ExternalSiteButtonTextTranslationID",
                table: "Hotspots");

            migrationBuilder.DropIndex(
                name: "IX_Hotspots_HotspotGroupID",
                table: "Hotspots");

            migrationBuilder.DropIndex(
                name: "IX_Hotspots_NameTranslationTranslationID",
                table: "Hotspots");

            migrationBuilder.DropIndex(
                name: "IX_Events_DescriptionTranslationTranslationID",
                table: "Events");

            migrationBuilder.DropIndex(
                name: "IX_Events_ExternalSiteButtonLinkTranslationID",
                table: "Events");

            migrationBuilder.DropIndex(
                name: "IX_Events_ExternalSiteButtonTextTranslationID",
                table: "Events");

            // Dropping these organisation columns discards their values. Applying Up again later
            // gives existing organisations the defaults, not the values dropped here.
            migrationBuilder.DropColumn(
                name: "CampingCity",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "CampingPostalCode",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "CampingStreet",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "CentreCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "CultureString",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "DefaultZoom",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "EmailContact",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "EmailInvoice",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "EvtaraEnabled",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "Identifier",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "MapImageBottomLeftCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "MapImagePictureKey",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "MapImageTopRightCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "MaximumZoom",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "MinimumZoom",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "NumberOfLots",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "PhoneNumber",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "Zoom16MaxX",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "Zoom16MaxY",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "Zoom16MinX",
                table: "Organisations");

            migrationBuilder.DropColumn(
                name: "Zoom16MinY",
                table: "Organisations");

            // The MarkerLocation text and the IsDeleted flag are dropped with their values, and
            // the marker coordinate columns re-added below do not receive them.
            migrationBuilder.DropColumn(
                name: "IsDeleted",
                table: "MapLocations");

            migrationBuilder.DropColumn(
                name: "MarkerLocation",
                table: "MapLocations");

            // The hotspot translation references, group reference, opening-time columns and Order
            // are dropped with their data. The group and translation rows they pointed at are
            // already gone with their tables.
            migrationBuilder.DropColumn(
                name: "DescriptionTranslationTranslationID",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "ExternalSiteButtonLinkTranslationID",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "ExternalSiteButtonTextTranslationID",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "HasButtonToExternalSite",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "HasOpeningTimes",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "HotspotGroupID",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "NameTranslationTranslationID",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Friday_AlwaysClosed",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Friday_EndTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Friday_StartTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Monday_AlwaysClosed",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Monday_EndTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Monday_StartTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Saturday_AlwaysClosed",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Saturday_EndTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Saturday_StartTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Sunday_AlwaysClosed",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Sunday_EndTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Sunday_StartTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Thursday_AlwaysClosed",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Thursday_EndTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Thursday_StartTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Tuesday_AlwaysClosed",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Tuesday_EndTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Tuesday_StartTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Wednesday_AlwaysClosed",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Wednesday_EndTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "OpeningTimes_Wednesday_StartTimeUtc",
                table: "Hotspots");

            migrationBuilder.DropColumn(
                name: "Order",
                table: "Hotspots");

            // Only the three added Events references are dropped. The fourth,
            // NameTranslationTranslationID, existed before Up under another name and is renamed
            // back to FileKeyID below, keeping its integer values.
            migrationBuilder.DropColumn(
                name: "DescriptionTranslationTranslationID",
                table: "Events");

            migrationBuilder.DropColumn(
                name: "ExternalSiteButtonLinkTranslationID",
                table: "Events");

            migrationBuilder.DropColumn(
                name: "ExternalSiteButtonTextTranslationID",
                table: "Events");

            migrationBuilder.DropColumn(
                name: "HasButtonToExternalSite",
                table: "Events");

            // Users lose CultureString and its values, as organisations lost theirs above.
            migrationBuilder.DropColumn(
                name: "CultureString",
                table: "AspNetUsers");

            // The renames run in reverse and keep values both ways. Each flag or text written
            // under the new names is what the old-named column holds after Down.
            migrationBuilder.RenameColumn(
                name: "SentUpgradeRequest",
                table: "Organisations",
                newName: "HasNotificationsEnabled");

            migrationBuilder.RenameColumn(
                name: "ForceFluxRender",
                table: "Organisations",
                newName: "HasMarkersEnabled");

            // Vertices goes back to being Address, so after Down the Address column holds whatever
            // Vertices held.
            migrationBuilder.RenameColumn(
                name: "Vertices",
                table: "MapLocations",
                newName: "Address");

            // The two Hotspots text columns become the Wednesday and Tuesday opening-time columns
            // again, holding the picture key and marker icon text last stored in them.
            migrationBuilder.RenameColumn(
                name: "PictureKey",
                table: "Hotspots",
                newName: "OpeningTimes_Wednesday");

            migrationBuilder.RenameColumn(
                name: "MarkerIconName",
                table: "Hotspots",
                newName: "OpeningTimes_Tuesday");

            // The three Events columns return to Name, FileKeyID and Description with their
            // current values, and the index follows the FileKeyID rename.
            migrationBuilder.RenameColumn(
                name: "PictureKey",
                table: "Events",
                newName: "Name");

            migrationBuilder.RenameColumn(
                name: "NameTranslationTranslationID",
                table: "Events",
                newName: "FileKeyID");

            migrationBuilder.RenameColumn(
                name: "MarkerIconName",
                table: "Events",
                newName: "Description");

            migrationBuilder.RenameIndex(
                name: "IX_Events_NameTranslationTranslationID",
                table: "Events",
                newName: "IX_Events_FileKeyID");

            // CurrentOrganisationID becomes OrganisationID again, with its index renamed
            // alongside, and the key to Organisations is re-added under its old name at the end of
            // Down.
            migrationBuilder.RenameColumn(
                name: "CurrentOrganisationID",
                table: "AspNetUsers",
                newName: "OrganisationID");

            migrationBuilder.RenameIndex(
                name: "IX_AspNetUsers_CurrentOrganisationID",
                table: "AspNetUsers",
                newName: "IX_AspNetUsers_OrganisationID");

            // The two marker coordinates come back as required double precision columns filled
            // with the default for every map location. The MarkerLocation text dropped above is
            // not parsed into them.
            migrationBuilder.AddColumn<double>(
                name: "MarkerLocation_Latitude",
                table: "MapLocations",
                type: "double precision",
                nullable: false,
                defaultValue: 0.0);

            migrationBuilder.AddColumn<double>(
                name: "MarkerLocation_Longitude",
                table: "MapLocations",
                type: "double precision",
                nullable: false,
                defaultValue: 0.0);

            // The cast back from numeric to double precision keeps about 15 to 17 significant
            // digits. A coordinate stored with more digits while Up was applied, say 20, is
            // rounded to the nearest double.
            migrationBuilder.AlterColumn<double>(
                name: "Longitude",
                table: "Hotspots",
                type: "double precision",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "numeric");

            migrationBuilder.AlterColumn<double>(
                name: "Latitude",
                table: "Hotspots",
                type: "double precision",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "numeric");

            // The hotspot Name, Description and five weekday columns come back as required text
            // with the default in every row. The translation texts and interval times dropped
            // above are not copied into them.
            migrationBuilder.AddColumn<string>(
                name: "Description",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "Name",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "OpeningTimes_Friday",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "OpeningTimes_Monday",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "OpeningTimes_Saturday",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "OpeningTimes_Sunday",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "OpeningTimes_Thursday",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "");

            // The Events coordinates are cast back the same way, with the same rounding.
            migrationBuilder.AlterColumn<double>(
                name: "Longitude",
                table: "Events",
                type: "double precision",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "numeric");

            migrationBuilder.AlterColumn<double>(
                name: "Latitude",
                table: "Events",
                type: "double precision",
                nullable: false,
                oldClrType: typeof(decimal),
                oldType: "numeric");

            // Date may hold NULL again, and existing dates stay as they are.
            migrationBuilder.AlterColumn<DateTime>(
                name: "Date",
                table: "Events",
                type: "timestamp with time zone",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone");

            // Both point tables are rebuilt with the keys and cascade rules they had before Up,
            // but empty, since Up deleted their rows along with the tables.
            migrationBuilder.CreateTable(
                name: "MapLocations_Vertices",
                columns: table => new
                {
                    MapLocationID = table.Column<int>(type: "integer", nullable: false),
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    Latitude = table.Column<double>(type: "double precision", nullable: false),
                    Longitude = table.Column<double>(type: "double precision", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MapLocations_Vertices", x => new { x.MapLocationID, x.Id });
                    table.ForeignKey(
                        name: "FK_MapLocations_Vertices_MapLocations_MapLocationID",
                        column: x => x.MapLocationID,
                        principalTable: "MapLocations",
                        principalColumn: "MapLocationID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Organisations_BoundaryCoords",
                columns: table => new
                {
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    Latitude = table.Column<double>(type: "double precision", nullable: false),
                    Longitude = table.Column<double>(type: "double precision", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Organisations_BoundaryCoords", x => new { x.OrganisationID, x.Id });
                    table.ForeignKey(
                        name: "FK_Organisations_BoundaryCoords_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // The two original keys are restored last, once their columns carry the old names
            // again, both with cascade delete. As in Up, PostgreSQL checks every existing row
            // against each key as it is added.
            migrationBuilder.AddForeignKey(
                name: "FK_AspNetUsers_Organisations_OrganisationID",
                table: "AspNetUsers",
                column: "OrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID",
                onDelete: ReferentialAction.Cascade);

            // After the renames, Events.FileKeyID holds the values NameTranslationTranslationID
            // held, and those are the values this key checks against FileKeys.
            migrationBuilder.AddForeignKey(
                name: "FK_Events_FileKeys_FileKeyID",
                table: "Events",
                column: "FileKeyID",
                principalTable: "FileKeys",
                principalColumn: "FileKeyID",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
