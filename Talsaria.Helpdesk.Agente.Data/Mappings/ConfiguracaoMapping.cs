/*
 * Maps the Configuracao entity's properties onto the configuracao table, naming each column
 * explicitly in snake_case. The constructor forwards its dependencies to the base configuration
 * class. Configure applies the base setup first, then issues one MapField call per property. None
 * of the calls passes a property-builder callback, so no column is marked required here.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Data.Common;
using System.Linq.Expressions;
using Talsaria.Helpdesk.Agente.Data.Utils;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    public class ConfiguracaoMapping : BaseEntityTypeConfigurationDependency<Configuracao>
    {
        private readonly IMigrationStatus _migrationStatus;
        private readonly IDatabaseColumnChecker _databaseColumnChecker;

        public ConfiguracaoMapping(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        /// <summary>
        /// Id properties put the prefix first in their column names: EmpresaId becomes id_empresa
        /// and DispositivoId becomes id_dispositivo. This differs from the tarefa_agendada_id style
        /// used by the scheduled-task mappings.
        /// </summary>
        public override void Configure(EntityTypeBuilder<Configuracao> builder)
        {
            base.Configure(builder);
            MapField(builder, p => p.NomeCliente, p => p.NomeCliente, "nome_cliente");
            MapField(builder, p => p.NomeContato, p => p.NomeContato, "nome_contato");
            MapField(builder, p => p.Email, p => p.Email, "email");
            MapField(builder, p => p.Telefone, p => p.Telefone, "telefone");
            MapField(builder, p => p.EmpresaId, p => p.EmpresaId, "id_empresa");
            MapField(builder, p => p.ClienteId, p => p.ClienteId, "id_cliente");
            MapField(builder, p => p.UrlLogo, p => p.UrlLogo, "url_logo");
            MapField(builder, p => p.Token, p => p.Token, "token");
            MapField(builder, p => p.Idioma, p => p.Idioma, "idioma");
            MapField(builder, p => p.DispositivoId, p => p.DispositivoId, "id_dispositivo");
            MapField(builder, p => p.ProxyPorta, p => p.ProxyPorta, "proxy_porta");
            MapField(builder, p => p.ProxyEndereco, p => p.ProxyEndereco, "proxy_endereco");
            MapField(builder, p => p.ProxyUsuario, p => p.ProxyUsuario, "proxy_usuario");
            MapField(builder, p => p.ProxySenha, p => p.ProxySenha, "proxy_senha");
            // The column name is a literal, so it is spelled ultima_verificacao_eventos even
            // though the property is UltimaVerificaoEventos. Renaming the property leaves the
            // column name unchanged.
            MapField(builder, p => p.UltimaVerificaoEventos, p => p.UltimaVerificaoEventos, "ultima_verificacao_eventos");
            MapField(builder, p => p.Browser, p => p.Browser, "browser");
            MapField(builder, p => p.Identificador, p => p.Identificador, "identificador");
            MapField(builder, p => p.EstadoBloqueioUsb, p => p.EstadoBloqueioUsb, "estado_bloqueio_usb");
            // Each blocking state and its _antes_instalacao counterpart map to two distinct
            // columns, so the two values are stored side by side.
            MapField(builder, p => p.EstadoBloqueioUsbAntesInstalacao, p => p.EstadoBloqueioUsbAntesInstalacao, "estado_bloqueio_usb_antes_instalacao");
            MapField(builder, p => p.EstadoBloqueioDrive, p => p.EstadoBloqueioDrive, "estado_bloqueio_drive");
            MapField(builder, p => p.EstadoBloqueioDriveAntesInstalacao, p => p.EstadoBloqueioDriveAntesInstalacao, "estado_bloqueio_drive_antes_instalacao");
            MapField(builder, p => p.VNCInstalado, p => p.VNCInstalado, "vnc_instalado");
            MapField(builder, p => p.GetScreenInstalado, p => p.GetScreenInstalado, "getscreen_instalado");
            MapField(builder, p => p.Desinstalado, p => p.Desinstalado, "desinstalado");
        }

        protected override string GetTableName()
        {
            // ToLower on the literal yields configuracao, the same all-lowercase form as the other
            // table names; it uses the current culture's casing rules.
            return "Configuracao".ToLower();
        }
    }
}
