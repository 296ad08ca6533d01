/*
 * Token waiter that never waits: ShouldWaitTokenAsync is always false, and WaitTokenAsync returns
 * an empty DTO at once.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public class NoTokenWaiter : ITokenWaiter
    {
        public Task<bool> ShouldWaitTokenAsync()
        {
            return Task.FromResult(false);
        }

        public Task<TokenInstallationDTO> WaitTokenAsync(CancellationToken cancellationToken)
        {
            return Task.FromResult(new TokenInstallationDTO());
        }
    }
}
