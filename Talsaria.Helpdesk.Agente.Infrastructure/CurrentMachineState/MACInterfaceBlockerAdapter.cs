/*
 * macOS IInterfaceBlockerAdapter whose ChangeInterfacePermissions does nothing, so any requested
 * mode is accepted and leaves removable-media access unchanged.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.CurrentMachineState
{
    [ExcludeFromCodeCoverage]
    [SupportedOSPlatform("MacOS")]
    public class MACInterfaceBlockerAdapter : IInterfaceBlockerAdapter
    {
        public void ChangeInterfacePermissions(TipoBloqueioMidiaRemovivel tipoBloqueio)
        {
        }
    }
}
