/*
 * Creates the whole schema, fifteen tables and fourteen secondary indexes, on an empty PostgreSQL
 * database, and removes it again. Up orders its CreateTable calls so that each table a foreign key
 * points at already exists. AspNetRoles, FileKeys and Organisations reference nothing and come
 * first, then the tables keyed to them, then the tables keyed to AspNetUsers or MapLocations, and
 * the indexes last. Down walks the same graph backwards, dropping referencing tables before the
 * tables they reference. Every foreign key in Up deletes with cascade, so removing one
 * Organisations row also removes the rows that hang off it across most of the schema.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <summary>
    /// The schema that event_nullable starts from, which the history did not keep: Up creates it on
    /// an empty database and Down drops it. Made by EF Core's model differ and C# migrations
    /// generator from event_nullable's target model with Date, StartingTimeUtc and EndingTimeUtc
    /// required.
    /// </summary>
    public partial class initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Role ids are text with no identity and no default, so every insert must supply the
            // Id. Name and NormalizedName are character varying(256), so PostgreSQL rejects a
            // 257-character value with an error instead of shortening it, unless the excess
            // characters are all spaces.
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

            // IdentityByDefaultColumn makes FileKeyID a GENERATED BY DEFAULT AS IDENTITY column.
            // An insert that leaves it out gets the next value from the column's sequence. An
            // insert that names a value keeps that value without moving the sequence, so a later
            // generated id can collide with it. Every single-column integer key in this file uses
            // this strategy, and so does the Id half of both composite keys.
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

            // Organisations references no other table. Six tables reference it: AspNetUsers,
            // Events, Hotspots, MapLocations, NotificationTokens and Organisations_BoundaryCoords,
            // which is why it is created before all of them. Every column is NOT NULL with no
            // default, so an insert must give each flag, both timestamps, Name and PictureKey.
            migrationBuilder.CreateTable(
                name: "Organisations",
                columns: table => new
                {
                    OrganisationID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    HasMarkersEnabled = table.Column<bool>(type: "boolean", nullable: false),
                    HasNotificationsEnabled = table.Column<bool>(type: "boolean", nullable: false),
                    IsDemo = table.Column<bool>(type: "boolean", nullable: false),
                    LastUpdateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    PictureKey = table.Column<string>(type: "text", nullable: false),
                    SoftDeleted = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Organisations", x => x.OrganisationID);
                });

            // RoleId is required and cascades, so deleting a role deletes its claim rows in the
            // same statement instead of being blocked by them. ClaimType and ClaimValue may both
            // be NULL.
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

            // The required OrganisationID and its key tie each user to exactly one existing
            // organisation. Of the three timestamps only LockoutEnd may be NULL, and it is mapped
            // as DateTimeOffset while the other two use DateTime. The 256-character limit applies
            // to UserName, Email and both normalized forms.
            migrationBuilder.CreateTable(
                name: "AspNetUsers",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    AccessFailedCount = table.Column<int>(type: "integer", nullable: false),
                    ConcurrencyStamp = table.Column<string>(type: "text", nullable: true),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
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
                    // Tracing the cascade chain: deleting organisation 7 deletes its AspNetUsers
                    // rows. Each of those deletions cascades again to that user's claims, logins,
                    // role links and tokens, all within the one DELETE statement.
                    table.ForeignKey(
                        name: "FK_AspNetUsers_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Events depends on both FileKeys and Organisations and is created after both.
            // Latitude and Longitude are double precision, which keeps about 15 significant
            // decimal digits. CurrentParticipants and MaxParticipants are separate required
            // integers with nothing in the schema relating them.
            migrationBuilder.CreateTable(
                name: "Events",
                columns: table => new
                {
                    EventID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    FileKeyID = table.Column<int>(type: "integer", nullable: false),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    AllowOnlineEnroll = table.Column<bool>(type: "boolean", nullable: false),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    CurrentParticipants = table.Column<int>(type: "integer", nullable: false),
                    Date = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false),
                    EndingTimeUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    IsVisible = table.Column<bool>(type: "boolean", nullable: false),
                    LastUpdateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Latitude = table.Column<double>(type: "double precision", nullable: false),
                    Longitude = table.Column<double>(type: "double precision", nullable: false),
                    MaxParticipants = table.Column<int>(type: "integer", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    RepeatsDaily = table.Column<bool>(type: "boolean", nullable: false),
                    RepeatsWeekly = table.Column<bool>(type: "boolean", nullable: false),
                    StartingTimeUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Events", x => x.EventID);
                    // Because this key cascades from FileKeys, one deleted file key takes with it
                    // every event that refers to it. Through the matching key on Hotspots, it also
                    // takes every hotspot that refers to it.
                    table.ForeignKey(
                        name: "FK_Events_FileKeys_FileKeyID",
                        column: x => x.FileKeyID,
                        principalTable: "FileKeys",
                        principalColumn: "FileKeyID",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Events_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // Hotspots follows the Events pattern: two required parent keys and double precision
            // coordinates. It holds opening hours as seven required text columns, one per weekday,
            // and the database does not constrain their format.
            migrationBuilder.CreateTable(
                name: "Hotspots",
                columns: table => new
                {
                    HotspotID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    FileKeyID = table.Column<int>(type: "integer", nullable: false),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    CreationDateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    DefaultVisible = table.Column<bool>(type: "boolean", nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false),
                    IsVisible = table.Column<bool>(type: "boolean", nullable: false),
                    LastUpdateUtc = table.Column<DateTime>(type: "timestamp with time zone", nullable: false),
                    Latitude = table.Column<double>(type: "double precision", nullable: false),
                    Longitude = table.Column<double>(type: "double precision", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Friday = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Monday = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Saturday = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Sunday = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Thursday = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Tuesday = table.Column<string>(type: "text", nullable: false),
                    OpeningTimes_Wednesday = table.Column<string>(type: "text", nullable: false)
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
                        name: "FK_Hotspots_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            // The marker point is stored inline as two double precision columns. The outline
            // points go in MapLocations_Vertices, which is created later because its key points
            // back at this table.
            migrationBuilder.CreateTable(
                name: "MapLocations",
                columns: table => new
                {
                    MapLocationID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    Address = table.Column<string>(type: "text", nullable: false),
                    Name = table.Column<string>(type: "text", nullable: false),
                    MarkerLocation_Latitude = table.Column<double>(type: "double precision", nullable: false),
                    MarkerLocation_Longitude = table.Column<double>(type: "double precision", nullable: false)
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

            // Only NotificationTokenID is unique, so the same Token text can be stored twice,
            // either for one organisation or across organisations. Deleting the organisation
            // removes its tokens.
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

            // Points are keyed by the pair (OrganisationID, Id). Because OrganisationID leads that
            // key, the key's own index serves lookups by organisation, and no IX_ index on it is
            // created below. Id comes from one identity sequence shared by all organisations. For
            // example, if organisation 1 stores three points as Ids 1, 2 and 3, the first point
            // stored for organisation 2 gets Id 4.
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
                    table.ForeignKey(
                        name: "FK_AspNetUserClaims_AspNetUsers_UserId",
                        column: x => x.UserId,
                        principalTable: "AspNetUsers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The key is (LoginProvider, ProviderKey) rather than anything on the user, so one
            // provider login maps to at most one user, while a user may have several logins. Since
            // UserId is outside the key, IX_AspNetUserLogins_UserId is added below for lookups and
            // cascades by user.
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
                    table.ForeignKey(
                        name: "FK_AspNetUserLogins_AspNetUsers_UserId",
                        column: x => x.UserId,
                        principalTable: "AspNetUsers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The pair key lets a role be given to a user only once. Both keys cascade, so
            // deleting either the user or the role removes the link row. UserId leads the key and
            // is covered by its index, which leaves only RoleId needing IX_AspNetUserRoles_RoleId.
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
                    table.ForeignKey(
                        name: "FK_AspNetUserRoles_AspNetUsers_UserId",
                        column: x => x.UserId,
                        principalTable: "AspNetUsers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The three-part key allows one row per user, login provider and token name. Storing a
            // second value under the same three parts therefore has to update the existing row.
            // Value itself may be NULL.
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

            // This table uses the same owner-plus-Id layout as Organisations_BoundaryCoords, under
            // a map location instead of an organisation. It is created last because it is the only
            // table that references MapLocations, and deleting a map location cascades to its
            // vertices.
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

            // Indexes are created after every table exists. PostgreSQL does not index foreign-key
            // columns by itself, so each foreign-key column that is not the leading column of its
            // table's primary key gets an index here. This lets joins and cascading deletes find
            // child rows without scanning the whole child table.
            migrationBuilder.CreateIndex(
                name: "IX_AspNetRoleClaims_RoleId",
                table: "AspNetRoleClaims",
                column: "RoleId");

            // This index is unique, so no two roles share a NormalizedName. PostgreSQL treats
            // NULLs as distinct in a unique index, so any number of roles with a NULL
            // NormalizedName still pass. UserNameIndex below applies the same rule to
            // NormalizedUserName.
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

            // EmailIndex is not unique, so the database itself accepts two users with the same
            // NormalizedEmail. The index only speeds up lookups by email.
            migrationBuilder.CreateIndex(
                name: "EmailIndex",
                table: "AspNetUsers",
                column: "NormalizedEmail");

            migrationBuilder.CreateIndex(
                name: "IX_AspNetUsers_OrganisationID",
                table: "AspNetUsers",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "UserNameIndex",
                table: "AspNetUsers",
                column: "NormalizedUserName",
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Events_FileKeyID",
                table: "Events",
                column: "FileKeyID");

            migrationBuilder.CreateIndex(
                name: "IX_Events_OrganisationID",
                table: "Events",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_FileKeyID",
                table: "Hotspots",
                column: "FileKeyID");

            migrationBuilder.CreateIndex(
                name: "IX_Hotspots_OrganisationID",
                table: "Hotspots",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_MapLocations_OrganisationID",
                table: "MapLocations",
                column: "OrganisationID");

            migrationBuilder.CreateIndex(
                name: "IX_NotificationTokens_OrganisationID",
                table: "NotificationTokens",
                column: "OrganisationID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dependents are dropped first. That means the five tables keyed only to users or
            // roles, then Events, Hotspots, MapLocations_Vertices, NotificationTokens and the
            // boundary points. PostgreSQL refuses to drop a table while another table's foreign
            // key still references it, so moving a principal ahead of its dependents here would
            // make Down fail. Indexes and constraints disappear with their tables, which is why
            // Down has no DropIndex calls.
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
                name: "Events");

            migrationBuilder.DropTable(
                name: "Hotspots");

            migrationBuilder.DropTable(
                name: "MapLocations_Vertices");

            migrationBuilder.DropTable(
                name: "NotificationTokens");

            migrationBuilder.DropTable(
                name: "Organisations_BoundaryCoords");

            // AspNetRoles can be dropped before AspNetUsers because AspNetUserRoles, the only
            // table joining the two, is already gone.
            migrationBuilder.DropTable(
                name: "AspNetRoles");

            migrationBuilder.DropTable(
                name: "AspNetUsers");

            migrationBuilder.DropTable(
                name: "FileKeys");

            migrationBuilder.DropTable(
                name: "MapLocations");

            // Organisations is dropped last because AspNetUsers and MapLocations, the final tables
            // still keyed to it, were removed just above.
            migrationBuilder.DropTable(
                name: "Organisations");
        }
    }
}
