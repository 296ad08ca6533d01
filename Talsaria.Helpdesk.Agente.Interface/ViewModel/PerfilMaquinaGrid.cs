/*
 * Row shape for the machine-profile grid; each property's localized display name becomes its
 * column header.
 */
using Talsaria.Helpdesk.Agente.Interface.classes;
using Talsaria.Helpdesk.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Interface.ViewModel
{
    public class PerfilMaquinaGrid
    {
        [LocalizedDisplayName("DESCRICAO")]
        public String descricao { get; set; }
        [LocalizedDisplayName("EXPRESSAO")]
        public String expressao { get; set; }
        [LocalizedDisplayName("VALOR")]
        public String valor { get; set; }
        [LocalizedDisplayName("STATUS")]
        public bool status { get; set; }
    }
}
