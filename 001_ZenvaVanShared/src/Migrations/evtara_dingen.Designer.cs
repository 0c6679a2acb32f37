using System;
using ZenvaVan.Shared.Services;
using ZenvaVan.Shared.Models.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    [DbContext(typeof(DatabaseContext))]
    [Migration("20240209134508_evtara_dingen")]
    public class evtara_dingen : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.0")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            modelBuilder.Entity("ApplicationUserOrganisation", b =>
                {
                    b.Property<string>("ApplicationUsersId")
                        .HasColumnType("text");

                    b.Property<int>("OrganisationsOrganisationID")
                        .HasColumnType("integer");

                    b.HasKey("ApplicationUsersId", "OrganisationsOrganisationID");

                    b.HasIndex("OrganisationsOrganisationID");

                    b.ToTable("ApplicationUserOrganisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("text");

                    b.Property<int>("AccessFailedCount")
                        .HasColumnType("integer");

                    b.Property<string>("ConcurrencyStamp")
                        .IsConcurrencyToken()
                        .HasColumnType("text");

                    b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    b.Property<string>("CultureString")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("CurrentOrganisationID")
                        .HasColumnType("integer");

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

                    b.Property<DateTimeOffset?>("LockoutEnd")
                        .HasColumnType("timestamp with time zone");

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

                    b.HasIndex("NormalizedEmail")
                        .HasDatabaseName("EmailIndex");

                    b.HasIndex("NormalizedUserName")
                        .IsUnique()
                        .HasDatabaseName("UserNameIndex");

                    b.ToTable("AspNetUsers", (string)null);
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ChangeCountryRoad", b =>
                {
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

                    b.Property<int?>("MaxSpeed")
                        .HasColumnType("integer");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("Surface")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<string>("UserID")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("ChangeCountryRoadID");

                    b.HasIndex("CountryRoadID");

                    b.ToTable("ChangeCountryRoads");
                });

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

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.CountryRoad", b =>
                {
                    b.Property<int>("CountryRoadID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("CountryRoadID"));

                    b.Property<bool>("CarsAllowed")
                        .HasColumnType("boolean");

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

                    b.Property<decimal>("Latitude")
                        .HasColumnType("numeric");

                    b.Property<decimal>("Longitude")
                        .HasColumnType("numeric");

                    b.Property<int?>("OrganisationID")
                        .HasColumnType("integer");

                    b.Property<int?>("ParkBorderID")
                        .HasColumnType("integer");

                    b.Property<int?>("SecondaryBorderID")
                        .HasColumnType("integer");

                    b.HasKey("DbCoordsID");

                    b.HasIndex("DuckLakeID");

                    b.HasIndex("ForestZoneID");

                    b.HasIndex("OrganisationID");

                    b.HasIndex("ParkBorderID");

                    b.HasIndex("SecondaryBorderID");

                    b.ToTable("DbCoords");
                });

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

                    b.Property<int>("CurrentParticipants")
                        .HasColumnType("integer");

                    b.Property<DateTime>("Date")
                        .HasColumnType("timestamp with time zone");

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

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.MapLocation", b =>
                {
                    b.Property<int>("MapLocationID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("MapLocationID"));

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

                    b.Property<bool>("SoftDeleted")
                        .HasColumnType("boolean");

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

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.SecondaryBorder", b =>
                {
                    b.Property<int>("SecondaryBorderID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(b.Property<int>("SecondaryBorderID"));

                    b.Property<string>("Amenity")
                        .IsRequired()
                        .HasColumnType("text");

                    b.Property<int>("OrganisationID")
                        .HasColumnType("integer");

                    b.HasKey("SecondaryBorderID");

                    b.HasIndex("OrganisationID");

                    b.ToTable("SecondaryBorders");
                });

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
                    b.Property<string>("LoginProvider")
                        .HasColumnType("text");

                    b.Property<string>("ProviderKey")
                        .HasColumnType("text");

                    b.Property<string>("ProviderDisplayName")
                        .HasColumnType("text");

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("text");

                    b.HasKey("LoginProvider", "ProviderKey");

                    b.HasIndex("UserId");

                    b.ToTable("AspNetUserLogins", (string)null);
                });

            modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
                {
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

                    b.HasKey("UserId", "LoginProvider", "Name");

                    b.ToTable("AspNetUserTokens", (string)null);
                });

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

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "CurrentOrganisation")
                        .WithMany("CurrentUsers")
                        .HasForeignKey("CurrentOrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CurrentOrganisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ChangeCountryRoad", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.CountryRoad", "CountryRoad")
                        .WithMany()
                        .HasForeignKey("CountryRoadID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CountryRoad");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ChangeLot", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.MapLocation", "MapLocation")
                        .WithMany()
                        .HasForeignKey("MapLocationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("MapLocation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.CountryRoad", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("CountryRoads")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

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

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.DuckLake", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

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

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ForestZone", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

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

                    b.HasOne("ZenvaVan.Shared.Models.Database.HotspotGroup", "HotspotGroup")
                        .WithMany("Hotspots")
                        .HasForeignKey("HotspotGroupID");

                    b.HasOne("ZenvaVan.Shared.Models.Database.Translation", "NameTranslation")
                        .WithMany()
                        .HasForeignKey("NameTranslationTranslationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("Hotspots")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTimes", "OpeningTimes", b1 =>
                        {
                            b1.Property<int>("HotspotID")
                                .HasColumnType("integer");

                            b1.HasKey("HotspotID");

                            b1.ToTable("Hotspots");

                            b1.WithOwner()
                                .HasForeignKey("HotspotID");

                            b1.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTime", "Friday", b2 =>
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

                    b.Navigation("OpeningTimes")
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.HotspotGroup", b =>
                {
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
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("MapLocations")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NewCountryRoad", b =>
                {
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
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NotificationToken", b =>
                {
                    b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Organisation");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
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
                    b.Navigation("Hotspots");
                });

            modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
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
