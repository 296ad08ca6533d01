/*
 * Maps Personalizacao to its table: after the base setup, Configure maps nine properties to
 * snake_case columns through MapField, and GetTableName returns the table name. Only ExecutaPing
 * and UtilizaWebSocket get an IsRequired callback; the other seven keep the nullability that
 * MapField and EF Core infer from their types.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class PersonalizacaoMapping : BaseEntityTypeConfigurationDependency<Personalizacao>
    {
        public PersonalizacaoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }


        public override void Configure(EntityTypeBuilder<Personalizacao> builder)
        {
            base.Configure(builder);

            MapField(builder, p => p.HeaderCor, p => p.HeaderCor, "header_cor");

            MapField(builder, p => p.LinkIconeOnline, p => p.LinkIconeOnline, "link_icone_online");

            MapField(builder, p => p.LinkIconeOffline, p => p.LinkIconeOffline, "link_icone_offline");

            // The column name joins qr and code with no underscore, so it does not split the
            // property name word by word; keep this spelling in mind when renaming.
            MapField(builder, p => p.VisualizaQrCode, p => p.VisualizaQrCode, "visualiza_qrcode");

            MapField(builder, p => p.ExecutaPing, p => p.ExecutaPing, "executa_ping",
                propBuilder => { propBuilder.IsRequired(); });

            // Like visualiza_qrcode, url_temporeal joins two words of the property name with no
            // underscore, so column names here cannot be derived mechanically from property names.
            MapField(builder, p => p.UrlTempoReal, p => p.UrlTempoReal, "url_temporeal");

            MapField(builder, p => p.UtilizaWebSocket, p => p.UtilizaWebSocket, "utiliza_websocket",
                propBuilder => { propBuilder.IsRequired(); });

            MapField(builder, p => p.TempoPing, p => p.TempoPing, "tempo_ping");

            MapField(builder, p => p.UrlWebSocket, p => p.UrlWebSocket, "url_websocket");
        }


        protected override string GetTableName()
        {
            // Returns the fixed table name through the base class's overridable hook.
            return "personalizacao";
        }
    }
}
