/*
 * Pairs an event level with a list of integer ids; Ids starts as an empty list, so callers can add
 * without a null check.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class EventoConfiguracaoDTO
  {
    public EventLevel Nivel { get; set; }
    public List<int> Ids { get; set; } = new List<int>();
  }
}
