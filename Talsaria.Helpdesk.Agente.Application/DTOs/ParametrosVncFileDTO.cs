/*
 * Holds a section, property and content triple, each string null until set.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class ParametrosVncFileDTO
  {
    public string Sessao { get; set; }
    public string Propriedade { get; set; }
    public string Conteudo { get; set; }
  }
}
