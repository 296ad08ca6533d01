/*
 * Holds an installation response with lists of devices and clients plus a token and client and
 * company ids; the lists default to null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class InstalacaoResponseDTO
  {
    public List<DispositivoInstalacaoDTO> Dispositivos { get; set; }
    public List<ClienteDTO> Clientes { get; set; }

    public string token { get; set; }
    public int cliente_id { get; set; }
    public int empresa_id { get; set; }
  }
}
