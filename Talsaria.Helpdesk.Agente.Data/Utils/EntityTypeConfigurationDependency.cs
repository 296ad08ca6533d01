/*
 * Lets entity configurations be applied through a common non-generic base: Configure(ModelBuilder)
 * fetches the entity's builder and forwards it to the typed Configure that subclasses implement.
 */
namespace Talsaria.Helpdesk.Agente.Data.Utils;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

public abstract class EntityTypeConfigurationDependency
{
    public abstract void Configure(ModelBuilder modelBuilder);
}

public abstract class EntityTypeConfigurationDependency<TEntity>
    : EntityTypeConfigurationDependency, IEntityTypeConfiguration<TEntity> where TEntity : class
{
    public abstract void Configure(EntityTypeBuilder<TEntity> builder);
    public override void Configure(ModelBuilder modelBuilder) { Configure(modelBuilder.Entity<TEntity>()); }
}
