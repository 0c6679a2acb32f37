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
            // Every key pointing at ParkBorder must go before the table is renamed, because their
            // names embed the old table name and they are re-created under the new name at the end
            // of Up.
            migrationBuilder.DropForeignKey(
                name: "FK_DbCoords_ParkBorder_ParkBorderID",
                table: "DbCoords");

            migrationBuilder.DropForeignKey(
                name: "FK_ParkBorder_Organisations_OrganisationID",
                table: "ParkBorder");

            // The primary key is dropped and re-added rather than renamed, so it ends up named
            // PK_ParkBorders to match the new table.
            migrationBuilder.DropPrimaryKey(
                name: "PK_ParkBorder",
                table: "ParkBorder");

            migrationBuilder.RenameTable(
                name: "ParkBorder",
                newName: "ParkBorders");

            migrationBuilder.RenameIndex(
                name: "IX_ParkBorder_OrganisationID",
                table: "ParkBorders",
                newName: "IX_ParkBorders_OrganisationID");

            // Nullable, so existing coordinate rows stay valid; a row belongs to whichever border,
            // zone, lake or organisation column is set.
            migrationBuilder.AddColumn<int>(
                name: "SecondaryBorderID",
                table: "DbCoords",
                type: "integer",
                nullable: true);

            migrationBuilder.AddPrimaryKey(
                name: "PK_ParkBorders",
                table: "ParkBorders",
                column: "ParkBorderID");

            // Deleting an organisation cascades to its secondary borders. Their coordinates are
            // not cascaded, because the DbCoords key has no delete action.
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

            // Added only after the renamed table has its primary key back, since a foreign key
            // needs a key on the principal table.
            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_ParkBorders_ParkBorderID",
                table: "DbCoords",
                column: "ParkBorderID",
                principalTable: "ParkBorders",
                principalColumn: "ParkBorderID");

            // Must come after CreateTable, because SecondaryBorders has to exist before DbCoords
            // can reference it.
            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_SecondaryBorders_SecondaryBorderID",
                table: "DbCoords",
                column: "SecondaryBorderID",
                principalTable: "SecondaryBorders",
                principalColumn: "SecondaryBorderID");

            migrationBuilder.AddForeignKey(
                name: "FK_ParkBorders_Organisations_OrganisationID",
                table: "ParkBorders",
                column: "OrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up in reverse. All three foreign keys are dropped first, so the table
            // drop and the renames below are not blocked by dependent constraints.
            migrationBuilder.DropForeignKey(
                name: "FK_DbCoords_ParkBorders_ParkBorderID",
                table: "DbCoords");

            migrationBuilder.DropForeignKey(
                name: "FK_DbCoords_SecondaryBorders_SecondaryBorderID",
                table: "DbCoords");

            migrationBuilder.DropForeignKey(
                name: "FK_ParkBorders_Organisations_OrganisationID",
                table: "ParkBorders");

            // This drops every secondary border row. The SecondaryBorderID values in DbCoords are
            // lost with the column, so rollback cannot be undone without data loss.
            migrationBuilder.DropTable(
                name: "SecondaryBorders");

            // The index is dropped before its column, matching the order in which Up built them.
            migrationBuilder.DropIndex(
                name: "IX_DbCoords_SecondaryBorderID",
                table: "DbCoords");

            migrationBuilder.DropPrimaryKey(
                name: "PK_ParkBorders",
                table: "ParkBorders");

            migrationBuilder.DropColumn(
                name: "SecondaryBorderID",
                table: "DbCoords");

            // After this rename the index still carries the plural name, so it is renamed on the
            // next step against the singular table.
            migrationBuilder.RenameTable(
                name: "ParkBorders",
                newName: "ParkBorder");

            migrationBuilder.RenameIndex(
                name: "IX_ParkBorders_OrganisationID",
                table: "ParkBorder",
                newName: "IX_ParkBorder_OrganisationID");

            migrationBuilder.AddPrimaryKey(
                name: "PK_ParkBorder",
                table: "ParkBorder",
                column: "ParkBorderID");

            migrationBuilder.AddForeignKey(
                name: "FK_DbCoords_ParkBorder_ParkBorderID",
                table: "DbCoords",
                column: "ParkBorderID",
                principalTable: "ParkBorder",
                principalColumn: "ParkBorderID");

            migrationBuilder.AddForeignKey(
                name: "FK_ParkBorder_Organisations_OrganisationID",
                table: "ParkBorder",
                column: "OrganisationID",
                principalTable: "Organisations",
                principalColumn: "OrganisationID",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
