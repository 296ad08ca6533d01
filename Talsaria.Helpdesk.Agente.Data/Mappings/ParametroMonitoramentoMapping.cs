/*
 * Maps ParametroMonitoramento onto the parametro_monitoramento table with EF Core. The constructor
 * forwards its dependencies to the base class. Configure runs the base setup, maps eleven
 * properties to snake_case columns, and then defines the one-to-many link to its Passos.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class ParametroMonitoramentoMapping : BaseEntityTypeConfigurationDependency<ParametroMonitoramento>
    {
        public ParametroMonitoramentoMapping(IMigrationStatus migrationStatus, 
                                             IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) 
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        protected override string GetTableName()
        {
            return "parametro_monitoramento";
        }

        public override void Configure(EntityTypeBuilder<ParametroMonitoramento> builder)
        {
            base.Configure(builder);

            // The condition type, service name, default trigger, action type and Finalizado flag
            // are marked required. The categories, technician, script, script extension and email
            // are mapped without that constraint.
            MapField(builder, p => p.TipoCondicaoId, p => p.TipoCondicaoId, "tipo_condicao_id", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.NomeServico, p => p.NomeServico, "nome_servico", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.GatilhoAcaoPadraoId, p => p.GatilhoAcaoPadraoId, "gatilho_acao_padrao_id", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.CategoriaPrimariaId, p => p.CategoriaPrimariaId, "categoria_primaria_id");
            MapField(builder, p => p.CategoriaSecundariaId, p => p.CategoriaSecundariaId, "categoria_secundaria_id");
            MapField(builder, p => p.TecnicoId, p => p.TecnicoId, "tecnico_id");
            MapField(builder, p => p.Script, p => p.Script, "script");
            MapField(builder, p => p.ExtensaoScript, p => p.ExtensaoScript, "extensao_script");
            MapField(builder, p => p.TipoAcaoId, p => p.TipoAcaoId, "tipo_acao_id", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.Finalizado, p => p.Finalizado, "finalizado", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.EmailEnvio, p => p.EmailEnvio, "email_envio");

            // Each Passo points back to its parent through ParametroMonitoramentoId. With
            // DeleteBehavior.Cascade, deleting a ParametroMonitoramento also deletes its Passos,
            // both for entities EF Core is tracking and through ON DELETE CASCADE on the foreign
            // key when the schema is created from this model.
            builder.HasMany(p => p.Passos)
                   .WithOne(f => f.ParametroMonitoramento)
                   .HasForeignKey(f => f.ParametroMonitoramentoId)
                   .OnDelete(DeleteBehavior.Cascade);
        }
    }
}
