/*
 * Immutable record of one device found by a network scan, with its scan ID, IP, MAC address, host
 * name, integer device type, mask and TTL.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class DispositivoEscaneado {
    /// <summary>
    /// Values are stored as given, with no validation.
    /// </summary>
    public DispositivoEscaneado(int escaneamentoId, string ip, string macAddress, string hostName, int tipoDispositivo, string mascara, int ttl) {
        EscaneamentoId = escaneamentoId;
        IP = ip;
        MacAddress = macAddress;
        HostName = hostName;
        TipoDispositivo = tipoDispositivo;
        Mascara = mascara;
        TTL = ttl;
    }

    public int EscaneamentoId { get; }
    public string IP { get; }
    public string MacAddress { get; }
    public string HostName { get; }
    public int TipoDispositivo { get; }
    public string Mascara { get; }
    public int TTL { get; }
}
