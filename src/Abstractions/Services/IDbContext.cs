/*
 * Contract exposing the underlying Entity Framework Core context.
 */
using Microsoft.EntityFrameworkCore;

namespace Mitevex.ResourceManagement.Abstractions.Services;

public interface IDbContext
{
    DbContext DbContext { get; }
}
