namespace Talsaria.Helpdesk.Dominio.Rede
{
    /// <summary>
    /// Settings of one network scan, named as the server sends them in BuscarEscaneamentoResponse.
    /// A null value leaves the facade's default in place.
    /// </summary>
    public class NetworkScanParameters
    {
        public int escaneamento_id { get; set; }
        public int? icmp_timeout { get; set; }
        public int? progresso_notificacao { get; set; }
        public int? quantidade_dispositivos_por_requisicao { get; set; }
    }
}
