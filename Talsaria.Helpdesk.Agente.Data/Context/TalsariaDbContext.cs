namespace Talsaria.Helpdesk.Agente.Data.Context;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

/// <summary>
/// The agent's own SQLite database. Its model is made only of the mapping classes of
/// Data.Mappings, handed in by dependency injection; the provider and connection come with the
/// options.
/// </summary>
public class TalsariaDbContext : DbContext
{
    private readonly IEnumerable<EntityTypeConfigurationDependency> _entityTypeConfigurations;

    public TalsariaDbContext(DbContextOptions<TalsariaDbContext> options,
        IEnumerable<EntityTypeConfigurationDependency> entityTypeConfigurations) : base(options)
    {
        ArgumentNullException.ThrowIfNull(entityTypeConfigurations, nameof(entityTypeConfigurations));
        _entityTypeConfigurations = entityTypeConfigurations;
    }

    public DbSet<TarefaAgendada> TarefaAgendada { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        foreach (var entityTypeConfiguration in _entityTypeConfigurations)
            entityTypeConfiguration.Configure(modelBuilder);
    }
}
