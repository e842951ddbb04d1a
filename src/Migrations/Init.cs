using Microsoft.EntityFrameworkCore.Migrations;

namespace Mitevex.ResourceManagement.Storage.PostgreSql.Migrations;

public partial class Init : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.CreateTable(
            name: "Tenants",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid"),
                Name = table.Column<string>(type: "text")
            },
            constraints: table => table.PrimaryKey("PK_Tenants", x => x.Id));

        migrationBuilder.CreateTable(
            name: "RefreshTokens",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid"),
                Token = table.Column<string>(type: "text"),
                UserId = table.Column<Guid>(type: "uuid"),
                IsUsed = table.Column<bool>(type: "boolean"),
                IsRevoked = table.Column<bool>(type: "boolean"),
                RevokedAt = table.Column<DateTimeOffset>(type: "timestamp with time zone", nullable: true)
            },
            constraints: table => table.PrimaryKey("PK_RefreshTokens", x => x.Id));
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(name: "RefreshTokens");
        migrationBuilder.DropTable(name: "Tenants");
    }
}
