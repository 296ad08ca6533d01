using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Token
{
    /// <summary>
    /// Instala um Token vindo de uma requisição Web, como o Bootstrap
    /// </summary>
    public interface IWebTokenInstaller
    {
        /// <summary>
        /// Returns false when installation fails.
        /// </summary>
        Task<bool> InstallTokenAsync(string token);
    }
}
