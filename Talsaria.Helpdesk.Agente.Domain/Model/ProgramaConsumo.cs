/*
 * Mutable usage figures for one program: memory, processing and memory percentage, with units not
 * fixed here.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class ProgramaConsumo {
    public string NomePrograma { get; set; }
    public double ConsumoMemoria { get; set; }
    public double ConsumoProcessamento { get; set; }
    public double ConsumoMemoriaPorcentagem { get; set; }
}
