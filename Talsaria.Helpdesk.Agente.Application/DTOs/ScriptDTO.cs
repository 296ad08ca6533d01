/*
 * Holds a script with its id, description, body text and extension enum; ExtencaoScript is
 * PascalCase unlike the other properties.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class ScriptDTO
  {
    public int id { get; set; }
    public string descricao { get; set; }
    public string script { get; set; }
    public TipoExtensaoScript ExtencaoScript { get; set; }
  }
}
