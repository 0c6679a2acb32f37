/*
 * Adds exception zones to the schema. Up creates an ExceptionZones table tied to an organisation,
 * gives DbCoords a nullable ExceptionZoneID pointing into it, and adds a required DisplayName to
 * MapLocations. Down reverses each step. The table is created before the DbCoords foreign key that
 * targets it, and on rollback that key is dropped before the table.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <inheritdoc />
    public partial class exceptionzones : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows already in the table receive an empty string, because the column is
            // non-nullable.
            migrationBuilder.AddColumn<string>(
                name: "DisplayName",
                table: "MapLocations",
                type: "text",
                nullable: false,
                defaultValue: "");

            // Nullable, so existing coordinate rows that belong to other shapes need no zone.
            migrationBuilder.AddColumn<int>(
                name: "ExceptionZoneID",
                table: "DbCoords",
                type: "integer",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "ExceptionZones",
                columns: table => new
                {
                    ExceptionZoneID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false),
                    Identifier = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ExceptionZones", x => x.ExceptionZoneID);
                    // Cascade: deleting an organisation also deletes its exception zones.
                    table.ForeignKey(
                        name: "FK_ExceptionZones_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_DbCoords_ExceptionZoneID",
                table: "DbCoords",
                column: "ExceptionZoneID");

            migrationBuilder.CreateIndex(
                name: "IX_ExceptionZones_OrganisationID",
                table: "ExceptionZones",
                column: "OrganisationID");

            // No onDelete is passed, so the database uses its no-action rule instead of cascading
            // to coordinates.
            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_ExceptionZones_ExceptionZoneID",
                table: "DbCoords",
                column: "ExceptionZoneID",
                principalTable: "ExceptionZones",
                principalColumn: "ExceptionZoneID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This key must go first, since the table it references is dropped next.
            migrationBuilder.DropForeignKey(
                name: "FK_DbCoords_ExceptionZones_ExceptionZoneID",
                table: "DbCoords");

            migrationBuilder.DropTable(
                name: "ExceptionZones");

            migrationBuilder.DropIndex(
                name: "IX_DbCoords_ExceptionZoneID",
                table: "DbCoords");

            // Rolling back discards every stored DisplayName value.
            migrationBuilder.DropColumn(
                name: "DisplayName",
                table: "MapLocations");

            migrationBuilder.DropColumn(
                name: "ExceptionZoneID",
                table: "DbCoords");
        }
    }
}
