/*
 * Looks up tenants by exact name through the inherited DbSet and returns null when no tenant
 * matches.
 */
using Microsoft.EntityFrameworkCore;
using Mitevex.ResourceManagement.Repositories;
using Mitevex.ResourceManagement.Domain.Entities;

namespace Mitevex.ResourceManagement.Storage.PostgreSql.Repositories;

public class TenantRepository : BaseRepository<Tenant>, ITenantRepository
{
    private readonly IDbContext _dbContext;

    public TenantRepository(
        AppDbContext db,
        IDbContext dbContext)
        : base(db)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// With no ordering applied, it is not fixed which tenant is returned when several share a
    /// name.
    /// </summary>
    public async Task<Tenant?> GetByName(string name)
        => await DbSet.FirstOrDefaultAsync(t => t.Name == name);
}
