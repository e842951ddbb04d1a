/*
 * Refresh token record tracking its owning user, whether it was used, and revocation details.
 */
namespace Mitevex.ResourceManagement.Domain.Entities;

public class RefreshToken
{
    public Guid Id { get; set; }
    public string Token { get; set; } = "";
    public Guid UserId { get; set; }
    public bool IsUsed { get; set; }
    public bool IsRevoked { get; set; }
    public DateTimeOffset? RevokedAt { get; set; }
    public string? RevokedReason { get; set; }
    /// <summary>
    /// A token is valid only while it is neither revoked nor used. Both flags start false, so a new
    /// token is valid.
    /// </summary>
    public bool IsValid => !IsRevoked && !IsUsed;
}
