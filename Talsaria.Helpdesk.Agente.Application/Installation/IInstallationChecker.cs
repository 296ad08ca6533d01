/*
 * Declares one async, parameterless check of dependencies before installation.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Installation
{
    public interface IInstallationChecker
    {
        Task CheckPreInstallDependenciesAsync();
    }
}
