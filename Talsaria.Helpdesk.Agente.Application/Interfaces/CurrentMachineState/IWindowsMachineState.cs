/*
 * Adds an async VNC installation check to IMachineState; SupportedOSPlatform marks it as
 * Windows-only for the platform analyzer.
 */
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState
{
    [SupportedOSPlatform("Windows")]
    public interface IWindowsMachineState : IMachineState
    {
        ValueTask<bool> IsVNCInstalledAsync();
    }
}
