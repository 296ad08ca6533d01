namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// A network connection of the device, every value as text.
    /// </summary>
    public class ConexaoRede
    {
        public string sid { get; set; }
        public string nome { get; set; }
        public string descricao { get; set; }
        public string tipo { get; set; }
        public string status { get; set; }
        public string mac { get; set; }
        public string ipv4 { get; set; }
        public string mascaraIpv4 { get; set; }
        public string ipv6 { get; set; }
        public string gateway { get; set; }
        public string gateway_default { get; set; }
        public string dns1 { get; set; }
        public string dns2 { get; set; }
        public string servidorDHCP { get; set; }
        public string dhcpHabilitado { get; set; }
        public string velocidade { get; set; }
    }
}
