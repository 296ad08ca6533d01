/*
 * Configures the Sistema entity on the "sistema" table, following the same pattern as the other
 * dependency-based mappings. The base Configure runs first, and then the four properties are
 * mapped by name.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Data.Common;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class SistemaMapping(
        IMigrationStatus migrationStatus,
        IDatabaseColumnChecker databaseColumnChecker,
        IConfiguration configuration
    ) : BaseEntityTypeConfigurationDependency<Sistema>(migrationStatus, databaseColumnChecker, configuration)
    {
        public override void Configure(EntityTypeBuilder<Sistema> builder)
        {
            base.Configure(builder);

            // The callback marks Nome as required.
            MapField(builder, x => x.Nome, x => x.Nome, "nome", propBuilder => propBuilder.IsRequired(true));
            // Licenca is the only one of the four fields here that gets no IsRequired(true)
            // callback.
            MapField(builder, x => x.Licenca, x => x.Licenca, "licenca");
            MapField(builder, x => x.Versao, x => x.Versao, "versao", propBuilder => propBuilder.IsRequired(true));
            // Tipo is required as well, so three of the four columns carry the IsRequired(true)
            // setting.
            MapField(builder, x => x.Tipo, x => x.Tipo, "tipo", propBuilder => propBuilder.IsRequired(true));
        }

        protected override string GetTableName()
        {
            return "sistema";
        }
    }
}
