/*
 * Maps LogDado to the log_dados table as a keyless type with one named column, mensagem. Rows can
 * be read, but change tracking cannot save them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

namespace Talsaria.Helpdesk.Agente.Data.Mappings.Legacy
{
    public class LogDadoMapping : IEntityTypeConfiguration<LogDado>
    {
        public void Configure(EntityTypeBuilder<LogDado> builder)
        {
            builder.HasNoKey();

            builder.ToTable("log_dados");

            builder.Property(e => e.Mensagem).HasColumnName("mensagem");
        }
    }
}
