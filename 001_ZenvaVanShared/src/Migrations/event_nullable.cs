/*
 * Makes the StartingTimeUtc, EndingTimeUtc and Date columns of the Events table accept NULL, keeps
 * their PostgreSQL type timestamp with time zone, and records the whole model as it stands
 * afterward. Entity Framework Core calls Up when it applies the migration and Down when it reverts
 * it. Down puts NOT NULL back on the same three columns. BuildTargetModel does not touch the
 * database: it rebuilds, by string entity names, the model snapshot that EF Core compares against
 * when a later migration is added. It declares every entity first, then the relationships and
 * owned types, and last the inverse collection navigations on Organisation.
 */
namespace ZenvaVan.Shared.Migrations
{

    using ZenvaVan.Shared.Services;

    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    using System;

    /// <summary>
    /// The DbContext attribute binds this migration to DatabaseContext, so it is applied only for
    /// that context. The Migration attribute gives the identifier by which EF Core orders
    /// migrations and records this one in its history table once applied.
    /// </summary>
    [DbContext(typeof(DatabaseContext))]
    [Migration("20230831113959_event_nullable")]
    public class event_nullable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only nullability changes here: type and oldType are the same, and oldClrType with
            // the default oldNullable of false describe the column as it was, so the generated SQL
            // only has to drop the NOT NULL constraint. Existing values are kept.
            _ = migrationBuilder.AlterColumn<DateTime>(
                name: "StartingTimeUtc",
                table: "Events",
                type: "timestamp with time zone",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone");

            // The end time gets the same change; the three alterations do not depend on each
            // other, so their order here does not matter.
            _ = migrationBuilder.AlterColumn<DateTime>(
                name: "EndingTimeUtc",
                table: "Events",
                type: "timestamp with time zone",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone");

            // Date gets the same change, which matches the DateTime? properties declared for Event
            // in BuildTargetModel below.
            _ = migrationBuilder.AlterColumn<DateTime>(
                name: "Date",
                table: "Events",
                type: "timestamp with time zone",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up for the start time: nullable false with oldNullable true asks for NOT
            // NULL again, and defaultValue is DateTime.MinValue written out (year 1, January 1,
            // midnight, Unspecified kind) as the column default. PostgreSQL refuses SET NOT NULL
            // while any row still holds NULL, so every row saved with an empty start time since Up
            // ran must hold a value before this step can succeed.
            _ = migrationBuilder.AlterColumn<DateTime>(
                name: "StartingTimeUtc",
                table: "Events",
                type: "timestamp with time zone",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone",
                oldNullable: true);

            // The end time is reverted the same way, with the same year-1 default and the same
            // need for every row to hold a value.
            _ = migrationBuilder.AlterColumn<DateTime>(
                name: "EndingTimeUtc",
                table: "Events",
                type: "timestamp with time zone",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone",
                oldNullable: true);

            // Date is reverted like the other two columns; after Down all three are non-nullable
            // again, as the model expected before this migration.
            _ = migrationBuilder.AlterColumn<DateTime>(
                name: "Date",
                table: "Events",
                type: "timestamp with time zone",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                oldClrType: typeof(DateTime),
                oldType: "timestamp with time zone",
                oldNullable: true);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The first annotation records the EF Core version the snapshot was built with. The
            // second records 63, the PostgreSQL limit on identifier length, which EF Core uses to
            // shorten generated names such as key and index names that would exceed it.
            _ = modelBuilder
                .HasAnnotation("ProductVersion", "7.0.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 63);

            // Sets identity BY DEFAULT as the model-wide strategy for generated integer columns;
            // such a column fills itself from its sequence but still accepts an explicitly
            // supplied value on insert.
            _ = NpgsqlModelBuilderExtensions.UseIdentityByDefaultColumns(modelBuilder);

            // ApplicationUser holds the ASP.NET Core Identity user columns mapped to AspNetUsers,
            // plus its own CreationDateUtc, IsAdmin, LastLoginUtc and OrganisationID.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    // The text key Id has no ValueGeneratedOnAdd, so the database does not
                    // generate it and a value must be set before insert.
                    _ = b.Property<string>("Id")
                        .HasColumnType("text");

                    _ = b.Property<int>("AccessFailedCount")
                        .HasColumnType("integer");

                    // As a concurrency token, ConcurrencyStamp is compared in the WHERE clause of
                    // updates and deletes; if another write changed it in the meantime, no row
                    // matches and EF Core raises a concurrency exception.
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

                    // LockoutEnd is a nullable DateTimeOffset, while the other timestamps on this
                    // entity are non-nullable DateTime values.
                    _ = b.Property<DateTimeOffset?>("LockoutEnd")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<string>("NormalizedEmail")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    _ = b.Property<string>("NormalizedUserName")
                        .HasMaxLength(256)
                        .HasColumnType("character varying(256)");

                    // OrganisationID is a non-nullable int, so every user row must name an
                    // organisation; the required cascade relationship declared further down
                    // enforces the reference.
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

                    // EmailIndex is not unique, so two users may share a normalized email, while
                    // UserNameIndex below rejects duplicate normalized user names. A PostgreSQL
                    // unique index treats NULLs as distinct, so several rows with a NULL
                    // NormalizedUserName are still allowed.
                    _ = b.HasIndex("NormalizedEmail")
                        .HasDatabaseName("EmailIndex");

                    _ = b.HasIndex("NormalizedUserName")
                        .IsUnique()
                        .HasDatabaseName("UserNameIndex");

                    // Indexing OrganisationID serves the foreign key to Organisations; each other
                    // entity that has this key gets the same index.
                    _ = b.HasIndex("OrganisationID");

                    // The null second argument leaves the schema unset, so the table goes to the
                    // default schema.
                    _ = b.ToTable("AspNetUsers", (string?)null);
                });

            // Event is shown as Up leaves it: Date, EndingTimeUtc and StartingTimeUtc are
            // DateTime?, while CreationDateUtc and LastUpdateUtc stay non-nullable.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Event", b =>
                {
                    _ = b.Property<int>("EventID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    // Repeats the identity-by-default strategy on EventID itself, so the property
                    // carries it directly and not only through the model-wide setting above.
                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("EventID"));

                    _ = b.Property<bool>("AllowOnlineEnroll")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

                    // CurrentParticipants and MaxParticipants are separate integer columns;
                    // nothing in this mapping ties one to the other.
                    _ = b.Property<int>("CurrentParticipants")
                        .HasColumnType("integer");

                    _ = b.Property<DateTime?>("Date")
                        .HasColumnType("timestamp with time zone");

                    _ = b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("text");

                    _ = b.Property<DateTime?>("EndingTimeUtc")
                        .HasColumnType("timestamp with time zone");

                    // FileKeyID is a non-nullable int, so every event must reference a FileKeys
                    // row.
                    _ = b.Property<int>("FileKeyID")
                        .HasColumnType("integer");

                    _ = b.Property<bool>("IsVisible")
                        .HasColumnType("boolean");

                    _ = b.Property<DateTime>("LastUpdateUtc")
                        .HasColumnType("timestamp with time zone");

                    // Latitude and Longitude are stored as double precision, a 64-bit float that
                    // matches the C# double.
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

                    // RepeatsDaily and RepeatsWeekly are two separate booleans, each stored on its
                    // own.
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

            // FileKey pairs a generated identity key with a required text Key; Event and Hotspot
            // point to it through their FileKeyID.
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

            // Hotspot has the same location, visibility and file columns as Event, without the
            // schedule and participant columns, and adds DefaultVisible. Its OpeningTimes columns
            // are added to this same Hotspots table further down.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Hotspot", b =>
                {
                    _ = b.Property<int>("HotspotID")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("integer");

                    _ = NpgsqlPropertyBuilderExtensions.UseIdentityByDefaultColumn(
                        b.Property<int>("HotspotID"));

                    _ = b.Property<DateTime>("CreationDateUtc")
                        .HasColumnType("timestamp with time zone");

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

            // Only the scalar columns of MapLocation appear here; its marker position and polygon
            // vertices are owned types configured in the relationship section.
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

            // A NotificationToken row stores a required Platform and Token string with its
            // RegisterDateUtc; only OrganisationID is indexed, so nothing here stops the same
            // token from appearing in several rows.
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

            // Organisation has no foreign keys of its own; SoftDeleted and IsDemo are plain flags,
            // and PictureKey is a required string, not a link to FileKeys.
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

                    _ = b.Property<bool>("SoftDeleted")
                        .HasColumnType("boolean");

                    _ = b.HasKey("OrganisationID");

                    _ = b.ToTable("Organisations");
                });

            // The Identity role and link tables follow, named by their full generic type names
            // because the snapshot refers to every entity type by string.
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

                    // RoleNameIndex makes normalized role names unique.
                    _ = b.HasIndex("NormalizedName")
                        .IsUnique()
                        .HasDatabaseName("RoleNameIndex");

                    _ = b.ToTable("AspNetRoles", (string?)null);
                });

            // Role claims and user claims use generated integer keys, unlike users and roles,
            // whose text keys are set by the application.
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

            // External logins are keyed by the pair of LoginProvider and ProviderKey, so one
            // provider account can be linked to only one user.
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

                    _ = b.HasKey("LoginProvider", "ProviderKey");

                    _ = b.HasIndex("UserId");

                    _ = b.ToTable("AspNetUserLogins", (string?)null);
                });

            // The composite key allows each user-role pair once and, with UserId as its leading
            // column, also serves lookups by user; the extra index on RoleId serves lookups by
            // role.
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

            // Tokens are keyed by user, provider and token name, which gives at most one Value for
            // each such triple.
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

                    _ = b.HasKey("UserId", "LoginProvider", "Name");

                    _ = b.ToTable("AspNetUserTokens", (string?)null);
                });

            // From here on, the blocks return to entities declared above to add relationships and
            // owned types. Each user requires an organisation. Deleting an organisation deletes
            // its users by cascade, and through the cascades further down, their claims, logins,
            // role links and tokens go with them.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.ApplicationUser", b =>
                {
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.Navigation("Organisation");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Event", b =>
                {
                    // An event requires both a FileKey and an Organisation, each with cascade
                    // delete, so removing either parent deletes its events. WithMany() without a
                    // name means neither parent has a collection of events.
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

                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany("Hotspots")
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // OwnsOne with ToTable on Hotspots splits that table: the seven weekday
                    // strings become columns of the Hotspots rows, and HotspotID is both their key
                    // and their foreign key, so opening times are loaded, saved and deleted
                    // together with their hotspot.
                    _ = b.OwnsOne("ZenvaVan.Shared.Models.Database.OpeningTimes", "OpeningTimes", b1 =>
                        {
                            _ = b1.Property<int>("HotspotID")
                                .HasColumnType("integer");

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

                    // A required OpeningTimes navigation means each hotspot must carry an
                    // OpeningTimes instance, and because every weekday property is required too,
                    // each day's column must hold a string, which may be empty.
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

                    // MarkerLocation is a single DbCoords stored in columns of the MapLocations
                    // table itself and keyed by MapLocationID.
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

                    // Vertices, a collection of the same DbCoords type, needs its own table,
                    // MapLocations_Vertices, with the composite key (MapLocationID, Id). Id comes
                    // from an identity column, so a location with ID 5 and three vertices could
                    // hold the rows (5, 10), (5, 11) and (5, 12).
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

                            _ = b1.HasKey("MapLocationID", "Id");

                            _ = b1.ToTable("MapLocations_Vertices");

                            _ = b1.WithOwner()
                                .HasForeignKey("MapLocationID");
                        });

                    // MarkerLocation is required and Vertices is not, so a location always has a
                    // marker position but may have zero vertices.
                    _ = b.Navigation("MarkerLocation")
                        .IsRequired();

                    _ = b.Navigation("Organisation");

                    _ = b.Navigation("Vertices");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.NotificationToken", b =>
                {
                    // Notification tokens cascade with their organisation, like users, events,
                    // hotspots and map locations.
                    _ = b.HasOne("ZenvaVan.Shared.Models.Database.Organisation", "Organisation")
                        .WithMany()
                        .HasForeignKey("OrganisationID")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.Navigation("Organisation");
                });

            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    // BoundaryCoords follows the same pattern as Vertices for organisations: rows
                    // go in Organisations_BoundaryCoords, keyed by (OrganisationID, Id), and are
                    // removed along with their organisation.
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
                    // The null navigation name means a role claim has no navigation back to its
                    // role, only the RoleId foreign key; deleting a role removes its claims.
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

            // A user-role link is removed when either its role or its user is deleted.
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

            // Registers Hotspots and MapLocations as the collection navigations of Organisation,
            // the inverse sides named in the WithMany calls above; users, events and notification
            // tokens have no such collection on Organisation.
            _ = modelBuilder.Entity("ZenvaVan.Shared.Models.Database.Organisation", b =>
                {
                    _ = b.Navigation("Hotspots");

                    _ = b.Navigation("MapLocations");
                });
        }
    }
}
