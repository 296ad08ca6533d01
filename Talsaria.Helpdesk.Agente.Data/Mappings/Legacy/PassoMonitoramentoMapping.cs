/*
 * Maps PassoMonitoramento to the passo_monitoramento table as a keyless EF Core type and names
 * every column explicitly. It shares most column names with the ParametroMonitoramento mapping and
 * adds ordem, parametro_id, and the period, count and verification columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

namespace Talsaria.Helpdesk.Agente.Data.Mappings.Legacy
{
    public class PassoMonitoramentoMapping : IEntityTypeConfiguration<PassoMonitoramento>
    {
        public void Configure(EntityTypeBuilder<PassoMonitoramento> builder)
        {
            builder
                .HasNoKey()
                .ToTable("passo_monitoramento");

            builder.Property(e => e.CategoriaPrimariaId).HasColumnName("categoria_primaria_id");
            builder.Property(e => e.CategoriaSecundariaId).HasColumnName("categoria_secundaria_id");
            builder.Property(e => e.EmailEnvio).HasColumnName("email_envio");
            builder.Property(e => e.Finalizado).HasColumnName("finalizado");
            builder.Property(e => e.GatilhoAcaoId).HasColumnName("gatilho_acao_id");
            builder.Property(e => e.Id).HasColumnName("id");
            builder.Property(e => e.InicioVerificacao).HasColumnName("inicio_verificacao");
            // EF Core applies no ordering of its own, so a query that needs rows in sequence must
            // sort on Ordem explicitly.
            builder.Property(e => e.Ordem).HasColumnName("ordem");
            // ParametroMonitoramento is also keyless, so it cannot be the principal end of a
            // relationship. Linking a row here to its parameter needs an explicit join on this
            // column.
            builder.Property(e => e.ParametroId).HasColumnName("parametro_id");
            builder.Property(e => e.QuantidadeExecucao).HasColumnName("quantidade_execucao");
            builder.Property(e => e.QuantidadePeriodo).HasColumnName("quantidade_periodo");
            builder.Property(e => e.Script).HasColumnName("script");
            builder.Property(e => e.ScriptExtensao).HasColumnName("script_extensao");
            builder.Property(e => e.TecnicoId).HasColumnName("tecnico_id");
            builder.Property(e => e.TipoAcaoId).HasColumnName("tipo_acao_id");
            builder.Property(e => e.TipoPeriodoId).HasColumnName("tipo_periodo_id");
            builder.Property(e => e.TotalVerificacao).HasColumnName("total_verificacao");
        }
    }
}
