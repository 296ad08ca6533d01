/*
 * Groups host strings for several server roles with one integer repeater port; the strings default
 * to null and the port to zero until set.
 */
namespace Talsaria.Helpdesk.Agente.Application.Config
{
  public class TalsariaServerConfiguration
  {
    public string HostPortal { get; set; }
    public string HostAgente { get; set; }
    public string HostTempoReal { get; set; }
    public string HostUpdate { get; set; }
    public string HostRepeater { get; set; }
    public int PortaRepeater { get; set; }
    public string HostWebSocket { get; set; }
  }
}
