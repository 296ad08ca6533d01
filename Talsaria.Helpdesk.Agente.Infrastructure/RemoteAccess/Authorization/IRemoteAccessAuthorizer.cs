using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Authorization;

/// <summary>
/// Asks the user to authorise a remote access by opening the request page.
/// </summary>
public interface IRemoteAccessAuthorizer
{
    /// <summary>
    /// True when the user authorised the access.
    /// </summary>
    ValueTask<bool> LaunchProcessAsync(string url);
}
