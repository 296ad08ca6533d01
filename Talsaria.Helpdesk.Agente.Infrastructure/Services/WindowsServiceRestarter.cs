/*
 * Restarts a Windows service by running net stop and then net start in a single cmd invocation.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services
{
    [SupportedOSPlatform("Windows")]
    public class WindowsServiceRestarter : IServiceRestarter
    {
        private readonly IProcessHelper _processHelper;

        public WindowsServiceRestarter(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            _processHelper = processHelper;
        }

        public Task RestartService(string name)
        {
            // Double quotes are removed so the name stays inside its quoted argument. A null name
            // becomes an empty name in the command.
            string safeName = name?.Replace("\"", string.Empty);
            // Because of &, cmd runs net start after net stop whatever the stop step's result.
            string args = $"/c net stop \"{safeName}\" & net start \"{safeName}\"";
            // Output, error and exit code are discarded, and the returned task is already
            // complete.
            _processHelper.LaunchProcess("cmd", args, 0, out _, out _, out _);
            return Task.CompletedTask;
        }
    }
}
