/*
 * Maps the DispositivoMemoria entity onto the dispositivo_memoria table for Entity Framework Core.
 * After the base configuration, seven properties are bound to snake_case columns through MapField.
 * TipoId, Capacidade and Velocidade are marked required, and the other four get no extra property
 * configuration.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Microsoft.Extensions.Configuration;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class DispositivoMemoriaMapping : BaseEntityTypeConfigurationDependency<DispositivoMemoria>
    {
        /// <summary>
        /// The constructor forwards its three dependencies to the base class and adds no logic.
        /// </summary>
        public DispositivoMemoriaMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) 
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<DispositivoMemoria> builder)
        {
            // This call must stay ahead of the MapField calls so that the shared setup is applied
            // before the per-column settings.
            base.Configure(builder);

            MapField(builder, p => p.TipoId, p => p.TipoId, "tipo_id", propBuilder => { propBuilder.IsRequired(true); });
            MapField(builder, p => p.Capacidade, p => p.Capacidade, "capacidade", propBuilder => { propBuilder.IsRequired(true); }); 
            MapField(builder, p => p.Fabricante, p => p.Fabricante, "fabricante");
            MapField(builder, p => p.Numero, p => p.Numero, "numero");
            MapField(builder, p => p.Local, p => p.Local, "local");
            MapField(builder, p => p.Serial, p => p.Serial, "serial");
            // Velocidade is required like TipoId and Capacidade. Fabricante, Numero, Local and
            // Serial above are mapped without a callback.
            MapField(builder, p => p.Velocidade, p => p.Velocidade, "velocidade", propBuilder => { propBuilder.IsRequired(true); }); 
        }

        /// <summary>
        /// Returns the table name to the base class.
        /// </summary>
        protected override string GetTableName()
        {
            return "dispositivo_memoria";
        }
    }
}
