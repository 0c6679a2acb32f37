namespace ZenvaVan.Shared.Migrations
{

    using ZenvaVan.Shared.Services;

    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

    using System;

    /// <summary>
    /// First kept step of the history. The initial migration and the steps between this one and
    /// parkborders are not kept, so Up builds on an empty database the whole schema as it stood
    /// before parkborders, event's optional StartingTimeUtc and EndingTimeUtc included (made by EF
    /// Core's model differ and C# migrations generator from parkborders' target model without
    /// ParkBorders); Down drops it. BuildTargetModel keeps the model this step was first made for.
    /// </summary>
    [DbContext(typeof(DatabaseContext))]
    [Migration("20230831113959_event_nullable")]
    public class event_nullable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "AspNetRoles",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    ConcurrencyStamp = table.Column<string>(type: "text", nullable: true),
                    Name = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    NormalizedName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AspNetRoles", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "FileKeys",
                columns: table => new
                {
                    FileKeyID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    Key = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FileKeys", x => x.FileKeyID);
                });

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

            migrationBuilder.CreateTable(
                name: "AspNetRoleClaims",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    ClaimType = table.Column<string>(type: "text", nullable: true),
                    ClaimValue = table.Column<string>(type: "text", nullable: true),
                    RoleId = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AspNetRoleClaims", x => x.Id);
                    table.ForeignKey(
                        name: "FK_AspNetRoleClaims_AspNetRoles_RoleId",
                        column: x => x.RoleId,
                        principalTable: "AspNetRoles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "ApplicationUserOrganisation",
                columns: table => new
                {
                    ApplicationUsersId = table.Column<string>(type: "text", nullable: false),
                    OrganisationsOrganisationID = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ApplicationUserOrganisation", x => new { x.ApplicationUsersId, x.OrganisationsOrganisationID });
                });

            migrationBuilder.CreateTable(
                name: "AspNetUserClaims",
                columns: table => new
                {
                    Id = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    ClaimType = table.Column<string>(type: "text", nullable: true),
                    ClaimValue = table.Column<string>(type: "text", nullable: true),
                    UserId = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AspNetUserClaims", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "AspNetUserLogins",
                columns: table => new
                {
                    LoginProvider = table.Column<string>(type: "text", nullable: false),
                    ProviderKey = table.Column<string>(type: "text", nullable: false),
                    ProviderDisplayName = table.Column<string>(type: "text", nullable: true),
                    UserId = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AspNetUserLogins", x => new { x.LoginProvider, x.ProviderKey });
                });

            migrationBuilder.CreateTable(
                name: "AspNetUserRoles",
                columns: table => new
                {
                    UserId = table.Column<string>(type: "text", nullable: false),
                    RoleId = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AspNetUserRoles", x => new { x.UserId, x.RoleId });
                    table.ForeignKey(
                        name: "FK_AspNetUserRoles_AspNetRoles_RoleId",
                        column: x => x.RoleId,
                        principalTable: "AspNetRoles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "AspNetUsers",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    CurrentOrganisationID = table.Column<int>(type: "integer", nullable: false),
                    AccessFailedCount = table.Column<int>(type: "integer", nullable: false),
                    ConcurrencyStamp = table.Column<string>(type: "text", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    CultureString = table.Column<string>(type: "text", nullable: false),
                    Email = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    EmailConfirmed = table.Column<bool>(type: "boolean", nullable: false),
                    IsAdmin = table.Column<bool>(type: "boolean", nullable: false),
                    LastLoginUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    LockoutEnabled = table.Column<bool>(type: "boolean", nullable: false),
                    LockoutEnd = table.Column<DateTimeOffset>(type: "timestamp with time zone", nullable: true),
                    NormalizedEmail = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    NormalizedUserName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true),
                    PasswordHash = table.Column<string>(type: "text", nullable: true),
                    PhoneNumber = table.Column<string>(type: "text", nullable: true),
                    PhoneNumberConfirmed = table.Column<bool>(type: "boolean", nullable: false),
                    SecurityStamp = table.Column<string>(type: "text", nullable: true),
                    TwoFactorEnabled = table.Column<bool>(type: "boolean", nullable: false),
                    UserName = table.Column<string>(type: "character varying(256)", maxLength: 256, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AspNetUsers", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "AspNetUserTokens",
                columns: table => new
                {
                    UserId = table.Column<string>(type: "text", nullable: false),
                    LoginProvider = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    Value = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AspNetUserTokens", x => new { x.UserId, x.LoginProvider, x.Name });
                    table.ForeignKey(
                        name: "FK_AspNetUserTokens_AspNetUsers_UserId",
                        column: x => x.UserId,
                        principalTable: "AspNetUsers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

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
                    table.PrimaryKey("PK_ChangeCountryRoads", x => x.ChangeCountryRoadID);
                });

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
                });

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
                });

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
                });

            migrationBuilder.CreateTable(
                name: "Organisations",
                columns: table => new
                {
                    OrganisationID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    CentreCoordsDbCoordsID = table.Column<int>(type: "integer", nullable: true),
                    MapImageBottomLeftCoordsDbCoordsID = table.Column<int>(type: "integer", nullable: true),
                    MapImageTopRightCoordsDbCoordsID = table.Column<int>(type: "integer", nullable: true),
                    CampingCity = table.Column<string>(type: "text", nullable: false),
                    CampingPostalCode = table.Column<string>(type: "text", nullable: false),
                    CampingStreet = table.Column<string>(type: "text", nullable: false),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    CultureString = table.Column<string>(type: "text", nullable: false),
                    DefaultZoom = table.Column<int>(type: "integer", nullable: false),
                    EmailContact = table.Column<string>(type: "text", nullable: false),
                    EmailInvoice = table.Column<string>(type: "text", nullable: false),
                    EvtaraEnabled = table.Column<bool>(type: "boolean", nullable: false),
                    ForceFluxRender = table.Column<bool>(type: "boolean", nullable: false),
                    Identifier = table.Column<string>(type: "text", nullable: false),
                    IsDemo = table.Column<bool>(type: "boolean", nullable: false),
                    LastUpdateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    MapImagePictureKey = table.Column<string>(type: "text", nullable: true),
                    MaximumZoom = table.Column<int>(type: "integer", nullable: false),
                    MinimumZoom = table.Column<int>(type: "integer", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    NumberOfLots = table.Column<int>(type: "integer", nullable: false),
                    PhoneNumber = table.Column<string>(type: "text", nullable: false),
                    PictureKey = table.Column<string>(type: "text", nullable: false),
                    SentUpgradeRequest = table.Column<bool>(type: "boolean", nullable: false),
                    SoftDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    Zoom16MaxX = table.Column<int>(type: "integer", nullable: false),
                    Zoom16MaxY = table.Column<int>(type: "integer", nullable: false),
                    Zoom16MinX = table.Column<int>(type: "integer", nullable: false),
                    Zoom16MinY = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Organisations", x => x.OrganisationID);
                    table.ForeignKey(
                        name: "FK_Organisations_DbCoords_CentreCoordsDbCoordsID",
                        column: x => x.CentreCoordsDbCoordsID,
                        principalTable: "DbCoords",
                        principalColumn: "DbCoordsID");
                    table.ForeignKey(
                        name: "FK_Organisations_DbCoords_MapImageBottomLeftCoordsDbCoordsID",
                        column: x => x.MapImageBottomLeftCoordsDbCoordsID,
                        principalTable: "DbCoords",
                        principalColumn: "DbCoordsID");
                    table.ForeignKey(
                        name: "FK_Organisations_DbCoords_MapImageTopRightCoordsDbCoordsID",
                        column: x => x.MapImageTopRightCoordsDbCoordsID,
                        principalTable: "DbCoords",
                        principalColumn: "DbCoordsID");
                });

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
                name: "Events",
                columns: table => new
                {
                    EventID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    DescriptionTranslationTranslationID = table.Column<int>(type: "integer", nullable: false),
                    ExternalSiteButtonLinkTranslationID = table.Column<int>(type: "integer", nullable: false),
                    ExternalSiteButtonTextTranslationID = table.Column<int>(type: "integer", nullable: false),
                    NameTranslationTranslationID = table.Column<int>(type: "integer", nullable: false),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    AllowOnlineEnroll = table.Column<bool>(type: "boolean", nullable: false),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    CurrentParticipants = table.Column<int>(type: "integer", nullable: false),
                    Date = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    EndingTimeUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true),
                    HasButtonToExternalSite = table.Column<bool>(type: "boolean", nullable: false),
                    IsVisible = table.Column<bool>(type: "boolean", nullable: false),
                    LastUpdateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Latitude = table.Column<decimal>(type: "numeric", nullable: false),
                    Longitude = table.Column<decimal>(type: "numeric", nullable: false),
                    MarkerIconName = table.Column<string>(type: "text", nullable: false),
                    MaxParticipants = table.Column<int>(type: "integer", nullable: false),
                    PictureKey = table.Column<string>(type: "text", nullable: false),
                    RepeatsDaily = table.Column<bool>(type: "boolean", nullable: false),
                    RepeatsWeekly = table.Column<bool>(type: "boolean", nullable: false),
                    StartingTimeUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Events", x => x.EventID);
                    table.ForeignKey(
                        name: "FK_Events_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Events_Translations_DescriptionTranslationTranslationID",
                        column: x => x.DescriptionTranslationTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Events_Translations_ExternalSiteButtonLinkTranslationID",
                        column: x => x.ExternalSiteButtonLinkTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Events_Translations_ExternalSiteButtonTextTranslationID",
                        column: x => x.ExternalSiteButtonTextTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Events_Translations_NameTranslationTranslationID",
                        column: x => x.NameTranslationTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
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

            migrationBuilder.CreateTable(
                name: "MapLocations",
                columns: table => new
                {
                    MapLocationID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    IsDeleted = table.Column<bool>(type: "boolean", nullable: false),
                    MarkerLocation = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    Vertices = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_MapLocations", x => x.MapLocationID);
                    table.ForeignKey(
                        name: "FK_MapLocations_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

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

            migrationBuilder.CreateTable(
                name: "NotificationTokens",
                columns: table => new
                {
                    NotificationTokenID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    Platform = table.Column<string>(type: "text", nullable: false),
                    RegisterDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Token = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NotificationTokens", x => x.NotificationTokenID);
                    table.ForeignKey(
                        name: "FK_NotificationTokens_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "Hotspots",
                columns: table => new
                {
                    HotspotID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    DescriptionTranslationTranslationID = table.Column<int>(type: "integer", nullable: false),
                    ExternalSiteButtonLinkTranslationID = table.Column<int>(type: "integer", nullable: false),
                    ExternalSiteButtonTextTranslationID = table.Column<int>(type: "integer", nullable: false),
                    FileKeyID = table.Column<int>(type: "integer", nullable: false),
                    HotspotGroupID = table.Column<int>(type: "integer", nullable: true),
                    NameTranslationTranslationID = table.Column<int>(type: "integer", nullable: false),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    DefaultVisible = table.Column<bool>(type: "boolean", nullable: false),
                    HasButtonToExternalSite = table.Column<bool>(type: "boolean", nullable: false),
                    HasOpeningTimes = table.Column<bool>(type: "boolean", nullable: false),
                    IsVisible = table.Column<bool>(type: "boolean", nullable: false),
                    LastUpdateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Latitude = table.Column<decimal>(type: "numeric", nullable: false),
                    Longitude = table.Column<decimal>(type: "numeric", nullable: false),
                    MarkerIconName = table.Column<string>(type: "text", nullable: false),
                    Order = table.Column<int>(type: "integer", nullable: false),
                    PictureKey = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Friday_AlwaysClosed = table.Column<bool>(type: "boolean", nullable: false),
                    OpeningTimes_Friday_EndTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Friday_StartTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Monday_AlwaysClosed = table.Column<bool>(type: "boolean", nullable: false),
                    OpeningTimes_Monday_EndTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Monday_StartTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Saturday_AlwaysClosed = table.Column<bool>(type: "boolean", nullable: false),
                    OpeningTimes_Saturday_EndTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Saturday_StartTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Sunday_AlwaysClosed = table.Column<bool>(type: "boolean", nullable: false),
                    OpeningTimes_Sunday_EndTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Sunday_StartTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Thursday_AlwaysClosed = table.Column<bool>(type: "boolean", nullable: false),
                    OpeningTimes_Thursday_EndTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Thursday_StartTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Tuesday_AlwaysClosed = table.Column<bool>(type: "boolean", nullable: false),
                    OpeningTimes_Tuesday_EndTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Tuesday_StartTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Wednesday_AlwaysClosed = table.Column<bool>(type: "boolean", nullable: false),
                    OpeningTimes_Wednesday_EndTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true),
                    OpeningTimes_Wednesday_StartTimeUtc = table.Column<TimeSpan>(type: "interval", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Hotspots", x => x.HotspotID);
                    table.ForeignKey(
                        name: "FK_Hotspots_FileKeys_FileKeyID",
                        column: x => x.FileKeyID,
                        principalTable: "FileKeys",
                        principalColumn: "FileKeyID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Hotspots_HotspotGroups_HotspotGroupID",
                        column: x => x.HotspotGroupID,
                        principalTable: "HotspotGroups",
                        principalColumn: "HotspotGroupID");
                    table.ForeignKey(
                        name: "FK_Hotspots_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Hotspots_Translations_DescriptionTranslationTranslationID",
                        column: x => x.DescriptionTranslationTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Hotspots_Translations_ExternalSiteButtonLinkTranslationID",
                        column: x => x.ExternalSiteButtonLinkTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Hotspots_Translations_ExternalSiteButtonTextTranslationID",
                        column: x => x.ExternalSiteButtonTextTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Hotspots_Translations_NameTranslationTranslationID",
                        column: x => x.NameTranslationTranslationID,
                        principalTable: "Translations",
                        principalColumn: "TranslationID",
                        onDelete: ReferentialAction.Cascade);
                });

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

            migrationBuilder.CreateIndex(
                name: "IX_ApplicationUserOrganisation_OrganisationsOrganisationID",
                table: "ApplicationUserOrganisation",
                column: "OrganisationsOrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_AspNetRoleClaims_RoleId",
                table: "AspNetRoleClaims",
                column: "RoleId");

            migrationBuilder.CreateIndex(
                name: "RoleNameIndex",
                table: "AspNetRoles",
                column: "NormalizedName",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_AspNetUserClaims_UserId",
                table: "AspNetUserClaims",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_AspNetUserLogins_UserId",
                table: "AspNetUserLogins",
                column: "UserId");

            migrationBuilder.CreateIndex(
                name: "IX_AspNetUserRoles_RoleId",
                table: "AspNetUserRoles",
                column: "RoleId");

            migrationBuilder.CreateIndex(
                name: "EmailIndex",
                table: "AspNetUsers",
                column: "NormalizedEmail");

            migrationBuilder.CreateIndex(
                name: "IX_AspNetUsers_CurrentOrganisationID",
                table: "AspNetUsers",
                column: "CurrentOrganisationID");

            migrationBuilder.CreateIndex(
                name: "UserNameIndex",
                table: "AspNetUsers",
                column: "NormalizedUserName",
                unique: true);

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
                name: "IX_Events_NameTranslationTranslationID",
                table: "Events",
                column: "NameTranslationTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Events_OrganisationID",
                table: "Events",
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
                name: "IX_Hotspots_FileKeyID",
                table: "Hotspots",
                column: "FileKeyID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_HotspotGroupID",
                table: "Hotspots",
                column: "HotspotGroupID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_NameTranslationTranslationID",
                table: "Hotspots",
                column: "NameTranslationTranslationID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_OrganisationID",
                table: "Hotspots",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_MapLocations_OrganisationID",
                table: "MapLocations",
                column: "OrganisationID");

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

            migrationBuilder.CreateIndex(
                name: "IX_NotificationTokens_OrganisationID",
                table: "NotificationTokens",
                column: "OrganisationID");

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

            migrationBuilder.AddForeignKey(
                name: "FK_ApplicationUserOrganisation_AspNetUsers_ApplicationUsersId",
                table: "ApplicationUserOrganisation",
                column: "ApplicationUsersId",
                principalTable: "AspNetUsers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_ApplicationUserOrganisation_Organisations_OrganisationsOrga~",
                table: "ApplicationUserOrganisation",
                column: "OrganisationsOrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_AspNetUserClaims_AspNetUsers_UserId",
                table: "AspNetUserClaims",
                column: "UserId",
                principalTable: "AspNetUsers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_AspNetUserLogins_AspNetUsers_UserId",
                table: "AspNetUserLogins",
                column: "UserId",
                principalTable: "AspNetUsers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_AspNetUserRoles_AspNetUsers_UserId",
                table: "AspNetUserRoles",
                column: "UserId",
                principalTable: "AspNetUsers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_AspNetUsers_Organisations_CurrentOrganisationID",
                table: "AspNetUsers",
                column: "CurrentOrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_ChangeCountryRoads_CountryRoads_CountryRoadID",
                table: "ChangeCountryRoads",
                column: "CountryRoadID",
                principalTable: "CountryRoads",
                principalColumn: "CountryRoadID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_ChangeLots_MapLocations_MapLocationID",
                table: "ChangeLots",
                column: "MapLocationID",
                principalTable: "MapLocations",
                principalColumn: "MapLocationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_CountryRoads_Organisations_OrganisationID",
                table: "CountryRoads",
                column: "OrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_DuckLakes_DuckLakeID",
                table: "DbCoords",
                column: "DuckLakeID",
                principalTable: "DuckLakes",
                principalColumn: "DuckLakeID");

            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_ForestZones_ForestZoneID",
                table: "DbCoords",
                column: "ForestZoneID",
                principalTable: "ForestZones",
                principalColumn: "ForestZoneID");

            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_Organisations_OrganisationID",
                table: "DbCoords",
                column: "OrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_DbCoords_Organisations_OrganisationID",
                table: "DbCoords");

            migrationBuilder.DropForeignKey(
                name: "FK_DuckLakes_Organisations_OrganisationID",
                table: "DuckLakes");

            migrationBuilder.DropForeignKey(
                name: "FK_ForestZones_Organisations_OrganisationID",
                table: "ForestZones");

            migrationBuilder.DropTable(
                name: "ApplicationUserOrganisation");

            migrationBuilder.DropTable(
                name: "AspNetRoleClaims");

            migrationBuilder.DropTable(
                name: "AspNetUserClaims");

            migrationBuilder.DropTable(
                name: "AspNetUserLogins");

            migrationBuilder.DropTable(
                name: "AspNetUserRoles");

            migrationBuilder.DropTable(
                name: "AspNetUserTokens");

            migrationBuilder.DropTable(
                name: "ChangeCountryRoads");

            migrationBuilder.DropTable(
                name: "ChangeLots");

            migrationBuilder.DropTable(
                name: "DeleteCountryRoads");

            migrationBuilder.DropTable(
                name: "DeleteLots");

            migrationBuilder.DropTable(
                name: "Events");

            migrationBuilder.DropTable(
                name: "Hotspots");

            migrationBuilder.DropTable(
                name: "NewCountryRoads");

            migrationBuilder.DropTable(
                name: "NewLots");

            migrationBuilder.DropTable(
                name: "NotificationTokens");

            migrationBuilder.DropTable(
                name: "AspNetRoles");

            migrationBuilder.DropTable(
                name: "AspNetUsers");

            migrationBuilder.DropTable(
                name: "MapLocations");

            migrationBuilder.DropTable(
                name: "FileKeys");

            migrationBuilder.DropTable(
                name: "HotspotGroups");

            migrationBuilder.DropTable(
                name: "CountryRoads");

            migrationBuilder.DropTable(
                name: "Translations");

            migrationBuilder.DropTable(
                name: "Organisations");

            migrationBuilder.DropTable(
                name: "DbCoords");

            migrationBuilder.DropTable(
                name: "DuckLakes");

            migrationBuilder.DropTable(
                name: "ForestZones");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Snapshot of the model this step was first made for (Up now builds more, see above); EF
            // Core compares the next migration against it, so hand edits here change what later
            // migrations generate.
            _ = modelBuilder
                .HasAnnotation("ProductVersion", "7.0.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // The maximum identifier length of 63 and identity-by-default columns follow
            // PostgreSQL, where generated integer keys are identity columns that still accept an
            // explicit value.
            _ = NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // Identity user with extra columns (CreationDateUtc, IsAdmin, LastLoginUtc,
            // OrganisationID); its string key is stored as text.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    _ = b.Property<string>("Id")
                        .HasColumnType("text");

                    _ = b.Property<int>("AccessFailedCount")
                        .HasColumnType("integer");

                    // Concurrency token: an update that reads a stale stamp affects no row, and EF
                    // Core reports a concurrency conflict.
                    _ = b.Property<string>("ConcurrencyStamp")
                        .IsConcurrencyToken()
                        .HasColumnType("text");

                    _ = b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<string>("Email")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    _ = b.Property<bool>("EmailConfirmed")
                        .HasColumnType("boolean");

                    _ = b.Property<bool>("IsAdmin")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime>("LastLoginUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<bool>("LockoutEnabled")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTimeOffset?>("LockoutEnd")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<string>("NormalizedEmail")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    _ = b.Property<string>("NormalizedUserName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    _ = b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    _ = b.Property<string>("PasswordHash")
                        .HasColumnType("text");

                    _ = b.Property<string>("PhoneNumber")
                        .HasColumnType("text");

                    _ = b.Property<bool>("PhoneNumberConfirmed")
                        .HasColumnType("boolean");

                    _ = b.Property<string>("SecurityStamp")
                        .HasColumnType("text");

                    _ = b.Property<bool>("TwoFactorEnabled")
                        .HasColumnType("boolean");

                    _ = b.Property<string>("UserName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    _ = b.HasKey("Id");

                    // The email index is not unique, so two accounts may share a normalised email
                    // at the database level; the user name index below is unique.
                    _ = b.HasIndex("NormalizedEmail")
                        .HasDatabaseName("EmailIndex");

                    _ = b.HasIndex("NormalizedUserName")
                        .IsUnique()
                        .HasDatabaseName("UserNameIndex");

                    // Indexed because each user belongs to exactly one organisation through a
                    // required cascading foreign key, declared further down.
                    _ = b.HasIndex("OrganisationID");

                    _ = b.ToTable("AspNetUsers", (string?)null);
                });

            // Event row; from this step on Date, StartingTimeUtc and EndingTimeUtc are nullable
            // DateTime, while CreationDateUtc and LastUpdateUtc stay required.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Event", b =>
                {
                    _ = b.Property<int>("EventID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("EventID"));

                    _ = b.Property<bool>("AllowOnlineEnroll")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    // CurrentParticipants and MaxParticipants are plain integers with no check
                    // constraint, so the relation between them is not enforced by the schema.
                    _ = b.Property<int>("CurrentParticipants")
                        .HasColumnType("integer");

                    // Nullable since Up; code reading these columns has to handle null rather than
                    // a default date.
                    _ = b.Property<DateTime?>("Date")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<DateTime?>("EndingTimeUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<int>("FileKeyID")
                        .HasColumnType("integer");

                    _ = b.Property<bool>("IsVisible")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    // Coordinates are stored as two double precision columns, not as a spatial
                    // type.
                    _ = b.Property<double>("Latitude")
                        .HasColumnType("double precision");

                    _ = b.Property<double>("Longitude")
                        .HasColumnType("double precision");

                    _ = b.Property<int>("MaxParticipants")
                        .HasColumnType("integer");

                    _ = b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    // RepeatsDaily and RepeatsWeekly are separate flags, and nothing in the schema
                    // stops both being true at once.
                    _ = b.Property<bool>("RepeatsDaily")
                        .HasColumnType("boolean");

                    _ = b.Property<bool>("RepeatsWeekly")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime?>("StartingTimeUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.HasKey("EventID");

                    _ = b.HasIndex("FileKeyID");

                    _ = b.HasIndex("OrganisationID");

                    _ = b.ToTable("Events");
                });

            // FileKey rows are referenced by events and hotspots; deleting one cascades to every
            // event and hotspot that points at it.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.FileKey", b =>
                {
                    _ = b.Property<int>("FileKeyID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("FileKeyID"));

                    _ = b.Property<string>("Key")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.HasKey("FileKeyID");

                    _ = b.ToTable("FileKeys");
                });

            // Hotspot has its own coordinates plus owned OpeningTimes columns stored in the same
            // table, mapped further down.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Hotspot", b =>
                {
                    _ = b.Property<int>("HotspotID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("HotspotID"));

                    _ = b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    // DefaultVisible sits alongside IsVisible, so a hotspot carries two separate
                    // visibility flags.
                    _ = b.Property<bool>("DefaultVisible")
                        .HasColumnType("boolean");

                    _ = b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<int>("FileKeyID")
                        .HasColumnType("integer");

                    _ = b.Property<bool>("IsVisible")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<double>("Latitude")
                        .HasColumnType("double precision");

                    _ = b.Property<double>("Longitude")
                        .HasColumnType("double precision");

                    _ = b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    _ = b.HasKey("HotspotID");

                    _ = b.HasIndex("FileKeyID");

                    _ = b.HasIndex("OrganisationID");

                    _ = b.ToTable("Hotspots");
                });

            // Map area with an owned marker point and an owned list of polygon vertices, both
            // mapped further down.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.MapLocation", b =>
                {
                    _ = b.Property<int>("MapLocationID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("MapLocationID"));

                    _ = b.Property<string>("Address")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    _ = b.HasKey("MapLocationID");

                    _ = b.HasIndex("OrganisationID");

                    _ = b.ToTable("MapLocations");
                });

            // Push token registration per organisation; Platform and Token are required text, with
            // no uniqueness on Token, so the same token can be stored twice.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NotificationToken", b =>
                {
                    _ = b.Property<int>("NotificationTokenID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("NotificationTokenID"));

                    _ = b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    _ = b.Property<string>("Platform")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<DateTime>("RegisterDateUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<string>("Token")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.HasKey("NotificationTokenID");

                    _ = b.HasIndex("OrganisationID");

                    _ = b.ToTable("NotificationTokens");
                });

            // Organisation rows own boundary coordinates and are the parent of users, events,
            // hotspots, map areas and notification tokens through cascading foreign keys.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    _ = b.Property<int>("OrganisationID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("OrganisationID"));

                    _ = b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<bool>("HasMarkersEnabled")
                        .HasColumnType("boolean");

                    _ = b.Property<bool>("HasNotificationsEnabled")
                        .HasColumnType("boolean");

                    _ = b.Property<bool>("IsDemo")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<string>("PictureKey")
                        .IsRequired()
                        .HasColumnType("text");

                    // SoftDeleted is only a flag; an actual row delete still cascades to every
                    // dependent table.
                    _ = b.Property<bool>("SoftDeleted")
                        .HasColumnType("boolean");

                    _ = b.HasKey("OrganisationID");

                    _ = b.ToTable("Organisations");
                });

            // The standard Identity tables below use the generic Identity types with string keys.
            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRole", b =>
                {
                    _ = b.Property<string>("Id")
                        .HasColumnType("text");

                    _ = b.Property<string>("ConcurrencyStamp")
                        .IsConcurrencyToken()
                        .HasColumnType("text");

                    _ = b.Property<string>("Name")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    _ = b.Property<string>("NormalizedName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    _ = b.HasKey("Id");

                    // Unique, so two roles cannot share a normalised name.
                    _ = b.HasIndex("NormalizedName")
                        .IsUnique()
                        .HasDatabaseName("RoleNameIndex");

                    _ = b.ToTable("AspNetRoles", (string?)null);
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("Id"));

                    _ = b.Property<string>("ClaimType")
                        .HasColumnType("text");

                    _ = b.Property<string>("ClaimValue")
                        .HasColumnType("text");

                    _ = b.Property<string>("RoleId")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("RoleId");

                    _ = b.ToTable("AspNetRoleClaims", (string?)null);
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("Id"));

                    _ = b.Property<string>("ClaimType")
                        .HasColumnType("text");

                    _ = b.Property<string>("ClaimValue")
                        .HasColumnType("text");

                    _ = b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("UserId");

                    _ = b.ToTable("AspNetUserClaims", (string?)null);
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
                {
                    _ = b.Property<string>("LoginProvider")
                        .HasColumnType("text");

                    _ = b.Property<string>("ProviderKey")
                        .HasColumnType("text");

                    _ = b.Property<string>("ProviderDisplayName")
                        .HasColumnType("text");

                    _ = b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("text");

                    // Composite key: a given provider key can be linked to only one user per login
                    // provider.
                    _ = b.HasKey("LoginProvider", "ProviderKey");

                    _ = b.HasIndex("UserId");

                    _ = b.ToTable("AspNetUserLogins", (string?)null);
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    _ = b.Property<string>("UserId")
                        .HasColumnType("text");

                    _ = b.Property<string>("RoleId")
                        .HasColumnType("text");

                    _ = b.HasKey("UserId", "RoleId");

                    _ = b.HasIndex("RoleId");

                    _ = b.ToTable("AspNetUserRoles", (string?)null);
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    _ = b.Property<string>("UserId")
                        .HasColumnType("text");

                    _ = b.Property<string>("LoginProvider")
                        .HasColumnType("text");

                    _ = b.Property<string>("Name")
                        .HasColumnType("text");

                    _ = b.Property<string>("Value")
                        .HasColumnType("text");

                    // One token value per user, provider and name; storing the same triple again
                    // replaces rather than adds a row.
                    _ = b.HasKey("UserId", "LoginProvider", "Name");

                    _ = b.ToTable("AspNetUserTokens", (string?)null);
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    // WithMany has no inverse collection, so Organisation exposes no Users
                    // navigation; deleting an organisation still removes its users.
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.Navigation("Organisation");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Event", b =>
                {
                    // Required and cascading: an event cannot exist without its FileKey, and
                    // deleting that key deletes the event.
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.FileKey", "FileKey")
                        .WithMany()
                        .HasForeignKey("FileKeyID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.Navigation("FileKey");

                    _ = b.Navigation("Organisation");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Hotspot", b =>
                {
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.FileKey", "FileKey")
                        .WithMany()
                        .HasForeignKey("FileKeyID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Pairs with the Hotspots collection on Organisation, registered at the end of
                    // this model.
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("Hotspots")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Table splitting: OpeningTimes shares the Hotspots table and its key, so the
                    // seven day strings are columns of the hotspot row.
                    _ = b.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTimes", "OpeningTimes", b1 =>
                        {
                            _ = b1.Property<int>("HotspotID")
                                .HasColumnType("integer");

                            // Each day is required text, so a closed day still needs a non-null
                            // string, such as an empty one.
                            _ = b1.Property<string>("Friday")
                                .IsRequired()
                                .HasColumnType("text");

                            _ = b1.Property<string>("Monday")
                                .IsRequired()
                                .HasColumnType("text");

                            _ = b1.Property<string>("Saturday")
                                .IsRequired()
                                .HasColumnType("text");

                            _ = b1.Property<string>("Sunday")
                                .IsRequired()
                                .HasColumnType("text");

                            _ = b1.Property<string>("Thursday")
                                .IsRequired()
                                .HasColumnType("text");

                            _ = b1.Property<string>("Tuesday")
                                .IsRequired()
                                .HasColumnType("text");

                            _ = b1.Property<string>("Wednesday")
                                .IsRequired()
                                .HasColumnType("text");

                            _ = b1.HasKey("HotspotID");

                            _ = b1.ToTable("Hotspots");

                            _ = b1.WithOwner()
                                .HasForeignKey("HotspotID");
                        });

                    _ = b.Navigation("FileKey");

                    // Required owned navigation: a hotspot is always loaded and saved together
                    // with its opening times.
                    _ = b.Navigation("OpeningTimes")
                        .IsRequired();

                    _ = b.Navigation("Organisation");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.MapLocation", b =>
                {
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("MapLocations")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Owned single point stored as columns of MapLocations, keyed by
                    // MapLocationID.
                    _ = b.OwnsOne("ZenvaVan.Shared.Models.Database.DbCoords", "MarkerLocation", b1 =>
                        {
                            _ = b1.Property<int>("MapLocationID")
                                .HasColumnType("integer");

                            _ = b1.Property<double>("Latitude")
                                .HasColumnType("double precision");

                            _ = b1.Property<double>("Longitude")
                                .HasColumnType("double precision");

                            _ = b1.HasKey("MapLocationID");

                            _ = b1.ToTable("MapLocations");

                            _ = b1.WithOwner()
                                .HasForeignKey("MapLocationID");
                        });

                    // Owned collection in its own table; the key pairs MapLocationID with a
                    // generated Id, so rows are identified per map area, and no ordering column is
                    // declared.
                    _ = b.OwnsMany("ZenvaVan.Shared.Models.Database.DbCoords", "Vertices", b1 =>
                        {
                            _ = b1.Property<int>("MapLocationID")
                                .HasColumnType("integer");

                            _ = b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("integer");

                            _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                                b1.Property<int>("Id"));

                            _ = b1.Property<double>("Latitude")
                                .HasColumnType("double precision");

                            _ = b1.Property<double>("Longitude")
                                .HasColumnType("double precision");

                            // Composite key, for example (7, 1), (7, 2) and so on for the vertices
                            // of map area 7; Id is generated across the whole table, not restarted
                            // per area.
                            _ = b1.HasKey("MapLocationID", "Id");

                            _ = b1.ToTable("MapLocations_Vertices");

                            _ = b1.WithOwner()
                                .HasForeignKey("MapLocationID");
                        });

                    // A map area always has a marker location, while Vertices may be empty.
                    _ = b.Navigation("MarkerLocation")
                        .IsRequired();

                    _ = b.Navigation("Organisation");

                    _ = b.Navigation("Vertices");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NotificationToken", b =>
                {
                    // Tokens go when their organisation is deleted, through the cascade.
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.Navigation("Organisation");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    // Boundary points are kept in a separate owned table keyed by organisation and
                    // generated Id; an organisation can have none.
                    _ = b.OwnsMany("ZenvaVan.Shared.Models.Database.DbCoords", "BoundaryCoords", b1 =>
                        {
                            _ = b1.Property<int>("OrganisationID")
                                .HasColumnType("integer");

                            _ = b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("integer");

                            _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                                b1.Property<int>("Id"));

                            _ = b1.Property<double>("Latitude")
                                .HasColumnType("double precision");

                            _ = b1.Property<double>("Longitude")
                                .HasColumnType("double precision");

                            _ = b1.HasKey("OrganisationID", "Id");

                            _ = b1.ToTable("Organisations_BoundaryCoords");

                            _ = b1.WithOwner()
                                .HasForeignKey("OrganisationID");
                        });

                    _ = b.Navigation("BoundaryCoords");
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
                {
                    // The Identity link tables cascade on delete, so removing a role or user also
                    // removes its claims, logins, role links and tokens.
                    _ = b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
                {
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
                {
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
                    _ = b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            _ = modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
                {
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.ApplicationUser", null)
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Inverse collections declared last, after both sides of each relationship are known,
            // match the WithMany names used above.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    _ = b.Navigation("Hotspots");

                    _ = b.Navigation("MapLocations");
                });
        }
    }
}
