using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Token
{
    /// <summary>
    /// Classe responsável por realizar uma tarefa de instalação do Token enviada por linha de comando
    /// </summary>
    public interface IInstallTokenCommandLine
    {
        /// <summary>
        /// Returns an int that can serve as the process exit code.
        /// </summary>
        Task<int> InstallTokenAsync();
    }
}
