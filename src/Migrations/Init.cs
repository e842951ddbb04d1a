/*
 * Creates the Tenants and RefreshTokens tables in Up and drops them in Down. Each table is keyed
 * on its Guid Id.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Mitevex.ResourceManagement.Storage.PostgreSql.Migrations;

public partial class Init : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Columns without an explicit nullable argument are created as non-nullable.
        migrationBuilder.CreateTable(
            name: "Tenants",
            columns: table => new
            {
                Id = table.Column<Guid>(),
                Name = table.Column<string>()
            },
            constraints: table => table.PrimaryKey("PK_Tenants", x => x.Id));

        // Only RevokedAt and RevokedReason are nullable, which matches the nullable properties on
        // RefreshToken.
        migrationBuilder.CreateTable(
            name: "RefreshTokens",
            columns: table => new
            {
                Id = table.Column<Guid>(),
                Token = table.Column<string>(),
                UserId = table.Column<Guid>(),
                IsUsed = table.Column<bool>(),
                IsRevoked = table.Column<bool>(),
                RevokedAt = table.Column<DateTimeOffset>(nullable: true),
                RevokedReason = table.Column<string>(nullable: true)
            },
            constraints: table => table.PrimaryKey("PK_RefreshTokens", x => x.Id));
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Drops the tables in the reverse order of their creation in Up.
        migrationBuilder.DropTable(name: "RefreshTokens");
        migrationBuilder.DropTable(name: "Tenants");
    }
}
