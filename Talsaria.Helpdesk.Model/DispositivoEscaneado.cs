/*
 * Records one scanned host: scan id, IP, MAC, hostname, device type, mask and TTL, with the
 * addresses kept as plain strings.
 */
namespace Talsaria.Helpdesk.Model
{
    public class DispositivoEscaneado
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
