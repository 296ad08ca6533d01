/*
 * Broad device snapshot covering host, network, OS, hardware, usage, storage and location values.
 * Most members are strings, including numeric-looking ones such as RamTotal, CpuUsage and
 * TotalProcessadores, so callers convert them. Install and state indicators are nullable long.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class InformacoesDispositivo
{
    /// <summary>
    /// Nullable here, unlike the non-nullable Id of Dispositivo and Inventario.
    /// </summary>
    public long? Id { get; set; }
    public string Hostname { get; set; }
    public string IpInterno { get; set; }
    public string IpExterno { get; set; }
    public string SistemaOperacional { get; set; }
    public string SistemaOperacionalLicenca { get; set; }
    public string SistemaOperacionalServicepack { get; set; }
    public string RamTotal { get; set; }
    public string VersaoClient { get; set; }
    public string MobileStorageInternoTotal { get; set; }
    public string Macaddres { get; set; }
    public string CpuUsage { get; set; }
    public string RamUsage { get; set; }
    public string Processador { get; set; }
    public string TemperaturaCpu { get; set; }
    public string TeamviewerId { get; set; }
    public string Dominio { get; set; }
    public string PlacaMae { get; set; }
    public string PlacaMaeSerial { get; set; }
    public string MobileStorageInternoDisponivel { get; set; }
    public string GpsLatitude { get; set; }
    public string GpsLongitude { get; set; }
    public string UsuarioLogado { get; set; }
    public string TotalProcessadores { get; set; }
    public string ArquiteturaSistemaOperacional { get; set; }
    /// <summary>
    /// Nullable long rather than bool, like the firewall, update and notebook indicators below, so
    /// unset stays distinct.
    /// </summary>
    public long? WingetInstalado { get; set; }
    public string NumeroSerial { get; set; }
    public string SistemaOperacionalDisco { get; set; }
    public string SistemaOperacionalVersaoBuild { get; set; }
    public string PlacaMaeProduct { get; set; }
    public string PlacaMaeModelo { get; set; }
    public string ModeloNotebook { get; set; }
    public long? FirewallAtivo { get; set; }
    public long? SistemaOperacionalAtualizado { get; set; }
    public long? UpdateAtivo { get; set; }
    public string MobileStorageInternoUtilizado { get; set; }
    public string Mascara { get; set; }
    public long? TipoAgentId { get; set; }
    public long? IsNotebook { get; set; }
    /// <summary>
    /// The only count kept as a nullable long. Other counts in this class are strings.
    /// </summary>
    public long? TotalMaximoSlots { get; set; }
}
