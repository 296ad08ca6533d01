/*
 * Launches a process described by ProcessOptions and returns success as a bool, with output,
 * errors and exit code through out parameters.
 */
using Talsaria.Helpdesk.Agente.Application.Processes;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers
{
    public interface IAdminServiceProcessHelper
    {
        bool LaunchProcess(ProcessOptions options, out string output, out string errors, out int exitCode);
    }
}
