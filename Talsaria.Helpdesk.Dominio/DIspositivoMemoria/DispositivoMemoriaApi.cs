/*
 * Sends device memory records to the helpdesk API; the BaseResponse each call returns is
 * discarded.
 */
using Talsaria.Helpdesk.Dominio.Servico;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Infraestrutura.Extensions;


namespace Talsaria.Helpdesk.Dominio.DIspositivoMemoria
{
    public class DispositivoMemoriaApi : BaseApi
    {
        public void ExcluirMemoriaDispositivo(DispositivoMemoria memoria)
        {
            // Removing one record is a PUT to the exclusion route with the record as the body, not
            // a DELETE; only removing all records uses DELETE.
            Put<BaseResponse>("api/dispositivo-memoria/exclui", null, memoria);
        }

        public void AdicionarMemoriaDispositivo(DispositivoMemoria memoria)
        {
            Post<BaseResponse>("api/dispositivo-memoria", null, memoria);
        }
        public void ExcluirTodasMemoriasDispositivo()
        {
            Delete<BaseResponse>("api/dispositivo-memoria/exclui-todos", null);
        }
    }
}
