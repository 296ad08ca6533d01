/*
 * Pairs an integer id with a string payload held in a lowercase data property.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class EventoDataDTO
  {
    public int Id { get; set; }
    public string data { get; set; }
  }

}
