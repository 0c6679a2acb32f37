/*
 * Adds a required Amenity text column to SecondaryBorders, and Down removes it again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace ZenvaVan.Shared.Migrations
{
    /// <inheritdoc />
    public partial class amenities : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in the table need the default value to
            // satisfy the constraint.
            migrationBuilder.AddColumn<string>(
                name: "Amenity",
                table: "SecondaryBorders",
                type: "text",
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any Amenity values stored since Up ran.
            migrationBuilder.DropColumn(
                name: "Amenity",
                table: "SecondaryBorders");
        }
    }
}
