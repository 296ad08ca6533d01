/*
 * Pairs an installation token with an identifier; both are null until set.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class TokenInstallationDTO
  {
    public string Token { get; set; }
    public string Identifier { get; set; }
  }
}
