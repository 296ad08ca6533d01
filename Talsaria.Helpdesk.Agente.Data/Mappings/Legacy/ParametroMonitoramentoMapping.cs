/*
 * Maps ParametroMonitoramento to the parametro_monitoramento table as a keyless EF Core type and
 * names each column explicitly. Rows are read-only to change tracking, and the id column is plain
 * data, not a key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

namespace Talsaria.Helpdesk.Agente.Data.Mappings.Legacy
{
    public class ParametroMonitoramentoMapping : IEntityTypeConfiguration<ParametroMonitoramento>
    {
        public void Configure(EntityTypeBuilder<ParametroMonitoramento> builder)
        {
            builder
                .HasNoKey()
                .ToTable("parametro_monitoramento");

            // These Id columns are plain scalar values, and the mapping declares no relationships.
            // Related rows must therefore be joined explicitly in queries.
            builder.Property(e => e.CategoriaPrimariaId).HasColumnName("categoria_primaria_id");
            builder.Property(e => e.CategoriaSecundariaId).HasColumnName("categoria_secundaria_id");
            builder.Property(e => e.EmailEnvio).HasColumnName("email_envio");
            builder.Property(e => e.Finalizado).HasColumnName("finalizado");
            builder.Property(e => e.GatilhoAcaoPadraoId).HasColumnName("gatilho_acao_padrao_id");
            builder.Property(e => e.Id).HasColumnName("id");
            builder.Property(e => e.Script).HasColumnName("script");
            builder.Property(e => e.ScriptExtensao).HasColumnName("script_extensao");
            builder.Property(e => e.ServicoNome).HasColumnName("servico_nome");
            builder.Property(e => e.TecnicoId).HasColumnName("tecnico_id");
            builder.Property(e => e.TipoAcaoId).HasColumnName("tipo_acao_id");
            builder.Property(e => e.TipoCondicaoId).HasColumnName("tipo_condicao_id");
        }
    }
}
