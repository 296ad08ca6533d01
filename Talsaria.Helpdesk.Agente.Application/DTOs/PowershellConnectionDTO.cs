/*
 * Holds PowerShell session parameters: an id, a timeout, a websocket address, whether to continue
 * the session, and a limit on reconnection attempts.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class PowershellConnectionDTO
  {
    public string id { get; set; }
    public int timeout { get; set; }
    public string endereco_websocket { get; set; }
    public bool continuar_sessao { get; set; }
    public int tentativas_maximas_reconexao { get; set; }
  }
}
