/*
 * Formats a program's resource consumption as a one-line alert text.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Extensions
{
    public static class ProgramaConsumoExtensions
    {
        public static string FormatToAlert(this ProgramaConsumo programa)
        {
            // A nonzero memory percentage selects the memory form, such as "app - 300 MB
            // (12,50%)"; otherwise the CPU form, such as "app - 7%", is used.
            if (programa.ConsumoMemoriaPorcentagem != 0)
            {
                return $"{programa.NomePrograma} - {programa.ConsumoMemoria} MB ({programa.ConsumoMemoriaPorcentagem.ToFormatedFloat()}%)";
            }

            return $"{programa.NomePrograma} - {programa.ConsumoProcessamento.ToFormatedFloat()}%";
        }
    }
}
