using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.TeamViewer
{
    /// <summary>
    /// Reads the TeamViewer Id; "-1" means not installed.
    /// </summary>
    public interface ITeamViewerInfo
    {
        /// <summary>
        /// Retorna o Id do TeamViewer, valor padrão -1 se não instalado
        /// </summary>
        ValueTask<string> GetIdAsync();
    }
}
