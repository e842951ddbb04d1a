/*
 * Tenant record with an identifier and a name.
 */
namespace Mitevex.ResourceManagement.Domain.Entities;

public class Tenant
{
    public Guid Id { get; set; }
    public string Name { get; set; } = "";
}
