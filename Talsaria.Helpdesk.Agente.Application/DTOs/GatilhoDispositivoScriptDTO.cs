/*
 * Wraps a list of directives; Diretivas stays null until assigned.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class GatilhoDispositivoScriptDTO
  {
    public List<DiretivaDTO> Diretivas { get; set; }
  }
}
