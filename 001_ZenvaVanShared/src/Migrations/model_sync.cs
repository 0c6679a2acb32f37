/*
 * Changes nullability on seven columns across six tables and switches the delete rule of the
 * organisation centre-point key. Up drops FK_Organisations_DbCoords_CentreCoordsDbCoordsID, makes
 * CentreCoordsDbCoordsID and HotspotGroups.MarkerIconName required, lets five other text columns
 * hold NULL, and adds the key back with cascade delete. Down reverses each column change and
 * re-adds the key with no delete rule. In both directions the key is dropped first and added last,
 * because PostgreSQL can only change a foreign key's ON DELETE rule by dropping and recreating it.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <inheritdoc />
    public partial class model_sync : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Organisations_DbCoords_CentreCoordsDbCoordsID",
                table: "Organisations");

            // A default is given because the column turns NOT NULL. The default becomes part of
            // the column definition and supplies the value on later inserts that omit the column.
            migrationBuilder.AlterColumn<int>(
                name: "CentreCoordsDbCoordsID",
                table: "Organisations",
                type: "integer",
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(int),
                oldType: "integer",
                oldNullable: true);

            // Making a NOT NULL column optional needs no default, because no value already stored
            // can break a rule that only allows more.
            migrationBuilder.AlterColumn<string>(
                name: "BuildingType",
                table: "MapLocations",
                type: "text",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");

            migrationBuilder.AlterColumn<string>(
                name: "PictureKey",
                table: "Hotspots",
                type: "text",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");

            // This is the one text column Up makes stricter instead of looser. In Down, the five
            // loosened text columns are made required again, each with a default.
            migrationBuilder.AlterColumn<string>(
                name: "MarkerIconName",
                table: "HotspotGroups",
                type: "text",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "text",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "PictureKey",
                table: "Events",
                type: "text",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");

            migrationBuilder.AlterColumn<string>(
                name: "MarkerIconName",
                table: "Events",
                type: "text",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");

            migrationBuilder.AlterColumn<string>(
                name: "Name",
                table: "ChangeCountryRoads",
                type: "text",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");

            // The key is re-added with cascade delete. Deleting the DbCoords row an organisation
            // uses as its centre now also deletes that organisation, and then whatever that
            // organisation's own cascading keys reach.
            migrationBuilder.AddForeignKey(
                name: "FK_Organisations_DbCoords_CentreCoordsDbCoordsID",
                table: "Organisations",
                column: "CentreCoordsDbCoordsID",
                principalTable: "DbCoords",
                principalColumn: "DbCoordsID",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down needs the same drop-first order, because the key is recreated with a different
            // delete rule at the end.
            migrationBuilder.DropForeignKey(
                name: "FK_Organisations_DbCoords_CentreCoordsDbCoordsID",
                table: "Organisations");

            migrationBuilder.AlterColumn<int>(
                name: "CentreCoordsDbCoordsID",
                table: "Organisations",
                type: "integer",
                nullable: true,
                oldClrType: typeof(int),
                oldType: "integer");

            migrationBuilder.AlterColumn<string>(
                name: "BuildingType",
                table: "MapLocations",
                type: "text",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "text",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "PictureKey",
                table: "Hotspots",
                type: "text",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "text",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "MarkerIconName",
                table: "HotspotGroups",
                type: "text",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "text");

            migrationBuilder.AlterColumn<string>(
                name: "PictureKey",
                table: "Events",
                type: "text",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "text",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "MarkerIconName",
                table: "Events",
                type: "text",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "text",
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "Name",
                table: "ChangeCountryRoads",
                type: "text",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "text",
                oldNullable: true);

            // Without an onDelete argument, AddForeignKey uses ReferentialAction.NoAction. In this
            // direction, a DbCoords row still used as a centre cannot be deleted until the
            // organisation points elsewhere.
            migrationBuilder.AddForeignKey(
                name: "FK_Organisations_DbCoords_CentreCoordsDbCoordsID",
                table: "Organisations",
                column: "CentreCoordsDbCoordsID",
                principalTable: "DbCoords",
                principalColumn: "DbCoordsID");
        }
    }
}
