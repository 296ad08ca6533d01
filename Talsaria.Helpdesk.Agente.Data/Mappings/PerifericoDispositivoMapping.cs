/*
 * Maps PerifericoDispositivo to its table in the same way: base setup first, then four columns
 * through MapField. TipoId and Nome are marked required, while Fabricante and Modelo keep the
 * defaults that MapField and EF Core apply.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class PerifericoDispositivoMapping : BaseEntityTypeConfigurationDependency<PerifericoDispositivo>
    {
        public PerifericoDispositivoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }


        public override void Configure(EntityTypeBuilder<PerifericoDispositivo> builder)
        {
            // Base configuration must come first so the field mappings below build on it.
            base.Configure(builder);

            MapField(builder, p => p.TipoId, p => p.TipoId, "tipo_id",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.Nome, p => p.Nome, "nome",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.Fabricante, p => p.Fabricante, "fabricante");

            MapField(builder, p => p.Modelo, p => p.Modelo, "modelo");
        }


        /// <summary>
        /// Returns the fixed table name through the base class's overridable hook.
        /// </summary>
        protected override string GetTableName()
        {
            return "periferico_dispositivo";
        }
    }
}
