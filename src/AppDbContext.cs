/*
 * Entity Framework Core context holding tenants and refresh tokens; it implements IDbContext by
 * returning itself.
 */
using Microsoft.EntityFrameworkCore;
using Mitevex.ResourceManagement.Domain.Entities;

namespace Mitevex.ResourceManagement.Storage.PostgreSql;

public class AppDbContext(DbContextOptions<AppDbContext> options) : DbContext(options), IDbContext
{
    public DbSet<Tenant> Tenants => Set<Tenant>();
    public DbSet<RefreshToken> RefreshTokens => Set<RefreshToken>();

    /// <summary>
    /// Explicit implementation, so DbContext is visible only through an IDbContext reference.
    /// </summary>
    DbContext IDbContext.DbContext => this;
}
