using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess
{
    /// <summary>
    /// Returns the IRemoteAccess implementation that matches a type string.
    /// </summary>
    public interface IRemoteAccessFactory
    {
        IRemoteAccess GetRemoteAccess(string type);
    }
}
