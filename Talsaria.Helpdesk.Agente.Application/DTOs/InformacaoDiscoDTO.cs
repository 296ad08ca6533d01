/*
 * Per-drive usage record; percentual and quantidade are nullable, so a missing value stays
 * distinct from zero.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class InformacaoDiscoDTO
  {
    public string unidade { get; set; }
    public int? percentual { get; set; }
    public int? quantidade { get; set; }
    public bool status_id { get; set; }
  }
}
