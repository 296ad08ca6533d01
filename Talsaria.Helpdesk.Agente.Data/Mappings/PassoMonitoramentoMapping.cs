/*
 * Configures how Entity Framework Core stores PassoMonitoramento entities. The constructor
 * forwards the migration status, column checker and configuration to the shared base class.
 * Configure runs the base setup first, then maps each property to a snake_case column through
 * MapField, and GetTableName supplies the table name. Each MapField call passes the same property
 * selector twice, then a column name, and optionally a callback that adjusts the EF Core property
 * builder.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class PassoMonitoramentoMapping : BaseEntityTypeConfigurationDependency<PassoMonitoramento>
    {
        /// <summary>
        /// Does nothing of its own; all three dependencies go unchanged to the base constructor, so
        /// this mapping can be built wherever those services can be supplied.
        /// </summary>
        public PassoMonitoramentoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }


        public override void Configure(EntityTypeBuilder<PassoMonitoramento> builder)
        {
            // The base setup runs before any field mapping, so whatever it configures is already
            // in place when the calls below add to it.
            base.Configure(builder);

            // The callback marks the column as required, so EF Core treats it as non-nullable in
            // the model; every field below that passes IsRequired follows the same pattern.
            MapField(builder, p => p.ParametroMonitoramentoId, p => p.ParametroMonitoramentoId, "parametro_monitoramento_id",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.QuantidadeExecucao, p => p.QuantidadeExecucao, "quantidade_execucao",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.TipoPeriodoId, p => p.TipoPeriodoId, "tipo_periodo_id",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.QuantidadePeriodo, p => p.QuantidadePeriodo, "quantidade_periodo",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.TipoAcaoId, p => p.TipoAcaoId, "tipo_acao_id",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.GatilhoAcaoId, p => p.GatilhoAcaoId, "gatilho_acao_id",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.Script, p => p.Script, "script",
                propBuilder => { propBuilder.IsRequired(); });

            // Has no callback, so ExtensaoScript keeps whatever nullability MapField and EF Core
            // infer from its type; the category, TecnicoId and EmailEnvio columns work the same
            // way.
            MapField(builder, p => p.ExtensaoScript, p => p.ExtensaoScript, "extensao_script");

            MapField(builder, p => p.InicioVerificacao, p => p.InicioVerificacao, "inicio_verificacao",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.TotalVerificacao, p => p.TotalVerificacao, "total_verificacao",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.CategoriaPrimariaId, p => p.CategoriaPrimariaId, "categoria_primaria_id");

            MapField(builder, p => p.CategoriaSecundariaId, p => p.CategoriaSecundariaId, "categoria_secundaria_id");

            MapField(builder, p => p.TecnicoId, p => p.TecnicoId, "tecnico_id");

            MapField(builder, p => p.Finalizado, p => p.Finalizado, "finalizado",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.EmailEnvio, p => p.EmailEnvio, "email_envio");
        }


        /// <summary>
        /// Returns the fixed table name through the base class's overridable hook, which keeps the
        /// name next to the columns it holds.
        /// </summary>
        protected override string GetTableName()
        {
            return "passo_monitoramento";
        }
    }
}
