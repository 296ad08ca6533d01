/*
 * Maps Inventario to the inventario table. There is no HasNoKey call, so EF Core's convention
 * makes Id the key, and rows are tracked and writable.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

namespace Talsaria.Helpdesk.Agente.Data.Mappings.Legacy
{
    public class InventarioMapping : IEntityTypeConfiguration<Inventario>
    {
        public void Configure(EntityTypeBuilder<Inventario> builder)
        {
            builder
                .ToTable("inventario");

            builder.Property(e => e.Id).HasColumnName("id");
            builder.Property(e => e.Data).HasColumnName("data");
        }
    }
}
