/*
 * Merges event condition entries so that each level appears in a single entry.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Application.Extensions
{
    public static class EventoConfiguracaoExtensions
    {
        /// <summary>
        /// A null list returns null, and null entries and null Ids lists are dropped. Levels come
        /// out in ascending order, with duplicate ids removed in first-seen order. For example,
        /// [{2,[10,11]},{1,[5]},{2,[11,12]}] gives [{1,[5]},{2,[10,11,12]}], and a level whose Ids
        /// are all null gets an empty list.
        /// </summary>
        public static List<EventoConfiguracaoDTO> GroupEvents(this List<EventoConfiguracaoDTO> events)
        {
            if (events == null)
            {
                return null;
            }

            return events.Where(e => e != null)
                .GroupBy(e => e.Nivel)
                .OrderBy(grouped => grouped.Key)
                .Select(grouped => 
                    new EventoConfiguracaoDTO
                    {
                        Nivel = grouped.Key,
                        Ids = grouped.Where(ev => ev.Ids != null)
                                     .SelectMany(ev => ev.Ids)
                                     .Distinct()
                                     .ToList()
                    }
                ).ToList();
        }
    }
}
