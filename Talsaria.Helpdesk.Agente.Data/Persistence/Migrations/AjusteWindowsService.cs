/*
 * Makes the caminho and apelido columns of windows_service nullable, which the model snapshot
 * reflects by leaving both WindowsService properties without IsRequired. Down reverses the change,
 * and the two methods must stay mirror images so a rollback returns the schema to its prior shape.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Talsaria.Helpdesk.Agente.Data.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class AjusteWindowsService : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both columns keep type TEXT; only nullability changes.
            migrationBuilder.AlterColumn<string>(
                name: "caminho",
                table: "windows_service",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");

            migrationBuilder.AlterColumn<string>(
                name: "apelido",
                table: "windows_service",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Going back to NOT NULL needs a defaultValue for the column, because rows saved while
            // it was nullable may hold NULL.
            migrationBuilder.AlterColumn<string>(
                name: "caminho",
                table: "windows_service",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);

            // Same reversal as caminho, with the same default.
            migrationBuilder.AlterColumn<string>(
                name: "apelido",
                table: "windows_service",
                type: "TEXT",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);
        }
    }
}
