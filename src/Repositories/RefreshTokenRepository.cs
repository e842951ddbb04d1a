/*
 * Stores, looks up and revokes refresh tokens through the inherited DbSet. Reads query the set
 * directly. Delete and revoke calls load the matching rows, change them in memory, then save them
 * with one SaveChangesAsync on the shared context. Delete and bulk revoke skip the save when
 * nothing matched. Whether a token is valid is left to the entity's own IsValid property.
 */
using Microsoft.EntityFrameworkCore;
using Mitevex.ResourceManagement.Abstractions.Services;
using Mitevex.ResourceManagement.Repositories;
using Mitevex.ResourceManagement.Domain.Entities;

namespace Mitevex.ResourceManagement.Storage.PostgreSql.Repositories;

public class RefreshTokenRepository : BaseRepository<RefreshToken>, IRefreshTokenRepository
{
    private readonly IDbContext _db;
    /// <summary>
    /// The same context goes to the base class and is kept here as IDbContext, so changes made
    /// through DbSet are saved by _db.DbContext.
    /// </summary>
    public RefreshTokenRepository(AppDbContext db) : base(db) { _db = db; }

    public async Task<RefreshToken?> GetByToken(string token)
        => await DbSet.FirstOrDefaultAsync(rt => rt.Token == token);

    public async Task<List<RefreshToken>> GetByUserId(Guid userId)
        => await DbSet.Where(rt => rt.UserId == userId).ToListAsync();

    public async Task DeleteByUserId(Guid userId)
    {
        var tokens = await DbSet.Where(rt => rt.UserId == userId).ToListAsync();
        if (tokens.Any())
        {
            DbSet.RemoveRange(tokens);
            await _db.DbContext.SaveChangesAsync();
        }
    }

    public async Task<bool> IsValid(string token)
    {
        var refreshToken = await GetByToken(token);
        // A token that is not found counts as invalid, the same as one whose entity reports
        // IsValid false.
        return refreshToken != null && refreshToken.IsValid;
    }

    public async Task<bool> Revoke(string token, string? revokedReason = null)
    {
        var refreshToken = await DbSet.FirstOrDefaultAsync(rt => rt.Token == token);
        if (refreshToken == null)
            return false;

            // Revoking an already revoked token still succeeds and overwrites RevokedAt and
            // RevokedReason.
            refreshToken.IsRevoked = true;
            refreshToken.RevokedAt = DateTimeOffset.UtcNow;
            refreshToken.RevokedReason = revokedReason;
            await _db.DbContext.SaveChangesAsync();
            return true;
        }
    
        public async Task<int> RevokeAllByUserId(Guid userId, string? revokedReason = null)
        {
            // Tokens that are already revoked or used are left alone, so their earlier revocation
            // data stays. The returned count is how many were changed, and 0 means no save
            // happened.
            var tokens = await DbSet.Where(rt => rt.UserId == userId && !rt.IsRevoked && !rt.IsUsed).ToListAsync();
            
            foreach (var token in tokens)
            {
                token.IsRevoked = true;
                token.RevokedAt = DateTimeOffset.UtcNow;
                token.RevokedReason = revokedReason;
            }
    
            if (tokens.Any())
                await _db.DbContext.SaveChangesAsync();
            return tokens.Count;
        }
    }
