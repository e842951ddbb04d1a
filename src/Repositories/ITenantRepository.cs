/*
 * Lookup of tenants by name.
 */
using Mitevex.ResourceManagement.Domain.Entities;

namespace Mitevex.ResourceManagement.Repositories;

public interface ITenantRepository
{
    /// <summary>
    /// The tests expect a case-sensitive match and null when nothing matches.
    /// </summary>
    Task<Tenant?> GetByName(string name);
}
