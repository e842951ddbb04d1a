/*
 * Base for repositories; it gives subclasses the context's set for T.
 */
using Microsoft.EntityFrameworkCore;

namespace Mitevex.ResourceManagement.Storage.PostgreSql.Repositories;

public abstract class BaseRepository<T>(AppDbContext db) where T : class
{
    /// <summary>
    /// The set is resolved once, when the repository is constructed.
    /// </summary>
    protected DbSet<T> DbSet { get; } = db.Set<T>();
}
