/*
 * Requests the Windows update for a version string and returns the raw text.
 */
namespace Talsaria.Helpdesk.Dominio.Servico.Atualizacao
{
    public class AtualizacaoApi : BaseApi
    {
        public string ObterAtualizacao(string versao)
        {
            // The version text is appended to the path exactly as it is given.
            return GetString("api/update/windows/" + versao);
        }
    }
}
