/*
 * Common Getscreen contract, extended per platform: install, uninstall, registration and
 * configuration for a user and computer, and an installed check. Configuration failures arrive as
 * an event that carries a sequence of strings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen
{
    public interface IGetscreenOperations
    {
        ValueTask<bool> InstallAsync();
        ValueTask UninstallAsync();
        event EventHandler<IEnumerable<string>> ConfigurationFailure;

        ValueTask<bool> RegisterAndConfigureAsync(string user, string computerName);
        ValueTask<bool> IsInstalledAsync();
    }
}
