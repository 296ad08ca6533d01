/*
 * One page of tickets plus its paging metadata.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class ListaChamado
    {
        public ListaChamado()
        {
            // Ensures lista starts empty rather than null; meta still starts null.
            lista = new List<Chamado>();
        }

        public List<Chamado> lista { get; set; }
        public Meta meta { get; set; }
    }
}
