/*
 * Response wrapper adding an inventory result, retorno, to the fields of BaseResponseDTO.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class InformacoesDispositivoResponseDTO : BaseResponseDTO
  {
    public InventarioResponseDTO retorno { get; set; }
  }
}
