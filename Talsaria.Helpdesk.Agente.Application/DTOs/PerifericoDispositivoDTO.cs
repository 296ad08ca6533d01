/*
 * Describes one peripheral by its type enum, name, manufacturer and model; the strings stay null
 * when unknown.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class PerifericoDispositivoDTO
  {
    public TipoPeriferico tipo_id { get; set; }
    public string nome { get; set; }
    public string fabricante { get; set; }
    public string modelo { get; set; }
  }
}
