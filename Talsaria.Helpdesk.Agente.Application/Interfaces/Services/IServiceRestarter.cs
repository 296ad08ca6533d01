using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Services;

/// <summary>
/// Classe responsável por gerenciar o reinício de serviços, ignorando em servidores
/// </summary>
public interface IServiceRestarter
{
    /// <summary>
    /// Takes the service name; servers are skipped, as the summary states.
    /// </summary>
    Task RestartService(string name);
}
