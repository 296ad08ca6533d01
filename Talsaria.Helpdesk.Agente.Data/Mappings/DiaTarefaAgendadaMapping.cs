/*
 * Maps DiaTarefaAgendada onto dia_tarefa_agendada, linking a TarefaAgendadaId to a Dia. It has the
 * same shape as the weekday mapping but is keyed on Dia.
 */
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Data.Common;
using System.Linq.Expressions;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class DiaTarefaAgendadaMapping : BaseEntityTypeConfigurationDependency<DiaTarefaAgendada>
    {
        public DiaTarefaAgendadaMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<DiaTarefaAgendada> builder)
        {
            base.Configure(builder);

            // The index is unique over the pair, so one task can list a given Dia only once.
            // Adding the same TarefaAgendadaId and Dia again is rejected by the database, while
            // the same Dia under another task is allowed.
            builder.HasIndex(p => new { p.TarefaAgendadaId, p.Dia }).IsUnique(true);

            MapField(builder, p => p.TarefaAgendadaId, p => p.TarefaAgendadaId, "tarefa_agendada_id", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.Dia, p => p.Dia, "dia", propBuilder => propBuilder.IsRequired());
        }

        protected override string GetTableName()
        {
            return "dia_tarefa_agendada";
        }
    }
}
