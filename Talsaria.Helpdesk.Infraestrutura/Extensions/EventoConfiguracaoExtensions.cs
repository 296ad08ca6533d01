/*
 * Merges event configurations by Nivel in ascending order, combining their Ids without duplicates;
 * null items and null Ids lists are skipped, and a null list gives null. Example: levels 2[1,2],
 * 1[5] and 2[2,3] give 1[5] and 2[1,2,3].
 */
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Infraestrutura.Extensions
{
    public static class EventoConfiguracaoExtensions
    {
        public static List<EventoConfiguracao> AgruparEventos(this List<EventoConfiguracao> eventos)
        {
            return eventos?
                .Where(e => e != null)
                .GroupBy(e => e.Nivel)
                .OrderBy(eventoAgrupado => eventoAgrupado.Key)
                .Select(eventoAgrupado => new EventoConfiguracao
                {
                    Nivel = eventoAgrupado.Key,
                    Ids = eventoAgrupado.Where(ev => ev.Ids != null)
                             .SelectMany(ev => ev.Ids, (ev, id) => id)
                             .Distinct()
                             .ToList()
                })
                .ToList();
        }
    }
}
