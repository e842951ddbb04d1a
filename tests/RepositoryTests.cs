/*
 * Integration tests against a local PostgreSQL database. Each context applies pending migrations
 * and seeds three tokens per user. The repositories are then checked against those rows.
 */
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Mitevex.ResourceManagement.Storage.PostgreSql.Repositories;

public class RepositoryTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets two fresh users. The user
    /// other serves as a control whose rows must stay untouched.
    /// </summary>
    readonly Guid user = Seed(), other = Seed();

    static AppDbContext Db()
    {
        var db = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
            .UseNpgsql("Host=localhost;Username=postgres;Password=postgres;Database=test").Options);
        db.Database.Migrate();
        return db;
    }

    /// <summary>
    /// Each call opens a new context, so later reads go to the database rather than to tracked
    /// entities.
    /// </summary>
    static RefreshTokenRepository Tokens() => new(Db());

    static Guid Seed()
    {
        var db = Db();
        var user = Guid.NewGuid();
        // Seeds one valid token, one used token and one revoked token. Each token string comes
        // from the new Guid, so the rows are unique on every run.
        db.RefreshTokens.AddRange(new() { Token = $"{user}", UserId = user },
            new() { Token = $"u{user}", UserId = user, IsUsed = true },
            new() { Token = $"r{user}", UserId = user, IsRevoked = true });
        db.SaveChanges();
        return user;
    }

    [Fact]
    public void MigrateAppliesInit() => Assert.Contains("20251003110549_Init", Db().Database.GetAppliedMigrations());

    [Fact]
    public async Task GetByNameFindsExactName()
    {
        var db = Db();
        db.Tenants.Add(new() { Name = $"{user}" });
        db.SaveChanges();
        var tenants = new TenantRepository(db, db);
        Assert.Equal($"{user}", (await tenants.GetByName($"{user}"))?.Name);
        // Upper-casing changes only the Guid's hex letters, so a null result shows that name
        // matching is exact.
        Assert.Null(await tenants.GetByName($"{user}".ToUpper()));
    }

    [Fact]
    public async Task FindsTokensByTokenAndUser()
    {
        Assert.Equal(user, (await Tokens().GetByToken($"{user}"))?.UserId);
        Assert.Equal(3, (await Tokens().GetByUserId(user)).Count);
    }

    [Fact]
    public async Task IsValidOnlyWhileNeitherRevokedNorUsed()
    {
        Assert.True(await Tokens().IsValid($"{user}"));
        // The prefixed tokens are the used and revoked seeds, and "unknown" was never stored.
        foreach (var token in new[] { $"u{user}", $"r{user}", "unknown" })
            Assert.False(await Tokens().IsValid(token));
    }

    [Fact]
    public async Task RevokeRevokesOneToken()
    {
        Assert.True(await Tokens().Revoke($"{user}"));
        Assert.False(await Tokens().Revoke("unknown"));
        // Reading back through a fresh context confirms that RevokedAt was persisted.
        var token = await Tokens().GetByToken($"{user}");
        Assert.NotNull(token?.RevokedAt);
        Assert.False(token.IsValid);
    }

    [Fact]
    public async Task RevokeAllRevokesOnlyUsersActiveTokens()
    {
        // Only one of the user's three seeded tokens was still active.
        Assert.Equal(1, await Tokens().RevokeAllByUserId(user));
        Assert.False(await Tokens().IsValid($"{user}"));
    }

    [Fact]
    public async Task DeleteRemovesOnlyUsersTokens()
    {
        await Tokens().DeleteByUserId(user);
        Assert.Empty(await Tokens().GetByUserId(user));
        // The control user's three tokens survive the deletion.
        Assert.Equal(3, (await Tokens().GetByUserId(other)).Count);
    }
}
