/*
 * Bundles a device trigger's service parameters with its script directives; both stay null when
 * absent.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class GatilhoDispositivoDTO
  {
    public IEnumerable<ParametroDispositivoDTO> servicos { get; set; }
    public GatilhoDispositivoScriptDTO scripts { get; set; }
  }
}
