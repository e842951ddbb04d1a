/*
 * Query and revocation operations on refresh tokens, keyed by token string or user.
 */
using Mitevex.ResourceManagement.Domain.Entities;

namespace Mitevex.ResourceManagement.Repositories;

public interface IRefreshTokenRepository
{
    Task<RefreshToken?> GetByToken(string token);
    Task<List<RefreshToken>> GetByUserId(Guid userId);
    Task DeleteByUserId(Guid userId);
    /// <summary>
    /// The tests expect false for used, revoked and unknown tokens.
    /// </summary>
    Task<bool> IsValid(string token);
    Task<bool> Revoke(string token, string? revokedReason = null);
    /// <summary>
    /// The tests expect the returned count to include only tokens that were still active, for
    /// example 1 out of 3 seeded tokens.
    /// </summary>
    Task<int> RevokeAllByUserId(Guid userId, string? revokedReason = null);
}
