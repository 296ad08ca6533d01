/*
 * Response wrapper adding an is_ativo flag, false by default, to BaseResponseDTO's fields.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class StatusDispositivoDTO : BaseResponseDTO
  {
    public bool is_ativo { get; set; }
  }
}
