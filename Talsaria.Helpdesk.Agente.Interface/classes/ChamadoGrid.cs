/*
 * Row shape for a ticket list grid: the displayed fields carry localized headers, while id and
 * chamado have no display-name attribute.
 */
using Talsaria.Helpdesk.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Interface.classes
{
    class ChamadoGrid
    {
        /// <summary>
        /// With no LocalizedDisplayName, any column generated for this property falls back to the
        /// property name as its header.
        /// </summary>
        public int id { get; set; }

        [LocalizedDisplayName("TICKET")]
        public int ticket { get; set; }

        [LocalizedDisplayName("CATEGORIA_PRIMARIA_LISTAGEM")]
        public String categoria1 { get; set; }

        [LocalizedDisplayName("CATEGORIA_SECUNDARIA_LISTAGEM")]
        public String categoria2 { get; set; }

        [LocalizedDisplayName("TECNICO")]
        public String tecnico { get; set; }

        [LocalizedDisplayName("STATUS")]
        public String status { get; set; }

        [LocalizedDisplayName("DATA_CRIACAO")]
        public String data { get; set; }

        /// <summary>
        /// Keeps the whole Model.Chamado alongside its flattened text fields.
        /// </summary>
        public Model.Chamado chamado { get; set; }
    }
}
