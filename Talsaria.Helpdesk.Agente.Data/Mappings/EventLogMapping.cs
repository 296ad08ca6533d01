/*
 * Maps the EventLog entity onto the event_log table for Entity Framework Core. After the base
 * configuration, six properties are bound to snake_case columns through MapField. Every one of
 * them passes a callback that calls IsRequired(true), so no column in this mapping is optional.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Microsoft.Extensions.Configuration;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class EventLogMapping : BaseEntityTypeConfigurationDependency<EventLog>
    {
        /// <summary>
        /// The dependencies go straight to the base constructor.
        /// </summary>
        public EventLogMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<EventLog> builder)
        {
            // The inherited configuration is applied before any of this entity's columns are
            // mapped.
            base.Configure(builder);

            // Each callback in this block configures the EF Core property builder to make the
            // column required and therefore non-nullable.
            MapField(builder, p => p.EventId, p => p.EventId, "event_id", propBuilder => { propBuilder.IsRequired(true); });
            MapField(builder, p => p.RecordId, p => p.RecordId, "record_id", propBuilder => { propBuilder.IsRequired(true); });
            MapField(builder, p => p.Data, p => p.Data, "data", propBuilder => { propBuilder.IsRequired(true); });
            MapField(builder, p => p.Source, p => p.Source, "source", propBuilder => { propBuilder.IsRequired(true); });
            MapField(builder, p => p.Mensagem, p => p.Mensagem, "mensagem", propBuilder => { propBuilder.IsRequired(true); });
            // IsEnviado is mapped to is_enviado and marked required, the same as the other five
            // columns.
            MapField(builder, p => p.IsEnviado, p => p.IsEnviado, "is_enviado", propBuilder => { propBuilder.IsRequired(true); });
        }

        /// <summary>
        /// Table name used through the base class override.
        /// </summary>
        protected override string GetTableName()
        {
            return "event_log";
        }
    }
}
