/*
 * Device found during a scan, tied to its scan id, with IP, MAC, hostname, subnet mask, TTL and an
 * integer device type code.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class DispositivoEscaneadoDTO
    {
        public int escaneamento_id { get; set; }
        public string ip { get; set; }
        public string macaddress { get; set; }
        public string hostname { get; set; }
        public int tipo_dispositivo { get; set; }
        public string mascara { get; set; }
        public int ttl { get; set; }
    }
}
