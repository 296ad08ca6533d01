/*
 * Fetches the TeamViewer download from the help endpoint as raw bytes.
 */
namespace Talsaria.Helpdesk.Dominio.Servico.Ajuda
{
    public class AjudaApi : BaseApi
    {
        public byte[] DownloadTeamViewer()
        {
            return GetBinario($"api/dispositivo/ajuda/teamviewer");
        }
    }
}
