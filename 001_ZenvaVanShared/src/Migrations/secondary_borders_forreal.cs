/*
 * Adds a SecondaryBorders table, where each row belongs to one organisation, and lets DbCoords
 * rows point at a border through a new nullable SecondaryBorderID column. Up adds the column and
 * the table first and adds the DbCoords foreign key last, once the table it references has its
 * primary key. Down undoes these steps.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <inheritdoc />
    public partial class secondary_borders_forreal : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing coordinate rows stay valid with no border assigned.
            migrationBuilder.AddColumn<int>(
                name: "SecondaryBorderID",
                table: "DbCoords",
                type: "integer",
                nullable: true);

            // The identity-by-default annotation lets PostgreSQL generate border IDs on insert
            // while still accepting explicit values.
            migrationBuilder.CreateTable(
                name: "SecondaryBorders",
                columns: table => new
                {
                    SecondaryBorderID = table.Column<int>(type: "integer", nullable: false)
                        .Annotation("Npgsql:ValueGenerationStrategy", NpgsqlValueGenerationStrategy.IdentityByDefaultColumn),
                    OrganisationID = table.Column<int>(type: "integer", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SecondaryBorders", x => x.SecondaryBorderID);
                    // Cascade: deleting an organisation deletes its secondary borders along with
                    // it.
                    table.ForeignKey(
                        name: "FK_SecondaryBorders_Organisations_OrganisationID",
                        column: x => x.OrganisationID,
                        principalTable: "Organisations",
                        principalColumn: "OrganisationID",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_DbCoords_SecondaryBorderID",
                table: "DbCoords",
                column: "SecondaryBorderID");

            migrationBuilder.CreateIndex(
                name: "IX_SecondaryBorders_OrganisationID",
                table: "SecondaryBorders",
                column: "OrganisationID");

            // No onDelete is given, so the database uses no action. Deleting a border that
            // coordinate rows still reference is refused unless those rows are cleared first.
            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_SecondaryBorders_SecondaryBorderID",
                table: "DbCoords",
                column: "SecondaryBorderID",
                principalTable: "SecondaryBorders",
                principalColumn: "SecondaryBorderID");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up in reverse. The foreign key is dropped first, so the table drop below
            // is not blocked by it.
            migrationBuilder.DropForeignKey(
                name: "FK_DbCoords_SecondaryBorders_SecondaryBorderID",
                table: "DbCoords");

            migrationBuilder.DropTable(
                name: "SecondaryBorders");

            migrationBuilder.DropIndex(
                name: "IX_DbCoords_SecondaryBorderID",
                table: "DbCoords");

            // Dropping the column loses every coordinate-to-border link, so applying Up again
            // starts with all SecondaryBorderID values null.
            migrationBuilder.DropColumn(
                name: "SecondaryBorderID",
                table: "DbCoords");
        }
    }
}
