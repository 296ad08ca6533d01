using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    /// <summary>
    /// Maps remote access sessions onto the acesso_remoto table; only the user is required.
    /// </summary>
    public class AcessoRemotoMapping : BaseEntityTypeConfigurationDependency<AcessoRemoto>
    {
        public AcessoRemotoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        public override void Configure(EntityTypeBuilder<AcessoRemoto> builder)
        {
            base.Configure(builder);

            MapField(builder, p => p.IdSessao, p => p.IdSessao, "id_sessao");
            MapField(builder, p => p.Usuario, p => p.Usuario, "usuario", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.Data, p => p.Data, "data");
            MapField(builder, p => p.AcessaAposExpiracaoTempo, p => p.AcessaAposExpiracaoTempo, "acessa_apos_expiracao_tempo");
            MapField(builder, p => p.Tempo, p => p.Tempo, "tempo");
            MapField(builder, p => p.Token, p => p.Token, "token");
            MapField(builder, p => p.ClienteVnc, p => p.ClienteVnc, "cliente_vnc");
            MapField(builder, p => p.Foto, p => p.Foto, "foto");
            MapField(builder, p => p.Empresa, p => p.Empresa, "empresa");
            MapField(builder, p => p.Tipo, p => p.Tipo, "tipo");
            MapField(builder, p => p.EnderecoRepeater, p => p.EnderecoRepeater, "endereco_repeater");
            MapField(builder, p => p.PortaRepeater, p => p.PortaRepeater, "porta_repeater");
            MapField(builder, p => p.ParametrosIniFile, p => p.ParametrosIniFile, "parametros_inifile");
            MapField(builder, p => p.Status, p => p.Status, "status");
            MapField(builder, p => p.NomeUsuario, p => p.NomeUsuario, "nome_usuario");
            MapField(builder, p => p.NomeComputador, p => p.NomeComputador, "nome_computador");
            // UrlTelaSolicitacao has no MapField: the database column carries the property's own
            // name, UrlTelaSolicitacao.
        }

        protected override string GetTableName()
        {
            return "acesso_remoto";
        }
    }
}
