/*
 * Extends the Getscreen contract with an update check, a daemon on/off configuration and a start
 * operation.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;

public interface IMACGetscreenOperations : IGetscreenOperations
{
    Task<bool> HasUpdateAsync();
    ValueTask ConfigureDaemonAsync(bool isDaemon);
    ValueTask StartAsync();
}
