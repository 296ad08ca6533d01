/*
 * A token counts as valid when the validation API returns a non-empty client for it, and as
 * invalid when that client is null or empty. Exceptions from the API call propagate to the caller.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public class TokenValidator : ITokenValidator
    {
        private readonly IValidateTokenAPI _validateTokenAPI;
        public TokenValidator(IValidateTokenAPI validateTokenAPI)
        {
           ArgumentNullException.ThrowIfNull(validateTokenAPI, nameof(validateTokenAPI));
            _validateTokenAPI = validateTokenAPI;
        }

        public async Task<bool> ValidateTokenAsync(string token)
        {
            var client = await _validateTokenAPI.GetClientByTokenAsync(token);
            return !string.IsNullOrEmpty(client);
        }
    }
}
