/*
 * Maps the InformacoesDispositivo entity onto the informacoes_dispositivo table with Entity
 * Framework Core. The constructor hands its three dependencies straight to the base class, and
 * GetTableName supplies the table name. Configure runs the base setup first and then maps each
 * property to a snake_case column through MapField. Ten of these calls pass a callback that marks
 * the property required, and the rest are mapped by column name alone.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Configuration;

namespace Talsaria.Helpdesk.Agente.Data.Mappings
{
    /// <summary>
    /// Entity configuration for InformacoesDispositivo. All column work happens inside Configure,
    /// and the shared behaviour comes from the generic base class.
    /// </summary>
    public class InformacoesDispositivoMapping : BaseEntityTypeConfigurationDependency<InformacoesDispositivo>
    {
        /// <summary>
        /// Holds no state of its own: the migration status, column checker and configuration go
        /// unchanged to the base constructor.
        /// </summary>
        public InformacoesDispositivoMapping(IMigrationStatus migrationStatus, 
                                             IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration) 
            : base(migrationStatus, databaseColumnChecker, configuration)
        {
        }

        /// <summary>
        /// Overrides the base class hook with a constant, so every instance reports the same table
        /// name.
        /// </summary>
        protected override string GetTableName()
        {
            return "informacoes_dispositivo";
        }

        /// <summary>
        /// The base setup runs before any MapField call, so the column mappings below are applied
        /// to the builder after it.
        /// </summary>
        public override void Configure(EntityTypeBuilder<InformacoesDispositivo> builder)
        {
            base.Configure(builder);

            // Each MapField call takes the property twice, then the column name, then an optional
            // callback on the property builder. Here the callback calls IsRequired, so EF Core
            // models the column as non-nullable.
            MapField(builder, p => p.Hostname, p => p.Hostname, "hostname", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.SistemaOperacional, p => p.SistemaOperacional, "sistema_operacional", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.RamTotal, p => p.RamTotal, "ram_total", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.VersaoClient, p => p.VersaoClient, "versao_client", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.MobileStorageInternoTotal, p => p.MobileStorageInternoTotal, "mobile_storage_interno_total", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.MobileStorageInternoDisponivel, p => p.MobileStorageInternoDisponivel, "mobile_storage_interno_disponivel", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.MacAddress, p => p.MacAddress, "mac_address", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.TotalProcessadores, p => p.TotalProcessadores, "total_processadores", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.ArquiteturaSistemaOperacional, p => p.ArquiteturaSistemaOperacional, "arquitetura_sistema_operacional", propBuilder => propBuilder.IsRequired());
            // These properties are mapped with no callback, so no IsRequired is applied to them.
            // Processador below is the only exception in this run.
            MapField(builder, p => p.IpInterno, p => p.IpInterno, "ip_interno");
            MapField(builder, p => p.IpExterno, p => p.IpExterno, "ip_externo");
            MapField(builder, p => p.SistemaOperacionalLicenca, p => p.SistemaOperacionalLicenca, "sistema_operacional_licenca");
            MapField(builder, p => p.SistemaOperacionalServicePack, p => p.SistemaOperacionalServicePack, "sistema_operacional_servicepack");
            MapField(builder, p => p.UsoCpu, p => p.UsoCpu, "uso_cpu");
            MapField(builder, p => p.UsoRam, p => p.UsoRam, "uso_ram");
            MapField(builder, p => p.Processador, p => p.Processador, "processador", propBuilder => propBuilder.IsRequired());
            MapField(builder, p => p.TemperaturaCpu, p => p.TemperaturaCpu, "temperatura_cpu");
            MapField(builder, p => p.TeamViewerId, p => p.TeamViewerId, "teamviewer_id");
            MapField(builder, p => p.Dominio, p => p.Dominio, "dominio");
            MapField(builder, p => p.PlacaMae, p => p.PlacaMae, "placa_mae");
            MapField(builder, p => p.PlacaMaeSerial, p => p.PlacaMaeSerial, "placa_mae_serial");
            
            // Logged-in user, serial, build, board model, security-state and unique-identifier
            // columns, none of them given a required constraint.
            MapField(builder, p => p.UsuarioLogado, p => p.UsuarioLogado, "usuario_logado");
            MapField(builder, p => p.UsuarioEmailLogado, p => p.UsuarioEmailLogado, "usuario_email_logado");
            MapField(builder, p => p.NumeroSerial, p => p.NumeroSerial, "numero_serial");
            MapField(builder, p => p.SistemaOperacionalDisco, p => p.SistemaOperacionalDisco, "sistema_operacional_disco");
            MapField(builder, p => p.SistemaOperacionalVersaoBuild, p => p.SistemaOperacionalVersaoBuild, "sistema_operacional_versao_build");
            MapField(builder, p => p.PlacaMaeProduct, p => p.PlacaMaeProduct, "placa_mae_product");
            MapField(builder, p => p.PlacaMaeModelo, p => p.PlacaMaeModelo, "placa_mae_modelo");
            MapField(builder, p => p.ModeloNotebook, p => p.ModeloNotebook, "modelo_notebook");
            MapField(builder, p => p.FirewallAtivo, p => p.FirewallAtivo, "firewall_ativo");
            MapField(builder, p => p.SistemaOperacionalAtualizado, p => p.SistemaOperacionalAtualizado, "sistema_operacional_atualizado");
            MapField(builder, p => p.UpdateAtivo, p => p.UpdateAtivo, "update_ativo");
            MapField(builder, p => p.WingetInstalado, p => p.WingetInstalado, "winget_instalado");
            MapField(builder, p => p.IdentificadorUnico, p => p.IdentificadorUnico, "identificador_unico");
        }
    }
}
