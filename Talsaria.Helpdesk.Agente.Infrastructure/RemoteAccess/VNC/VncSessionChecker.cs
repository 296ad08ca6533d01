/*
 * Answers whether a VNC session is active for a client by passing the client straight to
 * IVncAPI.IsSessionActiveAsync and returning its task unchanged.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.VNC;

public class VncSessionChecker : IVncSessionChecker
{
    private readonly IVncAPI _vncAPI;

    public VncSessionChecker(IVncAPI vncAPI)
    {
        ArgumentNullException.ThrowIfNull(vncAPI);

        _vncAPI = vncAPI;
    }

    public Task<bool> IsSessionActiveAsync(string client)
    {
        return _vncAPI.IsSessionActiveAsync(client);
    }
}
