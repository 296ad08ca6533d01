using Talsaria.Helpdesk.Agente.Application.DTOs;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    /// <summary>
    /// Waits, at startup, for the token that an installer hands to the agent.
    /// </summary>
    public interface ITokenWaiter
    {
        /// <summary>
        /// True while the agent has no token and one can still be handed to it.
        /// </summary>
        Task<bool> ShouldWaitTokenAsync();
        Task<TokenInstallationDTO> WaitTokenAsync(CancellationToken cancellationToken);
    }
}
