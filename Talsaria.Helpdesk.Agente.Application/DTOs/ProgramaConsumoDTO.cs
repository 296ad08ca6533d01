/*
 * Records one program's resource use: its name plus memory, processing and memory-percentage
 * figures held as doubles.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class ProgramaConsumoDTO
  {
    public string nome_programa { get; set; }
    public double consumo_memoria { get; set; }
    public double consumo_processamento { get; set; }
    public double consumo_memoria_porcentagem { get; set; }
  }
}
