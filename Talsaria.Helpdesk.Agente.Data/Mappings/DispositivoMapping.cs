/*
 * Configures how Entity Framework Core stores the Dispositivo entity. After the shared base
 * configuration runs, seven properties are bound to snake_case columns through MapField, and only
 * Papel is marked required.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Microsoft.Extensions.Configuration;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class DispositivoMapping : BaseEntityTypeConfigurationDependency<Dispositivo>
    {
        /// <summary>
        /// The three dependencies are passed to the base class unchanged, and this class keeps no
        /// state of its own.
        /// </summary>
        public DispositivoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<Dispositivo> builder)
        {
            // The base configuration runs first, so the field mappings below are applied on top of
            // it.
            base.Configure(builder);

            MapField(builder, p => p.Nome, p => p.Nome, "nome");
            MapField(builder, p => p.MemoriaRam, p => p.MemoriaRam, "memoria_ram");
            MapField(builder, p => p.Tipo, p => p.Tipo, "tipo");
            MapField(builder, p => p.Processador, p => p.Processador, "processador");
            MapField(builder, p => p.PlacaMae, p => p.PlacaMae, "placa_mae");
            MapField(builder, p => p.NumeroSerialPlacaMae, p => p.NumeroSerialPlacaMae, "numero_serial_placa_mae");
            // The callback marks Papel as required, which EF Core maps to a non-nullable column.
            // The six calls above pass no callback.
            MapField(builder, p => p.Papel, p => p.Papel, "papel", propBuilder => { propBuilder.IsRequired(true); });
        }

        /// <summary>
        /// Supplies the table name through this override of the base class member.
        /// </summary>
        protected override string GetTableName()
        {
            return "dispositivo";
        }
    }
}
