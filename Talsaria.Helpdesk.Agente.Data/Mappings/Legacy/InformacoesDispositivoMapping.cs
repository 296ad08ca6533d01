/*
 * Maps InformacoesDispositivo onto the informacoes_dispositivo table as a keyless EF Core entity
 * type and pairs each property with a snake_case column. EF Core calls Configure while it builds
 * the model. Because the type has no key, rows can be queried but not inserted, updated or deleted
 * through SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

namespace Talsaria.Helpdesk.Agente.Data.Mappings.Legacy
{
    public class InformacoesDispositivoMapping : IEntityTypeConfiguration<InformacoesDispositivo>
    {
        /// <summary>
        /// Every column is named explicitly because the table's names differ from the Pascal-case
        /// properties. A property left out here maps by convention to a column named after the
        /// property itself, for example CpuUsage instead of cpu_usage.
        /// </summary>
        public void Configure(EntityTypeBuilder<InformacoesDispositivo> builder)
        {
            // With HasNoKey, EF Core does no identity resolution on these rows. Two rows with
            // equal values come back as separate objects, and query results are never tracked.
            builder
                .HasNoKey()
                .ToTable("informacoes_dispositivo");

            builder.Property(e => e.ArquiteturaSistemaOperacional).HasColumnName("arquitetura_sistema_operacional");
            builder.Property(e => e.CpuUsage).HasColumnName("cpu_usage");
            builder.Property(e => e.Dominio).HasColumnName("dominio");
            builder.Property(e => e.FirewallAtivo).HasColumnName("firewall_ativo");
            builder.Property(e => e.GpsLatitude).HasColumnName("gps_latitude");
            builder.Property(e => e.GpsLongitude).HasColumnName("gps_longitude");
            builder.Property(e => e.Hostname).HasColumnName("hostname");
            // Id is an ordinary column here, not a key, because the type is declared keyless
            // above. EF Core will not use it to tell rows apart.
            builder.Property(e => e.Id).HasColumnName("id");
            builder.Property(e => e.IpExterno).HasColumnName("ip_externo");
            builder.Property(e => e.IpInterno).HasColumnName("ip_interno");
            builder.Property(e => e.IsNotebook).HasColumnName("is_notebook");
            // The column string must match the table character for character. Renaming the C#
            // property is harmless as long as this string stays the same.
            builder.Property(e => e.Macaddres).HasColumnName("macaddres");
            builder.Property(e => e.Mascara).HasColumnName("mascara");
            builder.Property(e => e.MobileStorageInternoDisponivel).HasColumnName("mobile_storage_interno_disponivel");
            builder.Property(e => e.MobileStorageInternoTotal).HasColumnName("mobile_storage_interno_total");
            builder.Property(e => e.MobileStorageInternoUtilizado).HasColumnName("mobile_storage_interno_utilizado");
            builder.Property(e => e.ModeloNotebook).HasColumnName("modelo_notebook");
            builder.Property(e => e.NumeroSerial).HasColumnName("numero_serial");
            builder.Property(e => e.PlacaMae).HasColumnName("placa_mae");
            builder.Property(e => e.PlacaMaeModelo).HasColumnName("placa_mae_modelo");
            builder.Property(e => e.PlacaMaeProduct).HasColumnName("placa_mae_product");
            builder.Property(e => e.PlacaMaeSerial).HasColumnName("placa_mae_serial");
            builder.Property(e => e.Processador).HasColumnName("processador");
            builder.Property(e => e.RamTotal).HasColumnName("ram_total");
            builder.Property(e => e.RamUsage).HasColumnName("ram_usage");
            builder.Property(e => e.SistemaOperacional).HasColumnName("sistema_operacional");
            builder.Property(e => e.SistemaOperacionalAtualizado).HasColumnName("sistema_operacional_atualizado");
            builder.Property(e => e.SistemaOperacionalDisco).HasColumnName("sistema_operacional_disco");
            builder.Property(e => e.SistemaOperacionalLicenca).HasColumnName("sistema_operacional_licenca");
            builder.Property(e => e.SistemaOperacionalServicepack).HasColumnName("sistema_operacional_servicepack");
            builder.Property(e => e.SistemaOperacionalVersaoBuild).HasColumnName("sistema_operacional_versao_build");
            builder.Property(e => e.TeamviewerId).HasColumnName("teamviewer_id");
            builder.Property(e => e.TemperaturaCpu).HasColumnName("temperatura_cpu");
            // TipoAgentId is mapped only as a scalar column. No relationship to another table is
            // configured here.
            builder.Property(e => e.TipoAgentId).HasColumnName("tipo_agent_id");
            builder.Property(e => e.TotalMaximoSlots).HasColumnName("total_maximo_slots");
            builder.Property(e => e.TotalProcessadores).HasColumnName("total_processadores");
            builder.Property(e => e.UpdateAtivo).HasColumnName("update_ativo");
            builder.Property(e => e.UsuarioLogado).HasColumnName("usuario_logado");
            builder.Property(e => e.VersaoClient).HasColumnName("versao_client");
            builder.Property(e => e.WingetInstalado).HasColumnName("winget_instalado");
        }
    }
}
