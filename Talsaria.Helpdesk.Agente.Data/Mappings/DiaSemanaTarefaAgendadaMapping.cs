/*
 * Maps DiaSemanaTarefaAgendada onto dia_semana_tarefa_agendada, with one row for each pairing of a
 * TarefaAgendadaId with a DiaDaSemana. The base configuration's own setup runs first.
 */
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Data.Common;
using System.Linq.Expressions;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class DiaSemanaTarefaAgendadaMapping : BaseEntityTypeConfigurationDependency<DiaSemanaTarefaAgendada>
    {
        public DiaSemanaTarefaAgendadaMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<DiaSemanaTarefaAgendada> builder)
        {
            base.Configure(builder);

            // Composite unique index: a given TarefaAgendadaId can hold each DiaDaSemana only
            // once, so inserting the same pair of values twice fails at the database. Both columns
            // are required, so neither part of the pair can be null.
            builder.HasIndex(p => new { p.TarefaAgendadaId, p.DiaDaSemana }).IsUnique(true);

            MapField(builder, p => p.TarefaAgendadaId, p => p.TarefaAgendadaId, "tarefa_agendada_id", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.DiaDaSemana, p => p.DiaDaSemana, "dia_da_semana", propBuilder => propBuilder.IsRequired());
        }

        protected override string GetTableName()
        {
            return "dia_semana_tarefa_agendada";
        }
    }
}
