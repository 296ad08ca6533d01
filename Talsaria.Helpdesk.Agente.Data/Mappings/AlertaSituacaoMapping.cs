using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    /// <summary>
    /// Maps the last known state of each alert onto the alerta_situacao table.
    /// </summary>
    public class AlertaSituacaoMapping : BaseEntityTypeConfigurationDependency<AlertaSituacao>
    {
        public AlertaSituacaoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<AlertaSituacao> builder)
        {
            base.Configure(builder);

            MapField(builder, p => p.AlertaTipoId, p => p.AlertaTipoId, "alerta_tipo_id");
            MapField(builder, p => p.Situacao, p => p.Situacao, "situacao");
            MapField(builder, p => p.Data, p => p.Data, "data");
            MapField(builder, p => p.Tag, p => p.Tag, "tag");
        }

        protected override string GetTableName()
        {
            return "alerta_situacao";
        }
    }
}
