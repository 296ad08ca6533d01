/*
 * Reads device directives and blocking directives from the API. Directives arrive wrapped in a
 * DiretivaResponse envelope, while blocking directives arrive as a bare list.
 */
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Dominio.Servico.Diretivas
{
    public class DiretivaResponse
    {
        public DiretivaResponse()
        {
            Diretivas = new List<Diretiva>();
        }
        public List<Diretiva> Diretivas { get; set; }

    }

    public class DiretivasApi : BaseApi
    {
        public List<Diretiva> Listar()
        {
            var response = Get<DiretivaResponse>("api/diretivas/scripts/dispositivo", null);
            // With no response the caller still gets an empty list, so it can iterate without a
            // null check.
            if (response == null)
            {
                return new List<Diretiva>();
            }
            return response.Diretivas;
        }
        public List<DiretivaBloqueio> ListarBloqueios()
        {
            var response = Get<List<DiretivaBloqueio>>("api/diretiva-bloqueio/dispositivo", null);

            // Unlike Listar, this applies no empty-list fallback.
            return response;
        }
    }
}
