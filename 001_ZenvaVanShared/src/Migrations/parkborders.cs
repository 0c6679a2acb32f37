/*
 * Adds park borders that belong to an organisation and stores each border's vertices as DbCoords
 * rows pointing back to it. Up adds the nullable link column to DbCoords, creates ParkBorders, and
 * indexes both foreign key columns. It adds the DbCoords foreign key last, because that key needs
 * ParkBorders to exist. Down undoes these steps in reverse order.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;


#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <inheritdoc />
    public partial class parkborders : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing coordinate rows that belong to lakes, forest zones or
            // organisations stay valid without a border.
            migrationBuilder.AddColumn<int>(
                name: "ParkBorderID",
                table: "DbCoords",
                type: "integer",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "ParkBorders",
                columns: table => new
                {
                    ParkBorderID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ParkBorders", x => x.ParkBorderID);
                    // Deleting an organisation deletes its park borders through this cascade.
                    table.ForeignKey(
                        name: "FK_ParkBorders_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_DbCoords_ParkBorderID",
                table: "DbCoords",
                column: "ParkBorderID");

            migrationBuilder.CreateIndex(
                name: "IX_ParkBorders_OrganisationID",
                table: "ParkBorders",
                column: "OrganisationID");

            // Unlike the organisation key, this key sets no cascade, so deleting a border does not
            // delete its coordinate rows.
            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_ParkBorders_ParkBorderID",
                table: "DbCoords",
                column: "ParkBorderID",
                principalTable: "ParkBorders",
                principalColumn: "ParkBorderID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first, because PostgreSQL refuses to drop a table that
            // another table's foreign key still references.
            migrationBuilder.DropForeignKey(
                name: "FK_DbCoords_ParkBorders_ParkBorderID",
                table: "DbCoords");

            migrationBuilder.DropTable(
                name: "ParkBorders");

            migrationBuilder.DropIndex(
                name: "IX_DbCoords_ParkBorderID",
                table: "DbCoords");

            migrationBuilder.DropColumn(
                name: "ParkBorderID",
                table: "DbCoords");
        }
    }
}
