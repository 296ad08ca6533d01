/*
 * Response wrapper adding a PersonalizacaoModelDTO to the fields inherited from BaseResponseDTO.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class PersonalizacaoResponseDTO : BaseResponseDTO
  {
    public PersonalizacaoModelDTO personalizacaoAgente { get; set; }
  }
}
