/*
 * Maps the ConexaoRede entity onto the conexao_rede table for Entity Framework Core, giving every
 * column an explicit snake_case name. The constructor only forwards its three dependencies to the
 * base configuration class. Configure runs the base setup first, then makes one MapField call per
 * property, passing the property twice as lambdas, then the column name, then an optional callback
 * that further shapes the column.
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
    public class ConexaoRedeMapping : BaseEntityTypeConfigurationDependency<ConexaoRede>
    {
        public ConexaoRedeMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        /// <summary>
        /// Only Sid, Nome, Tipo and Status get IsRequired, which in EF Core makes their columns
        /// non-nullable. The other calls pass no callback, so this method adds no required rule to
        /// them.
        /// </summary>
        public override void Configure(EntityTypeBuilder<ConexaoRede> builder)
        {
            // Called before any MapField, so the base class's own setup for the entity is applied
            // first.
            base.Configure(builder);
            MapField(builder, p => p.Sid, p => p.Sid, "sid", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.Nome, p => p.Nome, "nome", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.Descricao, p => p.Descricao, "descricao");
            MapField(builder, p => p.Tipo, p => p.Tipo, "tipo", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.Status, p => p.Status, "status", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.EnderecoIpv6, p => p.EnderecoIpv6, "endereco_ipv6");
            MapField(builder, p => p.EnderecoIpv4, p => p.EnderecoIpv4, "endereco_ipv4");
            MapField(builder, p => p.MascaraIpv4, p => p.MascaraIpv4, "mascara_ipv4");
            MapField(builder, p => p.Velocidade, p => p.Velocidade, "velocidade");
            MapField(builder, p => p.DHCP, p => p.DHCP, "dhcp");
            MapField(builder, p => p.DHCPHabilitado, p => p.DHCPHabilitado, "dhcp_habilitado");
            MapField(builder, p => p.EnderecoFisico, p => p.EnderecoFisico, "endereco_fisico");
            MapField(builder, p => p.Gateway, p => p.Gateway, "gateway");
            MapField(builder, p => p.GatewayPadrao, p => p.GatewayPadrao, "gateway_padrao");
            MapField(builder, p => p.IpExterno, p => p.IpExterno, "ip_externo");
            MapField(builder, p => p.Dns1, p => p.Dns1, "dns1");
            MapField(builder, p => p.Dns2, p => p.Dns2, "dns2");
        }

        protected override string GetTableName()
        {
            return "conexao_rede";
        }
    }
}
