/*
 * Network-adapter record holding every member as a string. It has no Gateway, Dns1 or Dns2, and it
 * spells Dhcp differently from the Entities ConexaoRede that the comparer handles.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class ConexaoRede
{
    public string Sid { get; set; }
    public string Nome { get; set; }
    public string Descricao { get; set; }
    public string Tipo { get; set; }
    public string Status { get; set; }
    public string EnderecoIpv6 { get; set; }
    public string EnderecoIpv4 { get; set; }
    public string MascaraIpv4 { get; set; }
    public string Velocidade { get; set; }
    public string Dhcp { get; set; }
    public string DhcpHabilitado { get; set; }
    public string EnderecoFisico { get; set; }
    public string GatewayPadrao { get; set; }
    public string IpExterno { get; set; }
}
