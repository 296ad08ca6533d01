/*
 * Maps the ConfiguracaoMonitoramento entity onto the configuracao_monitoramento table. The
 * constructor forwards its dependencies to the base configuration class, and Configure runs the
 * base setup before naming each column.
 */
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.Data.Common;
using System.Linq.Expressions;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class ConfiguracaoMonitoramentoMapping : BaseEntityTypeConfigurationDependency<ConfiguracaoMonitoramento>
    {
        public ConfiguracaoMonitoramentoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<ConfiguracaoMonitoramento> builder)
        {
            base.Configure(builder);

            // Tipo is stored in a column named tipo_monitoramento_id, so this column name does not
            // follow the property name. It is the only column marked required, which in EF Core
            // makes it non-nullable; the three value columns get no callback.
            MapField(builder, p => p.Tipo, p => p.Tipo, "tipo_monitoramento_id", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.ValorInicial, p => p.ValorInicial, "valor_inicial");
            MapField(builder, p => p.ValorPico, p => p.ValorPico, "valor_pico");
            MapField(builder, p => p.ParametroMonitoramento, p => p.ParametroMonitoramento, "parametro_monitoramento");
        }

        protected override string GetTableName()
        {
            return "configuracao_monitoramento";
        }
    }
}
